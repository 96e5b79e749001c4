/*
 * Animates the game over score counting up from 1 to the final score, then shows whether a new
 * best was set. ChangeScore resets the labels. UpdateScore starts the count coroutine and keeps a
 * reference to it so Stop can cancel it. The pace and sound of each step come from
 * SocreIncrements, an ordered list of stages; each stage takes effect once the count reaches its
 * From value.
 */
using System.Collections;
using System.Collections.Generic;
using Dravonex;
using Assets.Scripts.CommonUI.Buttons;
using UnityEngine;

[System.Serializable]
public class ScoreIncrementContext
{
    /// <summary>
    /// From is the count at which this stage replaces the previous one, and Amount is how many
    /// counts pass between label updates.
    /// </summary>
    public int From = 1;
    public int Amount = 1;
    public float WaitTime = 0.4f;
    public SoundType SoundType = SoundType.ScoresFinal;
}

public class ScoreController : MonoBehaviour
{
    public SoundType MaxScoreNotReached;
    public SoundType MaxScoreReached;

    public UILabel MaxScoreLabel;
    public UILabel ScoreLabel;
    public StandardButtonWidget ButtonWidget;

    public float WaitTime;
    /// <summary>
    /// Needs at least one entry, ordered by ascending From, because the coroutine reads the first
    /// two entries in sequence.
    /// </summary>
    public List<ScoreIncrementContext> SocreIncrements;
    // Coroutine that create score movement animation
    private IEnumerator moveToMaxScore;

    /// <summary>
    /// Init values
    /// </summary>
    /// <param name="maxScore"></param>
    public void ChangeScore(long maxScore)
    {
        MaxScoreLabel.text = maxScore.ToString();
        ScoreLabel.text = 0.ToString();
    }

    /// <summary>
    /// Coroutine that create score movement animation
    /// </summary>
    /// <param name="score"></param>
    /// <param name="lastMaxScore"></param>
    public void UpdateScore(long score, long lastMaxScore)
    {
        StartCoroutine(moveToMaxScore = moveToMaxScoreCoroutine(score, lastMaxScore));
    }

    public void Stop()
    {
        if(moveToMaxScore != null)
            StopCoroutine(moveToMaxScore);
    }

    /// <summary>
    /// Pre load font that we need
    /// </summary>
    public void LoadFont()
    {
        if(ScoreLabel.trueTypeFont == null)
        {
            Debug.LogError("ScoreLabel.trueTypeFont == null");
            return;
        }

        // Preloads these glyphs at the label's size and style, so later label updates can draw
        // them without requesting them first.
        ScoreLabel.trueTypeFont.RequestCharactersInTexture("abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789", ScoreLabel.fontSize, ScoreLabel.fontStyle);
    }


    /// <summary>
    /// Move to max score sequence
    /// </summary>
    /// <param name="score"></param>
    /// <param name="lastMaxScore"></param>
    /// <returns></returns>
    private IEnumerator moveToMaxScoreCoroutine(long score, long lastMaxScore)
    {
        yield return new WaitForSeconds(WaitTime);

        IEnumerator<ScoreIncrementContext> enumerator = SocreIncrements.GetEnumerator();

        // With a single entry, the second MoveNext fails and Current is null, so next stays null
        // and no stage switch happens.
        enumerator.MoveNext();
        ScoreIncrementContext current = enumerator.Current;
        enumerator.MoveNext();
        ScoreIncrementContext next = enumerator.Current;

        long curScore = 1;
        long tempCounter = 0;
        // A score below 1 skips the loop entirely, leaving the label at 0.
        while(curScore <= score)
        {
            ++tempCounter;
            // Updates only every Amount counts, or on the final value. Example: with Amount 3 and
            // score 10, the label shows 3, 6, 9 and finally 10.
            if (!(current.Amount > tempCounter) || !(curScore < score))
            {
                tempCounter = 0;
                ScoreLabel.text = curScore.ToString();
                SoundHelper.PlaySound(UIAudioPlayer.Instance, current.SoundType);

                // Switches stage once the displayed count reaches the next stage's From, then
                // advances the lookahead.
                if (next != null && curScore >= next.From)
                {
                    current = next;
                    enumerator.MoveNext();
                    next = enumerator.Current;
                }

                // No wait follows the final value, so the best-score check comes straight after
                // it.
                if (curScore < score)
                    yield return new WaitForSeconds(current.WaitTime);
            }

            ++curScore;
        }

        // Compares against the best score stored on Game's player, which must already have been
        // raised, for example by TryUpdateMaxScore, before this animation ends.
        if (lastMaxScore < Singleton<Game>.Instance.Player.MaxScore)
        {
            this.ExecuteOperations(ButtonWidget.AnimatePress());
            yield return new WaitForSeconds(0.4f);
            MaxScoreLabel.text = Singleton<Game>.Instance.Player.MaxScore.ToString();
            SoundHelper.PlaySound(UIAudioPlayer.Instance, MaxScoreReached);
            moveToMaxScore = null;
        }
        else
        {
            SoundHelper.PlaySound(UIAudioPlayer.Instance, MaxScoreNotReached);
        }
    }
}
