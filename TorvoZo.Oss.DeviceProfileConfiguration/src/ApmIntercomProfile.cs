/*
 * Sales device profile for the intercom. It holds an enable switch fixed at construction, the
 * tenant number, the button delay and an optional warning dialog with its timeout and localized
 * text.
 */
using System;
using System.Collections.Generic;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
    [Serializable]
    public class ApmIntercomProfile : SalesDeviceProfile
    {
        private IList<LocalizedText> _warningDialogText = new List<LocalizedText>();

        public bool EnableIntercom
        {
            get;
            private set;
        }

        public string TenantNumber
        {
            get;
            set;
        }

        public int? IntercomButtonDelay
        {
            get;
            set;
        }

        public bool? ShowIntercomWarningDialog
        {
            get;
            set;
        }

        public int? WarningDialogTimeout
        {
            get;
            set;
        }

        /// <summary>
        /// Assigning null clears the current list instead of storing null, so the getter never
        /// returns null. A non-null list is kept by reference, so any later change the caller makes
        /// to it shows up here.
        /// </summary>
        public IList<LocalizedText> WarningDialogText
        {
            get
            {
                return _warningDialogText;
            }
            set
            {
                if (value != null)
                    _warningDialogText = value;
                else
                    _warningDialogText.Clear();
            }
        }

        public ApmIntercomProfile(string name, bool enableIntercom)
            : base(name)
        {
            EnableIntercom = enableIntercom;
        }
    }
}
