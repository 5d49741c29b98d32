/*
 * Shows this panel only while the document is not showing the data carrier, then passes the hint
 * to each direct child control that is itself a view.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TorvoZo.OposCashDesk.VintageOpos {
	class OrderBasePanel : Panel, IVintageOposView {
		internal VintageOposDoc Doc { get; set; }

		public void UpdateView(UpdateHint hint) {
			if (this.Doc != null) {
				if (this.Doc.ShowDataCarrier) {
					if (this.Visible) {
						this.Visible = false;
					}
				} else {
					if (!this.Visible) {
						this.Visible = true;
					}
				}
			}

			IEnumerator ienum = Controls.GetEnumerator();
			while (ienum.MoveNext()) {
				IVintageOposView view = ienum.Current as IVintageOposView;
				if (view != null) {
					view.UpdateView(hint);
				}
			}
		}
    }
}
