/*
 * Exports check records as a tab-separated text download labelled as an Excel file. Page_Load
 * turns each query-string parameter into a column of a one-row DataTable and passes that row to
 * GetPersonList. GetPersonList appends an SQL condition for each known, non-empty parameter and
 * fetches records through BaseGetData.GetList from one of two sources. It then hands them, with a
 * fixed 21-column layout, to CreateExcel, which writes a header line and one line per record
 * straight into the response in GB2312 and ends it. SqlText and SqlNumber shape each value before
 * it is placed in the filter.
 */
using ELBELIA.Model.Qm;
using Libraries;
using Model;
using System;
using System.Data;
using System.Globalization;
using System.Web;
using System.Web.UI.HtmlControls;
using ELBELIA.DBUtility;
namespace M_Main.QualityManage
{
    /// <summary>
    /// 导出文件
    /// </summary>
    public class hcjlListoutput : System.Web.UI.Page
    {
        protected HtmlForm form1;
        /// <summary>
        /// Supplies the login connection string and the LoginCommID used by GetPersonList.
        /// </summary>
        BasePage Bp = new BasePage();
        protected void Page_Load(object sender, EventArgs e)
        {
            DataTable tb = new DataTable();
            // Counts distinct keys, so a key repeated in the URL becomes a single column.
            int colint = Request.QueryString.Count;//获取地址栏上的参数的数量
            for (int i = 0; i < colint; i++)//构造一个表，用地址栏参数作为列名
            {
                DataColumn col = new DataColumn();
                col.DataType = System.Type.GetType("System.String");
                // A query-string item without a key, such as ?abc, has a null key here, and
                // ToString then throws.
                col.ColumnName = Request.QueryString.GetKey(i).ToString();
                tb.Columns.Add(col);
            }
            DataRow row;
            row = tb.NewRow();
            foreach (DataColumn dc in tb.Columns)
            {
                // Request[name] checks the query string first; a repeated key yields its values
                // joined by commas, e.g. ?Code=A&Code=B gives A,B.
                row[dc.ColumnName] = Request[dc.ColumnName].ToString();//获取列的值
            }
            tb.Rows.Add(row);//得到地址栏参数对应的一个带值的DATATABLE

            // Row belongs to tb, so Row.Table.Columns holds exactly the keys present in the URL,
            // which GetPersonList tests with Contains.
            GetPersonList(row);
        }
        /// <summary>
        /// 数据导出
        /// </summary>
        /// <param name="Row"></param>
        public void GetPersonList(DataRow Row)
        {
            int Total, Count;
            int skip = 1;
            int take = 65535;
            DataSet ds;
            //拼接sql条件
            System.Text.StringBuilder sbWhere = new System.Text.StringBuilder();
             // Every fragment begins with AND, so the result is a chain of extra conditions;
             // deleted records and deleted rectifications are excluded in all cases.
             sbWhere.Append(" AND ISNULL(IsDelete,0)=0  AND ISNULL(AbarbeitungIsDelete,0)=0 "); //去掉删除的和已转了的数据
            // A condition is added only when its key is in the URL and not empty: ?ItemName=abc
            // adds ItemName like '%abc%', while ?ItemName= adds nothing.
            if (Row.Table.Columns.Contains("ItemName") && !string.IsNullOrEmpty(Row["ItemName"].ToString()))
                sbWhere.Append(" And ItemName like '%" + SqlText(Row["ItemName"].ToString()) + "%'");
            if (Row.Table.Columns.Contains("TaskId") && !string.IsNullOrEmpty(Row["TaskId"].ToString()))
                sbWhere.Append(" and TaskId = '" + SqlText(Row["TaskId"].ToString()) + "'");
            if (Row.Table.Columns.Contains("TaskType") && !string.IsNullOrEmpty(Row["TaskType"].ToString()))
                sbWhere.Append(" and TaskType = '" + SqlText(Row["TaskType"].ToString()) + "'");
            if (Row.Table.Columns.Contains("TaskNO") && !string.IsNullOrEmpty(Row["TaskNO"].ToString()))
                sbWhere.Append(" and TaskNO like '%" + SqlText(Row["TaskNO"].ToString()) + "%'");
            if (Row.Table.Columns.Contains("Code") && !string.IsNullOrEmpty(Row["Code"].ToString()))
                sbWhere.Append(" and Code = '" + SqlText(Row["Code"].ToString()) + "'");
            // Several URL keys differ from their columns: txtProblemType→ProblemType,
            // TypeName→Type, txtPointIds→PointIds, SIsOk→IsOk and SIsInTime→IsInTime.
            if (Row.Table.Columns.Contains("txtProblemType") && !string.IsNullOrEmpty(Row["txtProblemType"].ToString()))
                sbWhere.Append(" and ProblemType = '" + SqlText(Row["txtProblemType"].ToString()) + "'");
            if (Row.Table.Columns.Contains("Professional") && !string.IsNullOrEmpty(Row["Professional"].ToString()))
                sbWhere.Append(" and Professional = '" + SqlText(Row["Professional"].ToString()) + "'");
            if (Row.Table.Columns.Contains("TaskLevelId") && !string.IsNullOrEmpty(Row["TaskLevelId"].ToString()))
                sbWhere.Append(" and TaskLevelId = '" + SqlText(Row["TaskLevelId"].ToString()) + "'");
            if (Row.Table.Columns.Contains("TypeName") && !string.IsNullOrEmpty(Row["TypeName"].ToString()))
                sbWhere.Append(" and  Type= '" + SqlText(Row["TypeName"].ToString()) + "'");
            if (Row.Table.Columns.Contains("txtPointIds") && !string.IsNullOrEmpty(Row["txtPointIds"].ToString()))
                sbWhere.Append(" and  PointIds= '" + SqlText(Row["txtPointIds"].ToString()) + "'");
            if (Row.Table.Columns.Contains("txtAddPId") && !string.IsNullOrEmpty(Row["txtAddPId"].ToString()))
                sbWhere.Append(" and  AddPId= '" + SqlText(Row["txtAddPId"].ToString()) + "'");
            // Range bounds are inclusive on both ends (>= and <=), and each bound applies
            // independently when only one is given.
            if (Row.Table.Columns.Contains("AddTimeStart") && !string.IsNullOrEmpty(Row["AddTimeStart"].ToString()))
                sbWhere.Append(" and AddTime >= '" + SqlText(Row["AddTimeStart"].ToString()) + "'");
            if (Row.Table.Columns.Contains("AddTimeEnd") && !string.IsNullOrEmpty(Row["AddTimeEnd"].ToString()))
                sbWhere.Append(" and AddTime <= '" + SqlText(Row["AddTimeEnd"].ToString()) + "'");
            // IsAbarbeitung, IsOk, IsInTime and the ReducePoint bounds go through SqlNumber, so
            // numeric input is written bare and anything else as a quoted literal.
            if (Row.Table.Columns.Contains("IsAbarbeitung") && !string.IsNullOrEmpty(Row["IsAbarbeitung"].ToString()))
                sbWhere.Append(" and IsAbarbeitung = " + SqlNumber(Row["IsAbarbeitung"].ToString()));
            if (Row.Table.Columns.Contains("txtReducePId") && !string.IsNullOrEmpty(Row["txtReducePId"].ToString()))
                sbWhere.Append(" and  ReducePId= '" + SqlText(Row["txtReducePId"].ToString()) + "'");
            if (Row.Table.Columns.Contains("txtAbarPId") && !string.IsNullOrEmpty(Row["txtAbarPId"].ToString()))
                sbWhere.Append(" and  AbarPId= '" + SqlText(Row["txtAbarPId"].ToString()) + "'");
            if (Row.Table.Columns.Contains("RectificationPeriodStart") && !string.IsNullOrEmpty(Row["RectificationPeriodStart"].ToString()))
                sbWhere.Append(" and RectificationPeriod >= '" + SqlText(Row["RectificationPeriodStart"].ToString()) + "'");
            if (Row.Table.Columns.Contains("RectificationPeriodEnd") && !string.IsNullOrEmpty(Row["RectificationPeriodEnd"].ToString()))
                sbWhere.Append(" and RectificationPeriod <= '" + SqlText(Row["RectificationPeriodEnd"].ToString()) + "'");
            if (Row.Table.Columns.Contains("ReduceTimeStart") && !string.IsNullOrEmpty(Row["ReduceTimeStart"].ToString()))
                sbWhere.Append(" and ReduceTime >= '" + SqlText(Row["ReduceTimeStart"].ToString()) + "'");
            if (Row.Table.Columns.Contains("ReduceTimeEnd") && !string.IsNullOrEmpty(Row["ReduceTimeEnd"].ToString()))
                sbWhere.Append(" and ReduceTime <= '" + SqlText(Row["ReduceTimeEnd"].ToString()) + "'");
            if (Row.Table.Columns.Contains("SIsOk") && !string.IsNullOrEmpty(Row["SIsOk"].ToString()))
                sbWhere.Append(" and IsOk = " + SqlNumber(Row["SIsOk"].ToString()));
            if (Row.Table.Columns.Contains("SIsInTime") && !string.IsNullOrEmpty(Row["SIsInTime"].ToString()))
                sbWhere.Append(" and IsInTime = " + SqlNumber(Row["SIsInTime"].ToString()));
            if (Row.Table.Columns.Contains("CheckTimeStart") && !string.IsNullOrEmpty(Row["CheckTimeStart"].ToString()))
                sbWhere.Append(" and CheckTime >= '" + SqlText(Row["CheckTimeStart"].ToString()) + "'");
            if (Row.Table.Columns.Contains("CheckTimeEnd") && !string.IsNullOrEmpty(Row["CheckTimeEnd"].ToString()))
                sbWhere.Append(" and CheckTime <= '" + SqlText(Row["CheckTimeEnd"].ToString()) + "'");
            if (Row.Table.Columns.Contains("ReducePointStart") && !string.IsNullOrEmpty(Row["ReducePointStart"].ToString()))
                sbWhere.Append(" and ReducePoint >= " + SqlNumber(Row["ReducePointStart"].ToString()));
            if (Row.Table.Columns.Contains("ReducePointEnd") && !string.IsNullOrEmpty(Row["ReducePointEnd"].ToString()))
                sbWhere.Append(" and ReducePoint <= " + SqlNumber(Row["ReducePointEnd"].ToString()));
            if (Row.Table.Columns.Contains("ReducePointEnd") && !string.IsNullOrEmpty(Row["ReducePointEnd"].ToString()))
                sbWhere.Append(" and ReducePoint <= " + SqlNumber(Row["ReducePointEnd"].ToString()));
            // biaoshi only has to be present and non-empty; its value is ignored and the condition
            // fixes CheckResult to 整改.
            if (Row.Table.Columns.Contains("biaoshi") && !string.IsNullOrEmpty(Row["biaoshi"].ToString()))
                sbWhere.Append(" and CheckResult = '整改'");
            // A non-empty Id narrows the export to that record and skips the dashboard branch
            // below.
            if (Row.Table.Columns.Contains("Id") && !string.IsNullOrEmpty(Row["Id"].ToString()))
            {
                sbWhere.Append(" and Id = '" + SqlText(Row["Id"].ToString()) + "'");
                string tableNames = "View_Tb_Qm_TaskAbarbeitung_ListShow";
                // Only hege equal to hege after trimming switches to the _ByTaskDetail source; any
                // other value keeps the default one.
                if (Row.Table.Columns.Contains("hege") && !string.IsNullOrEmpty(Row["hege"].ToString())&& Row["hege"].ToString().Trim() == "hege")
                {
                    tableNames = "View_Tb_Qm_TaskAbarbeitung_ListShow_ByTaskDetail";
                }
                ds = BaseGetData.GetList(Bp.LoginSQLConnStr.ToString(), out Total, out Count, sbWhere.ToString(), skip, take, "AddTime", 0, tableNames, "Id");
            }
            else
            {
                //驾驶舱导出核查记录表
                if (Row.Table.Columns.Contains("hidDesktop") && !string.IsNullOrEmpty(Row["hidDesktop"].ToString()) && Row["hidDesktop"].ToString() == "true")
                {
                    // With a LoginUser, this limits records to ItemCode equal to Bp.LoginCommID,
                    // results of 整改, that user as AbarPId and IsOk null or 0. Without LoginUser,
                    // none of these are added.
                    if (Row.Table.Columns.Contains("LoginUser") && !string.IsNullOrEmpty(Row["LoginUser"].ToString()))
                        sbWhere.Append("  AND ItemCode='"+Bp.LoginCommID+"' AND CheckResult='整改' AND AbarPId = '" + SqlText(Row["LoginUser"].ToString().Trim()) + "' AND ISNULL(IsOk,'0')='0' ");
                    
                    // No condition built above names BeginDate, so the window is normally added;
                    // it is skipped only if a filter value itself contains that text. The window
                    // keeps records whose span covers all of today.
                    if (sbWhere.ToString().IndexOf("BeginDate") < 0)
                        sbWhere.Append(" AND  BeginDate <='" + DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00'  AND EndDate >='" + DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:59' ");
                }
                // Both branches pass the same paging and sort arguments; only the filter and the
                // source name differ.
                ds = BaseGetData.GetList(Bp.LoginSQLConnStr.ToString(), out Total, out Count, sbWhere.ToString(), skip, take, "AddTime", 0, "View_Tb_Qm_TaskAbarbeitung_ListShow", "Id");
            }
            // FieldSign names the column read from the result, FieldName is the header text and
            // FieldDateType selects the formatting in CreateExcel. The array order is the column
            // order in the file.
            structField[] Fields = new structField[] { 
                                                    new structField(){FieldDateType = "string", FieldName = "项目名称", FieldSign = "ItemName"}, 
                                                    new structField(){FieldDateType = "string", FieldName = "任务类别", FieldSign = "TaskTypeName"}, 
                                                    new structField(){FieldDateType = "string", FieldName = "任务级别", FieldSign = "TaskLevelName"}, 
                                                    new structField(){FieldDateType = "string", FieldName = "任务编号", FieldSign = "TaskNO"}, 
                                                    new structField(){FieldDateType = "string", FieldName = "标准代码", FieldSign = "Code"}, 
                                                    new structField(){FieldDateType = "string", FieldName = "所属专业", FieldSign = "ProfessionalName"}, 
                                                    new structField(){FieldDateType = "string", FieldName = "所属类别", FieldSign = "TypeName"}, 
                                                    new structField(){FieldDateType = "string", FieldName = "核查点位", FieldSign = "PointIdsName"}, 
                                                    new structField(){FieldDateType = "string", FieldName = "核查人", FieldSign = "AddPIdName"}, 
                                                    new structField(){FieldDateType = "datetime", FieldName = "核查时间", FieldSign = "AddTime"}, 
                                                    new structField(){FieldDateType = "string", FieldName = "核查结论", FieldSign = "CheckResult"}, 
                                                    new structField(){FieldDateType = "string", FieldName = "问题类型", FieldSign = "ProblemTypeName"}, 
                                                    new structField(){FieldDateType = "string", FieldName = "整改人", FieldSign = "AbarPIdName"}, 
                                                    new structField(){FieldDateType = "string", FieldName = "整改期限", FieldSign = "RectificationPeriod"}, 
                                                    new structField(){FieldDateType = "string", FieldName = "扣罚分数", FieldSign = "ReducePoint"}, 
                                                    new structField(){FieldDateType = "string", FieldName = "被扣罚人", FieldSign = "ReducePIdName"}, 
                                                    new structField(){FieldDateType = "datetime", FieldName = "整改时间", FieldSign = "ReduceTime"}, 
                                                    new structField(){FieldDateType = "string", FieldName = "整改是否及时", FieldSign = "IsInTime"}, 
                                                    new structField(){FieldDateType = "datetime", FieldName = "验收时间", FieldSign = "ReduceCheckTime"}, 
                                                    new structField(){FieldDateType = "string", FieldName = "整改是否合格", FieldSign = "IsOk"}, 
                                                    new structField(){FieldDateType = "string", FieldName = "整改状态", FieldSign = "CheckStatus"}};
            // Every FieldSign must exist in ds.Tables[0], or the DataRow indexer in CreateExcel
            // throws.
            CreateExcel(ds.Tables[0], "核查记录列表.xls", Fields);
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubling quotes keeps the value inside its SQL string literal, e.g. it's becomes
            // it''s.
            return value.Replace("'", "''");
        }

