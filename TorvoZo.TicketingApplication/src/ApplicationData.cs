using System;
using System.Collections.Generic;
using TorvoZo.TicketingInterface;

namespace TorvoZo.TicketingApplication
{
    /// <summary>
    /// The data the ticketing interfaces keep between their runs: the product definitions of the cash desk's
    /// price lists, with the tag of the cash desk they were read from.
    /// </summary>
    [Serializable]
    public class ApplicationData
    {
        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="cashDeskTag">The tag of the cash desk.</param>
        /// <param name="productDefinitions">The product definitions by product number.</param>
        public ApplicationData(ApplicationTag cashDeskTag, Dictionary<uint, ProductDefinition> productDefinitions)
        {
            _cashDeskTag = cashDeskTag;
            _productDefinitions = productDefinitions;
        }

        #endregion

        #region Properties

        private ApplicationTag _cashDeskTag;
        private Dictionary<uint, ProductDefinition> _productDefinitions;

        /// <summary>
        /// The product definitions by product number.
        /// </summary>
        public Dictionary<uint, ProductDefinition> ProductDefinitions
        {
            get { return _productDefinitions; }
        }

        #endregion
    }
}
