// The scenes of the game, built in code as the editor would have saved them, with the fields each scene sets;
// the clips of each character, with their lengths and events, are asset data.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Each builder in Engine.scenes makes a scene's objects when that index loads; the engine then
/// wakes every object built, so builders only create and wire.
/// </summary>
public static class Scenes {
	// "name length [loop] event@time ...": events are messages to the object's scripts.
	static readonly string[] PlayerClips = {
		"idle 1 loop", "run 0.5 loop", "hit 0.3 OutAttack@0.3",
		"attack1 0.5 CheckAtaack@0.15 CallAttack12@0.15 changeIsAttack@0.25 OutAttack@0.5",
		"attack2 0.5 CheckAtaack@0.15 CallAttack12@0.15 changeIsAttack@0.25 OutAttack@0.5",
		"attack3 0.6 CheckAtaack@0.2 CallAttack3@0.2 OutAttack@0.6",
		"skill 0.6 CheckSkill@0.3 OutAttack@0.6" };
	static readonly string[] EnemyClips = {
		"idle 1 loop", "run 0.6 loop", "attack 0.6 CheckAttack@0.3 OutAttack@0.6", "hit 0.3 OutHit@0.3", "die 0.6 Destroydelay@0.6" };
	/// <summary>
	/// hit has no events and does not loop, so after it ends nothing is sent and it stays the
	/// current clip until a script plays another.
	/// </summary>
	static readonly string[] Boss1Clips = {
		"move 0.8 loop", "idle 1 loop", "dam 0.8 CheckAttack@0.4 OutAttack@0.8", "da 0.8 CheckAttack@0.4 OutAttack@0.8",
		"bua 0.8 CheckBua@0.4 OutAttack@0.8", "tay 1 CreatTay@0.5 OutAttack@1", "mom 0.8 CheckAttack@0.4 OutAttack@0.8", "hit 0.6" };
	static readonly string[] Boss2Clips = {
		"run 0.6 loop", "idle 1 loop", "attack1 0.8 checkAttack@0.4 OutAttack@0.8", "attack2 0.8 checkAttack@0.4 OutAttack@0.8",
		"attack3 0.8 checkAttack@0.4 OutAttack@0.8", "attack4 0.8 checkAttack@0.4 OutAttack@0.8", "attack5 0.8 checkAttack@0.4 OutAttack@0.8", "die 1" };
	/// <summary>
	/// HitEffect and Burst share this list: one 0.3 s clip that sends des at its end.
	/// </summary>
	static readonly string[] EffectClips = { "play 0.3 des@0.3" };

	/// <summary>
	/// Loads the first scene, by index or name, and runs its first frame; a run that skips the splash gets the audio object the splash would have kept.
	/// </summary>
	public static void Start (string first) {
		// The list is filled only on the first call, since Engine.Reset leaves it as it is;
		// refilling would add each scene twice.
		if (Engine.scenes.Count == 0) {
			// The order fixes the build indices: splash 0, menu 1, a 2, b 3, ma 4.
			Engine.scenes.Add (("splash", Splash));
			Engine.scenes.Add (("menu", Menu));
			Engine.scenes.Add (("a", () => Level (true)));
			Engine.scenes.Add (("b", () => Level (false)));
			Engine.scenes.Add (("ma", MasterAudioDemo));
		}
		// Any first scene other than "0" or "splash", such as "2" or "a", gets its Audio object
		// here, made before the load.
		if (first != "0" && first != "splash") {
			GameObject audio = new GameObject ("Audio");
			audio.AddComponent<AudioControl> ();
			audio.SetActive (true);
		}
		// A number goes to LoadLevel by index and anything else by name; an unknown name or index
		// only logs, and no scene is built.
		if (int.TryParse (first, out int index)) Application.LoadLevel (index);
		else Application.LoadLevel (first);
		// LoadLevel only marks the scene as next; this step builds it, wakes its objects and runs
		// their first Start and Update.
		Engine.Step ();
	}

	static void Splash () {
		Obj ("Splash").AddComponent<splControl> ();
		Obj ("Audio").AddComponent<AudioControl> ();
	}

	static void Menu () {
		Obj ("Menu").AddComponent<MenuControl> ()._soundImg = Obj ("SoundButton").AddComponent<UISprite> ();
	}

