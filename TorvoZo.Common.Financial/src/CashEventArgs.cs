/*
 * Wraps one Cash amount as event data; the Denomination constructor wraps a Cash built from that
 * single denomination.
 */
using System;

namespace TorvoZo.Common.Financial {
	public class CashEventArgs:EventArgs {
		Cash amount;

		public Cash Amount {
			get {
				return amount;
			}
		}

		public CashEventArgs(Cash amount) {
			this.amount=amount;
		}
		public CashEventArgs(Denomination denomination) : this(new Cash(denomination)) { }
	}
}
