/*
 * Drives a boss that repeatedly picks an attack, travels to a spot, plays that attack's animation,
 * idles, and picks again, while keeping a health bar in step. Move rolls typeAttack and sets
 * either a chase of the player (posMove zero) or a fixed point near the camera. Update steers
 * toward that goal each frame and calls Attack on arrival. Attack only starts an animation.
 * CheckAttack, CreatTay, CheckBua and OutAttack are not called from this class, so something
 * outside it must call them for blows to land and for the cycle to resume. Win runs only through
 * hit.
 */
using UnityEngine;

public class BossControl : MonoBehaviour {
	/// <summary>
	/// Assigned in Start, so the most recently started boss is the one other code reaches.
	/// </summary>
	public static BossControl Instance;
	public Animator _ani;
	/// <summary>
	/// Chosen by Move, read by Attack. Values 0 to 4 have animations; any higher value plays
	/// nothing because the switch has no case for it.
	/// </summary>
	private int typeAttack;
	public bool _isMove;
	public bool _isIdle;
	/// <summary>
	/// Vector2.zero means chase the player; any other value is a fixed world point.
	/// </summary>
	Vector2 posMove;
	public Transform Origin;
	public Transform Target;
	public Transform[] PosTay;
	public GameObject tay;
	public float hp;
	/// <summary>
	/// Current health. The public hp is the maximum and the denominator for the bar fraction.
	/// </summary>
	float _hp;
	public MauUIControl _mau;
	/// <summary>
	/// Exclusive upper bound for the attack roll. For example, rnd 3 allows only chase attacks 0 to
	/// 2, and rnd 5 allows 0 to 4.
	/// </summary>
	public int rnd;
	bool _isdie;
	public OverControl _over;
    SDK.Api.InterstitialAdControl interAdControl;
	void Start () {
		Instance = this;
		_ani.Play ("move", 0, 0);
		Move ();
		_hp = hp;
		_mau.gameObject.SetActive (true);

        // Created here so Win can show an interstitial later. The listener is registered right
        // away.
        interAdControl = new SDK.Api.InterstitialAdControl();
        interAdControl.setAdListener();
    }
	
