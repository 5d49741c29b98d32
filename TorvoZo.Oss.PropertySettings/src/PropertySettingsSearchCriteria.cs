/*
 * Describes a search for property settings by a required key, optionally narrowed to a single
 * owner, and builds on the shared search criteria base.
 */
using System;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.PropertySettings
{
    public class PropertySettingsSearchCriteria : DcmSearchCriteriaBase
    {
        private readonly string _key;
        private Guid? _ownerId;

        /// <summary>
        /// The key of the property which is mandatory
        /// </summary>
        public string Key
        {
            get { return this._key; }
        }
        
        public Guid? OwnerId
        {
            get { return this._ownerId; }
            set
            {
                // Assigning null is ignored, so an owner filter cannot be cleared once set;
                // setting an id and then null leaves the id in place.
                if ( value.HasValue )
                {
                    this._ownerId = value;
                }
            }
        }

        public PropertySettingsSearchCriteria( string key)
        {
            // Empty keys also throw ArgumentNullException, so Key is never empty when built
            // through this constructor.
            if ( string.IsNullOrEmpty( key ) )
            {
                throw new ArgumentNullException( nameof( key ) );
            }
            this._key = key;
        }

        private PropertySettingsSearchCriteria()
        {
        }
    }
}
