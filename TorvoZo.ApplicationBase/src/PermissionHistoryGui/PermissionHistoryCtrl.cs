/*
 * A user control that lists a permission's history in a three-column grid of time, usage and
 * details. LoadHistory goes through the permission's optional history entries. It adds a row for
 * each access transaction, showing the converted access info and the area change. It also adds a
 * row for each property update, showing each property's before and after values and any non-zero
 * deducted, reloaded or remaining units. After the history it adds rows for value info entries
 * with their original and remaining point values. Rows are only ever appended, so each call adds
 * to what is already shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Permissions;
using TorvoZo.ApplicationBase.Properties;

namespace TorvoZo.ApplicationBase.PermissionHistoryGui
{
    /// <summary>
    /// Control to display the history of an e-ticket's permission
    /// </summary>
    public class PermissionHistoryCtrl : UserControl
    {
        // Required designer variable.
        private IContainer components;

        private DataGridView dataGridViewPermissionHistory;
        /// <summary>
        /// The column order Timestamp, Usage, Info matches indexes 0, 1 and 2 of the array that
        /// LoadHistory passes to Rows.Add.
        /// </summary>
        private DataGridViewTextBoxColumn Timestamp;
        private DataGridViewTextBoxColumn Usage;
        private DataGridViewTextBoxColumn Info;

        /// <summary>
        /// Constructor, initializer.
        /// </summary>
        public PermissionHistoryCtrl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads the history elements in tabular form
        /// </summary>
        /// <param name="permissionWithHistory">Permission with history</param>
        public void LoadHistory(PermissionData permissionWithHistory)
        {
            // One array is reused for every row. Rows.Add copies its strings into new cells, so
            // overwriting the array for the next entry leaves earlier rows unchanged.
            string[] rowValues = new string[3];
            // A null permission leaves the grid unchanged.
            if (permissionWithHistory != null)
            {
                PermissionHistoryEntryCollection history = permissionWithHistory.History;
                // history is optionally included in permission!
                if (history != null)
                {
                    foreach (HistoryEntry entry in history)
                    {
                        // Null entries are skipped and add no row.
                        if (entry != null)
                        {
                            var mainInfo = entry as AccessTransaction;
                            var propertyUpdate = entry as PropertyUpdateEntry;
                            rowValues[0] = entry.TimeStamp.ToString();
                            // An access transaction whose Passages text is exactly "0" gets no
                            // access row.
                            if (mainInfo != null && mainInfo.Passages != "0")
                            {
                                // The shared static converter turns AccessInfo into the display
                                // text for the Usage column.
                                rowValues[1] = _accessInfoTypeConverter.ConvertToString(mainInfo.AccessInfo);
                                // The Info column shows the area change. For example, leaving
                                // "Lobby" and entering "Hall" gives "Lobby -> Hall".
                                rowValues[2] = mainInfo.LeftAreaName + " -> " + mainInfo.EnteredAreaName;
                                dataGridViewPermissionHistory.Rows.Add(rowValues);
                            }
                            else if (propertyUpdate != null)
                            {
                                rowValues[1] = Resources.PropertyChange;
                                var propertyDifferencesBuilder = new StringBuilder();
                                if (propertyUpdate.PropertyChanges != null)
                                {
                                    foreach (var individualPropertyChange in propertyUpdate.PropertyChanges)
                                    {
                                        // A CR LF goes only between entries, so the first entry
                                        // has no leading line break. The Info column wraps, so
                                        // each change shows on its own line.
                                        if (propertyDifferencesBuilder.Length > 0)
                                        {
                                            propertyDifferencesBuilder.Append("\r\n");
                                        }
                                        propertyDifferencesBuilder.Append(individualPropertyChange.Name);
                                        propertyDifferencesBuilder.Append(": ");
                                        // A null Before leaves nothing between "Name: " and the
                                        // arrow, and a null After drops the arrow. For example,
                                        // Before 5 and After 3 gives "Name: 5 -> 3", while Before
                                        // null and After 3 gives "Name:  -> 3".
                                        if (individualPropertyChange.Before != null)
                                        {
                                            propertyDifferencesBuilder.Append(individualPropertyChange.Before.ToString());
                                        }
                                        if (individualPropertyChange.After != null)
                                        {
                                            propertyDifferencesBuilder.Append(" -> ");
                                            propertyDifferencesBuilder.Append(individualPropertyChange.After.ToString());
                                        }
                                    }
                                }

                                if (propertyUpdate.DeductedUnits.HasValue)
                                {
                                    // A zero deduction adds nothing, not even a line break.
                                    if (propertyUpdate.DeductedUnits.Value != Quantity.Zero)
                                    {
                                        // separate from PropertyChange information
                                        if (propertyDifferencesBuilder.Length > 0)
                                        {
                                            propertyDifferencesBuilder.Append("\r\n");
                                        }
                                        Quantity deductedUnits = propertyUpdate.DeductedUnits.Value;

                                        // A negative deduction is shown as a reload with the sign
                                        // flipped. For example, a deduction of -10 units appears
                                        // as the ReloadedUnits text followed by 10 units.
                                        if (deductedUnits.Number >= 0)
                                        {
                                            propertyDifferencesBuilder.Append(Resources.DeductedUnits);
                                            propertyDifferencesBuilder.Append(": ");
                                            propertyDifferencesBuilder.Append(deductedUnits.ToString());
                                        }
                                        else
                                        {
                                            Quantity invertedReloadedQuantity = new Quantity(-deductedUnits.Number, deductedUnits.QuantityUnit);
                                            propertyDifferencesBuilder.Append(Resources.ReloadedUnits);
                                            propertyDifferencesBuilder.Append(": ");
                                            propertyDifferencesBuilder.Append(invertedReloadedQuantity.ToString());
                                        }
                                    }
                                }

                                if (propertyUpdate.RemainingUnits.HasValue)
                                {
                                    if (propertyUpdate.RemainingUnits.Value != Quantity.Zero)
                                    {
                                        // separate from PropertyChange information
                                        if (propertyDifferencesBuilder.Length > 0)
                                        {
                                            propertyDifferencesBuilder.Append("\r\n");
                                        }
                                        propertyDifferencesBuilder.Append(Resources.RemainingUnits);
                                        propertyDifferencesBuilder.Append(": ");
                                        propertyDifferencesBuilder.Append(propertyUpdate.RemainingUnits.Value.ToString());
                                    }
                                    // a zero for remaining units must be associated with a change somewhere,
                                    // for example an expired voucher
                                }
                                // A property update gets a row even when nothing was appended; its
                                // Info cell is then empty.
                                rowValues[2] = propertyDifferencesBuilder.ToString();
                                dataGridViewPermissionHistory.Rows.Add(rowValues);
                            }
                        }
                    }
                }

                // Value info rows come after all history rows. Their time column shows the
                // CurrentTime resource text instead of a timestamp.
                PermissionValueInfoCollection valueInfo = permissionWithHistory.ValueInfo;
                // valueInfo is optionally included in permission!
                if (valueInfo != null)
                {
                    foreach (PermissionValueInfo entry in valueInfo)
                    {
                        rowValues[0] = Resources.CurrentTime;
                        // Only entries with a non-zero defined value and a non-zero remaining
                        // value add a row.
                        if (entry.DefinedValue != Quantity.Zero)
                        {
                            if (entry.DefinedValue != Quantity.Zero)
                            {
                                // Only the Number is printed, without a unit. For example, a
                                // defined value of 20 gives the OriginalPointValue text followed
                                // by ": 20".
                                rowValues[2] = Resources.OriginalPointValue + ": " + entry.DefinedValue.Number.ToString();
                            }
                            else
                            {
                                rowValues[2] = "";
                            }

                            // Here the remaining value goes into the Usage column and the defined
                            // value into Info.
                            if (entry.RemainingValue != Quantity.Zero)
                            {
                                rowValues[1] = Resources.RemainingPointValue + ": " + entry.RemainingValue.Number.ToString();
                                dataGridViewPermissionHistory.Rows.Add(rowValues);
                            }
                        }
                    }
                }
            }
        }

        #region overridden from Control
        /// <summary>
        /// Controls cleanup of resources.
        /// </summary>
        /// <param name="disposing">Indicates whether or not the user code should
        /// release managed and unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        #endregion
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(PermissionHistoryCtrl));
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this.dataGridViewPermissionHistory = new DataGridView();
            this.Timestamp = new DataGridViewTextBoxColumn();
            this.Usage = new DataGridViewTextBoxColumn();
            this.Info = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPermissionHistory)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewPermissionHistory
            // 
            this.dataGridViewPermissionHistory.AllowUserToAddRows = false;
            this.dataGridViewPermissionHistory.AllowUserToDeleteRows = false;
            this.dataGridViewPermissionHistory.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dataGridViewPermissionHistory, "dataGridViewPermissionHistory");
            this.dataGridViewPermissionHistory.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.dataGridViewPermissionHistory.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewPermissionHistory.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewPermissionHistory.Columns.AddRange(new DataGridViewColumn[] {
            this.Timestamp,
            this.Usage,
            this.Info});
            this.dataGridViewPermissionHistory.EditMode = DataGridViewEditMode.EditOnEnter;
            this.dataGridViewPermissionHistory.MultiSelect = false;
            this.dataGridViewPermissionHistory.Name = "dataGridViewPermissionHistory";
            this.dataGridViewPermissionHistory.RowHeadersVisible = false;
            this.dataGridViewPermissionHistory.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewPermissionHistory.ShowCellErrors = false;
            this.dataGridViewPermissionHistory.ShowEditingIcon = false;
            this.dataGridViewPermissionHistory.ShowRowErrors = false;
            // 
            // Timestamp
            // 
            this.Timestamp.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.Timestamp, "Timestamp");
            this.Timestamp.Name = "Timestamp";
            this.Timestamp.ReadOnly = true;
            // 
            // Usage
            // 
            this.Usage.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.Usage, "Usage");
            this.Usage.Name = "Usage";
            this.Usage.ReadOnly = true;
            // 
            // Info
            // 
            this.Info.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.Info.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.Info, "Info");
            this.Info.Name = "Info";
            this.Info.ReadOnly = true;
            // 
            // PermissionHistoryCtrl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.dataGridViewPermissionHistory);
            this.Name = "PermissionHistoryCtrl";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewPermissionHistory)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region variables
        /// <summary>
        /// Static, so every instance shares it. In this class it is used only to turn AccessInfo
        /// values into display text.
        /// </summary>
        private static readonly AccessInfoTypeConverter _accessInfoTypeConverter = new AccessInfoTypeConverter();
        #endregion
    }

    /// <summary>
    /// Class to hold the information to be shown in the data grid (excessive use of string allocations...)
    /// </summary>
    class PermissionHistoryContainer
    {
        /// <summary>
        /// All three values are fixed at construction. The View properties format them on each
        /// read.
        /// </summary>
        private readonly Guid _id;
        private readonly DateTime _timestamp;
        private readonly string _usage;

        public PermissionHistoryContainer(Guid id, DateTime timestamp, string usage)
        {
            _id = id;
            _timestamp = timestamp;
            _usage = usage;
        }

        /// <summary>
        /// Uses the default Guid format: 32 hex digits in hyphen-separated groups.
        /// </summary>
        public string IdView => _id.ToString();

        /// <summary>
        /// Shows only the long date, so the time of day is dropped.
        /// </summary>
        public string TimeStampView => _timestamp.ToLongDateString();

        public string UsageView => _usage;
    }
}
