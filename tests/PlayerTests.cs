/*
 * Checks the player's controls in scene a through held keys: running with the arrows inside the
 * camera's view, the camera following to the right, the three-step space combo, the melee hit
 * check, the Z skill and its mana bar, and health lost to hits and regained from items. Press
 * holds a key for one frame and releases it on the next.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : GameTest {
	[Fact]
	public void Arrows_run_four_ways_within_the_camera_and_the_camera_follows_right_outside_missions () {
		Load ("a");
		PlayerControl player = PlayerControl.Instance;
		Transform cam = Camera.main.transform;
		// After 2.5 seconds of left the player faces back, yaw 180, and stops 3.9 units left of
		// the camera's x.
		Engine.Hold (KeyCode.LeftArrow);
		Engine.Run (2.5f);
		Assert.Equal ("run", Clip (player));
		Assert.Equal (180, player.transform.eulerAngles.y);
		Assert.Equal (cam.position.x - 3.9f, player.transform.position.x, 3);
		Engine.Release (KeyCode.LeftArrow);
		// A second of up stops at y 0.7 and 1.5 seconds of down at y -2, the band the player may
		// walk in.
		Engine.Hold (KeyCode.UpArrow);
		Engine.Run (1);
		Assert.Equal (0.7f, player.transform.position.y, 3);
		Engine.Release (KeyCode.UpArrow);
		Engine.Hold (KeyCode.DownArrow);
		Engine.Run (1.5f);
		Assert.Equal (-2, player.transform.position.y, 3);
		Engine.Release (KeyCode.DownArrow);
		Engine.Step ();
		Assert.Equal ("idle", Clip (player));
		// While _isMission is set the camera stays at x 0 as the player runs right; once cleared,
		// half a second moves it past x 1.
		player._isMission = true;
		Engine.Hold (KeyCode.RightArrow);
		Engine.Run (2);
		Assert.Equal (0, player.transform.eulerAngles.y);
		Assert.Equal (0, cam.position.x);
		player._isMission = false;
		Engine.Run (0.5f);
		Assert.True (cam.position.x > 1);
		Engine.Release (KeyCode.RightArrow);
		// Up is still held when left is added, and the player must turn and move left, so a
		// vertical key does not block horizontal running.
		Engine.Hold (KeyCode.UpArrow);
		Engine.Step ();
		float x = player.transform.position.x;
		Engine.Hold (KeyCode.LeftArrow);
		Engine.Run (0.5f);
		Assert.Equal (180, player.transform.eulerAngles.y);
		Assert.True (player.transform.position.x < x);
	}

	[Fact]
	public void Space_plays_the_three_attacks_of_the_combo_and_then_starts_again () {
		Load ("a");
		PlayerControl player = PlayerControl.Instance;
		// Each press 0.3 seconds after the last moves the combo on: attack1, attack2, attack3.
		foreach (string clip in new[] { "attack1", "attack2", "attack3" }) {
			Press (KeyCode.Space);
			Assert.Equal (clip, Clip (player));
			Engine.Run (0.3f);
		}
		// A press right after attack3 keeps attack3; after it ends in idle, the next press starts
		// again at attack1.
		Press (KeyCode.Space);
		Assert.Equal ("attack3", Clip (player));
		Engine.Run (0.5f);
		Assert.Equal ("idle", Clip (player));
		Press (KeyCode.Space);
		Assert.Equal ("attack1", Clip (player));
		Engine.Run (0.5f);
		// A press while running up and right still plays attack1, and once it ends the held up key
		// brings back the run clip.
		Engine.Hold (KeyCode.UpArrow);
		Engine.Hold (KeyCode.RightArrow);
		Press (KeyCode.Space);
		Engine.Release (KeyCode.RightArrow);
		Engine.Step ();
		Assert.Equal ("attack1", Clip (player));
		Engine.Run (0.5f);
		Assert.Equal ("run", Clip (player));
		Press (KeyCode.Space);
		Assert.Equal ("attack1", Clip (player));
	}

	[Fact]
	public void The_hit_check_damages_the_enemy_and_the_boss_in_reach_with_a_hit_effect () {
		Load ("a");
		// The enemy at 1 unit and the boss at 1.2 are in reach; the enemy at 2 keeps its 3 hp.
		EnemyControl enemy = Enemy (1);
		int hp = enemy.hp;
		BossControl boss = GameManager.Instance.bioss;
		boss.transform.position = PlayerControl.Instance.transform.position + new Vector3 (1.2f, 0.15f);
		boss.gameObject.SetActive (true);
		EnemyControl far = Enemy (2);
		Engine.Step ();
		Press (KeyCode.Space);
		// 0.15 seconds after the press the enemy has lost one hp, the boss a twelfth of its bar,
		// with two hit effects and the zom3 sound.
		Engine.Run (0.15f);
		Assert.Equal (hp - 1, enemy.hp);
		Assert.Equal (11f / 12, Fill (boss._mau), 3);
		Assert.Equal (3, far.hp);
		Assert.Equal (2, Named ("HitEffect(Clone)").Length);
		Assert.Contains ("sound: zom3", Out);
	}

	[Fact]
	public void Z_with_a_full_bar_fires_a_projectile_that_deals_four_and_goes_off_screen_then_the_bar_refills () {
		Load ("a");
		PlayerControl player = PlayerControl.Instance;
		EnemyControl enemy = Enemy (2.5f);
		enemy.hp = 10;
		// Z with a full bar plays skill and empties the mana bar.
		Press (KeyCode.Z);
		Assert.Equal ("skill", Clip (player));
		Assert.Equal (0, Fill (player._mana), 1);
		// A hit during the skill must leave the health bar full.
		player.Hit ();
		Assert.Equal (1, Fill (player._mau));
		Engine.Run (0.3f);
		Assert.Single (Named ("Skill(Clone)"));
		// The projectile exists by 0.3 seconds and by 0.5 has taken 4 of the enemy's 10 hp.
		Engine.Run (0.2f);
		Assert.Equal (6, enemy.hp);
		// Killing the enemy with the other 6 leaves the projectile to fly on and vanish off
		// screen.
		enemy.hit (Vector2.zero, 6);
		Engine.Run (0.5f);
		Assert.Empty (Named ("Skill(Clone)"));
		// With the bar empty Z starts no skill; ten seconds later manal is back to 1 and Z works
		// again.
		Press (KeyCode.Z);
		Assert.NotEqual ("skill", Clip (player));
		Engine.Run (10);
		Assert.Equal (1, player.manal);
		Assert.Equal (1, Fill (player._mana));
		Press (KeyCode.Z);
		Assert.Equal ("skill", Clip (player));
	}

	[Fact]
	public void Hits_lower_the_bar_an_item_restores_up_to_twenty_and_zero_health_loses () {
		Load ("a");
		PlayerControl player = PlayerControl.Instance;
		GameObject item = GameManager.Instance.map.Enemy.GetComponent<EnemyControl> ().item;
		// Six hits at 0.05 each take the bar from 1 to 0.7.
		for (int i = 0; i < 6; i++) player.Hit ();
		Assert.Equal (0.7f, Fill (player._mau), 3);
		// An item is picked up and adds 0.2, 0.7 to 0.9; the second stops at 1, so health counts
		// twenty steps of 0.05.
		UnityEngine.Object.Instantiate (item, player.transform.position, Quaternion.identity);
		Engine.Run (0.1f);
		Assert.Equal (0.9f, Fill (player._mau), 3);
		Assert.Empty (Named ("Item(Clone)"));
		UnityEngine.Object.Instantiate (item, player.transform.position, Quaternion.identity);
		Engine.Run (0.1f);
		Assert.Equal (1, Fill (player._mau), 3);
		// Twenty hits from full reach zero: lose label, no win or next, time stopped and the
		// game_over interstitial.
		for (int i = 0; i < 20; i++) player.Hit ();
		Assert.Single (Named ("LoseLabel"));
		Assert.Empty (Named ("WinLabel"));
		Assert.Empty (Named ("NextButton"));
		Assert.Equal (0, Time.timeScale);
		Assert.Contains ("interstitial shown: game_over", Out);
	}
}
