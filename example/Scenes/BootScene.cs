// The boot scene, as its scene file would hold it: the bootstrap with its UI sound provider (blank clips), and the
// "SceneRoot" object with the start screen controller. The bootstrap is created first so that it wakes first.
using UnityEngine;
using static CreepsExample.Scene;

namespace CreepsExample
{
	public static class BootScene
	{
		public static void Build()
		{
			var bootstrap = Obj("Bootstrap");
			var sounds = bootstrap.AddComponent<CreepsUISoundContextProvider>();
			foreach (var field in typeof(CreepsUISoundContextProvider).GetFields())
			{
				if (field.FieldType == typeof(AudioClip))
				{
					field.SetValue(sounds, Art.Clip(field.Name));
				}
			}
			bootstrap.AddComponent<CreepsBootstrapController>().AudioContextProvider = sounds;

			var sceneRoot = Obj("SceneRoot");
			sceneRoot.tag = "SceneRoot";
			sceneRoot.AddComponent<StartScreenSceneController>();
		}
	}
}
