/*
 * Drives a boss that alternates between moving and attacking around the player, takes damage, and
 * opens the game-over panel with an interstitial ad once beaten. Move picks a random attack type
 * and either chases the player or heads for a point 3 to 4 units right of the camera. Update
 * steers toward that goal each frame and calls Attack on arrival. OutAttack then idles the boss
 * and schedules the next Move, which Update starts early if the player leaves reach. A hit taken
 * after health is gone triggers Win.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class Boss2Control : MonoBehaviour
{
    public static Boss2Control Instance;
    public Animator _ani;
    /// <summary>
    /// Attack variant chosen by Move; it names the attack animation, and at 4 or above it switches
    /// movement from chasing the player to walking to posMove.
    /// </summary>
    private int typeAttack;
    public bool _isMove;
    public bool _isIdle;
    /// <summary>
    /// Vector2.zero means chase the player; any other value is a world point that Update walks to
    /// horizontally.
    /// </summary>
    private Vector2 posMove;
    public Transform Origin;
    public Transform Target;
    public float hp;
    private float _hp;
    public MauUIControl _mau;

    /// <summary>
    /// Exclusive upper bound for typeAttack, because integer Random.Range leaves out its maximum:
    /// rnd 6 draws 1 to 5, while rnd 4 or less never reaches point-walk mode.
    /// </summary>
    public int rnd;

    private bool _isdie;
    public OverControl _over;
    private SDK.Api.InterstitialAdControl interAdControl;

    private void Start()
    {
        Instance = this;
        _ani.Play("run", 0);
        Move();
        _hp = hp;
        _mau.gameObject.SetActive(true);
        interAdControl = new SDK.Api.InterstitialAdControl();
        interAdControl.setAdListener();
    }

    private void Update()
    {
        // A dead boss neither moves nor reacts until OutHit clears the flag.
        if(_isdie) return;
        if (_isIdle)
        {
            // While idling, the player counts as in reach only within 1 unit horizontally and 0.1
            // vertically of the player's y plus 0.15; anything else ends the pause early.
            if (Mathf.Abs(transform.position.x - PlayerControl.Instance.transform.position.x) > 1 ||
                Mathf.Abs((PlayerControl.Instance.transform.position.y + 0.15f) - transform.position.y) > 0.1f)
            {
                // Cancelling the Move that OutAttack queued keeps it from firing again after this
                // immediate call.
                CancelInvoke("Move");
                _isIdle = false;
                Move();
            }
        }

        if (_isMove && posMove == Vector2.zero)
        {
            if (transform.position.x > PlayerControl.Instance.transform.position.x)
            {
                // Translate works in local space, so after the 180 degree turn on y, -Vector3.left
                // (local right) moves the boss toward world left; in both branches it steps
                // forward along its facing.
                transform.eulerAngles = new Vector2(0, 180);
                if ((transform.position.x - PlayerControl.Instance.transform.position.x)>=1)
                    transform.Translate(-Vector3.left * Time.smoothDeltaTime * 2);
                // Vertical steering aims at the player's y plus 0.15 and stops once within 0.1 of
                // it.
                if (transform.position.y < (PlayerControl.Instance.transform.position.y + 0.15f))
                {
                    if ((PlayerControl.Instance.transform.position.y + 0.15f - transform.position.y) > 0.1f)
                        transform.Translate(Vector3.up * Time.smoothDeltaTime * 0.8f);
                }

                if (transform.position.y > (PlayerControl.Instance.transform.position.y + 0.15f))
                {
                    if ((PlayerControl.Instance.transform.position.y + 0.15f - transform.position.y) < -0.1f)
                        transform.Translate(Vector3.down * Time.smoothDeltaTime * 0.8f);
                }

                // Arrival needs both axes: for example, 0.8 units ahead and 0.05 apart in y
                // triggers Attack, and clearing _isMove ends this branch.
                if (transform.position.x - PlayerControl.Instance.transform.position.x < 1)
                {
                    if (Mathf.Abs(PlayerControl.Instance.transform.position.y + 0.15f - transform.position.y) <= 0.1f)
                    {
                        _isMove = false;
                        Attack();
                    }
                }

                // Ties z to y (z = y - 0.4), so depth order follows vertical position.
                transform.position = new Vector3(transform.position.x, transform.position.y,
                    transform.position.y - 0.4f);
            }
            else if (transform.position.x <= PlayerControl.Instance.transform.position.x)
            {
                transform.eulerAngles = Vector2.zero;
                if ((transform.position.x - PlayerControl.Instance.transform.position.x) <= -1)
                    transform.Translate(-Vector3.left * Time.smoothDeltaTime * 2);
                if (transform.position.y < (PlayerControl.Instance.transform.position.y + 0.15f))
                {
                    if ((PlayerControl.Instance.transform.position.y + 0.15f - transform.position.y) > 0.1f)
                        transform.Translate(Vector3.up * Time.smoothDeltaTime * 1);
                }

                if (transform.position.y > (PlayerControl.Instance.transform.position.y + 0.15f))
                {
                    if ((PlayerControl.Instance.transform.position.y + 0.15f - transform.position.y) < -0.1f)
                        transform.Translate(Vector3.down * Time.smoothDeltaTime * 1);
                }

                if (transform.position.x - PlayerControl.Instance.transform.position.x > -1)
                {
                    if (Mathf.Abs(PlayerControl.Instance.transform.position.y + 0.15f - transform.position.y) <= 0.1f)
                    {
                        _isMove = false;
                        Attack();
                    }
                }
            }
        }
        else
        {
            // Point-walk mode aims at posMove.x with a 0.1 tolerance, but vertical steering
            // follows the player's own y without the 0.15 offset, so posMove.y is not used for
            // movement.
            if (_isMove && posMove != Vector2.zero)
            {
                if (transform.position.x > posMove.x)
                {
                    transform.eulerAngles = new Vector2(0, 180);
                    if ((transform.position.x - posMove.x)>=0.1f)
                        transform.Translate(-Vector3.left * Time.smoothDeltaTime * 2);
                    if (transform.position.y < (PlayerControl.Instance.transform.position.y))
                    {
                        if ((PlayerControl.Instance.transform.position.y - transform.position.y) > 0.1f)
                            transform.Translate(Vector3.up * Time.smoothDeltaTime*1);
                    }

                    if (transform.position.y > (PlayerControl.Instance.transform.position.y))
                    {
                        if ((PlayerControl.Instance.transform.position.y - transform.position.y) < -0.1f)
                            transform.Translate(Vector3.down * Time.smoothDeltaTime * 1);
                    }

                    if (transform.position.x - posMove.x < 0.1f)
                    {
                        if (Mathf.Abs(PlayerControl.Instance.transform.position.y - transform.position.y) <= 0.1f)
                        {
                            _isMove = false;
                            Attack();
                        }
                    }
                }
                else if (transform.position.x <= posMove.x)
                {
                    transform.eulerAngles = Vector2.zero;
                    if ((transform.position.x - posMove.x) <= -0.1f)
                        transform.Translate(-Vector3.left * Time.smoothDeltaTime * 2);
                    if (transform.position.y < (PlayerControl.Instance.transform.position.y))
                    {
                        if ((PlayerControl.Instance.transform.position.y - transform.position.y) > 0.1f)
                            transform.Translate(Vector3.up * Time.smoothDeltaTime * 1);
                    }

                    if (transform.position.y > (PlayerControl.Instance.transform.position.y))
                    {
                        if ((PlayerControl.Instance.transform.position.y - transform.position.y) < -0.1f)
                            transform.Translate(Vector3.down * Time.smoothDeltaTime * 1);
                    }

                    if (transform.position.x - posMove.x > -0.1f)
                    {
                        if (Mathf.Abs(PlayerControl.Instance.transform.position.y - transform.position.y) <= 0.1f)
                        {
                            _isMove = false;
                            Attack();
                        }
                    }
                }
            }

            // Also reached whenever the boss is not moving, so z keeps tracking y while it idles
            // or attacks.
            transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.y - 0.4f);
        }
    }

    /// <summary>
    /// The animation name comes from typeAttack, so 3 gives attack3.
    /// </summary>
    private void Attack()
    {
        _isMove = false;
        _ani.Play("attack" + typeAttack, 0);
        AudioControl.Instance.OppenSound("hulkatt");
    }

    private void Move()
    {
        _ani.Play("run", 0);
        typeAttack = Random.Range(1, rnd);
        _isMove = true;
        if (typeAttack < 4)
        {
            posMove = Vector2.zero;
        }
        else
        {
            posMove = new Vector2(Random.Range(3f, 4f), 0);
            posMove += new Vector2(Camera.main.transform.position.x, Camera.main.transform.position.y);
        }
    }

    private void checkAttack()
    {
        AudioControl.Instance.OppenSound("at1");
        // Casts from Origin toward Target for exactly the distance between them, only against
        // layer 8 (mask 1 << 8 = 256); any collider found there counts as hitting the player.
        var hit = Physics2D.Raycast(Origin.position, Target.position - Origin.position,
            Vector3.Distance(Target.position, Origin.position), 1 << 8);
        if (hit.collider != null)
        {
            PlayerControl.Instance.Hit();
        }
    }

    public void hit(int dame = 1)
    {
        // Damage applies only while health remains, and the hit that takes it to zero or below
        // marks the boss dead. Any later hit opens the win screen instead.
        if (_hp > 0)
        {
            _hp-=dame;
            // The bar shows current over maximum: with hp 20, 5 damage gives 15 / 20 = 0.75.
            _mau.Change(_hp / hp);
            if (_hp <= 0)
            {
                _isdie = true;
                _ani.Play("die", 0);
                AudioControl.Instance.OppenSound("hulkfin");
            }
        }
        else Win();
    }

    /// <summary>
    /// Shows the game-over panel, passes 0 to its init, then requests the interstitial that Start
    /// created.
    /// </summary>
    private void Win()
    {
        _over.gameObject.SetActive(true);
        _over.init(0);
        interAdControl.loadAndShowAds("game_over");
    }

    /// <summary>
    /// Clears the dead flag and starts a fresh Move cycle.
    /// </summary>
    private void OutHit()
    {
        _isdie = false;
        Move();
    }

    /// <summary>
    /// Parks the boss in idle and queues the next Move 1.2 seconds later.
    /// </summary>
    private void OutAttack()
    {
        _isIdle = true;
        _ani.Play("idle", 0);
        Invoke("Move",1.2f);
    }
}
