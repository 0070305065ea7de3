/*
 * Holds the shared wave state: the live enemy list, the mission index and the _isFinish half-wave
 * flag that Map1Control updates. It also decides what follows when the list empties.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour {
	public static GameManager Instance;
	public List<GameObject> ListEnemy;
	public int mission;
	public int _isFinish;
	public Map1Control map;
	public BossControl bioss;
	public Boss2Control noss;
	public GameObject PausePanel;
	void Start () {
		Instance = this;
		ListEnemy = new List<GameObject> ();
	}
	public void CheckMission(){
		if (ListEnemy.Count <= 0) {
			// An _isFinish of 1 means only the first half of the current wave was spawned, so the
			// second half follows.
			if (_isFinish == 1) {
				map.CreateEnemy ();
			} else {
				if (mission < 3) {
					// After a fully cleared wave before the third mission, the player is released
					// from the fight. From mission 3 on, bioss is activated if set, otherwise
					// noss.
					PlayerControl.Instance._isMission = false;
				} else {
					if (bioss != null) {
						bioss.gameObject.SetActive (true);
					} else {
						noss.gameObject.SetActive (true);
					}
				}
			}
		}
	}
	public void PauseButton(){
		PausePanel.SetActive (true);
		// A time scale of zero halts scaled time, freezing movement that uses
		// Time.smoothDeltaTime.
		Time.timeScale = 0;
		AudioControl.Instance.OppenSound ("bt");
	}
}
