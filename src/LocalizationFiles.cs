/// <summary>
/// Names of the localization tables, passed to TextManager.GetText as its file argument. Each value
/// is also the resource file name that TextManager loads from Localizations/&lt;language&gt;/. It
/// must also be registered in TextManager.Initialize, or GetText reports it as an invalid file. For
/// RANK_NAMES the file is "ranks_names" and for RANK_CRITERION_DESCRIPTIONS it is
/// "rank_criterion_types_descriptions", so the constant names and file names differ there.
/// </summary>
public class LocalizationFiles
{
    public const string COMMON = "common";
    public const string UPGRADES_NAMES  = "upgrades_names";
    public const string UPGRADES_DESCRIPTIONS = "upgrades_descriptions";
    public const string ACCEPT_POPUP = "accept_popup";
    public const string UNITS_NAMES = "units_names";
    public const string UNITS_DESCRIPTIONS = "units_descriptions";
    public const string UNITS_TYPES = "units_types";
    public const string ABILITIES_NAMES = "abilities_names";
    public const string ABILITIES_DESCRIPTIONS = "abilities_descriptions";
    public const string LOCATIONS_NAMES = "locations_names";
    public const string LOCATIONS_DESCRIPTIONS = "locations_descriptions";
    public const string ACHIEVEMENTS_NAMES = "achievements_names";
    public const string ACHIEVEMENTS_DESCRIPTIONS = "achievements_descriptions";
    public const string STATS_NAMES = "stats_names";
    public const string STATS_DESCRIPTIONS = "stats_descriptions";
    public const string ITEMS_NAMES = "items_names";
    public const string ITEMS_DESCRIPTIONS = "items_descriptions";
    public const string RANK_NAMES = "ranks_names";
    public const string RANK_CRITERION_DESCRIPTIONS = "rank_criterion_types_descriptions";
    public const string NOTIFICATIONS = "notifications";
    public const string BUFFS_NAMES = "buffs_names";
    public const string BUFFS_DESCRIPTIONS = "buffs_descriptions";
}
