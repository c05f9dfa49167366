// Stand-in for the report engine's report class: the designer only tests values against it.
namespace Telerik.Reporting
{
    public class Report
    {
    }
}
