/*
 * Scrolls the background upward once every ScoreForChange passed creeps and steps a two-color
 * gradient through a shuffled palette. OnPassed counts passes and, when the background is not
 * paused and no tween is running, starts a linear MoveTo tween together with the movingBackground
 * coroutine. When that tween finishes, the coroutine moves the old Next color into Now, picks a
 * new Next, snaps the object back to startY and clears tween. Prepare resets position, palette
 * index and counter for a new round, and PauseMove pauses or resumes any running tween.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Dravonex;
using UnityEngine;
using Random = UnityEngine.Random;

public class BackgroundController : MonoBehaviour, IGateListener
{
    public List<Color> Colors;
    public int ScoreForChange;
    public float TimeToMoving;

    public UISprite Now;
    public UISprite Next;

    public MeshRenderer Gradient;

   
    private int deltaScore;

    private int currentColor;
    private TweenObject tween;

    private float startY;
    private float moveToY;

    private bool isPaused = true;

    void Awake()
    {
        startY = gameObject.transform.localPosition.y;
        // OnPassed adds moveToY to the current position as an offset, so one scroll travels startY
        // + 3850 units on y; with startY 0 that is 3850.
        moveToY = startY + 3850f;
    }

    public void OnPassed(Creep creep)
    {
        deltaScore++;
        if (deltaScore < ScoreForChange)
        {
            return;
        }

        // The counter is not reset while a scroll runs or the background is paused, so the first
        // pass after the tween ends or the pause lifts starts a scroll at once.
        if (tween != null || isPaused)
        {
            return;
        }

        deltaScore = 0;
        tween = Singleton<TweenPerformer>.Instance.MoveTo(gameObject,
            gameObject.transform.localPosition + new Vector3(0, moveToY, 0), TimeToMoving,
            EaseType.Linear, TweenContext.LocalPoint);

        SyncCode.Instance.StartCoroutine(movingBackground());
    }

    public void OnHit(Creep creep)
    {
    }

    public void Prepare()
    {
        if (tween != null)
        {
            tween.Stop();
            tween = null;
            var pos = gameObject.transform.localPosition;
            pos.y = startY;
            gameObject.transform.localPosition = pos;
        }

        // Setting the index to Colors.Count makes the first getNextColor call shuffle and return
        // element 0, and with two or more colors the second call returns element 1, so each round
        // starts from a fresh order.
        currentColor = Colors.Count;
        setColors(getNextColor(), getNextColor());
        deltaScore = 0;
    }

    public void PauseMove(bool state)
    {
        isPaused = state;
        if (tween != null)
        {
            if (state)
            {
                tween.Pause();
            }
            else
            {
                tween.Play();
            }
        }
    }

    private Color getNextColor()
    {
        currentColor ++;
        if (currentColor < Colors.Count)
        {
            return Colors[currentColor];
        }

        // On wraparound Colors.Shuffle() reorders the list and the index restarts at 0; with three
        // colors and currentColor 2, the next call shuffles and returns the new first color.
        Colors.Shuffle();
        currentColor = 0;
        return Colors[currentColor];
    }

    private IEnumerator movingBackground()
    {
        if (tween == null)
        {
            yield break;
        }

        yield return SyncCode.Instance.ExecuteOperations(new ISyncOperation[] { tween });
        // Prepare can stop the tween and set it to null while this coroutine waits, and then the
        // color shift and the position reset here are skipped.
        if (tween == null)
        {
            yield break;
        }

        // The color that was showing in Next carries over into Now before a new Next is drawn.
        setColors(Next.color, getNextColor());

        var pos = gameObject.transform.localPosition;
        pos.y = startY;
        gameObject.transform.localPosition = pos;
        tween = null;
    }

    private void setColors(Color from, Color to)
    {
        var mat = Gradient.material;
        Now.color = from;
        mat.SetColor("_ColorT", from);
        mat = Gradient.material;
        Next.color = to;
        mat.SetColor("_ColorB", to);
    }
}
