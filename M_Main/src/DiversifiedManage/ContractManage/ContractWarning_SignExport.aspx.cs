/*
 * Exports the expiry-warning contract list as an .xls download. Page_Load turns every query-string
 * key into a string column of a one-row DataTable. GetList reads its filters from that row, builds
 * the WHERE and ORDER BY text, runs the query on the private connection string and writes the
 * result through NPOI as an HSSF workbook. Only non-deleted, approved, non-terminated contracts
 * whose reminder time has passed are selected. The response ends inside GetList, so no page markup
 * follows.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using System.IO;

namespace M_Main.DiversifiedManage.ContractManage
{
    public class ContractWarning_SignExport : System.Web.UI.Page
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Every column has type String, so all filters reach GetList as text. A filter that is
            // not in the query string simply has no column.
            DataTable dt = new DataTable();
            //动态创建DataTable的列标题
            int convertCount = Request.QueryString.Count;

            for (int i = 0; i < convertCount; i++)
            {
                DataColumn dc = new DataColumn();
                dc.DataType = System.Type.GetType("System.String");
                // NameValueCollection merges repeated keys, so CommID=1&CommID=2 becomes a single
                // CommID column, and Request returns its value as "1,2".
                dc.ColumnName = Request.QueryString.GetKey(i).ToString();
                dt.Columns.Add(dc);
            }

            // The row is never added to dt. It only carries the values, and through dr.Table it
            // also carries the column list that GetList tests to see which filters were sent.
            DataRow dr = dt.NewRow();
            foreach (DataColumn dc in dt.Columns)
            {
                // Request[name] looks in the query string first, so each cell gets the query value
                // for the same key.
                dr[dc.ColumnName] = Request[dc.ColumnName].ToString();
            }
            GetList(dr);
        }
        Libraries.BasePage Bp = new Libraries.BasePage();

        /// <summary>
        /// Each condition is added only when its column exists and is non-empty. Every clause
        /// starts with AND so that the whole string can follow the "where 1&gt;0" in the select.
        /// </summary>
        public void GetList(DataRow dr)
        {

            //此部分同基本查询
            #region 针对数据库中的字段进行查询条件编辑
            //查询条件
            string strWhe = " AND ISNULL(IsDelete,0)=0 AND ISNULL(AuditStatus,'')='已审核' AND ISNULL(ContractChangeType,'')<>'终止' AND ContractRemindOfExpiraTimetion IS NOT NULL AND ContractRemindOfExpiraTimetion<=getdate() ";
            // Libraries.Help.QuerySplitSql receives the four text filters, each paired with the
            // operator token "like".
            strWhe += Libraries.Help.QuerySplitSql(dr, new string[,] { { "BuyerCustName", "like" }, { "RoomSigns", "like" }, { "ContractSign", "like" }, { "ContractName", "like" } });
            //组织架构
            if (dr.Table.Columns.Contains("CommID") && !string.IsNullOrEmpty(dr["CommID"].ToString()))
            {
                // Splits the CommID text on commas, trims each part and keeps only all-digit
                // parts. For example " 12, 7x, ,30" becomes "12,30". If no valid id remains, the
                // string is empty and the AND 1=0 branch returns no rows instead of dropping the
                // filter.
                string commIds = string.Join(",", dr["CommID"].ToString().Split(',').Select(s => s.Trim()).Where(s => s.Length > 0 && s.All(char.IsDigit)));
                strWhe += commIds.Length > 0 ? " And CommID IN (" + commIds + ")" : " AND 1=0 ";
            }
            else
            {
                // Without a CommID column or value the query is forced to return nothing, so the
                // export then holds only the header row.
                strWhe += " AND 1=0 ";
            }

            //合同开始时间
            if (dr.Table.Columns.Contains("ContractBeginTimeBegin") && !string.IsNullOrEmpty(dr["ContractBeginTimeBegin"].ToString()))
            {
                // CONVERT style 23 renders the column as yyyy-mm-dd text, so date bounds compare
                // by day. A Begin bound is inclusive through >= and an End bound is inclusive
                // through <=, so any time on the end day still matches.
                strWhe += " And CONVERT(VARCHAR(100),ContractBeginTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractBeginTimeBegin"].ToString())) + "'";
            }
            if (dr.Table.Columns.Contains("ContractBeginTimeEnd") && !string.IsNullOrEmpty(dr["ContractBeginTimeEnd"].ToString()))
            {
                strWhe += " And CONVERT(VARCHAR(100),ContractBeginTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractBeginTimeEnd"].ToString())) + "'";
            }
            //合同结束时间
            if (dr.Table.Columns.Contains("ContractEndTimeBegin") && !string.IsNullOrEmpty(dr["ContractEndTimeBegin"].ToString()))
            {
                strWhe += " And CONVERT(VARCHAR(100),ContractEndTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractEndTimeBegin"].ToString())) + "'";
            }
            if (dr.Table.Columns.Contains("ContractEndTimeEnd") && !string.IsNullOrEmpty(dr["ContractEndTimeEnd"].ToString()))
            {
                strWhe += " And CONVERT(VARCHAR(100),ContractEndTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractEndTimeEnd"].ToString())) + "'";
            }
            //责任部门
            if (dr.Table.Columns.Contains("DutyDepCode") && !string.IsNullOrEmpty(dr["DutyDepCode"].ToString()))
            {
                // Single quotes are doubled before the value is placed in the literal, so a'b
                // becomes a''b. The match is exact, and a NULL column is treated as an empty
                // string.
                strWhe += " AND ISNULL(DutyDepCode,'')='" + dr["DutyDepCode"].ToString().Replace("'", "''") + "'";
            }
            //客服人员
            if (dr.Table.Columns.Contains("DutyUserCode") && !string.IsNullOrEmpty(dr["DutyUserCode"].ToString()))
            {
                strWhe += " AND ISNULL(DutyUserCode,'')='" + dr["DutyUserCode"].ToString().Replace("'", "''") + "'";
            }
            //合同签约时间
            if (dr.Table.Columns.Contains("ContractSignTimeBegin") && !string.IsNullOrEmpty(dr["ContractSignTimeBegin"].ToString()))
            {
                strWhe += " And CONVERT(VARCHAR(100),ContractSignTime,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractSignTimeBegin"].ToString())) + "'";
            }
            if (dr.Table.Columns.Contains("ContractSignTimeEnd") && !string.IsNullOrEmpty(dr["ContractSignTimeEnd"].ToString()))
            {
                strWhe += " And CONVERT(VARCHAR(100),ContractSignTime,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["ContractSignTimeEnd"].ToString())) + "'";
            }
            //合同变更类型
            if (dr.Table.Columns.Contains("ContractChangeType") && !string.IsNullOrEmpty(dr["ContractChangeType"].ToString()))
            {
                // This explicit change type is combined with the fixed exclusion in the base
                // condition, so asking for that excluded type returns no rows.
                strWhe += " AND ISNULL(ContractChangeType,'')='" + dr["ContractChangeType"].ToString().Replace("'", "''") + "'";
            }
            //合同发起时间
            if (dr.Table.Columns.Contains("WorkStartDateBegin") && !string.IsNullOrEmpty(dr["WorkStartDateBegin"].ToString()))
            {
                strWhe += " And CONVERT(VARCHAR(100),WorkStartDate,23) >= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["WorkStartDateBegin"].ToString())) + "'";
            }
            if (dr.Table.Columns.Contains("WorkStartDateEnd") && !string.IsNullOrEmpty(dr["WorkStartDateEnd"].ToString()))
            {
                strWhe += " And CONVERT(VARCHAR(100),WorkStartDate,23) <= '" + AppGlobal.StrDateToDate(AppGlobal.ChkStr(dr["WorkStartDateEnd"].ToString())) + "'";
            }

            //排序
            strWhe += " order by CommID,AddTime desc";
            #endregion

            #region excel文件配置

            //excel文件名
            string excelRealName = "合同到期预警信息" + "-" + DateTime.Now.ToString("yyyy-MM-ddhhmmss") + ".xls";
            //流文件
            MemoryStream memoryFile = new MemoryStream();

            #endregion

            #region 列表显示字段
            //显示字段名称
            string sqlstr = @"select 
                    OrganName as 区域名称,CommName as 项目名称,EndDays as 合同到期时间, BuyerCustName as 客户名称,RoomSigns as 房屋编号,
                    BuyerConnectTel as 联系电话,ContractTypeName as 合同类别, ContractSign as 合同编号,
                    ContractName as 合同名称,Convert(varchar(100),ContractBeginTime,23) as 合同开始时间,Convert(varchar(100),ContractEndTime,23) as 合同结束时间,
                    ContractPeriod as [合同期限(月)],ChargeStandard as [计费标准(元)],ContractTotalPrice as [合同总额(元)],
                    Convert(varchar(100),ContractSignTime,23) as 签约时间,WorkStartUserName as 发起人,Convert(varchar(100),WorkStartDate,23) as 发起时间,
                    ContractChangeType as 变更类型,IsRentOut as 是否退租
                     from View_Tb_DivfManage_ContractFilter where 1>0 " + strWhe;

            //查询
            DataTable DT = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(sqlstr).Tables[0];

            #endregion
            #region 导出excel
            // The first sheet row holds the column captions, and data rows start at index 1 in the
            // query's ORDER BY order.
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
                    // A DataTable column's Caption defaults to its ColumnName, so the header shows
                    // the alias names from the select.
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
                        // Every value is written as text through ToString, so numbers become
                        // string cells and DBNull becomes an empty string.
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
                // The whole workbook is sent from memory as one byte array. Response.End then
                // stops the request, so no page markup is appended to the file.
                Response.BinaryWrite(memoryFile.ToArray());
                Response.End();
            }
            #endregion
        }
    }
}
