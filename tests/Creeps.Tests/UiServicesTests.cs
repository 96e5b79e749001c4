/*
 * Before each test the constructor resets the engine, registers the common prefabs, sets a 640 by
 * 960 base layout and runs a second of frames. It also adds listeners that write every popup
 * life-cycle event and interactive UI action to events. Popup prefabs are registered as builders
 * that assemble the panel, close button and, for Popup types, the frame parts by name.
 * DeclarePopups then loads them through a subscene, and PopupOf finds a popup from its panel.
 * BuildControls supplies a camera and two named controls for the blocking, hand cursor and label
 * tests.
 */
using System.Collections;
using System.Collections.Generic;
using CreepsExample;
using static CreepsExample.Scene;
using UnityEngine;
using Xunit;

// Popups, hints, UI blocking, the hand cursor and the scenario steps that drive them, on UI the tests build.
[Collection("Engine")]
public class UiServicesTests
{
	/// <summary>
	/// Filled in raise order by the constructor's listeners; tests compare it as one whole list.
	/// </summary>
	private readonly List<string> events = new List<string>();

	public UiServicesTests()
	{
		EngineHost.Reset();
		CommonPrefabs.Register();
		Singleton<App>.Instance.SetBaseLayout(new Vector2(640, 960));
		Assert.NotNull(Singleton<DravonexTime>.Instance);
		EngineHost.Run(1f);
		// Lines read event type then popup type, as "AFTER_SHOW Popups/Notice", or action type
		// then object id, as "CLICK Buy".
		GlobalEventManager.Instance.AddListener<PopupLifeCycleEvent>(e => events.Add(e.GetEventType() + " " + e.GetPopupType()));
		GlobalEventManager.Instance.AddListener<InteractiveUIActionEvent>(e => events.Add(e.GetActionType() + " " + e.GetObjectId()));
	}

	/// <summary>
	/// Sits beside the popup component and logs which hooks run and in what order, so a test can
	/// see the context arrive before the show hook.
	/// </summary>
	public class NoticePopup : PopupImplementation
	{
		public List<string> Calls = new List<string>();

		public override void UpdateData(object context)
		{
			Calls.Add("data " + context);
		}

		public override IEnumerator OnBeforeShow()
		{
			Calls.Add("before show");
			yield break;
		}

		public override IEnumerator OnBeforeClose()
		{
			Calls.Add("before close");
			yield break;
		}

		public override IEnumerator OnAfterClose()
		{
			Calls.Add("after close");
			yield break;
		}
	}

	/// <summary>
	/// updateData does nothing; the tests only check placement and the context the hint keeps.
	/// </summary>
	public class NoteHint : AbstractHint
	{
		protected override void updateData(object context)
		{
		}
	}

	/// <summary>
	/// Uses the GameObject's name as its ID, which is how BlockUI, the hand cursor and the label
	/// steps find Buy and Sell.
	/// </summary>
	public class Control : InteractiveUIObject
	{
		public override string GetID()
		{
			return name;
		}
	}

	public class Receiver : MonoBehaviour
	{
		public int Calls;

		void Done()
		{
			Calls++;
		}
	}

	static void RegisterPopup<T>(string path) where T : AbstractPopup
	{
		// The builder runs when the path is loaded. The panel is a child named Panel, and the
		// close button is a child of it with a BoxCollider.
		EngineHost.RegisterPrefab(path, () =>
		{
			var popup = new GameObject("Popup").AddComponent<T>();
			popup.gameObject.AddComponent<NoticePopup>();
			popup.PopupPanel = Obj<UIPanel>("Panel", popup.gameObject);
			popup.CloseButton = Obj<PopupCloseButton>("Close", popup.PopupPanel.gameObject);
			popup.CloseButton.gameObject.AddComponent<BoxCollider>();
			// Only Popup and types derived from it get a UIPanel on the root and the anchors,
			// background, fade and border parts; other AbstractPopup types are built without them.
			var framed = popup as Popup;
			if (framed != null)
			{
				framed.gameObject.AddComponent<UIPanel>();
				framed.AnchorsHolder = Obj("Anchors", popup.PopupPanel.gameObject);
				framed.Background = Obj<DravonexSprite>("Background", popup.PopupPanel.gameObject);
				framed.Fade = Obj<DravonexSprite>("Fade", popup.PopupPanel.gameObject);
				framed.TopBorderContainer = Obj("TopBorder", popup.PopupPanel.gameObject);
				framed.BottomBorderContainer = Obj("BottomBorder", popup.PopupPanel.gameObject);
			}
			return popup.gameObject;
		});
	}

