using UnityEngine;

public class effhitControl : MonoBehaviour {
	public Animator _ani;
	// Use this for initialization
	void Start () {
		// The int overload of Random.Range excludes 3, so rnd is 0, 1 or 2.
		_ani.SetFloat ("rnd", Random.Range (0, 3));
	}
}
