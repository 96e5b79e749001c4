/*
 * Base for components that write their own config, with SaveConfig as the single hook.
 */
using UnityEngine;

public abstract class ConfigProvider : MonoBehaviour
{
    public abstract void SaveConfig();
}
