namespace Assets.Scripts.Common.Gadgets.Responses
{
    /// <summary>
    /// Base class to materialize the generic result for response
    /// </summary>
    /// <typeparam name="T">
    /// Type of the return result from the response
    /// </typeparam>
    public class GadgetResponseWithItem<T> : GadgetResponse
        where T : class
    {

        private readonly T _Item;

        public GadgetResponseWithItem(bool isSuccess, T item) : base(isSuccess)
        {
            _Item = item;
        }

        /// <summary>
        /// Get instance of the <see cref="T"/>type
        /// </summary>
        public T Item { get { return _Item; } }
    }
}
