/*
 * Where a settings asset lies under Resources: SettingsSingleton loads it from folder/file name.
 */
public interface ISettingsPath
{
	string GetFolder();

	string GetFileName();
}
