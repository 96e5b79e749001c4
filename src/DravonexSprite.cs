/*
 * Wraps an NGUI UISprite and resolves its atlas by name through AtlasManager, which keeps a
 * Retain/Release count per atlas. isRetained records whether this instance holds a retain, so the
 * Atlas setter does not retain twice and OnDestroy releases once. Awake adopts names from an atlas
 * already on the sprite, retains that atlas, and swaps in the one AtlasManager returns; the Atlas
 * and SpriteName setters do the same at run time. The size, colour and depth properties forward to
 * the sprite.
 */
using UnityEngine;

[ExecuteInEditMode]
[DisallowMultipleComponent]
public class DravonexSprite : MonoBehaviour
{
	[SerializeField]
	[HideInInspector]
	private UISprite sprite;
	[HideInInspector]
	[SerializeField]
	private string atlasName = string.Empty;
	[SerializeField]
	[HideInInspector]
	private string spriteName = string.Empty;	
	
	private string retAtlas;
	private bool isRetained = false;

	private void Awake()
	{
		if (sprite == null)
		{
			sprite = gameObject.GetComponent<UISprite>();
			if (sprite == null)
			{
				sprite = gameObject.AddComponent<UISprite>();	
			}
		}
		
		
		// With no stored names, the assigned atlas's name up to the first underscore becomes the
		// atlas name, so an atlas named "Icons_HD" gives "Icons".
		if (atlasName == string.Empty && spriteName == string.Empty && sprite.atlas != null)
		{
			atlasName = sprite.atlas.name.Split('_')[0];
			spriteName = sprite.spriteName;
		}
		
		if (atlasName != string.Empty)
		{
            // AtlasManager is touched only in play mode, but isRetained is set in the editor too,
            // with no Retain made.
            if (Application.isPlaying)
            {
                Singleton<AtlasManager>.Instance.Retain(atlasName);
            }
			isRetained = true;
		}
		else
		{
			isRetained = false;
		}
		
		if (spriteName != string.Empty && atlasName != string.Empty)
		{
            UIAtlas retAtlas = null;
            if (Application.isPlaying)
            {
                retAtlas = Singleton<AtlasManager>.Instance.GetAtlas(atlasName, spriteName);
            }
			// The sprite is reassigned and marked changed unless its current atlas already has the
			// returned atlas as its replacement.
			if (retAtlas != null) {
				if (sprite.atlas == null || sprite.atlas.replacement != retAtlas) 
				{
					sprite.atlas = retAtlas;
					sprite.MarkAsChanged();
				}
				sprite.spriteName = spriteName;
			} else {
				// When AtlasManager returns no atlas, the sprite keeps the atlas it has, and that
				// atlas is registered with AtlasManager with its sprite marked as used.
				if (Application.isPlaying && sprite.atlas != null)
				{
					Singleton<AtlasManager>.Instance.initUsedSprites(sprite.atlas.name, sprite.atlas);
					Singleton<AtlasManager>.Instance.markAsUsed(sprite.atlas.name, sprite.spriteName);
				}
			}
		}
	}
	
	private void Update()
	{
	}
	
	private void OnDestroy()
	{
		// Clears the sprite and gives back the retain taken for atlasName; the Instance check
		// covers the case where the manager is already gone.
		if (Application.isPlaying && atlasName != string.Empty)
		{
			sprite.spriteName = string.Empty;
			sprite.atlas = null;
			
			if (Singleton<AtlasManager>.Instance != null)
			{
				Singleton<AtlasManager>.Instance.Release(atlasName);
			}
			isRetained = false;
		}
	}
	
	public void Refresh()
    {
        this.sprite = GetComponent<UISprite>();
   
        if (this.sprite != null)
		{
			if (this.sprite.atlas != null)
			{
				// Takes the atlas name from the attached sprite with "_SD" and "_HD" removed;
				// atlasName is written directly, without the Atlas setter's Retain or Release.
				atlasName = this.sprite.atlas.name.Replace("_SD", string.Empty).Replace("_HD", string.Empty);
				this.spriteName = this.sprite.spriteName;
        	}
			else
			{
                Singleton<DebugController>.Instance.LogError("DravonexSprite Refresh() : atlas is null on object " + this.name);
        	}
		}
        else
        {
            Singleton<DebugController>.Instance.LogError("DravonexSprite Refresh() : Can't find sprite on object " + this.name);
        }
            
	}

	public string Atlas
	{
		get 
		{
			return atlasName;
		}
		set 
		{	
			// If the name is unchanged and already retained, there is nothing to do. If the name
			// is unchanged, exists and is not yet retained, it is retained and the setter stops.
			if (atlasName == value && isRetained) {return;}
			if (atlasName == value && value != string.Empty && !isRetained && Singleton<AtlasManager>.Instance.IsExists(value))
			{
				Singleton<AtlasManager>.Instance.Retain(value);
				isRetained = true;
				return;
			}
			
			// Switching atlases releases the old one first, which also clears isRetained so the
			// new atlas gets retained below.
			if (atlasName != string.Empty) 
			{
				Singleton<AtlasManager>.Instance.Release(atlasName);
				isRetained = false;
			}
			
			if (Singleton<AtlasManager>.Instance.IsExists(value)) 
			{
				
				if (!isRetained)
				{
					Singleton<AtlasManager>.Instance.Retain(value);
					isRetained = true;
				}
				
				atlasName = value;
				
			} 
			else 
			{	
				// An unknown or empty name clears both names and blanks the sprite; only a
				// non-empty name is reported as missing.
				atlasName = string.Empty;
				spriteName = string.Empty;
				
				if (sprite == null)
				{
					sprite = gameObject.AddComponent<UISprite>();	
				}
				sprite.atlas = null;
				sprite.MarkAsChanged();
				sprite.spriteName = string.Empty;
				if (value != string.Empty) 
				{
                    Singleton<DebugController>.Instance.LogError("DravonexSprite Atlas " + value + " is missing");
				}
			}
		}
	}
	
