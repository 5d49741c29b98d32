/*
 * Builds and runs a grid in which the cashier picks, for each whitelist entry, the green pass
 * validity to store: none, the ticket's expiry, end of today, child, or a date chosen in a picker.
 * Init lays out a header row and one row per entry. InitSettings then preselects each row from the
 * entry's current green pass date. Radio_CheckedChanged and Picker_ValueChanged keep one choice
 * per row by clearing the other cells by hand. GetGreenPassUpdateList reads the grid back through
 * GetSettings and returns only the entries whose date changed, after writing the new date into
 * them.
 */
using TorvoZo.OposCashDesk.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using static TorvoZo.Common.Trace.Trace;

namespace TorvoZo.OposCashDesk
{
    internal class GreenPassCheckPanel
    {
        /// <summary>
        /// The enum values double as grid column indices, so their order fixes the layout: labels
        /// fill columns 0 to 4 and the selection controls fill columns 5 to 9.
        /// </summary>
        enum ColumnAssignment
        {
            LabelTicket,
            LabelPermissionId,
            LabelDataCarrierId,
            LabelContact,
            LabelTicketExpiryDate,
            RadioNone,
            RadioExpiryDate,
            RadioToday,
            RadioChild,
            PickerExpiryDate,
        }

        /// <summary>
        /// A TableLayoutPanel that is double buffered and does all its painting in WM_PAINT, which
        /// reduces flicker when its many cell controls repaint.
        /// </summary>
        public class TableLayoutPanelWithoutFlicker : TableLayoutPanel
        {
            public TableLayoutPanelWithoutFlicker()
            {
                this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            }
        }

        /// <summary>
        /// The grid built by Init; row 0 holds the headers and row n holds entry n - 1.
        /// </summary>
        private TableLayoutPanel gpcPanel;
        private bool pickerCheckedState = false;
        
        /// <summary>
        /// Colour set 1 is for the read-only ticket headers and set 2 for the selection headers;
        /// controlCheckedBackColor marks the checked None radio or a past date left checked in a
        /// picker.
        /// </summary>
        readonly Color header1ForeColor = Color.White;
        readonly Color header1BackColor = Color.FromArgb(141, 147, 151);
        readonly Color header2ForeColor = Color.Black;
        readonly Color header2BackColor = Color.FromArgb(255, 243, 206);
        readonly Color labelForeColor = Color.Black;
        readonly Color labelBackColor = Color.FromArgb(255, 255, 255);
        readonly Color controlBackColor = Color.FromArgb(242, 242, 242);
        readonly Color controlCheckedBackColor = Color.FromArgb(255, 102, 0);

        /// <summary>
        /// The entries shown in the grid, indexed by grid row minus one; GetGreenPassUpdateList
        /// writes the new dates back through this list.
        /// </summary>
        readonly List<GpcWhiteListEntry> _whiteListEntries;
        int _maxRegistrationDays;
        /// <summary>
        /// Holds one flag per entry, set when the row's picker is checked in Picker_ValueChanged;
        /// GetSettings then moves that picker's time to 23:59:59.
        /// </summary>
        private List<bool> _dateSetByUser;
        /// <summary>
        /// The last picker date seen by Picker_ValueChanged, as one field for all rows; the
        /// past-date check acts only when the date part differs from it.
        /// </summary>
        private DateTime _pickerDate;

        /// <summary>
        /// Builds the whole grid at once into the given panel; whiteListEntries must not be null,
        /// because Init reads its Count.
        /// </summary>
        public GreenPassCheckPanel(List<GpcWhiteListEntry> whiteListEntries, int maxRegistrationDays, Panel panel)
        {
            _whiteListEntries = whiteListEntries;
            _maxRegistrationDays = maxRegistrationDays;
            Init(whiteListEntries, panel);
        }

