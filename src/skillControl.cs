/*
 * Moves the skill projectile that PlayerControl.CheckSkill spawns. It deals 4 damage to any enemy,
 * boss1 or boss2 tagged object it touches and destroys itself once it goes off-screen.
 */
using UnityEngine;

public class skillControl : MonoBehaviour {
	public Rigidbody2D _rig;
	public void init(Vector2 _velo){
		_rig.velocity = _velo;
		// Sets z to y, the same depth rule PlayerControl uses.
		transform.position=new Vector3(transform.position.x,transform.position.y,transform.position.y);
	}
	void OnTriggerEnter2D(Collider2D col){
		if (col.gameObject.tag == "enemy") {
						col.GetComponent<EnemyControl>().hit(transform.position,4);
				}else if(col.gameObject.tag=="boss1"){
			col.GetComponent<BossControl>().hit(4);
				}else if(col.gameObject.tag=="boss2"){
			col.GetComponent<Boss2Control>().hit(4);
				}
	}
	void OnBecameInvisible(){
		if (gameObject.activeInHierarchy) {
						Destroy (gameObject);
				}
	}
}
