/*
 * Configurable popup dialog. On Init it applies code-side overrides from its declaration, then
 * sizes its panel, background, collider and fade as fractions of the screen. It then tiles
 * ornament sprites along its top and bottom borders. Show and hide run as coroutines on the shared
 * SyncCode singleton: they fade the popup's alpha and scale the popup object slightly past its
 * dialog scale and back. SetHeigthScale later resizes the height alone, using the same rules as
 * the initial layout.
 */
using UnityEngine;
using System.Collections;
using Dravonex;

public class Popup : AbstractPopup
{
	public PopupStyle Style = PopupStyle.PRIMARY;

	public bool FadeEffect = false;
	public float DialogX;
	public float DialogY;
	public GameObject AnchorsHolder;

	public DravonexSprite Background;
	public DravonexSprite Fade;

	public GameObject BottomBorderContainer;
	public GameObject TopBorderContainer;
	
	public PopupInfoButton InfoButton;

	private float PopupWidth;
	private float PopupHeight;


	/// <summary>
	/// Overrides must be applied before _PrepareDialog, which reads the scales, and the layout must
	/// be done before the ornaments, which span PopupWidth.
	/// </summary>
	public override void Init(PopupDeclaration popupDeclaration)
	{
		base.Init(popupDeclaration);

		_SetOverrides(popupDeclaration);
		_PrepareDialog();
		
		// ornament
		DrawHorBorderOrnament(BottomBorderContainer, -5f, 0f, PopupWidth);
		DrawHorBorderOrnament(TopBorderContainer, -5f, 0f, PopupWidth);
		
		this.Fade.gameObject.SetActive(this.FadeEffect);
	}

	public override Coroutine ShowWithAnimation()
	{
		return Singleton<Dravonex.SyncCode>.Instance.StartCoroutine(this._ShowWithAnimation());
	}
	
	public override Coroutine HideWithAnimation()
	{
		return Singleton<Dravonex.SyncCode>.Instance.StartCoroutine(this._HideWithAnimation());
	}
	
	public void SetHeigthScale(float scale)
	{
		// Re-applies the same panel scale, inverse anchor scale, background height, collider and
		// fade sizing as _PrepareDialog, but for height only; width and offsets are left
		// unchanged.
		this.DialogHeightScale = scale;
		
		this.PopupPanel.transform.localScale = new Vector3(this.DialogWidthScale, this.DialogHeightScale, 1f);
		this.AnchorsHolder.gameObject.transform.localScale = new Vector3(1f / this.DialogWidthScale, 1f / this.DialogHeightScale, 1f);
		
		this.PopupHeight = App.ConvertY(App.GetScreenHeight() * DialogHeightScale);
		this.Background.Height = (int)this.PopupHeight;
		this._ActualizeBackgroundColliderSize();

		this.Fade.Height = (int)((App.GetScreenHeight() + 100) * (1f / this.DialogHeightScale));
	}
	
	public void SetHeigth(float heigth)
	{
		// The height is taken as a fraction of App.BaseLayoutH; for example, 320 against a base of
		// 640 gives a scale of 0.5.
		float scale = heigth / App.BaseLayoutH;
		this.SetHeigthScale(scale);
	}
	
	public float GetHeigth()
	{
		return this.PopupHeight;
	}
	
	public float GetWidth()
	{
		return this.PopupWidth;
	}
	
	public override void RefreshAnchors()
	{
        // Sending "Update" to each UIAnchor under AnchorsHolder runs its positioning right away,
        // inside this call.
        var anchors = this.AnchorsHolder.GetComponentsInChildren<UIAnchor>();
        foreach(var a in anchors)
        {
            a.SendMessage("Update");
        }
	}
    