        private void Init(List<GpcWhiteListEntry> whiteListEntries, Panel panel)
        {
            gpcPanel = new TableLayoutPanelWithoutFlicker();
            gpcPanel.AutoSize = true;
            gpcPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            gpcPanel.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;

            // The grid starts at the host panel's size, scrolls when its rows no longer fit, and
            // stretches horizontally with the host.
            gpcPanel.Width = panel.Width;
            gpcPanel.Height = panel.Height;
            gpcPanel.AutoScroll = true;
            gpcPanel.Anchor = AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Left;

            // There are ten columns, one per ColumnAssignment value; columns 0 (ticket) and 3
            // (contact) share the spare width by percent, and the rest size to their content.
            gpcPanel.ColumnCount = 10;
            gpcPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            gpcPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            gpcPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            gpcPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            gpcPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            gpcPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            gpcPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            gpcPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            gpcPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            gpcPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            gpcPanel.RowCount = _whiteListEntries.Count;

            // In row 0, the five data columns use colour set 1 and the five selection columns use
            // colour set 2.
            SetHeader(Resources.GpcHeaderTicket, (int)ColumnAssignment.LabelTicket, header1ForeColor, header1BackColor);
            SetHeader(Resources.GpcHeaderPermissionID, (int)ColumnAssignment.LabelPermissionId, header1ForeColor, header1BackColor);
            SetHeader(Resources.GpcHeaderDataCarrierID, (int)ColumnAssignment.LabelDataCarrierId, header1ForeColor, header1BackColor);
            SetHeader(Resources.GpcHeaderContact, (int)ColumnAssignment.LabelContact, header1ForeColor, header1BackColor);
            SetHeader(Resources.GpcHeaderTicketExpiry, (int)ColumnAssignment.LabelTicketExpiryDate, header1ForeColor, header1BackColor);

            SetHeader(Resources.GpcHeaderNone, (int)ColumnAssignment.RadioNone, header2ForeColor, header2BackColor);
            SetHeader(Resources.GpcHeaderExpiry, (int)ColumnAssignment.RadioExpiryDate, header2ForeColor, header2BackColor);
            SetHeader(Resources.GpcHeaderToday, (int)ColumnAssignment.RadioToday, header2ForeColor, header2BackColor);
            SetHeader(Resources.GpcHeaderChild, (int)ColumnAssignment.RadioChild, header2ForeColor, header2BackColor);
            SetHeader(Resources.GpcHeaderDccExpiryDate, (int)ColumnAssignment.PickerExpiryDate, header2ForeColor, header2BackColor);
            _dateSetByUser = new List<bool>();

            // Entry rows start at 1 because row 0 holds the headers, so entry i lands in grid row
            // i + 1.
            int row = 1;
            foreach (GpcWhiteListEntry entry in whiteListEntries)
            {
                SetLabel(entry.TicketName, (int)ColumnAssignment.LabelTicket, row);
                SetLabel(entry.PermissionId, (int)ColumnAssignment.LabelPermissionId, row);
                SetLabel(entry.DataCarrierId, (int)ColumnAssignment.LabelDataCarrierId, row);
                SetLabel(entry.ContactName, (int)ColumnAssignment.LabelContact, row);
                // DateTime.MinValue marks a ticket without an expiry date, and it is shown as "-".
                if (entry.ExpiryDate == DateTime.MinValue)
                {
                    SetLabel("-", (int)ColumnAssignment.LabelTicketExpiryDate, row);
                }
                else
                {
                    SetLabel(entry.ExpiryDate.ToShortDateString(), (int)ColumnAssignment.LabelTicketExpiryDate, row);
                }

                // Each row gets four radios and a picker, each in its own panel; both handlers
                // rely on this cell layout to find and clear the other cells of the row.
                SetRadio((int)ColumnAssignment.RadioNone, row);
                SetRadio((int)ColumnAssignment.RadioExpiryDate, row);
                SetRadio((int)ColumnAssignment.RadioToday, row);
                SetRadio((int)ColumnAssignment.RadioChild, row);
                SetDateTimePicker((int)ColumnAssignment.PickerExpiryDate, row);
                // Keeps _dateSetByUser index-aligned with _whiteListEntries.
                _dateSetByUser.Add(false);

                row++;
            }

            // Preselection must run after every row exists, because it looks cells up by position
            // and checking a control clears the rest of its row.
            InitSettings();

            panel.Controls.Add(gpcPanel);
        }

