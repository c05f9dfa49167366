// Stand-in for the viewer control; it renders nothing.
using System.ComponentModel;
using System.Windows.Forms;

namespace Telerik.ReportViewer.WinForms
{
    // The host creates the internal designer from this attribute.
    [Designer("Telerik.ReportViewer.Design.WinForms.ReportViewerDesignerBase, ReportViewer.Design")]
    public class ReportViewerBase : Control
    {
        public Telerik.Reporting.Report Report { get; set; }
    }
}
