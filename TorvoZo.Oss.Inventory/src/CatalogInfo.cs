/*
 * Carries a catalog's identity: id, contractor, full name and short name. All are fixed at
 * construction and have no setters.
 */
using System;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.Inventory {
    [Serializable()]
    public class CatalogInfo {

        private Guid _id;
        private string _name;
        private string _shortName;
        private Contractor _contractor;

        public Guid Id {
            get {
                return _id;
            }
        }

        public string Name {
            get {
                return _name;
            }
        }

        public string ShortName {
            get {
                return _shortName;
            }
        }

        public Contractor Contractor {
            get {
                return _contractor;
            }
        }

        /// <summary>
        /// Rejects Guid.Empty ids. A contractor is required unless isMasterCatalog is true. That
        /// flag is used only for this check and is not stored.
        /// </summary>
        public CatalogInfo(Guid id, Contractor contractor, String name, string shortName, bool isMasterCatalog = false) {
            if (id == Guid.Empty) {
                throw new ArgumentOutOfRangeException("id", "No valid identifier");
            }
            if (!isMasterCatalog && contractor == null) {
                throw new ArgumentNullException("contractor");
            }
            this._id = id;
            this._contractor = contractor;
            this._name = name;
            this._shortName = shortName;
        }

        /// <summary>
        /// Leaves every field at its default, including the empty id that the public constructor
        /// refuses.
        /// </summary>
        private CatalogInfo() {
        }

        /// <summary>
        /// Returns the full name, which may be null because the constructor does not check it.
        /// </summary>
        public override string ToString() {
            return _name;
        }

    }

}
