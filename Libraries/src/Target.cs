/*
 * Serves target-plan requests. Operate reads the first row of the request table and hands it, by
 * operation name, to a private handler. Each handler builds SQL or calls a stored procedure and
 * returns a JSON string. Values from the request that are spliced into SQL text go through
 * EscapeSql first. Saving plan details or implementation details follows a fixed order: clear the
 * plan's rows from a temp table, bulk-copy the posted JSON rows into it, then run a save procedure
 * keyed by the plan ID. Most handlers catch exceptions and return a serialized ExecResult with the
 * message and exception text.
 */
using ELBELIA.DBUtility;
using ELBELIA.Model.Emergency;
using Model.SystemBase;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Libraries
{
    public class Target : PubInfo
    {
        /// <summary>
        /// PageCount and Counts are filled as out parameters by BaseGetData.GetList on each plan
        /// list request. They are instance fields, so their values persist between calls on the
        /// same object.
        /// </summary>
        private int PageCount;
        private int Counts;
        /// <summary>
        /// A BasePage created with this object. Its LoginUserCode and LoginSQLConnStr are read by
        /// DepMenuList and by the save procedures in SqlBulkCopyByDatatable.
        /// </summary>
        private BasePage bp = new BasePage();

        /// <summary>
        /// Only the first row of data is read, so a table with no rows throws before dispatch. An
        /// opType that matches no case falls through the switch and returns an empty string.
        /// </summary>
        public override string Operate(string opType, DataTable data)
        {
            string strRet = string.Empty;
            DataRow Row = data.Rows[0];
            switch (opType)
            {
                case "GetTargetPlanList":
                    strRet = GetTargetPlanList(Row);
                    break;
                case "SaveTargetPlan":
                    strRet = SaveTargetPlan(Row);
                    break;
                case "GetTaregetPlanByID":
                    strRet = GetTaregetPlanByID(Row);
                    break;
                case "DelTargetPlan":
                    strRet = DelTargetPlan(Row);
                    break;
                case "InitTargetPlanList":
                    strRet = InitTargetPlanList(Row);
                    break;
                case "ValidateTargetPlanIsDo":
                    strRet = ValidateTargetPlanIsDo(Row);
                    break;
                case "DepMenuList":
                    strRet = DepMenuList(Row);
                    break;
                case "GetTargetImplementList":
                    strRet = GetTargetImplementList(Row);
                    break;
                case "SaveTargetImplement":
                    strRet = SaveTargetImplement(Row);
                    break;
            }
            return strRet;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(object value)
        {
            // Doubles every single quote so the value can sit inside a quoted T-SQL literal, e.g.
            // O'Neil becomes O''Neil. Convert.ToString turns a null object into an empty string.
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// 获取指标计划列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetTargetPlanList(DataRow dr)
        {
            try
            {
                // The base condition hides soft-deleted rows, treating a NULL IsDelete as not
                // deleted. Each optional filter below is added only when its column exists in the
                // row and is non-empty.
                string SqlWhere = "  AND ISNULL(IsDelete,0)=0 ";

                #region 筛选条件
                if (dr.Table.Columns.Contains("CommID") && dr["CommID"].ToString() != "")
                {
                    SqlWhere += " " +
                           "  AND ISNULL(CommID,0)='" + EscapeSql(dr["CommID"].ToString()) + "' ";
                }
                if (dr.Table.Columns.Contains("OrganCode") && dr["OrganCode"].ToString() != "")
                {
                    SqlWhere += " " +
                           "  AND ISNULL(OrganCode,0)='" + EscapeSql(dr["OrganCode"].ToString()) + "' ";
                }
                #endregion

                // Pages over View_Tb_Target_PlanFilter with ID as key and PlanYear as the sort
                // column. page and rows must be present and numeric, otherwise Convert.ToInt32
                // throws into the catch below.
                DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, SqlWhere, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"]), "PlanYear", 1, "View_Tb_Target_PlanFilter", "ID");
                return JSONHelper.ToEasyUiGrid(ds);
            }
            catch (Exception e)
            {
                // On failure the caller gets an ExecResult with the exception text instead of a
                // grid payload.
                ExecResult r = new ExecResult();
                r.msg = "程序异常!";
                r.data = e.ToString();
                return JsonConvert.SerializeObject(r);
            }
        }

        /// <summary>
        /// 保存指标计划
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string SaveTargetPlan(DataRow dr)
        {
            ExecResult r = new ExecResult();
            string strSql = string.Empty;
            try
            {
                // AppGlobal.FillModel copies the row's values onto the model. The branch below
                // then stamps either the creator or the updater, with the current time.
                ELBELIA.Model.Target.Tb_Target_Plan model = new ELBELIA.Model.Target.Tb_Target_Plan();
                AppGlobal.FillModel(dr, model);
                // Only an OpType of exactly "insert" (case-sensitive) inserts; every other value
                // takes the update path.
                if (dr["OpType"].ToString() == "insert")
                {
                    model.AddUserId = Bp.LoginUserCode;
                    model.AddTime = DateTime.Now;
                    strSql = SqlBuilderHelper.GetInsertSql<ELBELIA.Model.Target.Tb_Target_Plan>(model, "");
                }
                else
                {
                    model.UpdateUserId = Bp.LoginUserCode;
                    model.UpdateTime = DateTime.Now;
                    // The update is keyed on ID. The trailing list of five column names is passed
                    // to GetUpdateSql, which decides how they are applied.
                    strSql = SqlBuilderHelper.GetUpdateSql<ELBELIA.Model.Target.Tb_Target_Plan>(model, "", "ID", "", "PlanEditUserCode,Remark,UpdateUserId,UpdateTime");
                }
                // Details are written before the plan row. The temp rows for this plan ID are
                // deleted, the posted JSON is turned into a DataTable and bulk-copied, and
                // SqlBulkCopyByDatatable then runs the detail save procedure. If any of these
                // steps throws, strSql is never executed, so the plan row is not saved.
                if (dr.Table.Columns.Contains("PlanDetailResult") && dr["PlanDetailResult"].ToString() != "")
                {
                    new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql("DELETE Tb_Target_PlanDetailTemp WHERE PlanID='" + EscapeSql(model.ID) + "'");
                    string jsonRet = dr["PlanDetailResult"].ToString();
                    var oDate = JSONHelper.JsonToDataTable(jsonRet);
                    SqlBulkCopyByDatatable(Bp.LoginSQLConnStr, "Tb_Target_PlanDetailTemp", oDate, model);
                }
                // result is true when the insert or update affects at least one row.
                r.result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql) > 0;
            }
            catch (System.Exception ex)
            {
                r.msg = "程序异常!";
                r.data = ex.ToString();
            }
            return JsonConvert.SerializeObject(r);
        }

        /// <summary>
        /// 根据ID获取指标计划
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetTaregetPlanByID(DataRow dr)
        {
            try
            {
                // Help.GetSqlParamSplicing builds the extra condition from the row's ID column
                // using "=".
                string SqlParam = Help.GetSqlParamSplicing(dr, new string[,]
               {
                            {"ID","="},
               });
                string sql = @"SELECT * FROM  View_Tb_Target_PlanFilter WHERE ISNULL(IsDelete,0)=0 " + SqlParam;
                DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
                // Returns the matching rows as a bare JSON array, not wrapped in an ExecResult.
                // When nothing matches, this is an empty array "[]".
                return JsonConvert.SerializeObject(dt);
            }
            catch (System.Exception ex)
            {
                ExecResult r = new ExecResult();
                r.msg = "程序异常!";
                r.data = ex.ToString();
                return JsonConvert.SerializeObject(r);
            }
        }

        /// <summary>
        /// 刪除指標計划
        /// </summary>
        /// <returns></returns>
        private string DelTargetPlan(DataRow dr)
        {
            ExecResult r = new ExecResult();
            string strSql = "";
            try
            {
                // idList arrives as IDs joined by the three characters quote-comma-quote. Each
                // piece is escaped and the pieces are rejoined, so the whole list fits between the
                // outer quotes of IN ('...'). For example, a','b yields IN ('a','b').
                string idList = string.Join("','", dr["idList"].ToString().Split(new string[] { "','" }, StringSplitOptions.None).Select(id => EscapeSql(id)));
                // Soft-deletes the plans and their detail rows in one batch, setting the deleting
                // user and time. result depends on the affected-row count that ExecuteSql reports
                // for the batch.
                strSql = @" UPDATE Tb_Target_Plan SET IsDelete=1,DelUserId='" + Bp.LoginUserCode + "',DelTime=GETDATE() WHERE ISNULL(IsDelete,0)=0 AND ID in ('" + idList + "'); " +
                         @" UPDATE Tb_Target_PlanDetail SET IsDelete=1,DelUserId='" + Bp.LoginUserCode + "',DelTime=GETDATE() WHERE ISNULL(IsDelete,0)=0 AND PlanID in ('" + idList + "')";
                r.result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql) > 0;
            }
            catch (System.Exception ex)
            {
                r.msg = "程序异常!";
                r.data = ex.ToString();
            }
            return JsonConvert.SerializeObject(r);
        }

        /// <summary>
        /// 验证指标计划是否存在
        /// </summary>
        /// <returns></returns>
        private string ValidateTargetPlanIsDo(DataRow dr)
        {
            ExecResult r = new ExecResult();
            string strSql = string.Empty;
            try
            {
                // Looks for a non-deleted plan with the same PlanYear, CommID and OrganCode. All
                // three columns must exist in the row, or the lookup throws into the catch.
                strSql = @" SELECT * FROM Tb_Target_Plan t WHERE ISNULL(t.IsDelete,0)=0 AND t.PlanYear='" + EscapeSql(dr["PlanYear"].ToString()) + "' AND t.CommID='" + EscapeSql(dr["CommID"].ToString()) + "' AND t.OrganCode='" + EscapeSql(dr["OrganCode"].ToString()) + "'  ";
                DataTable dtPlanCount = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(strSql).Tables[0];
                // result is set to true only when no such plan exists, meaning a new one may be
                // created. When a plan already exists, result is left unset.
                if (dtPlanCount.Rows.Count == 0)
                {
                    r.result = true;
                }
                
            }
            catch (System.Exception ex)
            {
                r.msg = "程序异常!";
                r.data = ex.ToString();
            }
            return JsonConvert.SerializeObject(r);
        }

        /// <summary>
        /// 制定新年度目标计划表 初始化
        /// </summary>
        /// <returns></returns>
        private string InitTargetPlanList(DataRow Row)
        {
            ExecResult r = new ExecResult();
            string strSql = string.Empty;
            try
            {
                // Runs the init procedure on PubConstant.PrivateConnectionString rather than the
                // login connection. PlanYear is declared as Int but receives the row's string, so
                // ADO.NET converts it when the command executes, and a non-numeric year fails at
                // that point.
                SqlParameter[] parameters = {
                            new SqlParameter("@PlanID", SqlDbType.VarChar,50),
                            new SqlParameter("@PlanYear", SqlDbType.Int),
                            new SqlParameter("@CommID", SqlDbType.VarChar,50),
                            new SqlParameter("@OrganCode", SqlDbType.VarChar,50)
                                                   };
                parameters[0].Value = Row["PlanID"].ToString();
                parameters[1].Value = Row["PlanYear"].ToString();
                parameters[2].Value = Row["CommID"].ToString();
                parameters[3].Value = Row["OrganCode"].ToString();
                DataTable ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Target_PlanDetailInit", parameters, "RetDataSet").Tables[0];
                // Only the first result table is used. It is serialized into r.data, so the
                // payload is a JSON string nested inside the ExecResult JSON.
                r.data = JsonConvert.SerializeObject(ds);
                r.result = true;
            }
            catch (System.Exception ex)
            {
                r.msg = "程序异常!";
                r.data = ex.ToString();
            }
            return JsonConvert.SerializeObject(r);
        }
        /// <summary>
        /// 目标执行情况跟踪列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string GetTargetImplementList(DataRow Row)
        {
            try
            {
                // Takes the same four inputs as InitTargetPlanList but calls the
                // implementation-tracking procedure.
                SqlParameter[] parameters = {
                            new SqlParameter("@PlanID", SqlDbType.VarChar,50),
                            new SqlParameter("@PlanYear", SqlDbType.Int),
                            new SqlParameter("@CommID", SqlDbType.VarChar,50),
                            new SqlParameter("@OrganCode", SqlDbType.VarChar,50)
                                                   };
                parameters[0].Value = Row["PlanID"].ToString();
                parameters[1].Value = Row["PlanYear"].ToString();
                parameters[2].Value = Row["CommID"].ToString();
                parameters[3].Value = Row["OrganCode"].ToString();
                DataTable ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Target_PlanImplementInit", parameters, "RetDataSet").Tables[0];
                // On success returns EasyUI JSON; on failure the catch returns only the plain
                // exception message, not an ExecResult.
                return JSONHelper.DataTableToEasyUiJson(ds);
            }
            catch (System.Exception ex)
            {
                return ex.Message.ToString();
            }
        }
        /// <summary>
        /// 保存指标计划执行情况
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string SaveTargetImplement(DataRow dr)
        {
            ExecResult r = new ExecResult();
            string strSql = string.Empty;
            try
            {
                // Only the implementation detail rows are saved here; the plan row itself is never
                // written.
                ELBELIA.Model.Target.Tb_Target_Plan model = new ELBELIA.Model.Target.Tb_Target_Plan();
                AppGlobal.FillModel(dr, model);
                // result becomes true only when PlanImplementDetailResult is present and non-empty
                // and the delete, bulk copy and save procedure all finish. With no payload,
                // nothing runs and result stays unset.
                if (dr.Table.Columns.Contains("PlanImplementDetailResult") && dr["PlanImplementDetailResult"].ToString() != "")
                {
                    new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql("DELETE Tb_Target_PlanImplementTemp WHERE PlanID='" + EscapeSql(model.ID) + "'");
                    string jsonRet = dr["PlanImplementDetailResult"].ToString();
                    var oDate = JSONHelper.JsonToDataTable(jsonRet);
                    SqlBulkCopyByDatatable(Bp.LoginSQLConnStr, "Tb_Target_PlanImplementTemp", oDate, model);
                    r.result = true;
                }
            }
            catch (System.Exception ex)
            {
                r.msg = "程序异常!";
                r.data = ex.ToString();
            }
            return JsonConvert.SerializeObject(r);
        }
        /// <summary>
        /// 树形下拉框为登录人组织架构下的科室部门
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string DepMenuList(DataRow Row)
        {
            // Assigns a static connection string on DbHelperSQL, which affects every later user of
            // that class. The procedure below runs through a new DbHelperSQLP on bp's connection.
            // This handler has no try, so errors reach Operate's caller.
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] parameters = {
                            new SqlParameter("@UserCode", SqlDbType.VarChar,3999),
                            new SqlParameter("@OrganCode",SqlDbType.VarChar,3999)
                            };
            parameters[0].Value = bp.LoginUserCode;
            // The procedure always receives an empty OrganCode.
            parameters[1].Value = "";//手动置空
            DataTable ds = new DbHelperSQLP(bp.LoginSQLConnStr).RunProcedure("Proc_Target_PlanProjectComm", parameters, "dt").Tables[0];

            EasyUiTree et = new EasyUiTree();
            string attrs = "OrganCode,CommID,ParentCode,CommType,IsUse";
            // Builds the tree with OrganCode as node id, OrganName as text and ParentCode as the
            // parent link. The five listed columns are carried as node attributes.
            string json = et.GetTreeJsonByTable(ds, "OrganCode", "OrganName", "ParentCode", "", attrs);
            return json;
        }
        /// <summary>
        /// 批量新增子表
        /// </summary>
        /// <param name="connectionString"></param>
        /// <param name="TableName"></param>
        /// <param name="dt"></param>
        private void SqlBulkCopyByDatatable(string connectionString, string TableName, DataTable dt, ELBELIA.Model.Target.Tb_Target_Plan model)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                // UseInternalTransaction wraps each batch in a transaction. With the default batch
                // size all rows form one batch, so a failed copy leaves none of them in the table.
                using (SqlBulkCopy sqlbulkcopy = new SqlBulkCopy(connectionString, SqlBulkCopyOptions.UseInternalTransaction))
                {
                    try
                    {
                        sqlbulkcopy.DestinationTableName = TableName;//数据库中对应的表名
                                                                     //column数据列对应
                        for (int i = 0; i < dt.Columns.Count; i++)
                        {
                            // Columns are mapped to destination columns of the same name, so each
                            // column in the posted JSON must exist in the destination table or
                            // WriteToServer throws.
                            sqlbulkcopy.ColumnMappings.Add(dt.Columns[i].ColumnName, dt.Columns[i].ColumnName);
                        }
                        sqlbulkcopy.WriteToServer(dt);
                        // The table name selects which save procedure processes the temp rows. The
                        // plan-detail procedure also receives the year, CommID and OrganCode from
                        // the model; the implementation procedure gets only the plan ID and user.
                        // Any other table name copies rows and calls no procedure.
                        if (TableName == "Tb_Target_PlanDetailTemp")
                        {
                            SqlParameter[] parameters = {
                            new SqlParameter("@PlanID", SqlDbType.VarChar,50),
                            new SqlParameter("@PlanYear", SqlDbType.Int),
                            new SqlParameter("@CommID", SqlDbType.VarChar,50),
                            new SqlParameter("@OrganCode", SqlDbType.VarChar,50),
                            new SqlParameter("@UserCode", SqlDbType.VarChar,50)
                                                   };
                            parameters[0].Value = model.ID;
                            parameters[1].Value = model.PlanYear;
                            parameters[2].Value = model.CommID;
                            parameters[3].Value = model.OrganCode;
                            parameters[4].Value = bp.LoginUserCode;
                            new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Target_PlanDetailSave", parameters, "RetDataSet");
                        }
                        if (TableName == "Tb_Target_PlanImplementTemp")
                        {
                            SqlParameter[] parameters = {
                            new SqlParameter("@PlanID", SqlDbType.VarChar,50),
                            new SqlParameter("@UserCode", SqlDbType.VarChar,50)
                                                   };
                            parameters[0].Value = model.ID;
                            parameters[1].Value = bp.LoginUserCode;
                            new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_Target_PlanImplementSave", parameters, "RetDataSet");
                        }
                    }
                    catch (Exception e)
                    {
                        // Rethrows, so the calling handler's catch records the failure in its
                        // ExecResult.
                        throw e;
                    }
                }
            }
        }
    }
}
