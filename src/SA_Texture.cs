/*
 * Gives the renderer a new copy of its material on Awake; texture reads and sets that copy's main
 * texture.
 */
using UnityEngine;

public class SA_Texture : MonoBehaviour {
	
	void Awake () {
		GetComponent<Renderer>().material = new Material( GetComponent<Renderer>().material);
	}

	public Texture texture {
		get{
			return GetComponent<Renderer>().material.mainTexture;
		}
		set{
			GetComponent<Renderer>().material.mainTexture = value;
		}
	}
}
