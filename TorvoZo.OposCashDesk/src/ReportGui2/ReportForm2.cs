/*
 * Hosts a Windows Forms dialog where the user picks a sales report, a day range and a set of
 * contractors, then renders that report in a local-mode ReportViewer. The constructor registers
 * each report as a ReportIdentifier that carries its display name, data source name, embedded RDLC
 * resource and an ExecReport_ method, and binds the list to the report combo box. The retrieve
 * button just calls the selected identifier's delegate. Each ExecReport_ method fills the shared
 * _localizedTextData, asks the SalesServiceManager for order items filtered by the checked
 * contractors and the normalized date range, and passes non-empty results to ViewReport, which
 * replaces any previous viewer. The date picker handlers keep From at midnight, To at 23:59:59 and
 * From no later than To.
 */
#region Using

using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TorvoZo.Common.Trace;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.InventoryServices;
using TorvoZo.Oss.Orders;
using System.Drawing.Printing;
using Microsoft.Reporting.WinForms;
using System.Runtime.InteropServices;
using TorvoZo.Oss.Common.Identifications;
using System.Globalization;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.SalesServices;
using TorvoZo.Oss.SalesServices.Reporting;
using static TorvoZo.Oss.SalesServices.ReportItem;

#endregion Using

namespace TorvoZo.OposCashDesk.ReportGui2;

/// <summary>
/// Holds one report viewer and one binding source at a time in _reportViewer and _bindingSource;
/// every render disposes the previous pair before it builds the next.
/// </summary>
public class ReportForm2 : Form
{
    /// <summary>
    /// Rows of the demo DataRef report; ExecReport_ReportDataRef rebuilds them on every call and
    /// binds the same list to the viewer.
    /// </summary>
    private List<DataRef> _reportData = null;
    private SalesServiceManager _salesServiceManager = null;
    /// <summary>
    /// The current viewer, or null before the first render. ViewReport receives it by ref so it can
    /// dispose the old instance and store the new one here, and reportViewer_PrintingBegin reads
    /// it.
    /// </summary>
    private Microsoft.Reporting.WinForms.ReportViewer _reportViewer = null;
    /// <summary>
    /// Feeds the current viewer's ReportDataSource and is replaced together with _reportViewer.
    /// </summary>
    private BindingSource _bindingSource = null;
    /// <summary>
    /// Detail rows handed to the demo subreport; each SubreportProcessing callback replaces the
    /// list.
    /// </summary>
    private List<DataRefDetails> _subData2List;
    /// <summary>
    /// Holds whether Shift was down at the last key press in the report combo box; it is reset when
    /// the drop-down closes.
    /// </summary>
    private bool _isShiftKeyDown = false;
    /// <summary>
    /// ReportIdentifier entries filled by WireReports. This list is also the combo box DataSource,
    /// so the combo box shows the entries in list order.
    /// </summary>
    private ArrayList _reportIdentifiers = new ArrayList();
    /// <summary>
    /// ContractorInfoLightweight entries built from the catalog in the constructor; when it is
    /// empty the list box stays unbound and the inputs are disabled.
    /// </summary>
    private IList _contractors = new ArrayList();
    /// <summary>
    /// Checked contractor indices captured by Save_ContractorsSelectionState.
    /// </summary>
    private List<int> _selectedItemsIndex = new List<int>();
    /// <summary>
    /// The effective range read by GetSearchCriteria. The date picker handlers keep these fields
    /// normalized, and the fetch never reads the picker values directly.
    /// </summary>
    private DateTime _dateTimeFrom = DateTime.Now;
    private DateTime _dateTimeTo = DateTime.Now;
    /// <summary>
    /// Report ids are new GUIDs for each form instance, so they identify reports only within this
    /// form; the strings returned by the static ReportId methods are the stable text ids.
    /// </summary>
    private Guid _idSalesTotal = Guid.NewGuid();
    private Guid _idSalesDetail = Guid.NewGuid();
    private Guid _idSalesDetailUser = Guid.NewGuid();
    private Guid _idSalesTransactionListStandard = Guid.NewGuid();
    private Guid _idSalesTransactionListStandard2 = Guid.NewGuid();
    private Guid _idSalesTransactionListDubious = Guid.NewGuid();
    private Guid _idSalesTransactionListDubious2 = Guid.NewGuid();
    private Guid _idSalesTransactionListProduction = Guid.NewGuid();
    /// <summary>
    /// Assigned to each new viewer's Messages so the viewer's own UI text is localized.
    /// </summary>
    private ReportViewerLocalization _reportViewerLocalization = new ReportViewerLocalization();
    /// <summary>
    /// Shared label and context object passed to GetOrderReportItems. The constructor fills the
    /// fixed labels once, and each ExecReport_ method overwrites the per-run fields before it
    /// fetches.
    /// </summary>
    private LocalizedTextData _localizedTextData = new LocalizedTextData();

    private System.ComponentModel.IContainer components = null;
    private Panel panelReport;
    private TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton buttonRetrieveReport;
    private DateTimePicker dateTimePickerTo;
    private DateTimePicker dateTimePickerFrom;
    private Label labelTo;
    private Label labelFrom;
    private Label labelContractor;
    private Label labelChoosReport;
    private ComboBox comboBoxReport;
    private Panel panelReportViewer;
    private CheckedListBox checkedListBoxContractors;
    private TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton buttonContractorsSelectAll;
    private Panel panelUserControl;
    private TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton buttonClose;
    private FlowLayoutPanel buttonsRightflowLayoutPanel;

    /// <summary>
    /// Stable text ids, stored as ReportIdByText on the matching ReportIdentifier and copied into
    /// _localizedTextData before each run.
    /// </summary>
    public static string ReportIdSalesTotal()
    {
        return "SALESTOTAL";
    }

    public static string ReportIdSalesDetail()
    {
        return "SALESDETAIL";
    }

    public static string ReportIdSalesDetailUser()
    {
        return "SALESDETAILUSER";
    }

    public static string ReportIdSalesTransactionListStandard()
    {
        return "SALESTRANSACTIONLISTSTANDARD";
    }

    public static string ReportIdSalesTransactionListStandard2()
    {
        return "SALESTRANSACTIONLISTSTANDARD2";
    }

    public static string ReportIdSalesTransactionListDubious2()
    {
        return "SALESTRANSACTIONLISTDUBIOUS2";
    }

    public static string ReportIdSalesTransactionListDubious()
    {
        return "SALESTRANSACTIONLISTDUBIOUS";
    }

    public static string ReportIdSalesTransactionListProduction()
    {
        return "SALESTRANSACTIONLISTPRODUCTION";
    }

    /// <summary>
    /// Registers the available reports
    /// </summary>
    /// <param name="reportIdentifiers"></param>
    public void WireReports(ArrayList reportIdentifiers, bool addProductionReport)
    {
        // Each entry pairs a display name, the per-form GUID, the text id, the data source name,
        // the embedded resource path of the RDLC and the method the retrieve button runs. The data
        // source name must match the dataset name inside that RDLC. The order of these calls is
        // the order shown in the combo box.
        reportIdentifiers.Add(new ReportIdentifier(
            Properties.Resources.ReportSalesTotal, _idSalesTotal, ReportIdSalesTotal(), "TorvoZo_SalesServices_OrderItemReportItem",
            "TorvoZo.OposCashDesk.ReportGui2.ReportSalesTotal.rdlc",
            ExecReport_ReportSalesTotal));

        reportIdentifiers.Add(new ReportIdentifier(
            Properties.Resources.ReportSalesDetail, _idSalesDetail, ReportIdSalesDetail(), "TorvoZo_SalesServices_OrderItemReportItem",
            "TorvoZo.OposCashDesk.ReportGui2.ReportSalesDetail.rdlc",
            ExecReport_ReportSalesDetail));

        reportIdentifiers.Add(new ReportIdentifier(
            Properties.Resources.ReportSalesDetailUser, _idSalesDetailUser, ReportIdSalesDetailUser(), "TorvoZo_SalesServices_OrderItemReportItem",
            "TorvoZo.OposCashDesk.ReportGui2.ReportSalesDetailUser.rdlc",
            ExecReport_ReportSalesDetailUser));

        // The two transaction list reports bind TicketReportElem rows, so their data source name
        // differs from the order item reports above.
        reportIdentifiers.Add(new ReportIdentifier(
            Properties.Resources.ReportTransactionListStandard2, _idSalesTransactionListStandard2, ReportIdSalesTransactionListStandard2(), "TorvoZo_SalesServices_TicketReportElem",
            "TorvoZo.OposCashDesk.ReportGui2.ReportTransactionListStandard2.rdlc",
            ExecReport_ReportTransactionListStandard2));

        reportIdentifiers.Add(new ReportIdentifier(
            Properties.Resources.ReportTransactionListDubious2, _idSalesTransactionListDubious2, ReportIdSalesTransactionListDubious2(), "TorvoZo_SalesServices_TicketReportElem",
            "TorvoZo.OposCashDesk.ReportGui2.ReportTransactionListDubious2.rdlc",
            ExecReport_ReportTransactionListDubious2));

        // The production report is offered only when the constructor receives addProductionReport
        // = true; the designer constructor passes false.
        if (addProductionReport)
        {
            reportIdentifiers.Add(new ReportIdentifier(
                Properties.Resources.ReportTransactionListProduction, _idSalesTransactionListProduction, ReportIdSalesTransactionListProduction(), "TorvoZo_SalesServices_OrderItemReportItem",
                "TorvoZo.OposCashDesk.ReportGui2.ReportTransactionListProduction.rdlc",
                ExecReport_ReportTransactionListProduction));
        }
    }