    private IEnumerator _ShowWithAnimation()
	{
		// Alpha is zeroed before the panel is activated, then set to 0.55 and faded to 1 over 0.2
		// s without being awaited. Only the scale tweens are waited on: up to 113% over 0.09 s,
		// then back over 0.06 s.
		this.gameObject.GetComponent<UIPanel>().alpha = 0;
		this.PopupPanel.gameObject.SetActive(true);
		
		Vector3 scale = new Vector3(this.DialogWidthScale, this.DialogHeightScale, 1f);
        
        Singleton<DebugController>.Instance.LogWarning("start showing " + scale);
		
		this.gameObject.GetComponent<UIPanel>().alpha = 0.55f;
		Singleton<TweenPerformer>.Instance.Fade(this.gameObject, 1f, 0.2f, EaseType.CubicIn);
		yield return Singleton<Dravonex.SyncCode>.Instance.ExecuteOperations(Singleton<TweenPerformer>.Instance.ScaleTo(this.gameObject, new Vector3(scale.x * 1.13f, scale.y * 1.13f, scale.z * 1.13f), 0.09f, EaseType.Linear));
		yield return Singleton<Dravonex.SyncCode>.Instance.ExecuteOperations(Singleton<TweenPerformer>.Instance.ScaleTo(this.gameObject, scale, 0.06f, EaseType.Linear));
    }
    
    private IEnumerator _HideWithAnimation()
	{
		Vector3 scale = new Vector3(this.DialogWidthScale, this.DialogHeightScale, 1f);
        
        Singleton<DebugController>.Instance.LogWarning("start hidding " + scale);
		// Mirrors the show animation with a fade to 0.55 and a 111% overshoot. The panel is
		// deactivated only after both awaited scale tweens finish.
		Singleton<TweenPerformer>.Instance.Fade(this.gameObject, 0.55f, 0.2f, EaseType.CubicIn);
		yield return Singleton<Dravonex.SyncCode>.Instance.ExecuteOperations(Singleton<TweenPerformer>.Instance.ScaleTo(this.gameObject, new Vector3(scale.x * 1.11f, scale.y * 1.11f, scale.z * 1.11f), 0.09f, EaseType.Linear));
		yield return Singleton<Dravonex.SyncCode>.Instance.ExecuteOperations(Singleton<TweenPerformer>.Instance.ScaleTo(this.gameObject, scale, 0.06f, EaseType.Linear));

		this.PopupPanel.gameObject.SetActive(false);
    }

	/// <summary>
	/// Задать переопределения параметров базового попапа из кода.
	/// </summary>
	private void _SetOverrides(PopupDeclaration popupDeclaration)
	{
		// Only declared values replace the serialized inspector settings; a null field keeps the
		// prefab's value.
		if (popupDeclaration.HeightScale != null)
		{
			this.DialogHeightScale = popupDeclaration.HeightScale.Value;
		}
		if (popupDeclaration.WidthScale != null)
		{
			this.DialogWidthScale = popupDeclaration.WidthScale.Value;
		}
		if (popupDeclaration.Style != null)
		{
			this.Style = popupDeclaration.Style.Value;
		}
	}

	private void _PrepareDialog()
	{
		// resize
		this.PopupPanel.transform.localScale = new Vector3(this.DialogWidthScale, this.DialogHeightScale, 1f);
		// The anchors holder gets the inverse of the panel scale, so 0.8 becomes 1.25, and the two
		// multiply back to 1 for anything scaled by both.
		this.AnchorsHolder.gameObject.transform.localScale = new Vector3(1f / this.DialogWidthScale, 1f / this.DialogHeightScale, 1f);
		
		// set sizes
		this.PopupWidth = App.ConvertY(App.GetScreenWidth() * DialogWidthScale);
		this.PopupHeight = App.ConvertY(App.GetScreenHeight() * DialogHeightScale);

		if (this.Background == null)
		{
			Singleton<DebugController>.Instance.LogError("Popup background of object with name " + this.name + " is NULL");
		}
		// The background is made 20 units wider than the computed popup width, and its BoxCollider
		// is then resized to match.
		this.Background.Width = (int)this.PopupWidth + 20;
		this.Background.Height = (int)this.PopupHeight;
		this._ActualizeBackgroundColliderSize();

		// The fade is the screen size plus 100 units, divided by the dialog scale; for example, a
		// width scale of 0.5 doubles its width.
		this.Fade.Width = (int)App.ConvertY((App.GetScreenWidth() + 100) * (1f / this.DialogWidthScale));
		this.Fade.Height = (int)((App.BaseLayoutH + 100)  * (1f / this.DialogHeightScale));
		
		// Dialog offset
		this.PopupPanel.transform.localPosition = new Vector3(DialogX, DialogY, 0f);
		this.Fade.transform.localPosition = new Vector3(DialogX * -1, DialogY * -1, 0f);
	}

