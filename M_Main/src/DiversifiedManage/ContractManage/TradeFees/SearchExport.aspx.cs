/*
 * Exports trade-fee search results as an .xls download, including operation type, operator and
 * operation time. Page_Load moves every query-string key into a one-row string DataTable.
 * GetTradeFeesList builds conditions from it with UtilsSqlHelper.GetSearchSql, adding
 * operation-time bounds and an OpType match to the fee and charge date filters. It limits rows by
 * the login organ-code prefix, queries the search view, writes the workbook with NPOI and ends the
 * response. No IsDelete condition is added here.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using System.IO;

namespace M_Main.DiversifiedManage.ContractManage.TradeFees
{
    public class SearchExport : System.Web.UI.Page
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Each key becomes a String column, so a key that was not sent never reaches
            // GetSearchSql.
            DataTable dt = new DataTable();
            //动态创建DataTable的列标题
            int convertCount = Request.QueryString.Count;

            for (int i = 0; i < convertCount; i++)
            {
                DataColumn dc = new DataColumn();
                dc.DataType = System.Type.GetType("System.String");
                dc.ColumnName = Request.QueryString.GetKey(i).ToString();
                dt.Columns.Add(dc);
            }

            // This detached row only carries the values and, through dr.Table, the list of keys
            // that were sent.
            DataRow dr = dt.NewRow();
            foreach (DataColumn dc in dt.Columns)
            {
                dr[dc.ColumnName] = Request[dc.ColumnName].ToString();
            }
            GetTradeFeesList(dr);
        }

        /// <summary>
        /// Supplies LoginOrganCode for the organization prefix filter.
        /// </summary>
        Libraries.BasePage Bp = new Libraries.BasePage();

        #region 导出excel
        /// <summary>
        /// Combines the prefix condition, the GetSearchSql conditions for nine column/operator
        /// pairs and the ORDER BY, all appended after "where 1&gt;0". Rows that tie on the earlier
        /// sort keys are ordered by OpTime last.
        /// </summary>
        public void GetTradeFeesList(DataRow dr)
        {

            #region 条件
            //查询条件
            string strWhe = " AND  OrganCode LIKE '" + Bp.LoginOrganCode + "%'";
            ////常用的查询
            strWhe += global::Common.SystemBase.UtilsSqlHelper.GetSearchSql(dr, new string[,] { { "CommID", "StringIn" }, { "CostName", "like" }, { "StartFeesDate", "date>=" }, { "EndFeesDate", "date<=" }, { "StartChargeDate", "date>=" }, { "EndChargeDate", "date<=" }, { "StartOpTime", "date>=" }, { "EndOpTime", "date<=" }, { "OpType", "=" } });
            ////排序
            strWhe += " order by OrganCode,CommID,CostID,FeesDate,ChargeDate,OpTime";
            #endregion

            #region excel文件配置

            //excel文件名
            string excelRealName = "示例商行费用查询" + "-" + DateTime.Now.ToString("yyyy-MM-ddhhmmss") + ".xls";

            //流文件
            MemoryStream memoryFile = new MemoryStream();

            #endregion
            #region 列表显示字段
            //显示字段名称
            string sqlstr = @"select 
                    OrganName as 区域名称,CommName as 项目名称,CostName as 费用名称,Convert(varchar(100),FeesDate,23) as 费用时间,ChargeDate as 收款时间,
                    ChargeAmount as 收款金额,ChargeModel as 收款方式,ChargeUserName as 收款人,Remark as 备注,OpType as 操作类型,OpUserName as 操作人,OpTime as 操作时间
                     from View_Tb_DivfManage_TradeFeesSearchFilter where 1>0 " + strWhe;

            //查询
            DataTable DT = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(sqlstr).Tables[0];

            #endregion
            #region 导出excel
            // Row 0 gets the column captions, which are the SQL aliases, and rows from index 1
            // follow the query order.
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
                #region header
                foreach (DataColumn col in DT.Columns)
                {
                    row1.CreateCell(col.Ordinal).SetCellValue(col.Caption);
                }
                #endregion
                //从第二行开始写数据
                int rowIndex = 1;
                #region data
                foreach (DataRow row in DT.Rows)
                {

                    NPOI.SS.UserModel.IRow newRow = sheet1.CreateRow(rowIndex);
                    foreach (DataColumn col in DT.Columns)
                    {
                        // Values are written as text, so amounts become string cells and DBNull
                        // becomes an empty string.
                        newRow.CreateCell(col.Ordinal).SetCellValue(row[col].ToString());
                    }
                    rowIndex++;
                }
                #endregion
                //导出Excel
                book.Write(memoryFile);
                memoryFile.Flush();
                memoryFile.Position = 0;

                //中文名称编码(不含这部分，导出的列表文件名中文部分是乱码)
                if (Request.Browser.Browser == "IE" || Request.Browser.Browser == "InternetExplorer")
                    excelRealName = HttpUtility.UrlEncode(excelRealName);

                Response.AddHeader("Content-Disposition", "attachment;fileName=" + excelRealName);
                Response.ContentType = "application/ms-excel";
                // The whole workbook is sent from memory, and Response.End stops the request so no
                // page output follows the file.
                Response.BinaryWrite(memoryFile.ToArray());
                Response.End();
            }
            #endregion

        }
        #endregion
    }
}
