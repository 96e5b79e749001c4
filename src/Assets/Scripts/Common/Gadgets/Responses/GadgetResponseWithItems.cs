using System;
using System.Collections.Generic;
using System.Linq;

namespace Assets.Scripts.Common.Gadgets.Responses
{
    /// <summary>
    /// Base class to materialize the generic result for response
    /// </summary>
    /// <typeparam name="T">
    /// Type of the return result from the response
    /// </typeparam>
    public class GadgetResponseWithItems<T> : GadgetResponse
        where T : class
    {
        private readonly Dictionary<String, T> _Items;

        public GadgetResponseWithItems(bool isSuccess, Dictionary<String, T> items) : base(isSuccess)
        {
            _Items = items;
        }
       
        /// <summary>
        /// Get instance of the <see cref="IEnumerable{T}"/>interface
        /// </summary>
        public Dictionary<String, T> Items { get { return _Items; } }
    }
}
