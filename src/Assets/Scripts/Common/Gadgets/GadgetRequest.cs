/*
 * Base for platform request objects that GadgetManager runs as coroutine operations. A concrete
 * request does its work, then sets IsComplete and IsSuccess through the protected setters. The
 * manager reads IsSuccess after its yield and disposes the request when its using block ends.
 */
using Dravonex;

namespace Assets.Scripts.Common.Gadgets
{
    public abstract class GadgetRequest<TProvider, TGadgetProvider, TSettings>
        : IGadgetRequest
            where TProvider : GadgetSpecProvider<TGadgetProvider, TSettings>
            where TGadgetProvider : GadgetProvider<TSettings>
            where TSettings : IGadgetSettings
    {
        private readonly TProvider _Provider;
        private bool _IsComplete;
        private bool _IsSuccess;

        protected GadgetRequest(TProvider provider)
        {
            // GetType returns the concrete subclass, so the log names the actual request rather
            // than this base.
            DebugController.Instance.Log(string.Format("Start {0}", this.GetType().Name));
            _Provider = provider;
        }

        #region ISyncOperation
        /// <summary>
        /// <see cref="ISyncOperation.IsComplete()"/>
        /// </summary>
        bool ISyncOperation.IsComplete()
        {
            // Reads the same field as the public IsComplete, so it stays false until a subclass
            // sets it.
            return _IsComplete;
        }
        #endregion

        #region Interface & Properties

        public TProvider Provider { get { return _Provider; } }
        public bool IsComplete{
            get { return _IsComplete; }
            protected set { _IsComplete = value; }
        }

        public bool IsSuccess
        {
            get { return _IsSuccess; }
            protected set { _IsSuccess = value; }
        }
        
        public GadgetType PlatformType { get { return _Provider.PlatformType; } }

        #endregion


        public virtual void Dispose()
        {
        }
    }
}
