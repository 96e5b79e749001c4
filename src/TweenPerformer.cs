/*
 * Turns requests to move, shift, fade, scale, resize or recolour one object or a list of objects
 * into tween objects: MoveTween, ShiftTween, AlphaTween, ScaleTween, SizeTween and ColorTween.
 * Each tween gets the objects' transforms, per-object targets, a duration, an easing delegate and
 * an optional callback. Single-object and callback-less overloads wrap the object in a one-item
 * list and pass a null callback, so almost every call ends in the list-plus-callback overload of
 * its family. Positions and offsets given in local points or screen pixels are converted per
 * object, and relative scale requests become absolute target scales taken from each object's
 * current localScale. Easing delegates come from the static Ease table, which Init must fill
 * before any tween method runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps no instance fields; the tween methods read only their arguments and the static Ease table.
/// </summary>
public class TweenPerformer : Singleton<TweenPerformer> {

	/// <summary>
	/// Maps each EaseType to its easing delegate. Every tween method indexes it with Ease[ease], so
	/// it is null until Init runs, and an EaseType with no entry makes those methods throw
	/// KeyNotFoundException.
	/// </summary>
	public static Dictionary<EaseType, EaseFunction> Ease;

	/// <summary>
	/// Protected so code outside the class hierarchy cannot create instances with new.
	/// </summary>
	protected TweenPerformer() {}

	protected override void Init(GameObject root) {
		// A fresh dictionary is built on every call, so running Init again replaces the table
		// instead of throwing on a duplicate Add key.
		Ease = new Dictionary<EaseType, EaseFunction>();
		
		Ease.Add(EaseType.Linear, new EaseFunction(Linear));
		
		// Each curve family registers four variants: Out, In, InOut and OutIn. The OutIn variants
		// are built from the family's own Out and In functions further down.
		Ease.Add(EaseType.QuadOut, new EaseFunction(QuadEaseOut));
		Ease.Add(EaseType.QuadIn, new EaseFunction(QuadEaseIn));
		Ease.Add(EaseType.QuadInOut, new EaseFunction(QuadEaseInOut));
		Ease.Add(EaseType.QuadOutIn, new EaseFunction(QuadEaseOutIn));
		
		Ease.Add(EaseType.ExpoOut, new EaseFunction(ExpoEaseOut));
		Ease.Add(EaseType.ExpoIn, new EaseFunction(ExpoEaseIn));
		Ease.Add(EaseType.ExpoInOut, new EaseFunction(ExpoEaseInOut));
		Ease.Add(EaseType.ExpoOutIn, new EaseFunction(ExpoEaseOutIn));
		
		Ease.Add(EaseType.CubicOut, new EaseFunction(CubicEaseOut));
		Ease.Add(EaseType.CubicIn, new EaseFunction(CubicEaseIn));
		Ease.Add(EaseType.CubicInOut, new EaseFunction(CubicEaseInOut));
		Ease.Add(EaseType.CubicOutIn, new EaseFunction(CubicEaseOutIn));
		
		Ease.Add(EaseType.QuartOut, new EaseFunction(QuartEaseOut));
		Ease.Add(EaseType.QuartIn, new EaseFunction(QuartEaseIn));
		Ease.Add(EaseType.QuartInOut, new EaseFunction(QuartEaseInOut));
		Ease.Add(EaseType.QuartOutIn, new EaseFunction(QuartEaseOutIn));
		
		Ease.Add(EaseType.QuintOut, new EaseFunction(QuintEaseOut));
		Ease.Add(EaseType.QuintIn, new EaseFunction(QuintEaseIn));
		Ease.Add(EaseType.QuintInOut, new EaseFunction(QuintEaseInOut));
		Ease.Add(EaseType.QuintOutIn, new EaseFunction(QuintEaseOutIn));
		
		Ease.Add(EaseType.CircOut, new EaseFunction(CircEaseOut));
		Ease.Add(EaseType.CircIn, new EaseFunction(CircEaseIn));
		Ease.Add(EaseType.CircInOut, new EaseFunction(CircEaseInOut));
		Ease.Add(EaseType.CircOutIn, new EaseFunction(CircEaseOutIn));
		
		Ease.Add(EaseType.SineOut, new EaseFunction(SineEaseOut));
		Ease.Add(EaseType.SineIn, new EaseFunction(SineEaseIn));
		Ease.Add(EaseType.SineInOut, new EaseFunction(SineEaseInOut));
		Ease.Add(EaseType.SineOutIn, new EaseFunction(SineEaseOutIn));
		
		Ease.Add(EaseType.ElasticOut, new EaseFunction(ElasticEaseOut));
		Ease.Add(EaseType.ElasticIn, new EaseFunction(ElasticEaseIn));
		Ease.Add(EaseType.ElasticInOut, new EaseFunction(ElasticEaseInOut));
		Ease.Add(EaseType.ElasticOutIn, new EaseFunction(ElasticEaseOutIn));
		
		Ease.Add(EaseType.BounceOut, new EaseFunction(BounceEaseOut));
		Ease.Add(EaseType.BounceIn, new EaseFunction(BounceEaseIn));
		Ease.Add(EaseType.BounceInOut, new EaseFunction(BounceEaseInOut));
		Ease.Add(EaseType.BounceOutIn, new EaseFunction(BounceEaseOutIn));
		
		Ease.Add(EaseType.BackOut, new EaseFunction(BackEaseOut));
		Ease.Add(EaseType.BackIn, new EaseFunction(BackEaseIn));
		Ease.Add(EaseType.BackInOut, new EaseFunction(BackEaseInOut));
		Ease.Add(EaseType.BackOutIn, new EaseFunction(BackEaseOutIn));
	}
	
	/// <summary>
	/// Null entries are skipped, so the result is shorter than goList when goList holds nulls;
	/// otherwise it keeps goList's order.
	/// </summary>
	private List<Transform> _ConvertToTransforms(List<GameObject> goList){
		List<Transform> transformsList = new List<Transform>();
		for(int i = 0; i < goList.Count; i++){
			if(goList[i] != null)
				transformsList.Add(goList[i].transform);
		}
		return transformsList;
	}
	
	/// <summary>
	/// Converts a relative offset into world units. LocalPoint goes through GetSizeInGlobalPoints,
	/// ScreenPixels scales every component by the world size of one pixel, and any other context
	/// returns origin unchanged.
	/// </summary>
	private Vector3 _ConvertSizeToPoints(GameObject go, Vector3 origin, TweenContext context){
		Vector3 shift = origin;
		if(context == TweenContext.LocalPoint){
			shift = go.GetSizeInGlobalPoints(origin);
		} else if(context == TweenContext.ScreenPixels){
			// The pixel size comes from the camera found through the object's hierarchy, so
			// objects under different cameras can get different results. For example, a pixelSize
			// of 0.01 turns (100, 50, 0) into (1, 0.5, 0).
			float pixelSize = MeasurementExtensions.GetRelevantCameraByHierarchy(go).GetSizeOfPixel(go.transform);
			shift = new Vector3(origin.x * pixelSize, origin.y * pixelSize, origin.z * pixelSize);
		}
		return shift;
	}
	
	/// <summary>
	/// Uses the same context dispatch as _ConvertSizeToPoints, but for an absolute destination, and
	/// LocalPoint goes through GetPositionInGlobalPoints. ScreenPixels only scales each component
	/// by the pixel size and adds no camera or screen offset.
	/// </summary>
	private Vector3 _ConvertPositionToPoints(GameObject go, Vector3 origin, TweenContext context){
		Vector3 destination = origin;
		if(context == TweenContext.LocalPoint){
			destination = go.GetPositionInGlobalPoints(origin);
		} else if(context == TweenContext.ScreenPixels){
			float pixelSize = MeasurementExtensions.GetRelevantCameraByHierarchy(go).GetSizeOfPixel(go.transform);
			destination = new Vector3(origin.x * pixelSize, origin.y * pixelSize, origin.z * pixelSize);
		} 
		return destination;
	}

    #region move tweens
	/// <summary>
	/// Wraps go in a one-item list and forwards it with a null callback.
	/// </summary>
	public TweenObject MoveTo(GameObject go, Vector3 destination, float duration, EaseType ease, TweenContext context){
        var list = new List<GameObject>();
        list.Add(go);
		return MoveTo(list, destination, duration, ease, context, null);
	}
	
	public TweenObject MoveTo(GameObject go, Vector3 destination, float duration, EaseType ease, TweenContext context, Callback callback){
        var list = new List<GameObject>();
        list.Add(go);
		return MoveTo(list, destination, duration, ease, context, callback);
	}
	
	/// <summary>
	/// Does the same work as the callback overload below with a null callback. Returns null, and
	/// creates no tween, when goList is null or empty.
	/// </summary>
	public TweenObject MoveTo(List<GameObject> goList, Vector3 destination, float duration, EaseType ease, TweenContext context){
		TweenObject tweenObject = null;
		if(goList != null && goList.Count > 0){
			var points = new List<Vector3>();
			// One destination is computed per object because the local-point and pixel conversions
			// depend on each object's hierarchy, so one input vector can land at different world
			// points.
			for(int i = 0; i < goList.Count; i++){
				points.Add(_ConvertPositionToPoints(goList[i], destination, context));
			}
			tweenObject = new MoveTween(_ConvertToTransforms(goList), points, duration, Ease[ease], null);
		}
		return tweenObject;
	}
	
	public TweenObject MoveTo(List<GameObject> goList, Vector3 destination, float duration, EaseType ease, TweenContext context, Callback callback){
		TweenObject tweenObject = null;
		if(goList != null && goList.Count > 0){
			var points = new List<Vector3>();
			for(int i = 0; i < goList.Count; i++){
				points.Add(_ConvertPositionToPoints(goList[i], destination, context));
			}
			// The callback is handed to MoveTween unchanged; when it fires is decided by
			// MoveTween.
			tweenObject = new MoveTween(_ConvertToTransforms(goList), points, duration, Ease[ease], callback);
		}
		return tweenObject;
	}
	
	public TweenObject ShiftBy(GameObject go, Vector3 shift, float duration, EaseType ease, TweenContext context){
        var list = new List<GameObject>();
        list.Add(go);
		return ShiftBy(list, shift, duration, ease, context, null);
	}

    public TweenObject ShiftBy(GameObject go, Vector3 shift, float duration, EaseType ease, TweenContext context, Callback callback)
    {
        var list = new List<GameObject>();
        list.Add(go);
        return ShiftBy(list, shift, duration, ease, context, callback);
    }
	
	/// <summary>
	/// Forwards with a null callback, unlike MoveTo's list overload, which repeats the whole body.
	/// </summary>
	public TweenObject ShiftBy(List<GameObject> goList, Vector3 shift, float duration, EaseType ease, TweenContext context){
		return ShiftBy(goList, shift, duration, ease, context, null);
	}
	
	/// <summary>
	/// Treats the vector as an offset rather than a destination. It converts the vector with
	/// _ConvertSizeToPoints and gives ShiftTween one converted offset per object.
	/// </summary>
	public TweenObject ShiftBy(List<GameObject> goList, Vector3 shift, float duration, EaseType ease, TweenContext context, Callback callback){
		TweenObject tweenObject = null;
		if(goList != null && goList.Count > 0){
			var shiftList = new List<Vector3>();
			// gosList ends up as a copy of goList in the same order, and the transforms are taken
			// from this copy.
			var gosList = new List<GameObject>();
			for(int i = 0; i < goList.Count; i++){
				Vector3 point = _ConvertSizeToPoints(goList[i], shift, context);
				gosList.Add(goList[i]);
				shiftList.Add(point);
			}
			tweenObject = new ShiftTween(_ConvertToTransforms(gosList), shiftList, duration, Ease[ease], callback);
		}
		return tweenObject;
	}
	#endregion
	
	#region fade tweens
	/// <summary>
	/// Wraps go in a one-item list with a null callback.
	/// </summary>
	public TweenObject Fade(GameObject go, float endOpaque, float duration, EaseType easeType = EaseType.Linear){
		var fadeObjects = new List<GameObject>();
        fadeObjects.Add(go);
		return Fade(fadeObjects, endOpaque, duration, easeType, null);
	}
	
	public TweenObject Fade(GameObject go, float endOpaque, float duration, EaseType easeType, Callback callback){
		var fadeObjects = new List<GameObject>();
        fadeObjects.Add(go);
		return Fade(fadeObjects, endOpaque, duration, easeType, callback);
	}
	
	/// <summary>
	/// endOpaque is one target shared by every object and is passed to AlphaTween with no unit
	/// conversion. Returns null for a null or empty list.
	/// </summary>
	public TweenObject Fade(List<GameObject> goList, float endOpaque, float duration, EaseType easeType){
		TweenObject tweenObject = null;
		if(goList != null && goList.Count > 0){
			tweenObject = new AlphaTween(_ConvertToTransforms(goList), endOpaque, duration, Ease[easeType], null);
		}
		return tweenObject;
	}
	
	public TweenObject Fade(List<GameObject> goList, float endOpaque, float duration, EaseType easeType, Callback callback){
		TweenObject tweenObject = null;
		if(goList != null && goList.Count > 0){
			tweenObject = new AlphaTween(_ConvertToTransforms(goList), endOpaque, duration, Ease[easeType], callback);
		}
		return tweenObject;
	}
	#endregion

    #region scale tweens

	/// <summary>
	/// Wraps both the object and its target scale in one-item lists, so the count check in the main
	/// overload passes.
	/// </summary>
	public TweenObject ScaleTo(GameObject go, Vector3 endScale, float duration, EaseType ease){
	    var gols = new List<GameObject>();
        gols.Add(go);
        var scls = new List<Vector3>();
        scls.Add(endScale);
		return ScaleTo(gols, scls, duration, ease, null);
	}
	
	public TweenObject ScaleTo (GameObject go, Vector3 endScale, float duration, EaseType ease, Callback callback) {
        var gols = new List<GameObject>();
        gols.Add(go);
        var scls = new List<Vector3>();
        scls.Add(endScale);
        return ScaleTo(gols, scls, duration, ease, callback);
	}
	
	public TweenObject ScaleTo(List<GameObject> goList, List<Vector3> endScales, float duration, EaseType ease) {
		return ScaleTo(goList, endScales, duration, ease, null);
	}

    /// <summary>
    /// Gives every object the same target scale by repeating endScale goList.Count times.
    /// </summary>
    public TweenObject ScaleTo(List<GameObject> goList, Vector3 endScale, float duration, EaseType ease)
    {
        return ScaleTo(goList, createVectorList(endScale, goList.Count), duration, ease, null);
    }

    public TweenObject ScaleTo(List<GameObject> goList, List<Vector3> endScales, float duration, EaseType ease, Callback callback)
    {
        TweenObject tweenObject = null;

        // A length mismatch logs an error and returns null, and no tween is built. For example,
        // three objects with two scales take this path before the empty-list test.
        if(goList.Count != endScales.Count)
        {
            
            DebugController.Instance.LogError("Error! TweenPerformer.ScaleTo() - count of object not equal to count of scales!");
            return null;
        }

        if (goList != null && goList.Count > 0)
        {

            // endScales are absolute localScale targets, paired by index with the transforms.
            tweenObject = new ScaleTween(_ConvertToTransforms(goList), endScales, duration, Ease[ease], callback);
        }
        return tweenObject;
    }

	public TweenObject ScaleTo (List<GameObject> goList, Vector3 endScale, float duration, EaseType ease, Callback callback){
		return ScaleTo(goList, createVectorList(endScale, goList.Count), duration, ease, callback);
	}
	#endregion

    #region color tweens

    public TweenObject ColorTo(GameObject go, Color endColor, float duration, EaseType ease)
    {
        // Forwards with a null callback to the single-object overload, which wraps go in a list.
        return ColorTo(go, endColor, duration, ease, null);
    }

    public TweenObject ColorTo(GameObject go, Color endColor, float duration, EaseType ease, Callback callback)
    {
        var gols = new List<GameObject>();
        gols.Add(go);
        return ColorTo(gols, endColor, duration, ease, callback);
    }

    public TweenObject ColorTo(List<GameObject> goList, Color endColor, float duration, EaseType ease)
    {
        // Gives every object the same colour by repeating endColor goList.Count times.
        return ColorTo(goList, createColorList(endColor, goList.Count), duration, ease, null);
    }

    public TweenObject ColorTo(List<GameObject> goList, List<Color> endColor, float duration, EaseType ease)
    {
        return ColorTo(goList, endColor, duration, ease, null);
    }

    public TweenObject ColorTo(List<GameObject> goList, Color endColor, float duration, EaseType ease, Callback callback)
    {
        return ColorTo(goList, createColorList(endColor, goList.Count), duration, ease, callback);
    }

    public TweenObject ColorTo(List<GameObject> goList, List<Color> endColors, float duration, EaseType ease, Callback callback)
    {
        TweenObject tweenObject = null;

        // Objects and colours pair by index, so unequal counts log an error and return null
        // without a tween.
        if(goList.Count != endColors.Count)
        {
            DebugController.Instance.LogError("Error! TweenPerformer.ColorTo() - count of object not equal to count of colors.");
            return null;
        }

        if (goList != null && goList.Count > 0)
        {
            tweenObject = new ColorTween(_ConvertToTransforms(goList), endColors, duration, Ease[ease], callback);
        }
        return tweenObject;
    }

    #endregion

    #region size tweens

    public TweenObject SizeTo(GameObject go, Vector2 endSize, float duration, EaseType ease)
    {
        return SizeTo(go, endSize, duration, ease, null);
    }

    public TweenObject SizeTo(GameObject go, Vector2 endSize, float duration, EaseType ease, Callback callback)
    {
        var list = new List<GameObject>();
        list.Add(go);
        return SizeTo(list, endSize, duration, ease, callback);
    }

    public TweenObject SizeTo(List<GameObject> goList, Vector2 endSize, float duration, EaseType ease)
    {
        // endSize is a Vector2, so the Vector2 overload of createVectorList is chosen and every
        // object gets the same size.
        return SizeTo(goList, createVectorList(endSize, goList.Count), duration, ease, null);
    }

    public TweenObject SizeTo(List<GameObject> goList, List<Vector2> endSize, float duration, EaseType ease)
    {
        return SizeTo(goList, endSize, duration, ease, null);
    }

    public TweenObject SizeTo(List<GameObject> goList, Vector2 endSize, float duration, EaseType ease, Callback callback)
    {
        return SizeTo(goList, createVectorList(endSize, goList.Count), duration, ease, callback);
    }

    public TweenObject SizeTo(List<GameObject> goList, List<Vector2> endSize, float duration, EaseType ease, Callback callback)
    {
        TweenObject tweenObject = null;

        // Objects and sizes pair by index, so unequal counts log an error and return null without
        // a tween.
        if (goList.Count != endSize.Count)
        {
            DebugController.Instance.LogError("Error! TweenPerformer.SizeTo() : count of object not equal to count of size's.");
            return null;
        }

        if (goList != null && goList.Count > 0)
        {
            tweenObject = new SizeTween(_ConvertToTransforms(goList), endSize, duration, Ease[ease], callback);
        }
        return tweenObject;
    }

    #endregion

    #region scale by tweens

    /// <summary>
    /// Wraps the object and its shift in one-item lists and forwards with a null callback.
    /// </summary>
    public TweenObject ScaleBy(GameObject go, Vector3 scaleShift, float duration, EaseType ease)
    {
        var objs = new List<GameObject>();
        objs.Add(go);
        var shifts = new List<Vector3>();
        shifts.Add(scaleShift);
        return ScaleBy(objs, shifts, duration, ease, null);
    }

    public TweenObject ScaleBy(GameObject go, Vector3 scaleShift, float duration, EaseType ease, Callback callback)
    {
        var objs = new List<GameObject>();
        objs.Add(go);
        var shifts = new List<Vector3>();
        shifts.Add(scaleShift);
        return ScaleBy(objs, shifts, duration, ease, callback);
    }

    public TweenObject ScaleBy(List<GameObject> goList, Vector3 scaleShift, float duration, EaseType ease)
    {
        // Repeats scaleShift for every object. The list is new, so the in-place rewrite in the
        // main overload does not reach the caller.
        return ScaleBy(goList, createVectorList(scaleShift, goList.Count), duration, ease, null);
    }

    public TweenObject ScaleBy(List<GameObject> goList, List<Vector3> scaleShifts, float duration, EaseType ease)
    {
        return ScaleBy(goList, scaleShifts, duration, ease, null);
    }

    public TweenObject ScaleBy(List<GameObject> goList, Vector3 scaleShift, float duration, EaseType ease, Callback callback)
    {
        return ScaleBy(goList, createVectorList(scaleShift, goList.Count), duration, ease, callback);
    }

    /// <summary>
    /// Turns relative shifts into absolute targets and then builds an ordinary ScaleTween. The
    /// offset is therefore measured from the scale at call time, not from the scale when the tween
    /// starts running.
    /// </summary>
    public TweenObject ScaleBy(List<GameObject> goList, List<Vector3> scaleShifts, float duration, EaseType ease, Callback callback)
    {
        TweenObject tweenObject = null;

        if (goList.Count != scaleShifts.Count)
        {
            DebugController.Instance.LogError("TweenPerformer.ScaleBy() - count of object not equal to count of scales!");
            return null;
        }

        for (int i = 0; i < goList.Count; ++i)
        {
            // Writes back into scaleShifts, so a list passed in by the caller holds absolute
            // targets afterwards. For example, localScale (1, 1, 1) with shift (0.5, 0, 0) becomes
            // the target (1.5, 1, 1).
            scaleShifts[i] += goList[i].transform.localScale;
        }

        if (goList != null && goList.Count > 0)
        {

            tweenObject = new ScaleTween(_ConvertToTransforms(goList), scaleShifts, duration, Ease[ease], callback);
        }
        return tweenObject;
    }

    /// <summary>
    /// Wraps the object and its coefficient in one-item lists and forwards with a null callback.
    /// </summary>
    public TweenObject ScaleOn(GameObject go, Vector3 scaleCoeff, float duration, EaseType ease)
    {
        var objs = new List<GameObject>();
        objs.Add(go);
        var coeffs = new List<Vector3>();
        coeffs.Add(scaleCoeff);
        return ScaleOn(objs, coeffs, duration, ease, null);
    }

    public TweenObject ScaleOn(GameObject go, Vector3 scaleCoeff, float duration, EaseType ease, Callback callback)
    {
        var objs = new List<GameObject>();
        objs.Add(go);
        var coeffs = new List<Vector3>();
        coeffs.Add(scaleCoeff);
        return ScaleOn(objs, coeffs, duration, ease, callback);
    }

    public TweenObject ScaleOn(List<GameObject> goList, List<Vector3> scaleCoeffs, float duration, EaseType ease)
    {
        return ScaleOn(goList, scaleCoeffs, duration, ease, null);
    }

    public TweenObject ScaleOn(List<GameObject> goList, Vector3 scaleCoeff, float duration, EaseType ease)
    {
        return ScaleOn(goList, createVectorList(scaleCoeff, goList.Count), duration, ease, null);
    }

    /// <summary>
    /// Multiplies each component of the current localScale by its coefficient to get an absolute
    /// target, then builds a ScaleTween just as ScaleTo does.
    /// </summary>
    public TweenObject ScaleOn(List<GameObject> goList, List<Vector3> scaleCoeffs, float duration, EaseType ease, Callback callback)
    {
        TweenObject tweenObject = null;

        if (goList.Count != scaleCoeffs.Count)
        {
            DebugController.Instance.LogError("TweenPerformer.ScaleOn() : count of object not equal to count of scales!");
            return null;
        }

        for (int i = 0; i < goList.Count; ++i)
        {
            // Overwrites scaleCoeffs in place. For example, localScale (2, 2, 1) with coefficients
            // (0.5, 0.5, 1) becomes the target (1, 1, 1), and a coefficient of 1 leaves that axis
            // unchanged.
            scaleCoeffs[i] = new Vector3(goList[i].transform.localScale.x * scaleCoeffs[i].x,
                goList[i].transform.localScale.y * scaleCoeffs[i].y,
                goList[i].transform.localScale.z * scaleCoeffs[i].z);
        }

        if (goList != null && goList.Count > 0)
        {

            tweenObject = new ScaleTween(_ConvertToTransforms(goList), scaleCoeffs, duration, Ease[ease], callback);
        }
        return tweenObject;
    }

    public TweenObject ScaleOn(List<GameObject> goList, Vector3 scaleCoeff, float duration, EaseType ease, Callback callback)
    {
        return ScaleOn(goList, createVectorList(scaleCoeff, goList.Count), duration, ease, callback);
    }

    #endregion

    /// <summary>
    /// Builds size copies of one colour; a size of zero gives an empty list.
    /// </summary>
    private List<Color> createColorList(Color color, int size)
    {
        var list = new List<Color>();
        for (int i = 0; i < size; ++i)
        {
            list.Add(new Color(color.r, color.g, color.b, color.a));
        }
        return list;
    }

    /// <summary>
    /// Builds size copies of one vector, so the list-based overloads can treat a single value as
    /// one value per object.
    /// </summary>
    private List<Vector3> createVectorList(Vector3 vector, int size)
    {
        var list = new List<Vector3>();
        for (int i = 0; i < size; ++i)
        {
            list.Add(new Vector3(vector.x, vector.y, vector.z));
        }
        return list;
    }

    private List<Vector2> createVectorList(Vector2 vector, int size)
    {
        var list = new List<Vector2>();
        for (int i = 0; i < size; ++i)
        {
            // The new Vector3 is implicitly converted back to Vector2 when added, which drops the
            // zero z.
            list.Add(new Vector3(vector.x, vector.y, 0));
        }
        return list;
    }

    #region ease functions
	/// <summary>
	/// endValue is the total change, not the final value. Linear(1, 10, 20, 2) gives 20 * 1 / 2 +
	/// 10 = 20, and at curTime 2 it reaches 30. A duration of zero divides by zero and yields a
	/// non-finite float, not an exception.
	/// </summary>
	public static float Linear(float curTime, float startValue, float endValue, float duration){
		return endValue * curTime / duration + startValue;
	}
	
	public static float ExpoEaseOut(float curTime, float startValue, float endValue, float duration) {
		// The end is a special case because 2^-10 is not zero. Without it, curTime equal to
		// duration would give startValue + endValue * 0.99902 instead of the exact end.
		return (curTime==duration) ? startValue + endValue : endValue * (-Mathf.Pow(2, -10 * curTime / duration) + 1) + startValue;
	}
	
	public static float ExpoEaseIn(float curTime, float startValue, float endValue, float duration) {
		// At curTime 0 the formula would give startValue + endValue * 2^-10, so zero is a special
		// case that lands exactly on startValue.
		return (curTime==0) ? startValue : endValue * Mathf.Pow(2, 10 * (curTime / duration - 1)) + startValue;
	}
	
	public static float ExpoEaseInOut(float curTime, float startValue, float endValue, float duration) {
		if (curTime==0) {
			return startValue;
		}
		
		if (curTime==duration) {
			return startValue + endValue;
		}
		
		// Assigning inside the test rescales curTime to the range 0 to 2, so values below 1 are
		// the first half. The second half uses --curTime to bring it back to 0 to 1 before the
		// exponent.
		if ((curTime=curTime/(duration/2)) < 1) {
			return endValue/2 * Mathf.Pow(2, 10 * (curTime - 1)) + startValue;
		}
		
		return endValue/2 * (-Mathf.Pow(2, -10 * --curTime) + 2) + startValue;
	}
	
	/// <summary>
	/// The first half runs the Out curve over half the change at double speed. The second half runs
	/// the In curve from the midpoint startValue + endValue / 2, with time counted from duration /
	/// 2 and doubled.
	/// </summary>
	public static float ExpoEaseOutIn(float curTime, float startValue, float endValue, float duration) {
		if (curTime < duration/2) {
			return ExpoEaseOut (curTime*2, startValue, endValue/2, duration);
		}
		
		return ExpoEaseIn ((curTime*2)-duration, startValue + endValue/2, endValue/2, duration);
	}

	public static float CircEaseOut(float curTime, float startValue, float endValue, float duration) {
		// curTime becomes curTime / duration - 1, running from -1 to 0, so the square root climbs
		// from 0 to 1. Beyond twice the duration the root's argument is negative and Mathf.Sqrt
		// returns NaN.
		return endValue * Mathf.Sqrt(1 - (curTime=curTime / duration-1) * curTime) + startValue;
	}
	
	public static float CircEaseIn(float curTime, float startValue, float endValue, float duration) {
		// curTime /= duration reuses the parameter as progress from 0 to 1. Past duration the
		// root's argument is negative and the result is NaN.
		return -endValue * (Mathf.Sqrt(1 - (curTime/=duration) * curTime) - 1) + startValue;
	}

	public static float CircEaseInOut(float curTime, float startValue, float endValue, float duration) {
		// Progress is scaled to 0 to 2. The second branch subtracts 2, so the mirrored arc runs
		// over -1 to 0 and ends at the full change.
		if ((curTime/=duration/2) < 1) {
			return -endValue/2 * (Mathf.Sqrt(1 - curTime * curTime) - 1) + startValue;
		}
		
		return endValue/2 * (Mathf.Sqrt(1 - (curTime-=2) * curTime) + 1) + startValue;
	}
	
	/// <summary>
	/// Same split as ExpoEaseOutIn: a circular Out curve up to the midpoint, then a circular In
	/// curve from there.
	/// </summary>
	public static float CircEaseOutIn(float curTime, float startValue, float endValue, float duration) {
		if (curTime < duration/2) {
			return CircEaseOut (curTime*2, startValue, endValue/2, duration);
		}
		
		return CircEaseIn ((curTime*2)-duration, startValue + endValue/2, endValue/2, duration);
	}

	public static float QuadEaseOut(float curTime, float startValue, float endValue, float duration) {
		// With progress x = curTime / duration, the result is startValue + endValue * x * (2 - x).
		// For example, x = 0.5 gives 0.75 of the change.
		return -endValue * (curTime /= duration) * (curTime - 2) + startValue;
	}
	
	public static float QuadEaseIn(float curTime, float startValue, float endValue, float duration) {
		return endValue * (curTime /= duration) * curTime + startValue;
	}

	public static float QuadEaseInOut(float curTime, float startValue, float endValue, float duration) {
		if ((curTime /= duration/2) < 1) {
			return endValue/2 * curTime * curTime + startValue;
		}
		
		// After --curTime, the bracket equals (x - 1) * (x - 3) - 1 in the scaled progress x. At x
		// = 2 that is -2, so the result reaches exactly startValue + endValue.
		return -endValue/2 * ((--curTime) * (curTime-2) - 1) + startValue;
	}
	
	/// <summary>
	/// At curTime = duration / 4, QuadEaseOut runs at progress 0.5 on half the change and gives
	/// startValue + 0.375 * endValue.
	/// </summary>
	public static float QuadEaseOutIn(float curTime, float startValue, float endValue, float duration) {
		if (curTime < duration/2) {
			return QuadEaseOut (curTime*2, startValue, endValue/2, duration);
		}
		
		return QuadEaseIn ((curTime*2)-duration, startValue + endValue/2, endValue/2, duration);
	}

	public static float SineEaseOut(float curTime, float startValue, float endValue, float duration) {
		// Uses a quarter sine wave: at curTime equal to duration the angle is π/2, and the result
		// is startValue + endValue.
		return endValue * Mathf.Sin(curTime / duration * (Mathf.PI/2)) + startValue;
	}
	
	public static float SineEaseIn(float curTime, float startValue, float endValue, float duration) {
		// -cos + 1 goes from 0 at the start to 1 at the end, so endValue is added once to lift the
		// curve onto startValue.
		return -endValue * Mathf.Cos(curTime / duration * (Mathf.PI/2)) + endValue + startValue;
	}

	public static float SineEaseInOut(float curTime, float startValue, float endValue, float duration) {
		// The first branch reaches half the change at the midpoint, where sin(π/2) = 1. After
		// --curTime, the second branch goes from -(1 - 2) to -(0 - 2), which is endValue / 2 up to
		// endValue.
		if ((curTime/=duration/2) < 1) {
			return endValue/2 * Mathf.Sin(Mathf.PI * curTime/2) + startValue;
		}
		
		return -endValue/2 * (Mathf.Cos(Mathf.PI * --curTime/2) - 2) + startValue;
	}
	
	public static float SineEaseOutIn(float curTime, float startValue, float endValue, float duration) {
		if (curTime < duration/2) {
			return SineEaseOut (curTime*2, startValue, endValue/2, duration);
		}
		
		// From the midpoint on, the sine In curve covers the second half of the change, starting
		// at startValue + endValue / 2.
		return SineEaseIn ((curTime*2)-duration, startValue + endValue/2, endValue/2, duration);
	}

	public static float CubicEaseOut(float curTime, float startValue, float endValue, float duration) {
		// x = curTime / duration - 1 runs from -1 to 0, so x³ + 1 rises from 0 to 1, fastest at
		// the start.
		return endValue * ((curTime=curTime / duration - 1) * curTime * curTime + 1) + startValue;
	}
	
	public static float CubicEaseIn(float curTime, float startValue, float endValue, float duration) {
		return endValue * (curTime/=duration) * curTime * curTime + startValue;
	}

	public static float CubicEaseInOut(float curTime, float startValue, float endValue, float duration) {
		if ((curTime/=duration/2) < 1) {
			return endValue/2 * curTime * curTime * curTime + startValue;
		}

		// Subtracting 2 makes (x - 2)³ + 2 run from 1 to 2 as scaled progress goes from 1 to 2,
		// and the result is halved into the second half of the change.
		return endValue/2 * ((curTime-=2) * curTime * curTime + 2) + startValue;
	}
	
	public static float CubicEaseOutIn(float curTime, float startValue, float endValue, float duration) {
		if (curTime < duration/2) {
			return CubicEaseOut (curTime*2, startValue, endValue/2, duration);
		}
		
		return CubicEaseIn ((curTime*2)-duration, startValue + endValue/2, endValue/2, duration);
	}

	public static float QuartEaseOut(float curTime, float startValue, float endValue, float duration) {
		// With x from -1 to 0, the result -(x⁴ - 1) = 1 - x⁴ rises from 0 to 1.
		return -endValue * ((curTime=curTime / duration - 1) * curTime * curTime * curTime - 1) + startValue;
	}
	
	public static float QuartEaseIn(float curTime, float startValue, float endValue, float duration) {
		return endValue * (curTime /= duration) * curTime * curTime * curTime + startValue;
	}

	public static float QuartEaseInOut(float curTime, float startValue, float endValue, float duration) {
		if ((curTime /= duration/2) < 1) {
			return endValue/2 * curTime * curTime * curTime * curTime + startValue;
		}
		// As scaled progress goes from 1 to 2, -((x - 2)⁴ - 2) runs from 1 to 2, which covers the
		// second half of the change.
		return -endValue/2 * ((curTime-=2) * curTime * curTime * curTime - 2) + startValue;
	}
	
	public static float QuartEaseOutIn(float curTime, float startValue, float endValue, float duration) {
		if (curTime < duration/2) {
			return QuartEaseOut (curTime*2, startValue, endValue/2, duration);
		}
		
		return QuartEaseIn ((curTime*2)-duration, startValue + endValue/2, endValue/2, duration);
	}

	public static float QuintEaseOut(float curTime, float startValue, float endValue, float duration) {
		// With x from -1 to 0, x⁵ + 1 rises from 0 to 1; the odd power keeps the sign, so no
		// negation is needed, unlike Quart.
		return endValue * ((curTime=curTime / duration - 1) * curTime * curTime * curTime * curTime + 1) + startValue;
	}
	
	public static float QuintEaseIn(float curTime, float startValue, float endValue, float duration) {
		return endValue * (curTime /= duration) * curTime * curTime * curTime * curTime + startValue;
	}

	public static float QuintEaseInOut(float curTime, float startValue, float endValue, float duration) {
		if ((curTime /= duration/2) < 1) {
			return endValue/2 * curTime * curTime * curTime * curTime * curTime + startValue;
		}
		// (x - 2)⁵ + 2 runs from 1 to 2 over the second half of the scaled progress.
		return endValue/2 * ((curTime-=2) * curTime * curTime * curTime * curTime + 2) + startValue;
	}
	
	public static float QuintEaseOutIn(float curTime, float startValue, float endValue, float duration) {
		if (curTime < duration/2) {
			return QuintEaseOut (curTime*2, startValue, endValue/2, duration);
		}
		
		return QuintEaseIn ((curTime*2)-duration, startValue + endValue/2, endValue/2, duration);
	}

	public static float ElasticEaseOut(float curTime, float startValue, float endValue, float duration) {
		// The end is a special case because the decaying factor 2^(-10x) never reaches zero.
		if ((curTime /= duration) == 1) {
			return startValue + endValue;
		}
		
		// p is the oscillation period, 0.3 of duration. s = p / 4 shifts the sine by a quarter
		// period, so at curTime 0 the sine is -1 and the result is exactly startValue.
		float p = duration * 0.3f;
		float s = p / 4;
		// curTime now holds progress, so curTime * duration turns it back into time for the sine.
		return (endValue * Mathf.Pow(2, -10 * curTime) * Mathf.Sin( (curTime * duration - s) * (2 * Mathf.PI) / p ) + endValue + startValue);
	}
	
	public static float ElasticEaseIn(float curTime, float startValue, float endValue, float duration) {
		if ((curTime /= duration) == 1) {
			return startValue + endValue;
		}

		float p = duration * 0.3f;
		float s = p / 4;
		// Progress is shifted by -1 first, so the growing factor 2^(10 * (x - 1)) reaches 1 only
		// at the end. The exact end is returned before this, at progress 1.
		return -(endValue * Mathf.Pow(2, 10 * (curTime -= 1)) * Mathf.Sin( (curTime * duration - s) * (2 * Mathf.PI) / p ) ) + startValue;
	}

	public static float ElasticEaseInOut(float curTime, float startValue, float endValue, float duration) {
		// Progress is scaled to 0 to 2, and 2 marks the end, which returns the exact end value.
		// The period is widened to 0.45 of duration.
		if ((curTime /= duration / 2) == 2) {
			return startValue + endValue;
		}
		
		float p = duration * (0.3f * 1.5f);
		float s = p / 4;
		// The first half is a growing oscillation scaled by -0.5. The second half is a decaying
		// one scaled by 0.5 and lifted by the full change. In both, curTime -= 1 moves progress to
		// -1 to 0 or to 0 to 1.
		if (curTime < 1) {
			return -0.5f * (endValue * Mathf.Pow(2, 10 * (curTime -= 1)) * Mathf.Sin( (curTime * duration - s) * (2 * Mathf.PI) / p )) + startValue;
		}
		return endValue * Mathf.Pow(2, -10 * (curTime -= 1)) * Mathf.Sin( (curTime * duration - s) * (2 * Mathf.PI) / p ) * 0.5f + endValue + startValue;
	}
	
	public static float ElasticEaseOutIn(float curTime, float startValue, float endValue, float duration) {
		// Halves the change for each half of the time: first the decaying Out oscillation, then
		// the growing In oscillation from the midpoint.
		if (curTime < duration/2) {
			return ElasticEaseOut (curTime*2, startValue, endValue/2, duration);
		}
		
		return ElasticEaseIn ((curTime*2)-duration, startValue + endValue/2, endValue/2, duration);
	}

	public static float BounceEaseOut(float curTime, float startValue, float endValue, float duration) {
		// Progress is split into four arcs at 1/2.75, 2/2.75 and 2.5/2.75. Each later arc
		// subtracts its centre and adds a base of 0.75, 0.9375 or 0.984375, so each dip is
		// shallower. The first arc hits the full change at its boundary, since 7.5625 * (1/2.75)²
		// = 1.
		if ((curTime /= duration) < (1 / 2.75f)) {
			return endValue * (7.5625f * curTime * curTime) + startValue;
		} else if (curTime < (2 / 2.75f)) {
			return endValue * (7.5625f * (curTime -= (1.5f / 2.75f)) * curTime + 0.75f) + startValue;
		} else if (curTime < (2.5f / 2.75f)) {
			return endValue * (7.5625f * (curTime -= (2.25f / 2.75f)) * curTime + 0.9375f) + startValue;
		} 
		
		return endValue * (7.5625f * (curTime -= (2.625f / 2.75f)) * curTime + 0.984375f) + startValue;
	}
	
	public static float BounceEaseIn(float curTime, float startValue, float endValue, float duration) {
		// Mirrors BounceEaseOut in both time and value: it runs backwards from duration - curTime
		// and is subtracted from endValue, so the bounces come first.
		return endValue - BounceEaseOut(duration-curTime, 0, endValue, duration) + startValue;
	}

	public static float BounceEaseInOut(float curTime, float startValue, float endValue, float duration) {
		// Passes 0 as startValue and halves the result itself instead of passing endValue / 2. The
		// second half adds endValue * 0.5, so it carries on from the midpoint.
		if (curTime < duration/2) {
			return BounceEaseIn (curTime*2, 0, endValue, duration) * 0.5f + startValue;
		} 
		
		return BounceEaseOut (curTime*2-duration, 0, endValue, duration) * 0.5f + endValue*0.5f + startValue;
	}
	
	public static float BounceEaseOutIn(float curTime, float startValue, float endValue, float duration) {
		// Bounces out over the first half of the change, then bounces in from the midpoint over
		// the second half.
		if (curTime < duration/2) {
			return BounceEaseOut (curTime*2, startValue, endValue/2, duration);
		}
		return BounceEaseIn ((curTime*2)-duration, startValue + endValue/2, endValue/2, duration);
	}

	public static float BackEaseOut(float curTime, float startValue ,float endValue, float duration) {
		// At the end, x = curTime / duration - 1 is 0, so the bracket is 1 and the result is
		// exactly startValue + endValue. Before that the curve overshoots past the end by an
		// amount that grows with 1.70158.
		return endValue * ((curTime = curTime / duration - 1) * curTime * ((1.70158f + 1) * curTime + 1.70158f) + 1) + startValue;
	}
	
	public static float BackEaseIn(float curTime, float startValue, float endValue ,float duration) {
		// Dips below startValue first, because the negative 1.70158 term dominates while progress
		// is small. For example, x = 0.2 gives 0.04 * (0.540 - 1.702), about -0.046 of the change.
		return endValue * (curTime /= duration) * curTime * ((1.70158f + 1) * curTime - 1.70158f) + startValue;;
	}

	public static float BackEaseInOut(float curTime, float startValue, float endValue, float duration) {
		// s is multiplied by 1.525 inside the expression, so each branch uses 1.70158 * 1.525,
		// about 2.595. The multiply runs only once per call because both branches return.
		float s = 1.70158f;
		if ((curTime /= duration / 2) < 1) {
			return endValue / 2 * (curTime * curTime * (((s *= (1.525f)) + 1) * curTime - s)) + startValue;
		}
		return endValue / 2 * ((curTime -= 2) * curTime * (((s *= (1.525f)) + 1) * curTime + s) + 2) + startValue;
	}
	
	public static float BackEaseOutIn(float curTime, float startValue, float endValue, float duration) {
		// Overshoots past the midpoint on the way out, then dips back below the midpoint before
		// the In half runs on to the end.
		if (curTime < duration/2) {
			return BackEaseOut (curTime*2, startValue, endValue/2, duration);
		}
		return BackEaseIn ((curTime*2)-duration, startValue + endValue/2, endValue/2, duration);
	}

    #endregion
}
