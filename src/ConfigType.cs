/// <summary>
/// Keys for the kinds of configuration data, from dungeon room layouts to storyline scenario state.
/// </summary>
public enum ConfigType
{
	DungeonRoomSpritePositions,
	DungeonRoomObjectOffsets,
	DravonexAtlases,
	RefAtlases,
	SettingsProfiles,
	Dialogs,
	ShopPurchaseItemsSort,
	EffectPaths,
	StaticData,
	GlobalMapNodes,
	GlobalMapNodeGraphLine,
	StorylineScenariosState,
}
