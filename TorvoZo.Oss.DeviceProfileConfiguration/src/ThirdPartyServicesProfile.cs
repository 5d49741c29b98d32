/*
 * Models third-party service connections: a profile holds a list of elements, each with a
 * category, URL, credentials and extra service properties. Category, URL and user name are fixed
 * by the element's constructor; Id and Password stay settable.
 */
using System;
using System.Collections.Generic;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
    [Serializable]
    public class ThirdPartyServicesElement
    {
        // Needed for deserialization
        private ThirdPartyServicesElement() { }

        public ThirdPartyServicesElement(
            ThirdPartyServicesCategory category,
            string url,
            string userName,
            string password)
        {
            this.Category = category;
            this.Url = url;
            this.UserName = userName;
            this.Password = password;
            // An element built through the private constructor has Properties null until it is
            // filled.
            this.Properties = new List<ServiceProperty>();
        }

        public ThirdPartyServicesCategory Category
        {
            get;
            private set;
        }

        /// <summary>
        /// Null until a caller assigns it; no constructor sets it.
        /// </summary>
        public Guid? Id
        {
            get;
            set;
        }

        public string Url
        {
            get;
            private set;
        }

        public string UserName
        {
            get;
            private set;
        }

        public string Password
        {
            get;
            set;
        }

        public IList<ServiceProperty> Properties
        {
            get;
            private set;
        }
    }

    [Serializable]
    public class ThirdPartyServicesProfile : SalesDeviceProfile
    {
        public ThirdPartyServicesProfile(string name) : base(name)
        {
            // The setter is private, so elements are changed only in place through this list.
            this.Elements = new List<ThirdPartyServicesElement>();
        }

        public IList<ThirdPartyServicesElement> Elements
        {
            get;
            private set;
        }
    }
}
