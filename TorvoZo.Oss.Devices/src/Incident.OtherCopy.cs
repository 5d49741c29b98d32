/*
 * Defines an abstract, serializable base for incidents that carry an integer code and an info
 * string, with three abstract subclasses that only pass their constructor arguments through.
 * Equality uses the exact runtime type plus the code, so info never affects comparison or hashing.
 */
using System;

namespace TorvoZo.Oss.Devices
{
    [Serializable]
    public abstract class Incident
    {
        private int _code;
        /// <summary>
        /// Starts as empty so the parameterless constructor leaves Info non-null; the other
        /// constructor stores whatever it receives, null included.
        /// </summary>
        private string _info = String.Empty;

        protected Incident()
        {
        }

        protected Incident(int code, string info)
        {
            _code = code;
            _info = info;
        }

        public int Code { get { return _code; } }

        public virtual string Info { get { return _info; } }

        public virtual string Message
        {
            get { return String.Format("Incident of type {0} with code {1}", GetType().Name, _code); }
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            // Requires an exact type match, so two different Fault subclasses with code 5 are
            // unequal.
            if (GetType() != obj.GetType())
                return false;
            return _code == ((Incident) obj)._code;
        }

        public override int GetHashCode()
        {
            // Equal instances share both type and code, so they also share this hash.
            return GetType().GetHashCode() ^ _code;
        }

        public override string ToString()
        {
            return String.Format("Incident type={0}; code={1}; comment={2}", GetType().FullName, _code, _info);
        }

        public static bool operator ==(Incident incident1, Incident incident2)
        {
            // The static Object.Equals returns true for two nulls and false for one null before it
            // calls the override.
            return Object.Equals(incident1, incident2);
        }

        public static bool operator !=(Incident incident1, Incident incident2)
        {
            return !Object.Equals(incident1, incident2);
        }
    }

    [Serializable]
    public abstract class Fault : Incident
    {
        protected Fault()
        {
        }

        protected Fault(int code, string info)
            : base(code, info)
        {
        }
    }

    [Serializable]
    public abstract class Warning : Incident
    {
        protected Warning()
        {
        }

        protected Warning(int code, string info)
            : base(code, info)
        {
        }
    }

    [Serializable]
    public abstract class Irregularity : Incident
    {
        protected Irregularity()
        {
        }

        protected Irregularity(int code, string info)
            : base(code, info)
        {
        }
    }
}
