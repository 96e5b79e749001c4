/*
 * Checks the dispatch rules of GameEventCollection using two local event types. Raise reaches only
 * listeners of the exact runtime type, not those of a base type, and a raise made while IsLocked
 * is dropped and never delivered later. Adding one delegate twice still gives one call.
 */
using System.Collections.Generic;
using Xunit;

[Collection("Engine")]
public class GameEventTests
{
	class Hit : GameEvent
	{
	}

	class HardHit : Hit
	{
	}

	[Fact]
	public void RaiseReachesOnlyListenersOfTheExactTypeAndNothingWhileLocked()
	{
		var events = new GameEventCollection();
		var got = new List<string>();
		GameEventCollection.EventDelegate<HardHit> onHardHit = e => got.Add("hard");
		events.AddListener<Hit>(e => got.Add("hit"));
		events.AddListener(onHardHit);
		// Added twice on purpose; the first Raise still yields a single "hard".
		events.AddListener(onHardHit);

		events.Raise(new HardHit());
		Assert.Equal(new[] { "hard" }, got);

		events.IsLocked = true;
		events.Raise(new Hit());
		Assert.Equal(new[] { "hard" }, got);

		events.IsLocked = false;
		events.RemoveListener(onHardHit);
		events.Raise(new HardHit());
		events.Raise(new Hit());
		Assert.Equal(new[] { "hard", "hit" }, got);
	}

	[Fact]
	public void TwoListenersOfOneTypeAreBothReachedAndRemovedApart()
	{
		var events = new GameEventCollection();
		var got = new List<string>();
		GameEventCollection.EventDelegate<Hit> first = e => got.Add("first");
		GameEventCollection.EventDelegate<Hit> second = e => got.Add("second");
		events.AddListener(first);
		events.AddListener(second);

		events.Raise(new Hit());
		events.RemoveListener(first);
		events.Raise(new Hit());
		// Removing first leaves second in place, so the second raise reaches only it.
		Assert.Equal(new[] { "first", "second", "second" }, got);
	}
}
