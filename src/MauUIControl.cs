/*
 * Health bar that starts full; Change sets the fill directly to a fraction, such as the boss's
 * current over maximum health.
 */
using UnityEngine;

public class MauUIControl : MonoBehaviour {
	public UISprite Mau;
	void Start () {
		Mau.fillAmount = 1;
	}
	public void Change(float x){
		Mau.fillAmount = x;
	}
}
