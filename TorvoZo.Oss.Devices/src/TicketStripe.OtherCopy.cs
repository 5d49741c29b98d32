using System;
using System.Text;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// This class represents a ticket stripe.
    /// The property 'Length' represents the total number of tickets of the strip.
    /// The property 'Current' represents the actual number of the current ticket starting at 1.
    /// </summary>
    [Serializable()]
    public class TicketStripe : ICloneable
    {
        /// <summary>
        /// Zero means no ticket selected yet; the setter never allows zero back once replaced.
        /// </summary>
        int _current;
        int _length = 1;

        /// <summary>
        /// Default-c'tor, Length is set to 1, Curent is set to 0.
        /// </summary>
        public TicketStripe()
            : base()
        { }

        /// <summary>
        /// explicit c'tor
        /// </summary>
        /// <param name="length">length of stripe</param>
        public TicketStripe(int length)
            : base()
        {
            // Same lower bound as the Length setter, so a stripe always has at least one ticket.
            if (length < 1)
            {
                throw new ArgumentException("value of 'length' must be at least 1", "length");
            }
            _length = length;
        }


        /// <summary>
        /// Gets or sets length of stripe
        /// </summary>
        /// <exception cref="System.ArgumentException">new value is less than 1</exception>
        public int Length
        {
            get
            {
                return _length;
            }
            set
            {
                if (value < 1)
                {
                    throw new ArgumentException("value of 'count' must be at least 1", "value");
                }
                _length = value;
            }
        }

        /// <summary>
        /// Curent ticket number in stripe.
        /// Number starts at 1 and ends at value of property <see cref="Length"/> property.
        /// </summary>
        /// <exception cref="System.ArgumentException">new value is less or equal null</exception>
        public int Current
        {
            get
            {
                return _current;
            }

            set
            {
                // Only the lower bound is checked; a value above Length is accepted and then none
                // of the Is... flags is true.
                if (value <= 0)
                {
                    throw new ArgumentException("Current");
                }

                _current = value;
            }
        }

        /// <summary>
        /// Tells if current ticket id the last but one ticket of the stripe
        /// </summary>
        public bool IsNextToLastTicket
        {
            // For Length 5 this is true only at Current 4; for Length 1 it is never true.
            get
            {
                return (_current > 0 && (_current + 1 == _length));
            }
        }

        /// <summary>
        /// Tell if current ticket is the last ticket of stripe
        /// </summary>
        public bool IsLastTicket
        {
            get
            {
                return (_current > 0 && (_current == _length));
            }
        }

        /// <summary>
        /// tells if the current ticket is any other ticket
        /// </summary>
        public bool IsOtherTicket
        {
            get
            {
                // True for tickets that are neither last nor next to last, e.g. Current 1 to 3 of
                // Length 5; every flag is false while Current is 0.
                return (_current > 0 && (_current + 2 <= _length));
            }
        }

        /// <summary>
        /// Moves current ticket position to next ticket in stripe
        /// </summary>
        public void MoveNext()
        {
            // No upper bound: stepping past Length leaves all three position flags false.
            _current++;
        }

        public override string ToString()
        {
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.Append("TicketStripe {");
            strBuilder.Append(" Length=");
            strBuilder.Append(_length);
            strBuilder.Append(" Current=");
            strBuilder.Append(_current);
            strBuilder.Append("} ");

            return strBuilder.ToString();
        }

        #region Implementation of ICloneable interface
        /// <summary>
        /// copy c'tor
        /// </summary>
        public TicketStripe(TicketStripe obj)
            : this()
        {
            // Copies fields directly so a zero Current survives, which the Current setter would
            // reject.
            _length = obj._length;
            _current = obj._current;
        }

        /// <summary>
        /// clones the object
        /// </summary>
        public object Clone()
        {
            return new TicketStripe(this);
        }
        #endregion
    }

}
