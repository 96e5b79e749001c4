/*
 * Holds inspector-assigned clips for interface and game events and registers each one with the UI
 * audio player under the name of the matching SoundType value. Every registration uses 1.0f as the
 * second SoundContext value. SoundHelper plays a sound by the same enum name that is used as the
 * key here, so those keys exist only once RegisterSounds has run, which the bootstrap controller
 * does during service setup.
 */
using UnityEngine;

public class CreepsUISoundContextProvider : MonoBehaviour 
{
    /// <summary>
    /// Each field is meant to be assigned in the inspector, and its value is passed to SoundContext
    /// as it is, including null.
    /// </summary>
    public AudioClip ErrorSound;
    public AudioClip FatalErrorSound;
    public AudioClip ClickBarrier;
    public AudioClip ClickHighscores;
    public AudioClip ClickPause;
    public AudioClip ClickPlay;
    public AudioClip ClickRemoveAds;
    /// <summary>
    /// The crash clips are numbered from 0 while the pass clips start at 1, matching their
    /// SoundType names.
    /// </summary>
    public AudioClip CreepCrash0;
    public AudioClip CreepCrash1;
    public AudioClip CreepCrash2;
    public AudioClip CreepsPass1;
    public AudioClip CreepsPass2;
    public AudioClip CreepsPass3;
    public AudioClip GameoverScreen;
    public AudioClip ScoresAppear;
    public AudioClip ScoresFinal;
    public AudioClip ScoresHiscore;
    public AudioClip ScoresTickSingle;
    /// <summary>
    /// The Skicker clips come in pairs numbered 0 and 1, and each clip is registered under its own
    /// SoundType member.
    /// </summary>
    public AudioClip SkickerGrate0;
    public AudioClip SkickerGrate1;
    public AudioClip SkickerAmazing0;
    public AudioClip SkickerAmazing1;
    public AudioClip SkickerFantastic0;
    public AudioClip SkickerFantastic1;
    public AudioClip SkickerUnbelievable0;
    public AudioClip SkickerUnbelievable1;
    public AudioClip SkickerAbsolutly0;
    public AudioClip SkickerAbsolutly1;


    /// <summary>
    /// Adding a sound takes three matching edits: a SoundType member, a clip field here and a
    /// registration line in this method. Missing any one of them leaves that key unregistered or
    /// its clip unused.
    /// </summary>
    public void RegisterSounds()
    {
        // An enum's ToString gives its member name, so renaming a SoundType member changes the key
        // here and in SoundHelper together, while any hand-written string elsewhere would no
        // longer match.
        UIAudioPlayer.Instance.RegisterSound(SoundType.Error.ToString(), new SoundContext(ErrorSound, 1.0f));
        UIAudioPlayer.Instance.RegisterSound(SoundType.FatalError.ToString(), new SoundContext(FatalErrorSound, 1.0f));
        UIAudioPlayer.Instance.RegisterSound(SoundType.ClickBarrier.ToString(), new SoundContext(ClickBarrier, 1.0f));

        UIAudioPlayer.Instance.RegisterSound(SoundType.ClickHighscores.ToString(), new SoundContext(ClickHighscores, 1.0f));

        UIAudioPlayer.Instance.RegisterSound(SoundType.ClickPause.ToString(), new SoundContext(ClickPause, 1.0f));
        UIAudioPlayer.Instance.RegisterSound(SoundType.ClickPlay.ToString(), new SoundContext(ClickPlay, 1.0f));
        UIAudioPlayer.Instance.RegisterSound(SoundType.ClickRemoveAds.ToString(), new SoundContext(ClickRemoveAds, 1.0f));
        // The three crash variants register separately, so a caller chooses one by its SoundType
        // member.
        UIAudioPlayer.Instance.RegisterSound(SoundType.CreepCrash0.ToString(), new SoundContext(CreepCrash0, 1.0f));
        UIAudioPlayer.Instance.RegisterSound(SoundType.CreepCrash1.ToString(), new SoundContext(CreepCrash1, 1.0f));
        UIAudioPlayer.Instance.RegisterSound(SoundType.CreepCrash2.ToString(), new SoundContext(CreepCrash2, 1.0f));
        UIAudioPlayer.Instance.RegisterSound(SoundType.CreepsPass1.ToString(), new SoundContext(CreepsPass1, 1.0f));
        UIAudioPlayer.Instance.RegisterSound(SoundType.CreepsPass2.ToString(), new SoundContext(CreepsPass2, 1.0f));
        UIAudioPlayer.Instance.RegisterSound(SoundType.CreepsPass3.ToString(), new SoundContext(CreepsPass3, 1.0f));

        // The game-over and score sounds follow the same pattern, one key per clip.
        UIAudioPlayer.Instance.RegisterSound(SoundType.GameoverScreen.ToString(), new SoundContext(GameoverScreen, 1.0f));
        UIAudioPlayer.Instance.RegisterSound(SoundType.ScoresAppear.ToString(), new SoundContext(ScoresAppear, 1.0f));
        UIAudioPlayer.Instance.RegisterSound(SoundType.ScoresFinal.ToString(), new SoundContext(ScoresFinal, 1.0f));
        UIAudioPlayer.Instance.RegisterSound(SoundType.ScoresHiscore.ToString(), new SoundContext(ScoresHiscore, 1.0f));
        UIAudioPlayer.Instance.RegisterSound(SoundType.ScoresTickSingle.ToString(), new SoundContext(ScoresTickSingle, 1.0f));

        // Each of these pairs keeps its 0 and 1 clips under distinct keys, so both can be
        // registered at once.
        UIAudioPlayer.Instance.RegisterSound(SoundType.SkickerGrate0.ToString(), new SoundContext(SkickerGrate0, 1.0f));
        UIAudioPlayer.Instance.RegisterSound(SoundType.SkickerGrate1.ToString(), new SoundContext(SkickerGrate1, 1.0f));

        UIAudioPlayer.Instance.RegisterSound(SoundType.SkickerAmazing0.ToString(), new SoundContext(SkickerAmazing0, 1.0f));
        UIAudioPlayer.Instance.RegisterSound(SoundType.SkickerAmazing1.ToString(), new SoundContext(SkickerAmazing1, 1.0f));

        UIAudioPlayer.Instance.RegisterSound(SoundType.SkickerFantastic0.ToString(), new SoundContext(SkickerFantastic0, 1.0f));
        UIAudioPlayer.Instance.RegisterSound(SoundType.SkickerFantastic1.ToString(), new SoundContext(SkickerFantastic1, 1.0f));

        UIAudioPlayer.Instance.RegisterSound(SoundType.SkickerUnbelievable0.ToString(), new SoundContext(SkickerUnbelievable0, 1.0f));
        UIAudioPlayer.Instance.RegisterSound(SoundType.SkickerUnbelievable1.ToString(), new SoundContext(SkickerUnbelievable1, 1.0f));

        UIAudioPlayer.Instance.RegisterSound(SoundType.SkickerAbsolutly0.ToString(), new SoundContext(SkickerAbsolutly0, 1.0f));
        UIAudioPlayer.Instance.RegisterSound(SoundType.SkickerAbsolutly1.ToString(), new SoundContext(SkickerAbsolutly1, 1.0f));
    }
}
