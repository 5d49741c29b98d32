/*
 * Describes reports and localizes the ReportViewer control. ReportIdentifier bundles what
 * identifies a report: display name, Guid, text id, data source name, RDLC definition and an
 * ExecReport. All of these are passed at once to its constructor and can be changed later through
 * setters. ReportViewerLocalization implements IReportViewerMessages by returning a string from
 * the project's resources for each viewer caption, tooltip and prompt, and takes effect once
 * assigned to a ReportViewer's Messages property. ReportManager has nothing beyond an empty
 * constructor.
 */
using Microsoft.Reporting.WinForms;
using TorvoZo.OposCashDesk.Receipt;
using System;

namespace TorvoZo.OposCashDesk.ReportGui2
{
    /// <summary>
    /// Information class of report 
    /// </summary>
    public class ReportIdentifier
    {
        #region Fields
        /// <summary>
        /// Each field is set only by the constructor or by its matching setter. None is checked for
        /// null or emptiness, so code that reads them must cope with missing values.
        /// </summary>
        private string _displayName;
        private string _reportIdByText;
        private ExecReport _execReport;
        /// <summary>
        /// Guid is a value type, so an Id built from default(Guid) holds Guid.Empty rather than
        /// null.
        /// </summary>
        private Guid _id;
        private string _reportDataSourceName;
        /// <summary>
        /// The report definition is stored exactly as given; this class neither loads nor validates
        /// it.
        /// </summary>
        private string _reportRDLC;
        #endregion

        #region Properties
        public string ReportIdByText
        {
            get
            {
                return _reportIdByText;
            }
            set
            {
                _reportIdByText = value;
            }
        }


        public ExecReport ExecReport
        {
            get
            {
                return _execReport;
            }
            set
            {
                _execReport = value;
            }
        }

        public string DisplayName
        {
            get
            {
                return _displayName;
            }
            set
            {
                _displayName = value;
            }
        }

        public Guid Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        public string ReportDataSourceName
        {
            get
            {
                return _reportDataSourceName;
            }
            set
            {
                _reportDataSourceName = value;
            }
        }

        public string ReportRDLC
        {
            get
            {
                return _reportRDLC;
            }
            set
            {
                _reportRDLC = value;
            }
        }
        #endregion

        #region Ctor
        /// <summary>
        /// There is no parameterless constructor, so every instance needs all six values up front.
        /// Arguments are stored as passed, with no validation and no defaults.
        /// </summary>
        public ReportIdentifier(string displayName, Guid id, string reportIdByText, string reportDataSourceName, string reportRDLC, ExecReport execReport)
        {
            _displayName = displayName;
            _id = id;
            _reportIdByText = reportIdByText;
            _reportDataSourceName = reportDataSourceName;
            _reportRDLC = reportRDLC;
            _execReport = execReport;
        }
        #endregion
    }



    /// <summary>
    /// Has no fields or methods, and constructing it does nothing.
    /// </summary>
    class ReportManager
    {
        public ReportManager()
        { 
        }
    }

    /// <summary>
    /// Localization of native ReportViewer-Control
    /// Reason to do this is to remove English language and use our own language implementation
    /// </summary>
    class ReportViewerLocalization : IReportViewerMessages
    {
        /// <summary>
        /// Each getter reads its resource on every access instead of caching it, so the text
        /// follows the resource culture in effect at the moment the viewer asks. The viewer calls
        /// these getters itself, and none takes arguments.
        /// </summary>
        public string BackButtonToolTip
        {
            get { return OposCashDesk.Properties.Resources.ReportViewerBack; }
        }

        /// <summary>
        /// Shares the ReportViewerPreviousPage resource with PreviousPageButtonToolTip, so both
        /// show the same text.
        /// </summary>
        public string BackMenuItemText
        {
            get { return OposCashDesk.Properties.Resources.ReportViewerPreviousPage; }
        }

