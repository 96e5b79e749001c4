/*
 * The platforms a gadget provider (billing, notifications) can stand for; Undefined when there is none.
 */
namespace Assets.Scripts.Common.Gadgets
{
    public enum GadgetType
    {
        Undefined,
        Android,
        IOS,
        Amazon
    }
}
