using System;
using System.Drawing;
using System.Windows.Forms;

namespace TorvoZo.OposCashDesk
{
    /// <summary>
    /// The order area of the main window: the rows of the product currently chosen (one per
    /// consumer category, in a VintagePreOrderCtrl) and, above them, the latest server notification.
    /// </summary>
    public class OrderPanel : Panel, IVintageOposView
    {
        private readonly VintagePreOrderCtrl _preOrderCtrl;
        private readonly Label _labelServerNotification;
        private readonly ToolTip _toolTip = new ToolTip();

        public OrderPanel()
        {
            _preOrderCtrl = new VintagePreOrderCtrl();
            _preOrderCtrl.Dock = DockStyle.Fill;
            _preOrderCtrl.OnQuantityChanged += PreOrderCtrl_Changed;
            _preOrderCtrl.OnAdditionalItemsChanged += PreOrderCtrl_Changed;
            _preOrderCtrl.OnOrderItemRemoved += PreOrderCtrl_Changed;

            _labelServerNotification = new Label();
            _labelServerNotification.Dock = DockStyle.Top;
            _labelServerNotification.ForeColor = Color.DarkRed;
            _labelServerNotification.Visible = false;

            Controls.Add(_preOrderCtrl);
            Controls.Add(_labelServerNotification);
        }

        internal VintageOposDoc Doc { get; set; }

        public void UpdateView(UpdateHint hint)
        {
            if (Doc == null)
                return;

            _preOrderCtrl.SalesServiceManager = Doc.SalesServiceManager;
            _preOrderCtrl.ProductionMode = Doc.RemoteProductionMode;
            _preOrderCtrl.Order = Doc.CurrentOrder;
        }

        /// <summary>
        /// Shows the short text; the full text is the tooltip.
        /// </summary>
        public void SetServerNotification(string shortText, string fullText)
        {
            _labelServerNotification.Text = shortText;
            _labelServerNotification.Visible = !string.IsNullOrEmpty(shortText);
            _toolTip.SetToolTip(_labelServerNotification, fullText);
        }

        private void PreOrderCtrl_Changed(object sender, EventArgs e)
        {
            if (Doc != null)
            {
                Doc.UpdateAllViews(UpdateHint.QuantityChanged);
            }
        }
    }
}