	static void DeclarePopups(params string[] popupTypes)
	{
		var declarations = new List<PopupDeclaration>();
		foreach (var popupType in popupTypes)
		{
			declarations.Add(new PopupDeclaration(popupType));
		}
		// Popups are declared through a subscene named Shop with no panels or controllers. Loading
		// it again with fewer declarations drops the rest, as the depth test checks. Half a second
		// lets the load finish.
		var subscene = new Subscene { SubsceneName = "Shop", Objects = new List<UIPanel>(), Controllers = new List<GameObject>(), Popups = declarations };
		Singleton<SubsceneManager>.Instance.LoadSubscenes(new List<Subscene> { subscene });
		EngineHost.Run(0.5f);
	}

	static AbstractPopup PopupOf(string popupType)
	{
		// Looks the popup up from its panel, whose parent is the popup object the builder made.
		return PopupManager.Instance.GetPopupPanel(popupType).transform.parent.GetComponent<AbstractPopup>();
	}

	// A UI root with an orthographic camera holding two controls the tutorial addresses by name.
	static GameObject BuildControls()
	{
		GameObject root = null;
		// Buy sits at local x -100 and Sell at 100, both at y 50, each with an 80 by 40 collider,
		// a label and a Control. One frame after the build lets the new components run before use.
		EngineHost.Build(() =>
		{
			root = new GameObject("UI Root");
			root.AddComponent<UIRoot>();
			var camera = new GameObject("Camera").AddComponent<Camera>();
			camera.orthographic = true;
			camera.transform.parent = root.transform;
			foreach (var spot in new[] { new KeyValuePair<string, float>("Buy", -100), new KeyValuePair<string, float>("Sell", 100) })
			{
				var control = new GameObject(spot.Key);
				control.transform.parent = root.transform;
				control.transform.localPosition = new Vector3(spot.Value, 50, 0);
				control.AddComponent<BoxCollider>().size = new Vector3(80, 40, 1);
				control.AddComponent<UILabel>();
				control.AddComponent<Control>();
			}
		});
		EngineHost.Frame();
		return root;
	}

	[Fact]
	public void DeclaredPopupShowsMovesAndClosesByItsCloseButton()
	{
		RegisterPopup<Popup>("Popups/Notice");
		DeclarePopups("Popups/Notice");
		var popup = PopupOf("Popups/Notice");
		var panel = popup.PopupPanel.gameObject;
		Assert.False(panel.activeSelf);
		// The top border is checked by its first and last sprite names. The last sprite must be
		// 152 wider than the popup.
		var border = ((Popup)popup).TopBorderContainer.GetComponentsInChildren<UISprite>(true);
		Assert.Equal("PrimaryHorBorderOrnamentElement", border[0].spriteName);
		Assert.Equal("DecorLight", border[^1].spriteName);
		Assert.Equal((int)((Popup)popup).GetWidth() + 152, border[^1].width);

		// The context "sale" arrives as "data sale", and it is logged before the show hook.
		PopupManager.Instance.ShowPopup("Popups/Notice", "sale");
		EngineHost.Run(0.2f);
		Assert.True(panel.activeSelf);
		Assert.True(PopupManager.Instance.IsPopupActive("Popups/Notice"));
		Assert.Equal(new[] { "data sale", "before show" }, popup.GetComponent<NoticePopup>().Calls);
		Assert.Equal(new[] { "AFTER_SHOW Popups/Notice" }, events);

		// The panel tweens to its new place: after 0.1 seconds it is still right of -120, and
		// after 0.3 seconds in all it rests at (-120, 60).
		PopupManager.Instance.MovePopups(new Vector2(-120, 60), new Vector2(600, 600), "Popups/Notice");
		EngineHost.Run(0.1f);
		Assert.True(panel.transform.localPosition.x > -120f);
		EngineHost.Run(0.2f);
		Assert.Equal(-120f, panel.transform.localPosition.x, 3);
		Assert.Equal(60f, panel.transform.localPosition.y, 3);

		// The requirement stays incomplete while the popup is open and completes once it closes.
		var waitForClose = new PopupCloseRequirementScenarioItem("Popups/Notice");
		waitForClose.Play();
		Assert.False(waitForClose.IsComplete());

		// Clicks the close button by message. The hooks then run in order: before close, then
		// after close.
		popup.CloseButton.gameObject.SendMessage("OnClick");
		EngineHost.Run(0.2f);
		Assert.False(panel.activeSelf);
		Assert.False(PopupManager.Instance.IsPopupActive("Popups/Notice"));
		Assert.True(waitForClose.IsComplete());
		Assert.Equal(new[] { "data sale", "before show", "before close", "after close" }, popup.GetComponent<NoticePopup>().Calls);
		Assert.Equal(new[] { "AFTER_SHOW Popups/Notice", "AFTER_CLOSE Popups/Notice" }, events);
	}