    /// <summary>
    /// Retrieve today of 0:00 hrs
    /// </summary>
    /// <returns></returns>
    private DateTime InitDateTimeFrom()
    {
        DateTime dt = DateTime.Now;

        return new DateTime(dt.Year, dt.Month, dt.Day, 0, 0, 0);
    }

    /// <summary>
    /// Retrieve today of 23:59:59 hrs
    /// </summary>
    /// <returns></returns>
    private DateTime InitDateTimeTo()
    {
        DateTime dt = DateTime.Now;

        return new DateTime(dt.Year, dt.Month, dt.Day, 23, 59, 59);
    }

    /// <summary>
    /// Adjust hour, minute, second of a DateTime object
    /// </summary>
    /// <param name="dateTime">Source</param>
    /// <param name="hour">Hh 0..23</param>
    /// <param name="min">Mm 0..59</param>
    /// <param name="sec">Ss 0..59</param>
    /// <returns>Adjusted DateTime Object</returns>
    private DateTime AdjustDateTimeHourMinuteSecond(DateTime dateTime, int hour, int min, int sec)
    {
        // The case day and/or month overflow will not be handled, we use the original date
        return new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, hour, min, sec);
    }

    /// <summary>
    /// Default constructor for the designer. Never call this constructor manually.
    /// </summary>
    public ReportForm2() : this(false)
    {
    }

    /// <summary>
    /// Main constructor. InitializeComponent must run first because every later step touches
    /// designer-created controls. Their event handlers are already hooked at that point, so setting
    /// picker values here also runs the ValueChanged handlers.
    /// </summary>
    public ReportForm2(bool addProductionReport)
    {
        InitializeComponent();

        AcceptButton = buttonRetrieveReport;

        // The fields are set first, then the pickers. The pickers' ValueChanged handlers recompute
        // the fields from the picker values, so either way the range ends up as today 00:00:00 to
        // today 23:59:59.
        _dateTimeFrom = InitDateTimeFrom();
        _dateTimeTo = InitDateTimeTo();

        dateTimePickerFrom.Value = _dateTimeFrom;
        dateTimePickerTo.Value = _dateTimeTo;

        WireReports(_reportIdentifiers, addProductionReport);

        // Binding selects the first entry, and SelectedIndex 0 is then set explicitly. The loop
        // below moves the selection to the sales detail report by matching its GUID; without a
        // match the first entry stays selected.
        comboBoxReport.DataSource = _reportIdentifiers;
        comboBoxReport.DisplayMember = nameof(ReportIdentifier.DisplayName);
        // WireReports always adds at least five entries, so index 0 exists.
        comboBoxReport.SelectedIndex = 0;

        // Initialize default report
        foreach (ReportIdentifier reportIdentifier in comboBoxReport.Items)
        {
            if (reportIdentifier.Id == _idSalesDetail)
            {
                comboBoxReport.SelectedItem = reportIdentifier;
                break;
            }
        }

        // Contractors come from the cash desk engine's catalog singleton; only id and name are
        // kept, for display and for filtering.
        foreach (Contractor c in CashDeskEngine.Instance.CatalogDictionary.Contractors)
        {
            _contractors.Add(new ContractorInfoLightweight(c.Id, c.Name));
        }

        // The list box is bound only when there is at least one contractor; DisplayMember and
        // ValueMember name ContractorInfoLightweight properties.
        if (_contractors.Count > 0)
        {
            checkedListBoxContractors.DataSource = _contractors;
            checkedListBoxContractors.DisplayMember = nameof(ContractorInfoLightweight.DisplayName);
            checkedListBoxContractors.ValueMember = nameof(ContractorInfoLightweight.Id);
        }
        // These two settings apply even when the list is unbound; with CheckOnClick a single click
        // toggles an item.
        checkedListBoxContractors.ThreeDCheckBoxes = true;
        checkedListBoxContractors.CheckOnClick = true;

        // _localizedTextData
        _localizedTextData.SubTotal = Properties.Resources.Label_SubTotal;
        // These labels do not change between runs, so they are set once here; each ExecReport_
        // method fills the report-specific fields itself.
        _localizedTextData.Tickets = Properties.Resources.LabelOrderItemTypeTickets;
        _localizedTextData.Packages = Properties.Resources.LabelOrderItemTypePackages;
        _localizedTextData.Merchandise = Properties.Resources.LabelMerchandise;

        _localizedTextData.SalesStatusBooked = Properties.Resources.LabelSalesStatusBooked;
        _localizedTextData.SalesStatusCanceled = Properties.Resources.LabelSalesStatusCanceled;
        _localizedTextData.SalesStatusPending = Properties.Resources.LabelSalesStatusPending;

        _localizedTextData.OrderDate = Properties.Resources.Label_OrderDate;
        _localizedTextData.OrderNumber = Properties.Resources.Label_OrderNumber;
        _localizedTextData.ProductionDate = Properties.Resources.Label_ProductionDate;
        _localizedTextData.OrderItemType = Properties.Resources.Label_OrderItemType;
        _localizedTextData.ConsumerCategory = Properties.Resources.Label_ConsumerCategory;
        _localizedTextData.ProductCategory = Properties.Resources.Label_ProductCategory;
        _localizedTextData.Contractor = Properties.Resources.Label_Contractor;
        _localizedTextData.CopyrightNote = Properties.Resources.Label_CopyrightNote;
        _localizedTextData.Currency = Properties.Resources.Label_Currency;
        _localizedTextData.CurrentDateTime = Properties.Resources.Label_CurrentDateTime;
        _localizedTextData.Date = Properties.Resources.Label_Date;
        _localizedTextData.Price = Properties.Resources.Label_Price;
        _localizedTextData.ProductName = Properties.Resources.Label_ProductName;
        _localizedTextData.Quantity = Properties.Resources.Label_Quantity;
        _localizedTextData.Sum = Properties.Resources.Label_Sum;
        _localizedTextData.TimeFrame = Properties.Resources.Label_TimeFrame;
        _localizedTextData.Permission = Properties.Resources.Label_Permission;
        _localizedTextData.Total = Properties.Resources.Label_Total;
        _localizedTextData.PackagesFooter = Properties.Resources.Label_PackagesFooter;
        _localizedTextData.TransactionType = Properties.Resources.Label_TransactionType;
        _localizedTextData.UnitPrice = Properties.Resources.Label_UnitPrice;
        _localizedTextData.ApplicationName = Properties.Resources.Label_ApplicationName;
        _localizedTextData.TimeRangeDelimiter = Properties.Resources.Label_TimeRangeDelimiter;
        _localizedTextData.Page = Properties.Resources.Label_Page;
        _localizedTextData.ReportExecutionTime = Properties.Resources.Label_ReportExecutionTime;
        _localizedTextData.POSInfo = Properties.Resources.Label_POSInfo;
        _localizedTextData.User = Properties.Resources.Label_User;
        _localizedTextData.Client = Properties.Resources.Label_Client;
        _localizedTextData.PointOfSale = Properties.Resources.Label_PointOfSale;
        _localizedTextData.VoucherNumber = Properties.Resources.Label_VoucherNumber;
        _localizedTextData.ConfirmationNumber = Properties.Resources.Label_ConfirmationNumber;
        _localizedTextData.AdditionalProductTextInfo = Properties.Resources.Label_AdditionalProductTextInfo;
        _localizedTextData.PackageTextInfo = Properties.Resources.Label_PackageTextInfo;

        // With no contractors, every input and the retrieve button are disabled, which leaves only
        // the close button active.
        if (_contractors.Count == 0)
        {
            checkedListBoxContractors.Enabled = false;
            comboBoxReport.Enabled = false;
            dateTimePickerFrom.Enabled = false;
            dateTimePickerTo.Enabled = false;
            buttonRetrieveReport.Enabled = false;
            buttonContractorsSelectAll.Enabled = false;
        }
        else
        {
            // All contractors start checked. ItemCheck fires before each new state is applied, so
            // the handler's count lags behind. The explicit call afterwards sets the retrieve
            // button from the final count.
            SetChecked_AllContractors();

            UICheckedListBox_Contractors_SelectedIndexChanged();

            buttonContractorsSelectAll.Enabled = true;
        }
    }

    /// <summary>
    /// Counts the checked items in the list box; inside an ItemCheck event this is the count before
    /// the pending change.
    /// </summary>
    private int CountSelectedContractors()
    {
        return checkedListBoxContractors.CheckedItems.Count;
    }

    /// <summary>
    /// Supplies the service that every ExecReport_ method fetches from. The parameterless
    /// constructor leaves it null; the fetch then throws, and the catch shows LoadReportDataFailed.
    /// </summary>
    public ReportForm2(SalesServiceManager salesServiceManager, bool addProductionReport) : this(addProductionReport)
    {
        _salesServiceManager = salesServiceManager;
    }

    /// <summary>
    /// Same as the constructor above, without the production report.
    /// </summary>
    public ReportForm2(SalesServiceManager salesServiceManager) : this(salesServiceManager, false)
    {
    }

    /// <summary>
    /// Displays the given data in a new report viewer with subreport processing.
    /// </summary>
    private void ViewReport(IList data, string reportDataSourceName, string reportRDLC, ref BindingSource bindingSource, Panel panelReport, ref ReportViewer reportViewer, SubreportProcessingEventHandler subreportProcessingEventHandler)
    {
        // Tears down the previous viewer first, so only one viewer lives in panelReportViewer. The
        // binding source it read from is disposed before it.
        if (bindingSource != null)
        {
            bindingSource.Dispose();
            bindingSource = null;
        }
        if (reportViewer != null)
        {
            panelReportViewer.Controls.Remove(reportViewer);
            // Clears the data sources, then disposes the LocalReport and the viewer, and then
            // drops the reference.
            reportViewer.LocalReport.DataSources.Clear();
            reportViewer.LocalReport.Dispose();
            reportViewer.Dispose();
            reportViewer = null;
        }

        // The new viewer runs in local processing mode, so the report renders from the embedded
        // RDLC and in-memory data. The ReportDataSource name must equal the dataset name in that
        // RDLC.
        ReportDataSource reportDataSource = new ReportDataSource();
        bindingSource = new BindingSource();
        reportViewer = new ReportViewer();
        reportViewer.ProcessingMode = ProcessingMode.Local;
        reportViewer.Dock = DockStyle.Fill;
        reportViewer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        reportDataSource.Name = reportDataSourceName;
        reportDataSource.Value = bindingSource;
        reportViewer.LocalReport.DataSources.Add(reportDataSource);
        reportViewer.LocalReport.ReportEmbeddedResource = reportRDLC;
        reportViewer.Location = new System.Drawing.Point(0, 0);
        reportViewer.Name = "OPOS.Cash.reportViewer";
        reportViewer.Size = new System.Drawing.Size(300, 300);
        reportViewer.TabIndex = 0;
        reportViewer.ShowRefreshButton = false;

        panelReportViewer.Controls.Add(reportViewer);
        // This overload hooks SubreportProcessing, so each subreport instance asks the handler for
        // its rows; it does not hook PrintingBegin.
        reportViewer.LocalReport.SubreportProcessing += new Microsoft.Reporting.WinForms.SubreportProcessingEventHandler(subreportProcessingEventHandler);
        // Data is attached only after the viewer is configured and placed. RefreshReport comes
        // last and starts rendering with the localized Messages already set.
        bindingSource.DataSource = data;
        reportViewer.Messages = _reportViewerLocalization;
        reportViewer.RefreshReport();
    }

    /// <summary>
    /// Overload for reports without subreports. Unlike the one above, it hooks PrintingBegin and
    /// unhooks it on teardown, and it sets no Anchor because Dock is Fill.
    /// </summary>
    private void ViewReport(IList data, string reportDataSourceName, string reportRDLC, ref BindingSource bindingSource, Panel panelReport, ref ReportViewer reportViewer)
    {
        if (bindingSource != null)
        {
            bindingSource.Dispose();
            bindingSource = null;
        }

        if (reportViewer != null)
        {
            // Unhooks the handler that was added below when this viewer was built.
            reportViewer.PrintingBegin -= reportViewer_PrintingBegin;
            panelReportViewer.Controls.Remove(reportViewer);
            reportViewer.LocalReport.DataSources.Clear();
            reportViewer.LocalReport.Dispose();
            reportViewer.Dispose();
            reportViewer = null;
        }

        ReportDataSource reportDataSource = new ReportDataSource();
        bindingSource = new BindingSource();
        reportViewer = new ReportViewer();
        reportViewer.ProcessingMode = ProcessingMode.Local;
        reportViewer.Dock = DockStyle.Fill;
        reportDataSource.Name = reportDataSourceName;
        reportDataSource.Value = bindingSource;
        reportViewer.LocalReport.DataSources.Add(reportDataSource);
        reportViewer.LocalReport.ReportEmbeddedResource = reportRDLC;
        reportViewer.Location = new System.Drawing.Point(0, 0);
        reportViewer.Name = "OPOS.Cash.reportViewer";
        reportViewer.Size = new System.Drawing.Size(300, 300);
        reportViewer.TabIndex = 0;
        reportViewer.ShowRefreshButton = false;

        panelReportViewer.Controls.Add(reportViewer);
        // PrintingBegin lets the options chosen in the print dialog be copied back into the
        // viewer's own PrinterSettings.
        reportViewer.PrintingBegin += new Microsoft.Reporting.WinForms.ReportPrintEventHandler(reportViewer_PrintingBegin);
        bindingSource.DataSource = data;
        reportViewer.Messages = _reportViewerLocalization;
        reportViewer.RefreshReport();
    }

    /// <summary>
    /// Copies the print dialog options into _reportViewer.PrinterSettings, so the viewer's settings
    /// keep the last chosen printer, page range, copies, collation and duplex. Nothing happens when
    /// no viewer exists.
    /// </summary>
    void reportViewer_PrintingBegin(object sender, ReportPrintEventArgs e)
    {
        if (_reportViewer != null)
        {
            _reportViewer.PrinterSettings.PrinterName = e.PrinterSettings.PrinterName;
            _reportViewer.PrinterSettings.FromPage = e.PrinterSettings.FromPage;
            _reportViewer.PrinterSettings.ToPage = e.PrinterSettings.ToPage;
            _reportViewer.PrinterSettings.Collate = e.PrinterSettings.Collate;
            _reportViewer.PrinterSettings.Copies = e.PrinterSettings.Copies;
            _reportViewer.PrinterSettings.Duplex = e.PrinterSettings.Duplex;

            _reportViewer.PrinterSettings.MaximumPage = e.PrinterSettings.MaximumPage;
            _reportViewer.PrinterSettings.MinimumPage = e.PrinterSettings.MinimumPage;
            try
            {
                // Any exception from this setter is swallowed, so PrintRange and PrintToFile below
                // are still copied.
                _reportViewer.PrinterSettings.PrintFileName = e.PrinterSettings.PrintFileName;
            }
            catch
            {
                // Exception occured because property not used!
            }
            _reportViewer.PrinterSettings.PrintRange = e.PrinterSettings.PrintRange;
            _reportViewer.PrinterSettings.PrintToFile = e.PrinterSettings.PrintToFile;
        }

    }

    /// <summary>
    /// Ids of the checked contractors in list order; the array is empty when nothing is checked.
    /// Each checked item is cast to ContractorInfoLightweight, and the cast throws for any other
    /// type.
    /// </summary>
    private Guid[] SelectedContractors
    {
        get
        {
            List<Guid> result = new List<Guid>();

            foreach (object checkedContractor in checkedListBoxContractors.CheckedItems)
            {
                result.Add(((ContractorInfoLightweight)checkedContractor).Id);
            }

            return result.ToArray();
        }
    }

    /// <summary>
    /// Builds criteria from the normalized _dateTimeFrom and _dateTimeTo, with an empty id and text
    /// filter and a fixed de-AT language that ignores the UI culture. A new object is made on each
    /// call, so the production report can set ReservationProductionsOnly without affecting later
    /// runs.
    /// </summary>
    private SearchCriteria GetSearchCriteria()
    {
        return new SearchCriteria(null, _dateTimeFrom, _dateTimeTo, Guid.Empty, "")
        {
            Language = "de-AT",
        };
    }

    /// <summary>
    /// Linear search of the registered reports by GUID. It returns "?" when the id is not
    /// registered, for example the production report on a form built without it.
    /// </summary>
    private string FetchReportIdByText(Guid idReport)
    {
        foreach (ReportIdentifier reportIdentifier in _reportIdentifiers)
        {
            if (reportIdentifier.Id.Equals(idReport))
            {
                return reportIdentifier.ReportIdByText;
            }
        }

        return "?";
    }

    /// <summary>
    /// Same lookup as FetchReportIdByText, but it returns the display name, or "?" when there is no
    /// match.
    /// </summary>
    private string FetchReportName(Guid idReport)
    {
        foreach (ReportIdentifier reportIdentifier in _reportIdentifiers)
        {
            if (reportIdentifier.Id.Equals(idReport))
            {
                return reportIdentifier.DisplayName;
            }
        }

        return "?";
    }

    /// <summary>
    /// Sets the per-run text fields, then shows a wait cursor during the fetch. The cursor is
    /// restored on every path, including the early return after a failed fetch. Non-empty results
    /// go to the viewer; an empty result shows an information box instead and leaves any previous
    /// report visible. SalesStatusEnumNames is not touched, so it keeps whatever the last detail
    /// report set.
    /// </summary>
    private void ExecReport_ReportSalesTotal()
    {
        List<OrderItemReportItem> orderItemReportItems = null;

        _localizedTextData.ReportName = FetchReportName(_idSalesTotal);
        _localizedTextData.ReportIdByText = FetchReportIdByText(_idSalesTotal);

        _localizedTextData.ContractorsSelected = GetSelectedContractorsString();

        Cursor saveCursor = Cursor;
        Cursor = Cursors.WaitCursor;
        try
        {
            // The two flags false, true are the same as in the other order item reports; only the
            // production report passes true as the first flag.
            orderItemReportItems = _salesServiceManager.GetOrderReportItems(SelectedContractors, GetSearchCriteria(), _localizedTextData, false, true);
        }
        catch (Exception e)
        {
            // Fetch data failed!
            CashDeskError.Err(CashDeskError.Error.LoadReportDataFailed, CashDeskError.Activity.MessageBox, e);
            Cursor = saveCursor;
            return;
        }

        if (orderItemReportItems.Count > 0)
        {
            // The data source name and RDLC are read from the selected combo item, which holds
            // this report when the call comes through buttonRetrieveReport_Click.
            ViewReport(orderItemReportItems, ((ReportIdentifier)comboBoxReport.SelectedItem).ReportDataSourceName, ((ReportIdentifier)comboBoxReport.SelectedItem).ReportRDLC, ref _bindingSource, panelReport, ref _reportViewer);
        }
        else
        {
            // Zero rows fetched!
            CashDeskError.Err(CashDeskError.Error.ReportZeroRows, CashDeskError.Activity.MessageBox, ReportZeroRowInfo(_localizedTextData.ReportName, GetSearchCriteria()), MessageBoxIcon.Information);
        }

        Cursor = saveCursor;
    }

    /// <summary>
    /// Text for the empty-result box: the report name, a CRLF, then the start and end dates in the
    /// current culture's short date format joined by " - ". Times are dropped, so a one-day range
    /// shows the same date twice.
    /// </summary>
    private string ReportZeroRowInfo(string reportName, SearchCriteria searchCriteria)
    {
        return reportName + "\r\n" + searchCriteria.StartDate.ToShortDateString() + " - " + searchCriteria.EndDate.ToShortDateString();
    }

    /// <summary>
    /// Detail-per-user report. It follows the same flow as the sales total report, except that it
    /// installs an empty status name dictionary, so this form supplies no localized name for any
    /// SalesStatus.
    /// </summary>
    private void ExecReport_ReportSalesDetailUser()
    {
        List<OrderItemReportItem> orderItemReportItems = null;

        _localizedTextData.ReportName = FetchReportName(_idSalesDetailUser);
        _localizedTextData.ReportIdByText = FetchReportIdByText(_idSalesDetailUser);

        _localizedTextData.ContractorsSelected = GetSelectedContractorsString();

        Dictionary<SalesStatus, string> salesStatusEnumNames = new Dictionary<SalesStatus, string>();
        _localizedTextData.SalesStatusEnumNames = salesStatusEnumNames;

        Cursor saveCursor = Cursor;
        Cursor = Cursors.WaitCursor;
        try
        {
            orderItemReportItems = _salesServiceManager.GetOrderReportItems(SelectedContractors, GetSearchCriteria(), _localizedTextData, false, true);
        }
        catch (Exception e)
        {
            // Fetch data failed!
            CashDeskError.Err(CashDeskError.Error.LoadReportDataFailed, CashDeskError.Activity.MessageBox, e);
            Cursor = saveCursor;
            return;
        }

        if (orderItemReportItems.Count > 0)
        {
            ViewReport(orderItemReportItems, ((ReportIdentifier)comboBoxReport.SelectedItem).ReportDataSourceName, ((ReportIdentifier)comboBoxReport.SelectedItem).ReportRDLC, ref _bindingSource, panelReport, ref _reportViewer);
        }
        else
        {
            // Zero rows fetched!
            CashDeskError.Err(CashDeskError.Error.ReportZeroRows, CashDeskError.Activity.MessageBox, ReportZeroRowInfo(_localizedTextData.ReportName, GetSearchCriteria()), MessageBoxIcon.Information);
        }

        Cursor = saveCursor;
    }

    /// <summary>
    /// Sales detail report. Its dictionary maps each SalesStatus listed below to its localized
    /// resource text for the report.
    /// </summary>
    private void ExecReport_ReportSalesDetail()
    {
        List<OrderItemReportItem> orderItemReportItems = null;

        _localizedTextData.ReportName = FetchReportName(_idSalesDetail);
        _localizedTextData.ReportIdByText = FetchReportIdByText(_idSalesDetail);

        _localizedTextData.ContractorsSelected = GetSelectedContractorsString();

        // Dictionary.Add throws on a duplicate key, so each status may appear only once. A new
        // dictionary per run replaces the one from the previous run.
        Dictionary<SalesStatus, string> salesStatusEnumNames = new Dictionary<SalesStatus, string>();
        salesStatusEnumNames.Add(SalesStatus.Booked, Properties.Resources.SalesStatusEnumBooked);
        salesStatusEnumNames.Add(SalesStatus.BookedAndTransferred, Properties.Resources.SalesStatusEnumBookedAndTransfered);
        salesStatusEnumNames.Add(SalesStatus.BookedAndRejected, Properties.Resources.SalesStatusEnumBookedAndRejected);
        salesStatusEnumNames.Add(SalesStatus.Canceled, Properties.Resources.SalesStatusEnumCanceled);
        salesStatusEnumNames.Add(SalesStatus.CanceledAndTransferred, Properties.Resources.SalesStatusEnumCanceledAndTransfered);
        salesStatusEnumNames.Add(SalesStatus.CanceledAndRejected, Properties.Resources.SalesStatusEnumCanceledAndRejected);
        salesStatusEnumNames.Add(SalesStatus.Pending, Properties.Resources.SalesStatusEnumPending);
        salesStatusEnumNames.Add(SalesStatus.Corrected, Properties.Resources.SalesStatusEnumCorrected);
        salesStatusEnumNames.Add(SalesStatus.NoStatus, Properties.Resources.salesStatusNoStatus);
        _localizedTextData.SalesStatusEnumNames = salesStatusEnumNames;

        Cursor saveCursor = Cursor;
        Cursor = Cursors.WaitCursor;
        try
        {
            orderItemReportItems = _salesServiceManager.GetOrderReportItems(SelectedContractors, GetSearchCriteria(), _localizedTextData, false, true);
        }
        catch (Exception e)
        {
            // Fetch data failed!
            CashDeskError.Err(CashDeskError.Error.LoadReportDataFailed, CashDeskError.Activity.MessageBox, e);
            Cursor = saveCursor;
            return;
        }

        if (orderItemReportItems.Count > 0)
        {
            ViewReport(orderItemReportItems, ((ReportIdentifier)comboBoxReport.SelectedItem).ReportDataSourceName, ((ReportIdentifier)comboBoxReport.SelectedItem).ReportRDLC, ref _bindingSource, panelReport, ref _reportViewer);
        }
        else
        {
            // Zero rows fetched!
            CashDeskError.Err(CashDeskError.Error.ReportZeroRows, CashDeskError.Activity.MessageBox, ReportZeroRowInfo(_localizedTextData.ReportName, GetSearchCriteria()), MessageBoxIcon.Information);
        }

        Cursor = saveCursor;
    }

    /// <summary>
    /// Builds the contractor list text for the report header. The checked display names are sorted
    /// with the default culture-sensitive comparison, and each is followed by CRLF. For example,
    /// checking "Zeta" and "Alpha" yields "Alpha\r\nZeta\r\n"; with nothing checked the result is
    /// an empty string.
    /// </summary>
    private string GetSelectedContractorsString()
    {
        StringBuilder contractorsSB = new StringBuilder();
        CheckedListBox.CheckedItemCollection checkedItems = checkedListBoxContractors.CheckedItems;

        // Fetch all displayNames into a temp list
        List<string> contractorDisplayNames = new List<string>();
        foreach (object checkedItem in checkedItems)
        {
            contractorDisplayNames.Add(((ContractorInfoLightweight)checkedItem).DisplayName);
        }

        // Sort display names for ordered output
        contractorDisplayNames.Sort();

        foreach (string displayName in contractorDisplayNames)
        {
            contractorsSB.Append(displayName);
            contractorsSB.Append("\r\n");
        }

        return contractorsSB.ToString();
    }

    /// <summary>
    /// Same fetch-and-show flow as ExecReport_ReportSalesTotal, keyed on the standard transaction
    /// list id.
    /// </summary>
    private void ExecReport_ReportTransactionListStandard()
    {
        List<OrderItemReportItem> orderItemReportItems = null;
        orderItemReportItems = null;

        _localizedTextData.ReportName = FetchReportName(_idSalesTransactionListStandard);
        _localizedTextData.ReportIdByText = FetchReportIdByText(_idSalesTransactionListStandard);

        _localizedTextData.ContractorsSelected = GetSelectedContractorsString();

        Cursor saveCursor = Cursor;
        Cursor = Cursors.WaitCursor;
        try
        {
            orderItemReportItems = _salesServiceManager.GetOrderReportItems(SelectedContractors, GetSearchCriteria(), _localizedTextData, false, true);
        }
        catch (Exception e)
        {
            // Fetch data failed!
            CashDeskError.Err(CashDeskError.Error.LoadReportDataFailed, CashDeskError.Activity.MessageBox, e);
            Cursor = saveCursor;
            return;
        }

        if (orderItemReportItems.Count > 0)
        {
            ViewReport(orderItemReportItems, ((ReportIdentifier)comboBoxReport.SelectedItem).ReportDataSourceName, ((ReportIdentifier)comboBoxReport.SelectedItem).ReportRDLC, ref _bindingSource, panelReport, ref _reportViewer);
        }
        else
        {
            // Zero rows fetched!
            CashDeskError.Err(CashDeskError.Error.ReportZeroRows, CashDeskError.Activity.MessageBox, ReportZeroRowInfo(_localizedTextData.ReportName, GetSearchCriteria()), MessageBoxIcon.Information);
        }

        Cursor = saveCursor;
    }

    /// <summary>
    /// Ticket transaction list. It fetches order items like the others, then
    /// TicketReportItemFactory turns them into TicketReportElem rows inside the same try, so a
    /// failure in either step shows LoadReportDataFailed. The empty check counts the order items,
    /// while the ticket list is what gets bound.
    /// </summary>
    private void ExecReport_ReportTransactionListStandard2()
    {
        List<OrderItemReportItem> orderItemReportItems = null;
        List<TicketReportElem> ticketReportElems = null;

        _localizedTextData.ReportName = FetchReportName(_idSalesTransactionListStandard2);
        _localizedTextData.ReportIdByText = FetchReportIdByText(_idSalesTransactionListStandard2);

        _localizedTextData.ContractorsSelected = GetSelectedContractorsString();

        Cursor saveCursor = Cursor;
        Cursor = Cursors.WaitCursor;
        try
        {
            orderItemReportItems = _salesServiceManager.GetOrderReportItems(SelectedContractors, GetSearchCriteria(), _localizedTextData, false, true);
            // extract tickets from order item report items
            ticketReportElems = TicketReportItemFactory.ExtractTicketReportItems(orderItemReportItems);
        }
        catch (Exception e)
        {
            // Fetch data failed!
            CashDeskError.Err(CashDeskError.Error.LoadReportDataFailed, CashDeskError.Activity.MessageBox, e);
            Cursor = saveCursor;
            return;
        }

        if (orderItemReportItems.Count > 0)
        {
            ViewReport(ticketReportElems, ((ReportIdentifier)comboBoxReport.SelectedItem).ReportDataSourceName, ((ReportIdentifier)comboBoxReport.SelectedItem).ReportRDLC, ref _bindingSource, panelReport, ref _reportViewer);
        }
        else
        {
            // Zero rows fetched!
            CashDeskError.Err(CashDeskError.Error.ReportZeroRows, CashDeskError.Activity.MessageBox, ReportZeroRowInfo(_localizedTextData.ReportName, GetSearchCriteria()), MessageBoxIcon.Information);
        }

        Cursor = saveCursor;
    }

    /// <summary>
    /// Same flow as ExecReport_ReportTransactionListStandard2, keyed on the second dubious list id;
    /// the RDLC comes from the selected combo item.
    /// </summary>
    private void ExecReport_ReportTransactionListDubious2()
    {
        List<OrderItemReportItem> orderItemReportItems = null;
        List<TicketReportElem> ticketReportElems = null;

        _localizedTextData.ReportName = FetchReportName(_idSalesTransactionListDubious2);
        _localizedTextData.ReportIdByText = FetchReportIdByText(_idSalesTransactionListDubious2);

        _localizedTextData.ContractorsSelected = GetSelectedContractorsString();

        Cursor saveCursor = Cursor;
        Cursor = Cursors.WaitCursor;
        try
        {
            orderItemReportItems = _salesServiceManager.GetOrderReportItems(SelectedContractors, GetSearchCriteria(), _localizedTextData, false, true);
            // extract tickets from order item report items
            ticketReportElems = TicketReportItemFactory.ExtractTicketReportItems(orderItemReportItems);
        }
        catch (Exception e)
        {
            // Fetch data failed!
            CashDeskError.Err(CashDeskError.Error.LoadReportDataFailed, CashDeskError.Activity.MessageBox, e);
            Cursor = saveCursor;
            return;
        }

        if (orderItemReportItems.Count > 0)
        {
            ViewReport(ticketReportElems, ((ReportIdentifier)comboBoxReport.SelectedItem).ReportDataSourceName, ((ReportIdentifier)comboBoxReport.SelectedItem).ReportRDLC, ref _bindingSource, panelReport, ref _reportViewer);
        }
        else
        {
            // Zero rows fetched!
            CashDeskError.Err(CashDeskError.Error.ReportZeroRows, CashDeskError.Activity.MessageBox, ReportZeroRowInfo(_localizedTextData.ReportName, GetSearchCriteria()), MessageBoxIcon.Information);
        }

        Cursor = saveCursor;
    }

    /// <summary>
    /// Dubious order item list. ContractorsSelected is first set from the sorted helper, then
    /// rebuilt below in list order without sorting; the second value is the one sent with the
    /// fetch.
    /// </summary>
    private void ExecReport_ReportTransactionListDubious()
    {
        List<OrderItemReportItem> orderItemReportItems = null;

        _localizedTextData.ReportName = FetchReportName(_idSalesTransactionListDubious);
        _localizedTextData.ReportIdByText = FetchReportIdByText(_idSalesTransactionListDubious);

        _localizedTextData.ContractorsSelected = GetSelectedContractorsString();

        StringBuilder contractorsSB = new StringBuilder();
        CheckedListBox.CheckedItemCollection checkedItems = checkedListBoxContractors.CheckedItems;
        foreach (object checkedItem in checkedItems)
        {
            contractorsSB.Append(((ContractorInfoLightweight)checkedItem).DisplayName);
            contractorsSB.Append("\r\n");
        }
        _localizedTextData.ContractorsSelected = contractorsSB.ToString();

        Cursor saveCursor = Cursor;
        Cursor = Cursors.WaitCursor;
        try
        {
            orderItemReportItems = _salesServiceManager.GetOrderReportItems(SelectedContractors, GetSearchCriteria(), _localizedTextData, false, true);
        }
        catch (Exception e)
        {
            // Fetch data failed!
            CashDeskError.Err(CashDeskError.Error.LoadReportDataFailed, CashDeskError.Activity.MessageBox, e);
            Cursor = saveCursor;
            return;
        }

        if (orderItemReportItems.Count > 0)
        {
            ViewReport(orderItemReportItems, ((ReportIdentifier)comboBoxReport.SelectedItem).ReportDataSourceName, ((ReportIdentifier)comboBoxReport.SelectedItem).ReportRDLC, ref _bindingSource, panelReport, ref _reportViewer);
        }
        else
        {
            // Zero rows fetched!
            CashDeskError.Err(CashDeskError.Error.ReportZeroRows, CashDeskError.Activity.MessageBox, ReportZeroRowInfo(_localizedTextData.ReportName, GetSearchCriteria()), MessageBoxIcon.Information);
        }

        Cursor = saveCursor;
    }

    /// <summary>
    /// Production report. It handles the contractor text the same way as the dubious list, but it
    /// marks the search criteria ReservationProductionsOnly and passes true as the first flag to
    /// GetOrderReportItems. The empty-result message builds fresh criteria and reads only their
    /// dates.
    /// </summary>
    private void ExecReport_ReportTransactionListProduction()
    {
        List<OrderItemReportItem> orderItemReportItems = null;

        _localizedTextData.ReportName = FetchReportName(_idSalesTransactionListProduction);
        _localizedTextData.ReportIdByText = FetchReportIdByText(_idSalesTransactionListProduction);

        _localizedTextData.ContractorsSelected = GetSelectedContractorsString();

        StringBuilder contractorsSB = new StringBuilder();
        CheckedListBox.CheckedItemCollection checkedItems = checkedListBoxContractors.CheckedItems;
        foreach (object checkedItem in checkedItems)
        {
            contractorsSB.Append(((ContractorInfoLightweight)checkedItem).DisplayName);
            contractorsSB.Append("\r\n");
        }
        _localizedTextData.ContractorsSelected = contractorsSB.ToString();

        Cursor saveCursor = Cursor;
        Cursor = Cursors.WaitCursor;
        try
        {
            // The criteria go into a local so the extra flag can be set before the call.
            var searchCriteria = GetSearchCriteria();
            searchCriteria.ReservationProductionsOnly = true;
            orderItemReportItems = _salesServiceManager.GetOrderReportItems(SelectedContractors, searchCriteria, _localizedTextData, true, true);
        }
        catch (Exception e)
        {
            // Fetch data failed!
            CashDeskError.Err(CashDeskError.Error.LoadReportDataFailed, CashDeskError.Activity.MessageBox, e);
            Cursor = saveCursor;
            return;
        }

        if (orderItemReportItems.Count > 0)
        {
            ViewReport(orderItemReportItems, ((ReportIdentifier)comboBoxReport.SelectedItem).ReportDataSourceName, ((ReportIdentifier)comboBoxReport.SelectedItem).ReportRDLC, ref _bindingSource, panelReport, ref _reportViewer);
        }
        else
        {
            // Zero rows fetched!
            CashDeskError.Err(CashDeskError.Error.ReportZeroRows, CashDeskError.Activity.MessageBox, ReportZeroRowInfo(_localizedTextData.ReportName, GetSearchCriteria()), MessageBoxIcon.Information);
        }

        Cursor = saveCursor;
    }

    private void ExecReport_Orders()
    {
        List<OrderItemReportItem> orderItemReportItems = null;

        ViewReport(orderItemReportItems, ((ReportIdentifier)comboBoxReport.SelectedItem).ReportDataSourceName, ((ReportIdentifier)comboBoxReport.SelectedItem).ReportRDLC, ref _bindingSource, panelReport, ref _reportViewer);
    }

    /// <summary>
    /// Demo report with a subreport. It rebuilds 100 DataRef rows in memory and renders the
    /// ReportDataRef RDLC through the subreport-aware ViewReport overload.
    /// </summary>
    private void ExecReport_ReportDataRef()
    {
        if (_reportData != null)
        {
            _reportData.Clear();
            _reportData = null;
        }

        _reportData = new List<DataRef>();

        List<SubData2> detailInfoDummy = null;
        // For i = 0 the row has id 1000, text ending in 1 and SubData1 "100". For i = 99 it has id
        // 100000, text ending in 100 and SubData1 "10000". Every row carries three SubData2
        // entries, with 1000, 2000 and 3000.
        for (int i = 0; i < 100; i++)
        {
            detailInfoDummy = new List<SubData2>();
            detailInfoDummy.Add(new SubData2(1000, "sub " + i.ToString()));
            detailInfoDummy.Add(new SubData2(2000, "sub " + i.ToString()));
            detailInfoDummy.Add(new SubData2(3000, "sub " + i.ToString()));
            _reportData.Add(new DataRef((i + 1) * 1000, DateTime.Now, "The quick brown fox jumps over the lazy dog " + (i + 1).ToString(), new SubData1(((i + 1) * 100).ToString()), detailInfoDummy));
        }

        ViewReport(_reportData, "OposCashDesk_ReportGui2_DataRef", "TorvoZo.OposCashDesk.ReportGui2.ReportDataRef.rdlc", ref _bindingSource, panelReport, ref _reportViewer, new Microsoft.Reporting.WinForms.SubreportProcessingEventHandler(DemoSubreportProcessingEventHandler));
    }

    /// <summary>
    /// Returns a fixed text paired with the requested id and never returns null.
    /// </summary>
    private DataRefDetails FetchDataRefDetails(int id)
    {
        // Simulate fetching from server
        return new DataRefDetails(id, "THIS IS DATA FROM SUBREPORT");
    }

    private void ReportTransactionListTicketInfoEventHandler(object sender, SubreportProcessingEventArgs e)
    {
        // This Handler is a blank skeleton for later use
    }

    /// <summary>
    /// Runs once per subreport instance. The first value of the first report parameter is parsed as
    /// an int id, and one DataRefDetails row for that id is exposed under the dataset name the
    /// subreport expects. int.Parse throws if the value is not an integer.
    /// </summary>
    private void DemoSubreportProcessingEventHandler(object sender, SubreportProcessingEventArgs e)
    {
        // A new list on each callback, so each subreport instance gets only its own row.
        _subData2List = new List<DataRefDetails>();
        if (FetchDataRefDetails(int.Parse(e.Parameters[0].Values[0])) != null)
        {
            _subData2List.Add(FetchDataRefDetails(int.Parse(e.Parameters[0].Values[0])));
        }
        e.DataSources.Add(new ReportDataSource("OposCashDesk_ReportGui2_DataRefDetails", _subData2List));
    }

    /// <summary>
    /// Dispatches to the ExecReport_ method registered for the selected entry. The combo box is a
    /// DropDownList bound to a non-empty list, so an entry is always selected.
    /// </summary>
    private void buttonRetrieveReport_Click(object sender, System.EventArgs e)
    {
        ((ReportIdentifier)comboBoxReport.SelectedItem).ExecReport();
    }

    /// <summary>
    /// Records the Shift state of the last key pressed while the combo box has focus.
    /// </summary>
    private void comboBoxReport_KeyDown(object sender, KeyEventArgs e)
    {
        _isShiftKeyDown = e.Shift;
    }

    private void comboBoxReport_DropDownClosed(object sender, EventArgs e)
    {
        _isShiftKeyDown = false;
    }

    private void comboBoxReport_DropDown(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// SetItemChecked raises ItemCheck for each item whose state changes.
    /// </summary>
    private void SetChecked_AllContractors()
    {
        for (int i = 0; i < checkedListBoxContractors.Items.Count; i++)
        {
            checkedListBoxContractors.SetItemChecked(i, true);
        }
    }

    /// <summary>
    /// Unchecks every item; like SetChecked_AllContractors, it raises ItemCheck for each changed
    /// item.
    /// </summary>
    private void ClearChecked_AllContractors()
    {
        for (int i = 0; i < checkedListBoxContractors.Items.Count; i++)
        {
            checkedListBoxContractors.SetItemChecked(i, false);
        }
    }

    /// <summary>
    /// Snapshot of the checked indices, which stay meaningful only while the contractor list itself
    /// is unchanged.
    /// </summary>
    private void Save_ContractorsSelectionState()
    {
        _selectedItemsIndex.Clear();
        foreach (int i in checkedListBoxContractors.CheckedIndices)
        {
            _selectedItemsIndex.Add(i);
        }
    }

    /// <summary>
    /// Checks the saved indices and leaves every other item as it is, so items checked since the
    /// snapshot stay checked.
    /// </summary>
    private void Restore_ContractorsSelectionState()
    {
        foreach (int i in _selectedItemsIndex)
        {
            checkedListBoxContractors.SetItemChecked(i, true);
        }
    }

    /// <summary>
    /// Enables the retrieve button only when at least one contractor is checked. The check is
    /// skipped while the list box is disabled, which keeps the button disabled when there are no
    /// contractors.
    /// </summary>
    private void UICheckedListBox_Contractors_SelectedIndexChanged()
    {
        if (checkedListBoxContractors.Enabled)
        {
            if (CountSelectedContractors() > 0)
            {
                buttonRetrieveReport.Enabled = true;
            }
            else
            {
                buttonRetrieveReport.Enabled = false;
            }
        }
    }

    private void checkBoxContractorsAll_CheckedChanged(object sender, EventArgs e)
    {
    }

    private void checkedListBoxContractors_SelectedIndexChanged(object sender, EventArgs e)
    {
        UICheckedListBox_Contractors_SelectedIndexChanged();
    }

    /// <summary>
    /// ItemCheck is raised before the new state is applied, so the count here is the previous one.
    /// For example, unchecking the last checked item still counts 1 and leaves the button enabled
    /// until the count is taken again.
    /// </summary>
    private void checkedListBoxContractors_ItemCheck(object sender, ItemCheckEventArgs e)
    {
        UICheckedListBox_Contractors_SelectedIndexChanged();
    }

    /// <summary>
    /// Normalizes the range when From changes: From becomes midnight of its day and To becomes
    /// 23:59:59 of its day. If From's day is after To's day, To moves to 23:59:59 of From's day.
    /// Writing that value to dateTimePickerTo raises its ValueChanged; that handler finds to &gt;=
    /// from and changes nothing more.
    /// </summary>
    private void dateTimePickerFrom_ValueChanged(object sender, EventArgs e)
    {
        bool isAdust = false;

        // Adjust time in "From" to 0:00 hrs (just in case
        // user changed the date)
        DateTime from = AdjustDateTimeHourMinuteSecond(dateTimePickerFrom.Value, 0, 0, 0);

        // Adjust time in "To" to 23:59:59 hrs
        DateTime to = AdjustDateTimeHourMinuteSecond(dateTimePickerTo.Value, 23, 59, 59);

        if (from > to)
        {
            // Adjust date/time of "To"
            to = AdjustDateTimeHourMinuteSecond(from, 23, 59, 59);
            isAdust = true;
        }

        // GetSearchCriteria reads these fields, not the pickers, so they are stored even when no
        // adjustment was needed.
        _dateTimeFrom = from;
        _dateTimeTo = to;

        if (isAdust)
        {
            // Update UI to avoid confusion
            dateTimePickerTo.Value = to;
        }
    }

    /// <summary>
    /// Mirror of the From handler. If To's day is before From's day, From moves to midnight of To's
    /// day and the From picker is updated; that picker's handler then sees a valid range and stops.
    /// </summary>
    private void dateTimePickerTo_ValueChanged(object sender, EventArgs e)
    {
        bool isAdust = false;

        // Adjust time in "From" to 0:00 hrs
        DateTime from = AdjustDateTimeHourMinuteSecond(dateTimePickerFrom.Value, 0, 0, 0);

        // Adjust time in "To" to 23:59:59 hrs
        DateTime to = AdjustDateTimeHourMinuteSecond(dateTimePickerTo.Value, 23, 59, 59);

        if (to < from)
        {
            // Adjust date/time of "From"
            from = AdjustDateTimeHourMinuteSecond(to, 0, 0, 0);
            isAdust = true;
        }

        _dateTimeFrom = from;
        _dateTimeTo = to;

        if (isAdust)
        {
            // Update UI to avoid confusion
            dateTimePickerFrom.Value = from;
        }
    }

    private void comboBoxReport_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (((ReportIdentifier)comboBoxReport.SelectedItem).Id == _idSalesTransactionListStandard)
        {
        }
        else if (((ReportIdentifier)comboBoxReport.SelectedItem).Id == _idSalesTransactionListDubious)
        {

        }
    }

    private void ReportForm2_FormClosing(object sender, FormClosingEventArgs e)
    {
    }

    private void ReportForm2_FormClosed(object sender, FormClosedEventArgs e)
    {
    }

    private void ReportForm2_Load(object sender, EventArgs e)
    {
        string iid = System.Globalization.CultureInfo.CurrentCulture.IetfLanguageTag.ToString();
        string iidTwo = System.Globalization.CultureInfo.CurrentCulture.IetfLanguageTag.Substring(0, 2).ToLower();
    }

    /// <summary>
    /// Checking every item raises ItemCheck with the count from before the change, so the button is
    /// enabled directly. The list is non-empty whenever this button is enabled.
    /// </summary>
    private void buttonContractorsSelectAll_Click(object sender, EventArgs e)
    {
        SetChecked_AllContractors();
        buttonRetrieveReport.Enabled = true;
    }

    /// <summary>
    /// Disposes the designer component container. The base Form disposes the child controls,
    /// including the current report viewer inside panelReportViewer.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer-generated layout. It creates the controls and suspends layout while it applies
    /// localized resources and styles. It also hooks every event handler used above and nests
    /// panelReportViewer, panelReport and the button strip in panelUserControl. buttonClose becomes
    /// the cancel button with DialogResult.Abort, so Escape or Close ends a modal dialog with
    /// Abort.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportForm2));
        panelReport = new Panel();
        buttonContractorsSelectAll = new TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton();
        checkedListBoxContractors = new CheckedListBox();
        comboBoxReport = new ComboBox();
        labelChoosReport = new Label();
        buttonRetrieveReport = new TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton();
        dateTimePickerTo = new DateTimePicker();
        dateTimePickerFrom = new DateTimePicker();
        labelTo = new Label();
        labelFrom = new Label();
        labelContractor = new Label();
        panelReportViewer = new Panel();
        panelUserControl = new Panel();
        buttonsRightflowLayoutPanel = new FlowLayoutPanel();
        buttonClose = new TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton();
        panelReport.SuspendLayout();
        panelUserControl.SuspendLayout();
        buttonsRightflowLayoutPanel.SuspendLayout();
        SuspendLayout();
        //
        // panelReport
        //
        panelReport.BackColor = Color.FromArgb(227, 228, 229);
        panelReport.Controls.Add(buttonContractorsSelectAll);
        panelReport.Controls.Add(checkedListBoxContractors);
        panelReport.Controls.Add(comboBoxReport);
        panelReport.Controls.Add(labelChoosReport);
        panelReport.Controls.Add(buttonRetrieveReport);
        panelReport.Controls.Add(dateTimePickerTo);
        panelReport.Controls.Add(dateTimePickerFrom);
        panelReport.Controls.Add(labelTo);
        panelReport.Controls.Add(labelFrom);
        panelReport.Controls.Add(labelContractor);
        resources.ApplyResources(panelReport, "panelReport");
        panelReport.Name = "panelReport";
        //
        // buttonContractorsSelectAll
        //
        buttonContractorsSelectAll.BackColor = Color.FromArgb(141, 147, 151);
        buttonContractorsSelectAll.FlatAppearance.BorderColor = Color.FromArgb(227, 228, 229);
        buttonContractorsSelectAll.FlatAppearance.BorderSize = 0;
        buttonContractorsSelectAll.FlatAppearance.MouseDownBackColor = Color.FromArgb(255, 214, 49);
        buttonContractorsSelectAll.FlatAppearance.MouseOverBackColor = Color.FromArgb(127, 134, 138);
        resources.ApplyResources(buttonContractorsSelectAll, "buttonContractorsSelectAll");
        buttonContractorsSelectAll.ForeColor = Color.White;
        buttonContractorsSelectAll.Name = "buttonContractorsSelectAll";
        buttonContractorsSelectAll.UseVisualStyleBackColor = false;
        buttonContractorsSelectAll.Click += new EventHandler(buttonContractorsSelectAll_Click);
        //
        // checkedListBoxContractors
        //
        resources.ApplyResources(checkedListBoxContractors, "checkedListBoxContractors");
        checkedListBoxContractors.FormattingEnabled = true;
        checkedListBoxContractors.Name = "checkedListBoxContractors";
        checkedListBoxContractors.ItemCheck += new ItemCheckEventHandler(checkedListBoxContractors_ItemCheck);
        checkedListBoxContractors.SelectedIndexChanged += new EventHandler(checkedListBoxContractors_SelectedIndexChanged);
        //
        // comboBoxReport
        //
        resources.ApplyResources(comboBoxReport, "comboBoxReport");
        comboBoxReport.DropDownStyle = ComboBoxStyle.DropDownList;
        comboBoxReport.FormattingEnabled = true;
        comboBoxReport.Name = "comboBoxReport";
        comboBoxReport.DropDown += new EventHandler(comboBoxReport_DropDown);
        comboBoxReport.SelectedIndexChanged += new EventHandler(comboBoxReport_SelectedIndexChanged);
        comboBoxReport.DropDownClosed += new EventHandler(comboBoxReport_DropDownClosed);
        comboBoxReport.KeyDown += new KeyEventHandler(comboBoxReport_KeyDown);
        //
        // labelChoosReport
        //
        resources.ApplyResources(labelChoosReport, "labelChoosReport");
        labelChoosReport.ForeColor = Color.Black;
        labelChoosReport.Name = "labelChoosReport";
        //
        // buttonRetrieveReport
        //
        resources.ApplyResources(buttonRetrieveReport, "buttonRetrieveReport");
        buttonRetrieveReport.BackColor = Color.FromArgb(141, 147, 151);
        buttonRetrieveReport.FlatAppearance.BorderColor = Color.FromArgb(227, 228, 229);
        buttonRetrieveReport.FlatAppearance.BorderSize = 0;
        buttonRetrieveReport.FlatAppearance.MouseDownBackColor = Color.FromArgb(255, 214, 49);
        buttonRetrieveReport.FlatAppearance.MouseOverBackColor = Color.FromArgb(127, 134, 138);
        buttonRetrieveReport.ForeColor = Color.White;
        buttonRetrieveReport.Name = "buttonRetrieveReport";
        buttonRetrieveReport.UseVisualStyleBackColor = false;
        buttonRetrieveReport.Click += new EventHandler(buttonRetrieveReport_Click);
        //
        // dateTimePickerTo
        //
        resources.ApplyResources(dateTimePickerTo, "dateTimePickerTo");
        dateTimePickerTo.Name = "dateTimePickerTo";
        dateTimePickerTo.ValueChanged += new EventHandler(dateTimePickerTo_ValueChanged);
        //
        // dateTimePickerFrom
        //
        resources.ApplyResources(dateTimePickerFrom, "dateTimePickerFrom");
        dateTimePickerFrom.Name = "dateTimePickerFrom";
        dateTimePickerFrom.ValueChanged += new EventHandler(dateTimePickerFrom_ValueChanged);
        //
        // labelTo
        //
        resources.ApplyResources(labelTo, "labelTo");
        labelTo.ForeColor = Color.Black;
        labelTo.Name = "labelTo";
        //
        // labelFrom
        //
        resources.ApplyResources(labelFrom, "labelFrom");
        labelFrom.ForeColor = Color.Black;
        labelFrom.Name = "labelFrom";
        //
        // labelContractor
        //
        labelContractor.ForeColor = Color.Black;
        resources.ApplyResources(labelContractor, "labelContractor");
        labelContractor.Name = "labelContractor";
        //
        // panelReportViewer
        //
        resources.ApplyResources(panelReportViewer, "panelReportViewer");
        panelReportViewer.BackColor = Color.White;
        panelReportViewer.Name = "panelReportViewer";
        //
        // panelUserControl
        //
        panelUserControl.BackColor = Color.White;
        panelUserControl.Controls.Add(panelReportViewer);
        panelUserControl.Controls.Add(panelReport);
        panelUserControl.Controls.Add(buttonsRightflowLayoutPanel);
        resources.ApplyResources(panelUserControl, "panelUserControl");
        panelUserControl.Name = "panelUserControl";
        //
        // buttonsRightflowLayoutPanel
        //
        buttonsRightflowLayoutPanel.BackColor = Color.White;
        buttonsRightflowLayoutPanel.Controls.Add(buttonClose);
        resources.ApplyResources(buttonsRightflowLayoutPanel, "buttonsRightflowLayoutPanel");
        buttonsRightflowLayoutPanel.Name = "buttonsRightflowLayoutPanel";
        //
        // buttonClose
        //
        buttonClose.BackColor = Color.FromArgb(141, 147, 151);
        buttonClose.DialogResult = DialogResult.Abort;
        buttonClose.FlatAppearance.BorderSize = 0;
        buttonClose.FlatAppearance.MouseDownBackColor = Color.FromArgb(255, 214, 49);
        buttonClose.FlatAppearance.MouseOverBackColor = Color.FromArgb(127, 134, 138);
        resources.ApplyResources(buttonClose, "buttonClose");
        buttonClose.ForeColor = Color.White;
        buttonClose.Name = "buttonClose";
        buttonClose.UseVisualStyleBackColor = false;
        //
        // ReportForm2
        //
        AcceptButton = buttonRetrieveReport;
        CancelButton = buttonClose;
        resources.ApplyResources(this, "$this");
        Controls.Add(panelUserControl);
        Name = "ReportForm2";
        FormClosing += new FormClosingEventHandler(ReportForm2_FormClosing);
        FormClosed += new FormClosedEventHandler(ReportForm2_FormClosed);
        Load += new EventHandler(ReportForm2_Load);
        panelReport.ResumeLayout(false);
        panelUserControl.ResumeLayout(false);
        buttonsRightflowLayoutPanel.ResumeLayout(false);
        ResumeLayout(false);
    }
}
