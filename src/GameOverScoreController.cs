/*
 * Scales this object once, at start, by current over base layout ratio.
 */
using UnityEngine;

public class GameOverScoreController : MonoBehaviour
{
    private void Start()
    {
        gameObject.transform.localScale = gameObject.transform.localScale*App.LayoutRatio/App.BaseLayoutRatio;
    }
}
