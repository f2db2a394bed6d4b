/*
 * Excel export of per-user incident KPI statistics. Page_Load turns each query-string key into a
 * string column of a one-row DataTable and passes that row to GetLeaveList. GetLeaveList builds a
 * filter from the login user and community, plus an optional UserName match. The query's result
 * columns, already aliased to their display headers, are written with NPOI into an in-memory .xls
 * workbook. The workbook is sent as an attachment, and then the response is ended.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
namespace M_Main.IncidentNew
{
    /// <summary>
    /// Excel报表导出
    /// </summary>
    public class IncidentEmployeeKPIStatisticsExport : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm frmForm;

        /// <summary>
        /// 对象Bp
        /// </summary>
        private Libraries.BasePage Bp = new Libraries.BasePage();

        /// <summary>
        /// 页面加载事件
        /// </summary>
        /// <param name="sender">sender对象</param>
        /// <param name="e">e事件</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The columns mirror the query-string keys. The row is created from the table but
            // never added to it; GetLeaveList reaches the columns through Row.Table.
            DataTable conditionParam = new DataTable(); //封装条件的DataTable;
            int columnsCount = Request.QueryString.Count;
            for (int i = 0; i < columnsCount; i++)
            {
                DataColumn dataColumn = new DataColumn();
                dataColumn.DataType = System.Type.GetType("System.String");
                dataColumn.ColumnName = Request.QueryString.GetKey(i).ToString();
                conditionParam.Columns.Add(dataColumn);//创建列
            }
            DataRow row = conditionParam.NewRow();
            foreach (DataColumn column in conditionParam.Columns)
            {
                // Request[...] looks in the query string first, so each cell receives the
                // query-string value for its key.
                row[column.ColumnName] = Request[column.ColumnName].ToString();
            }
            GetLeaveList(row);
        }

        /// <summary>
        /// 按条件查询工时绩效统计
        /// </summary>
        public void GetLeaveList(DataRow Row)
        {
            StringBuilder strWhere = new StringBuilder();

            // The query is always limited to the login user code and community, both read through
            // the separate BasePage instance Bp.
            strWhere.Append("  AND Usercode = '" + Bp.LoginUserCode + "' AND CommID = " + Bp.LoginCommID);

            // The UserName filter is optional: it is skipped when the key is absent or the value
            // is empty, and quotes in the value are doubled.
            if (Row.Table.Columns.Contains("UserName") && !string.IsNullOrEmpty(Row["UserName"].ToString()))
            {
                strWhere.Append(" AND UserName like '%" + Row["UserName"].ToString().Replace("'", "''") + "%' ");
            }

            // ORDER BY ends the fragment, so any further condition must be appended before this
            // line.
            strWhere.Append("  order by  DataUserCode ");

            string ExcelName = "报事统计员绩效统计-" + DateTime.Now.ToString("yyyy-MM-dd") + ".xls";
            MemoryStream ms = new MemoryStream();

            // "where 1>0" lets the fragment start with AND. Each CASE turns a percentage into
            // text: when it contains ".00", only the part before the dot is kept. For example,
            // 75.00 gives SUBSTRING(...,0,3) = "75" and then "75%", while 66.67 gives "66.67%".
            string strSQL = " select UserName as 人员姓名, PostInfo as 岗位,HappenNum as 报事接单量,GrabNum as 抢单量, case when charindex('.00',cast(GrabPercentage as varchar(100)))>0 then  SUBSTRING(cast(GrabPercentage as varchar(100)),0,charindex('.',cast(GrabPercentage as varchar(100))))+'%' else cast(GrabPercentage as varchar(100))+'%' end  as 抢单率, FinishNum as 报事完成量,RegularFinishNum as 按期完成量,  case when charindex('.00',cast(RegularFinishPercentage as varchar(100)))>0 then  SUBSTRING(cast(RegularFinishPercentage as varchar(100)),0,charindex('.',cast(RegularFinishPercentage as varchar(100))))+'%'  else cast(RegularFinishPercentage as varchar(100))+'%'  end  as 按期完成率, WorkHour as [额定工时（分钟）],KPIPercent as 绩效分数  from view_HSPR_UserKPI_Filter where 1>0   " + strWhere.ToString();
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(strSQL).Tables[0]; ;

            using (dt)
            {
                // EXCEL标题行用DATABALE中列的标识
                NPOI.SS.UserModel.IWorkbook book = new NPOI.HSSF.UserModel.HSSFWorkbook();
                NPOI.SS.UserModel.ISheet sheet1 = book.CreateSheet("Sheet1");
                // Column width is measured in 1/256 of a character, so 5000 is about 19.5
                // characters.
                sheet1.SetColumnWidth(2, 5000);  //给第3列设置宽度
                NPOI.SS.UserModel.IRow headerRow = sheet1.CreateRow(0);

                //处理表头
                foreach (DataColumn column in dt.Columns)
                {
                    // Captions equal the SQL aliases, so the header row shows the alias names.
                    headerRow.CreateCell(column.Ordinal).SetCellValue(column.Caption);
                }

                //操作数据
                int j = 1;
                foreach (DataRow row in dt.Rows)
                {
                    NPOI.SS.UserModel.IRow dataRow = sheet1.CreateRow(j);
                    foreach (DataColumn column in dt.Columns)
                    {
                        // Every value is written as a string cell, including counts and scores.
                        dataRow.CreateCell(column.Ordinal).SetCellValue(row[column].ToString());
                    }
                    j++;
                }

                book.Write(ms);
                ms.Flush();
                ms.Position = 0;
                // Only IE gets a URL-encoded file name; other browsers receive the name unencoded.
                if (Request.Browser.Browser == "IE" || Request.Browser.Browser == "InternetExplorer")//判断是否是IE
                    ExcelName = HttpUtility.UrlEncode(ExcelName);
                Response.Clear();
                Response.ContentType = "application/vnd.ms-excel";
                Response.AddHeader("Content-Disposition", "attachment;fileName=" + ExcelName);
                Response.BinaryWrite(ms.ToArray());
                // Response.End stops the request here, so no page markup is rendered after the
                // file.
                Response.End();
            }
        }
    }
}
