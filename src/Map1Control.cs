/*
 * Spawns enemy waves as the camera passes x thresholds in PosMission. Missions 0, 1 and 2 use
 * Pos1, Pos2 and Pos3 respectively, spawned as offsets from the camera's x at y 0 and in two
 * halves. The first call spawns the first half and sets _isFinish to 1. GameManager.CheckMission
 * calls again once those die, which spawns the second half, resets _isFinish and advances the
 * mission.
 */
using UnityEngine;

public class Map1Control : MonoBehaviour {

	public Vector2[] Pos1;
	public Vector2[] Pos2;
	public Vector2[] Pos3;
	public float[] PosMission;
	public GameObject Enemy;
	void Update () {
		// Once mission reaches PosMission.Length, no further thresholds trigger.
		if (GameManager.Instance.mission < PosMission.Length) {
			// Requiring _isFinish 0 keeps this from respawning every frame after the first half is
			// out. After the second half, the advanced mission index points at the next threshold.
			if (Camera.main.transform.position.x > PosMission [GameManager.Instance.mission] && GameManager.Instance._isFinish == 0) {
				CreateEnemy ();
				PlayerControl.Instance._isMission = true;
			}
		}
	}
	public void CreateEnemy(){
		if (GameManager.Instance.mission == 0) {
			if (GameManager.Instance._isFinish == 0) {
				GameManager.Instance._isFinish++;
				// Integer halving splits odd lengths unevenly. For example, length 5 spawns
				// indices 0 and 1 first, then 2, 3 and 4.
				for (int i = 0; i < Pos1.Length / 2; i++) {
					GameObject enemy = Instantiate (Enemy, new Vector2 (Camera.main.transform.position.x, 0) + Pos1 [i], Quaternion.identity);
					GameManager.Instance.ListEnemy.Add (enemy);
				}
			} else {
				GameManager.Instance._isFinish = 0;
				for (int i = Pos1.Length / 2; i < Pos1.Length; i++) {
					GameObject enemy = Instantiate (Enemy, new Vector2 (Camera.main.transform.position.x, 0) + Pos1 [i], Quaternion.identity);
					GameManager.Instance.ListEnemy.Add (enemy);
				}
				// Mission advances when the second half spawns, not when it is cleared. After the
				// third wave, CheckMission therefore sees mission 3 and activates the boss.
				GameManager.Instance.mission += 1;
			}
		} else if (GameManager.Instance.mission == 1) {
			if (GameManager.Instance._isFinish == 0) {
				GameManager.Instance._isFinish++;
				for (int i = 0; i < Pos2.Length / 2; i++) {
					GameObject enemy = Instantiate (Enemy, new Vector2 (Camera.main.transform.position.x, 0) + Pos2 [i], Quaternion.identity);
					GameManager.Instance.ListEnemy.Add (enemy);
				}
			} else {
				GameManager.Instance._isFinish = 0;
				for (int i = Pos2.Length / 2; i < Pos2.Length; i++) {
					GameObject enemy = Instantiate (Enemy, new Vector2 (Camera.main.transform.position.x, 0) + Pos2 [i], Quaternion.identity);
					GameManager.Instance.ListEnemy.Add (enemy);
				}
				GameManager.Instance.mission += 1;
			}
		} else if (GameManager.Instance.mission == 2) {
			if (GameManager.Instance._isFinish == 0) {
				GameManager.Instance._isFinish++;
				for (int i = 0; i < Pos3.Length / 2; i++) {
					GameObject enemy = Instantiate (Enemy, new Vector2 (Camera.main.transform.position.x, 0) + Pos3 [i], Quaternion.identity);
					GameManager.Instance.ListEnemy.Add (enemy);
				}
			} else {
				GameManager.Instance._isFinish = 0;
				for (int i = Pos3.Length / 2; i < Pos3.Length; i++) {
					GameObject enemy = Instantiate (Enemy, new Vector2 (Camera.main.transform.position.x, 0) + Pos3 [i], Quaternion.identity);
					GameManager.Instance.ListEnemy.Add (enemy);
				}
				GameManager.Instance.mission += 1;
			}
		}
	}
}