	private void DrawHorBorderOrnament(GameObject parent, float x, float y, float targetWidth)
	{
        float width = 0f;
        // Sprites are laid end to end, each advancing by its width minus its left and right atlas
        // borders, until the running width passes targetWidth. The last one is then trimmed with
        // FillAmount.
        while(true)
		{
            DravonexSprite element = _CreateHorBorderSprite(parent);
			float w = element.Width - (element.GetAtlasSprite().borderLeft + element.GetAtlasSprite().borderRight);
			element.gameObject.transform.localPosition = new Vector3(x + width, y, 0f);

			width += w;
			if (width > targetWidth)
			{
				// FillAmount is the share of the last element still needed. With w 100 and
				// targetWidth 250, width reaches 300 on the third sprite, and |300 - 250 - 100| /
				// 100 gives 0.5.
				element.FillAmount = Mathf.Abs(width - targetWidth - w) / w;
				break;
			}
		}
		DravonexSprite wideElement = PrefabHelper.LoadPrefab<DravonexSprite>("Prefabs/Common/Decors/DecorLight", parent);
		// The light decor overhangs the ornament row by 76 units on each side, hence the -76
		// offset and the extra 152 width.
		wideElement.gameObject.transform.localPosition = new Vector3(x - 76, y, 0f);
		wideElement.Width = (int)targetWidth + 152;
	}

    private DravonexSprite _CreateHorBorderSprite(GameObject parent)
	{
        string resourceName = (this.Style == PopupStyle.PRIMARY) ? "PrimaryHorBorderOrnamentElement": "SecondaryHorBorderOrnamentElement";
        return PrefabHelper.LoadPrefab<DravonexSprite>("Prefabs/Common/Decors/" + resourceName, parent);
	}
	
	private void _CreateClosePopupAreas(string popupName)
	{
		// Adds a 4000 by 2500 collider at depth -10 under the background's parent and makes the
		// fade clickable too, so a tap on either closes the named popup through PopupCloseButton.
		PopupCloseButton popupCloseButton = DravonexHelper.AppendObject<PopupCloseButton>(this.Background.transform.parent, "ClosePopupCollider");
		popupCloseButton.SetPopupType(popupName);
		
		BoxCollider c = popupCloseButton.gameObject.AddComponent<BoxCollider>();
		c.size = new Vector3(4000f, 2500f);
		
		DravonexSprite colliderSprite = popupCloseButton.gameObject.AddComponent<DravonexSprite>();
		colliderSprite.Depth = -10;
		
		if (null != this.Fade)
		{
			this.Fade.gameObject.AddComponent<PopupCloseButton>().SetPopupType(popupName);
			this.Fade.Depth = -10;
		}
	}
	
	private void _ActualizeBackgroundColliderSize()
	{
		// Reuses an existing BoxCollider on the background or adds one, then sets it to the
		// background's width and height.
		BoxCollider b = this.Background.GetComponent<BoxCollider>();
		if(null == b)
			b = this.Background.gameObject.AddComponent<BoxCollider>();
		b.size = new Vector3(this.Background.Width, this.Background.Height);
	}
}
