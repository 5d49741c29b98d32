using System;
using System.Drawing;
using System.Windows.Forms;

namespace TorvoZo.ApplicationBase.SdStyleGuideControls
{
    public class SdButton : Button
    {
        private System.ComponentModel.IContainer components = null;
        private Color _backColor_gw20 = ColorDefinitions.gw20;
        private Color _hoverBackColor_gw10 = ColorDefinitions.gw10;
        private Color _mouseDownBackColor_y = ColorDefinitions.yellow;
        private Color _disabledBackColor_gw80 = ColorDefinitions.gw80;

        private Color _textColor_white = Color.White;
        private Color _hoverTextColor_gw90 = ColorDefinitions.gw90;
        private Color _mouseDownTextColor_gb30 = ColorDefinitions.gb30;
        private Color _disbledTextColor_grey = ColorDefinitions.gray;



        // FAMILY: BIG BUTTON
        // BACKGROUND COLORS:
        // gw20 Normal
        // gw10 Hover
        // y Mouse Down
        // gw80 Disabled

        // TEXT COLORS:
        // white  Normal
        // gw90 Hover
        // gb30 Mouse Down
        // grey  Disabled

        public SdButton()
        {
            InitializeComponent();

            // Set button back colors
            BackColor = _backColor_gw20;
            // With no border, the flat button is drawn only by its background colours.
            FlatAppearance.BorderSize = 0;
            // The flat hover and press background colours below take effect only because FlatStyle
            // is set to Flat. FlatAppearance has no text colour, so the event handlers change
            // ForeColor.
            FlatAppearance.MouseDownBackColor = _mouseDownBackColor_y;
            FlatAppearance.MouseOverBackColor = _hoverBackColor_gw10;
            FlatStyle = FlatStyle.Flat;
            ForeColor = Color.White;
            // This must stay false, or the visual style would paint over BackColor.
            UseVisualStyleBackColor = false;

            // Add event handlers
            EnabledChanged += SdButton_EnabledChanged;
            MouseEnter += SdButton_MouseEnter;
            MouseLeave += SdButton_MouseLeave;
            MouseDown += SdButton_MouseDown;
            MouseUp += SdButton_MouseUp;

        }

        /// <summary>
        /// The pointer is normally still over the button on release, so the text returns to the
        /// hover colour rather than white.
        /// </summary>
        private void SdButton_MouseUp(object sender, MouseEventArgs e)
        {
            // Set foreground color
            if (Enabled)
            {
                ForeColor = _hoverTextColor_gw90;
            }
        }

        private void SdButton_MouseDown(object sender, MouseEventArgs e)
        {
            // Set foreground color
            if (Enabled)
            {
                ForeColor = _mouseDownTextColor_gb30;
            }
        }

        private void SdButton_MouseLeave(object sender, EventArgs e)
        {
            // Set foreground color
            if (Enabled)
            {
                ForeColor = _textColor_white;
            }
        }

        private void SdButton_MouseEnter(object sender, EventArgs e)
        {
            // Set foreground color
            if (Enabled)
            {
                ForeColor = _hoverTextColor_gw90;
            }
        }

        private void SdButton_EnabledChanged(object sender, EventArgs e)
        {
            // This handler is the only place BackColor changes after construction. Re-enabling
            // always resets the text to white, even if the pointer is over the button, until the
            // next mouse event.
            if (Enabled)
            {
                BackColor = _backColor_gw20;
                ForeColor = _textColor_white;
            }
            else
            {
                BackColor = _disabledBackColor_gw80;
                ForeColor = _disbledTextColor_grey;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent, so it is non-null after construction.
            // It is disposed only on an explicit Dispose, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
