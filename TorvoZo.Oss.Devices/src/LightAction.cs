using System;

namespace TorvoZo.Oss.Devices 
{
    /// <summary>
    /// This class describes a light action which can be executed on an Fal3xx driver. A light
    /// action contains the settings for controlling the lights of the driver.
    /// 
    /// Light actions are identified by a name and contains the light mode; this mode defines
    /// the behavior of the lights.
    /// </summary>
    [Serializable]
    public class LightAction : DeviceAction, ICloneable
    {
        private LightColor light1;
        private LightColor light2;
        /// <summary>
        /// Constructors without a mode or colors leave these at the zero value of their type.
        /// </summary>
        private LightMode mode;

        /// <summary>
        /// Light action constructor.
        /// </summary>
        /// <param name="description">Defines the description of the action.</param>
        public LightAction( string description )
            : base( description )
        {
        }

        /// <summary>
        /// Light action constructor.
        /// </summary>
        /// <param name="name">Defines the name of the action.</param>
        /// <param name="description">Defines the description of the action.</param>
        public LightAction( string name, string description )
            : base( name, description )
        {
        }

        /// <summary>
        /// Light action constructor.
        /// </summary>
        /// <param name="description">Defines the name of the action.</param>
        /// <param name="mode">Defines the behavior of the lights.</param>
        /// <param name="light1"><see cref="LightColor"/> of light1.</param>
        public LightAction( string description, LightMode mode, LightColor light1 )
            : base( description )
        {
            this.mode = mode;
            this.light1 = light1;
            // The one-light form sets light 2 to None explicitly.
            this.light2 = LightColor.None;
        }

        /// <summary>
        /// Light action constructor.
        /// </summary>
        /// <param name="description">Defines the name of the action.</param>
        /// <param name="mode">Defines the behavior of the lights.</param>
        /// <param name="light1">Color of light1</param>
        /// <param name="light2">Color of light2</param>
        public LightAction( string description, LightMode mode, LightColor light1, LightColor light2 )
            : base( description )
        {
            this.mode = mode;
            this.light1 = light1;
            this.light2 = light2;
        }

        /// <summary>
        /// <see cref="LightColor">Color</see> of light1.
        /// </summary>
        public LightColor Light1
        {
            get
            {
                lock (Synchronizer)
                {
                    return light1;
                }
            }
            set
            {
                lock (Synchronizer)
                {
                    // Light1Changed is raised inside the lock on every set, even if the color is
                    // unchanged.
                    light1 = value;
                    OnLight1Changed(new EventArgs());
                }
            }
        }

        /// <summary>
        /// Invocation of this event is triggered on each color change of light 1 of this light action.
        /// </summary>
        public event EventHandler Light1Changed;

        /// <summary>
        /// Overridable event raiser of the Light1Changed event.
        /// </summary>
        protected void OnLight1Changed(System.EventArgs e)
        {
            if (Light1Changed != null) 
                Light1Changed(this, e);
        }

        /// <summary>
        /// <see cref="LightColor">Color</see> of light2.
        /// </summary>
        public LightColor Light2
        {
            get
            {
                lock (Synchronizer)
                {
                    return light2;
                }
            }
            set
            {
                lock (Synchronizer)
                {
                    light2 = value;
                    OnLight2Changed(new EventArgs());
                }
            }
        }

        /// <summary>
        /// Invocation of this event is triggered on each color change of light 2 of this light action.
        /// </summary>
        public event EventHandler Light2Changed;

        /// <summary>
        /// Overridable event raiser of the Light2Changed event.
        /// </summary>
        protected void OnLight2Changed(System.EventArgs e)
        {
            if (Light2Changed != null) 
                Light2Changed(this, e);
        }

        /// <summary>
        /// <see cref="LightMode">Mode</see> of the lights.
        /// </summary>
        public LightMode Mode
        {
            get
            {
                lock (Synchronizer)
                {
                    return mode;
                }
            }
            set
            {
                lock (Synchronizer)
                {
                    // ModeChanged is raised inside the lock on every set.
                    mode = value;
                    OnModeChanged(new EventArgs());
                }
            }
        }

        /// <summary>
        /// Invocation of this event is triggered on each mode change of this light action.
        /// </summary>
        public event EventHandler ModeChanged;

        /// <summary>
        /// Overridable event raiser of the ModeChanged event.
        /// </summary>
        protected void OnModeChanged(System.EventArgs e)
        {
            if (ModeChanged != null) 
                ModeChanged(this, e);
        }

        /// <summary>
        ///     Copy the contents of <paramref name="lightAction"/> into this object.
        /// </summary>
        /// <param name="lightAction"></param>
        public void Copy(LightAction lightAction)
        {
            if (lightAction == null)
                throw new ArgumentNullException("lightAction");

            // Fields are written directly, so Light1Changed, Light2Changed and ModeChanged are not
            // raised. Each getter on the source takes its lock separately, so the three values are
            // not read as one snapshot.
            this.light1 = lightAction.Light1;
            this.light2 = lightAction.Light2;
            this.mode = lightAction.Mode;
            // Name and Description go through their properties and raise NameChanged and
            // DescriptionChanged.
            this.Name = lightAction.Name;
            this.Description = lightAction.Description;
        }

        #region ICloneable Members

        /// <summary>
        /// ICloneable method.
        /// </summary>
        /// <returns>The cloned object.</returns>
        public object Clone()
        {
            // The empty strings passed to the constructor are overwritten by the initializer; the
            // clone gets a new ID from GetId.
            return new LightAction("", "")
            {
                light1 = this.light1,
                light2 = this.light2,
                mode = this.mode,
                Name = this.Name,
                Description = this.Description,
            };
        }

        #endregion
    }
}
