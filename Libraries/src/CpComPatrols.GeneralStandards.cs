/*
 * Imports general inspection standards from an Excel sheet and serves the queries and edits for
 * standards, their patrol rules and patrol tasks. Each public entry takes a DataRow of request
 * values and returns a string, mostly EasyUI grid JSON. Queries build SQL WHERE fragments from the
 * row's columns, and BaseGetData.GetList pages them over a view. The import reads the sheet
 * through ACE OLEDB, then checks every row and turns its names into ids before inserting all rows
 * inside one TransactionScope. Several methods share class-level state: the M_SysStandard and
 * M_SysStandardRule models, the PageCount and Counts outputs, and SQLConnStr, which the task
 * queries set from CommId or else reuse as already set.
 */
using ELBELIA.BLL;
using System;
using ELBELIA.BLL.Cp;
using ELBELIA.DBUtility;
using System.Data;
using System.Data.OleDb;
using System.Text;
using Dapper;
using System.Data.SqlClient;
using ELBELIA.Model.Cp;

namespace Libraries
{
    /// <summary>
    /// 安全检查 第一版与第二版对接接口 2021.10.18
    /// </summary>
    public partial class CpComPatrols:PubInfo
    {

        /// <summary>
        /// 导入通用标准设置
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string ImportGeneralStandardSettingt(DataRow Row)
        {
            // Out stays "true" only when every row is inserted; every failure path returns a
            // message string instead, so callers must compare against this exact value to detect
            // success.
            string Out = "true";


            DateTime beginTime = DateTime.Now;
            DataTable dtExcel = new DataTable();
            // The sheet is read before the transaction opens, so an unreadable file or sheet name
            // returns an error before any database work starts.
            try
            {
                ///采用OleDbConnection连接对象打开EXCEL
                string sql = "SELECT * FROM [" + AppGlobal.ChkStr(Row["TableName"].ToString()) + "]";
                // HDR=YES makes the first sheet row the column names looked up below, such as
                // 标准代码. IMEX=1 makes the driver read mixed-type columns as text, which is why each
                // cell goes through ToString.
                string strConnExcel = "Provider=Microsoft.ACE.OLEDB.12.0; Data Source=" + Row["FilePath"].ToString() + "; Extended Properties='Excel 8.0;HDR=YES;IMEX=1;'";
                OleDbConnection Conn = new OleDbConnection(strConnExcel);
                OleDbDataAdapter oada = new OleDbDataAdapter(sql, Conn);
                // Fill opens and closes the connection itself; dtExcel ends up with one row per
                // standard to import.
                oada.Fill(dtExcel);
            }
            catch (Exception e)
            {
                // The driver's own message is appended, for example when the sheet name does not
                // exist in the workbook.
                Out = "绑定上传的Excel错误." + e.Message.ToString();
                return Out;
            }

            // Everything below runs in an ambient transaction; any return before ts.Complete
            // leaves it uncommitted.
            using (System.Transactions.TransactionScope ts = new System.Transactions.TransactionScope())
            {
                try
                {
                    // The template must have exactly 15 columns; a sheet with one column more or
                    // less is rejected before any row is read.
                    if (dtExcel.Columns.Count != 15)
                    {
                        return "上传模版的列数不对，请确定后重新导入。";
                    }
                    // First pass: gather every row's code into one quoted, comma-separated list so
                    // that a single query can check for existing codes. For example, codes A1 and
                    // B2 build "'A1','B2',".
                    string StandardCode = "";
                    for (int i = 0; i < dtExcel.Rows.Count; i++)
                    {
                        // A blank code on any row stops the whole import here, before any
                        // dictionary or point lookup runs.
                        if (dtExcel.Columns.Contains("标准代码") && !string.IsNullOrEmpty(dtExcel.Rows[i]["标准代码"].ToString()))
                        {
                            //防止特殊字符
                            M_SysStandard.Code = StringClear(dtExcel.Rows[i]["标准代码"].ToString());
                            // StringClear strips quote characters before the code is wrapped in
                            // quotes for the IN list; M_SysStandard is only scratch here and is
                            // replaced for each row in the second pass.
                            StandardCode += "'" + M_SysStandard.Code + "',";
                        }
                        else
                        {
                            return "标准代码不能为空！";
                        }
                    }

                    //判断通用标准代码在数据库中是否有重复
                    if (StandardCode != "")
                    {
                        // Drops the trailing comma, so "'A1','B2'," becomes "'A1','B2'".
                        StandardCode = StandardCode.Substring(0, StandardCode.Length - 1);
                        // Only codes on standards that are not soft-deleted count as existing, so
                        // a code whose standard was deleted can be imported again.
                        DataTable dtCode = B_SysStandard.GetList(" ISNULL(IsDelete,0)=0 AND Code in(" + StandardCode + ") ").Tables[0];
                        if (dtCode.Rows.Count > 0)
                        {
                            StandardCode = "";
                            for (int i = 0; i < dtCode.Rows.Count; i++)
                            {
                                // Every clashing code is listed, each followed by a comma, for
                                // example "A1,B2,", and the import stops without inserting
                                // anything.
                                StandardCode += dtCode.Rows[i]["Code"]?.ToString() + ",";
                            }
                            return "标准代码不能重复请检查重复！重复项" + StandardCode;
                        }
                    }
                    DataTable dtTaskType = new DataTable();
                    // One query loads the four dictionary types used to resolve task type,
                    // professional, category and project type names. The lookups below match on
                    // Name alone across all four types and take the Id of the first matching row.
                    dtTaskType = B_Dictionary.GetList(" DType in ('任务类型' ,'所属专业','所属类别','项目类型') AND ISNULL(ISDELETE,0)=0").Tables[0];
                    //根据排序将数据查询
                    string RiskLevelDTSelect = @"select * from Tb_CP_RiskLevel where ISNULL(IsDelete,0)=0 order by Sort";
                    //风险等级
                    DataTable RiskLevelDT = new DbHelperSQLP(bp.LoginSQLConnStr).Query(RiskLevelDTSelect).Tables[0];
                    // Models are collected here and inserted only after the loop, so a validation
                    // failure on any row returns before anything is written.
                    var sysStandardModeList = new System.Collections.Generic.List<ELBELIA.Model.Cp.Tb_CP_SysStandard>();
                    for (int i = 0; i < dtExcel.Rows.Count; i++)
                    {
                        #region 通用标准
                        // A fresh model per row keeps the list entries distinct, since each is
                        // added to the list by reference.
                        M_SysStandard = new ELBELIA.Model.Cp.Tb_CP_SysStandard();
                        // Sort is optional: a blank or non-numeric 序号 leaves the model's default
                        // and does not fail the row.
                        if (dtExcel.Columns.Contains("序号") && !string.IsNullOrEmpty(dtExcel.Rows[i]["序号"].ToString()))
                        {
                            int sort = 0;
                            if (int.TryParse(dtExcel.Rows[i]["序号"].ToString(), out sort))
                            {
                                M_SysStandard.Sort = sort;
                            }
                        }

                        // The values set from 核查标准 and 核查方法 are assigned again from 标准内容 and 巡查方法
                        // near the end of the row, and those later values are the ones inserted.
                        if (dtExcel.Columns.Contains("核查标准") && !string.IsNullOrEmpty(dtExcel.Rows[i]["核查标准"].ToString()))
                        {
                            M_SysStandard.CheckStandard = StringClear(dtExcel.Rows[i]["核查标准"].ToString());
                        }
                        if (dtExcel.Columns.Contains("核查方法") && !string.IsNullOrEmpty(dtExcel.Rows[i]["核查方法"].ToString()))
                        {
                            M_SysStandard.CheckWay = StringClear(dtExcel.Rows[i]["核查方法"].ToString());
                        }
                        if (dtExcel.Columns.Contains("任务类型") && !string.IsNullOrEmpty(dtExcel.Rows[i]["任务类型"].ToString()))
                        {
                            DataRow[] findRows;
                            // The trimmed name is matched in memory with DataTable.Select against
                            // the dictionary rows loaded above; an unknown name ends the import
                            // with a message naming the column.
                            findRows = dtTaskType.Select(" Name='" + dtExcel.Rows[i]["任务类型"].ToString().Trim() + "'");
                            if (findRows.Length != 0)
                            {
                                M_SysStandard.TaskType = findRows[0]["Id"].ToString();
                            }
                            else
                            {
                                return "任务类型输入的值不符合规范！";
                            }
                        }
                        else
                        {
                            return "任务类型不能为空！";
                        }
                        // Score is required and must parse as an int: "5" passes, while "5.5" or
                        // "abc" returns the type error.
                        if (dtExcel.Columns.Contains("所占分值") && !string.IsNullOrEmpty(dtExcel.Rows[i]["所占分值"].ToString()))
                        {
                            int score = 0;
                            if (int.TryParse(dtExcel.Rows[i]["所占分值"].ToString(), out score))
                            {
                                M_SysStandard.Score = score;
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
                        // The code was checked in the first pass; it is read and cleaned again
                        // here to set it on this row's new model.
                        if (dtExcel.Columns.Contains("标准代码") && !string.IsNullOrEmpty(dtExcel.Rows[i]["标准代码"].ToString()))
                        {
                            M_SysStandard.Code = StringClear(dtExcel.Rows[i]["标准代码"].ToString());
                        }
                        else
                        {
                            return "标准代码不能为空！";
                        }
                        if (dtExcel.Columns.Contains("所属专业") && !string.IsNullOrEmpty(dtExcel.Rows[i]["所属专业"].ToString()))
                        {
                            DataRow[] findRows;
                            findRows = dtTaskType.Select(" Name='" + dtExcel.Rows[i]["所属专业"].ToString().Trim() + "'");
                            if (findRows.Length != 0)
                            {
                                M_SysStandard.Professional = findRows[0]["Id"].ToString();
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

                        if (dtExcel.Columns.Contains("所属类别") && !string.IsNullOrEmpty(dtExcel.Rows[i]["所属类别"].ToString()))
                        {
                            DataRow[] findRows;
                            findRows = dtTaskType.Select(" Name='" + dtExcel.Rows[i]["所属类别"].ToString().Trim() + "'");
                            if (findRows.Length != 0)
                            {
                                M_SysStandard.DType = findRows[0]["Id"].ToString();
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

                        if (dtExcel.Columns.Contains("最高风险等级") && !string.IsNullOrEmpty(dtExcel.Rows[i]["最高风险等级"].ToString()))
                        {
                            DataRow[] findRows;
                            // The match is on the Level text, but the stored value is the matching
                            // risk level's ID.
                            findRows = RiskLevelDT.Select(" Level='" + dtExcel.Rows[i]["最高风险等级"].ToString().Trim() + "'");
                            if (findRows.Length != 0)
                            {
                                M_SysStandard.MaximumRiskLevel = findRows[0]["ID"].ToString();
                            }
                            else
                            {
                                return "最高风险等级输入的值不符合规范！";
                            }
                        }
                        else
                        {
                            return "最高风险等级不能为空！";
                        }
                        if (dtExcel.Columns.Contains("是否启用") && !string.IsNullOrEmpty(dtExcel.Rows[i]["是否启用"].ToString()))
                        {
                            // Only an exact 是 after trimming enables the standard; any other
                            // non-blank text, such as 否, stores 0.
                            if (dtExcel.Rows[i]["是否启用"].ToString().Trim() == "是")
                            {
                                M_SysStandard.IsUse = 1;
                            }
                            else
                                M_SysStandard.IsUse = 0;
                        }
                        else
                        {
                            return "是否启用不能为空！";
                        }
                        if (dtExcel.Columns.Contains("适用项目类型") && !string.IsNullOrEmpty(dtExcel.Rows[i]["适用项目类型"].ToString()))
                        {
                            DataRow[] findRows;
                            findRows = dtTaskType.Select(" Name='" + dtExcel.Rows[i]["适用项目类型"].ToString().Trim() + "'");
                            if (findRows.Length != 0)
                            {
                                M_SysStandard.CommType = findRows[0]["Id"].ToString();
                            }
                            else
                            {
                                return "适用项目类型输入的值不符合规范！";
                            }
                        }
                        else
                        {
                            return "适用项目类型不能为空！";
                        }

                        if (dtExcel.Columns.Contains("通用点位") && !string.IsNullOrEmpty(dtExcel.Rows[i]["通用点位"].ToString()))
                        {
                            // Single quotes in the name are doubled before it goes into the
                            // filter; the first matching point that is not deleted supplies
                            // SysPointId.
                            DataTable dtPoin = GetListSysPoint("PointName='" + dtExcel.Rows[i]["通用点位"].ToString().Trim().Replace("'", "''") + "' AND ISNULL(IsDelete,0)=0 ").Tables[0];
                            if (dtPoin.Rows.Count > 0)
                            {
                                M_SysStandard.SysPointId = dtPoin.Rows[0]["SysPointId"].ToString();
                            }
                            else
                            {
                                return "通用点位的值不符合规范！";
                            }

                        }
                        else
                        {
                            return "通用点位不能为空！";
                        }

                        if (dtExcel.Columns.Contains("通用对象") && !string.IsNullOrEmpty(dtExcel.Rows[i]["通用对象"].ToString()))
                        {
                            // The object is looked up within the point resolved just above, so the
                            // same object name under another point does not match; this block must
                            // stay after the point lookup.
                            DataTable dtObj = GetListSysPointObject("ObjName='" + dtExcel.Rows[i]["通用对象"].ToString().Trim().Replace("'", "''") + "' AND SysPointId='" + M_SysStandard.SysPointId + "' AND ISNULL(IsDelete,0)=0  ").Tables[0];
                            if (dtObj.Rows.Count > 0)
                            {
                                M_SysStandard.SysObjId = dtObj.Rows[0]["SysObjId"].ToString();
                            }
                            else
                            {
                                return "通用对象的值不符合规范！";
                            }
                        }
                        else
                        {
                            return "通用对象不能为空！";
                        }

                        // These four columns are read without a Contains check, so a sheet lacking
                        // any of them throws, and the catch below returns that exception's
                        // message. The values are trimmed but not passed through StringClear.
                        M_SysStandard.CheckStandard = dtExcel.Rows[i]["标准内容"].ToString().Trim();
                        M_SysStandard.CheckWay = dtExcel.Rows[i]["巡查方法"].ToString().Trim();
                        M_SysStandard.CheckFiles = dtExcel.Rows[i]["支撑文件"].ToString().Trim();
                        M_SysStandard.Remark = dtExcel.Rows[i]["备注"].ToString().Trim();
                        // Each standard gets a new GUID key and is stamped with the logged-in user
                        // and the current time.
                        M_SysStandard.SysStandId = Guid.NewGuid().ToString();
                        M_SysStandard.AddUserId = bp.LoginUserCode;
                        M_SysStandard.AddTime = DateTime.Now;
                        M_SysStandard.IsDelete = 0;
                        sysStandardModeList.Add(M_SysStandard);
                        #endregion
                    }
                    // Inserts run one by one inside the scope; if any Add throws, the catch
                    // returns its message and Complete is never reached.
                    foreach (var item in sysStandardModeList)
                    {
                        B_SysStandard.Add(item);
                    }
                    ts.Complete();//必须命令提交事务，否则即使不出错，数据也不会提交到数据库
                }
                catch (Exception ex)
                {
                    ts.Dispose();
                    Out = ex.Message.ToString();
                    return Out;
                }
            }
            return Out;
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        public DataSet GetListSysPoint(string strWhere)
        {
            // Selects only SysPointId; callers pass a WHERE body without the keyword, and a blank
            // or whitespace-only strWhere returns every point.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select SysPointId");
            strSql.Append(" FROM Tb_CP_SysPoint ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return new DbHelperSQLP(Bp.LoginSQLConnStr).Query(strSql.ToString());
        }
        /// <summary>
        /// 获取对象数据
        /// </summary>
        private DataSet GetListSysPointObject(string strWhere)
        {
            // Same pattern as GetListSysPoint, returning only SysObjId from the point-object
            // table.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select SysObjId");
            strSql.Append(" FROM Tb_CP_SysPointObject ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            return new DbHelperSQLP(Bp.LoginSQLConnStr).Query(strSql.ToString());
        }


        /// <summary>
        /// 通过模板excel绑定成json字符串
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string BindImportStandardTemplate(DataRow Row)
        {
            // An empty string, not JSON, is returned when no file path is given.
            string result = "";
            if (string.IsNullOrEmpty(Row["FilePath"].ToString())) return result;

            DataTable dt = new DataTable();
            //获取文件

            string strSheetName = AppGlobal.ChkStr(Row["TableName"].ToString());
            // The sheet name is bracketed so that names containing spaces or the $ suffix used by
            // the Excel provider are accepted.
            string sql = "SELECT * FROM [" + strSheetName + "]";
            string strConnExcel;
            OleDbConnection Conn;
            OleDbDataAdapter oada;

            string filePath = AppGlobal.ChkStr(Row["FilePath"].ToString().Trim());
            strConnExcel = "Provider=Microsoft.ACE.OLEDB.12.0; Data Source=" + filePath + "; Extended Properties='Excel 8.0;HDR=YES;IMEX=1;'";

            Conn = new OleDbConnection(strConnExcel);
            oada = new OleDbDataAdapter(sql, Conn);
            // There is no try here: a bad path or sheet throws to the caller instead of returning
            // a message as the import does.
            oada.Fill(dt);

            // The whole sheet, minus its header row, is returned as EasyUI JSON so the template
            // contents can be previewed before importing.
            result = JSONHelper.DataTableToEasyUiJson(dt);
            return result;
        }

        /// <summary>
        /// 防止手动修改Excel模板数据格式
        /// </summary>
        /// <param name="strMessage"></param>
        /// <returns></returns>
        public string StringClear(string strMessage)
        {
            // Each listed token is removed wherever it occurs. "\"\"" removes only a pair of
            // double quotes and "||" only doubled pipes, so a lone " or | survives. Example:
            // "A'1<2>/3" becomes "A123".
            string[] zc = { "'", "<", ">", "%", "\"\"", "||", "[", "]", "&", "/" };
            for (int i = 0; i < zc.Length; i++)
            {
                strMessage = strMessage.Replace(zc[i], string.Empty);
            }
            // 去掉回车换行
            strMessage = System.Text.RegularExpressions.Regex.Replace(strMessage, @"[\n\r]", "");
            strMessage = strMessage.Replace("\r\n", "");
            return strMessage;
        }

        /// <summary>
        /// 标准设置点位对象删除
        /// </summary>
        public string DeleteSysPointObjectById(DataRow Row)
        {
            // Deletes by the request's Id column; "1" comes back whenever Delete returns without
            // throwing.
            Bll_Tb_CP_SysPointObject bll = new Bll_Tb_CP_SysPointObject();
            bll.Delete(Row["Id"].ToString());
            return "1";
        }

        /// <summary>
        /// 通用标准查询（按项目、风险关键字位置）
        /// </summary>
        public string GeneralStandardSearch_Project(DataRow Row)
        {
            StringBuilder strSql = new StringBuilder();

            // The EXISTS clause splits the standard's comma-separated CommTypeID and keeps the
            // standard when any piece occurs inside the given CommType text. Example: CommTypeID
            // "T1,T3" and CommType "T3,T5" match through T3. Because this is a substring test, a
            // piece "T1" also matches inside "T10".
            if (Row.Table.Columns.Contains("CommType") && !string.IsNullOrEmpty(Row["CommType"].ToString()))
            {
                strSql.Append(" AND  EXISTS (SELECT [value] FROM dbo.funSplit (CommTypeID, ',') where charindex([value], '" + Row["CommType"].ToString().Replace("'", "''") + "')> 0)");
            }
            string viewName = "View_Tb_CP_Standard";
            // page and rows come from the request; PageCount and Counts are class-level outputs
            // written as a side effect of the paging call.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strSql.ToString(),
                Convert.ToInt32(Row["page"]), int.Parse(Row["rows"].ToString()), "CommType,PointName,ObjName,Code", 1,
                viewName, "SysStandId");

            // ToEasyUiGrid turns the paged DataSet into the JSON shape an EasyUI datagrid loads.
            string Out = JSONHelper.ToEasyUiGrid(ds);

            return Out;
        }

        /// <summary>
        /// 组织角色通用标准查询
        /// </summary>
        public string GeneralStandardSearch_Role(DataRow Row)
        {
            StringBuilder strSql = new StringBuilder();
            // Each filter is added only when its column exists and is non-empty; with none
            // present, the role view is paged unfiltered.
            if (Row.Table.Columns.Contains("TaskLevelId") && !string.IsNullOrEmpty(Row["TaskLevelId"].ToString()))
            {
                strSql.Append(" AND TaskLevelId ='" + Row["TaskLevelId"].ToString().Replace("'", "''") + "'");
            }
            if (Row.Table.Columns.Contains("RoleCode") && !string.IsNullOrEmpty(Row["RoleCode"].ToString()))
            {
                // RoleCode is a substring test, so a given code matches any row whose RoleCode
                // text contains it.
                strSql.Append(" AND CHARINDEX('" + Row["RoleCode"].ToString().Replace("'", "''") + "', RoleCode )>0 ");
            }
            if (Row.Table.Columns.Contains("CommType") && !string.IsNullOrEmpty(Row["CommType"].ToString()))
            {
                strSql.Append(" AND  EXISTS (SELECT [value] FROM dbo.funSplit (CommTypeID, ',') where charindex([value], '" + Row["CommType"].ToString().Replace("'", "''") + "')> 0)");
            }
            string viewName = "View_Tb_CP_StandardSearchRole";
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strSql.ToString(),
                Convert.ToInt32(Row["page"]), int.Parse(Row["rows"].ToString()), "CommType,PointName,ObjName,Code", 0,
                viewName, "SysStandId");

            string Out = JSONHelper.ToEasyUiGrid(ds);

            return Out;
        }

        /// <summary>
        /// 标准巡查规则保存
        /// </summary>
        public string SaveStandardRule(DataRow Row)
        {
            string result = "1";

            // FillModel copies the request's matching columns onto the shared M_SysStandardRule
            // before the frequency-specific fields are set.
            AppGlobal.FillModel(Row, M_SysStandardRule);

            // Work days apply only to the once-a-day frequency; any other frequency sets WorkDays
            // to null.
            if (Row["CheckFrequencyName"].ToString() == "一天一次")
            {
                string strWorkday = "";
                // Values chk1 to chk7 are joined only for the columns the request contains.
                // Example: with only chk1="1" and chk5="5" sent, strWorkday becomes ",1,5" and the
                // Substring below gives "1,5".
                if (Row.Table.Columns.Contains("chk1")) strWorkday = strWorkday + "," + Row["chk1"].ToString();
                if (Row.Table.Columns.Contains("chk2")) strWorkday = strWorkday + "," + Row["chk2"].ToString();
                if (Row.Table.Columns.Contains("chk3")) strWorkday = strWorkday + "," + Row["chk3"].ToString();
                if (Row.Table.Columns.Contains("chk4")) strWorkday = strWorkday + "," + Row["chk4"].ToString();
                if (Row.Table.Columns.Contains("chk5")) strWorkday = strWorkday + "," + Row["chk5"].ToString();
                if (Row.Table.Columns.Contains("chk6")) strWorkday = strWorkday + "," + Row["chk6"].ToString();
                if (Row.Table.Columns.Contains("chk7")) strWorkday = strWorkday + "," + Row["chk7"].ToString();
                if (strWorkday.Length > 1)
                {
                    strWorkday = strWorkday.Substring(1, strWorkday.Length - 1);
                }
                M_SysStandardRule.WorkDays = strWorkday;
                M_SysStandardRule.AddTime = System.DateTime.Now;
                M_SysStandardRule.AddUserId = bp.LoginUserCode;
            }
            else
            {
                M_SysStandardRule.WorkDays = null;
            }

            // Edit mode updates one existing rule identified by RuleId; an empty RuleId updates
            // nothing and "1" is still returned.
            if (Row.Table.Columns.Contains("RuleOpType") && Row["RuleOpType"].ToString().Trim() == "Edit")
            {
                if (Row["RuleId"].ToString() != "")
                {
                    M_SysStandardRule.RuleId = Row["RuleId"].ToString().Trim();
                    B_SysStandardRule.Update(M_SysStandardRule);
                }
            }
            else
            {
                #region modify 2013.08.14 增加批量操作规则
                // Flag "1" applies the rule to every standard matching the search filters;
                // otherwise the rule goes only to the ids listed in AddStanIds.
                if (Row.Table.Columns.Contains("Flag") && Row["Flag"].ToString().Trim() == "1")
                {
                    string strWhere = " AND ISNULL(IsDelete,0)=0 ";
                    string[,] Params = { { "Code", "string" }, { "SysPointId", "stringIn" }, { "SysObjId", "stringIn" },
                                           { "Professional","stringIn"}, { "DType","stringIn" }, { "IsUse","stringIn" }};
                    // ConvertSearchSql appends AND clauses for the listed request columns, using
                    // the match kind paired with each name.
                    strWhere = strWhere + BaseFun.ConvertSearchSql(Row, Params);
                    if (Row.Table.Columns.Contains("CommType") && !string.IsNullOrEmpty(Row["CommType"].ToString()))
                    {
                        strWhere = strWhere + " AND  EXISTS (SELECT [value] FROM dbo.funSplit (CommTypeID, ',') where charindex([value], '" + Row["CommType"].ToString().Replace("'", "''") + "')> 0)";
                    }
                    // This query runs on PubConstant.PrivateConnectionString rather than the login
                    // connection used by the other queries here.
                    DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query("select * from View_Tb_CP_Standard where 1=1 " + strWhere).Tables[0];
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // The same model instance is reused for every insert; only RuleId and
                        // SysStandId change, so each standard gets its own rule row while all
                        // other fields are shared.
                        M_SysStandardRule.RuleId = System.Guid.NewGuid().ToString();
                        M_SysStandardRule.SysStandId = dt.Rows[i]["SysStandId"].ToString();
                        B_SysStandardRule.Add(M_SysStandardRule);
                    }
                }
                else
                {
                    if (Row.Table.Columns.Contains("AddStanIds") && Row["AddStanIds"].ToString().Trim() != "")
                    {
                        // Each comma-separated id gets one new rule row with a fresh GUID as
                        // RuleId.
                        string[] AddStanIdsArr = Row["AddStanIds"].ToString().Trim().Split(',');
                        for (int i = 0; i < AddStanIdsArr.Length; i++)
                        {
                            M_SysStandardRule.RuleId = System.Guid.NewGuid().ToString();
                            M_SysStandardRule.SysStandId = AddStanIdsArr[i];
                            B_SysStandardRule.Add(M_SysStandardRule);
                        }
                    }
                }
                #endregion
            }

            return result;
        }

        /// <summary>
        /// 获取标准巡查规则表
        /// </summary>
        public string GetStandardRuleList(DataRow Row)
        {
            string Out = "";
            int PageCount, Counts;
            // With no StanIds, " AND 1=0 " matches nothing, so an empty grid is returned rather
            // than every rule.
            string strWhere = " AND 1=0 ";
            if (Row.Table.Columns.Contains("StanIds") && Row["StanIds"].ToString().Trim() != "")
            {
                string[] StanIdsArr = Row["StanIds"].ToString().Trim().Split(',');

                string strStandIds = "";
                for (int i = 0; i < StanIdsArr.Length; i++)
                {
                    // Empty pieces from doubled or trailing commas are skipped, and each id is
                    // quoted with its single quotes doubled. Example: "a,,b" builds "'a','b',",
                    // and the Substring below drops the last comma.
                    if (StanIdsArr[i] != "")
                    {
                        strStandIds = strStandIds + "'" + StanIdsArr[i].Replace("'", "''") + "',";
                    }
                }
                // Soft-deleted rules are excluded only in this branch, which is the only branch
                // that can return rows.
                strWhere = "  AND ISNULL(IsDelete,0)=0  AND SysStandId in (" + strStandIds.Substring(0, strStandIds.Length - 1) + ") ";
            }

            // Rules are paged by Sort over View_Tb_CP_StandardRule with RuleId as the key; the
            // local PageCount and Counts receive the totals.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr.ToString(), out PageCount, out Counts, strWhere,
                                         Convert.ToInt32(Row["page"]), int.Parse(Row["rows"].ToString()), "Sort", 0, "View_Tb_CP_StandardRule", "RuleId");

            Out = JSONHelper.ToEasyUiGrid(ds);

            return Out;
        }

        /// <summary>
        /// 加载巡查规则详细
        /// </summary>
        public string SelRuleDetail(DataRow Row)
        {
            string strSql = "SELECT * FROM View_Tb_CP_StandardRule where RuleId = @RuleId";
            IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr);
            // Dapper binds RuleId from the anonymous object to @RuleId; the reader is copied into
            // a DataSet and closed before the first table is serialized.
            IDataReader dr = conn.ExecuteReader(strSql, new { RuleId = AppGlobal.ChkStr(Row["RuleId"].ToString()) });
            DataSet ds = dr.ToDataSet();
            dr.Close();
            string strJson = JSONHelper.FromDataTable(ds.Tables[0]);
            return strJson;
        }

        /// <summary>
        /// 删除标准巡查规则
        /// </summary>
        ///
        public string DelStandardRule(DataRow Row)
        {
            // RuleId may hold several ids separated by commas, and each one is soft-deleted in
            // turn.
            string[] Ids = AppGlobal.ChkStr(Row["RuleId"].ToString()).Split(',');

            for (int i = 0; i < Ids.Length; i++)
            {
                // Each rule is loaded, marked IsDelete = 1 with the delete time and user, and
                // written back; the row stays in the table and the queries here skip it through
                // ISNULL(IsDelete,0)=0.
                M_SysStandardRule = B_SysStandardRule.GetModel(Ids[i]);
                M_SysStandardRule.DelTime = System.DateTime.Now;
                M_SysStandardRule.DelUserId = bp.LoginUserCode;
                M_SysStandardRule.IsDelete = 1;
                B_SysStandardRule.Update(M_SysStandardRule);
            }
            return "";
        }

        #region 集团安全检查管理  集团安全检查查询（按项目、风险关键字位置）ChineseMedicine

        /// <summary>
        /// 通用标准查询（按项目、风险关键字位置）
        /// </summary>
        public string HeadquartersBasicQuery_sysStandardSearch(DataRow Row)
        {
            StringBuilder strSql = new StringBuilder();

            if (Row.Table.Columns.Contains("CommType") && !string.IsNullOrEmpty(Row["CommType"].ToString()))
            {
                strSql.Append(" AND  EXISTS (SELECT [value] FROM dbo.funSplit (CommTypeID, ',') where charindex([value], '" + Row["CommType"].ToString().Replace("'", "''") + "')> 0)");
            }
            // TaskType uses the same split-and-substring test as CommType, while Professional and
            // DType below must match exactly.
            if (Row.Table.Columns.Contains("TaskType") && !string.IsNullOrEmpty(Row["TaskType"].ToString()))
            {
                strSql.Append(" AND  EXISTS (SELECT [value] FROM dbo.funSplit (TaskType, ',') where charindex([value], '" + Row["TaskType"].ToString().Replace("'", "''") + "')> 0)");
            }
            if (Row.Table.Columns.Contains("Professional") && !string.IsNullOrEmpty(Row["Professional"].ToString()))
            {
                strSql.Append(" AND  Professional ='" + Row["Professional"].ToString().Replace("'", "''") + "' ");
            }
            if (Row.Table.Columns.Contains("DType") && !string.IsNullOrEmpty(Row["DType"].ToString()))
            {
                strSql.Append(" AND  DType ='" + Row["DType"].ToString().Replace("'", "''") + "' ");
            }
            // Always limited to standards that are not deleted and whose IsUse is '是'; a NULL
            // IsUse counts as '否' and is excluded.
            strSql.Append(" AND ISNULL(IsDelete,0)=0 and ISNULL(IsUse,'否')='是' ");
            string viewName = "View_Tb_CP_Standard";
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strSql.ToString(),
                Convert.ToInt32(Row["page"]), int.Parse(Row["rows"].ToString()), "Sort", 0,
                viewName, "SysStandId");

            string Out = JSONHelper.ToEasyUiGrid(ds);
            return Out;
        }

        #endregion

        #region 任务其他设置巡查中
        /// <summary>
        /// 获取当前院区内的安全巡查任务计划（按状态）
        /// </summary>
        private string GetCpPlanTaskList_Safe(DataRow Row)
        {
            // Deleted plans are always excluded; Params pairs each request column with a
            // comparison kind that Help.GetSqlParamSplicing turns into extra AND clauses.
            string strSql = " AND ISNULL(ISDELETE,0)=0";

            string[,] Params = { { "CommId", "=" }, { "TaskSource", "=" }, { "TaskNO", "like" }, { "TaskLevelId", "=" }, { "TaskRoleName", "like" },
                                 { "TaskUserName", "like"}, { "StartBeginTime", "datetime>=" }, { "EndBeginTime", "datetime<=" },
                                 { "StartEndTime", "datetime>=" }, { "EndEndTime", "datetime<=" }, { "StartDidBeginTime", "datetime>=" }, { "EndDidBeginTime", "datetime<=" },
                                 { "StartDidEndTime", "datetime>=" }, { "EndDidEndTime", "datetime<=" }, { "PlanState", "num=" },
                                 { "PlanName", "like" }, { "FrequencyTitle", "=" }, { "IsClose", "num=" }, { "CloseReason", "=" }};

            strSql = strSql + Help.GetSqlParamSplicing(Row, Params);

            //默认查看任务
            string viewName = "View_Tb_CP_TaskPlanMaintenance_Safe";

            // Flag selects the task state to show; with no Flag, or any other value, no state
            // filter is added.
            if (Row.Table.Columns.Contains("Flag") && !string.IsNullOrEmpty(Row["Flag"].ToString()))
            {
                if (Row["Flag"].ToString() == "未完成")
                {
                    //台账中的查询
                    if (Row.Table.Columns.Contains("isDesk") && !string.IsNullOrEmpty(Row["isDesk"].ToString()))
                    {
                        // In the ledger query (isDesk present), only tasks whose BeginTime has
                        // already passed are listed as unfinished.
                        strSql = strSql + " AND BeginTime <= getdate()";
                    }

                    // Unfinished means PlanState is not 2, EndTime is still ahead or blank, and
                    // the plan is not closed. The web server's current time is written as
                    // yyyy-MM-dd HH:mm:ss, which style 120 parses. Example: a task ending tomorrow
                    // is listed here, one that ended an hour ago falls under the expired filter.
                    strSql = strSql + " AND ISNULL(PlanState,0) <> 2 AND (EndTime > CONVERT(DATETIME,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',120) OR ISNULL(EndTime,'')='') AND ISNULL(IsClose,0) <> 1";
                }
                if (Row["Flag"].ToString() == "已过期")
                {
                    // Expired means not completed, EndTime before now and not closed; a NULL
                    // EndTime never satisfies the comparison, so such tasks are not listed as
                    // expired.
                    strSql = strSql + " AND ISNULL(PlanState,0) <> 2 AND EndTime < CONVERT(DATETIME,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',120) AND ISNULL(IsClose,0) <> 1 ";
                }
                if (Row["Flag"].ToString() == "已完成")
                {
                    strSql = strSql + " AND ISNULL(PlanState,0) = 2";
                    // Completed tasks are read from the audit view instead of the plan view.
                    viewName = "View_Tb_CP_TaskExecutionIsAudit_Safe";
                }
            }

            string strLevelId = CanSeeTaskLevel();
            // A task passes only when its TaskLevelId occurs somewhere in the string of levels the
            // user may see.
            strSql = strSql + " and CHARINDEX(TaskLevelId,'" + strLevelId + "')>0";

            DataSet ds = new DataSet();
            // CommId both filters the rows and chooses the connection through GetBurstConnection;
            // without it, SQLConnStr keeps whatever value this instance already held.
            if (Row.Table.Columns.Contains("CommId") && !string.IsNullOrEmpty(Row["CommId"].ToString()))
            {
                strSql = strSql + " AND CommId = '" + Row["CommId"].ToString().Replace("'", "''") + "'";
                SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "SAFE", "Main");
            }

            // With no connection string, ds stays an empty DataSet and that is what ToEasyUiGrid
            // formats.
            if (!string.IsNullOrEmpty(SQLConnStr))
            {

                ds = BaseGetData.GetList(SQLConnStr, out PageCount, out Counts, strSql.ToString(),
                                                                    Convert.ToInt32(Row["page"]), int.Parse(Row["rows"].ToString()), "BeginTime", 1, viewName, "TaskId");

            }
            string Out = JSONHelper.ToEasyUiGrid(ds);

            return Out;
        }

        /// <summary>
        /// 根据任务计划获取任务巡查点位
        /// </summary>
        private string GetCpPlanTaskPointList_Safe(DataRow Row)
        {
            // There is no base filter here, so without TaskId or CommId the whole point view is
            // paged.
            string strSql = "";
            if (Row.Table.Columns.Contains("TaskId") && !string.IsNullOrEmpty(Row["TaskId"].ToString()))
            {
                strSql = strSql + " And TaskId = '" + Row["TaskId"].ToString().Replace("'", "''") + "'";
            }
            if (Row.Table.Columns.Contains("CommId") && !string.IsNullOrEmpty(Row["CommId"].ToString()))
            {
                strSql = strSql + " AND CommId = '" + Row["CommId"].ToString().Replace("'", "''") + "'";
                SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "SAFE", "Main");
            }
            DataSet ds = new DataSet();
            if (!string.IsNullOrEmpty(SQLConnStr))
            {

                // Points are sorted by DidTime descending, then IsMustCheck descending, then sort.
                ds = BaseGetData.GetList(SQLConnStr, out PageCount, out Counts, strSql.ToString(),
                                                                 Convert.ToInt32(Row["page"]), int.Parse(Row["rows"].ToString()), "DidTime desc,IsMustCheck desc,sort", 0,
                                                                 "View_Tb_CP_TaskPointList_Safe", "TaskPointId");

            }
            string Out = JSONHelper.ToEasyUiGrid(ds);

            return Out;
        }

        /// <summary>
        /// 根据任务与任务点位获取任务巡查文件
        /// </summary>
        private string GetCpPlanTaskFilesList_Safe(DataRow Row)
        {
            // Deleted files are always excluded; TaskId, TaskPointId and CommId each narrow the
            // list only when present.
            string strSql = " AND ISNULL(IsDelete,0)=0 ";
            if (Row.Table.Columns.Contains("TaskId") && !string.IsNullOrEmpty(Row["TaskId"].ToString()))
            {
                strSql = strSql + " And TaskId = '" + Row["TaskId"].ToString().Replace("'", "''") + "'";
            }
            if (Row.Table.Columns.Contains("TaskPointId") && !string.IsNullOrEmpty(Row["TaskPointId"].ToString()))
            {
                strSql = strSql + " And TaskPointId = '" + Row["TaskPointId"].ToString().Replace("'", "''") + "'";
            }
            DataSet ds = new DataSet();
            if (Row.Table.Columns.Contains("CommId") && !string.IsNullOrEmpty(Row["CommId"].ToString()))
            {
                strSql = strSql + " AND CommId = '" + Row["CommId"].ToString().Replace("'", "''") + "'";
                SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "SAFE", "Main");
            }
            if (!string.IsNullOrEmpty(SQLConnStr))
            {

                // Reads the Tb_CP_TaskFiles_Safe table directly, keyed by FileID and sorted by
                // PhotoTime.
                ds = BaseGetData.GetList(SQLConnStr, out PageCount, out Counts, strSql.ToString(),
                                                                 Convert.ToInt32(Row["page"]), int.Parse(Row["rows"].ToString()), "PhotoTime", 1,
                                                                 "Tb_CP_TaskFiles_Safe", "FileID");

            }
            string Out = JSONHelper.ToEasyUiGrid(ds);

            return Out;
        }

