/*
 * Checks the framework core with small probe types: Singleton creation and Init, SyncCode waiting
 * on several operations, SyncScenario step order and interruption, the slot pool, and status
 * callbacks. Each test starts from EngineHost.Reset and moves simulated time forward with Run or
 * Frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Dravonex;
using UnityEngine;
using Xunit;

[Collection("Engine")]
public class CoreFrameworkTests
{
	public CoreFrameworkTests()
	{
		EngineHost.Reset();
	}

	/// <summary>
	/// Stores the root that Init receives and counts the calls, so the test can check for one Init
	/// with the singleton's own object.
	/// </summary>
	public class ProbeSingleton : Singleton<ProbeSingleton>
	{
		public GameObject Root;
		public int Inits;

		protected override void Init(GameObject root)
		{
			Root = root;
			Inits++;
		}
	}

	public class ProbeSlot : MonoBehaviour
	{
	}

	/// <summary>
	/// An initial size of 2 makes the third TakeSlot find the pool empty.
	/// </summary>
	public class ProbePool : DravonexPullController<ProbeSlot>
	{
		public override int GetInitialPullSize()
		{
			return 2;
		}
	}

	/// <summary>
	/// Status is private and reached only by name through Callback, so a rename breaks the test
	/// silently.
	/// </summary>
	public class StatusReceiver : MonoBehaviour
	{
		public List<ConnectionStatus> Got = new List<ConnectionStatus>();

		void Status(ConnectionStatus status)
		{
			Got.Add(status);
		}
	}

	/// <summary>
	/// The entry is evaluated when the coroutine runs, not when it is built, so the logged scale is
	/// the one at that step.
	/// </summary>
	static IEnumerator note(List<string> log, Func<string> entry)
	{
		log.Add(entry());
		yield break;
	}

	static IEnumerator then(Coroutine wait, Action action)
	{
		yield return wait;
		action();
	}

	[Fact]
	public void SingletonIsMadeOnceAndSentInitWithItsOwnObject()
	{
		ProbeSingleton probe = Singleton<ProbeSingleton>.Instance;

		Assert.Same(probe, Singleton<ProbeSingleton>.Instance);
		Assert.Equal(1, probe.Inits);
		Assert.Same(probe.gameObject, probe.Root);
	}

	[Fact]
	public void ExecuteOperationsWaitsUntilEveryOperationIsComplete()
	{
		var shortWait = new TimeWaiter(0.5f);
		var longWait = new TimeWaiter(1f);
		shortWait.Continue();
		longWait.Continue();
		bool done = false;
		SyncCode host = Singleton<SyncCode>.Instance;
		// The null in the middle is accepted. The waits end at 0.5 s and 1 s, so at 0.75 s only
		// the short one is done, and by 1.25 s both are.
		host.StartCoroutine(then(host.ExecuteOperations(shortWait, null, longWait), () => done = true));

		EngineHost.Run(0.75f);
		Assert.True(shortWait.IsComplete());
		Assert.False(done);

		EngineHost.Run(0.5f);
		Assert.True(done);
	}

	[Fact]
	public void ScenarioPlaysEachItemAfterThePreviousOneCompletes()
	{
		Assert.NotNull(Singleton<DravonexTime>.Instance);
		EngineHost.Run(1f);
		var go = new GameObject("target");
		var log = new List<string>();
		var ends = new List<bool>();
		// Trace: the 0.5 s tween ends by 0.6 s and logs a scale of 2.00; the 0.5 s wait then ends
		// before 1.2 s. The end callback fires once with force false.
		var scenario = new SyncScenario(new List<ISyncScenarioItem>
		{
			new TweenScaleToScenarioItem(go, new Vector3(2, 2, 2), 0.5f, EaseType.Linear),
			new CoroutineScenarioItem(note(log, () => go.transform.localScale.x.ToString("0.00"))),
			new TimeWaiterScenarioItem(0.5f),
			new CoroutineScenarioItem(note(log, () => "waited")),
		}, (s, force) => ends.Add(force));

		scenario.Play();
		Assert.Empty(log);
		Assert.False(scenario.IsComplete());

		EngineHost.Run(0.6f);
		Assert.Equal(new[] { "2.00" }, log);
		Assert.False(scenario.IsComplete());

		EngineHost.Run(0.6f);
		Assert.Equal(new[] { "2.00", "waited" }, log);
		Assert.True(scenario.IsComplete());
		Assert.Equal(new[] { false }, ends);
	}

	[Fact]
	public void InterruptLetsARefusingStepFinishThenPlaysNothingMore()
	{
		var log = new List<string>();
		var ends = new List<bool>();
		// With false as its second argument, this wait is not cut short: after Interrupt it
		// finishes within 1 s. The next step is then skipped and the end callback gets true.
		var scenario = new SyncScenario(new List<ISyncScenarioItem>
		{
			new TimeWaiterScenarioItem(0.5f, false),
			new CoroutineScenarioItem(note(log, () => "next")),
		}, (s, force) => ends.Add(force));

		scenario.Play();
		scenario.Interrupt();
		Assert.False(scenario.IsComplete());

		EngineHost.Run(1f);
		Assert.True(scenario.IsComplete());
		Assert.Empty(log);
		Assert.Equal(new[] { true }, ends);
	}

	[Fact]
	public void InterruptStopsAnInterruptibleStepAtOnce()
	{
		var log = new List<string>();
		var ends = new List<bool>();
		var scenario = new SyncScenario(new List<ISyncScenarioItem>
		{
			new TimeWaiterScenarioItem(0.5f),
			new CoroutineScenarioItem(note(log, () => "next")),
		}, (s, force) => ends.Add(force));

		// Here Interrupt completes the scenario at once and the next step never runs.
		scenario.Play();
		scenario.Interrupt();
		Assert.True(scenario.IsComplete());
		Assert.Equal(new[] { true }, ends);

		EngineHost.Run(1f);
		Assert.Empty(log);
	}

	[Fact]
	public void PoolWithEverySlotTakenGivesNoSlotAndStaysUsable()
	{
		var prefab = new GameObject("slot");
		prefab.AddComponent<ProbeSlot>();
		var pool = new GameObject("pool").AddComponent<ProbePool>();
		pool.SlotPrefab = prefab;
		pool.SlotsContainer = pool.gameObject;
		// Both slots are taken, so a third take gives null and GetPullSize reads 0. A released
		// slot is the next one handed out.
		pool.Init(pool.GetInitialPullSize());

		ProbeSlot first = pool.TakeSlot();
		pool.TakeSlot();
		Assert.Null(pool.TakeSlot());
		Assert.Equal(0, pool.GetPullSize());

		pool.ReleaseSlot(first);
		Assert.Same(first, pool.TakeSlot());
	}

	[Fact]
	public void ConnectionStatusCallbackAskedForByAnActionRunsAndLaterOnesToo()
	{
		var receiver = new GameObject("receiver").AddComponent<StatusReceiver>();
		InternetConnectionStatusProvider provider = InternetConnectionStatusProvider.Instance;

		// A callback registered inside the action passed to UpdateStatus runs once, and one
		// registered later runs at once as well.
		provider.UpdateStatus(this, () => provider.UpdateStatus(new Callback(receiver.gameObject, "Status")));
		Assert.Single(receiver.Got);

		provider.UpdateStatus(new Callback(receiver.gameObject, "Status"));
		Assert.Equal(2, receiver.Got.Count);
	}
}
