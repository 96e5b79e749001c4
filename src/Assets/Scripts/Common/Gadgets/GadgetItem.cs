/*
 * Base for billing data that records at construction which platform type it belongs to; the value
 * cannot change afterwards.
 */
namespace Assets.Scripts.Common.Gadgets
{
    public abstract class GadgetItem
    {
        private readonly GadgetType platformType;

        protected GadgetItem(GadgetType platformType)
        {
            this.platformType = platformType;
        }

        public GadgetType PlatformType
        {
            get { return platformType; }
        }
    }
}
