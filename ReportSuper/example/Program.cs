// The report host's part, as the program's report host does it: creates a ReportSuper report class by name and
// calls GetReportData with an Attribute XML of the Login* values and the IncidentID; prints the file name returned.
// Usage: mono ReportHost.exe <report class> Name=Value ...   (ApplicationPath defaults to this folder, which holds Template/)
using System;
using System.Data;
using System.Xml.Linq;

namespace ReportHost
{
    static class Program
    {
        static void Main(string[] args)
        {
            XElement attribute = new XElement("Attribute");
            for (int i = 1; i < args.Length; i++)
            {
                int eq = args[i].IndexOf('=');
                attribute.Add(new XElement(args[i].Substring(0, eq), args[i].Substring(eq + 1)));
            }
            if (attribute.Element("ApplicationPath") == null)
                attribute.Add(new XElement("ApplicationPath", AppDomain.CurrentDomain.BaseDirectory));

            Type type = typeof(ReportSuper.Report).Assembly.GetType("ReportSuper." + args[0], true);
            ReportSuper.Report report = (ReportSuper.Report)Activator.CreateInstance(type);

            DataSet ds = new DataSet();
            ds.Tables.Add(new DataTable());
            Console.WriteLine(report.GetReportData(ds, attribute.ToString()));
        }
    }
}
