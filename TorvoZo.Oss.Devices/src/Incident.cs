using System;


namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Represents a device incident.
    /// </summary>
    /// <devdoc>
    /// A device incident can be an error or a warning
    /// </devdoc>
    [Serializable]
    public abstract class Incident
    {
        /// <summary>
        /// The parameterless constructor leaves code 0 and an empty info text.
        /// </summary>
        private int _code = 0;
        private string _info = string.Empty;


        /// <summary>
        /// Register members
        /// </summary>
        protected Incident()
        { }


        /// <summary>
        /// Register members
        /// </summary>
        /// <param name="code"></param>
        protected Incident(int code, string info)
        {
            this._code = code;
            this._info = info;
        }


        /// <summary>
        /// Code of the incident (integer representation of enum)
        /// </summary>
        public int Code
        {
            get { return _code; }
        }


        /// <summary>
        /// A comment message describing the incident
        /// </summary>
        public virtual string Info
        {
            get { return _info; }
        }


        /// <summary>
        /// Message text of the incident
        /// </summary>
        public virtual string Message
        {
            // Built from the short type name and the code only; Info is not included.
            get { return string.Format("Incident of type {0} with code {1}", this.GetType().Name, _code); }
        }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <param name="obj">The <see cref="T:System.Object"/> to compare with the current <see cref="T:System.Object"/>.</param>
        /// <returns>
        /// true if the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            // Equality requires the exact same runtime type and the same code; Info is ignored. A
            // fault and a warning with equal codes are never equal.
            if (obj == null) { return false; }
            if (this.GetType() != obj.GetType()) { return false; }
            return (this._code == ((Incident)obj)._code);
        }


        /// <summary>
        /// Serves as a hash function for a particular type. <see cref="M:System.Object.GetHashCode"/> is suitable for use in hashing algorithms and data structures like a hash table.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // Consistent with Equals: the same type and code always give the same hash, whatever
            // the Info.
            return (this.GetType().GetHashCode() ^ this._code);
        }


        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            return string.Format("Incident type={0}; code={1}; comment={2}", this.GetType().FullName, _code, _info);
        }


        /// <summary>
        /// object.Equals returns true when both are null, false when only one is null, and
        /// otherwise calls the virtual Equals.
        /// </summary>
        public static bool operator ==(Incident incident1, Incident incident2)
        {
            return object.Equals(incident1, incident2);
        }


        public static bool operator !=(Incident incident1, Incident incident2)
        {
            return !(incident1 == incident2);
        }

    }
}
