/// <summary>
/// Camera capture choice: a thumbnail (0) or the full-size photo (1).
/// </summary>
public enum AN_CameraCaptureType
{
	Thumbnail = 0,
	FullSizePhoto = 1,
}
