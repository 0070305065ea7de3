/*
 * Plays MasterAudio sounds by name unless the static enablesound switch is off, keeps itself
 * across scene loads, and starts the background track on Awake.
 */
using DarkTonic.MasterAudio;
using UnityEngine;

public class AudioControl : MonoBehaviour
{
    public static bool enablesound = true;
    public static AudioControl Instance;

    private void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
        OppenSound("527_bgm_a");
    }

    public void OppenSound(string name)
    {
        if (!enablesound) return;
        MasterAudio.PlaySound(name);
    }

    public void StopAllSound()
    {
        MasterAudio.StopEverything();
    }
}
