/*
 * Abstract, serializable base that stores a tenant name and an optional active filter in plain
 * get/set properties.
 */
using System;

namespace TorvoZo.Oss.Common
{
    [Serializable]
    public abstract class XssSearchCriteriaBase
    {
        private string _tenantName;
        private ActiveFilter? _activeFilter;

        public string TenantName
        {
            get { return _tenantName; }
            set { _tenantName = value; }
        }

        public ActiveFilter? ActiveFilter
        {
            get { return _activeFilter; }
            set { _activeFilter = value; }
        }

        /// <summary>
        /// Assigns nothing, so a new instance starts with both TenantName and ActiveFilter null.
        /// </summary>
        public XssSearchCriteriaBase()
        {
        }
    }
}
