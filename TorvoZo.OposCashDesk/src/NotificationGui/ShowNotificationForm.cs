/*
 * Shows server notifications in a grid built at run time inside panelNotificationsView and lets
 * the current user mark them processed. The constructor decides from the first notification's
 * severity whether the whole table is in error mode (three columns, no checkboxes) or normal mode
 * (a fourth processed column), sizes the table and calls FillTable to add a header row and one row
 * per notification. Checking a box writes IsProcessed straight into the notification objects the
 * caller passed in, and GetNotifications hands that same list back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TorvoZo.Oss.SalesChannelConfiguration;
using TorvoZo.OposCashDesk;
using TorvoZo.OposCashDesk.Properties;

namespace TorvoZo.OposCashDesk.NotificationGui;
public partial class ShowNotificationForm : Form
{
	/// <summary>
	/// Same list reference as the constructor argument, so checkbox edits are visible to the
	/// caller; stays null when no notifications are passed.
	/// </summary>
	private List<ServerNotificationCashDesk> _notifications;
	private ServerNotificationEnvironment _serverNotificationEnvironment;
	private TableLayoutPanel _notificationsView = new TableLayoutPanel();
	private bool _isSeverityError;
	public ShowNotificationForm(string infoText, ServerNotificationEnvironment serverNotificationEnvironment, List<ServerNotificationCashDesk> listServerNotification)
	{
		InitializeComponent();
		_notificationsView.BackColor = Color.White;
		// With a null or empty list nothing is built: the form shows no table and no info text,
		// and GetNotifications returns null.
		if (listServerNotification != null && listServerNotification.Count > 0)
		{
			_notifications = listServerNotification;
			// Only the first entry's severity is checked; it sets the layout for every row.
			if (_notifications[0].Severity == SeverityType.Error)
			{
				_isSeverityError = true;
			}
			_serverNotificationEnvironment = serverNotificationEnvironment;
			labelInfoText.Text = infoText;
			_notificationsView.RowCount = 1;
			_notificationsView.AutoSize = true;
			_notificationsView.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			_notificationsView.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
			_notificationsView.Width = panelNotificationsView.Width;
			_notificationsView.Height = panelNotificationsView.Height;
			_notificationsView.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
			if (_isSeverityError)
			{
				_notificationsView.ColumnCount = 3;
			}
			else
			{
				_notificationsView.ColumnCount = 4;
			}
			// Column 1 (description) takes all remaining width; the other columns get default
			// styles.
			_notificationsView.ColumnStyles.Add(new ColumnStyle());
			_notificationsView.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			_notificationsView.ColumnStyles.Add(new ColumnStyle());
			if (!_isSeverityError)
			{
				_notificationsView.ColumnStyles.Add(new ColumnStyle());
			}
			panelNotificationsView.Controls.Add(_notificationsView);
			FillTable();
		}
	}
	private void FillTable()
	{
		// Row 0 is the header row; notification rows start at 1.
		Label labelName = new Label();
		labelName.BackColor = Color.White;
		labelName.Margin = new Padding(3);
		labelName.AutoSize = true;
		labelName.Text = TorvoZo.OposCashDesk.Properties.Resources.ServerNotifyColumnName;
		labelName.Font = new Font(labelName.Font, FontStyle.Bold);
		_notificationsView.Controls.Add(labelName, 0, 0);
		Label labelDescription = new Label();
		labelDescription.BackColor = Color.White;
		labelDescription.Margin = new Padding(3);
		labelDescription.AutoSize = true;
		labelDescription.Text = TorvoZo.OposCashDesk.Properties.Resources.ServerNotifyColumnDescription;
		labelDescription.Font = new Font(labelDescription.Font, FontStyle.Bold);
		_notificationsView.Controls.Add(labelDescription, 1, 0);
		Label labelTimeStamp = new Label();
		labelTimeStamp.BackColor = Color.White;
		labelTimeStamp.Margin = new Padding(3);
		labelTimeStamp.AutoSize = true;
		labelTimeStamp.Text = TorvoZo.OposCashDesk.Properties.Resources.ServerNotifyColumnTimeStamp;
		labelTimeStamp.Font = new Font(labelTimeStamp.Font, FontStyle.Bold);
		_notificationsView.Controls.Add(labelTimeStamp, 2, 0);
		if (!_isSeverityError)
		{
			Label labelIsProcessed = new Label();
			labelIsProcessed.BackColor = Color.White;
			labelIsProcessed.Margin = new Padding(3);
			labelIsProcessed.AutoSize = true;
			// The trailing spaces lengthen the header text and so widen this auto-sized label.
			labelIsProcessed.Text = TorvoZo.OposCashDesk.Properties.Resources.ServerNotifyColumnIsProcessed + "           ";
             labelIsProcessed.Font = new Font(labelTimeStamp.Font, FontStyle.Bold);
            _notificationsView.Controls.Add(labelIsProcessed, 3, 0);
		}
		int row = 1;
		foreach (ServerNotificationCashDesk notification in _notifications)
		{
			Label labelNotificationName = new Label();
			labelNotificationName.BackColor = Color.White;
			labelNotificationName.Margin = new Padding(3);
			labelNotificationName.AutoSize = true;
			labelNotificationName.Text = notification.Name;
			_notificationsView.Controls.Add(labelNotificationName, 0, row);
			RichTextBox richTextBoxDescription = new RichTextBox();
			richTextBoxDescription.BackColor = Color.White;
			richTextBoxDescription.Margin = new Padding(3);
			richTextBoxDescription.Dock = DockStyle.Fill;
			richTextBoxDescription.ReadOnly = true;
			// The box shows the name again, then a line break, then the description.
			richTextBoxDescription.AppendText(notification.Name);
			richTextBoxDescription.AppendText("\r\n");
			richTextBoxDescription.AppendText(notification.Description);
			richTextBoxDescription.BackColor = Color.White;
			_notificationsView.Controls.Add(richTextBoxDescription, 1, row);
			Label labelTimeRange = new Label();
			labelTimeRange.BackColor = Color.White;
			labelTimeRange.Margin = new Padding(3);
			labelTimeRange.AutoSize = true;
			// In error mode the time column is the last one and its text receives the trailing
			// spaces instead.
			labelTimeRange.Text = ((!_isSeverityError) ? (notification.FromTimestamp.ToString() + " - " + notification.ToTimestamp) : (notification.FromTimestamp.ToString() + " - " + notification.ToTimestamp + "           "));
			_notificationsView.Controls.Add(labelTimeRange, 2, row);
			if (!_isSeverityError)
			{
				CheckBox checkBoxIsProcessed = new CheckBox();
				checkBoxIsProcessed.BackColor = Color.White;
				checkBoxIsProcessed.Margin = new Padding(3);
				checkBoxIsProcessed.Text = " ";
				// The notification Id is stored in Tag so checkBox_CheckedChanged can find the
				// matching notification.
				checkBoxIsProcessed.Tag = notification.Id;
				checkBoxIsProcessed.CheckedChanged += checkBox_CheckedChanged;
				_notificationsView.Controls.Add(checkBoxIsProcessed, 3, row);
			}
			row++;
		}
	}
	private void checkBox_CheckedChanged(object sender, EventArgs e)
	{
		bool isProcessed = ((CheckBox)sender).Checked;
		// Tag was set to notification.Id in FillTable, so it unboxes as a Guid.
		Guid tag = (Guid)((CheckBox)sender).Tag;
		// For the notification whose Id matches, only entries for the environment's current client
		// and, within them, the current user's properties are updated; unchecking sets IsProcessed
		// back to false.
		foreach (ServerNotificationCashDesk notification in _notifications)
		{
			if (tag == notification.Id)
			{
				foreach (ClientConcerned item in notification.ClientsConcerned)
				{
					if (item.ClientId != _serverNotificationEnvironment.ClientCurrent)
					{
						continue;
					}
					foreach (NotificationProperties notificationProperties in item.NotificationPropertiesList)
					{
						if (notificationProperties.UserId == _serverNotificationEnvironment.IdentificationCurrent)
						{
							notificationProperties.IsProcessed = isProcessed;
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Returns the list passed to the constructor, including any IsProcessed changes, or null if
	/// none was passed.
	/// </summary>
	public List<ServerNotificationCashDesk> GetNotifications()
	{
		return _notifications;
	}
}