	[Fact]
	public void LaterPopupsLieDeeperAndOnlyDeclaredOnesStayLoaded()
	{
		RegisterPopup<WidePopup>("Popups/Notice");
		RegisterPopup<WidePopup>("Popups/Gift");
		DeclarePopups("Popups/Notice", "Popups/Gift");

		// Gift is shown first, so Notice, shown later, must get the greater panel depth.
		PopupManager.Instance.ShowPopup("Popups/Gift", null);
		PopupManager.Instance.ShowPopup("Popups/Notice", null);
		EngineHost.Run(0.2f);
		Assert.True(PopupManager.Instance.GetPopupPanel("Popups/Notice").depth > PopupManager.Instance.GetPopupPanel("Popups/Gift").depth);

		var gift = PopupOf("Popups/Gift");
		// Declaring Notice alone destroys Gift, which Unity's == reports as null, and leaves
		// Notice closed.
		DeclarePopups("Popups/Notice");
		Assert.True(gift == null);
		Assert.False(PopupManager.Instance.IsPopupActive("Popups/Notice"));

		// A popup no longer declared cannot be shown.
		PopupManager.Instance.ShowPopup("Popups/Gift", null);
		EngineHost.Run(0.2f);
		Assert.False(PopupManager.Instance.IsPopupActive("Popups/Gift"));
	}

	[Fact]
	public void HintShowsAtItsAnchorInsideTheScreenAndHides()
	{
		EngineHost.RegisterPrefab(HintTypes.UpgradeHint, () =>
		{
			var hint = new GameObject("UpgradeHint").AddComponent<NoteHint>();
			var substrate = new GameObject("Substrate").AddComponent<UISprite>();
			substrate.width = 200;
			substrate.height = 100;
			substrate.transform.parent = hint.transform;
			hint.HintSubstrate = substrate.gameObject.AddComponent<DravonexSprite>();
			return hint.gameObject;
		});
		var context = new DefaultHintContext();

		// Anchored by LeftTop at (10, 20), the 200 by 100 substrate puts the hint at (110, -30),
		// half its width right and half its height down.
		HintManager.Instance.ShowHint(HintTypes.UpgradeHint, context, HintLinkAnchor.LeftTop, new Vector3(10, 20, 0));
		var hint = HintManager.Instance.HintsContainer.GetComponentInChildren<NoteHint>();
		Assert.True(hint.gameObject.activeSelf);
		Assert.True(HintManager.Instance.MisClickArea.activeSelf);
		Assert.Same(context, hint.GetContext());
		Assert.Equal(110f, hint.transform.localPosition.x, 3);
		Assert.Equal(-30f, hint.transform.localPosition.y, 3);

		// A click beside the hint, where no raiser lies, hides it.
		var console = System.Console.Out;
		// Console output is captured around the command, so any exception text written there fails
		// the test. The original writer is restored right after.
		var log = new System.IO.StringWriter();
		System.Console.SetOut(log);
		CreepsHost.Execute("click MisClickArea");
		System.Console.SetOut(console);
		Assert.DoesNotContain("Exception", log.ToString());
		Assert.False(hint.gameObject.activeSelf);
		Assert.False(HintManager.Instance.MisClickArea.activeSelf);

		// The same single hint is reused when shown again at (1000, -1000) by RightBottom, and it
		// lands at (210, -420).
		HintManager.Instance.ShowHint(HintTypes.UpgradeHint, context, HintLinkAnchor.RightBottom, new Vector3(1000, -1000, 0));
		Assert.Single(HintManager.Instance.HintsContainer.GetComponentsInChildren<NoteHint>(true));
		Assert.Equal(210f, hint.transform.localPosition.x, 3);
		Assert.Equal(-420f, hint.transform.localPosition.y, 3);
	}

