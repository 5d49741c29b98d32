/*
 * Builds the order area and passes changes between it and the document held in Doc. The
 * constructor wires the pre-order control and the two buttons. UpdateView copies the service
 * manager, production mode and current order from Doc into the control. Every edit made in the
 * control asks Doc to update all views with QuantityChanged. Until Doc is set, UpdateView and
 * every handler do nothing, so the panel stays inert.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TorvoZo.OposCashDesk
{
    /// <summary>
    /// The order area of the main window: the rows of the product currently chosen (one per
    /// consumer category, in a VintagePreOrderCtrl), above them the latest server notification and
    /// below them the buttons that add the rows to the shopping basket, or add them and buy the basket.
    /// </summary>
    public class OrderPanel : Panel, IVintageOposView
    {
        private readonly VintagePreOrderCtrl _preOrderCtrl;
        private readonly Label _labelServerNotification;
        private readonly Button _buttonAddToShoppingBasket;
        private readonly Button _buttonBuy;
        private readonly ToolTip _toolTip = new ToolTip();

        public OrderPanel()
        {
            _preOrderCtrl = new VintagePreOrderCtrl();
            _preOrderCtrl.Dock = DockStyle.Fill;
            // All three change events share one handler, so a quantity change, a change to the
            // additional items or a removed row each lead to the same full update of all views.
            _preOrderCtrl.OnQuantityChanged += PreOrderCtrl_Changed;
            _preOrderCtrl.OnAdditionalItemsChanged += PreOrderCtrl_Changed;
            _preOrderCtrl.OnOrderItemRemoved += PreOrderCtrl_Changed;

            _labelServerNotification = new Label();
            _labelServerNotification.Dock = DockStyle.Top;
            _labelServerNotification.ForeColor = Color.DarkRed;
            // Hidden at start; only SetServerNotification makes it visible, and only when it gets
            // a non-empty short text.
            _labelServerNotification.Visible = false;

            _buttonAddToShoppingBasket = new Button();
            _buttonAddToShoppingBasket.Name = "buttonAddToShoppingBasket";
            _buttonAddToShoppingBasket.Text = Properties.Resources.AddToShoppingBasket;
            _buttonAddToShoppingBasket.AutoSize = true;
            _buttonAddToShoppingBasket.Click += ButtonAddToShoppingBasket_Click;

            _buttonBuy = new Button();
            _buttonBuy.Name = "buttonBuy";
            _buttonBuy.Text = Properties.Resources.Buy;
            _buttonBuy.AutoSize = true;
            _buttonBuy.Click += ButtonBuy_Click;

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.AutoSize = true;
            // Right to left places the first control added, Buy, at the right edge, with the
            // add-to-basket button to its left.
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.Controls.Add(_buttonBuy);
            buttons.Controls.Add(_buttonAddToShoppingBasket);

            // The Fill control is added first so the top label and the bottom buttons claim their
            // edges before it takes the remaining space; WinForms docks in reverse of the order in
            // which controls are added.
            Controls.Add(_preOrderCtrl);
            Controls.Add(buttons);
            Controls.Add(_labelServerNotification);
        }

        internal VintageOposDoc Doc { get; set; }

        public void UpdateView(UpdateHint hint)
        {
            // Without a document there is nothing to show, so the control keeps whatever it showed
            // before.
            if (Doc == null)
                return;

            // The hint is not consulted: all three values are read again from Doc on every call.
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
            // A null or empty short text hides the label, but the tooltip is still set to
            // fullText.
            _labelServerNotification.Visible = !string.IsNullOrEmpty(shortText);
            _toolTip.SetToolTip(_labelServerNotification, fullText);
        }

        private void ButtonAddToShoppingBasket_Click(object sender, EventArgs e)
        {
            if (Doc != null)
            {
                // False adds the rows to the basket only; the Buy handler is the same call with
                // true.
                Doc.AddOrderToShoppingBasket(false);
            }
        }

        private void ButtonBuy_Click(object sender, EventArgs e)
        {
            if (Doc != null)
            {
                Doc.AddOrderToShoppingBasket(true);
            }
        }

        private void PreOrderCtrl_Changed(object sender, EventArgs e)
        {
            if (Doc != null)
            {
                // Each edit refreshes every view, not just this panel, so views that depend on the
                // order stay in step with it.
                Doc.UpdateAllViews(UpdateHint.QuantityChanged);
            }
        }
    }
}
