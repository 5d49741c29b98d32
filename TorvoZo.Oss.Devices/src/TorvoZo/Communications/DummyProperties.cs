using System;

namespace TorvoZo.Communications
{
    /// <summary>
    /// Dummy specific properties.
    /// </summary>
    public class DummyProperties : Properties
    {
        /// <summary>
        /// identification of dummy port
        /// </summary>
        private string _identification = string.Empty;

        #region constructors / destructors

        /// <summary>
        /// constructor will create an default instance
        /// </summary>
        public DummyProperties()
        { }

        /// <summary>
        /// constructor will create an instance with the given identification
        /// </summary>
        /// <param name="identification">identification string</param>
        public DummyProperties(string identification)
        {
            // A null or empty identification is rejected, so a port set up through this
            // constructor always has a usable key.
            if (String.IsNullOrEmpty(identification))
                throw new ArgumentNullException("identification");

            _identification = identification;
        }
        #endregion

        #region public properties

        /// <summary>
        /// identification of dummy port
        /// </summary>
        public string Identification
        {
            get { return _identification; }
            set
            {
                // Null and empty values both throw ArgumentNullException, even though an empty
                // string is not null.
                if (String.IsNullOrEmpty(value))
                    throw new ArgumentNullException("value");

                _identification = value;
            }
        }
        #endregion

        #region public methods

        public override string ToString()
        {
            string value = "DummyProperties/identification=" + _identification;
            return value;
        }
        #endregion

        #region protected methods

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        #endregion
    }
}
