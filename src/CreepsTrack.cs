/*
 * Inspector component that pairs a track name with its audio clip.
 */
using UnityEngine;

[System.Serializable]
public class CreepsTrack : MonoBehaviour
{
	// Name of the track
	public string Name;
	// Audio clip associated with the track
	public AudioClip Clip;
}
