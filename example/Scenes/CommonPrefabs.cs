// The prefabs under Resources/Prefabs/Common that the framework's singletons instantiate and the CommonUI atlas they
// draw with, built in code with their inspector fields set, and the game's own prefabs (creep, smash, audio slot,
// music layouts).
using System.Collections.Generic;
using UnityEngine;
using static CreepsExample.Scene;

namespace CreepsExample
{
	public static class CommonPrefabs
	{
		public static void Register()
		{
			// The proxy's ProxyCollider is a BoxCollider on the proxy's own object.
			EngineHost.RegisterPrefab("Prefabs/Common/OverlieProxyCollider", () =>
			{
				var proxy = Obj<OverlieProxyCollider>("OverlieProxyCollider");
				proxy.ProxyCollider = proxy.gameObject.AddComponent<BoxCollider>();
				return proxy.gameObject;
			});
			EngineHost.RegisterPrefab("Prefabs/Common/OverlieRoot", BuildOverlie);
			// One audio slot is an AudioSource with a DravonexAudioSource beside it. AudioRoot's
			// pull controller takes this prefab as its SlotPrefab.
			EngineHost.RegisterPrefab("Prefabs/Common/AudioSlot", () =>
			{
				var slot = Obj("AudioSlot");
				slot.AddComponent<AudioSource>();
				slot.AddComponent<DravonexAudioSource>();
				return slot;
			});
			EngineHost.RegisterPrefab("Prefabs/Common/AudioRoot", () =>
			{
				var audio = Obj<CreepsAudio>("AudioRoot");
				// Each theme is 60 s long, so Art.Clip makes 44100 × 60 = 2,646,000 mono samples.
				audio.Clips = new List<AudioClip> { Art.Clip("MenuTheme", 60), Art.Clip("GameplayTheme", 60) };
				audio.pull = audio.gameObject.AddComponent<AudioPullController>();
				// This load runs only when the AudioRoot builder runs. By then AudioSlot is
				// registered, because Start calls Register before it builds any scene.
				audio.pull.SlotPrefab = (GameObject)Resources.Load("Prefabs/Common/AudioSlot");
				audio.pull.SlotsContainer = Obj("Slots", audio.gameObject);
				audio.pull.InitiallPollSize = 4;
				return audio.gameObject;
			});
			EngineHost.RegisterPrefab("Prefabs/Common/PopupManagerRoot", () =>
			{
				var manager = Obj<PopupManager>("PopupManagerRoot");
				Obj("PopupContainer", manager.gameObject).tag = "PopupContainer";
				return manager.gameObject;
			});
			EngineHost.RegisterPrefab("Prefabs/Common/Hint/HintManager", () =>
			{
				var manager = Obj<HintManager>("HintManager");
				Obj<Camera>("Camera", manager.gameObject).orthographic = true;
				manager.HintsContainer = Obj("HintsContainer", manager.gameObject);
				// The miss-click area needs a collider to take clicks. Its
				// HintMisClickAreaController sends onMisClick to the HintManager object.
				manager.MisClickArea = Obj("MisClickArea", manager.gameObject);
				manager.MisClickArea.AddComponent<BoxCollider>();
				AddCallback<HintMisClickAreaController>(manager.MisClickArea, manager.gameObject, "onMisClick");
				return manager.gameObject;
			});
			RegisterCommonUIAtlas();
			// Each iteration of foreach has its own name variable. Each lambda therefore builds
			// the decor for its own path, not the last one.
			foreach (var name in Decors)
			{
				EngineHost.RegisterPrefab("Prefabs/Common/Decors/" + name, () =>
				{
					var sprite = Sprite(name, null);
					// The sprites point at the REF atlas. That atlas only forwards to SD or HD.
					sprite.atlas = Resources.Load<UIAtlas>("Atlases/CommonUI/CommonUI_REF");
					sprite.spriteName = name;
					// Every decor is sized 64 × 16.
					sprite.width = 64;
					sprite.height = 16;
					return sprite.gameObject.AddComponent<DravonexSprite>().gameObject;
				});
			}
			EngineHost.RegisterPrefab("Prefabs/Creeps/Smash", () =>
			{
				var smash = Obj("Smash");
				Obj<ParticleSystem>("Particles", smash);
				return smash;
			});
			EngineHost.RegisterPrefab("Prefabs/Creeps/Creep", BuildCreep);
			// The same per-iteration capture gives each layout builder its own layout name.
			foreach (var name in new[] { MusicLayouts.MenuLayout, MusicLayouts.MainLayout })
			{
				EngineHost.RegisterPrefab("Audio/Music/Layouts/" + name, () => BuildLayout(name));
			}
		}

