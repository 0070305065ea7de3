/*
 * Destroys its own GameObject when des is called.
 */
using UnityEngine;

public class autodestroy : MonoBehaviour {

	void des(){
		Destroy (gameObject);
		
	}
}