	public Vector2 LocalSize
	{
		get
		{
			return sprite != null ? sprite.localSize : new Vector2(0f, 0f); 
		}
	}
	
	public string SpriteName
	{
		get 
		{
			return spriteName;
		}
		set 
		{
			if (sprite == null)
            {
				if (gameObject == null)
				{
                    Singleton<DebugController>.Instance.LogError("DravonexSprite.SpriteName(set) failed : gameobject is null on " + spriteName);
					return;
				}
                sprite = gameObject.GetComponent<UISprite>();
                Singleton<DebugController>.Instance.LogError("DravonexSprite: sprite with name !" + this.name + "! was null");
            }
            
		    if (atlasName != string.Empty) 
		    {
				if (value == string.Empty) 
				{
					spriteName = value;
					sprite.spriteName = spriteName;
					sprite.MarkAsChanged();
					return;
				}
				
			    // GetAtlas must find value in atlasName's atlas; on failure the old spriteName
			    // stays and an error is logged.
			    UIAtlas retAtlas = Singleton<AtlasManager>.Instance.GetAtlas(atlasName, value);
						
				if (retAtlas != null) 
				{
					spriteName = value;
					if (sprite == null)
					{
						sprite = gameObject.AddComponent<UISprite>();	
					}
					if (sprite.atlas == null || sprite.atlas.replacement != retAtlas) 
					{
						sprite.atlas = retAtlas;
						sprite.MarkAsChanged();
					}
					sprite.spriteName = spriteName;
			    } 
				else 
				{
                    Singleton<DebugController>.Instance.LogError("DravonexSprite no sprite !" + value + "! in atlas " + atlasName);
			    }
		    } 
		    else 
		    {
                Singleton<DebugController>.Instance.LogError("DravonexSprite spriteName of " + gameObject.name + " can't be setted : atlas reference missing");
		    }
		}
	}
	
	public float FillAmount {
		get {return sprite != null ? sprite.fillAmount : 0;}
		set {
			if (sprite != null) {
				sprite.fillAmount = value;
			}
		}
	}
	
	public int Width {
		get 
		{
			if (sprite != null) 
			{
				return sprite.width;
			} 
			return 0;
		}
		set 
		{
			if (sprite != null) 
			{
				sprite.width = value;
			} 
		}
	}
	
	public int Height {
		get 
		{
			if (sprite != null) 
			{
				return sprite.height;
			} 
			return 0;
		}
		set 
		{
			if (sprite != null) 
			{
				sprite.height = value;
			} 
		}
	}
	
	public float Alpha
	{
		get
		{
			return sprite != null ? sprite.alpha : 0f;
		}
		set
		{
			if (sprite != null) 
			{
				sprite.alpha = value;
			}
		}
	}
	
	public int Depth {
		get 
		{
			if (sprite != null) 
			{
				return sprite.depth;
			} 
			return 0;
		}
		set 
		{
			if (sprite != null) 
			{
				sprite.depth = value;
			}
		}
	}
	
	public Color Color
	{
		get
		{
			// Unlike the other properties, Color adds a UISprite when none is held instead of
			// returning a default.
			if (sprite == null)
			{
				sprite = gameObject.AddComponent<UISprite>();	
			}
			return sprite.color;
		}
		set
		{
			if (sprite == null)
			{
				sprite = gameObject.AddComponent<UISprite>();	
			}
			sprite.color = value;
		}
	}
	
	public bool IsValid
    {
        get
        {
            return sprite.isValid;
        }
    }

    public void MakePixelPerfect()
    {
        sprite.MakePixelPerfect();
        // In HD, an atlas with pixelSize 1 or more has its native size halved, so 128x64 becomes
        // 64x32.
        if (App.IsHD() && sprite.atlas.pixelSize >= 1.0f)
        {
            sprite.width = sprite.width / 2;
            sprite.height = sprite.height / 2;
        }
    }

    public void SetActive(bool isActive)
    {
        gameObject.SetActive(isActive);
    }

	public UISpriteData GetAtlasSprite()
	{
        return sprite != null ? sprite.GetAtlasSprite() : null;
	}
	
	public void Initialize(SpriteStruct spriteStruct)
	{
        // Atlas is set first because SpriteName only resolves once an atlas name exists.
        Atlas = spriteStruct.AtlasName;
		SpriteName = spriteStruct.SpriteName;
		Width = spriteStruct.Width;
		Height = spriteStruct.Heigth;
        // A null Position puts the sprite at the origin with z of 0; otherwise the current z is
        // kept.
        transform.localPosition = spriteStruct.Position != null ? new Vector3(spriteStruct.Position.GetX(), spriteStruct.Position.GetY(), transform.localPosition.z) : new Vector3(0f, 0f, 0f);
		sprite.color = spriteStruct.Color;
		transform.localRotation = Quaternion.Euler(0f, 0f, spriteStruct.Rotate);
	}		
}
