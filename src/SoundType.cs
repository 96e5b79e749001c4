/// <summary>
/// Names of the UI and game sounds; a member's name is its key in UIAudioPlayer. None is never
/// registered, so it plays nothing.
/// </summary>
public enum SoundType
{
	None,
	Error,
	FatalError,
	ClickBarrier,
	ClickHighscores,
	ClickPause,
	ClickPlay,
	ClickRemoveAds,
	CreepCrash0,
	CreepCrash1,
	CreepCrash2,
	CreepsPass1,
	CreepsPass2,
	CreepsPass3,
	GameoverScreen,
	ScoresAppear,
	ScoresFinal,
	ScoresHiscore,
	ScoresTickSingle,
	SkickerGrate0,
	SkickerGrate1,
	SkickerAmazing0,
	SkickerAmazing1,
	SkickerFantastic0,
	SkickerFantastic1,
	SkickerUnbelievable0,
	SkickerUnbelievable1,
	SkickerAbsolutly0,
	SkickerAbsolutly1,
}
