/*
 * Carries error details reported by a server: a required exception name, an optional message and
 * number, and a list of parameters. ExtendedServerExceptionDetails adds a fault code, string and
 * actor that are fixed at construction, plus a source and host name that can be set later.
 * PluginExceptionDetails adds nothing beyond the base three-value constructor. Both
 * ToExtendedString versions produce a comma-separated key='value' line that skips empty fields,
 * and the extended version appends its own fields after the base text.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace TorvoZo.Oss.ServiceCommon
{
    //**************************************************************************
    #region Public class ServerExceptionsDetails

    public class ServerExceptionDetails
    {
        #region Public properties

        public string ExceptionName
        {
            get { return _exceptionName; }
        }

        public string ErrorMessage
        {
            get { return _errorMessage; }
        }

        public string ErrorNumber
        {
            get { return _errorNumber; }
        }

        /// <summary>
        /// Returns the stored list itself, so a caller's changes are visible in this instance.
        /// After the four-argument constructor, those changes also show in the caller's original
        /// list.
        /// </summary>
        public List<string> ErrorParams
        {
            get { return _errorParams; }
        }

        #endregion

        #region Private properties

        private string _exceptionName;
        private string _errorMessage;
        private string _errorNumber;
        /// <summary>
        /// Starts as an empty list so that the three-argument constructor never leaves ErrorParams
        /// null.
        /// </summary>
        private List<string> _errorParams = new List<string>();

        #endregion

        //==========================================================================
        #region Public ctors

        public ServerExceptionDetails(string exceptionName, string errorMessage, string errorNumber)
        {
            // An empty name is rejected as well, but it is still reported as
            // ArgumentNullException.
            if (string.IsNullOrEmpty(exceptionName))
            {
                throw new ArgumentNullException("exceptionName");
            }

            _exceptionName = exceptionName;
            // The message and number may be null or empty, and ToExtendedString then leaves them
            // out.
            _errorMessage = errorMessage;
            _errorNumber = errorNumber;
        }

        public ServerExceptionDetails(string exceptionName,
                                      string errorMessage,
                                      string errorNumber,
                                      List<string> errorParams)
        {
            if (string.IsNullOrEmpty(exceptionName))
            {
                throw new ArgumentNullException("exceptionName");
            }
            // A null list is rejected rather than replaced by an empty one, and the given list is
            // kept by reference, not copied.
            if (errorParams == null)
            {
                throw new ArgumentNullException("errorParams");
            }

            _exceptionName = exceptionName;
            _errorMessage = errorMessage;
            _errorNumber = errorNumber;
            _errorParams = errorParams;
        }

        /// <summary>
        /// Not callable from outside. An instance made through it has a null name, which
        /// ToExtendedString would print as ExceptionName=''.
        /// </summary>
        private ServerExceptionDetails()
        {
        }

        #endregion
        //==========================================================================

        /// <summary>
        /// Returns a string with informations about given properties ExceptionName, ErrorMessage and ErrorNumber
        /// </summary>
        /// <returns>Exception informations</returns>
        public virtual string ToExtendedString()
        {
            var sb = new StringBuilder();

            // Example: name "IOException", message "Disk full" and no number give
            // ExceptionName='IOException', ErrorMessage='Disk full'. Values are inserted as they
            // are, so a quote inside a value is not escaped.
            sb.Append("ExceptionName='");
            sb.Append(_exceptionName);
            sb.Append("'");
            if (!string.IsNullOrEmpty(_errorMessage))
            {
                sb.Append(", ErrorMessage='");
                sb.Append(_errorMessage);
                sb.Append("'");
            }
            if (!string.IsNullOrEmpty(_errorNumber))
            {
                sb.Append(", ErrorNumber='");
                sb.Append(_errorNumber);
                sb.Append("'");
            }

            return sb.ToString();
        }
    }

    #endregion

    //**************************************************************************
    #region Public class ExtendedServerExceptionDetails

    public class ExtendedServerExceptionDetails : ServerExceptionDetails
    {
        #region Public properties

        /// <summary>
        /// ErrorSource and Hostname are the only values that can change after construction. Both
        /// start null and are omitted from ToExtendedString until they are set.
        /// </summary>
        public string ErrorSource
        {
            get { return _errorSource; }
            set { _errorSource = value; }
        }

        /// <summary>
        /// The three fault values are internal, so they are readable only inside this assembly, and
        /// only the constructors set them.
        /// </summary>
        internal string FaultCode
        {
            get { return _faultCode; }
        }

        internal string FaultString
        {
            get { return _faultString; }
        }

        internal string FaultActor
        {
            get { return _faultActor; }
        }

        public string Hostname
        {
            get { return _hostname; }
            set { _hostname = value; }
        }

        #endregion

        #region Private properties

        private string _errorSource;
        private string _faultCode;
        private string _faultString;
        private string _faultActor;
        private string _hostname;

        #endregion

        //==========================================================================
        #region Public ctors

        public ExtendedServerExceptionDetails(string exceptionName,
                                      string errorMessage,
                                      string errorNumber,
                                      string faultCode,
                                      string faultString,
                                      string faultActor)
                    : base(exceptionName, errorMessage, errorNumber)
        {
            // Fault values are not checked, and null or empty ones are simply skipped in
            // ToExtendedString.
            _faultCode = faultCode;
            _faultString = faultString;
            _faultActor = faultActor;
        }

        /// <summary>
        /// Passes errorParams to the base constructor, which throws on null. This overload
        /// therefore needs a list, while the other overload uses the base's empty default.
        /// </summary>
        public ExtendedServerExceptionDetails(string exceptionName,
                                      string errorMessage,
                                      string errorNumber,
                                      List<string> errorParams,
                                      string faultCode,
                                      string faultString,
                                      string faultActor)
            : base(exceptionName, errorMessage, errorNumber, errorParams)
        {
            _faultCode = faultCode;
            _faultString = faultString;
            _faultActor = faultActor;
        }

        #endregion
        //==========================================================================

        /// <summary>
        /// Returns a string with informations about given properties ExceptionName, ErrorMessage, ErrorNumber,
        /// ErrorSource, FaultCode, FaultString, FaultActor and Hostname
        /// </summary>
        /// <returns>Exception informations</returns>
        public override string ToExtendedString()
        {
            var sb = new StringBuilder();

            // The base text comes first, so the output always begins with ExceptionName. It is
            // followed by ErrorSource, FaultCode, FaultString, FaultActor and HostName in that
            // fixed order.
            sb.Append(base.ToExtendedString());

            if (!string.IsNullOrEmpty(_errorSource))
            {
                sb.Append(", ErrorSource='");
                sb.Append(_errorSource);
                sb.Append("'");
            }
            if (!string.IsNullOrEmpty(_faultCode))
            {
                sb.Append(", FaultCode='");
                sb.Append(_faultCode);
                sb.Append("'");
            }
            if (!string.IsNullOrEmpty(_faultString))
            {
                sb.Append(", FaultString='");
                sb.Append(_faultString);
                sb.Append("'");
            }
            if (!string.IsNullOrEmpty(_faultActor))
            {
                sb.Append(", FaultActor='");
                sb.Append(_faultActor);
                sb.Append("'");
            }
            if(!string.IsNullOrEmpty(_hostname))
            {
                // The label is written as HostName even though the property is named Hostname, and
                // anything that parses this text must match the label.
                sb.Append(", HostName='");
                sb.Append(_hostname);
                sb.Append("'");
            }
            return sb.ToString();
        }
    }

    #endregion

    //**************************************************************************
    #region Public class PluginExceptionDetails

    public class PluginExceptionDetails : ServerExceptionDetails
    {
        //==================================================================================================
        #region Public ctors
        public PluginExceptionDetails(string exceptionName, string errorMessage, string errorNumber)
             : base(exceptionName, errorMessage, errorNumber) 
        {
            //empty
        }
        #endregion
    }





    #endregion
}
