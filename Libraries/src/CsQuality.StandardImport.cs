/*
 * Serves the quality-check screens: it runs filtered, paged queries over the rectification and
 * standard views and returns them as EasyUI grid JSON, previews one sheet of an uploaded Excel
 * workbook, and imports standard rows from such a sheet. Each query method turns the optional
 * fields of the request DataRow into a fragment of AND clauses, passing text through
 * EscapeSqlValue and numeric inputs through SafeSqlNumber, and hands it to BaseGetData.GetList
 * with the page and rows values. The two import methods read the whole sheet through an OLE DB
 * connection from BuildExcelConnectionString. They check every standard code before the first
 * insert, then fill the shared M_Standard object row by row and add it through B_Standard inside
 * one TransactionScope. The scope is completed only after the last row, so any earlier exit leaves
 * it uncompleted and the ambient transaction rolls back.
 */
using ELBELIA.BLL;
using ELBELIA.BLL.Qm;
using ELBELIA.Model.Qm;
using ELBELIA.DBUtility;
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Data.OleDb;
using System.Transactions;

namespace Libraries
{
    public partial class CsQuality : PubInfo
    {
        /// <summary>
        /// 获取合规整改列表 
        /// </summary>
        public string GetHczgysList(DataRow Row)
        {
            // Returns the page of rectification records whose check result is 整改 that match every
            // filter present in Row, as EasyUI grid JSON. A filter applies only when its column
            // exists in Row's table and its value is non-empty. Values are not trimmed here, so a
            // single space still filters. Absent columns are skipped, so callers may send any
            // subset of filters.
            int pageCount, recordCount;
            System.Text.StringBuilder sbWhere = new System.Text.StringBuilder();
            // Every clause, this one included, begins with AND. ISNULL treats a NULL IsDelete as
            // 0, so only rows never flagged as deleted are listed.
            sbWhere.Append(" AND ISNULL(IsDelete,0)=0 ");
            if (Row.Table.Columns.Contains("txtItemName") && !string.IsNullOrEmpty(Row["txtItemName"].ToString()))
            {
                // Item name is a substring match; the other text filters are exact. EscapeSqlValue
                // doubles single quotes, so it's is written as it''s inside the literal. % and _
                // typed by the user are passed through and still act as LIKE wildcards.
                sbWhere.Append(" And ItemName like '%" + EscapeSqlValue(Row["txtItemName"].ToString()) + "%'");
            }
            if (Row.Table.Columns.Contains("TaskType") && !string.IsNullOrEmpty(Row["TaskType"].ToString()))
            {
                sbWhere.Append(" and TaskType = '" + EscapeSqlValue(Row["TaskType"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("TaskNO") && !string.IsNullOrEmpty(Row["TaskNO"].ToString()))
            {
                sbWhere.Append(" and TaskNO = '" + EscapeSqlValue(Row["TaskNO"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("Code") && !string.IsNullOrEmpty(Row["Code"].ToString()))
            {
                sbWhere.Append(" and Code = '" + EscapeSqlValue(Row["Code"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("txtProblemType") && !string.IsNullOrEmpty(Row["txtProblemType"].ToString()))
            {
                sbWhere.Append(" and ProblemType = '" + EscapeSqlValue(Row["txtProblemType"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("Professional") && !string.IsNullOrEmpty(Row["Professional"].ToString()))
            {
                sbWhere.Append(" and Professional = '" + EscapeSqlValue(Row["Professional"].ToString()) + "'");
            }

            if (Row.Table.Columns.Contains("TaskLevelId") && !string.IsNullOrEmpty(Row["TaskLevelId"].ToString()))
            {
                sbWhere.Append(" and TaskLevelId = '" + EscapeSqlValue(Row["TaskLevelId"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("TypeName") && !string.IsNullOrEmpty(Row["TypeName"].ToString()))
            {
                // Input keys and column names differ: TypeName filters the Type column, SIsOk and
                // SIsInTime filter IsOk and IsInTime, and each txt-prefixed key filters the column
                // without the prefix.
                sbWhere.Append(" and  Type= '" + EscapeSqlValue(Row["TypeName"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("txtPointIds") && !string.IsNullOrEmpty(Row["txtPointIds"].ToString()))
            {
                sbWhere.Append(" and  PointIds= '" + EscapeSqlValue(Row["txtPointIds"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("txtAddPId") && !string.IsNullOrEmpty(Row["txtAddPId"].ToString()))
            {
                sbWhere.Append(" and  AddPId= '" + EscapeSqlValue(Row["txtAddPId"].ToString()) + "'");
            }
            // Each Start/End pair is an inclusive range, and either bound may be sent alone for an
            // open-ended range. Dates are sent as quoted text and the database converts them, so
            // an end bound given as a date without a time means midnight of that day and excludes
            // records later that day.
            if (Row.Table.Columns.Contains("AddTimeStart") && !string.IsNullOrEmpty(Row["AddTimeStart"].ToString()))
            {
                sbWhere.Append(" and AddTime >= '" + EscapeSqlValue(Row["AddTimeStart"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("AddTimeEnd") && !string.IsNullOrEmpty(Row["AddTimeEnd"].ToString()))
            {
                sbWhere.Append(" and AddTime <= '" + EscapeSqlValue(Row["AddTimeEnd"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("IsAbarbeitung") && !string.IsNullOrEmpty(Row["IsAbarbeitung"].ToString()))
            {
                // Flag and score filters go through SafeSqlNumber and are written unquoted. A
                // non-numeric value such as abc becomes NULL, and = NULL matches no row under
                // standard null comparison, so bad input yields an empty grid instead of a SQL
                // error.
                sbWhere.Append(" and IsAbarbeitung = " + SafeSqlNumber(Row["IsAbarbeitung"].ToString()));
            }
            if (Row.Table.Columns.Contains("txtReducePId") && !string.IsNullOrEmpty(Row["txtReducePId"].ToString()))
            {
                sbWhere.Append(" and  ReducePId= '" + EscapeSqlValue(Row["txtReducePId"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("txtAbarPId") && !string.IsNullOrEmpty(Row["txtAbarPId"].ToString()))
            {
                sbWhere.Append(" and  AbarPId= '" + EscapeSqlValue(Row["txtAbarPId"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("RectificationPeriodStart") && !string.IsNullOrEmpty(Row["RectificationPeriodStart"].ToString()))
            {
                sbWhere.Append(" and RectificationPeriod >= '" + EscapeSqlValue(Row["RectificationPeriodStart"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("RectificationPeriodEnd") && !string.IsNullOrEmpty(Row["RectificationPeriodEnd"].ToString()))
            {
                sbWhere.Append(" and RectificationPeriod <= '" + EscapeSqlValue(Row["RectificationPeriodEnd"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("ReduceTimeStart") && !string.IsNullOrEmpty(Row["ReduceTimeStart"].ToString()))
            {
                sbWhere.Append(" and ReduceTime >= '" + EscapeSqlValue(Row["ReduceTimeStart"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("ReduceTimeEnd") && !string.IsNullOrEmpty(Row["ReduceTimeEnd"].ToString()))
            {
                sbWhere.Append(" and ReduceTime <= '" + EscapeSqlValue(Row["ReduceTimeEnd"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("SIsOk") && !string.IsNullOrEmpty(Row["SIsOk"].ToString()))
            {
                sbWhere.Append(" and IsOk = " + SafeSqlNumber(Row["SIsOk"].ToString()));
            }
            if (Row.Table.Columns.Contains("SIsInTime") && !string.IsNullOrEmpty(Row["SIsInTime"].ToString()))
            {
                sbWhere.Append(" and IsInTime = " + SafeSqlNumber(Row["SIsInTime"].ToString()));
            }
            if (Row.Table.Columns.Contains("CheckTimeStart") && !string.IsNullOrEmpty(Row["CheckTimeStart"].ToString()))
            {
                sbWhere.Append(" and CheckTime >= '" + EscapeSqlValue(Row["CheckTimeStart"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("CheckTimeEnd") && !string.IsNullOrEmpty(Row["CheckTimeEnd"].ToString()))
            {
                sbWhere.Append(" and CheckTime <= '" + EscapeSqlValue(Row["CheckTimeEnd"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("ReducePointStart") && !string.IsNullOrEmpty(Row["ReducePointStart"].ToString()))
            {
                // With ReducePointStart 5 and ReducePointEnd 10, the fragment gains " and
                // ReducePoint >= 5 and ReducePoint <= 10".
                sbWhere.Append(" and ReducePoint >= " + SafeSqlNumber(Row["ReducePointStart"].ToString()));
            }
            if (Row.Table.Columns.Contains("ReducePointEnd") && !string.IsNullOrEmpty(Row["ReducePointEnd"].ToString()))
            {
                sbWhere.Append(" and ReducePoint <= " + SafeSqlNumber(Row["ReducePointEnd"].ToString()));
            }
            // This condition is added unconditionally, so only records whose CheckResult is 整改 are
            // listed, whatever the caller sends.
            sbWhere.Append(" and CheckResult = '整改'");
            // Convert.ToInt32 throws if page or rows is missing, DBNull or non-numeric, so both
            // are required even though every filter is optional. Rows are ordered by Id.
            System.Data.DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr.ToString(), out pageCount, out recordCount, sbWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"]), "Id", 0, "View_Tb_Qm_TaskAbarbeitung_YS_ListShow", "Id");
            string result = JSONHelper.ToEasyUiGrid(ds);
            return result;
        }

        /// <summary>
        /// 查询合规检查表，返回合规检查表列表
        /// </summary>
        public string GetHcbzList(DataRow Row)
        {
            // Lists compliance check standards for a grid. Unlike GetHczgysList, each value is
            // trimmed before it is tested and used, so whitespace-only inputs are ignored and
            // padded codes still match.
            int pageCount, recordCount;
            System.Text.StringBuilder sbWhere = new System.Text.StringBuilder();
            sbWhere.Append(" AND ISNULL(IsDelete,0)=0 ");
            if (Row.Table.Columns.Contains("txtCode") && Row["txtCode"].ToString().Trim() != "")
            {
                // Code is a substring match; the remaining text filters are exact matches.
                sbWhere.Append(" AND Code like '%" + EscapeSqlValue(Row["txtCode"].ToString().Trim()) + "%' ");
            }
            if (Row.Table.Columns.Contains("SuitableItemTypeId") && Row["SuitableItemTypeId"].ToString().Trim() != "")
            {
                sbWhere.Append(" AND SuitableItemTypeId ='" + EscapeSqlValue(Row["SuitableItemTypeId"].ToString().Trim()) + "' ");
            }
            if (Row.Table.Columns.Contains("Professional") && Row["Professional"].ToString().Trim() != "")
            {
                sbWhere.Append(" AND Professional ='" + EscapeSqlValue(Row["Professional"].ToString().Trim()) + "' ");
            }
            if (Row.Table.Columns.Contains("txtType") && Row["txtType"].ToString().Trim() != "")
            {
                sbWhere.Append(" AND Type ='" + EscapeSqlValue(Row["txtType"].ToString().Trim()) + "' ");
            }
            if (Row.Table.Columns.Contains("IsUse") && Row["IsUse"].ToString().Trim() != "")
            {
                // IsUse, IsCoerce and CountStandardDetail are compared as numbers: an input of 1
                // gives " AND IsUse =1", and a non-number becomes NULL, which excludes every row.
                sbWhere.Append(" AND IsUse =" + SafeSqlNumber(Row["IsUse"].ToString().Trim()));
            }
            if (Row.Table.Columns.Contains("IsCoerce") && Row["IsCoerce"].ToString().Trim() != "")
            {
                sbWhere.Append(" AND IsCoerce =" + SafeSqlNumber(Row["IsCoerce"].ToString().Trim()));
            }
            if (Row.Table.Columns.Contains("CountStandardDetail") && Row["CountStandardDetail"].ToString().Trim() != "")
            {
                sbWhere.Append(" AND CountStandardDetail =" + SafeSqlNumber(Row["CountStandardDetail"].ToString().Trim()));
            }
            if (Row.Table.Columns.Contains("StartRectifyHours") && Row["StartRectifyHours"].ToString().Trim() != "")
            {
                // StartRectifyHours and EndRectifyHours bound the same RectifyHours column
                // inclusively. For example, 24 and 48 keep standards whose hours lie from 24 to
                // 48.
                sbWhere.Append(" AND RectifyHours >=" + SafeSqlNumber(Row["StartRectifyHours"].ToString().Trim()));
            }
            if (Row.Table.Columns.Contains("EndRectifyHours") && Row["EndRectifyHours"].ToString().Trim() != "")
            {
                sbWhere.Append(" AND RectifyHours <=" + SafeSqlNumber(Row["EndRectifyHours"].ToString().Trim()));
            }




            // Ordered by the Sort column. As in GetHczgysList, page and rows must be present and
            // numeric.
            System.Data.DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr.ToString(), out pageCount, out recordCount, sbWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"]), "Sort", 0, "View_Tb_Qm_Standard", "Id");
            string result = JSONHelper.ToEasyUiGrid(ds);
            return result;
        }
        /// <summary>
        /// 根据项目编号查询合规标准明细表
        /// </summary>
        public string GetHcbzInfoList(DataRow Row)
        {
            // Returns the enabled detail rows of one project, with CommId matched against
            // ProjectCode. Without a non-blank CommId nothing is queried, and the result is an
            // empty string rather than grid JSON, so callers must handle both forms.
            int pageCount, recordCount;
            string result = "";
            System.Text.StringBuilder sbWhere = new System.Text.StringBuilder();
            sbWhere.Append(" AND ISNULL(IsDelete,0)=0 ");
            if (Row.Table.Columns.Contains("CommId") && Row["CommId"].ToString().Trim() != "")
            {
                sbWhere.Append(" AND ProjectCode='" + EscapeSqlValue(Row["CommId"].ToString().Trim()) + "' AND IsUse=1   ");
                // Paged by page and rows and ordered by Point; only the first table of the
                // returned DataSet is used.
                System.Data.DataTable dt = BaseGetData.GetList(Bp.LoginSQLConnStr.ToString(), out pageCount, out recordCount, sbWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"]), "Point", 0, "View_Tb_Qm_Standard_InfoList_Filter", "StandardId").Tables[0];

                // DataView.ToTable(true, ...) keeps one row per distinct combination of the
                // columns that GetColumnsByDataTable returns. This runs after paging, so when the
                // view repeats rows a page can hold fewer rows than requested.
                System.Data.DataView dv = new System.Data.DataView(dt);
                dt = dv.ToTable(true, GetColumnsByDataTable(dt));

                result = JSONHelper.DataTableToEasyUiJson(dt);
            }


            return result;
        }

        /// <summary>
        /// 绑定合规计划Excel模版数据
        /// </summary>
        public string BindImportHcbzTemplate(DataRow Row)
        {
            // Reads one worksheet of an uploaded workbook so the import page can preview it before
            // saving.
            string json = "";
            System.Data.DataTable dt;
            string strSql; string strCon;
            OleDbConnection myConn;
            OleDbDataAdapter myCommand;
            string sPath;
            // With no file path the method returns the JSON of an empty DataTable, so the grid
            // still receives well-formed data instead of an error.
            if (string.IsNullOrEmpty(Row["FilePath"].ToString()))
            {
                System.Data.DataTable tdt = new System.Data.DataTable();
                json = JSONHelper.DataTableToEasyUiJson(tdt);
                return json;
            }
            else
            {
                dt = new System.Data.DataTable();
                // TableName is the sheet name and is wrapped in square brackets, as the ACE
                // provider needs for sheet names such as Sheet1$ that contain $.
                sPath = AppGlobal.ChkStr(Row["TableName"].ToString());
                strSql = "SELECT * FROM [" + sPath + "]";
                // The path is trimmed before it is used; the sheet name is not.
                sPath = AppGlobal.ChkStr(Row["FilePath"].ToString().Trim());
                strCon = BuildExcelConnectionString(sPath);
                myConn = new OleDbConnection(strCon);
                myCommand = new OleDbDataAdapter(strSql, myConn);
                // Fill opens the closed connection itself and closes it again afterwards. Because
                // of HDR=YES, the column names come from the sheet's header row.
                myCommand.Fill(dt);
                json = JSONHelper.DataTableToEasyUiJson(dt);
                return json;
            }

        }

        /// <summary>
        /// 保存合规计划Excel导入到数据库
        /// </summary>
        public string SaveHCBZImport(DataRow Row)
        {
            // Imports compliance standards from a sheet with exactly ten columns. It returns the
            // string true on success, or a message naming the first problem found. The sheet is
            // read outside the transaction, while validation and inserts run inside it.
            string json = "true";
            System.DateTime prodate = System.DateTime.Now;
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {

                // Errors while opening or reading the workbook, such as a wrong path or sheet
                // name, are caught and returned with a prefix before any transaction exists.
                string strSql = "SELECT * FROM [" + AppGlobal.ChkStr(Row["TableName"].ToString()) + "]";
                string strCon = BuildExcelConnectionString(Row["FilePath"].ToString());
                OleDbConnection myConn = new OleDbConnection(strCon);
                OleDbDataAdapter myCommand = new OleDbDataAdapter(strSql, myConn);
                myCommand.Fill(dt);
            }
            catch (Exception ex)
            {
                json = "绑定上传的Excel错误." + ex.Message.ToString();
                return json;
            }
            using (TransactionScope ts = new TransactionScope())
            {
                try
                {
                    // Only the number of columns is checked here; each named column is looked up
                    // row by row below. Returning at this point leaves the scope uncompleted,
                    // which is harmless because nothing has been added yet.
                    if (dt.Columns.Count != 10)
                    {
                        return "上传模版的列数不对，请确定后重新导入。";
                    }
                    //验证标准代码是否存在相同项
                    string strCode = "";
                    // First pass, before any insert: every row must have a 标准代码, and no code may
                    // repeat within the file. HashSet.Add returns false for a value already seen,
                    // so with codes A, B, A the third row stops the import and the message names
                    // A. The default comparer is ordinal and case-sensitive, so a and A count as
                    // different codes here.
                    HashSet<string> codeSet = new HashSet<string>();
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (dt.Columns.Contains("标准代码") && !string.IsNullOrEmpty(dt.Rows[i]["标准代码"].ToString()))
                        {
                            // In this pass M_Standard.Code is only a scratch value; the second
                            // loop sets it again for each row.
                            M_Standard.Code = dt.Rows[i]["标准代码"].ToString();
                            if (!codeSet.Add(M_Standard.Code))
                            {
                                return "标准代码不能重复请检查重复！重复项" + M_Standard.Code;
                            }
                            // Builds the list for IN: codes A and B give 'A','B', (with a trailing
                            // comma), and the last comma is cut off below.
                            strCode += "'" + EscapeSqlValue(M_Standard.Code) + "',";
                        }
                        else
                        {
                            return "标准代码不能为空！";
                        }

                    }
                    // strCode is empty only when the sheet has no data rows, because every row
                    // either adds a code or returns. In that case the database check and the
                    // insert loop are skipped, and the call completes and returns true with
                    // nothing added.
                    if (strCode != "")
                    {
                        strCode = strCode.Substring(0, strCode.Length - 1);
                        // Any non-deleted standard that already uses one of these codes blocks the
                        // whole import. The message lists every clashing code, each followed by a
                        // comma.
                        System.Data.DataTable dtcode = B_Standard.GetList(" ISNULL(IsDelete,0)=0 AND Code in(" + strCode + ") ").Tables[0];
                        if (dtcode.Rows.Count > 0)
                        {
                            strCode = "";
                            for (int i = 0; i < dtcode.Rows.Count; i++)
                            {
                                strCode += dtcode.Rows[i]["Code"]?.ToString() + ",";
                            }
                            return "标准代码不能重复请检查重复！重复项" + strCode;
                        }
                    }
                    System.Data.DataTable tep = new System.Data.DataTable();
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // M_Standard is one object reused for every row, so its optional fields
                        // are reset to null here. Otherwise a blank 序号, 核查标准, 核查方法 or 类别描述 would
                        // inherit the previous row's value. Point, Code, Professional, Type,
                        // IsCoerce and IsUse are always set below, or the method returns first.
                        M_Standard.Sort = null;
                        M_Standard.CheckStandard = null;
                        M_Standard.CheckWay = null;
                        M_Standard.TypeDescription = null;
                        if (dt.Columns.Contains("序号") && !string.IsNullOrEmpty(dt.Rows[i]["序号"].ToString()))
                        {
                            int result = 0;
                            // A 序号 that is not an integer, such as 3.5, is ignored and Sort stays
                            // null; the import does not fail.
                            if (int.TryParse(dt.Rows[i]["序号"].ToString(), out result))
                            {
                                M_Standard.Sort = result;
                            }
                        }


                        if (dt.Columns.Contains("核查标准") && !string.IsNullOrEmpty(dt.Rows[i]["核查标准"].ToString()))
                        {
                            M_Standard.CheckStandard = dt.Rows[i]["核查标准"].ToString();
                        }
                        if (dt.Columns.Contains("核查方法") && !string.IsNullOrEmpty(dt.Rows[i]["核查方法"].ToString()))
                        {
                            M_Standard.CheckWay = dt.Rows[i]["核查方法"].ToString();
                        }
                        // 所占分值 is required and must parse as an int: 10 is accepted, while 10.5 or
                        // a blank cell ends the import with a message.
                        if (dt.Columns.Contains("所占分值") && !string.IsNullOrEmpty(dt.Rows[i]["所占分值"].ToString()))
                        {
                            int result = 0;
                            if (int.TryParse(dt.Rows[i]["所占分值"].ToString(), out result))
                            {
                                M_Standard.Point = result;
                            }
                            else
                            {
                                return "所占分值必须是int类型！";
                            }
                        }
                        else
                        {
                            return "所占分值不能为空！";
                        }
                        if (dt.Columns.Contains("标准代码") && !string.IsNullOrEmpty(dt.Rows[i]["标准代码"].ToString()))
                        {
                            M_Standard.Code = dt.Rows[i]["标准代码"].ToString();
                        }
                        else
                        {
                            return "标准代码不能为空！";
                        }
                        if (dt.Columns.Contains("所属专业") && !string.IsNullOrEmpty(dt.Rows[i]["所属专业"].ToString()))
                        {
                            // Professional stores the Id of the dictionary entry whose DType is
                            // 所属专业 and whose Name equals the trimmed cell. When several entries
                            // match, the first returned row is used; when none match, the import
                            // ends.
                            tep = B_Dictionary.GetList("DType='所属专业' AND Name='" + EscapeSqlValue(dt.Rows[i]["所属专业"].ToString().Trim()) + "' ").Tables[0];
                            if (tep.Rows.Count > 0)
                            {
                                M_Standard.Professional = tep.Rows[0]["Id"].ToString();
                            }
                            else
                            {
                                return "所属专业输入的值不符合规范！";
                            }
                        }
                        else
                        {
                            return "所属专业不能为空！";
                        }
                        if (dt.Columns.Contains("所属类别") && !string.IsNullOrEmpty(dt.Rows[i]["所属类别"].ToString()))
                        {
                            // The same lookup with DType 所属类别 supplies the Type Id.
                            tep = B_Dictionary.GetList("DType='所属类别' AND Name='" + EscapeSqlValue(dt.Rows[i]["所属类别"].ToString().Trim()) + "' ").Tables[0];
                            if (tep.Rows.Count > 0)
                            {
                                M_Standard.Type = tep.Rows[0]["Id"].ToString();
                            }
                            else
                            {
                                return "所属类别输入的值不符合规范！";
                            }
                        }
                        else
                        {
                            return "所属类别不能为空！";
                        }
                        if (dt.Columns.Contains("类别描述") && !string.IsNullOrEmpty(dt.Rows[i]["类别描述"].ToString()))
                        {
                            M_Standard.TypeDescription = dt.Rows[i]["类别描述"].ToString().Trim();
                        }

                        if (dt.Columns.Contains("是否强制记录") && !string.IsNullOrEmpty(dt.Rows[i]["是否强制记录"].ToString()))
                        {
                            // Only 是, after trimming, sets the flag to 1. Any other non-empty
                            // text, such as 否 or yes, gives 0, and only a blank cell is rejected.
                            if (dt.Rows[i]["是否强制记录"].ToString().Trim() == "是")
                            {
                                M_Standard.IsCoerce = 1;

                            }
                            else M_Standard.IsCoerce = 0;
                        }
                        else
                        {
                            return "是否强制记录不能为空！";
                        }
                        if (dt.Columns.Contains("是否启用") && !string.IsNullOrEmpty(dt.Rows[i]["是否启用"].ToString()))
                        {
                            // 是否启用 follows the same rule: 是 gives 1 and any other non-empty text
                            // gives 0.
                            if (dt.Rows[i]["是否启用"].ToString().Trim() == "是")
                            {
                                M_Standard.IsUse = 1;

                            }
                            else M_Standard.IsUse = 0;
                        }
                        else
                        {
                            return "是否启用不能为空！";
                        }
                        // A new GUID per row gives each inserted standard its own key, even though
                        // the same M_Standard object is passed to Add every time.
                        M_Standard.Id = Guid.NewGuid().ToString();
                        B_Standard.Add(M_Standard);
                    }
                    // Reached only after every row has been added. Marking the scope complete lets
                    // the end of the using block commit instead of rolling back.
                    ts.Complete();
                }
                catch (Exception ex)
                {
                    // An exception from a lookup or from Add is returned as its bare message, and
                    // the scope is left uncompleted.
                    ts.Dispose();
                    json = ex.Message.ToString();
                    return json;
                }
            }
            return json;
        }


        /// <summary>
        /// 绑定合规计划设置上传Excel
        /// </summary>
        private string BindImportHcbzszTemplate(DataRow Row)
        {
            // Previews a sheet for the standard-settings import. Unlike BindImportHcbzTemplate, an
            // empty FilePath returns an empty string rather than the JSON of an empty grid.
            string json = "";
            if (string.IsNullOrEmpty(Row["FilePath"].ToString())) return json;

            else
            {
                System.Data.DataTable dt = new System.Data.DataTable();
                string sPath = AppGlobal.ChkStr(Row["TableName"].ToString());
                string strSql = "SELECT * FROM [" + sPath + "]";
                string strCon;
                OleDbConnection myConn;
                OleDbDataAdapter myCommand;
                sPath = AppGlobal.ChkStr(Row["FilePath"].ToString().Trim());
                strCon = BuildExcelConnectionString(sPath);
                myConn = new OleDbConnection(strCon);
                myCommand = new OleDbDataAdapter(strSql, myConn);
                myCommand.Fill(dt);
                json = JSONHelper.DataTableToEasyUiJson(dt);
                return json;
            }

        }

        /// <summary>
        /// 合规检查标准保存上传Excel数据
        /// </summary>
        public string SaveHcbzszImport(DataRow Row)
        {
            // Imports standards from a seven-column sheet. Here every validation failure is
            // thrown, and the catch at the end turns the exception message into the return value,
            // so validation errors and database errors leave through one path and the scope is
            // never completed. Success returns the string true.
            string json = "true";
            System.DateTime prodate = System.DateTime.Now;
            System.Data.DataTable dt = new System.Data.DataTable();
            try
            {

                // Read errors are caught and returned with a prefix, as in SaveHCBZImport, before
                // the transaction starts.
                string strSql = "SELECT * FROM [" + AppGlobal.ChkStr(Row["TableName"].ToString()) + "]";
                string strCon = BuildExcelConnectionString(Row["FilePath"].ToString());
                OleDbConnection myConn = new OleDbConnection(strCon);
                OleDbDataAdapter myCommand = new OleDbDataAdapter(strSql, myConn);
                myCommand.Fill(dt);
            }
            catch (Exception ex)
            {
                json = "绑定上传的Excel错误." + ex.Message.ToString();
                return json;
            }
            using (TransactionScope ts = new TransactionScope())
            {
                try
                {
                    // Throwing instead of returning sends this message through the catch at the
                    // end of the scope.
                    if (dt.Columns.Count != 7)
                    {
                        throw new Exception("上传模版的列数不对，请确定后重新导入。");
                    }
                    int result = 0;
                    System.Data.DataTable tep = new System.Data.DataTable();
                    //验证标准代码是否存在相同项
                    string strCode = "";
                    HashSet<string> codeSet = new HashSet<string>();
                    // Uses the same two-stage code check as SaveHCBZImport: duplicates within the
                    // sheet first, then codes already stored among non-deleted standards, all
                    // before the first Add.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (dt.Columns.Contains("标准代码") && !string.IsNullOrEmpty(dt.Rows[i]["标准代码"].ToString()))
                        {
                            M_Standard.Code = dt.Rows[i]["标准代码"].ToString();
                            if (!codeSet.Add(M_Standard.Code))
                            {
                                throw new Exception("标准代码不能重复请检查重复！重复项" + M_Standard.Code);
                            }
                            strCode += "'" + EscapeSqlValue(M_Standard.Code) + "',";
                        }
                        else
                        {
                            throw new Exception("标准代码不能为空！");
                        }

                    }
                    if (strCode != "")
                    {
                        strCode = strCode.Substring(0, strCode.Length - 1);
                        System.Data.DataTable dtcode = B_Standard.GetList(" ISNULL(IsDelete,0)=0 AND Code in(" + strCode + ") ").Tables[0];
                        if (dtcode.Rows.Count > 0)
                        {
                            strCode = "";
                            for (int i = 0; i < dtcode.Rows.Count; i++)
                            {
                                strCode += dtcode.Rows[i]["Code"]?.ToString() + ",";
                            }
                            throw new Exception("标准代码不能重复请检查重复！重复项" + strCode);
                        }
                    }

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // The Id is assigned at the start of each row, so every row gets a new
                        // GUID. Only Sort is reset, because each other field this loop assigns is
                        // either set or the import is aborted.
                        M_Standard.Id = Guid.NewGuid().ToString();
                        M_Standard.Sort = null;
                        if (dt.Columns.Contains("序号") && !string.IsNullOrEmpty(dt.Rows[i]["序号"].ToString()))
                        {
                            // TryParse guards Convert.ToInt32, so a non-integer 序号 leaves Sort
                            // null instead of throwing.
                            if (int.TryParse(dt.Rows[i]["序号"].ToString(), out result))
                                M_Standard.Sort = Convert.ToInt32(dt.Rows[i]["序号"]);
                        }

                        if (dt.Columns.Contains("标准代码") && !string.IsNullOrEmpty(dt.Rows[i]["标准代码"].ToString()))
                        {
                            M_Standard.Code = dt.Rows[i]["标准代码"].ToString();
                        }
                        else
                        {
                            throw new Exception("标准代码不能为空！");
                        }

                        if (dt.Columns.Contains("适用项目类型") && !string.IsNullOrEmpty(dt.Rows[i]["适用项目类型"].ToString()))
                        {
                            // In this method, dictionary lookups through Bll_Dictionary filter on
                            // Name only, so the first entry with that name is used whatever its
                            // type. A name with no match aborts the import.
                            tep = Bll_Dictionary.GetList("Name='" + EscapeSqlValue(dt.Rows[i]["适用项目类型"].ToString().Trim()) + "'").Tables[0];
                            if (tep.Rows.Count > 0)
                            {
                                M_Standard.SuitableItemTypeId = tep.Rows[0]["Id"].ToString();
                            }
                            else
                            {
                                throw new Exception("适用项目类型错误，请检查后导入。！");
                            }
                        }
                        else
                        {
                            throw new Exception("适用项目类型不能为空！");
                        }
                        if (dt.Columns.Contains("所属专业") && !string.IsNullOrEmpty(dt.Rows[i]["所属专业"].ToString()))
                        {
                            tep = Bll_Dictionary.GetList("Name='" + EscapeSqlValue(dt.Rows[i]["所属专业"].ToString().Trim()) + "'").Tables[0];
                            if (tep.Rows.Count > 0)
                            {
                                M_Standard.Professional = tep.Rows[0]["Id"].ToString();
                            }
                            else
                            {
                                throw new Exception("所属专业错误，请检查后导入。！");
                            }
                        }
                        else
                        {
                            throw new Exception("所属专业不能为空！");
                        }
                        if (dt.Columns.Contains("所属类别") && !string.IsNullOrEmpty(dt.Rows[i]["所属类别"].ToString()))
                        {
                            // The same name-only lookup supplies the Type Id.
                            tep = Bll_Dictionary.GetList("Name='" + EscapeSqlValue(dt.Rows[i]["所属类别"].ToString().Trim()) + "'").Tables[0];
                            if (tep.Rows.Count > 0)
                            {
                                M_Standard.Type = tep.Rows[0]["Id"].ToString();
                            }
                            else
                            {
                                throw new Exception("所属类别错误，请检查后导入。！");
                            }
                        }
                        else
                        {
                            throw new Exception("所属类别不能为空！");
                        }

                        if (dt.Columns.Contains("是否强制记录") && !string.IsNullOrEmpty(dt.Rows[i]["是否强制记录"].ToString()))
                        {
                            // Only 是 and 否 are accepted here; any other text aborts the import
                            // instead of defaulting to 0 as SaveHCBZImport does.
                            if (dt.Rows[i]["是否强制记录"].ToString().Trim() == "是")
                            {
                                M_Standard.IsCoerce = 1;
                            }
                            else if (dt.Rows[i]["是否强制记录"].ToString().Trim() == "否")
                            {
                                M_Standard.IsCoerce = 0;
                            }
                            else
                            {
                                throw new Exception("是否强制记录错误，请检查后导入。！");
                            }
                        }
                        else
                        {
                            throw new Exception("是否强制记录不能为空！");
                        }
                        if (dt.Columns.Contains("是否启用") && !string.IsNullOrEmpty(dt.Rows[i]["是否启用"].ToString()))
                        {
                            // 启用 sets IsUse to 1 and 停用 sets it to 0. 是 and 否, which the other
                            // import accepts for this column, are rejected here.
                            if (dt.Rows[i]["是否启用"].ToString().Trim() == "启用")
                            {
                                M_Standard.IsUse = 1;
                            }
                            else if (dt.Rows[i]["是否启用"].ToString().Trim() == "停用")
                            {
                                M_Standard.IsUse = 0;
                            }
                            else
                            {
                                throw new Exception("是否启用记录错误，请检查后导入。！");
                            }

                        }
                        else
                        {
                            throw new Exception("是否启用记录不能为空！");
                        }
                        // Each Add runs inside the scope, so an exception on a later row still
                        // leaves the scope uncompleted when the using block ends.
                        B_Standard.Add(M_Standard);
                    }
                    ts.Complete();
                }
                catch (Exception ex)
                {
                    ts.Dispose();
                    json = ex.Message.ToString();
                    return json;
                }
            }
            return json;
        }

        /// <summary>
        /// 生成Excel的OLE DB连接字符串
        /// </summary>
        private static string BuildExcelConnectionString(string dataSource)
        {
            // Builds the ACE OLE DB connection string for a workbook path. The builder quotes
            // Extended Properties because its value contains semicolons. HDR=YES takes the first
            // row as column names, which the imports rely on when they look up columns such as
            // 标准代码. IMEX=1 reads a column holding both numbers and text as text, instead of
            // dropping the values of the less common type.
            OleDbConnectionStringBuilder builder = new OleDbConnectionStringBuilder();
            builder.Provider = "Microsoft.ACE.OLEDB.12.0";
            builder.DataSource = dataSource;
            builder["Extended Properties"] = "Excel 8.0;HDR=YES;IMEX=1;";
            return builder.ConnectionString;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            // Doubles every single quote so the value stays inside a '...' literal: it's becomes
            // it''s. A null value becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 仅允许数值进入SQL条件
        /// </summary>
        private static string SafeSqlNumber(string value)
        {
            // Parses with NumberStyles.Number and the invariant culture, so a point is the decimal
            // separator and commas are thousands separators. For example, " 1,000.50 " is trimmed
            // and becomes 1000.50.
            decimal number;
            if (value != null && decimal.TryParse(value.Trim(), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out number))
            {
                // Printing in the invariant culture writes no group separators and always uses a
                // point, so the text reads as a SQL numeric literal.
                return number.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            // Anything that does not parse, including null or empty input, becomes the SQL keyword
            // NULL, so the caller's comparison matches no row.
            return "NULL";
        }
    }
}
