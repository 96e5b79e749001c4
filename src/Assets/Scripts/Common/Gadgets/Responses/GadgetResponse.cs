namespace Assets.Scripts.Common.Gadgets.Responses
{
    /// <summary>
    /// Base class for response base result
    /// </summary>
    public class GadgetResponse
    {
        private readonly bool _IsSuccess;

        public GadgetResponse(bool isSuccess)
        {
            _IsSuccess = isSuccess;
        }

        /// <summary>
        /// Get value of the status operation
        /// </summary>
        public bool IsSuccess { get { return _IsSuccess; } }
    }
}
