/*
 * A group for multi-step product selection with a localized name, an optional sort order, text and
 * background colors, and vending and reload flags. The flags and colors can only be given through
 * the public constructor. Products are added through MultiStepProducts, which has no setter.
 */
using System;
using System.Collections.Generic;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Apm;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
    [Serializable]
    public class MultiStepGroup
    {
        #region Public Properties
        public int? SortOrder { get; set; }
        public bool UseForVending { get; private set; }
        public bool UseForReload { get; private set; }
        public Guid? Id { get; set; }
        public VmColor TextColor { get; private set; }
        public VmColor BackgroundColor { get; private set; }

        private List<LocalizedText> _name = new List<LocalizedText>();
        public List<LocalizedText> Name
        {
            get { return _name; }
            // Null clears the current name list rather than storing null, so Name is never null.
            set
            {
                if (value != null)
                    _name = value;
                else
                    _name.Clear();
            }
        }
        private List<MultiStepProduct> _multiStepProducts = new List<MultiStepProduct>();
        public List<MultiStepProduct> MultiStepProducts { get { return _multiStepProducts; } }
        #endregion

        #region Constructors

        public MultiStepGroup(bool useForVending, bool useForReload, VmColor textColor, VmColor backgroundColor)
        {
            this.UseForVending = useForVending;
            this.UseForReload = useForReload;
            this.TextColor = textColor;
            this.BackgroundColor = backgroundColor;
        }

        /// <summary>
        /// Leaves both flags false and both colors at their default values.
        /// </summary>
        private MultiStepGroup() { }
        #endregion
    }
}