	// Update is called once per frame
	void Update () {
		if (_isdie) {
			return;
		}
		if (_isIdle) {
			// While idling, leaving the strike zone cancels the delayed Move from OutAttack and
			// restarts movement at once. The zone is within 1 unit in x, and within 0.1 in y of
			// the player's y plus 0.15.
			if (Mathf.Abs(transform.position.x - PlayerControl.Instance.transform.position.x) > 1 ||Mathf.Abs((PlayerControl.Instance.transform.position.y+0.15f)-transform.position.y)>0.1f) {
				CancelInvoke ("Move");
				_isIdle = false;
				Move ();
			}
		}
		// Chase mode targets the player's y plus 0.15 and stops within 1 unit horizontally and 0.1
		// vertically.
		if (_isMove && posMove == Vector2.zero) {
			if (transform.position.x > PlayerControl.Instance.transform.position.x) {
				// Rotation zero faces left. Translate works in local space, so Vector3.left moves
				// along the current facing.
				transform.eulerAngles = Vector3.zero;
				if (transform.position.x - PlayerControl.Instance.transform.position.x >= 1) {
					// Approach speed is 0.8 units per second from the right side and 1 from the
					// left side.
					transform.Translate (Vector3.left * Time.smoothDeltaTime * .8f);
				}
				if (transform.position.y < PlayerControl.Instance.transform.position.y + .15f) {
					if (PlayerControl.Instance.transform.position.y + .15f - transform.position.y > .1f) {
						transform.Translate (Vector3.up * Time.smoothDeltaTime * .8f);
					}
				}
				if (transform.position.y > PlayerControl.Instance.transform.position.y + .15f) {
					if (PlayerControl.Instance.transform.position.y + .15f - transform.position.y <- .1f) {
						transform.Translate (Vector3.down * Time.smoothDeltaTime * .8f);
					}
				}

				// Arrival example: boss x 5.9 and player x 5.0 gives 0.9, which is below 1. If the
				// height gap is also within 0.1, movement stops and the attack starts.
				if (transform.position.x - PlayerControl.Instance.transform.position.x < 1) {
					if (Mathf.Abs (PlayerControl.Instance.transform.position.y + .15f - transform.position.y) <= .1f) {
						_isMove = false;
						Attack ();
					}
				}
				// Derives z from y with a 0.4 offset, so depth ordering follows vertical position.
				transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.y - .4f);
			} else if (transform.position.x <= PlayerControl.Instance.transform.position.x) {
				transform.eulerAngles = new Vector3 (0, 180, 0);
				if (transform.position.x - PlayerControl.Instance.transform.position.x <= -1) {
					// Facing is rotated 180 degrees about y, so local left here moves the boss to
					// the right in world space, toward the player.
					transform.Translate (Vector3.left * Time.smoothDeltaTime *1f);
				}
				if (transform.position.y < PlayerControl.Instance.transform.position.y + .15f) {
					if (PlayerControl.Instance.transform.position.y + .15f - transform.position.y > .1f) {
						transform.Translate (Vector3.up * Time.smoothDeltaTime *1f);
					}
				}
				if (transform.position.y > PlayerControl.Instance.transform.position.y + .15f) {
					if (PlayerControl.Instance.transform.position.y + .15f - transform.position.y <- .1f) {
						transform.Translate (Vector3.down * Time.smoothDeltaTime *1f);
					}
				}

				if (transform.position.x - PlayerControl.Instance.transform.position.x > -1) {
					if (Mathf.Abs (PlayerControl.Instance.transform.position.y + .15f - transform.position.y) <= .1f) {
						_isMove = false;
						Attack ();
					}
				}
			} 
		} else {
			// Fixed-point mode uses a 0.1 tolerance on both axes instead of the 1-unit horizontal
			// reach.
			if (_isMove && posMove != Vector2.zero) {
				if (transform.position.x > posMove.x) {
					transform.eulerAngles = Vector3.zero;
					if (transform.position.x - posMove.x >= .1f) {
						transform.Translate (Vector3.left * Time.smoothDeltaTime *1);
					}
					if (transform.position.y < posMove.y ) {
						if (posMove.y - transform.position.y > .1f) {
							transform.Translate (Vector3.up * Time.smoothDeltaTime*1);
						}
					}
					if (transform.position.y > posMove.y) {
						if (posMove.y - transform.position.y < -.1f) {
							transform.Translate (Vector3.down * Time.smoothDeltaTime*1);
						}
					}

					if (transform.position.x - posMove.x < .1f) {
						if (Mathf.Abs (posMove.y - transform.position.y) <= .1f) {
							_isMove = false;
							Attack ();
						}
					}
				} else if (transform.position.x <= posMove.x) {
					transform.eulerAngles = new Vector3 (0, 180, 0);
					if (transform.position.x - posMove.x <= -.1f) {
						transform.Translate (Vector3.left * Time.smoothDeltaTime *1);
					}
					if (transform.position.y < posMove.y ) {
						if (posMove.y - transform.position.y > .1f) {
							transform.Translate (Vector3.up * Time.smoothDeltaTime*1);
						}
					}
					if (transform.position.y > posMove.y ) {
						if (posMove.y - transform.position.y < -.1f) {
							transform.Translate (Vector3.down * Time.smoothDeltaTime*1);
						}
					}

					if (transform.position.x - posMove.x > -.1f) {
						if (Mathf.Abs (posMove.y - transform.position.y) <= .1f) {
							_isMove = false;
							Attack ();
						}
					}
				}
			}
			transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.y - .4f);
		}
	}
	void Move(){
		_ani.Play ("move", 0, 0);
		// The integer Random.Range excludes rnd.
		typeAttack = UnityEngine.Random.Range (0, rnd);
		_isMove = true;
		if (typeAttack<3) {
			posMove = Vector2.zero;
		} else {
			// The point is offset from the camera. For example, a camera at (10, 0) yields x in 13
			// to 14 and y in -1 to 1.
			posMove = new Vector2 (UnityEngine.Random.Range (3f, 4f), UnityEngine.Random.Range (-1f, 1f));
			posMove += new Vector2 (Camera.main.transform.position.x, Camera.main.transform.position.y);
		}
	}
	void CheckAttack(){
		// Casts 1.5 units from Origin toward Target against layer 8 only. The sound plays whether
		// or not anything is hit.
		RaycastHit2D hit = Physics2D.Raycast (Origin.position, Target.position- Origin.position,1.5f,1<<8);
		AudioControl.Instance.OppenSound ("da");
		if (hit.collider != null) {
			hit.collider.gameObject.GetComponent<PlayerControl> ().Hit ();
		}
	}
	void CreatTay(){
		// Spawns one tay copy at each PosTay point. An empty array spawns none.
		for (int i = 0; i < PosTay.Length; i++) {
			Instantiate (tay, PosTay [i].position, Quaternion.identity);
		}
	}
	void CheckBua(){
		// A non-zero y rotation means facing right. The player is hit at any distance, as long as
		// they are on the side the boss faces.
		if (transform.eulerAngles.y != 0) {
			if (transform.position.x < PlayerControl.Instance.transform.position.x) {
				PlayerControl.Instance.Hit ();
			}
		} else {
			if (transform.position.x > PlayerControl.Instance.transform.position.x) {
				PlayerControl.Instance.Hit ();
			}
		}
		AudioControl.Instance.OppenSound ("bua");
	}
	/// <summary>
	/// Example: hp 20 and _hp 20 with dame 1 leaves 19, so the bar shows 0.95. Reaching 0 or below
	/// sets _isdie, which freezes Update. Win runs only on a later call, once _hp is already 0 or
	/// below, and each such call runs it again.
	/// </summary>
	public void hit(int dame=1){
		if (_hp > 0) {
			_hp -= dame;
			_mau.Change (_hp / hp);
			if (_hp <= 0) {
				_isdie = true;
				_ani.Play ("hit",0,0);
			}
		} else {
			Win ();
		}
	}
	void Win(){
		_over.gameObject.SetActive (true);
		_over.init (0);
        interAdControl.loadAndShowAds("game_over");
    }
	void Attack(){
		switch (typeAttack) {
		case 0:
			_ani.Play ("dam",0,0);
			break;
		case 1:
			_ani.Play ("da",0,0);
			break;
		case 2:
			_ani.Play ("bua",0,0);
			break;
		case 3:
			_ani.Play ("tay",0,0);
			break;
		case 4:
			_ani.Play ("mom",0,0);
			break;
		}
	}
	void OutAttack(){
		_isIdle = true;
		_ani.Play ("idle",0,0);
		// Move runs after 1.2 seconds unless Update cancels it sooner because the player left the
		// strike zone.
		Invoke ("Move", 1.2f);
	}
}
