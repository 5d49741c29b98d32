using System;

namespace TorvoZo.Oss.Common
{
	/// <summary>
	/// Encapsulates the blocking status fields of an <see cref="Identification"/>.
	/// </summary>
	public class IdentificationBlockingStatusInfo
	{
		private BlockingReason? _blockingReason;
		private DateTime? _blockingStartDate;
		private DateTime? _expiryDate;
		private DateTime? _registrationDate;
		private LifeCycleState? _lifeCycleState;

		/// <summary>
		/// Gets the blocking reason.
		/// <para>
		/// This is the code for blocking Identificationss and has the following meaning (derived from VDIS):
		/// 000: The identification has not yet been enabled (i.e. it is not active)
		/// 001: fraud (multiple ski theft, e.g. ski number not assigned to user, etc...)
		/// 002: renewal blocking
		/// 003: temporary blocking (e.g. last issued solution is missing, or is not used)
		/// 004: permanent blocking by order of the lessor
		/// 006: blocked identification by a merging (source identification)
		/// 008: a replacement identification was created in a multiple identification merging
		/// 009: a barcode replacement was created in a solution copy
		/// </para>
		/// </summary>
		/// <value>
		/// The blocking reason.
		/// </value>
		public BlockingReason? BlockingReason
		{
			get
			{
				return _blockingReason;
			}
			set
			{
				_blockingReason = value;
			}
		}

		/// <summary>
		/// Gets the blocking start date.
		/// </summary>
		/// <value>
		/// The blocking start date.
		/// </value>
		public DateTime? BlockingStartDate
		{
			get
			{
				return _blockingStartDate;
			}
			set
			{
				_blockingStartDate = value;
			}
		}

		/// <summary>
		/// Gets the expiry date.
		/// </summary>
		/// <value>
		/// The expiry date.
		/// </value>
		public DateTime? ExpiryDate
		{
			get
			{
				return _expiryDate;
			}
			set
			{
				_expiryDate = value;
			}
		}

		/// <summary>
		/// Gets the registration date.
		/// </summary>
		/// <value>
		/// The registration date.
		/// </value>
		public DateTime? RegistrationDate
		{
			get
			{
				return _registrationDate;
			}
			set
			{
				_registrationDate = value;
			}
		}

		/// <summary>
		/// Gets the LifeCycle state of an Identification.
		/// </summary>
		/// <value>
		/// The state.
		/// </value>
		public LifeCycleState? LifeCycleState
		{
			get
			{
				return _lifeCycleState;
			}
			set
			{
				_lifeCycleState = value;
			}
		}
	}
}
