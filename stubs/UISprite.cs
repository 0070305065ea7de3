// Stand-in for NGUI's UISprite: the fill and sprite name that the scripts set; drawing is left out.
using UnityEngine;

public class UISprite : MonoBehaviour {
	public float fillAmount = 1;
	public string spriteName;
}
