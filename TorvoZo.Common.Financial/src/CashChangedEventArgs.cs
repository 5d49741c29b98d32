/*
 * Carries a cash change as the previous and the new Cash, plus a SetExplicit flag passed through
 * unchanged from the constructor.
 */
using System;

namespace TorvoZo.Common.Financial {
	public class CashChangedEventArgs:EventArgs {
		Cash old;
		Cash current;
		bool setExplicit;

		public Cash Old {
			get {
				return old;
			}
		}
		public Cash Current {
			get {
				return current;
			}
		}
		public bool SetExplicit {
			get {
				return setExplicit;
			}
		}

		public CashChangedEventArgs(Cash old,Cash current,bool setExplicit) {
			this.old=old;
			this.current=current;
			this.setExplicit=setExplicit;
		}
	}
}