		// The decors a popup's borders are drawn with, blank sprites of the CommonUI atlas.
		private static readonly string[] Decors = { "DecorLight", "PrimaryHorBorderOrnamentElement", "SecondaryHorBorderOrnamentElement" };

		// The atlas that Configs/DravonexAtlases names, as NGUI keeps it: SD and HD atlases with blank textures, and the
		// REF atlas the sprites use, which points at SD until AtlasManager picks.
		private static void RegisterCommonUIAtlas()
		{
			// The SD and HD atlases differ only in their names.
			foreach (var quality in new[] { "SD", "HD" })
			{
				var name = "CommonUI_" + quality;
				EngineHost.RegisterPrefab("Atlases/CommonUI/" + name, () =>
				{
					var atlas = Obj<UIAtlas>(name);
					atlas.spriteMaterial = new Material((Material)null);
					// The atlas gets one UISpriteData per name in Decors. A decor sprite's
					// spriteName therefore matches an entry in either atlas.
					atlas.spriteList = new List<UISpriteData>(System.Array.ConvertAll(Decors, d => new UISpriteData { name = d }));
					return atlas.gameObject;
				});
				// A 4 × 4 ARGB32 texture without mipmaps is also registered under the atlas's
				// path, apart from the prefab.
				EngineHost.RegisterResource("Atlases/CommonUI/" + name, new Texture2D(4, 4, TextureFormat.ARGB32, false) { name = name });
			}
			EngineHost.RegisterPrefab("Atlases/CommonUI/CommonUI_REF", () =>
			{
				var atlas = Obj<UIAtlas>("CommonUI_REF");
				// Loading CommonUI_SD here runs its builder too, so the REF prefab can only be
				// built after RegisterCommonUIAtlas has run.
				atlas.replacement = Resources.Load<UIAtlas>("Atlases/CommonUI/CommonUI_SD");
				return atlas.gameObject;
			});
		}

		// A looping music layout of one item that picks among two blank 60 s clips.
		private static GameObject BuildLayout(string name)
		{
			// Name is the same string as the prefab name, so the layout under
			// "Audio/Music/Layouts/X" reports its name as X.
			var layout = Obj<AudioLayout>(name);
			layout.Name = name;
			layout.IsLooping = true;
			// The layout's single item holds two clips named after the layout, with the suffixes A
			// and B.
			layout.LayoutItems = new[] { new AudioLayoutItem { AudioClips = new List<AudioClip> { Art.Clip(name + "A", 60), Art.Clip(name + "B", 60) } } };
			return layout.gameObject;
		}

		/// <summary>
		/// Art.MeshFilter adds a MeshRenderer along with each filter. The view mesh has 12
		/// vertices. The bottom mesh and each of the three tail parts have 4.
		/// </summary>
		private static GameObject BuildCreep()
		{
			var creep = Obj<Creep>("Creep");
			creep.View = Art.MeshFilter(Obj("View", creep.gameObject), 12);
			creep.BottomCreep = Art.MeshFilter(Obj("BottomCreep", creep.gameObject), 4);
			creep.BottomCreepColor = new Color(0.2f, 0.8f, 0.3f, 1f);
			creep.Tail = Obj<Tail>("Tail", creep.gameObject);
			creep.Tail.Speed = new Vector3(0, 0.5f, 0);
			creep.Tail.Duration = 0.5f;
			creep.Tail.Parts = new List<TailPart>();
			for (int i = 0; i < 3; i++)
			{
				var part = Obj<TailPart>("TailPart" + i, creep.Tail.gameObject);
				Art.MeshFilter(part.gameObject, 4);
				// Parts are added in child order, TailPart0 to TailPart2.
				creep.Tail.Parts.Add(part);
			}
			return creep.gameObject;
		}

