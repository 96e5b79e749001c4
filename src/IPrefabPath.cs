/*
 * Supplies the Resources path of the prefab a PrefabSingleton instantiates.
 */
public interface IPrefabPath
{
	string GetPrefabPath();
}
