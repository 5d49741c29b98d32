namespace TorvoZo.Oss.Devices
{
	/// <summary>
	///	Represents the status of the 3 input ports at once.
	/// </summary>
	public class InputPortStatus
	{
		/// <summary>
		/// All three ports start false.
		/// </summary>
		public InputPortStatus() {
        }
        
        /// <summary>
        /// Bits are active low: a cleared bit sets the port to true. Bit 0 maps to Port3, bit 1 to
        /// Port2 and bit 2 to Port1; higher bits are ignored. Example: 0x06 (binary 110) gives
        /// Port3 true, Port1 and Port2 false.
        /// </summary>
        public InputPortStatus(byte kdInputStatus) {
            if ((kdInputStatus & (1 << 0)) == 0 ) {
                Port3 = true;
            }
            if ((kdInputStatus & (1 << 1)) == 0 ) {
                Port2 = true;
            }
            if ((kdInputStatus & (1 << 2)) == 0 ) {
                Port1 = true;
            }
        }
		
        public InputPortStatus(bool port1, bool port2, bool port3) {
            Port1 = port1;
            Port2 = port2;
            Port3 = port3;
        }
        
        /// <summary>
        ///	Gets or sets the sensor 1 of input port 1.
        /// </summary>
        /// <value>
        ///	<see langword="true"/> when sensor 1 of input port 1 is blocked;
        ///	otherwise, <see langword="false"/>.
        /// </value>
        public bool Port1 {get; set;}
        
        /// <summary>
        ///	Gets or sets the sensor 1 of input port 2.
        /// </summary>
        /// <value>
        ///	<see langword="true"/> when sensor 1 of input port 2 is blocked;
        ///	otherwise, <see langword="false"/>.
        /// </value>
        public bool Port2 {get; set;}
        
        /// <summary>
        ///	Gets or sets the sensor 1 of input port 3.
        /// </summary>
        /// <value>
        ///	<see langword="true"/> when sensor 1 of input port 3 is blocked;
        ///	otherwise, <see langword="false"/>.
        /// </value>
        public bool Port3 {get; set;}
        
        
        /// <summary>
        ///	Gets a <see langword="string"/> that represents the status of the input ports.
        /// </summary>
        /// <returns>A <see langword="string"/> that represents the current object.</returns>
        public override string ToString() {
            // Port1 first, e.g. "True / False / False".
            return Port1.ToString() + " / " + Port2.ToString() + " / " + Port3.ToString();
        }
    }
}
