// Stand-in for the viewer control that the designer serves; it renders nothing.
using System.ComponentModel;
using System.Windows.Forms;

namespace Telerik.ReportViewer.WinForms
{
    // The designer is internal, so the host finds it only through this attribute.
    [Designer("Telerik.ReportViewer.Design.WinForms.ReportViewerDesignerBase, ReportViewer.Design")]
    public class ReportViewerBase : Control
    {
        public Telerik.Reporting.Report Report { get; set; }
    }
}
