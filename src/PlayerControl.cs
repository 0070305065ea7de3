/*
 * Controls the player fighter. Keyboard input in Update, and public methods that can be wired to
 * UI buttons, set four movement flags and drive the stt state machine. OutAttack, CheckAtaack and
 * CheckSkill return the state to idle, apply raycast hits and spawn the skill projectile. The
 * static Instance lets taycontrol call Hit. Health starts at 20 and is shown as a fraction through
 * _mau; at zero the state becomes die, the OverControl panel opens with a loss result and an
 * interstitial ad is requested.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour {
	/// <summary>
	/// Set in Start, so it is null until a player has started, and the most recently started player
	/// replaces any earlier one.
	/// </summary>
	public static PlayerControl Instance;
	public Animator _ani;
	public Transform HitCheck;
	public bool _isMission=false;
	private bool _isAttack;
	private bool _isMoveLeft;
	private bool _isMoveRight;
	private bool _isMoveUp;
	private bool _isMoveDown;
	/// <summary>
	/// Suffix for the attack animation name. It starts at 1 and grows with each attack until
	/// OutAttack resets it, so three chained attacks play attack1, attack2 and attack3.
	/// </summary>
	private int countAttack;
	public GameObject effHit;
	public enum status{idle,run,attack,hit,stun,skill,die};
	/// <summary>
	/// stt gates every action: only run moves the player in Update, and hit, skill and stun block
	/// both attacking and the skill.
	/// </summary>
	public status stt;
	private int hp;
	public float manal;
	public MauUIControl _mau;
	public ManaUIControl _mana;
	public GameObject effSkill;
	public OverControl _over;
	public GameObject SkilObj;
	public Transform SkillPos;
	private SDK.Api.InterstitialAdControl interAdControl;

	// Use this for initialization
	void Start () {
		Instance = this;
		_isAttack = false;
		countAttack = 1;
		// 20 is also the divisor that turns hp into the health bar fraction.
		hp = 20;
		manal = 1f;
		interAdControl = new SDK.Api.InterstitialAdControl ();
		interAdControl.setAdListener ();
	}

	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Space)) {
						Attack ();		
				}
		if (Input.GetKeyDown (KeyCode.LeftArrow)) {
			OnLeftMove();
				}
		if (Input.GetKeyDown(KeyCode.RightArrow)) {
			OnRightMove();
				}
		if (Input.GetKeyUp (KeyCode.LeftArrow)) {
			UpLeftMove();
				}
		if (Input.GetKeyUp (KeyCode.RightArrow)) {
			UpRightMove();
				}
		if (Input.GetKeyDown (KeyCode.UpArrow)) {
			OnMoveUp();
				}
		if (Input.GetKeyDown (KeyCode.DownArrow)) {
			OnMoveDow();
				}
		if (Input.GetKeyUp (KeyCode.UpArrow)) {
			UpMoveUp();
				}
		if (Input.GetKeyUp (KeyCode.DownArrow)) {
			UpMoveDown();
				}
		if (Input.GetKeyDown (KeyCode.Z)) {
			Skill();
				}

		// Position changes only while running, so the attack and hit states hold the player still
		// even when keys stay pressed.
		if (stt == status.run) {
						if(_isMoveLeft||_isMoveRight){
							// Translate works in local space, so the same right vector moves the
							// player left once the Y rotation of 180 for left movement is applied.
							transform.Translate(Vector3.right*Time.smoothDeltaTime*3);
							if(_isMoveRight&&!_isMission){
							// The camera follows rightward only, and only once the player is past
							// one unit left of the camera centre; while _isMission is true the
							// camera stays put.
							if(transform.position.x>Camera.main.transform.position.x-1){
								Camera.main.transform.Translate(Vector3.right*Time.smoothDeltaTime*3);
							}
							}
										
							}
						// When up and down are both held, down wins.
						if(_isMoveDown){
			
							transform.Translate(Vector3.down*Time.smoothDeltaTime*3);
							}
			else	if(_isMoveUp){
				
				transform.Translate(Vector3.up*Time.smoothDeltaTime*3);
			}
			// Keeps x within 3.9 units of the camera and y between -2 and 0.7. z is set to y, so
			// at y -1 the player sits at z -1, and lower characters get a smaller z.
			transform.position=new Vector3(Mathf.Clamp(transform.position.x,
			                                                    Camera.main.transform.position.x-3.9f,
			                                                    Camera.main.transform.position.x+3.9f),
			                                    Mathf.Clamp(transform.position.y,-2,0.7f),
			                                    transform.position.y);
		
				}
	}

	public void Attack(){
		// _isAttack blocks a new attack until changeIsAttack or OutAttack clears it. The attack
		// state itself is not blocked, which lets attacks chain.
		if (!_isAttack && stt != status.hit && stt != status.skill&&stt!=status.stun) {
			_isAttack=true;
			_ani.Play("attack"+countAttack,0,0f);
			AudioControl.Instance.OppenSound("raphatk1");
			countAttack++;
			stt=status.attack;
		}
	}
	public void Skill(){
		// Attack is not among the blocked states, so the skill can cut into an attack combo.
		if (stt != status.hit && stt != status.skill&&stt!=status.stun&&manal==1) {
			stt=status.skill;
			_ani.Play("skill",0,0f);
			_mana.Change(0);
			effSkill.SetActive(true);
			AudioControl.Instance.OppenSound("skill");
			}
	}
	void CheckSkill(){
		// The projectile gets 12 units per second along the player's facing, while its own right
		// axis is turned to the opposite side.
		GameObject skill = Instantiate (SkilObj,SkillPos.position,Quaternion.identity);
		skill.transform.right = -transform.right;
		skill.GetComponent<skillControl> ().init (transform.right*12);
	}
	void changeIsAttack(){
		_isAttack=false;
	}
	/// <summary>
	/// Ends both attacks and the skill: it clears the lock and the skill effect and resets the
	/// combo to attack1. It then stays idle, or lets CheckMove restart the run if a direction is
	/// still held.
	/// </summary>
	void OutAttack(){
		_isAttack = false;
		effSkill.SetActive (false);
		if (!_isMoveLeft && !_isMoveRight && !_isMoveDown && !_isMoveUp) {
						_ani.Play ("idle",0,0f);
						countAttack = 1;
						stt = status.idle;
				} else {
			countAttack = 1;
			stt = status.idle;
			CheckMove();
				}
			
	}

	public void OnLeftMove(){
		_isMoveLeft=true;
		// Only idle starts a run. In other states the flag is just stored, and CheckMove picks it
		// up after OutAttack.
		if (stt == status.idle) {
						_ani.Play ("run",0,0f);
						stt = status.run;
			transform.eulerAngles = new Vector3(0,180,0);
				} else if (stt == status.run && !_isMoveRight) {
			transform.eulerAngles = new Vector3(0,180,0);
		}
	}
	public void UpLeftMove(){
		_isMoveLeft = false;
		// Releasing one key stops the run even if others are held; CheckMove then restarts it for
		// any flag still set.
		if (stt == status.run) {
						stt = status.idle;
						_ani.Play ("idle",0,0f);
				}
		CheckMove ();
	}
	public void OnRightMove(){
		_isMoveRight=true;
		if (stt == status.idle) {
			_ani.Play ("run",0,0f);
			stt = status.run;
			transform.eulerAngles = new Vector3(0,0,0);
		} else if (stt == status.run && !_isMoveLeft) {
			transform.eulerAngles = new Vector3(0,0,0);
		}
	}
	void CallAttack12(){
		AudioControl.Instance.OppenSound("raphatk2");
	}
	void CallAttack3(){
		AudioControl.Instance.OppenSound("raphatk3");
	}
	public void UpRightMove(){
		_isMoveRight = false;
		if (stt == status.run) {
			stt = status.idle;
			_ani.Play ("idle",0,0f);
		}
		CheckMove ();
	}
	public void OnMoveUp(){
		_isMoveUp=true;
		if (stt == status.idle) {
			_ani.Play ("run",0,0f);
			stt = status.run;
		}
	}
	public void UpMoveUp(){
		_isMoveUp = false;
		if (stt == status.run) {
			stt = status.idle;
			_ani.Play ("idle",0,0f);
		}
		CheckMove ();
	}
	public void OnMoveDow(){
		_isMoveDown=true;
		if (stt == status.idle) {
			_ani.Play ("run",0,0f);
			stt = status.run;
		}
	}
	public void UpMoveDown(){
		_isMoveDown = false;
		if (stt == status.run) {
			stt = status.idle;
			_ani.Play ("idle",0,0f);
		}
		CheckMove ();
	}
	/// <summary>
	/// If left and right are both held, the left check runs second and sets the rotation, so the
	/// player ends up facing left.
	/// </summary>
	void CheckMove(){
		if (_isMoveRight &&stt==status.idle) {
						_ani.Play ("run",0,0f);
						stt = status.run;
			transform.eulerAngles = new Vector3(0,0,0);
				}
		if (_isMoveLeft &&stt==status.idle) {
			_ani.Play ("run",0,0f);
			stt = status.run;
			transform.eulerAngles = new Vector3(0,180,0);
		}
				// Vertical input starts the run only from idle, like the horizontal checks.
				if ((_isMoveUp || _isMoveDown) && stt==status.idle) {
						_ani.Play ("run",0,0f);
						stt = status.run;
				}
	}

	void CheckAtaack(){
		// Casts from the player toward HitCheck over 1.5 times HitCheck's local x, against layer
		// mask 1<<9 (512), and deals 1 damage at the contact point to each EnemyControl it hits.
		RaycastHit2D[] hit = Physics2D.RaycastAll (transform.position, HitCheck.position-transform.position, HitCheck.localPosition.x*1.5f, 1<<9);
		if(hit.Length>0){
			for(int i=0;i<hit.Length;i++){
				hit[i].collider.gameObject.GetComponent<EnemyControl>().hit(hit[i].point,1);
			}
				}
		// A second cast on layer 10 deals 1 damage to each target's BossControl, or to its
		// Boss2Control if there is none, and spawns effHit at HitCheck for each.
		RaycastHit2D[] hit2 = Physics2D.RaycastAll (transform.position, HitCheck.position-transform.position, HitCheck.localPosition.x*1.5f, 1<<10);
				if(hit2.Length>0){
						for(int i=0;i<hit2.Length;i++){
							if(hit2[i].collider.gameObject.GetComponent<BossControl>()!=null){
								hit2[i].collider.gameObject.GetComponent<BossControl>().hit(1);
								Instantiate(effHit,HitCheck.position,Quaternion.identity);
							}else{
							hit2[i].collider.gameObject.GetComponent<Boss2Control>().hit(1);
								Instantiate(effHit,HitCheck.position,Quaternion.identity);
						}
						}
		}

	}
	/// <summary>
	/// Ignored during the skill and after death, so the skill also works as invulnerability.
	/// Starting from 20, each call lowers hp by 1 and sets the bar to hp/20, so 15 gives 0.75; the
	/// twentieth call sets die.
	/// </summary>
	public void Hit(){
		if (stt != status.skill && stt != status.die) {

			hp--;
			if(hp>0){
				_mau.Change(hp/20f);
				_ani.Play ("hit",0,0f);
				stt = status.hit;
			}
			if(hp<=0){
				stt = status.die;
				_over.gameObject.SetActive(true);
				_over.init(1);
				interAdControl.loadAndShowAds ("game_over");
			}
			
				}
	}
	/// <summary>
	/// Items restore 4 hp capped at 20, so a pickup at 18 gives 20, and the item is destroyed.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col){
		if (col.gameObject.tag == "item") {
			hp+=4;
			if(hp>20)
				hp=20;
			_mau.Change(hp/20f);
			Destroy(col.gameObject);
				}
	}
}
