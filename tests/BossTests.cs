/*
 * Checks the bosses of levels a and b through their health bars, animator clips, end panel labels,
 * time scale and the captured console: the first boss's fight to a win, its facing-dependent bua
 * and attack checks, its falling hand, and the second boss that the third mission calls up. Each
 * test loads a scene with Load, places the boss beside PlayerControl.Instance, and advances scaled
 * time with Engine.Run or a single frame with Engine.Step before asserting.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BossTests : GameTest {
	[Fact]
	public void Boss1_shows_its_bar_attacks_dies_when_the_skill_takes_it_below_zero_and_the_next_hit_wins () {
		Load ("a");
		PlayerControl player = PlayerControl.Instance;
		BossControl boss = GameManager.Instance.bioss;
		// Placed 2.5 units right of the player, the boss must have shown its bar and hurt the
		// player within eight seconds.
		boss.transform.position = player.transform.position + new Vector3 (2.5f, 0);
		// The stub's SetActive(true) calls Engine.Awake, so the boss starts without a scene
		// reload.
		boss.gameObject.SetActive (true);
		Engine.Run (8);
		Assert.True (boss._mau.gameObject.activeInHierarchy);
		Assert.True (Fill (player._mau) < 1);
		// Ten plain hits must leave two twelfths of the bar, so the test reads the bar as twelve
		// units with one lost per plain hit.
		for (int i = 0; i < 10; i++) boss.hit ();
		Assert.Equal (2f / 12, Fill (boss._mau), 3);
		// A hit of 4 takes the last two units below zero, yet the boss is still in its hit clip a
		// second later and no WinLabel appears.
		boss.hit (4);
		Assert.Equal ("hit", Clip (boss));
		Engine.Run (1);
		Assert.Equal ("hit", Clip (boss));
		Assert.Empty (Named ("WinLabel"));
		// Only this further hit ends the fight: win label and next button, no lose label, time
		// scale zero and a game_over interstitial.
		boss.hit ();
		Assert.Single (Named ("WinLabel"));
		Assert.Single (Named ("NextButton"));
		Assert.Empty (Named ("LoseLabel"));
		Assert.Equal (0, Time.timeScale);
		Assert.Contains ("interstitial shown: game_over", Out);
	}

	[Fact]
	public void Boss1_bua_hurts_only_on_its_facing_side_and_its_ray_reaches_a_unit_and_a_half () {
		Load ("a");
		PlayerControl player = PlayerControl.Instance;
		BossControl boss = GameManager.Instance.bioss;
		boss.gameObject.SetActive (true);
		// One frame lets the newly active boss start before the test moves and turns it.
		Engine.Step ();
		boss.transform.position = player.transform.position + new Vector3 (1, 0.15f);
		// A yaw of 180 turns the boss away from the player standing one unit to its left, so
		// neither check may lower the player's bar.
		boss.transform.eulerAngles = new Vector3 (0, 180, 0);
		// SendMessage reaches the boss's own methods, private ones included, the way its animation
		// events would.
		boss.gameObject.SendMessage ("CheckBua");
		boss.gameObject.SendMessage ("CheckAttack");
		Assert.Equal (1, Fill (player._mau));
		// Facing right again, one attack takes a tenth of the bar, 1 to 0.9.
		boss.transform.eulerAngles = Vector3.zero;
		boss.gameObject.SendMessage ("CheckBua");
		boss.gameObject.SendMessage ("CheckAttack");
		Assert.Equal (0.9f, Fill (player._mau), 3);
		// At 1.9 units the player is beyond the unit and a half of reach, so the bar stays at 0.9.
		boss.transform.position = player.transform.position + new Vector3 (1.9f, 0.15f);
		boss.gameObject.SendMessage ("CheckAttack");
		Assert.Equal (0.9f, Fill (player._mau), 3);
	}

	[Fact]
	public void A_hand_rises_off_screen_marks_a_spot_by_the_camera_and_falls_on_the_player_standing_there () {
		Load ("a");
		PlayerControl player = PlayerControl.Instance;
		// The hand is cloned at x 0, 1.5 up; within half a second it must leave one Mark clone
		// inside x -2..2, y -1.5..0.5 and share the mark's x.
		GameObject hand = Object.Instantiate (GameManager.Instance.bioss.tay, new Vector3 (0, 1.5f), Quaternion.identity);
		Engine.Run (0.5f);
		Transform mark = Named ("Mark(Clone)").Single ().transform;
		Assert.InRange (mark.position.x, -2, 2);
		Assert.InRange (mark.position.y, -1.5f, 0.5f);
		Assert.Equal (mark.position.x, hand.transform.position.x);
		// Standing on the mark is what lets the falling hand land on the player; a second later
		// the hand must be above y 6.
		player.transform.position = mark.position;
		Engine.Run (1);
		Assert.True (hand.transform.position.y > 6);
		// By 3.5 seconds both clones are gone, the no sound has played and the player has lost
		// 0.05 of the bar.
		Engine.Run (2.5f);
		Assert.Empty (Named ("Hand(Clone)"));
		Assert.Empty (Named ("Mark(Clone)"));
		Assert.Contains ("sound: no", Out);
		Assert.Equal (0.95f, Fill (player._mau), 3);
	}

	[Fact]
	public void Level_b_calls_boss2_which_attacks_dies_at_zero_and_the_next_hit_wins_without_next () {
		Load ("b");
		GameManager manager = GameManager.Instance;
		PlayerControl player = PlayerControl.Instance;
		// Level b has no first boss; setting mission to 3 and calling CheckMission must activate
		// noss.
		Assert.Null (manager.bioss);
		manager.mission = 3;
		manager.CheckMission ();
		Boss2Control boss = manager.noss;
		Assert.True (boss.gameObject.activeInHierarchy);
		boss.transform.position = player.transform.position + new Vector3 (2.5f, 0);
		Engine.Step ();
		Assert.Equal ("run", Clip (boss));
		Engine.Run (8);
		Assert.True (Fill (player._mau) < 1);
		// Eleven plain hits and one of 4 must reach the die clip and the hulkfin sound, while the
		// win still waits for one more hit.
		for (int i = 0; i < 11; i++) boss.hit ();
		boss.hit (4);
		Assert.Equal ("die", Clip (boss));
		Assert.Contains ("sound: hulkfin", Out);
		boss.hit ();
		Assert.Single (Named ("WinLabel"));
		// Unlike level a, the win panel here has no next button.
		Assert.Empty (Named ("NextButton"));
		Assert.Equal (0, Time.timeScale);
	}
}
