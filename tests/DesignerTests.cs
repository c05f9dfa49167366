using System.ComponentModel.Design;
using System.Windows.Forms;

using Telerik.ReportViewer.Design.WinForms;
using Telerik.ReportViewer.WinForms;
using Xunit;

public class DesignerTests
{
    [Fact]
    public void AttachesAndDisposesWithoutSerializationManager()
    {
        DesignSurface surface = new DesignSurface();
        surface.BeginLoad(typeof(Form));
        IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
        ReportViewerBase viewer = (ReportViewerBase)host.CreateComponent(typeof(ReportViewerBase));
        Assert.IsType<ReportViewerDesignerBase>(host.GetDesigner(viewer));
        host.DestroyComponent(viewer);
    }
}