	/// <summary>
	/// Level "a" ends with boss 1 and has a Next button; level "b" ends with boss 2 and has none.
	/// </summary>
	static void Level (bool a) {
		GameObject cam = Obj ("Main Camera", 0, 0);
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3 (0, 0, -10);
		// With orthographicSize 2.4 and the default aspect 16/9, the view the Renderer check uses
		// is about 8.53 wide and 4.8 high around the origin.
		cam.AddComponent<Camera> ().orthographicSize = 2.4f;

		GameObject prefabs = Obj ("Prefabs");
		// Templates sit under this inactive object, so they get no Awake, Start, Update or
		// animation; a copy from Engine.Clone has no parent and keeps only its own active flag, so
		// it is active.
		prefabs.SetActive (false);
		GameObject hitEffect = Obj ("HitEffect", 0, 0, prefabs);
		hitEffect.AddComponent<effhitControl> ()._ani = Clips (hitEffect, EffectClips);
		hitEffect.AddComponent<autodestroy> ();
		GameObject item = Obj ("Item", 0, 0, prefabs);
		item.tag = "item";
		Box (item, 0.5f, 0.5f, true);
		GameObject enemy = Obj ("Enemy", 0, 0, prefabs);
		enemy.tag = "enemy";
		enemy.layer = 9;
		Box (enemy, 0.6f, 1);
		EnemyControl enemyControl = enemy.AddComponent<EnemyControl> ();
		enemyControl._ani = Clips (enemy, EnemyClips);
		// Clone points a copy's HitCheck at the copy's own child, so each enemy checks 0.7 along x
		// from itself.
		enemyControl.HitCheck = Obj ("HitCheck", 0.7f, 0, enemy).transform;
		// item and _eefhit lie outside Enemy, so copies keep pointing at these inactive templates.
		enemyControl.item = item;
		enemyControl._eefhit = hitEffect;
		GameObject skill = Obj ("Skill", 0, 0, prefabs);
		Box (skill, 0.6f, 0.6f, true);
		// The Renderer lets the engine send OnBecameInvisible when the skill, once seen, leaves
		// the camera's view.
		skill.AddComponent<Renderer> ();
		skill.AddComponent<skillControl> ()._rig = skill.AddComponent<Rigidbody2D> ();
		GameObject burst = Obj ("Burst", 0, 0, prefabs);
		Clips (burst, EffectClips);
		burst.AddComponent<autodestroy> ();
		GameObject mark = Obj ("Mark", 0, 0, prefabs);
		Box (mark, 1, 0.6f, true);
		mark.AddComponent<tamControl> ();
		GameObject hand = Obj ("Hand", 0, 0, prefabs);
		hand.AddComponent<Renderer> ().size = new Vector2 (0.5f, 0.8f);
		taycontrol tay = hand.AddComponent<taycontrol> ();
		tay.tam = mark;
		tay.Eff = burst;

		GameObject end = Obj ("EndPanel");
		OverControl over = end.AddComponent<OverControl> ();
		over.lb = new[] { Obj ("WinLabel", 0, 0, end), Obj ("LoseLabel", 0, 0, end) };
		// Only level a sets nect; in level b it is left unset.
		if (a) over.nect = Obj ("NextButton", 0, 0, end);
		end.SetActive (false);
		GameObject pause = Obj ("PausePanel");
		pause.AddComponent<OverControl> ().lb = new GameObject[0];
		pause.SetActive (false);
		// Bar adds the UISprite before the script, so GetComponent on the next line finds it.
		MauUIControl hpBar = Bar<MauUIControl> ("HpBar");
		hpBar.Mau = hpBar.GetComponent<UISprite> ();
		ManaUIControl manaBar = Bar<ManaUIControl> ("ManaBar");
		manaBar.Mau = manaBar.GetComponent<UISprite> ();
		MauUIControl bossBar = Bar<MauUIControl> ("BossBar");
		bossBar.Mau = bossBar.GetComponent<UISprite> ();
		bossBar.gameObject.SetActive (false);

		GameObject player = Obj ("Player", -2, -0.5f);
		player.tag = "Player";
		player.layer = 8;
		Box (player, 0.6f, 1);
		PlayerControl playerControl = player.AddComponent<PlayerControl> ();
		playerControl._ani = Clips (player, PlayerClips);
		playerControl.HitCheck = Obj ("HitCheck", 0.8f, 0, player).transform;
		playerControl.SkillPos = Obj ("SkillPos", 0.6f, 0.1f, player).transform;
		playerControl.effSkill = Obj ("SkillEffect", 0, 0, player);
		playerControl.effSkill.SetActive (false);
		playerControl.effHit = hitEffect;
		playerControl.SkilObj = skill;
		playerControl._mau = hpBar;
		playerControl._mana = manaBar;
		playerControl._over = over;

		Map1Control map = Obj ("Map").AddComponent<Map1Control> ();
		map.Enemy = enemy;
		// Points pairs its numbers, so Pos1 holds three points and Pos2 and Pos3 two each.
		map.PosMission = new[] { 2f, 7f, 12f };
		map.Pos1 = Points (3.5f, -0.5f, -3.5f, -0.5f, 3.9f, -0.3f);
		map.Pos2 = Points (3.5f, -0.5f, -3.5f, -0.7f);
		map.Pos3 = Points (3.5f, -0.4f, 3.9f, -0.6f);
		GameManager manager = Obj ("GameManager").AddComponent<GameManager> ();
		manager.map = map;
		manager.PausePanel = pause;

		GameObject boss = Obj ("Boss", 18.5f, 0);
		boss.layer = 10;
		Box (boss, 1.2f, 1.4f);
		if (a) {
			boss.tag = "boss1";
			BossControl boss1 = boss.AddComponent<BossControl> ();
			boss1._ani = Clips (boss, Boss1Clips);
			boss1.Origin = Obj ("Origin", 0, 0, boss).transform;
			boss1.Target = Obj ("Target", -1, 0, boss).transform;
			boss1.PosTay = new[] { Obj ("PosTay1", -2, 1.3f, boss).transform, Obj ("PosTay2", -1, 1.5f, boss).transform, Obj ("PosTay3", 0, 1.3f, boss).transform };
			boss1.tay = hand;
			boss1.hp = 12;
			boss1.rnd = 5;
			boss1._mau = bossBar;
			boss1._over = over;
			manager.bioss = boss1;
		} else {
			boss.tag = "boss2";
			Boss2Control boss2 = boss.AddComponent<Boss2Control> ();
			boss2._ani = Clips (boss, Boss2Clips);
			boss2.Origin = Obj ("Origin", 0, 0, boss).transform;
			boss2.Target = Obj ("Target", 1, 0, boss).transform;
			boss2.hp = 12;
			boss2.rnd = 6;
			boss2._mau = bossBar;
			boss2._over = over;
			manager.noss = boss2;
		}
		// The boss is built inactive, so neither it nor its children wake with the scene.
		boss.SetActive (false);
	}

