/*
 * Base outcome of a device call, holding only whether the method succeeded. TransactionResult
 * extends it with transaction and receipt data.
 */
using System;
using System.Text;

namespace TorvoZo.FiscalDevices
{
    [Serializable]
    public class Result
    {
        #region private fields ....................................................................

        private bool _methodSuccessful;

        #endregion

        #region public properties .................................................................

        public bool MethodSuccessful
        {
            get { return _methodSuccessful; }
        }
        #endregion

        #region Constructors .....................................................................

        public Result(bool methodSuccessful)
        {
            _methodSuccessful = methodSuccessful;
        }

        #endregion
        
        /// <summary>
        /// Output is the runtime type name, a colon line, and then MethodSuccessful='True' or
        /// 'False' with no trailing line break. Because GetType is used, a TransactionResult prints
        /// its own type name here.
        /// </summary>
        public virtual string ToExtendedString()
        {
            StringBuilder sb = new StringBuilder(GetType().ToString());
            sb.AppendLine(":");
            sb.AppendFormat("MethodSuccessful='{0}'", MethodSuccessful.ToString());
            return sb.ToString();
        }
    }
}
