/*
 * One config file format: saves and loads the object a ConfigInfo describes.
 */
public interface IConfigStorage
{
	void SaveConfig(ConfigInfo configInfo, object data);

	object LoadConfig(ConfigInfo configInfo);
}
