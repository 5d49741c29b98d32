/*
 * Parses a dotted four-part version string into integers and compares it against other version
 * strings. Every comparison operator takes a string on the right and passes it to CompareTo, which
 * parses it and orders the parts as major, minor, build, then revision. GetRecentVersion uses
 * those operators to pick, from a list of strings, the highest version still below this one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;


namespace TorvoZo.Oss.Common
{
    public class VersionNumber : IComparable
    {
        private int _major;
        public int Major { get { return this._major; } }

        private int _minor;
        public int Minor { get { return this._minor; } }

        private int _build;
        public int Build { get { return this._build; } }

        private int _revision;
        public int Revision { get { return this._revision; } }

        /// <summary>
        /// Needs at least four dot-separated parts. A missing or non-numeric part becomes
        /// ArgumentException, and any parts after the fourth are ignored, so "1.2.3.4.5" parses as
        /// 1.2.3.4. A null string fails in Split before the try.
        /// </summary>
        public VersionNumber(string versionNumber)
        {
            string[] number = versionNumber.Split('.');

            try
            {
                _major = int.Parse(number[0], CultureInfo.InvariantCulture);
                _minor = int.Parse(number[1], CultureInfo.InvariantCulture);
                _build = int.Parse(number[2], CultureInfo.InvariantCulture);
                _revision = int.Parse(number[3], CultureInfo.InvariantCulture);
            }
            catch
            {
                throw new ArgumentException("Invalid version number", "versionNumber");
            }
        }

        public string GetRecentVersion(List<string> versions)
        {
            string recent = null;
            foreach (string version in versions)
            {
                if (this > version)
                {
                    if (recent == null)
                    {
                        recent = version;
                    }
                    else
                    {
                        if ((new VersionNumber(version)) > (recent))
                        {
                            recent = version;
                        }
                    }
                }
            }

            return recent;
        }

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="obj">The <see cref="T:System.Object"/> to compare with the current object.</param>
        /// <returns>
        /// true if the specified object is equal to the current object; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            // A VersionNumber is compared part by part and a version string through CompareTo;
            // any other argument, including null, is not equal.
            if (obj is VersionNumber)
            {
                VersionNumber other = (VersionNumber)obj;
                return this._major == other._major && this._minor == other._minor
                    && this._build == other._build && this._revision == other._revision;
            }
            if (obj is string) return (this.CompareTo(obj) == 0);
            return false;
        }

        /// <summary>
        /// Each operator reaches CompareTo, so an unparsable right-hand string throws
        /// ArgumentException and a null one throws ArgumentNullException.
        /// </summary>
        public static bool operator <(VersionNumber versionNumber, string version)
        {
            return (versionNumber.CompareTo(version) < 0);
        }

        public static bool operator >(VersionNumber versionNumber, string version)
        {
            return (versionNumber.CompareTo(version) > 0);
        }

        public static bool operator ==(VersionNumber versionNumber, string version)
        {
            return (versionNumber.CompareTo(version) == 0);
        }
        public static bool operator !=(VersionNumber versionNumber, string version)
        {
            return (versionNumber.CompareTo(version) != 0);
        }

        public static bool operator <=(VersionNumber versionNumber, string version)
        {
            return (versionNumber.CompareTo(version) <= 0);
        }
        public static bool operator >=(VersionNumber versionNumber, string version)
        {
            return (versionNumber.CompareTo(version) >= 0);
        }

        public override int GetHashCode()
        {
            return (this._major * 1000 + this._minor * 100 + this._build * 10 + this._revision);
        }

        #region IComparable Members

        public int CompareTo(object obj)
        {
            // Accepts only a non-null string; null, a VersionNumber or any other type throws
            // ArgumentNullException.
            if (!(obj as string != null)) throw new ArgumentNullException("obj");
            VersionNumber other = new VersionNumber((string)obj);

            if (other.Major > this.Major) return -1;
            if (other.Major < this.Major) return 1;
            if (other.Minor > this.Minor) return -1;
            if (other.Minor < this.Minor) return 1;
            if (other.Build > this.Build) return -1;
            if (other.Build < this.Build) return 1;
            if (other.Revision > this.Revision) return -1;
            if (other.Revision < this.Revision) return 1;

            return 0;
        }

        #endregion
    }
}
