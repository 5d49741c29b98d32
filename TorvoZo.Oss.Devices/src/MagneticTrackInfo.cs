using System;

namespace TorvoZo.Oss.Devices {
    /// <summary>
    ///	Class <see cref="MagneticTrackInfo"/> holds informations about the magnetic tracks of a ticket.
    /// </summary>
    public class MagneticTrackInfo {
        private int _samplesSize;
        private byte _timeFilter;
        private byte _noise;
        private byte _signalFilter;
        private int _trigger;
        private byte _speed;
        private byte _acceleration;
        /// <summary>
        /// Never null: it starts empty and the setter rejects null. The caller's array is kept by
        /// reference, not copied.
        /// </summary>
        private byte[] _samplesArray = new byte[0];
        
        /// <summary>
        /// An int, although the constructor takes a byte. Values from the constructor are therefore
        /// 0 to 255, while the setter accepts any int.
        /// </summary>
        private int _tracks;
        private byte _track05;
        private byte _track16;
        private byte _track27;
        private byte _track38;
        private byte _track49;
        
        /// <summary>
        /// All settings are zero and the samples array is empty.
        /// </summary>
        public MagneticTrackInfo() {
        }
        
        /// <summary>
        /// Each parameter goes into its field unchanged; no range checks are made.
        /// </summary>
        public MagneticTrackInfo(int samplesSize,
                byte timeFilter,
                byte noise,
                byte signalFilter,
                int trigger,
                byte speed,
                byte acceleration,
                byte tracks,
                byte track05,
                byte track16,
                byte track27,
                byte track38,
                byte track49) {
            
            this._samplesSize = samplesSize;
            this._timeFilter = timeFilter;
            this._noise = noise;
            this._signalFilter = signalFilter;
            this._trigger = trigger;
            this._speed = speed;
            this._acceleration = acceleration;
            
            this._tracks = tracks;
            this._track05 = track05;
            this._track16 = track16;
            this._track27 = track27;
            this._track38 = track38;
            this._track49 = track49;
        }
        
        /// <summary>
        ///	Gets or sets the array holding all samples measured on a ticket.
        /// </summary>
        /// <value>
        ///	An array of <see cref="Byte"/> containing the samples.
        ///	The default is an empty array.
        /// </value>
        /// <exception cref="ArgumentNullException">
        ///	Occurs when attempting to set the property to <see langword="null"/>.
        /// </exception>
        public byte[] SamplesArray {
            get {
                return this._samplesArray;
            }
            set {
                if (null == value)
                    throw new ArgumentNullException("value");
                // Nothing keeps SamplesSize in step with the length of this array.
                this._samplesArray = value;
            }
        }
        
        /// <summary>
        ///	Gets or sets the trigger setting. By increasing the trigger setting, you will inactivate the
        ///	golden surf spots.
        /// </summary>
        public int Trigger {
            get {
                return this._trigger;
            }
            set {
                this._trigger = value;
            }
        }
        
        /// <summary>
        ///	Gets or sets the trigger (AD converter) setting. By increasing the trigger setting, you will inactivate the
        ///	golden surf spots.
        /// </summary>
        /// 
        /// <remarks>
        /// Use this property instead of the <see cref="Trigger"/> property to support other TorvoZo products besides Control Dispenser.
        /// </remarks>
        public int ADTrigger {
            // Shares its field with Trigger, so setting either property changes both.
            get {
                return this._trigger;
            }
            set {
                this._trigger = value;
            }
        }
        
        /// <summary>
        ///	Gets or sets the total sample size. The unit is number of bytes.
        /// </summary>
        public int SamplesSize {
            get {
                return this._samplesSize;
            }
            set {
                this._samplesSize = value;
            }
        }
        
        /// <summary>
        ///	Gets or sets the time filter setting. The unit is number of samples.
        /// </summary>
        /// <remarks>
        /// This parameter defines the range of samples to choose from.
        /// Example: A time filter of 5 defines a window of 5 samples. Within this window the maximum and minimum peak of the first and second half will be determined.
        ///	Later on, the largest peak detection procedure will be performed.
        /// </remarks>
        public byte TimeFilter {
            get {
                return this._timeFilter;
            }
            set {
                this._timeFilter = value;
            }
        }
        
        /// <summary>
        ///	Gets or sets the noise setting.
        /// </summary>
        /// <remarks>
        ///	In order to compute a peak, the height must be minimum 2 * Noise. Noise always must be smaller than the peak setting.
        ///	The signal strength and noise level depend on the mag-stripe coding properties (Hi/Lo-Coercivity, remanent induction)
        ///	and on the magnetic head manufacturing and surface wear.
        /// </remarks>
        public byte Noise {
            // Not checked against the peak settings. The rule in the remarks is left to the
            // caller.
            get {
                return this._noise;
            }
            set {
                this._noise = value;
            }
        }
        
        public byte SignalFilter {
            get {
                return this._signalFilter;
            }
            set {
                this._signalFilter = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the tape speed setting.
        /// </summary>
        public byte Speed {
            get {
                return this._speed;
            }
            set {
                this._speed = value;
            }
        }
        
        public byte Acceleration {
            get {
                return this._acceleration;
            }
            set {
                this._acceleration = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the magnetic tracks to be used. 
        /// </summary>
        /// <remarks>This byte is a bit mask for tracks 0 through 7 (least significant bit set to track 7)</remarks>
        public int Tracks {
            // Stored as given; no bits are masked or checked.
            get {
                return this._tracks;
            }
            set {
                this._tracks = value;
            }
        }
        
        /// <summary>
        ///	Gets or sets the peak setting between track 5 and track 0.
        /// </summary>
        /// <remarks>
        ///	<para>
        ///	The greater the minimum peak setting, the longer it takes for the respective channel to deactivate.
        ///	For example, a minimum peak setting of 10 reverts into a lag of approximately 10/300s.
        ///	Vice versa, a quick golden surf spot usually goes for a peak setting smaller than 15.
        ///	</para>
        ///	<para>
        ///	If the larger peak is lower than Peak00, the motor is stopped. During the last chance
        ///	the magnetic test has to be repeated, during which no ticket arrives. The peak settings
        ///	are valid for 50/60 Hz power supplies. For 4Hz systems the values have to be doubled (x 2) !
        ///	</para>
        /// </remarks>
        public byte Track05 {
            // In the remarks' example, 10/300 s is about 33 ms.
            get {
                return this._track05;
            }
            set {
                this._track05 = value;
            }
        }
        
        /// <summary>
        ///	Gets or sets the peak setting between track 6 and track 1.
        /// </summary>
        public byte Track16 {
            get {
                return this._track16;
            }
            set {
                this._track16 = value;
            }
        }
        
        /// <summary>
        ///	Gets or sets the peak setting between track 7 and track 2.
        /// </summary>
        public byte Track27 {
            get {
                return this._track27;
            }
            set {
                this._track27 = value;
            }
        }
        
        /// <summary>
        ///	Gets or sets the peak setting between track 8 (not physically available) and track 3.
        /// </summary>
        /// <remarks>
        ///	For DMM0: tracks 5 - 0; DMM6: tracks 6 - 1, ..
        /// </remarks>
        public byte Track38 {
            get {
                return this._track38;
            }
            set {
                this._track38 = value;
            }
        }
        
        /// <summary>
        ///	Gets or sets the peak setting between track 9 (not physically available) and track 4.
        /// </summary>
        public byte Track49 {
            get {
                return this._track49;
            }
            set {
                this._track49 = value;
            }
        }

    }
}
