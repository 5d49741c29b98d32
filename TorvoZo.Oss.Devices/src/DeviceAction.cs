using System;

namespace TorvoZo.Oss.Devices 
{
    /// <summary>
    /// This class describes an action that can be executed by the device. This is implemented as an abstract
    /// class so that derived types of actions can be added without changing the behavior of the interface.
    /// </summary>
    [Serializable]
    public abstract class DeviceAction
    {
        private string _name = string.Empty;
        private object _synchronizer = new object();
        private string _description = string.Empty;
        /// <summary>
        /// Each instance gets its own ID when constructed; Clone in the derived classes builds a
        /// new instance and so gets a new ID, while Copy keeps the target's ID.
        /// </summary>
        private readonly Guid guid = Guid.NewGuid();

        /// <summary>
        /// plain default constructor . 
        /// </summary>
        protected DeviceAction()
        {
        }

        /// <summary>
        /// Constructor with a name 
        /// </summary>
        /// <param name="name"></param>
        protected DeviceAction(string name)
        {
            // The description defaults to the name.
            _name = name;
            _description = name;
        }

        /// <summary>
        /// Constructor with a name and a description 
        /// </summary>
        /// <param name="name"></param>
        /// <param name="description"></param>
        protected DeviceAction(string name, string description)
        {
            _name = name;
            _description = description;
        }

        #region Synchronized access

        /// <summary>
        /// Provides a lock-mechanism to the internal data. This is useful to use when the
        /// user wants to be sure that no other operation is performed while input data
        /// is processed.
        /// </summary>
        protected object Synchronizer
        {
            // Derived classes lock on this same object, so base and derived properties share one
            // lock.
            get { return _synchronizer; }
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Name of the device action that has to be executed. This value will be retrieved 
        /// from the corresponding device driver configuration, if the action has been defined inside 
        /// the configuration - otherwise it will be not set at all (see also 
        /// <see cref="DeviceConfig.AddDeviceAction"/>.
        /// </summary>
        public virtual string Name
        {
            get
            {
                lock (Synchronizer)
                {
                    return _name;
                }
            }
            set
            {
                // NameChanged is raised inside the lock and on every set, even when the value is
                // the same.
                lock (Synchronizer)
                {
                    _name = value;
                    OnNameChanged(new EventArgs());
                }
            }
        }

        /// <summary>
        /// Invocation of this event is triggered on each change of the name of this
        /// device action instance.
        /// </summary>
        public event EventHandler NameChanged;

        /// <summary>
        /// Overridable event raiser of the NameChanged event.
        /// </summary>
        protected void OnNameChanged(System.EventArgs e)
        {
            if (NameChanged != null)
                NameChanged(this, e);
        }

        /// <summary>
        /// Optional additional description of this device action.
        /// </summary>
        public virtual string Description
        {
            get
            {
                lock (Synchronizer)
                {
                    return _description;
                }
            }
            set
            {
                // Same as Name: DescriptionChanged is raised inside the lock on every set.
                lock (Synchronizer)
                {
                    _description = value;
                    OnDescriptionChanged(new EventArgs());
                }
            }
        }

        /// <summary>
        /// Invocation of this event is triggered on each description change of the name of this
        /// device action instance.
        /// </summary>
        public event EventHandler DescriptionChanged;

        /// <summary>
        /// Overridable event raiser of the DescriptionChanged event.
        /// </summary>
        protected void OnDescriptionChanged(System.EventArgs e)
        {
            if (DescriptionChanged != null)
                DescriptionChanged(this, e);
        }

        #endregion

        #region Public methods

        public virtual Guid GetId()
        {
            // The ID is fixed for the lifetime of the instance; changing Name or Description does
            // not affect it.
            return guid;
        }

        #endregion
    }
}
