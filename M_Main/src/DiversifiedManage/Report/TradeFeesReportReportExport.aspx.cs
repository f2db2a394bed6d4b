/*
 * Exports the trade-fee income report rows stored for the logged-in user as an .xls download.
 * Page_Load copies every query-string key into a one-row string DataTable and passes it on.
 * GetTradeFeesList filters the report table by the current user's UserCode. It builds the workbook
 * with NPOI as one header row followed by one row per record. The response is cleared before the
 * file is written and ended afterwards.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using System.IO;
/***************************
* 表格导出
* 
****************************/
namespace M_Main.DiversifiedManage.Report
{
    public class TradeFeesReportReportExport : System.Web.UI.Page
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();
            int convertCount = Request.QueryString.Count;

            for (int i = 0; i < convertCount; i++)
            {
                DataColumn dc = new DataColumn();
                dc.DataType = System.Type.GetType("System.String");
                dc.ColumnName = Request.QueryString.GetKey(i).ToString();
                dt.Columns.Add(dc);
            }

            DataRow dr = dt.NewRow();
            foreach (DataColumn dc in dt.Columns)
            {
                dr[dc.ColumnName] = Request[dc.ColumnName].ToString();
            }
            GetTradeFeesList(dr);
        }

        /// <summary>
        /// Supplies LoginUserCode, which selects the report rows that belong to the current user.
        /// </summary>
        Libraries.BasePage Bp = new Libraries.BasePage();

        #region 导出excel
        /// <summary>
        /// Selects all report rows for the current user, ordered by community, organ code and cost,
        /// and streams them as a workbook. The ORDER BY text follows the WHERE text after "where
        /// 1&gt;0".
        /// </summary>
        public void GetTradeFeesList(DataRow dr)
        {

            #region 条件
            //默认条件
            string strWhe = " AND UserCode = '" + Bp.LoginUserCode + "'";

            //排序
            strWhe += " order by CommID,OrganCode,CostID";
            #endregion


            //excel文件名
            string excelRealName = "多经收入报表" + "-" + DateTime.Now.ToString("yyyy-MM-ddhhmmss") + ".xls";

            //流文件
            MemoryStream memoryFile = new MemoryStream();

            //显示字段名称
            string sqlstr = @"select 
                    OrganName as 区域名称,CommName as 项目名称,CostName as 费用项目,TotalHouseCount as 总户数,CurrentHouseCount as 当期户数,
                    HistoryHouseCount as 历史户数,LatePeriodHouseCount as 实收后期户数,ReciverPreviousAmount as 收回往年金额,ReciverThisYearEarlyAmount as 收回本年前期金额,
                    ReciverCurrentPeriodAmount as 收回当期金额,LatePeriodAmount as 实收后期金额,Total as 合计
                     from Tb_DivfManage_TradeFeesReport where 1>0 " + strWhe;

            //查询
            DataTable DT = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(sqlstr).Tables[0];

            // Row 0 takes the column captions, which are the SQL aliases, and data starts at row
            // 1.
            using (DT)
            {
                //创建Excel文件的对象  NPOI.HSSF.UserModel
                NPOI.SS.UserModel.IWorkbook book = new NPOI.HSSF.UserModel.HSSFWorkbook();
                //添加一个sheet
                NPOI.SS.UserModel.ISheet sheet1 = book.CreateSheet("Sheet1");
                //修改列宽
                sheet1.SetColumnWidth(2, 5000);
                //创建第一行title
                NPOI.SS.UserModel.IRow row1 = sheet1.CreateRow(0);

                //header
                foreach (DataColumn col in DT.Columns)
                {
                    row1.CreateCell(col.Ordinal).SetCellValue(col.Caption);
                }
                //从第二行开始写数据
                int rowIndex = 1;

                //data
                foreach (DataRow row in DT.Rows)
                {

                    NPOI.SS.UserModel.IRow newRow = sheet1.CreateRow(rowIndex);
                    foreach (DataColumn col in DT.Columns)
                    {
                        // Every value is written as text, so the count and amount columns become
                        // string cells and DBNull becomes an empty string.
                        newRow.CreateCell(col.Ordinal).SetCellValue(row[col].ToString());
                    }
                    rowIndex++;
                }

                //导出Excel
                book.Write(memoryFile);
                memoryFile.Flush();
                memoryFile.Position = 0;

                //中文名称编码(不含这部分，导出的列表文件名中文部分是乱码)
                if (Request.Browser.Browser == "IE" || Request.Browser.Browser == "InternetExplorer")
                    excelRealName = HttpUtility.UrlEncode(excelRealName);

                // Clearing first discards anything already buffered, so the download contains only
                // the workbook bytes.
                Response.Clear();
                Response.AddHeader("Content-Disposition", "attachment;fileName=" + excelRealName);
                Response.ContentType = "application/ms-excel";
                Response.BinaryWrite(memoryFile.ToArray());
                // Response.End stops the request here, so no page markup is appended to the file.
                Response.End();
            }
        }
        #endregion
    }
}
