/*
 * Tests the framework's data services against a new temporary data folder for each test.
 * ConfigManager loads XML configs from resources or that folder. AtlasManager swaps reference
 * atlases for HD or SD ones and keeps their textures loaded only while sprites use them.
 * TextManager looks up texts per language, and GameSettings keeps per-account profiles. The
 * constructor resets the engine, redirects the persistent path, drops the cached GameSettings and
 * captures console output into log for assertions. Dispose undoes those steps.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using CreepsExample;
using UnityEngine;
using Xunit;

// XML configs, atlases, localized texts and settings profiles: the framework's data services.
[Collection("Engine")]
public class ConfigServicesTests : IDisposable
{
	private readonly StringWriter log = new StringWriter();
	/// <summary>
	/// The original console writer and data path are kept so Dispose can put them back for the next
	/// test class.
	/// </summary>
	private readonly TextWriter console = Console.Out;
	private readonly string dataPath = EngineHost.PersistentDataPath;
	/// <summary>
	/// xUnit builds a new instance for every test, so each test gets its own folder and sees no
	/// files from another.
	/// </summary>
	private readonly string folder = Path.Combine(Path.GetTempPath(), "creeps-config-" + Guid.NewGuid().ToString("N"));

	public ConfigServicesTests()
	{
		EngineHost.Reset();
		CommonPrefabs.Register();
		Directory.CreateDirectory(folder);
		// The path must change before FreshGameSettings, so the next Instance read loads from this
		// empty folder.
		EngineHost.PersistentDataPath = folder;
		FreshGameSettings();
		Console.SetOut(log);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		// Drops GameSettings again so no later test keeps an instance read from the folder deleted
		// below.
		FreshGameSettings();
		EngineHost.PersistentDataPath = dataPath;
		Directory.Delete(folder, true);
	}

	// GameSettings keeps its instance in a static field, read once from the data folder; a test that needs it read
	// again drops it.
	static void FreshGameSettings()
	{
		// The field is static, so SetValue takes a null target. A renamed field makes GetField
		// return null and this line throw.
		typeof(GameSettings).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}

	/// <summary>
	/// The UISprite gets its atlas and sprite name before DravonexSprite is added. Later tests show
	/// that each such sprite keeps the atlas texture loaded until it is destroyed.
	/// </summary>
	static DravonexSprite SpriteOf(UIAtlas atlas, string spriteName)
	{
		var go = new GameObject("sprite");
		var sprite = go.AddComponent<UISprite>();
		sprite.atlas = atlas;
		sprite.spriteName = spriteName;
		return go.AddComponent<DravonexSprite>();
	}

	[Fact]
	public void ShippedSystemConfigsLoadFromResourcesAndOthersSaveUnderTheDataFolder()
	{
		// System configs come from shipped resources: the atlas map lists one reference path for
		// CommonUI, and the Dialogs and EffectPaths configs are present but empty.
		var atlases = ConfigManager.LoadConfig<XmlSerializableDictionary<string, AtlasManager.DravonexAtlasInfo>>(ConfigType.DravonexAtlases);
		Assert.Equal(new[] { "Atlases/CommonUI/CommonUI_REF" }, atlases["CommonUI"].PathsRef);
		Assert.Equal(new[] { "Atlases/CommonUI/CommonUI_REF" }, ConfigManager.LoadConfig<List<string>>(ConfigType.RefAtlases));
		Assert.Empty(ConfigManager.LoadConfig<List<string>>(ConfigType.Dialogs));
		Assert.Empty(ConfigManager.LoadConfig<XmlSerializableDictionary<string, string>>(ConfigType.EffectPaths));

		var id = Guid.NewGuid();
		var profiles = new XmlSerializableDictionary<Guid, SettingsProfile> { { id, new SettingsProfile { Email = "a@b.c", MusicVolume = 0.5f } } };
		// Profiles are not a system config, so they are written to Profiles.xml under the data
		// folder. They read back as a plain Dictionary.
		ConfigManager.SaveConfig(ConfigType.SettingsProfiles, profiles);
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "Profiles.xml")));

		var loaded = ConfigManager.LoadConfig<Dictionary<Guid, SettingsProfile>>(ConfigType.SettingsProfiles);
		Assert.Equal("a@b.c", loaded[id].Email);
		Assert.Equal(0.5f, loaded[id].MusicVolume);
	}

	[Fact]
	public void ConfigsThatCannotBeWrittenOrFoundGiveNothing()
	{
		// Saving a system config changes nothing: the load still returns the single shipped entry,
		// not the empty map just saved.
		ConfigManager.SaveConfig(ConfigType.DravonexAtlases, new XmlSerializableDictionary<string, AtlasManager.DravonexAtlasInfo>());
		Assert.Single(ConfigManager.LoadConfig<XmlSerializableDictionary<string, AtlasManager.DravonexAtlasInfo>>(ConfigType.DravonexAtlases));

		// The untyped load gives null both when no profile file exists yet and for StaticData,
		// which has no path and logs that.
		Assert.Null(ConfigManager.LoadConfig(ConfigType.SettingsProfiles));
		Assert.Null(ConfigManager.LoadConfig(ConfigType.StaticData));
		Assert.Contains("There is no config path for StaticData", log.ToString());

		// Saving in the binary format writes no file, and a text file put in its place loads as
		// null instead of throwing.
		var binary = new ConfigInfo { Path = "state.bin", Format = ConfigManager.BinaryFormat, ObjectType = typeof(List<string>) };
		ConfigManager.Save(binary, new List<string> { "x" });
		Assert.False(File.Exists(binary.GetFullPath()));
		File.WriteAllText(binary.GetFullPath(), "x");
		Assert.Null(ConfigManager.Load(binary));

		// A missing system asset gives null; the logged path has no .xml extension.
		Assert.Null(ConfigManager.Load(new ConfigInfo { IsSystem = true, Path = "Configs/Missing.xml", ObjectType = typeof(List<string>) }));
		Assert.Contains("Can't find text asset at path : Configs/Missing", log.ToString());
	}

	[Fact]
	public void AtlasManagerPointsRefAtlasesAtHDAndLoadsTexturesWhileSpritesRetainThem()
	{
		var refAtlas = Resources.Load<UIAtlas>("Atlases/CommonUI/CommonUI_REF");
		var hd = Resources.Load<UIAtlas>("Atlases/CommonUI/CommonUI_HD");

		Assert.True(Singleton<AtlasManager>.Instance.IsExists("CommonUI"));
		// The reference atlas points at HD before any sprite exists, but the HD texture loads only
		// when the first sprite is made.
		Assert.Same(hd, refAtlas.replacement);
		Assert.Null(hd.spriteMaterial.mainTexture);

		var first = SpriteOf(refAtlas, "DecorLight");
		var second = SpriteOf(refAtlas, "DecorLight");
		Assert.Equal("CommonUI", first.Atlas);
		Assert.Equal("CommonUI_HD", hd.spriteMaterial.mainTexture.name);

		// Destroy takes effect on the next frame. Removing one of two sprites keeps the texture;
		// removing the last one unloads it.
		UnityEngine.Object.Destroy(first.gameObject);
		EngineHost.Frame();
		Assert.NotNull(hd.spriteMaterial.mainTexture);

		UnityEngine.Object.Destroy(second.gameObject);
		EngineHost.Frame();
		Assert.Null(hd.spriteMaterial.mainTexture);
	}

	[Fact]
	public void AtlasManagerKeepsSDOnALowScreenAndRefusesUnknownAtlases()
	{
		// A 640-pixel screen height makes the manager pick the SD atlas.
		Screen.height = 640;
		var refAtlas = Resources.Load<UIAtlas>("Atlases/CommonUI/CommonUI_REF");
		var sd = Resources.Load<UIAtlas>("Atlases/CommonUI/CommonUI_SD");

		var sprite = SpriteOf(refAtlas, "DecorLight");
		Assert.Same(sd, refAtlas.replacement);
		Assert.Equal("CommonUI_SD", sd.spriteMaterial.mainTexture.name);

		// An unknown atlas name is refused: Atlas reads back empty, the SD texture is released,
		// and a warning is logged.
		sprite.Atlas = "Icons";
		Assert.Equal(string.Empty, sprite.Atlas);
		Assert.Null(sd.spriteMaterial.mainTexture);
		Assert.Contains("DravonexSprite Atlas Icons is missing", log.ToString());
	}

	[Fact]
	public void DravonexSpriteInitializeShowsTheGivenSpriteTintAndRotation()
	{
		var sprite = SpriteOf(Resources.Load<UIAtlas>("Atlases/CommonUI/CommonUI_REF"), "DecorLight");
		sprite.Initialize(new SpriteStruct("CommonUI", "PrimaryHorBorderOrnamentElement", 64, 16, 90f, Color.red));
		var shown = sprite.GetComponent<UISprite>();
		Assert.Equal("PrimaryHorBorderOrnamentElement", shown.spriteName);
		Assert.Equal(Color.red, shown.color);
		// Rotating the unit x axis gives (0, 1), so the 90 degrees act as a counter-clockwise
		// quarter turn about z.
		var turned = sprite.transform.localRotation * new Vector3(1f, 0f, 0f);
		Assert.Equal(0f, turned.x, 3);
		Assert.Equal(1f, turned.y, 3);
	}

	[Fact]
	public void AnAtlasWhoseReferenceAtlasIsMissingStillSetsUpTheOnesThatLoaded()
	{
		// Only the Icons HD texture is registered; its reference atlas does not exist.
		EngineHost.RegisterResource("Atlases/Icons/Icons_HD", new Texture2D(4, 4, TextureFormat.ARGB32, false) { name = "Icons_HD" });
		var atlas = new AtlasManager.DravonexAtlas(new AtlasManager.DravonexAtlasInfo
		{
			Name = "Mixed",
			PathsRef = new List<string> { "Atlases/CommonUI/CommonUI_REF", "Atlases/Icons/Icons_REF" },
			PathsHD = new List<string> { "Atlases/CommonUI/CommonUI_HD", "Atlases/Icons/Icons_HD" },
			TextureHDpaths = new List<string> { "Atlases/CommonUI/CommonUI_HD", "Atlases/Icons/Icons_HD" }
		});
		var hd = Resources.Load<UIAtlas>("Atlases/CommonUI/CommonUI_HD");

		// Load, then set replacements, then retain. CommonUI still gets its HD replacement and
		// texture, and the missing Icons atlas is only logged.
		atlas.LoadAtlases();
		atlas.ChangeReplacementsIfNeeded();
		atlas.Retain();
		Assert.Same(hd, Resources.Load<UIAtlas>("Atlases/CommonUI/CommonUI_REF").replacement);
		Assert.Equal("CommonUI_HD", hd.spriteMaterial.mainTexture.name);
		Assert.Contains("atlas on path Atlases/Icons/Icons_REF is already loaded or didn't exist", log.ToString());
	}

	[Fact]
	public void TextManagerReadsTheTablesOfTheUserLanguage()
	{
		GameSettings.Instance.DefaultLanguage = GameSettings.Language.Eng;
		// LoadAll is called again after each language change so lookups read the new language's
		// tables.
		TextManager.Instance.LoadAll();
		Assert.Equal("Play", TextManager.Instance.GetText(LocalizationFiles.COMMON, 1));

		GameSettings.Instance.DefaultLanguage = GameSettings.Language.Rus;
		TextManager.Instance.LoadAll();
		Assert.Equal("Ещё раз", TextManager.Instance.GetText(LocalizationFiles.COMMON, 2));
	}

	[Fact]
	public void TextManagerAnswersEmptyForMissingKeysTablesAndFiles()
	{
		GameSettings.Instance.DefaultLanguage = GameSettings.Language.Eng;
		TextManager.Instance.LoadAll();

		// A missing key, an unknown file and a file that cannot be found each give an empty string
		// with their own log line. The last log line shows the lookup reading the Eng folder.
		Assert.Equal(string.Empty, TextManager.Instance.GetText(LocalizationFiles.COMMON, 99));
		Assert.Contains("Localization invalid key - 99 in file - common", log.ToString());
		Assert.Equal(string.Empty, TextManager.Instance.GetText("credits", 1));
		Assert.Contains("Localization invalid file - credits", log.ToString());
		Assert.Equal(string.Empty, TextManager.Instance.GetText(LocalizationFiles.UNITS_NAMES, 1, false));
		Assert.Contains("path = Localizations/eng/units_names - file not found", log.ToString());
	}

	[Fact]
	public void SettingsProfileOfTheAccountOutlivesARestart()
	{
		var account = Guid.NewGuid();
		GameSettings.Instance.AccountID = account;
		GameSettings.Instance.SoundVolume = 0.25f;
		GameSettings.Instance.MusicVolume = 0.75f;
		GameSettings.Instance.UserLanguage = GameSettings.Language.Eng;
		GameSettings.Instance.VkID = "vk-7";
		// OnQuit writes the profile for this account; dropping the instance then forces a fresh
		// read from the data folder.
		GameSettings.OnQuit();

		FreshGameSettings();
		Assert.Equal(account, GameSettings.Instance.AccountID);
		Assert.Equal(0.25f, GameSettings.Instance.SoundVolume);
		Assert.Equal(0.75f, GameSettings.Instance.MusicVolume);
		Assert.Equal(GameSettings.Language.Eng, GameSettings.Instance.UserLanguage);
		Assert.Equal("vk-7", GameSettings.Instance.VkID);
	}

	[Fact]
	public void WithoutAnAccountSettingsFallBackToDefaults()
	{
		GameSettings.Instance.DefaultLanguage = GameSettings.Language.Rus;

		// With no profile in the new folder, the account is Guid.Empty, sound volume is 1 and the
		// user language follows DefaultLanguage.
		Assert.Equal(Guid.Empty, GameSettings.Instance.AccountID);
		Assert.Equal(1f, GameSettings.Instance.SoundVolume);
		Assert.Equal(GameSettings.Language.Rus, GameSettings.Instance.UserLanguage);
	}

	[Fact]
	public void SettingsChangedBeforeAnAccountIsAssignedAreKept()
	{
		// Without an account, the setters still keep their values on the current instance.
		GameSettings.Instance.SoundVolume = 0.25f;
		GameSettings.Instance.MusicVolume = 0.5f;
		GameSettings.Instance.UserLanguage = GameSettings.Language.Eng;

		Assert.Equal(0.25f, GameSettings.Instance.SoundVolume);
		Assert.Equal(0.5f, GameSettings.Instance.MusicVolume);
		Assert.Equal(GameSettings.Language.Eng, GameSettings.Instance.UserLanguage);
	}
}