        /// <summary>
        /// 数值条件：是数字则原样输出，否则按字符串转义
        /// </summary>
        private static string SqlNumber(string value)
        {
            decimal number;
            // Parses with the invariant culture and allows surrounding spaces and a sign: ' 3.50'
            // is written as 3.50 and '-2' as -2, while 'abc' becomes 'abc' in quotes.
            if (decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out number))
                return number.ToString(CultureInfo.InvariantCulture);
            return "'" + SqlText(value) + "'";
        }

        /// <summary>
        /// 将数据导出到Excel
        /// </summary>
        /// <param name="dt">数据集</param>
        /// <param name="FileName">文件名称（包含.xls格式）</param>
        /// <param name="Fields">数据列数组</param>
        public void CreateExcel(DataTable dt, string FileName, structField[] Fields)
        {
            HttpResponse response = this.Page.Response;
            // Clears anything already buffered so the output starts with the header line.
            response.Clear();
            // All text written below is encoded as GB2312, matching the charset declared to the
            // client.
            response.Charset = "GB2312";
            response.ContentEncoding = System.Text.Encoding.GetEncoding("GB2312");
            // FileName is placed in the header as given, without URL encoding.
            response.AppendHeader("Content-Disposition", "attachment;filename=" + FileName);
            response.ContentType = "application/ms-excel";
            System.Text.StringBuilder sb = new System.Text.StringBuilder("");
            int i = 0;
            string str = "\t";
            for (i = 0; i < Fields.Length; i++)
            {
                // The last field ends the line with CRLF instead of a tab: 21 fields give 20 tabs
                // and one line break per line.
                if (i == Fields.Length - 1) str = "\r\n";
                else str = "\t";
                sb.Append(Fields[i].FieldName + str);
            }
            response.Write(sb.ToString());

            // With a null table, only the header line is sent.
            if (dt != null)
            {


                foreach (DataRow dr in dt.Rows)
                {
                    sb = new System.Text.StringBuilder("");
                    for (i = 0; i < Fields.Length; i++)
                    {
                        if (i == Fields.Length - 1) str = "\r\n";
                        else str = "\t";
                        // An empty FieldSign writes the fixed FieldValue instead of reading a
                        // column.
                        if (Fields[i].FieldSign != "")
                        {
                            string valueStr = dr[Fields[i].FieldSign].ToString();
                            // DBNull converts to an empty string, so null columns give an empty
                            // cell.
                            if (valueStr != "")
                            {
                                if (Fields[i].FieldDateType.ToLower() == "datetime")
                                {
                                    // Only the date part is kept. Convert.ToDateTime parses the
                                    // text with the server's current culture, and text it cannot
                                    // parse throws.
                                    sb.Append(Convert.ToDateTime(valueStr).ToString("yyyy-MM-dd") + str);
                                }
                                else
                                {
                                    // Text values are written with a leading apostrophe, e.g.
                                    // 00123 is emitted as '00123; other types are written
                                    // unchanged.
                                    if (Fields[i].FieldDateType.ToLower() == "string")
                                        sb.Append("'" + valueStr + str);
                                    else
                                        sb.Append(valueStr + str);
                                }
                            }
                            else
                            {
                                sb.Append(""+str);
                            }
                        }
                        else
                        {
                            sb.Append(Fields[i].FieldValue + str);
                        }
                    }
                    // Each line is written as soon as it is built, so the whole file is never held
                    // in one buffer.
                    response.Write(sb.ToString());
                }
            }
            response.Flush();
            // Ends the request after the flush so no page markup follows the data.
            response.End();
        }
    }
}
