/*
 * Holds settings and sample data for reading magnetic tracks: a raw sample byte array with a
 * separate size, filter, noise, trigger, speed and acceleration values, a track count and five
 * per-track bytes. It is a plain property bag with no logic beyond a null check on the sample
 * array. Trigger and ADTrigger are two names for one stored value.
 */
using System;
using System.Runtime.CompilerServices;

namespace TorvoZo.Oss.Devices
{
    public class MagneticTrackInfo
    {
        /// <summary>
        /// Starts as an empty array so SamplesArray never returns null; the setter keeps it that
        /// way.
        /// </summary>
        private byte[] _samplesArray = new byte[0];
        private int _samplesSize;
        private byte _timeFilter;
        private byte _noise;
        private byte _signalFilter;
        private int _trigger;
        private byte _speed;
        private byte _acceleration;
        private int _tracks;
        private byte _track05;
        private byte _track16;
        private byte _track27;
        private byte _track38;
        private byte _track49;

        public MagneticTrackInfo()
        {
        }

        /// <summary>
        /// Copies every scalar setting; SamplesArray stays empty until it is set, and the byte
        /// tracks argument widens into the int field.
        /// </summary>
        public MagneticTrackInfo(int samplesSize, byte timeFilter, byte noise, byte signalFilter, int trigger, byte speed, byte acceleration, byte tracks, byte track05, byte track16, byte track27, byte track38, byte track49)
        {
            _samplesSize = samplesSize;
            _timeFilter = timeFilter;
            _noise = noise;
            _signalFilter = signalFilter;
            _trigger = trigger;
            _speed = speed;
            _acceleration = acceleration;
            _tracks = tracks;
            _track05 = track05;
            _track16 = track16;
            _track27 = track27;
            _track38 = track38;
            _track49 = track49;
        }

        /// <summary>
        /// Stores and returns the caller's array itself, so later changes on either side are seen
        /// by the other; null throws ArgumentNullException.
        /// </summary>
        public byte[] SamplesArray
        {
            get
            {
                return (_samplesArray);
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }
                _samplesArray = value;
            }
        }

        /// <summary>
        /// Separate from SamplesArray.Length; nothing here keeps the two in step.
        /// </summary>
        public int SamplesSize
        {
            get
            {
                return (_samplesSize);
            }
            set
            {
                _samplesSize = value;
            }
        }

        public byte TimeFilter
        {
            get
            {
                return (_timeFilter);
            }
            set
            {
                _timeFilter = value;
            }
        }

        public byte Noise
        {
            get
            {
                return (_noise);
            }
            set
            {
                _noise = value;
            }
        }

        public byte SignalFilter
        {
            get
            {
                return (_signalFilter);
            }
            set
            {
                _signalFilter = value;
            }
        }

        /// <summary>
        /// Shares _trigger with ADTrigger, so writing either property changes both.
        /// </summary>
        public int Trigger
        {
            get
            {
                return (_trigger);
            }
            set
            {
                _trigger = value;
            }
        }

        public int ADTrigger
        {
            get
            {
                return (_trigger);
            }
            set
            {
                _trigger = value;
            }
        }

        public byte Speed
        {
            get
            {
                return (_speed);
            }
            set
            {
                _speed = value;
            }
        }

        public byte Acceleration
        {
            get
            {
                return (_acceleration);
            }
            set
            {
                _acceleration = value;
            }
        }

        /// <summary>
        /// An int here, though the constructor takes a byte, so values above 255 can only come
        /// through this setter.
        /// </summary>
        public int Tracks
        {
            get
            {
                return (_tracks);
            }
            set
            {
                _tracks = value;
            }
        }

        /// <summary>
        /// The five TrackNN bytes are independent plain values; none is checked against Tracks.
        /// </summary>
        public byte Track05
        {
            get
            {
                return (_track05);
            }
            set
            {
                _track05 = value;
            }
        }

        public byte Track16
        {
            get
            {
                return (_track16);
            }
            set
            {
                _track16 = value;
            }
        }

        public byte Track27
        {
            get
            {
                return (_track27);
            }
            set
            {
                _track27 = value;
            }
        }

        public byte Track38
        {
            get
            {
                return (_track38);
            }
            set
            {
                _track38 = value;
            }
        }

        public byte Track49
        {
            get
            {
                return (_track49);
            }
            set
            {
                _track49 = value;
            }
        }
    }
}
