/*
 * Serves the basic-data side of patrol management. Methods read request values from a DataRow,
 * query or change SQL Server tables and views, and return JSON text or a result message. List
 * methods build a filter fragment, either by hand or through Help.GetSqlParamSplicing, and pass it
 * to BaseGetData.GetList for a paged EasyUI grid; single-record readers run TOP 1 queries and turn
 * the row into a JSON object. Patrol-level and risk-level saves first run their sort-number check
 * and then build an insert or update depending on whether an id arrived, while deletes set
 * IsDelete, which is why many reads filter on ISNULL(IsDelete,0)=0. Vacant-room saves assemble
 * delete-and-insert blocks per building and run them in one ExecuteSql call.
 */
using ELBELIA.BLL.Cp;
using ELBELIA.DBUtility;
using ELBELIA.Model;
using ELBELIA.Model.Cp;
using Newtonsoft.Json.Linq;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Linq;
using System.Text;
using System.Web;
using System.Text.RegularExpressions;

namespace Libraries
{
    public partial class CpComPatrols : PubInfo
    { 

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlText(object value)
        {
            // Convert.ToString turns null and DBNull into an empty string, and every single quote
            // is doubled so the value stays inside one quoted SQL literal; for example it's
            // becomes it''s.
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Pages through roles that have no department code and whose name contains the requested
        /// RoleName, returning an EasyUI grid JSON string. An empty RoleName yields LIKE '%%',
        /// which lists every such role.
        /// </summary>
        private string GetCommRoleList(System.Data.DataRow Row)
        {
            int PageCount, Counts;
            string strWhere = " and isnull(DepCode,'') = ''";
            // Trim runs after escaping, so spaces around the typed name are dropped. The page and
            // rows values must convert to integers or Convert.ToInt32 throws.
            strWhere += " And RoleName like '%" + EscapeSqlText(Row["RoleName"]).Trim() + "%'";
            // The out page count and total count are not read afterwards; the grid JSON is built
            // from the returned DataSet alone.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "RoleCode", 0, "view_Sys_Role_Filter", "RoleCode");
            String sReturn = JSONHelper.ToEasyUiGrid(ds);
            return sReturn;
        }

        /// <summary>
        /// 获取参数列表
        /// </summary>
        /// <param name="row"></param> 
        /// <returns></returns>
        public string GetListSpace(DataRow row)
        {
            // The spliced fragment is appended directly after this condition, so it has to carry
            // its own leading connector.
            string sql = @"SELECT * FROM  VIEW_Tb_EQ_Space_Filter Where 1=1 AND ISNULL(IsDelete,0)=0";
            // SpaceId is spliced with StringIn, SystemId with CharIndex, CommID and IncidentArea
            // with equality, and the address and name with like. The whole matching set is
            // returned unpaged as JSON.
            sql += Help.GetSqlParamSplicing(row, new string[,] {
                { "SpaceId", "StringIn" },
                {"SystemId","CharIndex" },
                {"CommID","=" },
                {"IncidentArea","=" },
                {"SpaceAddress","like"},
                {"SpaceName","like" }
            });
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
            return JSONHelper.FromDataTable(dt);
        }

        /// <summary>
        /// Despite the variable name, returns the whole first matching live community row as a JSON
        /// object, or an empty string when the CommId has no live community.
        /// </summary>
        public string GetCommAddress(DataRow dr)
        {
            string Adress = "";
            string sql = string.Format(@"SELECT TOP 1 * FROM  Tb_HSPR_Community WHERE ISNULL(IsDelete,0)=0 AND CommID = '{0}'", EscapeSqlText(dr["CommId"]));
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
            if (dt.Rows.Count > 0)
            {
                Adress = JSONHelper.ToJsonRow(dt.Rows[0]);
            } 
            return Adress;
        }

        /// <summary>
        /// 根据不同的定义类型返回字典值
        /// </summary>
        /// <param name="Row">
        ///     *DType    不能为空
        /// </param>    
        public string PatrolDictionariesQuery(System.Data.DataRow Row)
        {
            // One fixed dictionary type is always excluded here, whatever DType is requested.
            string strWhere = " AND ISNULL(IsDelete,0)=0 and DType<>'任务类型' ";
            //类型
            if (Row.Table.Columns.Contains("DType") && !string.IsNullOrEmpty(Row["DType"].ToString()))
            {
                strWhere = strWhere + " And DType='" + EscapeSqlText(Row["DType"]) + "'";
            }

            //字典明称
            if (Row.Table.Columns.Contains("Name") && !string.IsNullOrEmpty(Row["Name"].ToString()))
            {
                // Name is matched as a substring, so Name=pump lists every entry whose name
                // contains pump.
                strWhere = strWhere + " and Name LIKE '%" + EscapeSqlText(Row["Name"]) + "%'";
            }

            //Procedure
            string strProcedure = "Tb_CP_Dictionary";

            // PageCount and Counts are not declared in this method, so the call writes into the
            // class members of those names. Results are ordered by DType, then Sort.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "DType,Sort", 1, strProcedure, "Id");
            string sReturn = JSONHelper.ToEasyUiGrid(ds);
            return sReturn;
        }

        /// <summary>
        /// Fills the shared M_Dictionary model from the row and inserts or updates it. OpType equal
        /// to insert selects the insert path and any other value selects the update path.
        /// </summary>
        public string SaveDictionary(System.Data.DataRow Row)
        {
            string msg = "";
            //此处根据json对象赋值
            AppGlobal.FillModel(Row, M_Dictionary);
            // A name counts as taken only within the same DType, so the same name may exist under
            // two different types.
            string strWhere = "Name='" + EscapeSqlText(M_Dictionary.Name) + "' and DType='" + EscapeSqlText(M_Dictionary.DType) + "' and ISNULL(ISDELETE,0)=0 ";
            DataTable dt = new DataTable();
            //判断是否存在(禁止重名)
            if (Row["OpType"].ToString() == "insert")
            {
                // Only live rows are searched, so a name held by a deleted entry can be reused.
                dt = B_Dictionary.GetList(strWhere).Tables[0];
                if (dt.Rows.Count > 0)
                {
                    msg = "同类型的字典名称不能重复！";
                }
                else
                {
                    // Inserts always get a fresh GUID id; any Id sent in the row is replaced.
                    M_Dictionary.Id = Guid.NewGuid().ToString();
                    B_Dictionary.Add(M_Dictionary);
                }
            }
            else
            {
                // The record's own Id is excluded, so saving an unchanged name does not clash with
                // itself.
                strWhere = "Name='" + EscapeSqlText(M_Dictionary.Name) + "' and DType='" + EscapeSqlText(M_Dictionary.DType) + "' AND Id !='" + EscapeSqlText(M_Dictionary.Id) + "'";
                dt = B_Dictionary.GetList(strWhere).Tables[0];
                if (dt.Rows.Count > 0)
                {
                    // Only the first returned row is compared, using exact C# string equality; if
                    // its name differs from the model name, the update goes ahead.
                    if (dt.Rows[0]["Name"].ToString() == M_Dictionary.Name)
                    {
                        msg = "同类型的字典名称不能重复！";
                    }
                    else
                    {
                        B_Dictionary.Update(M_Dictionary);
                    }
                }
                else
                {
                    B_Dictionary.Update(M_Dictionary);
                }
            }

            // An empty string means the insert or update ran; otherwise it holds the
            // duplicate-name message.
            return msg;
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string DelDictionary(System.Data.DataRow Row)
        {
            //返回值
            string msg = "";
            // The raw Id goes to B_Dictionary.Delete, and the method returns an empty message
            // whatever that call does; an exception from it propagates to the caller.
            B_Dictionary.Delete(Row["Id"].ToString());
            return msg;
        }
        #region 巡检标准

        /// <summary>
        /// 巡检标准基础表
        /// </summary>
        /// <param name="row"></param> 
        /// <returns></returns>
        public string GetPatrolLevelList(DataRow row)
        {
            // The spliced pairs come first and the live-row condition is appended after them. The
            // three role-code columns and LevelId use the CharIndex form, and the other three
            // columns use equality.
            string sqlWhere = Help.GetSqlParamSplicing(row, new string[,] {
                {"LevelId","CharIndex" },
                {"TaskType","=" },
                {"TaskLevelName","=" },
                {"IsScore","=" },
                {"TaskRoleCode","CharIndex" },
                { "CheckRoleCode", "CharIndex"},
                { "AuditingRoleCode", "CharIndex"}
            });

            sqlWhere += "  AND ISNULL(IsDelete,0)=0 ";

            if (row.Table.Columns.Contains("TypeId") && !string.IsNullOrEmpty(row["TypeId"].ToString()))
            {
                // TypeId is a second way to filter TaskType. When both TaskType and TypeId are
                // sent, both equalities apply, so they must agree for any row to match.
                sqlWhere = sqlWhere + " AND TaskType = '" + EscapeSqlText(row["TypeId"]) + "'";
            }

            if (row.Table.Columns.Contains("TaskTypeName") && !string.IsNullOrEmpty(row["TaskTypeName"].ToString()))
            {
                // This is a reversed containment test: it selects dictionary ids whose Name
                // appears inside the given text. For example, TaskTypeName 'A,B' matches the types
                // named A and B.
                sqlWhere = sqlWhere + " AND TaskType IN (SELECT id FROM dbo.Tb_CP_Dictionary WHERE CHARINDEX(Name,'" + EscapeSqlText(row["TaskTypeName"]) + "')>0)";
            }

            // The finished filter is also kept on Bp.LoginExcelSQL so that an export can reuse the
            // same conditions.
            Bp.LoginExcelSQL = sqlWhere.ToString();
            int PageCount, Counts;
            // Pages the level view ordered by Sort and keyed by LevelId.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, sqlWhere, Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "Sort", 0, "View_Tb_CP_TaskLevel", "LevelId");
            return JSONHelper.ToEasyUiGrid(ds);
        }

        /// <summary>
        /// 根据当前用户获取巡检标准
        /// </summary>
        /// <param name="row">传入的参数</param>
        /// <returns></returns>
        public string GetPatrolLevelList_Role(DataRow row)
        {
            // The type id and the current user code go to a stored procedure as parameters, and
            // that procedure returns the levels for that user. TypeId must exist as a column or
            // the row indexer throws.
            SqlParameter[] parameters = new SqlParameter[] {
                 new SqlParameter("@TypeId", row["TypeId"].ToString()),
                 new SqlParameter("@UserCode", bp.LoginUserCode)
            };
            // Runs on PubConstant.PrivateConnectionString rather than Bp.LoginSQLConnStr, and only
            // the first result table is turned into JSON.
            DbHelperSQLP dal = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataTable dt = dal.RunProcedureEQ("Proc_Cp_GetPatrolLevelList_Role", parameters, "RetDataSet").Tables[0];
            return JSONHelper.FromDataTable(dt);
        }

        /// <summary>
        /// 单条读取 
        /// </summary>
        /// <param name="row"></param> 
        /// <returns></returns>
        public string SelPatrolLevel(DataRow row)
        {
            // Reads by the row's ID column, matched against LevelId. Returns an empty string, not
            // {}, when nothing matches, so callers across this class meet both shapes.
            string rv = "";
            string sql = "SELECT TOP 1 * FROM  View_Tb_CP_TaskLevel where ISNULL(IsDelete,0)=0 and LevelId = '" + EscapeSqlText(row["ID"]) + "'";
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
            if (dt.Rows.Count > 0)
            {
                rv = JSONHelper.ToJsonRow(dt.Rows[0]);
            } 
            return rv;
        }

        /// <summary>
        /// 检查序号是否重复
        /// </summary>
        /// <param name="row"></param>
        /// <param name="opt">0-ajax验证,其他-程序内部判断</param>
        /// <returns></returns>
        public string GetIsSortRepeat(DataRow row, int opt)
        {
            // Starts as passing; a live level with the same Sort and a different LevelId flips it
            // to failing.
            string rv = "通过!";
            bool t = true;
            try
            {
                string sql = string.Format("SELECT TOP 1 LevelId FROM Tb_CP_TaskLevel WHERE ISNULL(IsDelete,0)=0 AND Sort = '{0}'", EscapeSqlText(row["Sort"]));
                // An empty ID means a new level, so any live level with that Sort is a clash; with
                // an ID, the record's own row is skipped. Example: Sort 5 held only by level X
                // passes when saving X and fails for any other level.
                string id = row["ID"].ToString();
                if (!string.IsNullOrEmpty(id))
                {
                    sql += " AND LevelId != '" + EscapeSqlText(id) + "'";
                }
                DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
                if (dt.Rows.Count > 0)
                {
                    t = false;
                    rv = "序号重复!";
                } 
            }
            catch
            {
                // A query failure is reported as passing because t is set to true, so a save that
                // calls this check continues after an exception here.
                rv = "程序异常!";
                t = true;
            }
            if (opt == 0)
            {
                // With opt 0, the caller gets a ResultMsg string whose flag is true when the Sort
                // is free.
                return ResultMsg(t, rv);
            }
            else
            {
                // bool.ToString gives True or False, and SavePatrolLevel feeds that text back into
                // bool.Parse.
                return t.ToString();
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public string SavePatrolLevel(DataRow row)
        {
            // t receives the affected-row count. It stays 0 when anything throws, and ResultMsg
            // turns that into failure.
            int t = 0; string rv = "";
            string sql = "Proc_Tb_CP_TaskLevel_Update";
            try
            {
                Tb_CP_TaskLevel model = new Tb_CP_TaskLevel();
                AppGlobal.FillModel(row, model); //固值

                // The key is taken from the ID column after filling, overriding whatever FillModel
                // set on LevelId.
                model.LevelId = row["ID"].ToString();

                //检查序号是否重复
                if (!bool.Parse(GetIsSortRepeat(row, 1)))
                {
                    // Returns failure straight from the template, filling its three slots with the
                    // flag, the message and an empty third value.
                    return string.Format(_resultMsgTemplate, "false", "序号重复,请从新填写新的序号!", "");
                }

                // No ID means a new level: a GUID key and the creator fields are set and an INSERT
                // is built. Otherwise an UPDATE keyed on LevelId is built and the operator fields
                // are stamped.
                if (string.IsNullOrEmpty(model.LevelId))
                {
                    model.LevelId = Guid.NewGuid().ToString();
                    model.AddUserId = bp.LoginUserCode;
                    model.AddTime = DateTime.Now;
                    sql = SqlBuilderHelper.GetInsertSql<Tb_CP_TaskLevel>(model, "Tb_CP_TaskLevel");
                }
                else
                {
                    model.OperationUserId = bp.LoginUserCode;
                    model.OperationTime = DateTime.Now;
                    // The fourth argument names the delete and creation columns, which this path
                    // never sets on the model.
                    sql = SqlBuilderHelper.GetUpdateSql<Tb_CP_TaskLevel>(model, "Tb_CP_TaskLevel", "LevelId", "IsDelete,DelTime,DelUserId,AddTime,AddUserId", "");
                }

                t = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql);
            }
            catch
            {
                rv = "程序异常!";
            }
            // Success means at least one row was written, and rv is empty in that case.
            return ResultMsg(t > 0, rv);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public string DelPatrolLevel(DataRow row)
        {
            int t = 0; string rv = "";
            string sql = "";
            try
            {
                // Soft delete: the row stays, IsDelete=1 hides it from the live-row filters, and
                // the deleting user and server time are recorded. An ID that matches no row
                // updates nothing, so t stays 0 and failure is reported.
                sql = string.Format(" UPDATE Tb_CP_TaskLevel SET IsDelete=1,DelUserId='{0}',DelTime=GETDATE() WHERE LevelId='{1}'", bp.LoginUserCode, EscapeSqlText(row["ID"]));
                t = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql);
            }
            catch
            {
                rv = "程序异常!";
            }
            return ResultMsg(t > 0, rv);
        }

        /// <summary>
        /// Returns 1 when the auditing procedure yields any row for the current user and the
        /// trimmed LevelId. It returns an empty string otherwise, including when LevelId is missing
        /// or empty.
        /// </summary>
        public string ExaminePlanTemplateGetAuditing(System.Data.DataRow Row)
        {
            string rId = "";
            if (Row.Table.Columns.Contains("LevelId") && !string.IsNullOrEmpty(Row["LevelId"].ToString()))
            {
                SqlParameter[] parameters = new SqlParameter[] { 
           		  new SqlParameter("@userCode", SqlDbType.NVarChar,36),  
                  new SqlParameter("@LevelId", SqlDbType.VarChar,36)
                };
                parameters[0].Value = bp.LoginUserCode;
                parameters[1].Value = Row["LevelId"].ToString().Trim();
                DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_CP_TaskLevel_Auditing_File", parameters, "ds").Tables[0];
                if (dt.Rows.Count > 0)
                {
                    rId = "1";
                }
            }

            return rId;
        }

        /// <summary>
        /// Checks every comma-separated LevelId with the auditing procedure and returns 1 only if
        /// each one yields a row. When LevelId is missing or empty, the answer is 1.
        /// </summary>
        public string ExaminePlanTemplateGetAuditingBatch(System.Data.DataRow Row)
        {
            string rId = "1";
            if (Row.Table.Columns.Contains("LevelId") && !string.IsNullOrEmpty(Row["LevelId"].ToString()))
            {
                // Pieces are not trimmed, so 'a, b' sends ' b' with its leading space as the
                // second id.
                string[] arr = Row["LevelId"].ToString().Split(',');
                for (int i = 0; i < arr.Length; i++)
                {
                    SqlParameter[] parameters = new SqlParameter[] { 
           		  new SqlParameter("@userCode", SqlDbType.NVarChar,36),  
                  new SqlParameter("@LevelId", SqlDbType.VarChar,36)
                };
                    parameters[0].Value = bp.LoginUserCode;
                    parameters[1].Value = arr[i];
                    DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_CP_TaskLevel_Auditing_File", parameters, "ds").Tables[0];
                    // One empty result clears the flag for good, but the loop still queries the
                    // remaining ids.
                    if (dt.Rows.Count == 0)
                    {
                        rId = "";
                    }
                }
            }

            return rId;
        }

        /// <summary>
        /// Same shape as the auditing check, but against the check procedure: 1 when it returns a
        /// row for this user and level, otherwise an empty string.
        /// </summary>
        public string ExaminePlanTemplateGetCheck(System.Data.DataRow Row)
        {
            string rId = "";
            if (Row.Table.Columns.Contains("LevelId") && !string.IsNullOrEmpty(Row["LevelId"].ToString()))
            {
                SqlParameter[] parameters = new SqlParameter[] { 
           		  new SqlParameter("@userCode", SqlDbType.NVarChar,36),  
                  new SqlParameter("@LevelId", SqlDbType.VarChar,36)
                };
                parameters[0].Value = bp.LoginUserCode;
                parameters[1].Value = Row["LevelId"].ToString().Trim();
                DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_CP_TaskLevel_Check_File", parameters, "ds").Tables[0];
                if (dt.Rows.Count > 0)
                {
                    rId = "1";
                }
            }

            return rId;
        }
        /// <summary>
        /// 获取可以看到的巡检标准（标识）
        /// </summary>
        /// <returns></returns>
        public string CanSeeTaskLevel()
        {
            string rv = "";
            // Joins the user's roles to levels whose CanSeeRoleCode contains the role's
            // SysRoleCode or is empty, and groups by LevelId to drop repeats. FOR XML PATH then
            // concatenates ',id' pieces and STUFF removes the first comma; for example, levels L1
            // and L2 give ',L1,L2' and then 'L1,L2'.
            string sql = "SELECT STUFF((SELECT ',' + ct.LevelId FROM dbo.Tb_Sys_UserRole ur LEFT JOIN dbo.Tb_Sys_Role sr ON ur.RoleCode=sr.RoleCode INNER JOIN Tb_CP_TaskLevel ct ON (CHARINDEX(sr.SysRoleCode,ct.CanSeeRoleCode)>0 OR ISNULL(ct.CanSeeRoleCode,'')='') WHERE UserCode='" + bp.LoginUserCode + "' GROUP BY ct.LevelId FOR XML PATH('')),1,1,'')";
            // The outer SELECT always yields one row. With no visible levels its value is NULL,
            // and DBNull.ToString gives an empty string.
            rv = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0].Rows[0][0].ToString();
            return rv;
        }

        #region 风险评估
        /// <summary>
        /// 风险评估列表
        /// </summary>
        /// <param name="row"></param> 
        /// <returns></returns>
        public string GetListRiskLevel(DataRow row)
        {
            // Level is matched with like, the live-row condition follows, and the filter is kept
            // for export.
            string sqlWhere = Help.GetSqlParamSplicing(row, new string[,] {
                {"Level","like" }
            });

            sqlWhere += "  AND ISNULL(IsDelete,0)=0 ";
            Bp.LoginExcelSQL = sqlWhere.ToString();
            int PageCount, Counts;
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, sqlWhere, Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "Sort", 0, "Tb_CP_RiskLevel", "ID");
            return JSONHelper.ToEasyUiGrid(ds);
        }

        /// <summary>
        /// 单条读取 
        /// </summary>
        /// <param name="row"></param> 
        /// <returns></returns>
        public string GetModelRiskLevel(DataRow row)
        {
            // Returns {} rather than an empty string when no live risk level has this ID.
            string sql = "SELECT TOP 1 * FROM  Tb_CP_RiskLevel WHERE ISNULL(IsDelete,0)=0 and ID = '" + EscapeSqlText(row["ID"]) + "'";
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
            if (dt.Rows.Count > 0)
            {
                return JSONHelper.ToJsonRow(dt.Rows[0]);
            }
            else
            {
                return "{}";
            }
        }

        /// <summary>
        /// 检查序号是否重复
        /// </summary>
        /// <param name="row"></param>
        /// <param name="opt">0-ajax验证,其他-程序内部判断</param>
        /// <returns></returns>
        public string CheckSortRepeatRiskLevel(DataRow row, int opt)
        {
            string rv = "通过!";
            bool t = true;
            try
            {
                // Same rule as the patrol-level sort check, applied to Tb_CP_RiskLevel and its ID
                // key; the same example holds.
                string sql = string.Format("SELECT TOP 1 ID FROM Tb_CP_RiskLevel WHERE ISNULL(IsDelete,0)=0 AND Sort = '{0}'", EscapeSqlText(row["Sort"]));
                string id = row["ID"].ToString();
                if (!string.IsNullOrEmpty(id))
                {
                    sql += " AND ID != '" + EscapeSqlText(id) + "'";
                }

                DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
                if (dt.Rows.Count > 0)
                {
                    t = false;
                    rv = "序号重复!";
                }
            }
            catch
            {
                // As in the patrol-level check, an exception counts as passing.
                rv = "程序异常!";
                t = true;
            }
            if (opt == 0)
            {
                return ResultMsg(t, rv);
            }
            else
            {
                return t.ToString();
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public string SaveRiskLevel(DataRow row)
        {
            int t = 0; string rv = "";
            string sql = "";
            try
            {
                // Here the key comes from the model's own ID filled from the row, and an empty ID
                // selects the insert path with a new GUID.
                Tb_CP_RiskLevel model = new Tb_CP_RiskLevel();
                AppGlobal.FillModel(row, model); //固值

                //检查序号是否重复
                if (!bool.Parse(CheckSortRepeatRiskLevel(row, 1)))
                {
                    // Returns the same three-slot failure string as the patrol-level save when the
                    // Sort is taken.
                    return string.Format(_resultMsgTemplate, "false", "序号重复,请从新填写新的序号!", "");
                }
                if (string.IsNullOrEmpty(model.ID))
                {
                    model.ID = Guid.NewGuid().ToString();
                    model.AddTime = DateTime.Now;
                    model.AddUserId = bp.LoginUserCode;
                    sql = SqlBuilderHelper.GetInsertSql<Tb_CP_RiskLevel>(model, "Tb_CP_RiskLevel");
                }
                else
                {
                    model.OperationTime = DateTime.Now;
                    model.OperationUserId = bp.LoginUserCode;
                    // The fourth argument names the creation and delete-audit fields; unlike
                    // SavePatrolLevel, it does not include IsDelete.
                    sql = SqlBuilderHelper.GetUpdateSql<Tb_CP_RiskLevel>(model, "Tb_CP_RiskLevel", "ID", "AddTime,AddUserId,DelTime,DelUserId", "");
                }

                t = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql);
            }
            catch
            {
                rv = "程序异常!";
            }
            return ResultMsg(t > 0, rv);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public string DelRiskLevel(DataRow row)
        {
            int t = 0; string rv = "";
            string sql = "";
            try
            {
                // Soft delete as for patrol levels; failure is reported when no row had this ID.
                sql = string.Format(" UPDATE Tb_CP_RiskLevel SET IsDelete=1,DelUserId='{0}',DelTime=GETDATE() WHERE ID='{1}' ", bp.LoginUserCode, EscapeSqlText(row["ID"]));
                t = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql);
            }
            catch
            {
                rv = "程序异常!";
            }
            return ResultMsg(t > 0, rv);
        }

        #endregion

        /// <summary>
        /// 专业规程搜索（用于制定任务检索）
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SpecificStandardsSearch_Project(System.Data.DataRow Row)
        {
            //Where条件

            StringBuilder StringWhere = new StringBuilder();
            StringWhere.Append(" AND ISNULL(ISDELETE,0)=0");

            //项目
            if (Row.Table.Columns.Contains("CommIDs") && !string.IsNullOrEmpty(Row["CommIDs"].ToString()))
            {
                // Everything but digits and commas is stripped before the list goes inside
                // IN(...), so '12, 15' becomes '12,15' and letters or quotes vanish entirely.
                StringWhere.Append(" AND CommID in (" + Regex.Replace(Row["CommIDs"].ToString(), @"[^0-9,]", "") + ")");
            }
            string strProcedure = "View_Tb_CP_SpecificStandardsP_Filter";
            // Sorted by community, point, object and code, keyed by SysStandId.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, StringWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "CommName,PointName,ObjName,Code", 1, strProcedure, "SysStandId");
            string sReturn = JSONHelper.ToEasyUiGrid(ds);
            return sReturn;
        }

        /// <summary>
        /// 专业规程搜索（用于参考规程，焦点是检索人）
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SpecificStandardsSearch_Role(System.Data.DataRow Row)
        {
            //Where条件

            StringBuilder StringWhere = new StringBuilder();
            StringWhere.Append(" AND ISNULL(ISDELETE,0)=0");

            //巡检标准
            if (Row.Table.Columns.Contains("TaskLevelId") && !string.IsNullOrEmpty(Row["TaskLevelId"].ToString()))
            {
                // Exact match on one patrol level.
                StringWhere.Append(" AND TaskLevelId ='" + EscapeSqlText(Row["TaskLevelId"]) + "'");
            }

            //检索人角色
            if (Row.Table.Columns.Contains("RoleCode") && !string.IsNullOrEmpty(Row["RoleCode"].ToString()))
            {
                // The RoleCode column is searched for the given code with CHARINDEX, so rows whose
                // role list contains it match.
                StringWhere.Append(" AND CHARINDEX('" + EscapeSqlText(Row["RoleCode"]) + "', RoleCode )>0 ");
            }
            string strProcedure = "View_Tb_CP_SpecificStandardsSearchRole_Filter";
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, StringWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "CommName,PointName,ObjName,Code", 0, strProcedure, "SysStandId");
            string sReturn = JSONHelper.ToEasyUiGrid(ds);
            return sReturn;
        }

        /// <summary>
        /// 加载巡检标准下拉列表（数据于Tb_CP_TaskLevel表）
        /// </summary>
        /// <param name="Row"></param> 
        /// <returns></returns>
        public string LoadTaskLevelCombobox(System.Data.DataRow Row)
        {
            System.Text.StringBuilder StringWhere = new System.Text.StringBuilder();
            // Row is ignored, and GROUP BY returns each LevelId and name pair once. This loader
            // and the two below read through PrivateConnectionString.
            StringWhere.Append("select LevelId,TaskLevelName from dbo.Tb_CP_TaskLevel t where isnull(t.IsDelete,0)=0 group by  LevelId,TaskLevelName ");
            DataSet ds = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(StringWhere.ToString());
            return JSONHelper.FromDataTable(ds.Tables[0]);
        }

        /// <summary>
        /// 加载专业下拉列表（数据于Tb_CP_Dictionary条件“所属专业”）
        /// </summary>
        /// <param name="Row"></param> 
        /// <returns></returns>
        public string LoadProfessionalNameCombobox(System.Data.DataRow Row)
        {
            System.Text.StringBuilder StringWhere = new System.Text.StringBuilder();
            // Only entries of one fixed DType are offered, as Id and Name columns.
            StringWhere.Append("select Id,Name from dbo.Tb_CP_Dictionary t where isnull(t.IsDelete,0)=0 and  t.DType='所属专业'");
            DataSet ds = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(StringWhere.ToString());
            return JSONHelper.FromDataTable(ds.Tables[0]);
        }

        /// <summary>
        /// 获取所有巡检点项
        /// </summary>
        /// <param name="Row"></param> 
        /// <returns></returns>
        public string PointNameCombobox(System.Data.DataRow Row)
        {
            System.Text.StringBuilder StringWhere = new System.Text.StringBuilder();
            // Aliases the point key and name to Id and Name, the same column shape as the
            // professional loader.
            StringWhere.Append("SELECT SysPointId AS Id, PointName AS Name FROM Tb_CP_SysPoint WHERE 1 = 1 AND ISNULL(IsDelete, 0) = 0");
            DataSet ds = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(StringWhere.ToString());
            return JSONHelper.FromDataTable(ds.Tables[0]);
        }

        /// <summary>
        /// 获取巡查对象（空房巡查）
        /// </summary>
        /// <param name="Row"></param> 
        /// <returns></returns>
        public string GetListDataTableSysPointObject_VacantRoom(System.Data.DataRow row)
        {
            // CommType and SysPointId are passed as quoted positional arguments, followed by a
            // fixed patrol-kind literal; the renovation variant differs only in that literal.
            string sql = string.Format("EXEC Proc_Tb_CP_SysPointObject_Filter '{0}','{1}','空房巡查'", EscapeSqlText(row["CommType"]), EscapeSqlText(row["SysPointId"]));
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
            return JSONHelper.DataTableToEasyUiJson(dt);
        }

        /// <summary>
        /// 获取空房巡查参数列表
        /// </summary>
        /// <param name="row"></param> 
        /// <returns></returns>
        public string GetListProjectPoint_VacantRoom(System.Data.DataRow row)
        {
            // The spliced result is the whole filter and may be empty. BuildName and RegionName
            // use like, the region and building numbers use IntIn, and CommID uses equality.
            string sql = Help.GetSqlParamSplicing(row, new string[,] {
                {"BuildName","like" },
                {"RegionName","like" },
                {"RegionSNum","IntIn" },
                {"BuildSNum","IntIn" },
                {"CommID","=" }
            });
            Bp.LoginExcelSQL = sql.ToString();
            int PageCount, Counts;
            // Pages the building view ordered by BuildSnum and keyed by ID.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, sql, Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "BuildSnum", 0, "View_Building_Tb_CP_Point_VacantRoom_Filter", "ID");
            return JSONHelper.ToEasyUiGrid(ds);
        }

        /// <summary>
        /// 获取栋别列表
        /// </summary>
        /// <param name="row"></param> 
        /// <returns></returns>
        private string GetListRegion(System.Data.DataRow row)
        {
            string sql = @"SELECT * FROM Tb_HSPR_Region WHERE ISNULL(IsDelete,0)=0";
            // Lists the live regions for the given CommID, unpaged.
            sql = sql + Help.GetSqlParamSplicing(row, new string[,] {
                { "CommID", "=" }
            });

            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
            return JSONHelper.FromDataTable(dt);
        }

        /// <summary>
        /// 获取巡检点项目列表
        /// </summary>
        /// <param name="row"></param> 
        /// <returns></returns>
        private string GetListSysPoint(System.Data.DataRow row)
        {
            string sql = @"SELECT * FROM View_Tb_CP_SysPointList WHERE ISNULL(IsDelete,0)=0";
            // TaskTypeName is matched with like against the point list view.
            sql = sql + Help.GetSqlParamSplicing(row, new string[,] {
                { "TaskTypeName", "like" }
            });

            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
            return JSONHelper.FromDataTable(dt);
        }

        /// <summary>
        /// 获取巡查对象
        /// </summary>
        /// <param name="row"></param> 
        /// <returns></returns>
        private string GetListDataTableSysPointObject(System.Data.DataRow row)
        {
            string sql = "SELECT * FROM View_Tb_CP_SysPointObject_Filter WHERE ISNULL(IsDelete,0)=0 ";
            // StandardCount uses the num>= form, CommType uses CharIndex and TaskTypeName uses
            // like.
            string sqlWhere = Help.GetSqlParamSplicing(row, new string[,] {
                { "SysPointId","=" },
                { "StandardCount","num>=" } ,
                {"CommType","CharIndex" } ,
                 {"TaskTypeName","like" }
            });
            // ORDER BY goes after the filter, and only the filter, not the ordering, is stored for
            // export.
            sql += sqlWhere + " ORDER BY Sort";
            Bp.LoginExcelSQL = sqlWhere;//导出excel
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
            return JSONHelper.DataTableToEasyUiJson(dt);
        }

        /// <summary>
        /// 获取空房巡查楼层信息
        /// </summary>
        /// <param name="row"></param> 
        /// <returns></returns>
        public string GetModelProjectPoint_VacantRoom(System.Data.DataRow row)
        {
            string rv = "{}";
            // WHERE 1=1 gives the spliced BuildSnum and CommID conditions something to attach to.
            // There is no delete filter, and when neither value is sent, the first row of the view
            // is returned.
            string sql = "SELECT TOP 1 * FROM  View_Tb_CP_Point_VacantRoom_Filter WHERE 1=1 ";

            sql += Help.GetSqlParamSplicing(row, new string[,] {
                 { "BuildSnum", "=" }, { "CommID", "=" }
            });
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
            if (dt.Rows.Count > 0)
            {
                // {} is returned when nothing matches.
                rv = JSONHelper.ToJsonRow(dt.Rows[0]);
            }
            return rv;
        }

        /// <summary>
        /// 保存空房巡查的楼号
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public string SaveProjectPoint_VacantRoom(System.Data.DataRow row)
        {
            // Both models are filled from the same row: the first decides which buildings and
            // objects are written, and the second becomes the building-set insert.
            Tb_CP_PointObject_VacantRoom model = new Tb_CP_PointObject_VacantRoom(); Tb_CP_Point_VacantRoom modelPointBuildingSet = new Tb_CP_Point_VacantRoom();
            int t = 0; string rv = ""; string sql = string.Empty;
            try
            {
                AppGlobal.FillModel(row, model); //固值
                AppGlobal.FillModel(row, modelPointBuildingSet); //固值
                modelPointBuildingSet.AddUserId = bp.LoginUserCode;
                modelPointBuildingSet.AddTime = DateTime.Now;
                // A non-empty ID means editing one building, so a single block is built for the
                // current BuildSnum.
                if (!string.IsNullOrEmpty(model.ID))//编辑
                {
                    // CommType and TaskTypeName must exist as columns in the row, or the indexer
                    // throws before any SQL runs.
                    sql = GetSqlUpdateProjectPoint_VacantRoom(model, modelPointBuildingSet, row["CommType"].ToString(), row["TaskTypeName"].ToString());
                }
                else //单个或批量新增
                {
                    sql = string.Empty;
                    // Outer commas are trimmed before splitting, so ',3,5,' yields 3 and 5 and one
                    // block per building is appended. Each block is rendered to text at once, so
                    // changing both models on the next pass leaves earlier blocks intact. A
                    // missing BuildSnum throws here and is reported as an exception.
                    string[] arrBuildSnum = model.BuildSnum.Trim(',').Split(',');
                    foreach (string item in arrBuildSnum)
                    {
                        model.BuildSnum = item;
                        modelPointBuildingSet.BuildSnum = item;
                        sql += GetSqlUpdateProjectPoint_VacantRoom(model, modelPointBuildingSet, row["CommType"].ToString(), row["TaskTypeName"].ToString());
                    }
                }

                // All blocks run in one ExecuteSql call, and success is a positive affected-row
                // count.
                t = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(sql);
            }
            catch
            {
                rv = "程序异常!";
            }
            return ResultMsg(t > 0, rv);
        }

        /// <summary>
        /// 空房巡查SQL配置项
        /// </summary>
        /// <param name="model"></param>
        /// <param name="modelPointBuildingSet"></param>
        /// <param name="commType"></param>
        /// <returns></returns>
        private string GetSqlUpdateProjectPoint_VacantRoom(Tb_CP_PointObject_VacantRoom model, Tb_CP_Point_VacantRoom modelPointBuildingSet, string commType, string taskTypeName)
        {
            // The leading semicolon separates this block from the previous one when several
            // buildings are concatenated. Existing building-set and object rows for this building
            // and community are deleted first. Object rows are then copied from the view with new
            // ids, the current user and the server time.
            string sql = @"; DELETE Tb_CP_Point_VacantRoom WHERE BuildSnum='" + EscapeSqlText(model.BuildSnum) + "' and commid='" + EscapeSqlText(model.CommID) + @"';
                        DELETE Tb_CP_PointObject_VacantRoom WHERE BuildSnum='" + EscapeSqlText(model.BuildSnum) + "' and commid='" + EscapeSqlText(model.CommID) + @"'; 
                        INSERT INTO Tb_CP_PointObject_VacantRoom(ID, SysObjId, SysPointId, AddUserId, AddTime, BuildSnum, CommID)
                        SELECT NEWID(),SysObjId,SysPointId,'" + bp.LoginUserCode + "',GETDATE(),'" + EscapeSqlText(model.BuildSnum) + "','" + EscapeSqlText(model.CommID) + @"' FROM View_Tb_CP_SysPointObject_Filter 
                        WHERE  1=1";

            // With SysObjId set, only the listed objects are copied, so 'a,b' becomes IN('a','b').
            // Without it, every row of the view is copied.
            if (!string.IsNullOrEmpty(model.SysObjId))
            {
                sql = sql + "  AND SysObjId IN('" + string.Join("','", EscapeSqlText(model.SysObjId).Split(',')) + "')";
            }
            // A new key is generated on each call, so every building in a batch gets its own
            // building-set row.
            modelPointBuildingSet.ID = Guid.NewGuid().ToString();
            // The building-set INSERT text follows the object copy within the same block.
            sql += SqlBuilderHelper.GetInsertSql<Tb_CP_Point_VacantRoom>(modelPointBuildingSet, "Tb_CP_Point_VacantRoom");
            return sql;
        }
        /// <summary>
        /// 获取项目巡查点-巡查对象（空房巡查）【向导模式：编辑】
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string GetListProjectPointObject_VacantRoom(System.Data.DataRow row)
        {
            // Builds an EXEC with four quoted arguments in the order CommType, SysPointId, CommID,
            // BuildSNum, each value taken through Help.GetFormatString.
            string sql = "EXEC Proc_Tb_CP_SysPointObject_VacantRoom_Filter '" + Help.GetFormatString(row, "CommType") + "','" + Help.GetFormatString(row, "SysPointId") + "','" + Help.GetFormatString(row, "CommID") + "','" + Help.GetFormatString(row, "BuildSNum") + "'";
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
            return JSONHelper.DataTableToEasyUiJson(dt);
        }

        /// <summary>
        /// 获取巡查对象（装修巡查）
        /// </summary>
        /// <param name="Row"></param> 
        /// <returns></returns>
        public string GetListDataTableSysPointObject_RenovationRoom(System.Data.DataRow row)
        {
            // Same as the vacant-room object query, but with the renovation patrol literal as the
            // third argument.
            string sql = string.Format("EXEC Proc_Tb_CP_SysPointObject_Filter '{0}','{1}','装修巡查'", EscapeSqlText(row["CommType"]), EscapeSqlText(row["SysPointId"]));
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
            return JSONHelper.DataTableToEasyUiJson(dt);
        }

        /// <summary>
        /// 获取装修巡查参数列表
        /// </summary>
        /// <param name="row"></param> 
        /// <returns></returns>
        public string GetListProjectPoint_RenovationRoom(System.Data.DataRow row)
        {
            // Same filter set as the vacant-room list; only the paged view differs.
            string sql = Help.GetSqlParamSplicing(row, new string[,] {
                {"BuildName","like" },
                {"RegionName","like" },
                {"RegionSNum","IntIn" },
                {"BuildSNum","IntIn" },
                {"CommID","=" }
            });
            Bp.LoginExcelSQL = sql.ToString();
            int PageCount, Counts;
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, sql, Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "BuildSnum", 0, "View_Building_Tb_CP_Point_RenovationRoom_Filter", "ID");
            return JSONHelper.ToEasyUiGrid(ds);
        }
        /// <summary>
        /// 获取项目巡查点-巡查对象（装修巡查）【向导模式：编辑】
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string GetListProjectPointObject_RenovationRoom(System.Data.DataRow row)
        {
            // Mirrors the vacant-room wizard lookup, calling the renovation procedure with the
            // same four arguments in the same order.
            string sql = "EXEC Proc_Tb_CP_SysPointObject_RenovationRoom_Filter '" + Help.GetFormatString(row, "CommType") + "','" + Help.GetFormatString(row, "SysPointId") + "','" + Help.GetFormatString(row, "CommID") + "','" + Help.GetFormatString(row, "BuildSNum") + "'";
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
            return JSONHelper.DataTableToEasyUiJson(dt);
        }
        #endregion
    }
}