	[Fact]
	public void BlockedUIPassesOnlyTheAllowedActionsOfExemptControls()
	{
		BuildControls();

		// "Missing" matches no control, so only Buy gets a proxy collider, placed at its world x
		// of -100 with its 80 by 40 size.
		Singleton<InteractiveUIManager>.Instance.BlockUI(new object[] { "Buy", "Missing" }, ProxyColliderActions.CLICK);
		Assert.True(OverlieSingleton.Instance.IsAllCollidersLocked());
		var proxies = OverlieSingleton.Instance.GetOrthoGraphicCC().GetComponentsInChildren<OverlieProxyCollider>();
		Assert.Single(proxies);
		Assert.Equal(-100f, proxies[0].transform.position.x, 3);
		Assert.Equal(new Vector3(80, 40, 1), proxies[0].ProxyCollider.size);

		// A click on the proxy is reported as the Buy control's CLICK action.
		proxies[0].SendMessage("OnClick");
		Assert.Equal(new[] { "CLICK Buy" }, events);

		// After unblocking and one frame, the lock is released and no proxies remain.
		Singleton<InteractiveUIManager>.Instance.UnblockUI();
		EngineHost.Frame();
		Assert.False(OverlieSingleton.Instance.IsAllCollidersLocked());
		Assert.Empty(OverlieSingleton.Instance.GetOrthoGraphicCC().GetComponentsInChildren<OverlieProxyCollider>());
	}

	[Fact]
	public void UnblockingUnlocksAfterAnExemptControlIsDestroyed()
	{
		var controls = BuildControls();
		Singleton<InteractiveUIManager>.Instance.BlockUI(new object[] { "Buy", "Sell" }, ProxyColliderActions.CLICK);
		// Buy is destroyed while exempt, and unblocking must still release the lock.
		Object.Destroy(controls.transform.Find("Buy").gameObject);
		EngineHost.Frame();

		Singleton<InteractiveUIManager>.Instance.UnblockUI();
		Assert.False(OverlieSingleton.Instance.IsAllCollidersLocked());
	}

	[Fact]
	public void HandCursorPointsAtAControlAndTapsItUntilHidden()
	{
		BuildControls();
		var cursor = OverlieSingleton.Instance.GetOrthoGraphicHandCursor();

		Singleton<InteractiveUIManager>.Instance.ClickByHandCursor("Buy", HandCursorDirectionType.RIGHT);
		EngineHost.Frame();
		Assert.True(cursor.gameObject.activeSelf);
		Assert.Equal(HandCursorDirectionType.RIGHT, cursor.GetState().GetDirection());
		Vector3 rest = cursor.transform.position;
		Assert.Equal(-5f, rest.x, 3);
		Assert.Equal(47f, rest.y, 3);

		float farthest = rest.x;
		float afterTap = float.NaN;
		// Over 120 frames the tap carries the cursor 30 right of its rest and back. afterTap keeps
		// the first x back within 0.5 of rest once the cursor has passed rest + 29.
		for (int frame = 0; frame < 120; frame++)
		{
			EngineHost.Frame();
			float x = cursor.transform.position.x;
			farthest = Mathf.Max(farthest, x);
			afterTap = farthest > rest.x + 29f && float.IsNaN(afterTap) && x < rest.x + 0.5f ? x : afterTap;
		}
		Assert.Equal(rest.x + 30f, farthest, 1);
		Assert.Equal(rest.x, afterTap, 0);

		Singleton<InteractiveUIManager>.Instance.HideHandCursor();
		// Hiding is not immediate; the cursor is gone within 1.5 seconds.
		EngineHost.Run(1.5f);
		Assert.False(cursor.gameObject.activeSelf);
	}

	[Fact]
	public void HandCursorDragsFromOneControlToAnother()
	{
		BuildControls();
		var cursor = OverlieSingleton.Instance.GetOrthoGraphicHandCursor();

		// Asked for LEFT, the drag is shown as RIGHT_BOTTOM and starts at (-25, -5).
		Singleton<InteractiveUIManager>.Instance.DragAndDropByHandCursor("Buy", "Sell", HandCursorDirectionType.LEFT);
		EngineHost.Run(0.5f);
		Assert.Equal(HandCursorDirectionType.RIGHT_BOTTOM, cursor.GetState().GetDirection());
		Vector3 start = cursor.GetComponent<HandCursorDragAndDropAnimationWidget>().GlobalStartPosition;
		Assert.Equal(-25f, start.x, 3);
		Assert.Equal(-5f, start.y, 3);

		float farthest = start.x;
		// Over 90 frames the cursor must travel 200 right, the distance from Buy at -100 to Sell
		// at 100, without leaving the start height.
		for (int frame = 0; frame < 90; frame++)
		{
			EngineHost.Frame();
			farthest = Mathf.Max(farthest, cursor.transform.position.x);
			Assert.Equal(start.y, cursor.transform.position.y, 1);
		}
		Assert.Equal(start.x + 200f, farthest, 1);
	}

