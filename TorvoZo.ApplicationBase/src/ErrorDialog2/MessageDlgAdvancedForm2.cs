using System.Drawing;
using System.Windows.Forms;
using TorvoZo.ApplicationBase.Properties;

namespace TorvoZo.ApplicationBase.ErrorDialog2;

/// <summary>
/// Error dialog with the message, its details on a second tab and a button that mails the trace
/// file (MessageDlgAdvancedCtrl2), and the buttons Info asks for.
/// </summary>
public class MessageDlgAdvancedForm2 : Form
{
	private readonly MessageDlgAdvancedCtrl2 _messageCtrl = new MessageDlgAdvancedCtrl2();
	private readonly FlowLayoutPanel _buttonPanel = new FlowLayoutPanel();

	public MessageDlgAdvancedForm2(SendTraceFileData sendTraceFileData, string caption)
	{
		Text = caption;
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		StartPosition = FormStartPosition.CenterParent;
		_messageCtrl.Dock = DockStyle.Fill;
		_messageCtrl.Caption = caption;
		_messageCtrl.SendTraceFileData = sendTraceFileData;
		_messageCtrl.GetParentWindow(this);
		_buttonPanel.Dock = DockStyle.Bottom;
		_buttonPanel.FlowDirection = FlowDirection.RightToLeft;
		_buttonPanel.Height = 40;
		Controls.Add(_messageCtrl);
		Controls.Add(_buttonPanel);
		ClientSize = new Size(_messageCtrl.Width, _messageCtrl.Height + _buttonPanel.Height);
	}

	/// <summary>
	/// Sets the texts, the icon and the buttons of the dialog; a header goes in front of the message.
	/// </summary>
	public void Info(string header, string standardInfo, string advancedInfo, MessageBoxButtons buttons, MessageBoxIcon icon)
	{
		_messageCtrl.StandardInfo = string.IsNullOrEmpty(header) ? standardInfo : header + "\r\n\r\n" + standardInfo;
		_messageCtrl.AdvancedInfo = advancedInfo;
		_messageCtrl.Icon = icon;
		_buttonPanel.Controls.Clear();
		switch (buttons)
		{
			case MessageBoxButtons.OKCancel:
				AddButton(Resources.Button_Cancel, DialogResult.Cancel);
				AddButton(Resources.Button_OK, DialogResult.OK);
				break;
			case MessageBoxButtons.YesNo:
				AddButton(Resources.Button_No, DialogResult.No);
				AddButton(Resources.Button_Yes, DialogResult.Yes);
				break;
			default:
				AddButton(Resources.Button_OK, DialogResult.OK);
				break;
		}
	}

	/// <summary>
	/// Marks the dialog as reporting a failed trace-file send (the control then disables its mail button).
	/// </summary>
	public bool IsSendTracefileError
	{
		set { _messageCtrl.IsSendTracefileError = value; }
	}

	private void AddButton(string text, DialogResult result)
	{
		Button button = new Button { Text = text, DialogResult = result, AutoSize = true };
		_buttonPanel.Controls.Add(button);
		if (result == DialogResult.OK || result == DialogResult.Yes)
			AcceptButton = button;
		else
			CancelButton = button;
	}
}
