/*
 * Moves an object upward at 4 units per second. The first time it leaves the view, it spawns a tam
 * marker at a random point near the camera, flips, lines up above the marker and turns downward
 * one second later. Once it drops below the marker, it hits the player if tamControl reports an
 * overlap, spawns Eff, plays a sound, and destroys the marker and itself.
 */
using UnityEngine;

public class taycontrol : MonoBehaviour {

	public GameObject tam;
	public Vector3 _dir;
	private GameObject tamObj;
	public GameObject Eff;
	private int count=0;
	void Start () {
		_dir = new Vector3 (0, 1);
		count = 0;
	}
	
	// Update is called once per frame
	void Update () {
		transform.position += _dir * Time.smoothDeltaTime * 4;
		if (tamObj != null) {

						if (transform.position.y < tamObj.transform.position.y) {
								if (tamObj.GetComponent<tamControl> ()._ishit) {
										PlayerControl.Instance.Hit ();
								}
								Instantiate (Eff, transform.position, Quaternion.identity);
								Destroy (tamObj);
								Destroy (gameObject);
						AudioControl.Instance.OppenSound("no");
						}
				}
	}
	void ChangDir(){
		_dir = new Vector3 (0, -1);
	}
	void OnBecameInvisible(){
		// count limits this setup to the first time the object becomes invisible.
		if (count == 0) {
						Invoke ("ChangDir", 1f);
						count++;
						tamObj = Instantiate (tam);
						tamObj.transform.position = new Vector3 (Camera.main.transform.position.x + Random.Range (-2f, 2f), Random.Range (-1.5f, 0.5f), transform.position.y);
						transform.eulerAngles = new Vector3 (0, 0, 180);
						transform.position = new Vector3 (tamObj.transform.position.x, transform.position.y, transform.position.z);
				}
	}
}
