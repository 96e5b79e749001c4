/*
 * Marker for the settings a gadget provider is built from.
 */
namespace Assets.Scripts.Common.Gadgets
{
    public interface IGadgetSettings
    {
    }
}