	/// <summary>
	/// The MA pieces, placed to act within seconds: a spawner, an enemy clone with a laser under it, and an inactive player with its spawner.
	/// </summary>
	static void MasterAudioDemo () {
		GameObject prefabs = Obj ("Prefabs");
		prefabs.SetActive (false);
		GameObject explosion = Obj ("Explosion", 0, 0, prefabs);
		explosion.AddComponent<ParticleSystem> ();
		explosion.AddComponent<MA_DestroyFinishedParticle> ();
		GameObject enemy = Obj ("Enemy", 0, 0, prefabs);
		enemy.AddComponent<BoxCollider> ();
		enemy.AddComponent<MA_EnemyOne> ().ExplosionParticlePrefab = explosion;
		MA_EnemySpawner spawner = Obj ("EnemySpawner", 0, 6).AddComponent<MA_EnemySpawner> ();
		spawner.Enemy = enemy;
		spawner.spawnerEnabled = true;
		UnityEngine.Object.Instantiate (enemy, new Vector3 (0, 2), Quaternion.identity);
		GameObject laser = Obj ("Laser", 0, -1);
		laser.AddComponent<BoxCollider> ().size = new Vector2 (0.2f, 0.5f);
		laser.AddComponent<MA_Laser> ();
		GameObject player = Obj ("Player", 0, -4);
		player.SetActive (false);
		Obj ("PlayerSpawner").AddComponent<MA_PlayerSpawnerControl> ().Player = player;
	}

	/// <summary>
	/// The parent is set before the position, so x and y are local: HitCheck at 0.7 sits 0.7 along
	/// x from its enemy.
	/// </summary>
	static GameObject Obj (string name, float x = 0, float y = 0, GameObject parent = null) {
		GameObject go = new GameObject (name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3 (x, y);
		return go;
	}
	static void Box (GameObject go, float width, float height, bool trigger = false) {
		Collider2D box = go.AddComponent<Collider2D> ();
		box.size = new Vector2 (width, height);
		box.isTrigger = trigger;
	}
	static T Bar<T> (string name) where T : Component, new () {
		GameObject go = Obj (name);
		go.AddComponent<UISprite> ();
		return go.AddComponent<T> ();
	}
	static Vector2[] Points (params float[] xy) {
		// Numbers are read in x, y pairs: Points(3.5f, -0.5f, -3.5f, -0.7f) gives (3.5, -0.5) and
		// (-3.5, -0.7); with an odd count the last number is dropped.
		return Enumerable.Range (0, xy.Length / 2).Select (i => new Vector2 (xy[2 * i], xy[2 * i + 1])).ToArray ();
	}
	static Animator Clips (GameObject go, string[] clips) {
		Animator animator = go.AddComponent<Animator> ();
		foreach (string line in clips) {
			string[] words = line.Split (' ');
			// Words are name, length, then an optional exact "loop": "idle 1 loop" is a 1 s
			// looping clip.
			AnimationClip clip = new AnimationClip { name = words[0], length = Number (words[1]), isLooping = words.Contains ("loop") };
			clip.events = words.Skip (2).Where (w => w.Contains ('@')).Select (w => new AnimationEvent { functionName = w.Split ('@')[0], time = Number (w.Split ('@')[1]) }).ToArray ();
			// A repeated name replaces the earlier clip.
			animator.clips[clip.name] = clip;
		}
		return animator;
	}
	/// <summary>
	/// Invariant culture reads "0.5" the same under any locale; text that is not a number throws.
	/// </summary>
	static float Number (string text) { return float.Parse (text, CultureInfo.InvariantCulture); }
}
