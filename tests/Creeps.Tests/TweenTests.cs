using System.Collections.Generic;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class TweenTests
{
	/// <summary>
	/// Tweens step by DravonexTime's rolling average of frame time, so it gets a second of frames
	/// first, as in a running game.
	/// </summary>
	public TweenTests()
	{
		EngineHost.Reset();
		Assert.NotNull(Singleton<DravonexTime>.Instance);
		EngineHost.Run(1f);
	}

	public class Receiver : MonoBehaviour
	{
		public List<string> Got = new List<string>();

		void Done(string what)
		{
			Got.Add(what);
		}
	}

	[Fact]
	public void SpriteAnimationStepsThroughTheFramesOfItsSampleGrid()
	{
		var animation = new GameObject("animation").AddComponent<DravonexSpriteAnimation>();
		animation.XSamplesCount = 2;
		animation.YSamplesCount = 2;
		EngineHost.Frame();
		Assert.Equal(new Rect(0.5f, 0.5f, 0.5f, 0.5f), animation.GetComponent<UITexture>().uvRect);
	}

	[Fact]
	public void MoveReachesItsTargetThenCallsBackByMessage()
	{
		var go = new GameObject("mover");
		var receiver = go.AddComponent<Receiver>();
		TweenObject tween = Singleton<TweenPerformer>.Instance.MoveTo(go, new Vector3(10, -4, 0), 0.5f, EaseType.QuadInOut,
			TweenContext.GlobalPoint, new Callback(go, "Done", "moved"));

		EngineHost.Run(0.25f);
		Assert.False(tween.IsComplete());
		Assert.Empty(receiver.Got);

		EngineHost.Run(0.5f);
		Assert.True(tween.IsComplete());
		Assert.Equal(10f, go.transform.position.x, 3);
		Assert.Equal(-4f, go.transform.position.y, 3);
		Assert.Equal(new[] { "moved" }, receiver.Got);
	}

	[Fact]
	public void MoveToALocalPointLandsThereUnderAScaledParent()
	{
		var parent = new GameObject("parent");
		parent.transform.position = new Vector3(1, 0, 0);
		parent.transform.localScale = new Vector3(2, 2, 2);
		var go = new GameObject("child");
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		var item = new TweenMoveToScenarioItem(go, new Vector3(3, 1, 0), 0.3f, EaseType.Linear, TweenContext.LocalPoint);

		item.Play();
		EngineHost.Run(0.5f);

		Assert.True(item.IsComplete());
		Assert.Equal(3f, go.transform.localPosition.x, 3);
		Assert.Equal(1f, go.transform.localPosition.y, 3);
		Assert.Equal(7f, go.transform.position.x, 3);
	}
}
