/*
 * A user control that shows a message with an icon on its first tab and a read-only detail text on
 * its second, where a button mails a copy of a trace file. The host sets the texts, icon, caption
 * and SendTraceFileData, and optionally the parent form. The mail button reads all of these to
 * build and send the message. A height change of the message label can make the parent form
 * taller.
 */
using TorvoZo.ApplicationBase.SdStyleGuideControls;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using TorvoZo.ApplicationBase.Properties;
using System;
using AttachmentInfo = TorvoZo.ApplicationBase.EMail.AttachmentInfo;

namespace TorvoZo.ApplicationBase.ErrorDialog2;

public class MessageDlgAdvancedCtrl2 : UserControl
{
	#region Private Fields

	private Size _sizeLabelMessage;
	private bool _isSendTracefileError;
	private SendTraceFileData _sendTraceFileData;
	private string _caption;
	private string _standardInfo;
	private string _advancedInfo;
	private MessageDlgAdvancedForm2 _parentWindow;

	/// <summary>
	/// Label height in pixels that the form's layout already allows for.
	/// </summary>
	private readonly int LABEL_HEIGHT_MAX = 208;
	private IContainer components;
	private TabControl tabControl;
	private TabPage tabPage1;
	private TabPage tabPage2;
	private PictureBox pictureBoxIcon;
	private Label labelMessage;
	private SdButton buttonMailTo;
	private RichTextBox richTextBoxMessageDetail;
	#endregion Private Fields

	#region Public Constructors

	public MessageDlgAdvancedCtrl2()
	{
		InitializeComponent();
		// Keeps the label's initial size so that the resize handler can tell when the message text
		// has changed its height.
		_sizeLabelMessage = labelMessage.Size;
	}
	#endregion Public Constructors

	#region Public Properties

	public MessageBoxIcon Icon
	{
		// Any other icon value leaves the current image in place.
		set
		{
			if (value == MessageBoxIcon.Error)
			{
				pictureBoxIcon.Image = Resources.MB_Error;
			}
			else if (value == MessageBoxIcon.Warning)
			{
				pictureBoxIcon.Image = Resources.MB_Warning;
			}
			else if (value == MessageBoxIcon.Information)
			{
				pictureBoxIcon.Image = Resources.MB_Info;
			}
			else if (value == MessageBoxIcon.Question)
			{
				pictureBoxIcon.Image = Resources.MB_Question;
			}
		}
	}

	public string Caption
	{
		get => _caption;
		set => _caption = value;
	}