        /// <summary>
        /// 获取计划任务点位限制条件
        /// </summary>
        private string GetPlanTaskStandard_Safe(DataRow Row)
        {
            // TaskId and TaskPointId are optional; with neither present, the CommId clause alone
            // limits the standards returned.
            string strSql = "";
            if (Row.Table.Columns.Contains("TaskId") && !string.IsNullOrEmpty(Row["TaskId"].ToString()))
            {
                strSql = strSql + " And TaskId = '" + Row["TaskId"].ToString().Replace("'", "''") + "'";
            }
            if (Row.Table.Columns.Contains("TaskPointId") && !string.IsNullOrEmpty(Row["TaskPointId"].ToString()))
            {
                strSql = strSql + " And TaskPointId = '" + Row["TaskPointId"].ToString().Replace("'", "''") + "'";
            }
            DataSet ds = new DataSet();
            if (Row.Table.Columns.Contains("CommId") && !string.IsNullOrEmpty(Row["CommId"].ToString()))
            {
                strSql = strSql + " AND CommId = '" + Row["CommId"].ToString().Replace("'", "''") + "'";
                SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "SAFE", "Main");
            }
            if (!string.IsNullOrEmpty(SQLConnStr))
            {

                // Reads View_Tb_CP_TaskStandardList_Safe keyed by TsId and sorted by PointId.
                ds = BaseGetData.GetList(SQLConnStr, out PageCount, out Counts, strSql.ToString(),
                                                                 Convert.ToInt32(Row["page"]), int.Parse(Row["rows"].ToString()), "PointId", 1,
                                                                 "View_Tb_CP_TaskStandardList_Safe", "TsId");

            }
            string Out = JSONHelper.ToEasyUiGrid(ds);

