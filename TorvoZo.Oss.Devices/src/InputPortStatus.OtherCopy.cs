namespace TorvoZo.Oss.Devices
{
	/// <summary>
	/// Zusammenfassung für InputPortStatus.
	/// </summary>
	public class InputPortStatus
	{
        public InputPortStatus()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InputPortStatus"/> class from the low-level status.
        /// </summary>
        /// <param name="kdInputStatus">The combined input state of all ports as returned from the device.</param>
		public InputPortStatus(byte kdInputStatus)
		{
			// The input bits are active-low: a port counts as true when its mask bit is 0. A port
			// whose bit is set keeps the default false.
			if ( (kdInputStatus & (int)ProtocolIMpro.InputPortMask.P3) == 0 )
				Port3 = true;
			if ( (kdInputStatus & (int)ProtocolIMpro.InputPortMask.P2) == 0 )
				Port2 = true;
			if ( (kdInputStatus & (int)ProtocolIMpro.InputPortMask.P1) == 0 )
				Port1 = true;
		}

        public InputPortStatus(bool port1, bool port2, bool port3)
        {
            Port1 = port1;
            Port2 = port2;
            Port3 = port3;
        }

        /// <summary>
        /// Kontakt 1
        /// </summary>
        public bool Port1 { get; set; }

        /// <summary>
        /// Kontakt 2
        /// </summary>
        public bool Port2 { get; set; }

        /// <summary>
        /// Kontakt 3
        /// </summary>
        public bool Port3 { get; set; }

        public override string ToString()
        {
            // The output is in port order, e.g. "True / False / False".
            return Port1.ToString() + " / " + Port2.ToString() + " / " + Port3.ToString();
        }
    }
}
