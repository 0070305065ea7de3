/*
 * Checks waves and enemies: clearing scene a's three mission points in turn until the first boss
 * appears, one enemy's approach, attack, hit reactions and death, and how enemy hit points and
 * item drops depend on the scene. ClearWave lets one frame pass, then kills every enemy in the
 * manager's list with a hit of 10.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest {
	static void ClearWave () {
		// The frame lets newly spawned enemies be listed; the copy made by ToArray matters because
		// a dying enemy leaves ListEnemy, as the second test asserts.
		Engine.Step ();
		foreach (GameObject enemy in GameManager.Instance.ListEnemy.ToArray ())
			enemy.GetComponent<EnemyControl> ().hit (Vector2.zero, 10);
	}

	[Fact]
	public void Each_mission_point_holds_the_player_for_a_wave_in_two_halves_and_the_third_brings_the_boss () {
		Load ("a");
		GameManager manager = GameManager.Instance;
		Map1Control map = manager.map;
		Vector2[][] waves = { map.Pos1, map.Pos2, map.Pos3 };
		for (int m = 0; m < 3; m++) {
			// Moving the camera 0.1 past a mission point starts that mission: the player is held
			// and the first half of the point's positions spawn, rounded down, so five positions
			// give two.
			Camera.main.transform.position = new Vector3 (map.PosMission[m] + 0.1f, 0, -10);
			Engine.Step ();
			Assert.True (PlayerControl.Instance._isMission);
			Assert.Equal (waves[m].Length / 2, manager.ListEnemy.Count);
			// The first enemy stands at the camera's x plus its position's x offset.
			Assert.Equal (map.PosMission[m] + 0.1f + waves[m][0].x, manager.ListEnemy[0].transform.position.x, 3);
			ClearWave ();
			// Clearing the first half brings the rest, 5 - 2 = 3 for five positions, and counts
			// the mission as done.
			Assert.Equal (waves[m].Length - waves[m].Length / 2, manager.ListEnemy.Count);
			Assert.Equal (m + 1, manager.mission);
			Assert.False (manager.bioss.gameObject.activeSelf);
			ClearWave ();
			// After the second half the player is freed at the first two points but stays held at
			// the third, whose end activates the boss.
			Assert.Equal (m < 2, !PlayerControl.Instance._isMission);
		}
		Assert.True (manager.bioss.gameObject.activeInHierarchy);
	}

	[Fact]
	public void An_enemy_turns_to_the_player_attacks_in_reach_reacts_to_hits_and_dies () {
		Load ("a");
		PlayerControl player = PlayerControl.Instance;
		EnemyControl enemy = Enemy (-3);
		// Enemy only clones the template, so the test lists it by hand for the death to remove it.
		GameManager.Instance.ListEnemy.Add (enemy.gameObject);
		Assert.Equal (0, enemy.transform.eulerAngles.y);
		Assert.Equal ("run", Clip (enemy));
		// It attacks by 1.3 seconds and has taken 0.05 of the player's bar 0.4 seconds later.
		Engine.Run (1.3f);
		Assert.Equal ("attack", Clip (enemy));
		Engine.Run (0.4f);
		Assert.Equal (0.95f, Fill (player._mau), 3);
		Engine.Run (0.3f);
		Assert.Equal ("idle", Clip (enemy));
		Engine.Run (1);
		Assert.Equal ("attack", Clip (enemy));
		// With hp set to 2 the first hit plays the hit clip and the second kills, emptying
		// ListEnemy.
		enemy.hp = 2;
		enemy.hit (Vector2.zero);
		Assert.Equal ("hit", Clip (enemy));
		enemy.hit (Vector2.zero);
		Assert.Equal ("die", Clip (enemy));
		Assert.Empty (GameManager.Instance.ListEnemy);
		Assert.Contains ("sound: zom2", Out);
		// The dead body stays past 1.5 seconds and is gone by 1.7.
		Engine.Run (1.5f);
		Assert.Single (Named ("Enemy(Clone)"));
		Engine.Run (0.2f);
		Assert.Empty (Named ("Enemy(Clone)"));
	}

	[Fact]
	public void Enemy_toughness_follows_the_level_index_and_one_death_in_four_drops_an_item () {
		foreach (var (scene, low) in new[] { ("a", 3), ("b", 4) }) {
			// Each scene starts from a reset engine, since the base constructor resets only once
			// per test.
			Engine.Reset ();
			Load (scene);
			// Twelve enemies per scene must each have low or low + 1 hp, both values seen: 3 or 4
			// in a, 4 or 5 in b.
			int[] hp = Enumerable.Range (0, 12).Select (i => Enemy (3).hp).ToArray ();
			Assert.All (hp, h => Assert.InRange (h, low, low + 1));
			Assert.Contains (low, hp);
			Assert.Contains (low + 1, hp);
		}
		// Killing every enemy still active must drop between one and six items.
		foreach (EnemyControl enemy in Engine.ActiveObjects.Select (o => o.GetComponent<EnemyControl> ()).Where (e => e != null))
			enemy.hit (Vector2.zero, 10);
		Engine.Step ();
		Assert.InRange (Named ("Item(Clone)").Length, 1, 6);
	}
}