        public string ChangeCredentialsText
        {
            get { return OposCashDesk.Properties.Resources.ReportViewerChangeCredentials; }
        }

        public string CurrentPageTextBoxToolTip
        {
            get { return OposCashDesk.Properties.Resources.ReportViewerCurrentPage; }
        }

        public string DocumentMapButtonToolTip
        {
            get { return OposCashDesk.Properties.Resources.ReportViewerShowOrHideDocumentMap; }
        }

        /// <summary>
        /// Uses the same resource as DocumentMapButtonToolTip. Several button and menu pairs below
        /// also share one resource, so editing that resource changes both places.
        /// </summary>
        public string DocumentMapMenuItemText
        {
            get { return OposCashDesk.Properties.Resources.ReportViewerShowOrHideDocumentMap;  }
        }

        public string ExportButtonToolTip
        {
            get { return OposCashDesk.Properties.Resources.ReportViewerExport; }
        }

        public string ExportMenuItemText
        {
            get { return OposCashDesk.Properties.Resources.ReportViewerExport; }
        }

        public string FalseValueText
        {
            get { return OposCashDesk.Properties.Resources.ReportViewerFalse; }
        }

        /// <summary>
        /// The button text and its tooltip both read ReportViewerFind, and the FindNext pair
        /// likewise share ReportViewerNext.
        /// </summary>
        public string FindButtonText
        {
            get { return OposCashDesk.Properties.Resources.ReportViewerFind; }
        }

        public string FindButtonToolTip
        {
            get { return OposCashDesk.Properties.Resources.ReportViewerFind; }
        }

        public string FindNextButtonText
        {
            get { return OposCashDesk.Properties.Resources.ReportViewerNext; }
        }

        public string FindNextButtonToolTip
        {
            get { return OposCashDesk.Properties.Resources.ReportViewerNext; }
        }

        public string FirstPageButtonToolTip
        {
            get { return OposCashDesk.Properties.Resources.ReportViewerFirstPage; }
        }

        public string LastPageButtonToolTip
        {
            get { return OposCashDesk.Properties.Resources.ReportViewerLastPage; }
        }

        public string NextPageButtonToolTip
        {
            get { return OposCashDesk.Properties.Resources.ReportViewerNextPage; }
        }

        public string NoMoreMatches
        {
            get { return OposCashDesk.Properties.Resources.ReportViewerNoMoreMatches; }
        }

        /// <summary>
        /// NullCheckBoxText, NullCheckBoxToolTip and NullValueText all read ReportViewerNull, so
        /// one resource edit changes all three.
        /// </summary>
        public string NullCheckBoxText
        {
            get { return OposCashDesk.Properties.Resources.ReportViewerNull; }
        }

        public string NullCheckBoxToolTip
        {
            get { return OposCashDesk.Properties.Resources.ReportViewerNull; }
        }

        public string NullValueText
        {
            get { return OposCashDesk.Properties.Resources.ReportViewerNull; }
        }

        /// <summary>
        /// The viewer places this text between the current page number and the page total in its
        /// toolbar.
        /// </summary>
        public string PageOf
        {
            get { return OposCashDesk.Properties.Resources.ReportViewerOf; }
        }

        public string PageSetupButtonToolTip
        {
            get { return OposCashDesk.Properties.Resources.ReportViewerPageSetup; }
        }

        public string PageSetupMenuItemText
        {
            get { return OposCashDesk.Properties.Resources.ReportViewerPageSetup; }
        }

        /// <summary>
        /// Only the tooltip is supplied for the parameter area; there is no matching menu text
        /// member.
        /// </summary>
        public string ParameterAreaButtonToolTip
        {
            get { return OposCashDesk.Properties.Resources.ReportViewerParameterArea;  }
        }

        public string PasswordPrompt
        {
            get { return OposCashDesk.Properties.Resources.ReportViewerPasswordPrompt; }
        }

