/*
 * Checks the pause and end panels' buttons, the hit effect's random variant and lifetime, and the
 * ma scene's spawners, laser, explosion and player respawn. Level indexes follow load order: menu
 * 1, level a 2, the next level 3.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PanelTests : GameTest {
	[Fact]
	public void Pause_freezes_the_game_and_the_panels_replay_go_next_and_home () {
		Load ("a");
		PlayerControl player = PlayerControl.Instance;
		GameManager.Instance.PauseButton ();
		Assert.True (GameManager.Instance.PausePanel.activeInHierarchy);
		// While paused, a second of holding right must leave the player at x -2.
		Engine.Hold (KeyCode.RightArrow);
		Engine.Run (1);
		Assert.Equal (-2, player.transform.position.x);
		// Replay reloads level 2 on the next frame with time running and a new player instance.
		GameManager.Instance.PausePanel.GetComponent<OverControl> ().replay ();
		Engine.Step ();
		Assert.Equal (2, Application.loadedLevel);
		Assert.Equal (1, Time.timeScale);
		Assert.NotSame (player, PlayerControl.Instance);
		OverControl end = PlayerControl.Instance._over;
		end.gameObject.SetActive (true);
		// init(0) on the end panel, then Next, loads level 3 a frame later.
		end.init (0);
		Engine.Step ();
		end.Next ();
		Engine.Step ();
		Assert.Equal (3, Application.loadedLevel);
		Assert.Equal (1, Time.timeScale);
		GameManager.Instance.PauseButton ();
		Engine.Step ();
		ClearOut ();
		// Home shows the back_to_menu interstitial, hides the banner and restores time at once,
		// and loads the menu a frame later.
		GameManager.Instance.PausePanel.GetComponent<OverControl> ().Home ();
		Assert.Equal ("interstitial shown: back_to_menu\nbanner hidden\n", Out);
		Assert.Equal (1, Time.timeScale);
		Engine.Step ();
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void A_hit_effect_picks_one_of_three_variants_and_removes_itself_at_the_end_of_its_clip () {
		Load ("a");
		GameObject[] effects = Enumerable.Range (0, 12).Select (i => Object.Instantiate (PlayerControl.Instance.effHit, Vector3.zero, Quaternion.identity)).ToArray ();
		Engine.Step ();
		// The seeded random makes twelve effects show all three rnd values, 0, 1 and 2.
		float[] variants = effects.Select (e => e.GetComponent<Animator> ().parameters["rnd"]).Distinct ().OrderBy (v => v).ToArray ();
		Assert.Equal (new float[] { 0, 1, 2 }, variants);
		// All twelve remain at 0.25 seconds and are gone by 0.35, the end of their clip.
		Engine.Run (0.25f);
		Assert.Equal (12, Named ("HitEffect(Clone)").Length);
		Engine.Run (0.1f);
		Assert.Empty (Named ("HitEffect(Clone)"));
	}

	[Fact]
	public void The_ma_pieces_spawn_fall_shoot_explode_and_bring_the_player_back () {
		Load ("ma");
		GameObject laser = Named ("Laser")[0], first = Named ("Enemy(Clone)")[0];
		GameObject player = Named ("PlayerSpawner")[0].GetComponent<MA_PlayerSpawnerControl> ().Player;
		// By 0.3 seconds the laser and the first enemy are inactive and an Explosion clone exists.
		Engine.Run (0.3f);
		Assert.False (laser.activeInHierarchy);
		Assert.False (first.activeInHierarchy);
		GameObject explosion = Named ("Explosion(Clone)")[0];
		// By 1.1 seconds the player is active again and new enemies have spawned.
		Engine.Run (0.8f);
		Assert.True (player.activeInHierarchy);
		Assert.NotEmpty (Named ("Enemy(Clone)"));
		// With the spawner off, four more seconds must end the explosion and remove every enemy
		// clone.
		Named ("EnemySpawner")[0].GetComponent<MA_EnemySpawner> ().spawnerEnabled = false;
		Engine.Run (4);
		Assert.False (explosion.activeInHierarchy);
		Assert.Empty (Named ("Enemy(Clone)"));
	}
}
