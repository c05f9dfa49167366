// Plays the designer host for two viewers and prints their code.
using System;
using System.CodeDom;
using System.Collections;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;

using Microsoft.CSharp;
using Telerik.Reporting;
using Telerik.ReportViewer.WinForms;

/// <summary>
/// A report subclass with one property beyond the base report, so serializers have a member to
/// consider; the test expects its value "Q3" to stay out of generated code.
/// </summary>
public class SalesReport : Report
{
    public string Title { get; set; }
}

// Hands each provider the serializer chosen so far, as a form designer does.
public class ExampleSerializationManager : DesignerSerializationManager, IDesignerSerializationManager
{
    /// <summary>
    /// Providers in the order they are consulted: the built-in CodeDom provider first, then any
    /// added through the interface.
    /// </summary>
    private ArrayList providers = new ArrayList();

    public ExampleSerializationManager()
    {
        // The provider type is not public, so it is looked up by name and created with nonPublic
        // set to true.
        Type codeDom = typeof(CodeDomSerializer).Assembly.GetType("System.ComponentModel.Design.Serialization.CodeDomSerializationProvider");
        this.providers.Add(Activator.CreateInstance(codeDom, true));
    }

    void IDesignerSerializationManager.AddSerializationProvider(IDesignerSerializationProvider provider)
    {
        this.providers.Add(provider);
    }

    void IDesignerSerializationManager.RemoveSerializationProvider(IDesignerSerializationProvider provider)
    {
        this.providers.Remove(provider);
    }

    /// <summary>
    /// Because the class re-declares the interface, calls through IDesignerSerializationManager
    /// land here. Each provider gets the serializer picked by those before it and may replace it; a
    /// null answer keeps the previous choice.
    /// </summary>
    public new object GetSerializer(Type objectType, Type serializerType)
    {
        object serializer = null;
        foreach (IDesignerSerializationProvider provider in this.providers)
        {
            serializer = provider.GetSerializer(this, serializer, objectType, serializerType) ?? serializer;
        }
        return serializer;
    }
}

public static class Program
{
    // A form's design surface whose host offers the manager.
    public static DesignSurface Design(DesignerSerializationManager manager)
    {
        ServiceContainer services = new ServiceContainer();
        services.AddService(typeof(IDesignerSerializationManager), manager);
        DesignSurface surface = new DesignSurface(services);
        // Loading a Form gives the host its root component before any viewers are created. The
        // caller owns the surface and must dispose it.
        surface.BeginLoad(typeof(Form));
        return surface;
    }

    public static void Main()
    {
        ExampleSerializationManager manager = new ExampleSerializationManager();
        DesignSurface surface = Design(manager);
        IDesignerHost host = (IDesignerHost)surface.GetService(typeof(IDesignerHost));
        ReportViewerBase sales = (ReportViewerBase)host.CreateComponent(typeof(ReportViewerBase), "salesViewer");
        sales.Text = "Sales";
        sales.Report = new SalesReport { Title = "Q3" };
        ReportViewerBase other = (ReportViewerBase)host.CreateComponent(typeof(ReportViewerBase), "otherViewer");
        other.Dock = DockStyle.Fill;
        CSharpCodeProvider csharp = new CSharpCodeProvider();
        foreach (ReportViewerBase viewer in new[] { sales, other })
        {
            // Each viewer is serialized inside its own session on the shared manager.
            using (manager.CreateSession())
            {
                // Asks the provider chain for the viewer type's CodeDom serializer, then prints
                // the statements it returns as C#.
                object serializer = manager.GetSerializer(typeof(ReportViewerBase), typeof(CodeDomSerializer));
                foreach (CodeStatement statement in (CodeStatementCollection)((CodeDomSerializer)serializer).Serialize(manager, viewer))
                {
                    csharp.GenerateCodeFromStatement(statement, Console.Out, null);
                }
            }
        }
        surface.Dispose();
    }
}