		/// <summary>
		/// The overlay has two rigs. The perspective camera and its anchors hang under the root
		/// object. The orthographic camera, anchors and widgets hang under the UI Root.
		/// </summary>
		private static GameObject BuildOverlie()
		{
			var overlie = Obj<OverlieSingleton>("OverlieRoot");
			var go = overlie.gameObject;
			var root = Root(go);

			overlie.PerspectiveCamera = Obj<Camera>("PerspectiveCamera", go);
			// Index 0 is the camera that Root created. At this point it is the only camera under
			// the UI Root, since the perspective camera sits under the overlay's own object.
			overlie.OrthoGraphicCamera = root.gameObject.GetComponentsInChildren<Camera>(true)[0];
			overlie.OrthoGraphicCamera.orthographic = true;
			// There are nine anchors per rig, one for each of left, centre and right combined with
			// top, centre and bottom.
			overlie.PerspectiveLT = Obj("PerspectiveLT", go); overlie.PerspectiveLC = Obj("PerspectiveLC", go); overlie.PerspectiveLB = Obj("PerspectiveLB", go);
			overlie.PerspectiveCT = Obj("PerspectiveCT", go); overlie.PerspectiveCC = Obj("PerspectiveCC", go); overlie.PerspectiveCB = Obj("PerspectiveCB", go);
			overlie.PerspectiveRT = Obj("PerspectiveRT", go); overlie.PerspectiveRC = Obj("PerspectiveRC", go); overlie.PerspectiveRB = Obj("PerspectiveRB", go);
			var ui = root.gameObject;
			overlie.OrthoGraphicLT = Obj("OrthoGraphicLT", ui); overlie.OrthoGraphicLC = Obj("OrthoGraphicLC", ui); overlie.OrthoGraphicLB = Obj("OrthoGraphicLB", ui);
			overlie.OrthoGraphicCT = Obj("OrthoGraphicCT", ui); overlie.OrthoGraphicCC = Obj("OrthoGraphicCC", ui); overlie.OrthoGraphicCB = Obj("OrthoGraphicCB", ui);
			overlie.OrthoGraphicRT = Obj("OrthoGraphicRT", ui); overlie.OrthoGraphicRC = Obj("OrthoGraphicRC", ui); overlie.OrthoGraphicRB = Obj("OrthoGraphicRB", ui);

			overlie.PerspectiveProxyCollider = Obj<OverlieProxyCollider>("PerspectiveProxyCollider", go);
			overlie.PerspectiveProxyCollider.ProxyCollider = overlie.PerspectiveProxyCollider.gameObject.AddComponent<BoxCollider>();
			// The perspective proxy collider starts inactive.
			overlie.PerspectiveProxyCollider.gameObject.SetActive(false);
			overlie.PerspectiveHandCursor = HandCursor("PerspectiveHandCursor", go);
			// The orthographic hand cursor sits under the centre-centre anchor, so it starts at
			// the middle of the UI.
			overlie.OrthoGraphicHandCursor = HandCursor("OrthoGraphicHandCursor", overlie.OrthoGraphicCC);

			var loading = Obj<LoadingWidget>("LoadingWidget", ui);
			loading.Screenshot = Obj<UITexture>("Screenshot", loading.gameObject);
			loading.Fade = Obj<DravonexSprite>("Fade", loading.gameObject);
			loading.LeftLoading = Sprite("LeftLoading", loading.gameObject);
			loading.RightLoading = Sprite("RightLoading", loading.gameObject);
			loading.LoadingBackground = Sprite("LoadingBackground", loading.gameObject);
			overlie.LoadingWidget = loading;

			overlie.ColliderLocker = Obj("ColliderLocker", ui);
			// A 10000 × 10000 collider covers the whole screen. The host treats any active object
			// named ColliderLocker as blocking clicks and taps, except on house ads.
			overlie.ColliderLocker.AddComponent<BoxCollider>().size = new Vector3(10000, 10000, 1);

			var waiter = Obj<RequestWaiterController>("RequestWaiter", ui);
			// The three boxes sit at x = -40, 0 and 40.
			waiter.Boxes = new List<GameObject> { Sprite("Box0", waiter.gameObject, -40).gameObject, Sprite("Box1", waiter.gameObject).gameObject, Sprite("Box2", waiter.gameObject, 40).gameObject };
			overlie.RequestWaiter = waiter.gameObject;
			return go;
		}

		private static HandCursor HandCursor(string name, GameObject parent)
		{
			// Each cursor carries both a click animation and a drag-and-drop animation, plus a
			// "Hand" sprite. The cursor ends inactive.
			var cursor = Obj<HandCursor>(name, parent);
			cursor.gameObject.AddComponent<HandCursorClickAnimationWidget>();
			cursor.gameObject.AddComponent<HandCursorDragAndDropAnimationWidget>();
			Sprite("Hand", cursor.gameObject);
			cursor.gameObject.SetActive(false);
			return cursor;
		}
	}
}
