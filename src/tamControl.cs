/*
 * Tracks whether a Player-tagged collider is currently inside this trigger; taycontrol reads the
 * flag when it lands.
 */
using UnityEngine;

public class tamControl : MonoBehaviour {
	public bool _ishit;
	void OnTriggerStay2D(Collider2D col){
		if (col.gameObject.tag == "Player") {
						_ishit = true;
				}
	}

	void OnTriggerExit2D(Collider2D col){
		if (col.gameObject.tag == "Player") {
			_ishit = false;
		}
	}
}
