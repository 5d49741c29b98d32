/*
 * Bundles a position index, an error flag and an IAttributeUIManager into one object. Only the
 * constructor sets the three values, and the class offers getters alone, so they stay fixed.
 */
using System;

namespace TorvoZo.OposCashDesk.AttributeSelectionGui
{
    public class AttributeUIManagerContainer
    {
        #region Fields
        private int _index;
        private bool _isError;
        private IAttributeUIManager _iAttributeUIManager;
        #endregion

        #region Properties
        public int Index
        {
            get
            {
                return _index;
            }
        }

        public bool IsError
        {
            get
            {
                return _isError;
            }
        }

        public IAttributeUIManager IAttributeUIManagerX
        {
            get
            {
                return _iAttributeUIManager;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Stores the arguments unchecked; a null manager or negative index is accepted and later
        /// returned as is.
        /// </summary>
        public AttributeUIManagerContainer(int index, bool isError, IAttributeUIManager iAttributeUIManager)
        {
            _index = index;
            _isError = isError;
            _iAttributeUIManager = iAttributeUIManager;
        }
        #endregion
    }
}