            return Out;
        }

        /// <summary>
        /// 删除巡检文件
        /// </summary>
        private string DelCpFile_Safe(DataRow Row)
        {
            // FileId goes to the delete procedure as a VarChar(50) parameter rather than inline
            // text.
            SqlParameter[] Parameters = {
                new SqlParameter("@FileId", SqlDbType.VarChar,50) };
            Parameters[0].Value = Row["FileId"].ToString();
            int Result;
            DataSet ds = new DataSet();
            if (Row.Table.Columns.Contains("CommId") && !string.IsNullOrEmpty(Row["CommId"].ToString()))
            {
                SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "SAFE", "Main");
            }

            if (!string.IsNullOrEmpty(SQLConnStr))
            {
                DbHelperSQLP cmd = new DbHelperSQLP(SQLConnStr);

                // The procedure's Result is not inspected, and "" is returned whether or not a row
                // was deleted.
                cmd.RunProcedure("Proc_Tb_CP_TaskFiles_Delete_Safe", Parameters, out Result);
            }
            return "";
        }

        /// <summary>
        /// 根据任务与任务点位获取任务巡查不良事件
        /// </summary>
        private string TaskPointIncident_Safe(DataRow Row)
        {
            // These locals shadow the class-level PageCount and Counts, so this query leaves the
            // class-level values unchanged.
            int PageCount, Counts;
            string strSql = string.Empty;

            // CommId is read first here, but the AND clauses can come in any order without
            // changing the result.
            if (Row.Table.Columns.Contains("CommId") && !string.IsNullOrEmpty(Row["CommId"].ToString()))
            {
                strSql = strSql + " AND CommId = '" + Row["CommId"].ToString().Replace("'", "''") + "'";
                SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "SAFE", "Main");
            }
            if (Row.Table.Columns.Contains("TaskId") && !string.IsNullOrEmpty(Row["TaskId"].ToString()))
            {
                strSql = strSql + " AND TaskId = '" + Row["TaskId"].ToString().Replace("'", "''") + "'";
            }
            if (Row.Table.Columns.Contains("TaskPointId") && !string.IsNullOrEmpty(Row["TaskPointId"].ToString()))
            {
                strSql = strSql + " AND TaskPointId = '" + Row["TaskPointId"].ToString().Replace("'", "''") + "'";
            }
            DataSet ds = new DataSet();
            if (!string.IsNullOrEmpty(SQLConnStr))
            {
                // Incidents are paged over View_Tb_CP_TaskPointIncident_Safe, keyed by
                // TaskIncidentId and sorted by CommID then IncidentDate.
                ds = BaseGetData.GetList(SQLConnStr, out PageCount, out Counts, strSql.ToString(),
                                                                Convert.ToInt32(Row["page"]), int.Parse(Row["rows"].ToString()), "CommID,IncidentDate", 1,
                                                                "View_Tb_CP_TaskPointIncident_Safe", "TaskIncidentId");
            }
            string Out = JSONHelper.ToEasyUiGrid(ds);
            return Out;
        }

        #endregion
    }
}
