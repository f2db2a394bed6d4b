/*
 * Saves receipt rows as an XML data file for the report viewer and chooses the template to pair
 * with it. ETFile starts as the report type and is replaced by the RepEtCell of project report
 * UseRepID when one is found. The Rowdata fragments go under one Rows element into a Report folder
 * named for today's date, and the file name is kept in XMLFile and returned.
 */
using System;
using System.Data;
using System.IO;
using System.Text;

namespace ReportSuper
{
    /// <summary>
    /// 收据打印(ChargesNew/ReceiveReceiptBrowseSaveImg)：数据行存为 XML 文件，模板取项目所用的报表
    /// </summary>
    public partial class AppPrint
    {
        /// <summary>最近一次 PrintRow(…, UseRepID) 存下的数据文件名（ApplicationPath\Report\yyyyMMdd\ 下）</summary>
        public string XMLFile = "";
        /// <summary>最近一次 PrintRow(…, UseRepID) 所用的模板（项目报表 UseRepID 的 RepEtCell，没有时为报表类型）</summary>
        public string ETFile = "";

        /// <summary>
        /// 数据行取自 Table 的 Rowdata 列（&lt;Row&gt;…&lt;/Row&gt;…），合为 &lt;Rows&gt; 存为
        /// ApplicationPath\Report\yyyyMMdd\报表类型_CommID_UserCode_Rnd.xml；返回该文件名
        /// </summary>
        public string PrintRow(ref DataTable Table, int CommID, string RepType, long UseRepID)
        {
            ETFile = RepType;
            if (UseRepID != 0)
            {
                DBComTables.Sys.TbSystemUseRep rep = new DBComTables.Sys.TbSystemUseRep();
                rep.UseRepID = UseRepID;
                DataTable dt = new BusinessRule.VelneRo().System_UseRep_Base_Filter(ref rep);
                // An empty result, a missing RepEtCell column or an empty value all leave ETFile
                // as the report type.
                if (dt.Rows.Count > 0 && dt.Columns.Contains("RepEtCell") && dt.Rows[0]["RepEtCell"].ToString() != "")
                {
                    ETFile = dt.Rows[0]["RepEtCell"].ToString();
                }
                dt.Dispose();
            }

            StringBuilder xml = new StringBuilder("<Rows>");
            if (Table.Columns.Contains("Rowdata"))
            {
                foreach (DataRow dr in Table.Rows)
                {
                    // Fragments are appended as raw text, not parsed, so the file is well formed
                    // only if every Rowdata value is; without a Rowdata column the file is just
                    // <Rows></Rows>.
                    xml.Append(dr["Rowdata"].ToString());
                }
            }
            xml.Append("</Rows>");

            string dir = Path.Combine(ApplicationPath, "Report", DateTime.Now.ToString("yyyyMMdd"));
            Directory.CreateDirectory(dir);
            XMLFile = RepType + "_" + CommID + "_" + UserCode + "_" + Rnd + ".xml";
            File.WriteAllText(Path.Combine(dir, XMLFile), xml.ToString(), Encoding.UTF8);
            return XMLFile;
        }
    }
}
