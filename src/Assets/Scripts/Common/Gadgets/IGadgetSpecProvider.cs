/*
 * One gadget of a platform (billing or notifications), knowing the platform it belongs to.
 */
namespace Assets.Scripts.Common.Gadgets
{
    public interface IGadgetSpecProvider
    {
        GadgetType PlatformType { get; }
    }
}
