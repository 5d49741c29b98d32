namespace TorvoZo.Oss.PaymentShifts
{
	/// <summary>
	/// The reasons/source for the money levels.
	/// </summary>
	public enum MoneyMovementReason 
	{
		#region Hopper

		/// <summary>
		/// Money movement describes coins manually added to or removed from the hopper to correct the total amount stored
		/// in the hopper. The money is added to or removed from the hopper cashbox. The movement type is
		/// {CsPayment::MoneyMovementType.ShortageCorrection} or {CsPayment::MoneyMovementType.OverageCorrection}.
		/// </summary>
		HopperCorrection,

		/// <summary>
		/// Money movement describes coins removed from the hopper by the cashier. The money is removed from hopper cashbox and
		/// added to overall payout cashbox. The movement type is {CsPayment::MoneyMovementType.ApmInternal}.
		/// </summary>
		HopperPayout,

		/// <summary>
		/// Money movement describes manual filling the hopper with money from the cashbox. The money is removed from the overall
		/// payout cashbox and added to the hopper. The movement type is <see cref="ApmInternal"/>.
		/// </summary>
		HopperFill,

		/// <summary>
		/// Money movement describes filling the hopper with money from the cashbox. The money is removed from the overall
		/// payout cashbox and added to the hopper. The movement type is <see cref="ApmInternal"/>.
		/// </summary>
		HopperRemoval,

		/// <summary>
		/// Money movement describes manually inserting coins into a hopper which is removed from the payment device. The money
		/// is added to the hopper cashbox. The movement type is <see cref="InPayment"/>.
		/// </summary>
		HopperInsertion,

		/// <summary>
		/// Money movement describes an initial container content correction for hopper or change box which is removed from the
		/// payment device. 
		/// </summary>
		HopperDifference,

		#endregion

		#region Coin cashbox

		/// <summary>
		/// Money movement describes manually changing the coins in container without movement from another container.
		/// </summary>
		CoinCashboxCorrection,

		/// <summary>
		/// Money movement describes manually removing coins in container for transporting purposes.
		/// </summary>
		CoinCashboxRemoval,

		#endregion

		#region Banknote cashbox

		/// <summary>
		/// Money movement describes manually changing the banknotes in container without movement from another container.
		/// </summary>
		BanknoteCashboxCorrection,

		/// <summary>
		/// Money movement describes manually removing banknote in container for transporting purposes.
		/// </summary>
		BanknoteCashboxRemoval,

		#endregion

		#region Bill to Bill

		/// <summary>
		/// Money movement describes removing banknotes from a cassette. The banknotes are added to the overall payout cashbox.
		/// The movement type is <see cref="ApmInternal"/>.
		/// </summary>
		BillToBillPayout,

		/// <summary>
		/// Money movement describes filling a cassette with banknotes. The banknotes are removed from the overall payout
		/// cashbox. The movement type is <see cref="ApmInternal"/>.
		/// </summary>
		BillToBillFill,

		/// <summary>
		/// Money movement describes an initial banknote content correction for cassettes which are removed from the payment
		/// device.
		/// </summary>
		BillToBillDifference,

		/// <summary>
		/// Money movement describes emptying a cassette. The banknotes are added to the overall payout cashbox. The movement type
		/// is <see cref="BillToBillPayout"/>.
		/// </summary>
		BillToBillCassetteRemoval,

		#endregion

		#region Fujitsu

		/// <summary>
		/// Money movement describes manually changing the Fujitsu cassette content without movement from another cassette.
		/// </summary>
		FujitsuCorrection,

		/// <summary>
		/// Money movement describes removing banknotes from the first possible cassette. The banknotes are added to the
		/// overall payout cashbox. The movement type is <see cref="ApmInternal"/>.
		/// </summary>
		FujitsuPayout,

		/// <summary>
		/// Money movement describes manually inserting banknotes into a fujitsu cassette marked as recyclable which
		/// is removed from the payment device. The money is added to the recyclable cashbox. The movement type is <see cref="InPayment"/>.
		/// </summary>
		FujitsuCassetteInsertion,

		/// <summary>
		/// Money movement describes removing banknotes from a cassette marked as recyclable. The banknotes are added to the
		/// overall payout cashbox. The movement type is <see cref="ApmInternal"/>.
		/// </summary>
		FujitsuCassetteRemoval,

		/// <summary>
		/// Money movement describes removing banknotes from a fujitsu rejectbox cassette marked as cashbox. The banknotes are added to the
		/// overall payout cashbox. The movement type is <see cref="ApmInternal"/>.
		/// </summary>
		FujitsuRejectboxRemoval,

		/// <summary>
		/// Money movement describes an initial banknote content correction for fujitsu cassettes which are removed from the payment
		/// device.
		/// </summary>
		FujitsuDifference,

		#endregion


		/// <summary>
		/// Money movement describes a test-in payment. The movement type is <see cref="InPayment"/>.
		/// </summary>
		TestInPayment,

		/// <summary>
		/// Money movement describes a test-out payment. The movement type is <see cref="OutPayment"/>.
		/// </summary>
		TestOutPayment,


		/// <summary>
		/// Money movement describes difference caused by exchange rates between the currency the banknotes were acquired and the
		/// currency of the cashbox.
		/// </summary>
		ExchangeRateDifference,

		/// <summary>
		/// Other movement not defined above.
		/// </summary>
		Other
	}
}
