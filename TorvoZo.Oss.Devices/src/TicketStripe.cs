using System;
using System.Text;


namespace TorvoZo.Oss.Devices {
    
    /// <summary>
    /// Class <see cref="TicketStripe"/> holds informations about a passage and abstracts them from
    /// the low level interface.
    /// </summary>
    [Serializable()]
    public class TicketStripe : ICloneable {
        /// <summary>
        /// Number of passages done so far. It starts at 0 and changes only through MoveNext or the
        /// Current setter.
        /// </summary>
        private int _current;
        /// <summary>
        /// Every constructor and setter keeps this at 1 or more.
        /// </summary>
        private int _length = 1;

        #region Ctors

        /// <summary>
        /// Default constructor for member initialization.
        /// </summary>
        public TicketStripe()
            : base() {
        }

        /// <summary>
        ///	Constructor taking passage <paramref name="length"/> as parameter.
        /// </summary>
        /// <param name="length">
        ///	The number of <see cref="TicketStripe">passages</see> to perform. This parameter must be greater than 0. 
        /// </param>
        /// <exception cref="ArgumentException">
        ///	When <paramref name="length"/> is smaller than 1. 
        /// </exception>
        public TicketStripe(int length)
            : base() {
            if (length < 1) {
                throw new ArgumentException("value of 'length' must be at least 1", "length");
            }
            this._length = length;
        }
        
        /// <summary>
        /// Copies both counters; Clone uses it. A null obj throws NullReferenceException.
        /// </summary>
        public TicketStripe(TicketStripe obj) {
            this._length = obj._length;
            this._current = obj._current;
        }
        
        #endregion

        /// <summary>
        /// Gets or sets the passage length, i.e. the number of times to be read (punched) through.
        /// </summary>
        /// <value>
        ///	The number of times to be read (punched) through. The default value is 1. The value must not be smaller than 1.
        /// </value>
        /// <exception cref="ArgumentException">
        ///	When <paramref name="value"/> is smaller than 1.
        /// </exception>
        public int Length {
            get {
                return _length;
            }
            set {
                if (value < 1) {
                    throw new ArgumentException("value of 'count' must be at least 1", "value");
                }
                this._length = value;
            }
        }
		
		/// Gets or sets the passage length, i.e. the number of times to be read (punched) through.
		[Obsolete("use property 'Length' instead!")]
		public int Count {
            get {
                return _length;
            }
            set {
                if (value < 1) {
                    throw new ArgumentException("value of 'count' must be at least 1", "value");
                }
                this._length = value;
            }
        }
		
		
        /// <summary>
        /// Gets or sets the index of the hitherto attained passage point (for example poly punch rolls).
        /// </summary>
        /// <value>
        ///	The index of the hitherto attained passage point. 
        ///	The default value is 0.
        /// </value>
        /// <exception cref="ArgumentException">
        ///	When the value is not greater than zero.
        /// </exception>
        public int Current {
            get {
                return this._current;
            }
            set {
                // Cannot be set back to 0. Neither this setter nor MoveNext limits the value to
                // Length.
                if (value <= 0)
                    throw new ArgumentException("Current");
                this._current = value;
            }
        }


        /// <summary>
        /// Example with Length 3: after two MoveNext calls Current is 2, so this is true. After the
        /// third call, IsLastTicket is true.
        /// </summary>
        public bool IsNextToLastTicket {
            get {
                // Zero based so comparison must be -1. Current already is incremented to point at the next item
                return ((_current > 0) && (_current + 1 == _length));
            }
        }
        public bool IsLastTicket {
            get {
                // Zero based so comparison must be -1. Current already is incremented to point at the next item
                return ((_current > 0) && (_current == _length));
            }
        }
        /// <summary>
        /// True while at least two passages remain. With Length 3 it is true only at Current 1;
        /// with Length 1 it is never true.
        /// </summary>
        public bool IsOtherTicket {
            get {
                // Zero based so comparison must be -2. Current already is incremented to point at the next item
                return ((_current > 0) && (!(_current + 2 > _length)));
            }
        }
        
        /// <summary>
        /// No upper bound, so Current can go past Length.
        /// </summary>
        public void MoveNext() {
            this._current = this._current + 1;
        }
        
        public override string ToString() {
            StringBuilder sb = new StringBuilder();
            sb.Append("TicketStripe {");
            sb.Append(" Length=");sb.Append(_length);
            sb.Append(" Current=");sb.Append(_current);
            sb.Append("} ");

            return sb.ToString();
        }

        #region ICloneable members

        public object Clone() {
            return new TicketStripe(this);
        }

        #endregion
    }
}
