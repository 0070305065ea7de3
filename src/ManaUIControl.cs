/*
 * Mana bar: Change sets the fill, then tweens mana from 0 to 1 over ten seconds, writing each step
 * into the bar and into PlayerControl.manal.
 */
using UnityEngine;

public class ManaUIControl : MonoBehaviour {
	public UISprite Mau;
	void Start () {
		Mau.fillAmount = 1;
	}
	public void Change(float x){
		Mau.fillAmount = x;
		LeanTween.value (gameObject, ChangMana, 0, 1, 10f);
	}
	void ChangMana(float mana){
		PlayerControl.Instance.manal = mana;
		Mau.fillAmount = mana;
	}
}
