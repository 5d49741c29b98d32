/*
 * Pairs an integer amount with the unit it is measured in, for what remains on a returned data
 * carrier.
 */
namespace TorvoZo.Oss.Orders
{
	public class DataCarrierReturnRemainingValue
	{
		public DataCarrierReturnRemainingValue(int value, DataCarrierReturnRemainingValueUnit valueUnit)
		{
			Value = value;
			ValueUnit = valueUnit;
		}

		public int Value
		{
			get;
			private set;
		}

		public DataCarrierReturnRemainingValueUnit ValueUnit
		{
			get;
			private set;
		}
	}
}
