// Small helpers the scene builders share: named objects under a parent, and the NGUI pieces the screens are made of.
using System.Collections.Generic;
using Assets.Scripts.CommonUI.Buttons;
using UnityEngine;

namespace CreepsExample
{
	public static class Scene
	{
		public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0)
		{
			var go = new GameObject(name);
			if (parent != null)
			{
				go.transform.parent = parent.transform;
			}
			go.transform.localPosition = new Vector3(x, y, 0);
			return go;
		}

		public static T Obj<T>(string name, GameObject parent = null, float x = 0, float y = 0) where T : Component
		{
			return Obj(name, parent, x, y).AddComponent<T>();
		}

		public static UIRoot Root(GameObject parent)
		{
			var root = Obj<UIRoot>("UI Root", parent);
			root.fitWidth = true;
			root.manualHeight = 960;
			Obj<Camera>("Camera", root.gameObject).gameObject.AddComponent<UICamera>();
			return root;
		}

		public static UILabel Label(string name, GameObject parent, string text, float x = 0, float y = 0)
		{
			var label = Obj<UILabel>(name, parent, x, y);
			label.text = text;
			return label;
		}

		public static UISprite Sprite(string name, GameObject parent, float x = 0, float y = 0)
		{
			return Obj<UISprite>(name, parent, x, y);
		}

		// A button as the screens have it: a collider, a sprite and a StandardButtonWidget calling a method by name.
		public static StandardButtonWidget Button(string name, GameObject parent, GameObject target, string method, SoundType sound, float x = 0, float y = 0)
		{
			var go = Obj(name, parent, x, y);
			go.AddComponent<BoxCollider>().size = new Vector3(120, 60, 1);
			var sprite = Sprite(name + "Sprite", go);
			var button = go.AddComponent<StandardButtonWidget>();
			button.Widgets = new List<GameObject> { sprite.gameObject };
			button.CallbackObject = target;
			button.CallbackMethod = method;
			button.PressSound = sound;
			return button;
		}

		// A plain collider that calls a method by name when clicked.
		public static GameObject CallbackButton(string name, GameObject parent, GameObject target, string method, float x = 0, float y = 0)
		{
			var go = Obj(name, parent, x, y);
			go.AddComponent<BoxCollider>().size = new Vector3(100, 100, 1);
			AddCallback(go, target, method);
			return go;
		}

		public static void AddCallback(GameObject go, GameObject target, string method)
		{
			AddCallback<SimpleCallbackButton>(go, target, method);
		}

		public static void AddCallback<T>(GameObject go, GameObject target, string method) where T : CallbackButton
		{
			var button = go.AddComponent<T>();
			button.CallbackObject = target;
			button.CallbackMethod = method;
		}
	}
}
