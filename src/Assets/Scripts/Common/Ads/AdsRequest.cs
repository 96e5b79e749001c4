/*
 * Base for every ad request: it carries the owning provider plus completion and success flags that
 * subclasses set. The manager checks completion through ISyncOperation.IsComplete, which reads the
 * same field the protected IsComplete property writes, then reads IsSuccess and calls Dispose.
 */
namespace Assets.Scripts.Common.Ads
{
    using Dravonex;
    using System;
    using Assets.Scripts.Common.Ads.Requests;

    public abstract class AdsRequest<TProvider, TSettings> : IAdsRequest, ISyncOperation, IDisposable
        where TProvider : AdsProvider<TSettings> where TSettings : IAdsSettings
    {
        #region Fields

        private readonly TProvider provider;
        private bool isComplete;
        private bool isSuccess;

        #endregion

        #region Constructors and Destructors

        protected AdsRequest(TProvider provider)
        {
            Singleton<DebugController>.Instance.Log(string.Format("Start {0}", this.GetType().Name));
            this.provider = provider;
        }

        #endregion

        #region Public Methods and Operators
        
        /// <summary>
        /// Explicit implementation, so the interface method and the protected property can share
        /// the name IsComplete.
        /// </summary>
        bool ISyncOperation.IsComplete()
        {
            return this.isComplete;
        }

        #endregion

        #region Properties

        protected TProvider Provider
        {
            get
            {
                return this.provider;
            }
        }

        protected bool IsComplete
        {
            get
            {
                return this.isComplete;
            }
            set
            {
                this.isComplete = value;
            }
        }

        public bool IsSuccess
        {
            get
            {
                return this.isSuccess;
            }
            set
            {
                this.isSuccess = value;
            }
        }

        #endregion

        /// <summary>
        /// Empty hook; the manager calls it after reading IsSuccess and building the response.
        /// </summary>
        public virtual void Dispose()
        {

        }
    }
}
