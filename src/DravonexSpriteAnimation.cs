/*
 * Plays a flipbook on a UITexture. The material's texture is treated as a grid of XSamplesCount by
 * YSamplesCount frames, uvStates holds one UV rectangle per cell, and Update steps through them at
 * framerate frames per second. Changing the material or the grid resizes the widget to one cell
 * and rebuilds the frames. The public fields mirror the serialized private ones, and editorUpdate
 * pushes any difference through the setters so that each change triggers that rebuild.
 */
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class DravonexSpriteAnimation : MonoBehaviour
{
	[SerializeField]
	[HideInInspector]
	private UITexture texture;
	[SerializeField]
    [HideInInspector]
	private Material material;
	[HideInInspector]
    [SerializeField]
    private int xSamplesCount = 1;
	[SerializeField]
    [HideInInspector]
	private int ySamplesCount = 1;
	[SerializeField]
	[HideInInspector]
	private int framerate = 20;
	[HideInInspector]
	[SerializeField]
	private bool playOnAwake = true;
	
	private List<Rect> uvStates;
	private int frameIndex;
	private float updateTime;
	private bool isActive = true;
	
	public Material TextureMaterial;
	public int XSamples = 1;
	public int YSamples = 1;
	public int Rate = 20;
	public bool IsPlayOnAwake = true;
	
	public Material Material {
        get {return material;}
        set 
		{
			if (material != value)
			{
				if (texture == null)
				{
					initTexture();
				}
				material = value;
				texture.material = material;
				texture.mainTexture = material.mainTexture;
				updateTextureSize(xSamplesCount, ySamplesCount);
				updateUVStates();
				texture.uvRect = uvStates[0];
			}
		}
    }
	
	public int Framerate {
        get {return framerate;}
        set {framerate = value;}
    }
	
	public bool PlayOnAwake {
        get {return playOnAwake;}
        set {playOnAwake = value;}
    }
	
	public int XSamplesCount {
        get {return xSamplesCount;}
        set 
		{
			if (xSamplesCount != value) 
			{
				// The new count is passed in explicitly because updateUVStates reads the field,
				// which must be assigned before it runs.
				updateTextureSize(value, ySamplesCount);
				xSamplesCount = value;
				updateUVStates();
			}
		}
    }
	
	public int YSamplesCount {
        get {return ySamplesCount;}
        set 
		{
			if (ySamplesCount != value) 
			{
				updateTextureSize(xSamplesCount, value);
				ySamplesCount = value;
				updateUVStates();
			}
		}
	}
	
	private void updateTextureSize(int xSamplesCount, int ySamplesCount) 
	{
		if (texture == null)
		{
			initTexture();
		}
		
		texture.MakePixelPerfect();
		
		// Native size divided by the grid: a 512x256 texture with 4 by 2 samples gives a 128x128
		// widget, and integer division drops any remainder.
		texture.width = texture.width / xSamplesCount;
		texture.height = texture.height / ySamplesCount;
	}
	
	private void updateUVStates() 
	{
		if (uvStates == null) 
		{
			uvStates = new List<Rect>();
		}
		uvStates.Clear();
		
		float xSize = 1f / xSamplesCount;
		float ySize = 1f / ySamplesCount;
		
		for (int y = 0; y < ySamplesCount; y++) 
		{
			for (int x = 0; x < xSamplesCount; x++) 
			{
				// Frames run left to right starting from the top row, because UV y starts at the
				// bottom. With a 2 by 2 grid, frame 0 starts at (0, 0.5) and frame 2 at (0, 0),
				// each 0.5 square.
				uvStates.Add(new Rect(x * xSize, 1 - (y + 1) * ySize, xSize, ySize));
			}
		}
		
		// Rebuilding the frames restarts playback from the first frame.
		frameIndex = 0;
		updateTime = 0f;
	}
	
	private void initTexture()
	{
		texture = gameObject.GetComponent<UITexture>();
        if (texture == null)
		{
			texture = gameObject.AddComponent<UITexture>();	
		}
	}
	
	private void editorUpdate()
	{
		if (playOnAwake != IsPlayOnAwake) 
		{
			playOnAwake = IsPlayOnAwake;
		}
		if (xSamplesCount != XSamples) 
		{
			XSamplesCount = XSamples;
		}
		if (ySamplesCount != YSamples) 
		{
			YSamplesCount = YSamples;
		}
		if (framerate != Rate) 
		{
			Framerate = Rate;
		}
		if (material != TextureMaterial) 
		{
			Material = TextureMaterial;
		}
	}
	
	public void Play()
	{
		isActive = true;
	}
	
	public void Pause()
	{
		isActive = false;
	}
	
	public void Stop()
	{
		isActive = false;
		frameIndex = 0;
		updateTime = 0f;
	}
	
	private void Awake()
	{
		if (texture == null)
		{
			initTexture();
		}
		
        // Copying the current material into the public field keeps editorUpdate from reassigning
        // it.
        TextureMaterial = texture.material;
        updateTextureSize(xSamplesCount, ySamplesCount);
		updateUVStates();
		isActive = playOnAwake;
	}

    private void Update()
    {
        if (framerate != 0 && isActive)
        {
            float realTime = Time.time;

            if (updateTime < realTime)
            {
                updateTime = realTime;
                // A negative framerate steps backwards, and RepeatIndex wraps the index into the
                // frame count. The next step comes 1/|framerate| seconds later, which is 0.05 s at
                // a framerate of 20.
                frameIndex = NGUIMath.RepeatIndex(framerate > 0 ? frameIndex + 1 : frameIndex - 1, uvStates.Count);
                updateTime = realTime + Mathf.Abs(1f / framerate);
                texture.uvRect = uvStates[frameIndex];
            }
        }
    }
}