        /// <summary>
        /// Places a centred radio inside a panel that fills the cell; the panel gives the cell its
        /// background, and it is the control whose position the handlers ask the grid for.
        /// </summary>
        private RadioButton SetRadio(int column, int row)
        {
            RadioButton radio = new RadioButton();
            radio.Padding = new Padding(3);
            radio.AutoSize = true;
            radio.MinimumSize = new Size(20, 30);
            radio.BackColor = controlBackColor;
            radio.Dock = DockStyle.Fill;
            radio.Margin = Padding.Empty;
            radio.TextAlign = ContentAlignment.MiddleCenter;
            radio.CheckAlign = ContentAlignment.MiddleCenter;
            // WinForms groups radio buttons only within one container, and each radio here has its
            // own panel, so this handler enforces one choice per row.
            radio.CheckedChanged += Radio_CheckedChanged;

            Panel panel = new Panel();
            panel.Margin = new Padding(0);
            panel.Padding = new Padding(0);
            panel.AutoSize = true;
            panel.Dock = DockStyle.Fill;
            panel.BackColor = controlBackColor;
            panel.Controls.Add(radio);
            panel.AutoSizeMode = AutoSizeMode.GrowAndShrink;

            gpcPanel.Controls.Add(panel, column, row);

            return radio;
        }

