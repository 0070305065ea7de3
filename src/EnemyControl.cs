/*
 * Runs a melee enemy through the states in stt. It runs at the player, attacks within reach,
 * idles, then re-attacks, recoils when hit, and dies. Reach is HitCheck.localPosition.x * 1.35 -
 * 0.1, tested identically in Update, Attack, OutAttack and OutHit, so they agree on when to fight
 * or run. OutAttack, OutHit, CheckAttack and Destroydelay are not called here and must be
 * triggered from outside. Dying removes the enemy from GameManager.ListEnemy, which can advance
 * the wave.
 */
using UnityEngine;

public class EnemyControl : MonoBehaviour {
	public Animator _ani;
	public Transform HitCheck;
	public int hp;
	public GameObject item;
	public GameObject _eefhit;

	public enum status{
		idle,run,hit,attack,die
	}
	public status stt;
	void Start () {
		Move ();
		// Integer Range excludes the max. For example, loadedLevel 3 gives enemyType 1 or 2. After
		// clamping to 0–3, hp runs from 3 to 6.
		int enemyType = UnityEngine.Random.Range (Application.loadedLevel-2, Application.loadedLevel);
		if (enemyType > 3) {
			enemyType = 3;
		}
		if (enemyType<0) {
			enemyType = 0;
		}
		_ani.SetFloat ("enemy", enemyType);
		hp = 3 + enemyType;
	}
	
	// Update is called once per frame
	void Update () {
		if (stt ==status.die ) {
			return;
		}
		if (stt == status.run) {
			// Facing is fixed when Move runs: rotation zero moves right, rotation 180 moves left,
			// toward where the player was then.
			transform.Translate (Vector3.right * Time.smoothDeltaTime * 2f);
			transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.y);
			// Example: a HitCheck local x of 1 gives a reach of 1.25.
			if (Mathf.Abs (transform.position.x - PlayerControl.Instance.transform.position.x) < HitCheck.localPosition.x*1.35f-.1f) {
				stt = status.attack;
				Attack ();
			}
		}
	}
	void Move(){
		if (stt == status.die) {
			return;
		}
		// Stops a pending Attack from Idle firing while running.
		CancelInvoke("Attack");
		if (transform.position.x < PlayerControl.Instance.transform.position.x) {
			transform.eulerAngles = Vector3.zero;
		} else {
			transform.eulerAngles = new Vector3 (0, 180, 0);
		}
		stt = status.run;
		_ani.Play ("run", 0, 0);
	}
	void Attack(){
		if (stt == status.die) {
			return;
		}
		// Re-checks reach because a delayed call can arrive after the player has moved away.
		if (Mathf.Abs (transform.position.x - PlayerControl.Instance.transform.position.x) >= HitCheck.localPosition.x*1.35f-.1f) {
			Move ();
			return;
		}
		if (transform.position.x < PlayerControl.Instance.transform.position.x) {
			transform.eulerAngles = Vector3.zero;
		} else {
			transform.eulerAngles = new Vector3 (0, 180, 0);
		}
		stt = status.attack;
		AudioControl.Instance.OppenSound ("zom1");
		_ani.Play ("attack", 0, 0);
	}
	void OutAttack(){
		if (stt == status.die) {
			return;
		}
		if (Mathf.Abs (transform.position.x - PlayerControl.Instance.transform.position.x) < HitCheck.localPosition.x*1.35f-.1f) {
			Idle ();
		} else {
			Move ();
		}
	}
	void Idle(){
		if (stt == status.die) {
			return;
		}
		stt = status.idle;
		_ani.Play ("idle", 0, 0);
		// Re-attacks after one second unless Move or hit cancels it.
		Invoke ("Attack", 1);
	}
	public void hit(Vector2 pos, int dame=1){
		// Health drops even after death. The die branch is guarded by stt, so death handling runs
		// at most once.
		hp -= dame;
		CancelInvoke ("Attack");
		if (hp > 0) {
			_ani.Play ("hit", 0, 0);
			stt = status.hit;
			// A zero pos means spawn no hit effect.
			if (pos != Vector2.zero) {
				Instantiate (_eefhit,pos,Quaternion.identity);
			}
			AudioControl.Instance.OppenSound ("zom3");
		} else if(stt!=status.die) {
			_ani.Play ("die", 0, 0);
			stt = status.die;
			// Removal comes before CheckMission so the list count already excludes this enemy.
			GameManager.Instance.ListEnemy.Remove (gameObject);
			GameManager.Instance.CheckMission ();
			// Range(0, 4) yields 0 to 3, giving a one-in-four item drop.
			if (UnityEngine.Random.Range (0, 4) == 0) {
				Instantiate (item, transform.position, Quaternion.identity);
			}
			AudioControl.Instance.OppenSound ("zom2");
		}
	}
	void OutHit(){
		if (stt == status.die) {
			return;
		}
		if (Mathf.Abs (transform.position.x - PlayerControl.Instance.transform.position.x) < HitCheck.localPosition.x*1.35f-.1f) {
			Attack ();
		} else {
			Move ();
		}
	}
	void CheckAttack(){
		// Every layer-8 collider along the ray is hit, with the sound played once per collider.
		RaycastHit2D[] hit = Physics2D.RaycastAll (transform.position, HitCheck.position- transform.position,HitCheck.localPosition.x*1.35f,1<<8);
		if (hit.Length > 0) {
			for (int i = 0; i < hit.Length; i++) {
				hit [i].collider.gameObject.GetComponent<PlayerControl> ().Hit ();
				AudioControl.Instance.OppenSound ("playerhit");
			}
		}
	}
	void Destroydelay(){
		// Destroys the object one second after this call.
		Destroy (gameObject,1);
	}
}