	[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public SendTraceFileData SendTraceFileData
	{
		get => _sendTraceFileData;
		set
		{
			// The field still starts out null, so the getter returns null until a value has been
			// set.
			if (value == null)
			{
				throw new ArgumentNullException("value");
			}
			_sendTraceFileData = value;
		}
	}

	public string StandardInfo
	{
		set
		{
			_standardInfo = value;
			// If this text changes the label's height, the resize handler below runs and may grow
			// the form.
			labelMessage.Text = _standardInfo;
		}
	}

	public string AdvancedInfo
	{
		set
		{
			_advancedInfo = value;
			// Links in this text are handled by richTextBoxMessageDetail_LinkClicked.
			richTextBoxMessageDetail.Text = _advancedInfo;
		}
	}

	[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public bool IsSendTracefileError
	{
		// Setting true disables the mail button, but setting false never enables it again.
		set
		{
			_isSendTracefileError = value;
			if (_isSendTracefileError)
			{
				buttonMailTo.Enabled = false;
			}
		}
	}
	#endregion Public Properties

	#region Public Methods

	/// <summary>
	/// Stores the form that the label resize handler grows. While this is unset, the form keeps its
	/// size.
	/// </summary>
	public void GetParentWindow(MessageDlgAdvancedForm2 parentWindow)
	{
		_parentWindow = parentWindow;
	}

	private void buttonMailTo_Click_1(object sender, EventArgs e)
	{
		List<AttachmentInfo> attachmentInfos = [];
		// These reads happen before the try, so SendTraceFileData must be set before the button is
		// clicked, or the exception is not caught here.
		string tracefilePath = _sendTraceFileData.TracefilePath;
		string tracefilePathTemporary = _sendTraceFileData.TracefilePathTemporary;
		// The body has the short message, the details, then the configured mail text, each
		// separated by a blank line.
		string mailBody = _standardInfo + "\r\n\r\n" + _advancedInfo + "\r\n\r\n" + _sendTraceFileData.MailBody;

		try
		{
			// A copy of the trace file is attached. Overwriting replaces any copy left from an
			// earlier attempt.
			File.Copy(tracefilePath, tracefilePathTemporary, true);
			attachmentInfos.Add(new AttachmentInfo(tracefilePathTemporary));

			var emailInfo = new EMail(_sendTraceFileData.SMTPAddress, _sendTraceFileData.MXRecordDomain, _sendTraceFileData.MailFrom, _sendTraceFileData.MailFromDisplayName, _sendTraceFileData.MailTo, _sendTraceFileData.MailSubject, mailBody, attachmentInfos);
			emailInfo.Send();
			// The delete is reached only after Send returns, so a failed send leaves the temporary
			// copy behind.
			File.Delete(tracefilePathTemporary);

			StandardMessageBox.Show(Resources.SendTracefileSentOkMessage, _caption, MessageBoxButtons.OK, MessageBoxIcon.Information, Resources.SendTracefileSentOKHeader);
		}
		catch (Exception exc)
		{
			// Any exception from the copy, the send or the delete shows its message instead of the
			// success box, even when the mail has already gone out.
			MessageBox.Show(exc.Message, Resources.SendTracefileFailed, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}

	private void labelMessage_ClientSizeChanged(object sender, EventArgs e)
	{
		// The stored size is never updated, so each call compares against the initial height.
		// Labels of 250 then 260 pixels add 42 and then 52 pixels.
		if (_sizeLabelMessage.Height != ((Label)sender).Size.Height)
		{
			if (_parentWindow != null)
			{
				// The form grows only by the label's height beyond the maximum. A 250-pixel label
				// makes the form 42 pixels taller.
				if (((Label)sender).Size.Height > LABEL_HEIGHT_MAX)
				{
					_parentWindow.Size = new Size(_parentWindow.Width, _parentWindow.Height + ((Label)sender).Size.Height - LABEL_HEIGHT_MAX);
					// StartPosition only takes effect when the form is shown.
					_parentWindow.StartPosition = FormStartPosition.CenterScreen;
				}
			}
		}
	}

	private void richTextBoxMessageDetail_LinkClicked(object sender, LinkClickedEventArgs e)
	{
		try
		{
			_ = Process.Start("explorer.exe", e.LinkText.Replace("file://", ""));
		}
		catch { }
	}

	protected override void Dispose(bool disposing)
	{
		// Only a disposing call releases the designer components.
		if (disposing && components != null)
		{
			components.Dispose();
		}

		base.Dispose(disposing);
	}
	#endregion Public Methods

	/// <summary>
	/// Layout is suspended while children are added and resources applied, and resumed at the end.
	/// The constructor reads labelMessage.Size only after this runs.
	/// </summary>
	private void InitializeComponent()
	{
		var resources = new ComponentResourceManager(typeof(MessageDlgAdvancedCtrl2));
		tabControl = new TabControl();
		tabPage1 = new TabPage();
		labelMessage = new Label();
		pictureBoxIcon = new PictureBox();
		tabPage2 = new TabPage();
		richTextBoxMessageDetail = new RichTextBox();
		buttonMailTo = new SdButton();
		tabControl.SuspendLayout();
		tabPage1.SuspendLayout();
		((ISupportInitialize)pictureBoxIcon).BeginInit();
		tabPage2.SuspendLayout();
		SuspendLayout();
		tabControl.Controls.Add(tabPage1);
		tabControl.Controls.Add(tabPage2);
		resources.ApplyResources(tabControl, "tabControl");
		tabControl.Name = "tabControl";
		tabControl.SelectedIndex = 0;
		tabPage1.Controls.Add(labelMessage);
		tabPage1.Controls.Add(pictureBoxIcon);
		resources.ApplyResources(tabPage1, "tabPage1");
		tabPage1.Name = "tabPage1";
		tabPage1.UseVisualStyleBackColor = true;
		resources.ApplyResources(labelMessage, "labelMessage");
		labelMessage.BackColor = Color.Transparent;
		labelMessage.Name = "labelMessage";
		labelMessage.ClientSizeChanged += labelMessage_ClientSizeChanged;
		resources.ApplyResources(pictureBoxIcon, "pictureBoxIcon");
		pictureBoxIcon.Name = "pictureBoxIcon";
		pictureBoxIcon.TabStop = false;
		tabPage2.BackColor = Color.White;
		tabPage2.Controls.Add(richTextBoxMessageDetail);
		tabPage2.Controls.Add(buttonMailTo);
		resources.ApplyResources(tabPage2, "tabPage2");
		tabPage2.Name = "tabPage2";
		resources.ApplyResources(richTextBoxMessageDetail, "richTextBoxMessageDetail");
		richTextBoxMessageDetail.BackColor = Color.White;
		richTextBoxMessageDetail.BorderStyle = BorderStyle.None;
		richTextBoxMessageDetail.Name = "richTextBoxMessageDetail";
		richTextBoxMessageDetail.ReadOnly = true;
		richTextBoxMessageDetail.LinkClicked += richTextBoxMessageDetail_LinkClicked;
		resources.ApplyResources(buttonMailTo, "buttonMailTo");
		buttonMailTo.BackColor = Color.FromArgb(141, 147, 151);
		buttonMailTo.FlatAppearance.BorderSize = 0;
		buttonMailTo.FlatAppearance.MouseDownBackColor = Color.FromArgb(255, 214, 49);
		buttonMailTo.FlatAppearance.MouseOverBackColor = Color.FromArgb(127, 134, 138);
		buttonMailTo.ForeColor = Color.White;
		buttonMailTo.Name = "buttonMailTo";
		buttonMailTo.UseVisualStyleBackColor = false;
		buttonMailTo.Click += buttonMailTo_Click_1;
		resources.ApplyResources(this, "$this");
		AutoScaleMode = AutoScaleMode.Font;
		Controls.Add(tabControl);
		Name = "MessageDlgAdvancedCtrl2";
		tabControl.ResumeLayout(false);
		tabPage1.ResumeLayout(false);
		tabPage1.PerformLayout();
		((ISupportInitialize)pictureBoxIcon).EndInit();
		tabPage2.ResumeLayout(false);
		ResumeLayout(false);
	}
}
