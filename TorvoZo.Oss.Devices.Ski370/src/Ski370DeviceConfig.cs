/*
 * Holds the settings for a Ski370 device: server, system type, device type, print and erase
 * intensity, and a list of tray configurations. The static constructor runs the initializer check
 * and registers a Ski370DeviceFactory with DeviceFactory, so touching this type makes the factory
 * available. AssignTrayConfigs replaces the whole tray list. AssignTicketMediaToTray edits the
 * first entry for a tray or appends a new one. ToExtendedString builds a one-line summary of the
 * type, chip ids, system type and device type.
 */
using TorvoZo.Oss.Common.Ticketing;
using System.Xml.Serialization;
using System.Collections.Generic;
using System;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.DataCarriers;
using System.Text;
using System.Collections;

namespace TorvoZo.Oss.Devices
{
    [Serializable]
    public class Ski370DeviceConfig : DeviceConfig
    {
        /// <summary>
        /// The list object is never replaced, only cleared and refilled, so a reference taken from
        /// TrayConfigs stays current.
        /// </summary>
        private readonly List<TrayConfig> _trayConfigs = new List<TrayConfig>();

        private string _server = "localhost";

        private Ski370SystemType _systemType = Ski370SystemType.FreemotionLogic;

        private Ski370DeviceType _deviceType;

        /// <summary>
        /// Both intensities default to 100, which lies inside the 50 to 150 range their setters
        /// enforce.
        /// </summary>
        private int _printIntensityPercent = 100;

        private int _eraseIntensityPercent = 100;

        /// <summary>
        /// Runs once, before the type is first used, so factory registration happens as a side
        /// effect of creating or referencing any config.
        /// </summary>
        static Ski370DeviceConfig()
        {
            Ski370DeviceInitializer.CheckInitialization();
            DeviceFactory.RegisterFactory(new Ski370DeviceFactory());
        }

        /// <summary>
        /// The parameterless constructor passes a fixed name to the base class.
        /// </summary>
        public Ski370DeviceConfig() : base("Ski370.CoUnit")
        {
        }

        public Ski370DeviceConfig(string name, string description) : base(name, description)
        {
        }

        [Obsolete("do not use any more!")]
        public string Server
        {
            get { return _server; }

            set 
            {
                // A null or empty value throws and leaves the previous server in place.
                if (string.IsNullOrEmpty(value))
                    throw new ArgumentNullException("Server");

                _server = value; 
            }
        }

        public Ski370SystemType SystemType
        {
            get { return _systemType; }

            set { _systemType = value; }
        }

        public Ski370DeviceType DeviceType
        {
            get { return _deviceType; }

            set { _deviceType = value; }
        }

        public int PrintIntensityPercent
        {
            get { return _printIntensityPercent; }

            set
            {
                // Both bounds are inclusive: 50 and 150 are accepted, while 49 or 151 throw and
                // keep the old value.
                if (value < 50)
                    throw new ArgumentOutOfRangeException("value", "PrintIntensityPercent is out of valid range (50 to 150)!");

                if (value > 150)
                    throw new ArgumentOutOfRangeException("value", "PrintIntensityPercent is out of valid range (50 to 150)!");

                _printIntensityPercent = value;
            }
        }

        public int EraseIntensityPercent
        {
            get { return _eraseIntensityPercent; }

            set
            {
                // Uses the same inclusive 50 to 150 check as PrintIntensityPercent.
                if (value < 50)
                    throw new ArgumentOutOfRangeException("value", "EraseIntensityPercent is out of valid range (50 to 150)!");

                if (value > 150)
                    throw new ArgumentOutOfRangeException("value", "EraseIntensityPercent is out of valid range (50 to 150)!");

                _eraseIntensityPercent = value;
            }
        }

        public override IEnumerable<TrayConfig> TrayConfigs
        {
            // Returns the live list rather than a copy, so later Assign calls show through a
            // reference obtained earlier.
            get { return _trayConfigs; }
        }

        public void AssignTrayConfigs(List<TrayConfig> trayConfigs)
        {
            // The list is emptied before the new entries are added, so the old entries are dropped
            // and the new ones are kept in the given order, duplicates included.
            _trayConfigs.Clear();
            _trayConfigs.AddRange(trayConfigs);
        }

        public void AssignTicketMediaToTray(TicketPosition trayId, TicketMedia ticketMedia)
        {
            TrayConfig trayConfig = null;

            // Linear search by tray; if several entries share a tray, only the first is updated.
            foreach (TrayConfig tc in _trayConfigs)
            {
                if (tc.Tray == trayId)
                {
                    trayConfig = tc;
                    break;
                }
            }

            if (trayConfig != null)
            {
                // The existing TrayConfig is changed in place, so any holder of that object sees
                // the new media.
                trayConfig.TicketMedia = ticketMedia;
                return;
            }

            // If no entry has this tray, a new one is appended with a description built from the
            // tray's string form.
            trayConfig = new TrayConfig(trayId, $"tray config for {trayId}", ticketMedia);
            _trayConfigs.Add(trayConfig);
        }

        public override string ToExtendedString()
        {
            var builder = new StringBuilder();

            builder.Append("Ski370DeviceConfig {");
            builder.Append("Type=");
            builder.Append(GetType().Name);
            builder.Append("\", ChipIds=");
            // A null ChipIds is printed as "(unchanged)" instead of being skipped.
            if (ChipIds != null)
            {
                builder.Append(ChipIds.ToExtendedString());
            }
            else
            {
                builder.Append("(unchanged)");
            }
            builder.Append("\", SystemType=");
            builder.Append(SystemType);
            builder.Append("\", DeviceType=");
            builder.Append(DeviceType);
            builder.Append("} ");

            return builder.ToString();
        }
    }
}