	[Fact]
	public void HandCursorDragEndsAtTheTargetsPivotInTheTargetsOwnScale()
	{
		// Sell moves under a holder scaled by 2 and gets a pivot of (10, 0). The expected shift is
		// 200 + 2 × 10 = 220, so the pivot counts in Sell's own scale.
		var sell = BuildControls().transform.Find("Sell");
		var holder = new GameObject("holder");
		holder.transform.localScale = new Vector3(2, 2, 2);
		sell.parent = holder.transform;
		sell.GetComponent<Control>().Pivot = new Vector2(10, 0);
		var cursor = OverlieSingleton.Instance.GetOrthoGraphicHandCursor();

		Singleton<InteractiveUIManager>.Instance.DragAndDropByHandCursor("Buy", "Sell", HandCursorDirectionType.LEFT);
		EngineHost.Run(0.5f);
		Assert.Equal(220f, cursor.GetComponent<HandCursorDragAndDropAnimationWidget>().GlobalShiftVector.x, 3);
	}

	[Fact]
	public void HandCursorAndLabelStepsSkipUnknownControls()
	{
		var controls = BuildControls();
		var cursor = OverlieSingleton.Instance.GetOrthoGraphicHandCursor();

		// An unknown ID leaves the cursor hidden.
		Singleton<InteractiveUIManager>.Instance.ClickByHandCursor("Missing", HandCursorDirectionType.TOP);
		Assert.False(cursor.gameObject.activeSelf);

		// A label step for an unknown control completes at once, so a scenario does not stall on
		// it.
		var unknown = new SetUILabelTextScenarioItem("Missing", "Now");
		unknown.Play();
		Assert.True(unknown.IsComplete());

		var label = new SetUILabelTextScenarioItem("Sell", "Sell now");
		label.Play();
		// Index 1 is Sell, the second control built.
		Assert.Equal("Sell now", controls.GetComponentsInChildren<UILabel>()[1].text);
	}

	[Fact]
	public void SimpleWaiterHoldsTheScenarioUntilEveryWaiterEndsOrItIsStopped()
	{
		// With waiters of 0.2 and 0.5 seconds, the scenario still waits at 0.3 on the longer one
		// and is done at 0.6.
		var scenario = new SyncScenario(new SimpleWaiter(new TimeWaiter(0.2f), new TimeWaiter(0.5f)));
		scenario.Play();
		EngineHost.Run(0.3f);
		Assert.False(scenario.IsComplete());
		EngineHost.Run(0.3f);
		Assert.True(scenario.IsComplete());

		var stopped = new SimpleWaiter(new TimeWaiter(5f));
		stopped.Play();
		// Stop completes the waiter at once, though its 5 seconds have not passed.
		stopped.Stop();
		Assert.True(stopped.IsComplete());
	}

	[Fact]
	public void SubscenesWithoutPanelsLoadAndEnableOtherwiseDisableCallsBackOnce()
	{
		var receiver = new GameObject("receiver").AddComponent<Receiver>();
		var top = new Subscene { SubsceneName = "Top", Objects = new List<UIPanel> { Obj<UIPanel>("TopPanel") }, Controllers = new List<GameObject>() };
		// Bare is given no Objects list at all, and loading must still accept it.
		var bare = new Subscene { SubsceneName = "Bare", Controllers = new List<GameObject>() };
		Singleton<SubsceneManager>.Instance.LoadSubscenes(new List<Subscene> { top, bare });

		// ENABLE_OTHERWISE_DISABLE with Top enables Top and disables the others, here Bare. The
		// callback's Done runs exactly once.
		Singleton<SubsceneManager>.Instance.UpdateView(SubsceneViewActionType.ENABLE_OTHERWISE_DISABLE, new Callback(receiver.gameObject, "Done"), "Top");
		Assert.True(Singleton<SubsceneManager>.Instance.IsSubsceneActive("Top"));
		Assert.False(Singleton<SubsceneManager>.Instance.IsSubsceneActive("Bare"));
		Assert.Equal(1, receiver.Calls);
	}
}