        public string PreviousPageButtonToolTip
        {
            get { return OposCashDesk.Properties.Resources.ReportViewerPreviousPage;  }
        }

        public string PrintButtonToolTip
        {
            get { return OposCashDesk.Properties.Resources.ReportViewerPrint; }
        }

        public string PrintLayoutButtonToolTip
        {
            get { return OposCashDesk.Properties.Resources.ReportViewerPrintLayout; }
        }

        public string PrintLayoutMenuItemText
        {
            get { return OposCashDesk.Properties.Resources.ReportViewerPrintLayout; }
        }

        public string PrintMenuItemText
        {
            get { return OposCashDesk.Properties.Resources.ReportViewerPrint; }
        }

        /// <summary>
        /// Shown by the viewer while a report is being processed.
        /// </summary>
        public string ProgressText
        {
            get { return OposCashDesk.Properties.Resources.ReportViewerProgress; }
        }

        public string RefreshButtonToolTip
        {
            get { return OposCashDesk.Properties.Resources.ReportViewerRefresh; }
        }

        public string RefreshMenuItemText
        {
            get { return OposCashDesk.Properties.Resources.ReportViewerRefresh; }
        }

        public string SearchTextBoxToolTip
        {
            get { return OposCashDesk.Properties.Resources.ReportViewerSearchText; }
        }

        /// <summary>
        /// SelectAValue and SelectAll feed the viewer's parameter input controls, each from its own
        /// resource.
        /// </summary>
        public string SelectAValue
        {
            get { return OposCashDesk.Properties.Resources.ReportViewerSelectAValue; }
        }

        public string SelectAll
        {
            get { return OposCashDesk.Properties.Resources.ReportViewerSelectAll; }
        }

        public string StopButtonToolTip
        {
            get { return OposCashDesk.Properties.Resources.ReportViewerStop; }
        }

        public string StopMenuItemText
        {
            get { return OposCashDesk.Properties.Resources.ReportViewerStop; }
        }

        public string TextNotFound
        {
            get { return OposCashDesk.Properties.Resources.ReportViewerTextNotFound; }
        }

        public string TotalPagesToolTip
        {
            get { return OposCashDesk.Properties.Resources.ReportViewerTotalPages;  }
        }

        public string TrueValueText
        {
            get { return OposCashDesk.Properties.Resources.ReportViewerTrue; }
        }

        public string UserNamePrompt
        {
            get { return OposCashDesk.Properties.Resources.ReportViewerUsername; }
        }

        public string ViewReportButtonText
        {
            get { return OposCashDesk.Properties.Resources.ReportViewerViewReport; }
        }

        public string ViewReportButtonToolTip
        {
            get { return OposCashDesk.Properties.Resources.ReportViewerViewReport; }
        }

        /// <summary>
        /// Unlike the paired members above, the zoom tooltip and the zoom menu text read two
        /// different resources, ReportViewerZoomControl and ReportViewerZoom.
        /// </summary>
        public string ZoomControlToolTip
        {
            get { return OposCashDesk.Properties.Resources.ReportViewerZoomControl; }
        }

        public string ZoomMenuItemText
        {
            get { return OposCashDesk.Properties.Resources.ReportViewerZoom; }
        }

        /// <summary>
        /// ZoomToPageWidth and ZoomToWholePage label two fixed entries in the viewer's zoom list.
        /// </summary>
        public string ZoomToPageWidth
        {
            get { return OposCashDesk.Properties.Resources.ReportViewerPageWidth; }
        }

        public string ZoomToWholePage
        {
            get { return OposCashDesk.Properties.Resources.ReportViewerWholePage; }
        }

        /// <summary>
        /// Reads ReportViewerTextNotFound, the same resource as TextNotFound, so both members
        /// return one identical text.
        /// </summary>
        public string FoundResultText
        {
            get { return OposCashDesk.Properties.Resources.ReportViewerTextNotFound; }
        }
    }
}
