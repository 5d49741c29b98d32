// Stand-in for the WinForms ReportViewer control (Microsoft.Reporting.WinForms), a commercial
// renderer that can't be had here. Only the members the cash desk's report screen calls: a local
// report from an embedded .rdlc, its data sources, sub-report events, the localized texts and the
// printer settings. RefreshReport renders the data plainly: one list row per data item, one column
// per field the .rdlc's data set names.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
    /// <summary>
    /// RefreshReport asks LocalReport for the data sets named in the embedded definition. It then
    /// pulls the rows from the ReportDataSource of the same name, reading each field as a public
    /// property of every item. The viewer's other settings and events are kept without effect.
    /// </summary>
    public enum ProcessingMode
    {
        Local,
        Remote
    }

    public delegate void ReportPrintEventHandler(object sender, ReportPrintEventArgs e);

    public delegate void SubreportProcessingEventHandler(object sender, SubreportProcessingEventArgs e);

    public class ReportPrintEventArgs : CancelEventArgs
    {
        public ReportPrintEventArgs(PrinterSettings printerSettings)
        {
            PrinterSettings = printerSettings;
        }

        public PrinterSettings PrinterSettings { get; private set; }
    }

    public class ReportParameterInfo
    {
        public ReportParameterInfo(string name, IList<string> values)
        {
            Name = name;
            Values = values;
        }

        public string Name { get; private set; }

        public IList<string> Values { get; private set; }
    }

    public class SubreportProcessingEventArgs : EventArgs
    {
        public SubreportProcessingEventArgs(string reportPath, IList<ReportParameterInfo> parameters)
        {
            ReportPath = reportPath;
            Parameters = parameters;
            DataSources = new List<ReportDataSource>();
        }

        public string ReportPath { get; private set; }

        public IList<ReportParameterInfo> Parameters { get; private set; }

        public IList<ReportDataSource> DataSources { get; private set; }
    }

    public class ReportDataSource
    {
        public ReportDataSource()
        {
        }

        public ReportDataSource(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }

        public object Value { get; set; }
    }

    /// <summary>
    /// The texts the viewer shows; the application hands its own translations.
    /// </summary>
    public interface IReportViewerMessages
    {
        string BackButtonToolTip { get; }
        string BackMenuItemText { get; }
        string ChangeCredentialsText { get; }
        string CurrentPageTextBoxToolTip { get; }
        string DocumentMapButtonToolTip { get; }
        string DocumentMapMenuItemText { get; }
        string ExportButtonToolTip { get; }
        string ExportMenuItemText { get; }
        string FalseValueText { get; }
        string FindButtonText { get; }
        string FindButtonToolTip { get; }
        string FindNextButtonText { get; }
        string FindNextButtonToolTip { get; }
        string FirstPageButtonToolTip { get; }
        string LastPageButtonToolTip { get; }
        string NextPageButtonToolTip { get; }
        string NoMoreMatches { get; }
        string NullCheckBoxText { get; }
        string NullCheckBoxToolTip { get; }
        string NullValueText { get; }
        string PageOf { get; }
        string PageSetupButtonToolTip { get; }
        string PageSetupMenuItemText { get; }
        string ParameterAreaButtonToolTip { get; }
        string PasswordPrompt { get; }
        string PreviousPageButtonToolTip { get; }
        string PrintButtonToolTip { get; }
        string PrintLayoutButtonToolTip { get; }
        string PrintLayoutMenuItemText { get; }
        string PrintMenuItemText { get; }
        string ProgressText { get; }
        string RefreshButtonToolTip { get; }
        string RefreshMenuItemText { get; }
        string SearchTextBoxToolTip { get; }
        string SelectAValue { get; }
        string SelectAll { get; }
        string StopButtonToolTip { get; }
        string StopMenuItemText { get; }
        string TextNotFound { get; }
        string TotalPagesToolTip { get; }
        string TrueValueText { get; }
        string UserNamePrompt { get; }
        string ViewReportButtonText { get; }
        string ViewReportButtonToolTip { get; }
        string ZoomControlToolTip { get; }
        string ZoomMenuItemText { get; }
        string ZoomToPageWidth { get; }
        string ZoomToWholePage { get; }
    }

    /// <summary>
    /// A report defined by an .rdlc embedded in the assembly that names it.
    /// </summary>
    public class LocalReport : IDisposable
    {
        private string _reportEmbeddedResource;
        private Assembly _resourceAssembly;

        public LocalReport()
        {
            DataSources = new List<ReportDataSource>();
        }

        public IList<ReportDataSource> DataSources { get; private set; }

        /// <summary>
        /// Nothing in this stub raises this event, whereas the real LocalReport raises it to ask
        /// for each subreport's data during processing.
        /// </summary>
        public event SubreportProcessingEventHandler SubreportProcessing;

        /// <summary>
        /// Manifest name of the .rdlc, looked up in the assembly that sets it.
        /// </summary>
        public string ReportEmbeddedResource
        {
            get { return _reportEmbeddedResource; }
            set
            {
                _reportEmbeddedResource = value;
                _resourceAssembly = Assembly.GetCallingAssembly();
            }
        }

        /// <summary>
        /// The data sets of the report definition: name and the fields each one reads.
        /// </summary>
        public IDictionary<string, IList<string>> GetDataSetFields()
        {
            Dictionary<string, IList<string>> result = new Dictionary<string, IList<string>>();
            using (Stream stream = _resourceAssembly.GetManifestResourceStream(_reportEmbeddedResource))
            {
                if (stream == null)
                    throw new InvalidOperationException("Report definition not found: " + _reportEmbeddedResource);
                XDocument definition = XDocument.Load(stream);
                foreach (XElement dataSet in definition.Descendants().Where(e => e.Name.LocalName == "DataSet"))
                {
                    List<string> fields = dataSet.Descendants().Where(e => e.Name.LocalName == "DataField").Select(e => e.Value).ToList();
                    result[(string)dataSet.Attribute("Name")] = fields;
                }
            }
            return result;
        }

        /// <summary>
        /// The rows of a data set: one per item of its data source, one value per field.
        /// </summary>
        public IList<string[]> GetRows(string dataSetName, IList<string> fields)
        {
            List<string[]> rows = new List<string[]>();
            ReportDataSource source = DataSources.FirstOrDefault(d => d.Name == dataSetName);
            IEnumerable items = source == null ? null : source.Value as IEnumerable;
            if (items == null)
                return rows;
            foreach (object item in items)
            {
                string[] row = new string[fields.Count];
                for (int i = 0; i < fields.Count; i++)
                {
                    PropertyInfo property = item.GetType().GetProperty(fields[i]);
                    object value = property == null ? null : property.GetValue(item, null);
                    row[i] = value == null ? "" : value.ToString();
                }
                rows.Add(row);
            }
            return rows;
        }


        public void Dispose()
        {
            DataSources.Clear();
        }
    }

    /// <summary>
    /// The viewer control: shows the local report's data sets as lists.
    /// </summary>
    public class ReportViewer : UserControl
    {
        private readonly ListView _listView = new ListView();

        public ReportViewer()
        {
            LocalReport = new LocalReport();
            PrinterSettings = new PrinterSettings();
            ShowRefreshButton = true;
            _listView.View = View.Details;
            _listView.Dock = DockStyle.Fill;
            Controls.Add(_listView);
        }

        /// <summary>
        /// Stored only: this stub always renders LocalReport, whereas the real viewer in Remote
        /// mode renders from a report server.
        /// </summary>
        public ProcessingMode ProcessingMode { get; set; }

        public LocalReport LocalReport { get; private set; }

        /// <summary>
        /// Stored only, since this stub has no toolbar.
        /// </summary>
        public bool ShowRefreshButton { get; set; }

        /// <summary>
        /// Never read here, whereas the real viewer takes its toolbar and prompt texts from it.
        /// </summary>
        public IReportViewerMessages Messages { get; set; }

        public PrinterSettings PrinterSettings { get; set; }

        /// <summary>
        /// Never raised in this stub, which does not print; the real viewer raises it when printing
        /// starts and lets the handler cancel.
        /// </summary>
        public event ReportPrintEventHandler PrintingBegin;

        /// <summary>
        /// Fills the list synchronously from plain field values, with columns taken from the first
        /// data set only; the real viewer processes the .rdlc layout, expressions and parameters in
        /// the background.
        /// </summary>
        public void RefreshReport()
        {
            _listView.Columns.Clear();
            _listView.Items.Clear();
            foreach (KeyValuePair<string, IList<string>> dataSet in LocalReport.GetDataSetFields())
            {
                if (_listView.Columns.Count == 0)
                {
                    foreach (string field in dataSet.Value)
                        _listView.Columns.Add(field);
                }
                foreach (string[] row in LocalReport.GetRows(dataSet.Key, dataSet.Value))
                {
                    _listView.Items.Add(new ListViewItem(row));
                }
            }
        }

    }
}
