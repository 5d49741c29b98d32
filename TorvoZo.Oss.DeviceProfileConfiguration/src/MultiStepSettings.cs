/*
 * Holds a profile's multi-step groups in a list that starts empty and is changed through its
 * getter, plus an optional id.
 */
using System;
using System.Collections.Generic;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
    [Serializable]
    public class MultiStepSettings
    {
        #region Public Properties
        public Guid? Id { get; set; }
        private List<MultiStepGroup> _multiStepGroups = new List<MultiStepGroup>();
        public List<MultiStepGroup> MultiStepGroups { get { return _multiStepGroups; } }
        #endregion
    }
}
