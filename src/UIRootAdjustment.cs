/*
 * Each frame sets the UIRoot's manual height: targetHeight in landscape, and targetHeight scaled
 * up by the aspect ratio otherwise.
 */
using UnityEngine;

[RequireComponent(typeof(UIRoot))]
public class UIRootAdjustment : MonoBehaviour
{
    UIRoot mRoot;
    public int targetHeight = 720;

    void Awake() 
    { 
        mRoot = GetComponent<UIRoot>(); 
    }

    void Update()
    {
        if (Screen.width > Screen.height) {
            mRoot.manualHeight = targetHeight;
        } else {
            // For example, a 1080x1920 portrait screen gives 720 × 1920 / 1080 = 1280.
            mRoot.manualHeight = Mathf.RoundToInt(targetHeight * ((float)Screen.height / Screen.width));
        }
    }
}
