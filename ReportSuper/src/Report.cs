/*
 * Base for report classes: each subclass turns a DataSet and an XML attribute string into an
 * exported file name, and XmlToDatatTable parses that attribute XML.
 */
using System.Data;
using System.IO;
using System.Xml;

namespace ReportSuper
{
    /// <summary>
    /// 报表基类：报表宿主按类名创建报表，调用 GetReportData 取得导出的文件名
    /// </summary>
    public abstract class Report
    {
        /// <summary>
        /// 加载模板的excel报表
        /// </summary>
        public abstract string GetReportData(DataSet Ds, string Attribute);

        /// <summary>
        /// XML 转为 DataTable，例如 &lt;Attribute&gt;&lt;IncidentID&gt;5&lt;/IncidentID&gt;&lt;/Attribute&gt; 得到一行，列 IncidentID
        /// </summary>
        public DataTable XmlToDatatTable(string Xml)
        {
            DataSet ds = new DataSet();
            if (!string.IsNullOrEmpty(Xml))
            {
                XmlTextReader reader = new XmlTextReader(new StringReader(Xml));
                reader.XmlResolver = null;
                ds.ReadXml(reader);
                reader.Close();
            }
            // Only the first table is returned; null or empty XML, or XML that yields no table,
            // gives an empty DataTable.
            return ds.Tables.Count > 0 ? ds.Tables[0] : new DataTable();
        }
    }
}