        /// <summary>
        /// When a radio becomes checked, the handler walks every column of its row. The other
        /// radios are unchecked, the picker is unchecked and its panel is reset to grey, and the
        /// None radio is highlighted only while it is the checked one. Unchecking a radio does
        /// nothing here, because the newly checked sibling drives the update. Label cells hold no
        /// Panel and are skipped.
        /// </summary>
        private void Radio_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The sender's parent panel is the grid cell, so its position gives the row to act
                // on.
                Panel panel = (sender as Control).Parent as Panel;
                TableLayoutPanelCellPosition pos = gpcPanel.GetCellPosition(panel);
                int column = pos.Column;
                int row = pos.Row;
                if ((sender as RadioButton).Checked)
                {
                    for (int i = 0; i < gpcPanel.ColumnCount; i++)
                    {
                        Control control = gpcPanel.GetControlFromPosition(i, row);
                        if (i != column)
                        {
                            if (control is Panel controlPanel)
                            {
                                // Each cell panel holds exactly one control, added by SetRadio or
                                // SetDateTimePicker.
                                Control innerControl = controlPanel.Controls[0];
                                if (innerControl is RadioButton)
                                {
                                    (innerControl as RadioButton).Checked = false;
                                    // Only the None radio ever carries the highlight colour, so
                                    // only it needs resetting.
                                    if (i == (int)ColumnAssignment.RadioNone)
                                    {
                                        innerControl.BackColor = controlBackColor;
                                    }
                                }
                                else if (innerControl is DateTimePicker)
                                {
                                    (innerControl as DateTimePicker).Checked = false;
                                    innerControl.Parent.BackColor = controlBackColor;
                                }
                            }
                        }
                        else
                        {
                            if (i == (int)ColumnAssignment.RadioNone && control is Panel)
                            {
                                control.Controls[0].BackColor = controlCheckedBackColor;
                            }
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Places a short-date picker with a checkbox in a panel at the cell; the checkbox state
        /// decides whether the picker date is the row's selection.
        /// </summary>
        private DateTimePicker SetDateTimePicker(int column, int row)
        {
            DateTimePicker dtPicker = new DateTimePicker();
            dtPicker.Format = DateTimePickerFormat.Short;
            dtPicker.Padding = new Padding(3);
            dtPicker.AutoSize = true;
            dtPicker.Width = 120;
            dtPicker.MinimumSize = new Size(20, 30);
            dtPicker.Location = new Point(2, 2);
            dtPicker.BackColor = controlBackColor;
            dtPicker.Margin = new Padding(2);
            dtPicker.ShowCheckBox = true;
            dtPicker.ValueChanged += Picker_ValueChanged;

            Panel panel = new Panel();
            panel.Margin = Padding.Empty;
            panel.Padding = Padding.Empty;
            panel.AutoSize = true;
            panel.Dock = DockStyle.Fill;
            panel.BackColor = controlBackColor;
            panel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            panel.Controls.Add(dtPicker);

            gpcPanel.Controls.Add(panel, column, row);

            return dtPicker;
        }

        /// <summary>
        /// The handler works in two stages. The first unchecks a newly chosen past date and colours
        /// the cell. The second applies the row rule: a checked picker clears the row's radios and
        /// flags the date as set by the user, while an unchecked one falls back to None.
        /// </summary>
        private void Picker_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                DateTimePicker picker = sender as DateTimePicker;
                // Only the date parts are compared, so a change in the time of day does not count
                // as a change.
                bool isPickerDateChanged = _pickerDate.Date != picker.Value.Date;
                if (isPickerDateChanged)
                {
                    _pickerDate = picker.Value;
                }
                // A newly chosen date before today unchecks the picker; for example, picking
                // yesterday leaves the row without a picker selection, and the second stage then
                // sees the picker unchecked.
                bool isSelectedDateInThePast = picker.Value.Date < DateTime.Now.Date;
                if ((isPickerDateChanged & isSelectedDateInThePast) && picker != null)
                {
                    picker.Checked = false;
                }

                if (picker != null)
                {
                    // The highlight shows only when a past date stays checked, which can happen
                    // when the date part did not change; otherwise the cell is grey.
                    if (picker.Value.Date < DateTime.Now.Date && picker.Checked)
                    {
                        picker.Parent.BackColor = controlCheckedBackColor;
                    }
                    else
                    {
                        picker.Parent.BackColor = controlBackColor;
                    }
                }
            }
            catch { }

            try
            {
                Panel panel = (sender as Control).Parent as Panel;
                TableLayoutPanelCellPosition pos = gpcPanel.GetCellPosition(panel);
                int column = pos.Column;
                int row = pos.Row;

                // Grid row minus one gives the entry index; for example, grid row 3 is entry 2.
                int controlIndex = row - 1;
                if ((sender as DateTimePicker).Checked)
                {
                    pickerCheckedState = true;
                    _dateSetByUser[controlIndex] = true;
                    for (int i = 0; i < gpcPanel.ColumnCount; i++)
                    {
                        Control control = gpcPanel.GetControlFromPosition(i, row);
                        if (i != column)
                        {
                            if (control is Panel controlPanel)
                            {
                                Control innerControl = controlPanel.Controls[0];
                                if (innerControl is RadioButton)
                                {
                                    (innerControl as RadioButton).Checked = false;
                                    if (i == (int)ColumnAssignment.RadioNone)
                                    {
                                        innerControl.BackColor = controlBackColor;
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (i == (int)ColumnAssignment.RadioNone && control is Panel)
                            {
                                control.Controls[0].BackColor = controlCheckedBackColor;
                            }
                        }
                    }
                }
                else
                {
                    // When the picker is unchecked, the row falls back to "none".
                    // The fallback happens only if no radio in this row is checked.
                    if (!RowHasCheckedRadio(row))
                    {
                        pickerCheckedState = false;
                        Control control = gpcPanel.GetControlFromPosition((int)ColumnAssignment.RadioNone, row);
                        if (control is Panel panel2)
                        {
                            if (panel2.Controls[0] is RadioButton)
                            {
                                ((RadioButton)panel2.Controls[0]).Checked = true;
                            }
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns true when any cell in the row is a panel whose first control is a checked radio;
        /// label and picker cells never match, and an empty panel fails the Count check.
        /// </summary>
        private bool RowHasCheckedRadio(int row)
        {
            for (int i = 0; i < gpcPanel.ColumnCount; i++)
            {
                if (gpcPanel.GetControlFromPosition(i, row) is Panel cell && cell.Controls.Count > 0 && cell.Controls[0] is RadioButton radio && radio.Checked)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Adds a white label at the cell with the same 30-pixel minimum height as the controls, so
        /// the rows line up.
        /// </summary>
        private void SetLabel(string text, int column, int row)
        {
            Label label = new Label();
            label.Padding = new Padding(3);
            label.AutoSize = true;
            label.MinimumSize = new Size(20, 30);
            label.Text = text;
            label.BackColor = labelBackColor;
            label.ForeColor = labelForeColor;
            label.TextAlign = ContentAlignment.MiddleLeft;
            label.Dock = DockStyle.Fill;
            label.Margin = Padding.Empty;

            gpcPanel.Controls.Add(label, column, row);
        }

        /// <summary>
        /// Works like SetLabel, but always places the label in row 0 and uses the given colours.
        /// </summary>
        private void SetHeader(string text, int column, Color foreColor, Color backColor)
        {
            Label label = new Label();
            label.Padding = new Padding(3);
            label.AutoSize = true;
            label.MinimumSize = new Size(20, 30);
            label.Text = text;
            label.BackColor = backColor;
            label.ForeColor = foreColor;
            label.TextAlign = ContentAlignment.MiddleLeft;
            label.Dock = DockStyle.Fill;
            label.Margin = Padding.Empty;

            gpcPanel.Controls.Add(label, column, 0);
        }

        /// <summary>
        /// Preselects each row from its entry. A missing or expired ticket expiry disables the
        /// Expiry radio. A missing or past green pass date selects None with the highlight,
        /// DateTime.MaxValue selects Child, and any other date is put into the picker, which is
        /// then checked. Checking a control fires its handler, which clears the rest of the row.
        /// </summary>
        private void InitSettings()
        {
            try
            {
                // The loop index is the entry index, and the matching grid row is row + 1.
                for (int row = 0; row < _whiteListEntries.Count; row++)
                {
                    DateTime greenPassDate = _whiteListEntries[row].GreenPassDate;
                    DateTime ticketExpiryDate = _whiteListEntries[row].ExpiryDate;

                    // A ticket without an expiry (MinValue) or one that expired before today has
                    // no date to offer, so the Expiry choice is blocked.
                    if (ticketExpiryDate == DateTime.MinValue || ticketExpiryDate.Date < DateTime.Now.Date)
                    {
                        Panel panel = gpcPanel.GetControlFromPosition((int)ColumnAssignment.RadioExpiryDate, row + 1) as Panel;
                        RadioButton radio = (panel.Controls[0] as RadioButton);
                        radio.Enabled = false;
                    }

                    if (greenPassDate == DateTime.MinValue || greenPassDate.Date < DateTime.Now.Date)
                    {
                        Panel panel = gpcPanel.GetControlFromPosition((int)ColumnAssignment.RadioNone, row + 1) as Panel; ;
                        RadioButton radio = (panel.Controls[0] as RadioButton);
                        radio.Checked = true;
                        radio.BackColor = controlCheckedBackColor;
                    }
                    else if (greenPassDate == DateTime.MaxValue)
                    {
                        Panel panel = gpcPanel.GetControlFromPosition((int)ColumnAssignment.RadioChild, row + 1) as Panel;
                        RadioButton radio = (panel.Controls[0] as RadioButton);
                        radio.Checked = true;
                    }
                    else
                    {
                        Panel panel = gpcPanel.GetControlFromPosition((int)ColumnAssignment.PickerExpiryDate, row + 1) as Panel;
                        DateTimePicker dateTimePicker = (panel.Controls[0] as DateTimePicker);
                        // Dates reaching this branch are today or later, so the past-date check in
                        // Picker_ValueChanged does not uncheck them.
                        dateTimePicker.Value = greenPassDate;
                        dateTimePicker.Checked = true;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Reads the grid back into a map from entry index to chosen date. None gives MinValue,
        /// Expiry gives the entry's ExpiryDate, Today gives the end of today, Child gives MaxValue,
        /// and a checked picker gives its value. Rows with nothing selected get no key. A second
        /// selection in one row makes Add throw, and the catch then returns what was read so far.
        /// </summary>
        private Dictionary<int, DateTime> GetSettings()
        {
            Dictionary<int, DateTime> selections = new Dictionary<int, DateTime>();
            try
            {
                // Rows 1 to RowCount are the entry rows after the header.
                for (int row = 1; row < gpcPanel.RowCount + 1; row++)
                {
                    for (int column = 0; column < gpcPanel.ColumnCount; column++)
                    {
                        Control control = gpcPanel.GetControlFromPosition(column, row);
                        if (control is Panel panel)
                        {
                            Control innerControl = panel.Controls[0];
                            if (innerControl is RadioButton)
                            {
                                RadioButton radio = innerControl as RadioButton;
                                if (radio.Checked)
                                {
                                    // None
                                    if (column == (int)ColumnAssignment.RadioNone)
                                    {
                                        selections.Add(row - 1, DateTime.MinValue);
                                    }
                                    // Ticket expiry date
                                    else if (column == (int)ColumnAssignment.RadioExpiryDate)
                                    {
                                        selections.Add(row - 1, _whiteListEntries[row - 1].ExpiryDate);
                                    }
                                    // Today
                                    else if (column == (int)ColumnAssignment.RadioToday)
                                    {
                                        DateTime today = DateTime.Today;
                                        // Today becomes the last second of the day; for example,
                                        // 00:00:00 turns into 23:59:59 of the same date.
                                        today = new DateTime(today.Year, today.Month, today.Day, 23, 59, 59);
                                        selections.Add(row - 1, today);
                                    }
                                    // Child
                                    else if (column == (int)ColumnAssignment.RadioChild)
                                    {
                                        selections.Add(row - 1, DateTime.MaxValue);
                                    }
                                }
                            }
                            else
                            {
                                DateTimePicker dateTimePicker = innerControl as DateTimePicker;
                                if (dateTimePicker != null)
                                {
                                    if (dateTimePicker.Checked)
                                    {
                                        DateTime date = dateTimePicker.Value;
                                        // While the row's flag is unset, the picker's time is kept
                                        // as it is.
                                        if (_dateSetByUser[row - 1])
                                        {
                                            date = new DateTime(date.Year, date.Month, date.Day, 23, 59, 59);
                                        }
                                        selections.Add(row - 1, date);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch { }
            return selections;
        }

        /// <summary>
        /// Returns the entries whose chosen date differs from their GreenPassDate, after storing
        /// the new date on them. Every row must yield exactly one selection; otherwise the counts
        /// differ, and the ArgumentOutOfRangeException is traced and rethrown to the caller.
        /// </summary>
        public List<GpcWhiteListEntry> GetGreenPassUpdateList()
        {
            List<GpcWhiteListEntry> updateList = new List<GpcWhiteListEntry>();
            try
            {
                Dictionary<int, DateTime> selections = GetSettings();
                if (selections.Count != _whiteListEntries.Count)
                {
                    throw new ArgumentOutOfRangeException("List count must be the same!");
                }

                for (int row = 0; row < selections.Count; row++)
                {
                    DateTime dateTime = selections[row];
                    GpcWhiteListEntry entry = _whiteListEntries[row];
                    // Full DateTime values are compared, so a same-day date with a different time
                    // also counts as a change, such as end of today against a stored midday value.
                    if (entry.GreenPassDate != dateTime)
                    {
                        entry.GreenPassDate = dateTime;
                        updateList.Add(entry);
                    }
                }
            }
            catch (Exception ex)
            {
                WriteException($"GreenPassCheckInForm::{nameof(GetGreenPassUpdateList)}: Could not create green pass update list", ex, "*");
                throw ex;
            }
            return updateList;
        }
    }
}
