/*
 * Covers DebugController output, the K, J and Escape keys, DirectoryUtils copy and remove, App's
 * layout arithmetic, and components that place or size objects against the screen. The constructor
 * resets the engine, makes a temp folder, sets a 640 by 960 base layout and captures console
 * output. Dispose restores the console and the resources root and deletes the folder. Many
 * expected numbers follow from that base layout and the screen sizes each test sets.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Assets.Scripts.Common;
using UnityEngine;
using Xunit;

// Debug tools, the directory utility and the helpers that fit the UI to the screen.
[Collection("Engine")]
public class DebugAndScreenTests : IDisposable
{
	private readonly StringWriter log = new StringWriter();
	private readonly TextWriter console = Console.Out;
	private readonly string resourcesRoot = EngineHost.ResourcesRoot;
	private readonly string folder = Path.Combine(Path.GetTempPath(), "creeps-debug-" + Guid.NewGuid().ToString("N"));

	public DebugAndScreenTests()
	{
		EngineHost.Reset();
		Directory.CreateDirectory(folder);
		Singleton<App>.Instance.SetBaseLayout(new Vector2(640, 960));
		Console.SetOut(log);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		EngineHost.ResourcesRoot = resourcesRoot;
		Directory.Delete(folder, true);
	}

	/// <summary>
	/// A half height of 480 gives a view 960 units tall centred on the origin. The placements below
	/// put the lower-left corner at (-320, -480). The MainCamera tag lets Camera.main find this
	/// camera.
	/// </summary>
	static Camera MainCamera()
	{
		var camera = new GameObject("Main Camera").AddComponent<Camera>();
		camera.gameObject.tag = "MainCamera";
		camera.orthographic = true;
		camera.orthographicSize = 480;
		camera.transform.position = new Vector3(0, 0, -10);
		return camera;
	}

	/// <summary>
	/// Compares each axis to 3 decimals so float rounding does not fail the test.
	/// </summary>
	static void AssertAt(Vector3 expected, Vector3 actual)
	{
		Assert.Equal(expected.x, actual.x, 3);
		Assert.Equal(expected.y, actual.y, 3);
		Assert.Equal(expected.z, actual.z, 3);
	}

	/// <summary>
	/// Creates missing parent folders first and returns the full path, so tests can use the result
	/// directly.
	/// </summary>
	string Write(string relativePath, string text)
	{
		var path = Path.Combine(folder, relativePath);
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllText(path, text);
		return path;
	}

	[Fact]
	public void DebugControllerMarksEachLevel()
	{
		Singleton<DebugController>.Instance.Log("started", LogTag.Storyline);
		Singleton<DebugController>.Instance.LogWarning("slow");
		Singleton<DebugController>.Instance.LogError("broken");

		// Each level carries its tag, and warnings and errors get an extra prefix in the console.
		// The LogTag does not show in the output.
		Assert.Equal(new[] { "[LOG] started", "Warning: [WARNING] slow", "Error: [ERROR] broken" },
			log.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
	}

	[Fact]
	public void KeyKWritesTheScreenAsAPngUnderTheDataFolder()
	{
		// With the resources root inside the temp folder, screenshots land in the screenshots
		// folder next to it.
		EngineHost.ResourcesRoot = Path.Combine(folder, "Resources");
		Directory.CreateDirectory(Path.Combine(folder, "screenshots"));
		MainCamera().depth = 1;
		new GameObject("UI Camera").AddComponent<Camera>().depth = -1;
		new GameObject("ScreenshotTest").AddComponent<ScreenshotTest>();

		EngineHost.PressKey(KeyCode.K);
		EngineHost.Frame();

		var shots = Directory.GetFiles(Path.Combine(folder, "screenshots"), "screen_*_all.png");
		var png = File.ReadAllBytes(Assert.Single(shots));
		Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, new[] { png[0], png[1], png[2], png[3] });
		// PNG stores the IHDR width big-endian in bytes 16 to 19; here it must be 320.
		Assert.Equal(320, (png[16] << 24) | (png[17] << 16) | (png[18] << 8) | png[19]);
		// The log lists the cameras from the lowest depth to the highest.
		Assert.Contains("depth = -1 (UI Camera)" + Environment.NewLine + "[LOG] depth = 1 (Main Camera)", log.ToString());
	}

	[Fact]
	public void EscapeAsksToQuitAndJRecomputesTheLayout()
	{
		Assert.NotNull(Singleton<App>.Instance);
		Screen.width = 768;
		Screen.height = 1024;
		// J recomputes the layout for the new 768 by 1024 screen; Escape only requests quitting.
		EngineHost.PressKey(KeyCode.J);
		EngineHost.Frame();
		Assert.Equal(720f, App.LayoutW, 3);
		Assert.False(EngineHost.QuitRequested);

		EngineHost.PressKey(KeyCode.Escape);
		EngineHost.Frame();
		Assert.True(EngineHost.QuitRequested);
	}

	[Fact]
	public void CopyMirrorsATreeWithoutMetaFilesAndKeepsOrReplacesByFlags()
	{
		var source = Path.GetDirectoryName(Write("src/a.txt", "new a"));
		Write("src/a.txt.meta", "meta");
		Write("src/Sub/b.txt", "b");
		var dest = Path.Combine(folder, "dst");
		Write("dst/a.txt", "old a");
		Write("dst/extra.txt", "extra");

		// WithSubDirs copies Sub but keeps the existing a.txt and skips .meta files. A plain Copy
		// then overwrites a.txt and leaves extra.txt. Recreate empties the target first and,
		// without WithSubDirs, brings no Sub back.
		DirectoryUtils.Copy(source, dest, dirActionParams: DirectoryUtils.DirActionParams.WithSubDirs);
		Assert.Equal("old a", File.ReadAllText(Path.Combine(dest, "a.txt")));
		Assert.Equal("b", File.ReadAllText(Path.Combine(dest, "Sub", "b.txt")));
		Assert.False(File.Exists(Path.Combine(dest, "a.txt.meta")));

		DirectoryUtils.Copy(source, dest);
		Assert.Equal("new a", File.ReadAllText(Path.Combine(dest, "a.txt")));
		Assert.True(File.Exists(Path.Combine(dest, "extra.txt")));

		DirectoryUtils.Copy(source, dest, dirActionParams: DirectoryUtils.DirActionParams.Recreate);
		Assert.False(File.Exists(Path.Combine(dest, "extra.txt")));
		Assert.False(Directory.Exists(Path.Combine(dest, "Sub")));

		Assert.Throws<DirectoryNotFoundException>(() => DirectoryUtils.Copy(Path.Combine(folder, "none"), dest));
	}

	[Fact]
	public void RemoveAsDeletesTheMirroredFilesButTheExcludedAndPrunesEmptyFolders()
	{
		var source = Path.GetDirectoryName(Write("src/a.txt", "a"));
		Write("src/Sub/b.txt", "b");
		Write("src/Keep/c.txt", "c");
		var dest = Path.Combine(folder, "dst");
		Write("dst/a.txt", "a");
		Write("dst/own.txt", "own");
		Write("dst/Sub/b.txt", "b");
		var kept = Write("dst/Keep/c.txt", "c");

		// Only files that also exist in the source are removed. The excluded path must be
		// normalized the same way to match. Own files stay, and Sub is removed once it is empty.
		DirectoryUtils.RemoveAs(source, dest, new List<string> { DirectoryUtils.NormalizePath(kept) });

		Assert.False(File.Exists(Path.Combine(dest, "a.txt")));
		Assert.False(Directory.Exists(Path.Combine(dest, "Sub")));
		Assert.True(File.Exists(kept));
		Assert.True(File.Exists(Path.Combine(dest, "own.txt")));

		// A missing target is ignored, but a missing source throws.
		DirectoryUtils.RemoveAs(source, Path.Combine(folder, "none"), new List<string>());
		Assert.Throws<DirectoryNotFoundException>(() => DirectoryUtils.RemoveAs(Path.Combine(folder, "none"), dest, new List<string>()));
	}

	[Fact]
	public void AppConvertsBetweenTheBaseLayoutAndTheScreen()
	{
		Screen.width = 768;
		Screen.height = 1024;
		Singleton<App>.Instance.SetBaseLayout(new Vector2(640, 960));

		// The screen ratio 0.75 over the base ratio 2/3 gives 1.125. That turns 640 by 960 into
		// 720 by 1080 and 100 into 112.5. On this HD screen the width reads 384, half of 768, and
		// 100 times 720 over 384 gives 187.5.
		Assert.Equal(0.75f, App.LayoutRatio, 4);
		Assert.Equal(720f, App.LayoutW, 3);
		Assert.Equal(1080f, App.LayoutH, 3);
		Assert.Equal(112.5f, App.ConvertToLayoutW(100), 3);
		Assert.True(App.IsHD());
		Assert.Equal(384, App.GetScreenWidth());
		Assert.Equal(187.5f, App.ConvertX(100), 3);
		Assert.Equal(100f * 640 / 384, App.ConvertY(100), 3);
		Assert.Equal(768f, App.GetScaledScreenWidth(), 3);
		Assert.Equal(88, App.GetTestSize(100));

		// At 360 by 640 the factor is 0.5625 over 2/3, or 0.84375. Times 360 that gives 303.75,
		// and 960 over 640 gives the 1.5 pixel adjustment.
		Screen.width = 360;
		Screen.height = 640;
		Singleton<App>.Instance.SetBaseLayout(new Vector2(640, 960));
		Assert.False(App.IsHD());
		Assert.Equal(360, App.GetScreenWidth());
		Assert.Equal(303.75f, App.GetScaledScreenWidth(), 3);
		Assert.Equal(1.5f, App.GetPixelSizeAdjustment(), 3);
	}

	[Fact]
	public void ScreenPlacementPutsObjectsAtScreenAnchorsKeepingTheirDepth()
	{
		var camera = MainCamera();
		var target = new GameObject("badge");
		target.transform.position = new Vector3(5, 5, 2);

		// The upper-right corner (320, 480) minus the offset gives (300, 470). For Middle the x
		// offset is added and the y offset subtracted. Every placement keeps z at 2.
		target.ScreenPlacement(ScreenPosition.UpperRight, new Vector2(20, 10));
		AssertAt(new Vector3(300, 470, 2), target.transform.position);

		target.transform.ScreenPlacement(ScreenPosition.LowerLeft, camera);
		AssertAt(new Vector3(-320, -480, 2), target.transform.position);

		target.ScreenPlacement(ScreenPosition.Middle, new Vector2(10, 10));
		AssertAt(new Vector3(10, -10, 2), target.transform.position);
	}

	[Fact]
	public void UIRootAndWidgetsFitTheScreen()
	{
		GameObject ui = null;
		UISprite backdrop = null;
		// Build creates the objects together, and one Frame lets the components size the root,
		// sprite and collider. The collider keeps its z depth of 1.
		EngineHost.Build(() =>
		{
			ui = new GameObject("UI Root");
			ui.AddComponent<UIRoot>();
			ui.AddComponent<UIRootAdjustment>();
			backdrop = new GameObject("Backdrop").AddComponent<UISprite>();
			backdrop.gameObject.AddComponent<BoxCollider>().size = new Vector3(10, 10, 1);
			var fit = backdrop.gameObject.AddComponent<ScreenSizeWidgetController>();
			fit.Width = true;
			fit.Heigth = true;
		});
		EngineHost.Frame();
		Assert.Equal(1080, ui.GetComponent<UIRoot>().manualHeight);
		Assert.Equal(640, backdrop.width);
		Assert.Equal(960, backdrop.height);
		Assert.Equal(new Vector3(640, 960, 1), backdrop.GetComponent<BoxCollider>().size);

		// A 960 by 640 landscape screen lowers the root's manual height to 720.
		Screen.width = 960;
		Screen.height = 640;
		EngineHost.Frame();
		Assert.Equal(720, ui.GetComponent<UIRoot>().manualHeight);
	}

	[Fact]
	public void XScaleModifayerScalesToAShareOfTheScreenWidth()
	{
		MainCamera();
		var icon = new GameObject("icon");
		icon.transform.localScale = new Vector3(10, 10, 1);
		var scaler = icon.AddComponent<XScaleModifayer>();
		// Adding the component rescales x to 64 at once. With scaleDownOnly, a maximum of 20
		// leaves 64 and a maximum of 5 brings it to 32.
		Assert.Equal(64f, icon.transform.localScale.x, 3);

		scaler.scaleDownOnly = true;
		scaler.XMaxSize = 20f;
		EngineHost.Run(0.1f);
		Assert.Equal(64f, icon.transform.localScale.x, 3);

		scaler.XMaxSize = 5f;
		EngineHost.Run(0.1f);
		Assert.Equal(32f, icon.transform.localScale.x, 3);
	}
}
