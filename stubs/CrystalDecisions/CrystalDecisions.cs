// Stand-in for Crystal Reports (CrystalDecisions): only the types FrmCrystalReport and the CachedCrp* wrappers name.
// Nothing in the program opens a Crystal report, so these classes hold their settings and render nothing.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace CrystalDecisions.Shared
{
    public class ExportOptions { }
    public class RequestContext { }
}

namespace CrystalDecisions.CrystalReports.Engine
{
    /// <summary>
    /// Empty here, so no report can be loaded, while the Crystal ReportDocument loads and runs
    /// report files.
    /// </summary>
    public class ReportDocument : Component { }
    public class ReportClass : ReportDocument { }
}

namespace CrystalDecisions.ReportSource
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Shared;

    public interface ICachedReport
    {
        bool IsCacheable { get; set; }
        bool ShareDBLogonInfo { get; set; }
        TimeSpan CacheTimeOut { get; set; }
        ReportDocument CreateReport();
        string GetCustomizedCacheKey(RequestContext request);
    }

    public static class CachedReportConstants
    {
        public static readonly TimeSpan DEFAULT_TIMEOUT = TimeSpan.FromHours(48);
    }
}

namespace CrystalDecisions.Windows.Forms
{
    public enum ToolPanelViewType { None, GroupTree, ParameterPanel }

    /// <summary>
    /// Holds its settings and draws nothing, unlike the Crystal viewer, which displays a report.
    /// </summary>
    public class CrystalReportViewer : UserControl
    {
        public int ActiveViewIndex { get; set; }
        public string SelectionFormula { get; set; } = "";
        public string ViewTimeSelectionFormula { get; set; } = "";
        public bool ShowCloseButton { get; set; } = true;
        public bool ShowGotoPageButton { get; set; } = true;
        public bool ShowGroupTreeButton { get; set; } = true;
        public bool ShowParameterPanelButton { get; set; } = true;
        public bool ShowRefreshButton { get; set; } = true;
        public bool ShowZoomButton { get; set; } = true;
        public ToolPanelViewType ToolPanelView { get; set; }
    }
}
