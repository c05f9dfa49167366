/*
 * Checks the report viewer's designer on a form design surface in three setups: with no
 * serialization manager, with the example manager, and with a plain manager. The helper asks the
 * manager for a member serializer and whether it would write one property. The tests compare that
 * answer before and after a viewer's designer exists, and check the C# that the example prints.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.IO;
using System.Windows.Forms;

using Telerik.ReportViewer.WinForms;
using Xunit;

public class DesignerTests
{
    private static bool ShouldSerialize(DesignerSerializationManager manager, object value, string property)
    {
        using (manager.CreateSession())
        {
            PropertyDescriptor descriptor = TypeDescriptor.GetProperties(value)[property];
            // The cast routes the lookup through the interface, so the example manager's provider
            // chain answers; the key is the descriptor's runtime type.
            object serializer = ((IDesignerSerializationManager)manager).GetSerializer(descriptor.GetType(), typeof(MemberCodeDomSerializer));
            return ((MemberCodeDomSerializer)serializer).ShouldSerialize(manager, value, descriptor);
        }
    }

    [Fact]
    public void AttachesAndDisposesWithoutSerializationManager()
    {
        DesignSurface surface = new DesignSurface();
        surface.BeginLoad(typeof(Form));
        IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
        IComponent viewer = host.CreateComponent(typeof(ReportViewerBase));
        // The designer is created from the type name in the viewer's Designer attribute.
        Assert.Equal("ReportViewerDesignerBase", host.GetDesigner(viewer).GetType().Name);
        host.DestroyComponent(viewer);
    }

    [Fact]
    public void ExampleWritesViewersWithoutReportMembers()
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Program.Main();
        string code = output.ToString();
        Assert.Contains("this.salesViewer.Report = new SalesReport();", code);
        Assert.Contains("this.salesViewer.Text = \"Sales\";", code);
        Assert.Contains("this.otherViewer.Dock = System.Windows.Forms.DockStyle.Fill;", code);
        // The report is written as a bare constructor call, so its Title value must not appear.
        Assert.DoesNotContain("Q3", code);
    }

    [Fact]
    public void DisposingUnregistersTheDesigner()
    {
        ExampleSerializationManager manager = new ExampleSerializationManager();
        IDesignerHost host = (IDesignerHost)Program.Design(manager).GetService(typeof(IDesignerHost));
        IComponent viewer = host.CreateComponent(typeof(ReportViewerBase));
        SalesReport report = new SalesReport { Title = "Q3" };
        // While a viewer exists, the report's Title is not serialized, yet the viewer's own Text
        // still is; destroying the viewer makes Title serialize again.
        Assert.False(ShouldSerialize(manager, report, "Title"));
        Assert.True(ShouldSerialize(manager, viewer, "Text"));
        host.DestroyComponent(viewer);
        Assert.True(ShouldSerialize(manager, report, "Title"));
    }

    [Fact]
    public void WithoutDefaultSerializerMembersAreNotSerialized()
    {
        DesignerSerializationManager manager = new DesignerSerializationManager();
        IDesignerHost host = (IDesignerHost)Program.Design(manager).GetService(typeof(IDesignerHost));
        Assert.False(ShouldSerialize(manager, host.CreateComponent(typeof(ReportViewerBase)), "Text"));
    }
}
