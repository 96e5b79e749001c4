/*
 * Exercises single tween and animation components: a sprite sheet's uv step, moves to world and
 * local points ending in a message callback, colour and size tweens over a mixed list, and how a
 * fade leaves particle alpha. xUnit builds a new instance for each test, so the constructor's
 * reset and one second of frames come before every test.
 */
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

	/// <summary>
	/// Records the argument of each Done message. Done is private and is reached by name through
	/// Callback.
	/// </summary>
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
		// A 2 by 2 grid makes each frame half the texture in each direction, so the uvRect is 0.5
		// wide and high; after one frame it sits at (0.5, 0.5).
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

		// Halfway through the 0.5-second move, the tween is not complete and no callback has run.
		// After 0.75 seconds in all, both have happened and the object is at (10, -4).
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
		// Target (3, 1) is a local point. Under a parent at x 1 scaled by 2, the world x becomes 1
		// + 2 × 3 = 7.
		var item = new TweenMoveToScenarioItem(go, new Vector3(3, 1, 0), 0.3f, EaseType.Linear, TweenContext.LocalPoint);

		item.Play();
		EngineHost.Run(0.5f);

		Assert.True(item.IsComplete());
		Assert.Equal(3f, go.transform.localPosition.x, 3);
		Assert.Equal(1f, go.transform.localPosition.y, 3);
		Assert.Equal(7f, go.transform.position.x, 3);
	}

	[Fact]
	public void ColourAndSizeTweensPassOverAnObjectWithoutAWidget()
	{
		var plain = new GameObject("plain");
		var widget = new GameObject("widget").AddComponent<UIWidget>();
		widget.width = 10;
		var objects = new List<GameObject> { plain, widget.gameObject };

		// plain has no UIWidget. Both tweens must pass over it and still turn the widget red and
		// resize it to 40 by 20.
		Singleton<TweenPerformer>.Instance.ColorTo(objects, Color.red, 0.2f, EaseType.Linear, null);
		Singleton<TweenPerformer>.Instance.SizeTo(objects, new Vector2(40, 20), 0.2f, EaseType.Linear);
		EngineHost.Run(0.5f);

		Assert.Equal(1f, widget.color.r, 3);
		Assert.Equal(0f, widget.color.g, 3);
		Assert.Equal(40, widget.width);
		Assert.Equal(20, widget.height);
	}

	[Fact]
	public void ParticlesKeepTheAlphaAFadeLeftThem()
	{
		var go = new GameObject("sparks");
		var particles = go.AddComponent<ParticleSystem>();
		// Starts at alpha 200 of 255. A fade to 0.5 brings it to about 100, and the range allows
		// 90 to 100.
		particles.SetParticles(new[] { new ParticleSystem.Particle { color = new Color32(255, 255, 255, 200) } }, 1);
		go.AddComponent<ParticleAlpha>();

		Singleton<TweenPerformer>.Instance.Fade(go, 0.5f, 0.2f);
		EngineHost.Run(0.4f);
		var faded = new ParticleSystem.Particle[1];
		particles.GetParticles(faded);
		Assert.InRange(faded[0].color.a, 90, 100);

		// Half a second later the alpha is unchanged, so ParticleAlpha keeps the faded value
		// instead of returning to 200.
		EngineHost.Run(0.5f);
		var later = new ParticleSystem.Particle[1];
		particles.GetParticles(later);
		Assert.Equal(faded[0].color.a, later[0].color.a);
	}
}
