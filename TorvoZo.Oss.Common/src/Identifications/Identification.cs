// Written from its callers (the first commit names them but does not hold them): the base classes
// of the identifications (ticket, payment) by which tickets, cards and persons are found.
using System;

namespace TorvoZo.Oss.Common.Identifications
{
	/// <summary>
	/// Base class of all identifications. Two identifications are equal when they are of the same
	/// class and their identifying values (ToString) are the same; ETicketData does not count.
	/// </summary>
	[Serializable]
	public abstract class Identification : ICloneable
	{
		/// <summary>
		/// E-ticket delivery data, if the identification is sent as e-ticket.
		/// </summary>
		public ETicketData ETicketData { get; set; }

		/// <summary>
		/// Builds the criteria that find this identification at the services.
		/// </summary>
		public abstract IdentificationSearchCriteria CreateIdentificationSearchCriteria();

		public virtual object Clone()
		{
			Identification clone = (Identification)MemberwiseClone();
			if (ETicketData != null)
				clone.ETicketData = new ETicketData(ETicketData);
			return clone;
		}

		public override bool Equals(object obj)
		{
			return obj != null && obj.GetType() == GetType() && string.Equals(obj.ToString(), ToString(), StringComparison.Ordinal);
		}

		public override int GetHashCode()
		{
			return ToString().GetHashCode();
		}

		/// <summary>
		/// The callers compare identifications with == and != (a carrier read against the ones a
		/// ticket item holds): the same equality as Equals.
		/// </summary>
		public static bool operator ==(Identification left, Identification right)
		{
			return ReferenceEquals(left, right) || (!ReferenceEquals(left, null) && left.Equals(right));
		}

		public static bool operator !=(Identification left, Identification right)
		{
			return !(left == right);
		}
	}

	/// <summary>
	/// Base class of the identifications of tickets (keycards, barcodes, magnetic tickets).
	/// </summary>
	[Serializable]
	public abstract class TicketIdentification : Identification
	{
	}

	/// <summary>
	/// Base class of the identifications of means of payment.
	/// </summary>
	[Serializable]
	public abstract class PaymentIdentification : Identification
	{
	}
}
