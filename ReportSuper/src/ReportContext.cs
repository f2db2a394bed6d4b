/*
 * Picks the incident dispatch report class for a company by reflection, falling back to the 1953
 * class.
 */
using System;

namespace ReportSuper
{
    /// <summary>
    /// 报表的选择：报事派工协调单按公司取其定制的报表类（Report报事派工协调单+公司号），没有时用 1953
    /// </summary>
    public class ReportContext
    {
        public Report IncidentReportContextInstance(string CorpID, string CommID)
        {
            Type type = typeof(Report).Assembly.GetType("ReportSuper.Report报事派工协调单" + (CorpID ?? "").Trim(), false)
                ?? typeof(Report报事派工协调单1953);
            // true permits a non-public parameterless constructor.
            return (Report)Activator.CreateInstance(type, true);
        }
    }
}
