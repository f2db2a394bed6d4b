/*
 * Exports clock-in records as an .xls download. Page_Load copies every query-string key into a
 * one-row table of string columns. GetLeaveList turns the optional UserName, BegDate and EndDate
 * entries into parameterized conditions on the clock view and fills a DataTable over the login
 * connection. It then writes the table to an HSSF workbook and streams it as an attachment.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ELBELIA.DBUtility;
using Common;
using Libraries;

using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

using System.IO;


namespace M_Main.SysNew
{
    public partial class EmployeeCardPunchList_Excel : System.Web.UI.Page
    {
        BasePage Bp = new BasePage();
        protected void Page_Load(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();
            int count = Request.QueryString.Count;
            // Creates one string column per query-string key, so GetLeaveList can test which
            // filters were sent with Columns.Contains.
            for (int i = 0; i < count; i++)
            {
                DataColumn dc = new DataColumn();
                dc.DataType = System.Type.GetType("System.String");
                dc.ColumnName = Request.QueryString.GetKey(i).ToString();
                dt.Columns.Add(dc);
            }

            DataRow row;
            row = dt.NewRow();
            foreach (DataColumn dc in dt.Columns)
            {
                // Request[name] searches the query string, form, cookies and server variables in
                // turn; the key came from the query string, so that value is found.
                row[dc.ColumnName] = Request[dc.ColumnName].ToString();
            }

            GetLeaveList(row);
        }


        public void GetLeaveList(DataRow Row)
        {
            string strSearch = " ";
            SqlCommand cmd = new SqlCommand();
            
         
            // A filter applies only when its key exists and is non-blank after trimming; each one
            // adds a condition starting with And.
            if (Row.Table.Columns.Contains("UserName") && !string.IsNullOrEmpty(Row["UserName"].ToString().Trim()))
            {
                // The wildcards are joined in SQL, so the value matches anywhere inside UserName:
                // 'li' matches any name containing li.
                strSearch += " And UserName like '%' + @UserName + '%'";
                cmd.Parameters.AddWithValue("@UserName", Row["UserName"].ToString().Trim());
            }

            if (Row.Table.Columns.Contains("BegDate") && !string.IsNullOrEmpty(Row["BegDate"].ToString().Trim()))
            {
                strSearch += " And OperateTime>=@BegDate";
                // Dates are passed as text for SQL Server to convert, such as the yyyy-MM-dd
                // HH:mm:ss form the list page fills in.
                cmd.Parameters.AddWithValue("@BegDate", Row["BegDate"].ToString().Trim());
            }

            if (Row.Table.Columns.Contains("EndDate") && !string.IsNullOrEmpty(Row["EndDate"].ToString().Trim()))
            {
                strSearch += " And OperateTime<=@EndDate";
                cmd.Parameters.AddWithValue("@EndDate", Row["EndDate"].ToString().Trim());
            }


          

            string FileName = "打卡明细-" + DateTime.Now.ToString("yyyy-MM-dd") + ".xls";
            MemoryStream ms = new MemoryStream();

            // The always-true 1>0 lets strSearch append zero or more And conditions; the aliases
            // become the sheet's header texts.
            string strSqlByDayForum = " select DepName as 组织机构,UserName 人员名称,LoginCode 登录账号,OperateTime 打卡时间,OnlineStateValue 当前状态,Location 当前位置\r\n" +
                                   "                                from View_HSPR_AppOnlineClock_Filter where 1>0  " + strSearch.ToString() + " order by OperateTime desc";


            DataTable dt = new DataTable();
            using (SqlConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
            {
                cmd.Connection = conn;
                cmd.CommandText = strSqlByDayForum;
                using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                {
                    adapter.Fill(dt);
                }
            }
            using (dt)
            {
                IWorkbook workbook = new HSSFWorkbook();
                ISheet sheet1 = workbook.CreateSheet("Sheet1");
                // Column width is in 1/256 of a character, so 5000 widens the third column to
                // about 19.5 characters.
                sheet1.SetColumnWidth(2, 5000);

                // Row 0 holds the column captions, which equal the aliases; data starts at row 1
                // and every value is written as text.
                IRow rowHerder = sheet1.CreateRow(0);//第0行  
                foreach (DataColumn column in dt.Columns)//设置列名  
                {
                    rowHerder.CreateCell(column.Ordinal).SetCellValue(column.Caption);//添加列名  
                }
                int rowIndex = 1;
                foreach (DataRow row in dt.Rows)//设置行值  
                {
                    IRow rowTemp = sheet1.CreateRow(rowIndex);
                    foreach (DataColumn column in dt.Columns)
                    {
                        rowTemp.CreateCell(column.Ordinal).SetCellValue(row[column].ToString());
                    }
                    rowIndex++;
                }

                workbook.Write(ms);
                ms.Flush();
                ms.Position = 0;
                if (Request.Browser.Browser == "IE" || Request.Browser.Browser == "InternetExplorer")
                    FileName = HttpUtility.UrlDecode(FileName);
                Response.AddHeader("Content-Disposition", "attachment;fileName=" + FileName);
                Response.BinaryWrite(ms.ToArray());
                // Response.End stops the page once the workbook bytes are sent.
                Response.End();
            }
        }
    }
}
