/*
 * Streams the report rows stored for the logged-in user as an .xls attachment. Page_Load turns the
 * query string into a one-row string table and hands it to GetLeaveList. GetLeaveList queries the
 * report table, writes a header row and one text row per record with NPOI, and sends the workbook
 * bytes as the whole response.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using System.Data.SqlClient;
using ELBELIA.DBUtility;

namespace M_Main.TorroTix
{
    public partial class Incident_BaoBiaoYuJinTongJi_Report_12_Excel : System.Web.UI.Page
    {
        /// <summary>
        /// A separate BasePage instance, since this page derives from System.Web.UI.Page. It
        /// supplies LoginSQLConnStr and LoginUserCode.
        /// </summary>
        Libraries.BasePage Bp = new Libraries.BasePage();
        protected void Page_Load(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();
            // Adds one string column per query key, named after the key. A query item without a
            // key has a null key, and ToString on it throws.
            int i = Request.QueryString.Count;            
            for (int j = 0; j < i; j++)
            {
                DataColumn dc = new DataColumn();
                dc.DataType = System.Type.GetType("System.String");
                dc.ColumnName = Request.QueryString.GetKey(j).ToString();
                dt.Columns.Add(dc);
            }
            DataRow dr = dt.NewRow();
            foreach (DataColumn dc in dt.Columns)
            {
                dr[dc.ColumnName] = Request[dc.ColumnName].ToString();
            }
            GetLeaveList(dr);
        }
        /// <summary>
        /// 生成Excel
        /// </summary>
        /// <param name="Row"></param>
        public void GetLeaveList(DataRow Row)
        {
            StringBuilder sbStr = new StringBuilder();

            // Limits the rows to those whose UserCode equals the login user code; a null code is
            // sent as an empty string.
            sbStr.Append(" AND UserCode=@UserCode");


            string fileName = "报事预警统计-" + System.DateTime.Now.ToString("yyyy-MM-dd") + ".xls";
            MemoryStream ms = new MemoryStream();


            // "where 1>0" lets the built " AND ..." clause attach directly. The selected columns
            // fix the sheet's column order.
            string strSql =
           @" select 区域,项目,预警岗位,分派超时量,接单超时量,处理超时量,关闭超时量 from Tb_HSPR_Incident_BaoBiaoYuJinTongJi_Report_12 where 1>0  " + sbStr.ToString() +
           " order by Organcode,Commid ";           
            DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(strSql, new SqlParameter("@UserCode", Bp.LoginUserCode ?? string.Empty)).Tables[0];



            using (dt)
            {
                // HSSFWorkbook writes the binary .xls format, matching the file extension and
                // content type set below.
                NPOI.SS.UserModel.IWorkbook workbook = new NPOI.HSSF.UserModel.HSSFWorkbook();
                NPOI.SS.UserModel.ISheet sheet1 = workbook.CreateSheet("Sheet1");

                // NPOI widths are in 1/256 of a character, so 5000 widens the third column to
                // about 19.5 characters.
                sheet1.SetColumnWidth(2, 5000);

                NPOI.SS.UserModel.IRow headerRow = sheet1.CreateRow(0);
                foreach (DataColumn column in dt.Columns)
                    headerRow.CreateCell(column.Ordinal).SetCellValue(column.Caption == null ? column.ColumnName : column.Caption);

                // Data starts at row 1 under the header. Every cell is written with ToString, so
                // numbers become text and DBNull becomes an empty cell.
                int rowIndex = 1;

                foreach (DataRow row in dt.Rows)
                {
                    NPOI.SS.UserModel.IRow dataRow = sheet1.CreateRow(rowIndex);

                    foreach (DataColumn column in dt.Columns)
                    {
                        dataRow.CreateCell(column.Ordinal).SetCellValue(row[column].ToString());
                    }

                    rowIndex++;
                }
                // Writes the workbook into memory and rewinds the stream; ToArray below copies the
                // whole buffer regardless of position.
                workbook.Write(ms);
                ms.Flush();
                ms.Position = 0;


                // Only Internet Explorer gets a URL-encoded file name, so its non-ASCII characters
                // survive the header there.
                if (Request.Browser.Browser == "IE" || Request.Browser.Browser == "InternetExplorer")
                    fileName = HttpUtility.UrlEncode(fileName);

                // Clear drops any buffered page output so the response holds only the workbook.
                // Response.End stops the page after sending, and the using block still disposes
                // the table.
                Response.Clear();
                Response.ContentType = "application/vnd.ms-excel";
                Response.AddHeader("Content-Disposition", "attachment;fileName=" + fileName);
                Response.BinaryWrite(ms.ToArray());
                Response.End();
            }
        }
    }
}
