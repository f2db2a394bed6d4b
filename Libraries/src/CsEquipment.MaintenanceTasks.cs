/*
 * Runs maintenance-task and equipment operations for a partial class. Each method takes one
 * DataRow of request fields, reads or writes SQL Server tables, views or stored procedures, and
 * returns a string: a JSON grid, the first cell of a procedure result, or a fixed "" or "true".
 * Most methods get their connection string from GetBurstConnection using the row's CommId, with
 * "Read" for queries and "Main" for writes. Several task methods receive a comma-separated id list
 * and match it with CHARINDEX, so one call can act on many tasks. The paged list methods write the
 * SQLConnStr, PageCount and Counts members, so those members hold the values from the most recent
 * list call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Libraries
{
    public partial class CsEquipment : PubInfo
    {
        /// <summary>
        /// Returns the TaskNO values, joined by commas, of the tasks whose TaskId occurs in
        /// Row["TaskId"] and whose ExecuteBeginTime compares greater than the empty string. It
        /// returns "" when no task matches. A non-empty result means at least one listed task has
        /// an execute begin time recorded.
        /// </summary>
        public string IsTaskDid_Maintenance(DataRow Row)
        {
            string sqlwhere = "";
            string isImple = "";
            string SQLRead = "";
            SQLRead = bp.GetBurstConnection(Row["CommId"].ToString(), "EQ", "Read");
            IDbConnection conn1 = new System.Data.SqlClient.SqlConnection(SQLRead);
            // CHARINDEX(TaskId, list) > 0 is true when the stored TaskId appears anywhere inside
            // the supplied comma-separated list. Single quotes are doubled so the list stays
            // inside the SQL string literal.
            sqlwhere = "SELECT TaskNO FROM Tb_Eq_Task_Maintenance WHERE CHARINDEX(TaskId,'" + Row["TaskId"].ToString().Replace("'", "''") + "')>0 and ExecuteBeginTime>''";
            IDataReader dr = Dapper.SqlMapper.ExecuteReader(conn1, sqlwhere, null, null, null, null);
            // The reader is read completely into a DataTable before it is disposed, so dt stays
            // usable after the next two lines.
            System.Data.DataTable dt = Dapper.DataConversion.ToDataSet(dr).Tables[0];
            dr.Dispose();
            dr.Close();
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Each TaskNO is added with a leading comma. For matches T1 and T2 this builds
                    // ",T1,T2".
                    isImple = isImple + "," + dt.Rows[i]["TaskNO"];
                }
                // Drops the leading comma, so ",T1,T2" becomes "T1,T2". This line only runs when
                // at least one row was appended.
                isImple = isImple.Substring(1, isImple.Length - 1);
            }
            return isImple;
        }

        /// <summary>
        /// Deletes the listed tasks together with their equipment rows and equipment-line rows on
        /// the community's Main connection. It then lowers TaskNum on the produce record and on the
        /// per-community produce record. The two batches are separate Query calls on different
        /// connection strings. If the delete call throws, the counts are not changed.
        /// </summary>
        public string DelTask_Maintenance(DataRow Row)
        {
            string[] strings = AppGlobal.ChkStr(Row["TaskId"].ToString()).Split(',');
            string sql = "";
            string sql1 = "";
            string SQLMain = "";
            // iLen is the number of comma-separated pieces after AppGlobal.ChkStr. For "a,b,c" it
            // is 3, and both TaskNum columns drop by 3 whatever number of rows the deletes
            // removed.
            int iLen = strings.Length;
            SQLMain = bp.GetBurstConnection(Row["CommId"].ToString(), "EQ", "Main");
            string taskIds = Row["TaskId"].ToString().Replace("'", "''");
            // The parent task rows are deleted first and the child equipment and line rows after
            // them, all in one batch that uses the same CHARINDEX list match.
            sql1 = "DELETE FROM dbo.Tb_Eq_Task_Maintenance WHERE CHARINDEX(TaskId,'" + taskIds + "')>0;" +
                "DELETE FROM dbo.Tb_Eq_TaskEquipment_Maintenance WHERE CHARINDEX(TaskId,'" + taskIds + "')>0; " +
            "DELETE FROM dbo.Tb_Eq_TaskEquipmentLine_Maintenance WHERE CHARINDEX(TaskId,'" + taskIds + "')>0";
            ELBELIA.DBUtility.DbHelperSQLP pdb = new ELBELIA.DBUtility.DbHelperSQLP(SQLMain);
            pdb.Query(sql1);
            // Placeholders {0} and {2} both receive iLen. TaskProduceId selects the produce row
            // and TPCId selects the per-community row.
            sql = string.Format("UPDATE dbo.Tb_Eq_TaskProduce_Maintenance SET TaskNum=TaskNum-{0} WHERE TaskProduceId='{1}';" +
                 "UPDATE dbo.Tb_Eq_TaskProduce_Comm_Maintenance SET TaskNum=TaskNum-{2} WHERE ID='{3}'", iLen, Row["TaskProduceId"].ToString().Replace("'", "''"), iLen, Row["TPCId"].ToString().Replace("'", "''"));
            ELBELIA.DBUtility.DbHelperSQLP pdbC = new ELBELIA.DBUtility.DbHelperSQLP(bp.LoginSQLConnStr);
            pdbC.Query(sql);
            return "";
        }

        /// <summary>
        /// Calls Proc_Eq_IsTaskProduceImplement_Maintenance on the private connection with the
        /// trimmed TaskProduceId. It returns the first cell of the first result table as a string.
        /// If the procedure returns no rows, Rows[0] throws.
        /// </summary>
        public string IsTaskProduceImplement_Maintenance(DataRow Row)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@TaskProduceId", SqlDbType.VarChar,36)			};
            parameters[0].Value = Row["TaskProduceId"].ToString().Trim();
            ELBELIA.DBUtility.DbHelperSQLP pdb = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            var ds = pdb.RunProcedure("Proc_Eq_IsTaskProduceImplement_Maintenance", parameters, "ds").Tables[0];
            return ds.Rows[0][0].ToString();
        }

        public string DelTaskProduce_Maintenance(DataRow Row)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@TaskProduceId", SqlDbType.VarChar,36),
					new SqlParameter("@UserCode", SqlDbType.VarChar,36)			};
            parameters[0].Value = Row["TaskProduceId"].ToString().Trim();
            parameters[1].Value = bp.LoginUserCode;
            ELBELIA.DBUtility.DbHelperSQLP pdb = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            var ds = pdb.RunProcedure("Proc_Eq_DeleteTaskProduce_Maintenance", parameters, "ds");
            return "";
        }


        /// <summary>
        /// Generates tasks for a plan by calling Proc_Eq_TemporaryPlanGeneration_Maintenance on the
        /// community's Main connection. Every row field is passed as a string parameter. The method
        /// returns the first cell of the first result table.
        /// </summary>
        public string TemporaryPlanGeneration_Maintenance(DataRow Row)
        {
            string SQLMain = "";
            string strc = "";
            SQLMain = bp.GetBurstConnection(Row["CommId"].ToString(), "EQ", "Main");
            string EndTime = "";
            // EndTime is optional. When the column is missing or empty, @ProduceEndTime is sent as
            // "" and the procedure decides how to treat it.
            if (Row.Table.Columns.Contains("EndTime") && Row["EndTime"].ToString() != "")
            {
                // Parsing and formatting use the current culture. Adding one day turns an end date
                // D into midnight of D+1, so the whole of day D falls inside the range the
                // procedure receives.
                DateTime dts1 = DateTime.Parse(Row["EndTime"].ToString());
                dts1 = dts1.AddDays(1);
                EndTime = dts1.ToString();
            }
            SqlParameter[] parameters = {
					new SqlParameter("@PlanId", Row["PlanId"].ToString()),
                    new SqlParameter("@CommId", Row["CommId"].ToString()),
					 new SqlParameter("@ProduceBeginTime", Row["BeginTime"].ToString()),
					 new SqlParameter("@ProduceEndTime",EndTime),
					 new SqlParameter("@AddPId", Bp.LoginUserCode),
                     new SqlParameter("@WorkTime", Row["WorkTime"].ToString()),
                     new SqlParameter("@WorkWeek", Row["WorkWeek"].ToString()),
                     new SqlParameter("@WorkMonth", Row["WorkMonth"].ToString()),
                     new SqlParameter("@FrequencyTitle", Row["FrequencyTitle"].ToString()),
                     new SqlParameter("@TaskRoleCode", Row["RoleCode"].ToString()),
                     new SqlParameter("@TaskUserCode", Row["UserCode"].ToString()),
                     new SqlParameter("@TaskRoleName", Row["RoleName"].ToString()),
                     new SqlParameter("@TaskUserName", Row["UserName"].ToString())
                 };

            ELBELIA.DBUtility.DbHelperSQLP bhelp = new ELBELIA.DBUtility.DbHelperSQLP(SQLMain);
            var ds = bhelp.RunProcedure("Proc_Eq_TemporaryPlanGeneration_Maintenance", parameters, "ds");
            strc = ds.Tables[0].Rows[0][0].ToString();
            return strc;
        }

        /// <summary>
        /// Reads the task row whose TaskId exactly equals Row["TaskId"] from
        /// View_Tb_Eq_Task_Maintenance and returns it as JSON. This is an equality test, unlike the
        /// CHARINDEX list match used by the delete and close methods.
        /// </summary>
        public string SelTaskMaintenanceEdit_Maintenance(DataRow Row)
        {
            string SQLRead = "";
            SQLRead = bp.GetBurstConnection(Row["CommId"].ToString(), "EQ", "Read");
            string strSql = "select * from View_Tb_Eq_Task_Maintenance where TaskId='" + Row["TaskId"].ToString().Replace("'", "''") + "'";
            ELBELIA.DBUtility.DbHelperSQLP pdb = new ELBELIA.DBUtility.DbHelperSQLP(SQLRead);
            DataTable dt = pdb.Query(strSql).Tables[0];
            string jsonClass = JSONHelper.FromDataTable(dt);
            return jsonClass;
        }

        /// <summary>
        /// 保存任务编辑 任务维护计划模块 Libraries.CsEquipment.SaveTaskMaintenanceEdit_Maintenance
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SaveTaskMaintenanceEdit_Maintenance(DataRow Row)
        {
            // Sends the new begin and end times and the new role and user assignment for one task
            // to Proc_Eq_SaveTaskMaintenanceEdit_Maintenance, along with the login user code. The
            // procedure's result is discarded and "" is returned.
            string SQLMain = "";
            SQLMain = bp.GetBurstConnection(Row["CommId"].ToString(), "EQ", "Main");
            SqlParameter[] parameters = {
					new SqlParameter("@TaskId", Row["TaskId"].ToString()),
					new SqlParameter("@NewBeginTime", Row["NewBeginTime"].ToString()),
					new SqlParameter("@NewEndTime", Row["NewEndTime"].ToString()),
					new SqlParameter("@NewTaskRoleCode", Row["NewTaskRoleCode"].ToString()),
					new SqlParameter("@NewTaskUserCode", Row["NewTaskUserCode"].ToString()),
					new SqlParameter("@NewTaskRoleName", Row["NewTaskRoleName"].ToString()),
					new SqlParameter("@NewTaskUserName", Row["NewTaskUserName"].ToString()),
					new SqlParameter("@UserCode", bp.LoginUserCode)
			};
            ELBELIA.DBUtility.DbHelperSQLP dp = new ELBELIA.DBUtility.DbHelperSQLP(SQLMain);
            var ds = dp.RunProcedure("Proc_Eq_SaveTaskMaintenanceEdit_Maintenance", parameters, "ds");
            return "";
        }

        /// <summary>
        /// Returns the edit history rows for one TaskId as JSON. The clause has no leading " AND"
        /// because it follows "where" directly, unlike the conditions built for the paged list
        /// methods.
        /// </summary>
        public string GetTaskMaintenanceEditHistory_Maintenance(DataRow Row)
        {
            string wherestr = "";
            if (Row.Table.Columns.Contains("TaskId") && !string.IsNullOrEmpty(Row["TaskId"].ToString()))
            {
                wherestr = wherestr + " TaskId = '" + Row["TaskId"].ToString().Replace("'", "''") + "'";
            }
            string strSql = "select * from View_Tb_Eq_TaskEditHistory_Maintenance where " + wherestr;
            string SQLRead = "";
            SQLRead = bp.GetBurstConnection(Row["CommId"].ToString(), "EQ", "Read");
            ELBELIA.DBUtility.DbHelperSQLP pdb = new ELBELIA.DBUtility.DbHelperSQLP(SQLRead);
            DataTable dt = pdb.Query(strSql).Tables[0];
            string jsonClass = JSONHelper.FromDataTable(dt);
            return jsonClass;
        }


        /// <summary>
        /// Calls Proc_Eq_TaskMaintenanceCheck_Maintenance with the TaskId and the login user code.
        /// It returns the first cell of the first result table, which throws if the procedure
        /// returns no rows.
        /// </summary>
        public string TaskMaintenanceCheck_Maintenance(DataRow Row)
        {
            string SQLMain = "";
            SQLMain = bp.GetBurstConnection(Row["CommId"].ToString(), "EQ", "Main");
            SqlParameter[] parameters = {
					new SqlParameter("@TaskId", Row["TaskId"].ToString()),
					new SqlParameter("@UserCode", bp.LoginUserCode)
			};
            ELBELIA.DBUtility.DbHelperSQLP dp = new ELBELIA.DBUtility.DbHelperSQLP(SQLMain);
            string strc = dp.RunProcedure("Proc_Eq_TaskMaintenanceCheck_Maintenance", parameters, "ds").Tables[0].Rows[0][0].ToString();
            return strc;
        }

        /// <summary>
        /// Deletes the listed tasks in the reverse order of DelTask_Maintenance: equipment lines
        /// first, then equipment rows, then the tasks themselves. Unlike DelTask_Maintenance, it
        /// does not touch any produce TaskNum counts.
        /// </summary>
        public string DelTaskMaintenance_Maintenance(DataRow Row)
        {
            string sqlstr = "";
            string SQLMain = "";
            SQLMain = bp.GetBurstConnection(Row["CommId"].ToString(), "EQ", "Main");
            string taskIds = Row["TaskId"].ToString().Replace("'", "''");
            sqlstr = "DELETE FROM dbo.Tb_Eq_TaskEquipmentLine_Maintenance WHERE CHARINDEX(TaskId,'" + taskIds + "')>0;" +
                "DELETE FROM dbo.Tb_Eq_TaskEquipment_Maintenance WHERE CHARINDEX(TaskId,'" + taskIds + "')>0; " +
              "DELETE FROM dbo.Tb_Eq_Task_Maintenance WHERE CHARINDEX(TaskId,'" + taskIds + "')>0";
            ELBELIA.DBUtility.DbHelperSQLP dp = new ELBELIA.DBUtility.DbHelperSQLP(SQLMain); dp.Query(sqlstr);
            return "";
        }


        /// <summary>
        /// Marks every task whose id occurs in Row["TaskId"] as closed (IsClose=1) and stores the
        /// close user, time, reason and remark. The values are written as quote-doubled string
        /// literals, so SQL Server converts CloseTime from whatever text was supplied.
        /// </summary>
        public string SaveTaskMaintenanceClose_Maintenance(DataRow Row)
        {
            string sqlstr = "";
            string SQLMain = "";
            SQLMain = bp.GetBurstConnection(Row["CommId"].ToString(), "EQ", "Main");
            string Ids = Row["TaskId"].ToString();
            sqlstr = "update Tb_Eq_Task_Maintenance set CloseUserId='" + Row["CloseUserCode"].ToString().Replace("'", "''") + "',CloseTime='" + Row["CloseTime"].ToString().Replace("'", "''") + "',CloseReason='" + Row["CloseReason"].ToString().Replace("'", "''") + "',CloseRemark='" + Row["CloseRemark"].ToString().Replace("'", "''") + "',IsClose=1 where CHARINDEX(TaskId,'" + Ids.Replace("'", "''") + "')>0";
            ELBELIA.DBUtility.DbHelperSQLP dp = new ELBELIA.DBUtility.DbHelperSQLP(SQLMain); dp.Query(sqlstr);
            return "";
        }

        /// <summary>
        /// Marks every listed task as checked (IsCheck=1) with the check user, time, result and
        /// remark. It follows the same CHARINDEX matching and quoting as
        /// SaveTaskMaintenanceClose_Maintenance.
        /// </summary>
        public string SaveTaskMaintenanceCheck_Maintenance(DataRow Row)
        {
            string sqlstr = "";
            string SQLMain = "";
            SQLMain = bp.GetBurstConnection(Row["CommId"].ToString(), "EQ", "Main");
            string Ids = Row["TaskId"].ToString();
            sqlstr = "update Tb_Eq_Task_Maintenance set CheckUserId='" + Row["CheckUserCode"].ToString().Replace("'", "''") + "',CheckTime='" + Row["CheckTime"].ToString().Replace("'", "''") + "',CheckResult='" + Row["CheckResult"].ToString().Replace("'", "''") + "',CheckRemark='" + Row["CheckRemark"].ToString().Replace("'", "''") + "',IsCheck=1 where CHARINDEX(TaskId,'" + Ids.Replace("'", "''") + "')>0";
            ELBELIA.DBUtility.DbHelperSQLP dp = new ELBELIA.DBUtility.DbHelperSQLP(SQLMain); dp.Query(sqlstr);
            return "";
        }

        /// <summary>
        /// Builds the filter for the task follow-up grid and pages View_Tb_Eq_Task_Maintenance
        /// through BaseGetData.GetList. The connection string is stored in this.SQLConnStr. GetList
        /// fills the PageCount and Counts members, and the result is returned as an EasyUI grid
        /// JSON string.
        /// </summary>
        private string GetTaskFollowUpList_Maintenance(DataRow Row)
        {
            this.SQLConnStr = bp.GetBurstConnection(Row["CommID"].ToString(), "EQ", "Read");
            
            // Each pair gives a row column and the match kind that Help.GetSqlParamSplicing
            // applies to it, such as "=", "like", "CharIndex" or a date comparison.
            string wherestr = Help.GetSqlParamSplicing(Row, new string[,] { { "CommID", "=" }, { "TaskNO", "like" }, { "SystemId", "CharIndex" },{ "SpaceId", "=" }, { "PlanName", "like" }, { "InspectionContent", "like" }, { "TaskRoleName", "like" }, { "TaskUserName", "like" }, { "TaskSource", "=" }, { "CheckUser", "=" }, { "ExecuteUserId", "=" }, { "ExecuteBeginTimeStart", "date>=" }, { "ExecuteBeginTimeEnd", "date<=" } });

            if (Row.Table.Columns.Contains("TaskBeginTime") && !string.IsNullOrEmpty(Row["TaskBeginTime"].ToString()))
            {
                // CONVERT style 23 yields yyyy-MM-dd, so the bound and the column are compared as
                // day strings. A task that begins late on day D still passes a TaskBeginTimeEnd of
                // D in the next block.
                wherestr = wherestr + " AND CONVERT(VARCHAR(100),TaskBeginTime,23) >='" + Convert.ToDateTime(Row["TaskBeginTime"].ToString().Trim()).ToString("yyyy-MM-dd") + "'";
            }
            if (Row.Table.Columns.Contains("TaskBeginTimeEnd") && !string.IsNullOrEmpty(Row["TaskBeginTimeEnd"].ToString()))
            {
                wherestr = wherestr + " AND CONVERT(VARCHAR(100),TaskBeginTime,23) <='" + Convert.ToDateTime(Row["TaskBeginTimeEnd"]).ToString("yyyy-MM-dd") + "'";
            }
            if (Row.Table.Columns.Contains("TaskEndTime") && !string.IsNullOrEmpty(Row["TaskEndTime"].ToString()))
            {
                wherestr = wherestr + " AND CONVERT(VARCHAR(100),TaskEndTime,23) >='" + Convert.ToDateTime(Row["TaskEndTime"].ToString()).ToString("yyyy-MM-dd") + "'";
            }
            if (Row.Table.Columns.Contains("TaskEndTimeEnd") && !string.IsNullOrEmpty(Row["TaskEndTimeEnd"].ToString()))
            {
                wherestr = wherestr + " AND CONVERT(VARCHAR(100),TaskEndTime,23) <='" + Convert.ToDateTime(Row["TaskEndTimeEnd"]).ToString("yyyy-MM-dd") + "'";
            }


            if (Row.Table.Columns.Contains("CheckTime") && !string.IsNullOrEmpty(Row["CheckTime"].ToString()))
            {
                // ISNULL turns a missing CheckTime into the converted empty value, so a row
                // without a check time is compared as that value instead of as NULL.
                wherestr = wherestr + " AND CONVERT(VARCHAR(100),ISNULL(CheckTime,''),23) >='" + Convert.ToDateTime(Row["CheckTime"].ToString()).ToString("yyyy-MM-dd") + "'";
            }
            if (Row.Table.Columns.Contains("CheckTimeEnd") && !string.IsNullOrEmpty(Row["CheckTimeEnd"].ToString()))
            {
                wherestr = wherestr + " AND CONVERT(VARCHAR(100),ISNULL(CheckTime,''),23) <='" + Convert.ToDateTime(Row["CheckTimeEnd"]).ToString("yyyy-MM-dd") + "'";
            }
            // Deleted rows are always excluded, whatever other filters were supplied.
            wherestr += " AND ISNULL(IsDelete,0)=0";

            if (Row.Table.Columns.Contains("Flag") && !string.IsNullOrEmpty(Row["Flag"].ToString()))
            {
                // Flag picks a status subset. Values other than the three cases add no condition.
                switch (Row["Flag"].ToString())
                {
                    case "NoComplete":
                        //未完成
                        wherestr += " AND ISNULL(TaskStatue,0)<>2 AND ISNULL(IsOverDueName,'否')='否' AND ISNULL(IsCloseName,'否')='否' AND TaskEndTime >= getdate()";
                        if (Row.Table.Columns.Contains("isDesk") && !string.IsNullOrEmpty(Row["isDesk"].ToString()))
                        {
                            // When isDesk is present, tasks that have not begun yet are also left
                            // out.
                            wherestr += " AND TaskBeginTime <= getdate()";
                        }
                        break;
                    case "Overdue":
                        //已逾期
                        wherestr += " AND ISNULL(TaskStatue,0)<>2 AND ISNULL(IsOverDueName,'否')='是' AND ISNULL(IsCloseName,'否')='否' AND TaskEndTime <= getdate()";
                        break;
                    case "Complete":
                        //已完成
                        wherestr += " AND ISNULL(TaskStatue,0) = 2";
                        break;
                }
            }
            var tableName = "View_Tb_Eq_Task_Maintenance";

            DataSet ds = new DataSet();

            // With no connection string found for the community, the method returns an empty grid
            // JSON without querying. Results are sorted by ExecuteEndTime descending, then role,
            // frequency and begin time.
            if (!string.IsNullOrEmpty(this.SQLConnStr)) ds = BaseGetData.GetList(this.SQLConnStr,out PageCount,out Counts, wherestr.ToString(),Convert.ToInt32(Row["page"]),Convert.ToInt32(Row["rows"].ToString()), "ExecuteEndTime DESC,TaskRoleCode,FrequencyTitle,TaskBeginTime",0, tableName, "TaskId"); else return "{\"total\":0,\"rows\":[]}";

            string json = JSONHelper.ToEasyUiGrid(ds);

            return json;
        }

        /// <summary>
        /// 任务跟进设备列表 Libraries.CsEquipment.GetTaskFollowUpEquipmentList_Maintenance
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string GetTaskFollowUpEquipmentList_Maintenance(DataRow Row)
        {
            // Lists a task's non-deleted equipment rows, paged and sorted by AddTime. Without a
            // TaskId, every non-deleted row in the view on that connection is paged.
            string wherestr = " AND ISNULL(IsDelete,0)=0";
            this.SQLConnStr = bp.GetBurstConnection(Row["CommID"].ToString(), "EQ", "Read");
            
            if (Row.Table.Columns.Contains("TaskId") && !string.IsNullOrEmpty(Row["TaskId"].ToString()))
            {
                wherestr = wherestr + " AND TaskId = '" + Row["TaskId"].ToString().Trim().Replace("'", "''") + "'";
            }
            var tableName = "View_Tb_Eq_TaskEquipment_Maintenance";
            DataSet ds = new DataSet();
            if (!string.IsNullOrEmpty(this.SQLConnStr)) ds = BaseGetData.GetList(this.SQLConnStr, out PageCount, out Counts, wherestr.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "AddTime",0, tableName, "TaskEquipmentId");else return "{\"total\":0,\"rows\":[]}";

            string json = JSONHelper.ToEasyUiGrid(ds); return json;
        }

        /// <summary>
        /// 任务跟进设备列表 Libraries.CsEquipment.GetTaskEquipmentLine_Maintenance
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string GetTaskEquipmentLine_Maintenance(DataRow Row)
        {
            // Lists non-deleted equipment-line rows. TaskId and EquipmentId each narrow the result
            // only when present and non-empty, and the two filters can be combined.
            string wherestr = " AND ISNULL(IsDelete,0)=0";
            this.SQLConnStr = bp.GetBurstConnection(Row["CommID"].ToString(), "EQ", "Read");
           
            if (Row.Table.Columns.Contains("TaskId") && !string.IsNullOrEmpty(Row["TaskId"].ToString()))
            {
                wherestr = wherestr + " AND TaskId = '" + Row["TaskId"].ToString().Trim().Replace("'", "''") + "'";
            }
            if (Row.Table.Columns.Contains("EquipmentId") && !string.IsNullOrEmpty(Row["EquipmentId"].ToString()))
            {
                wherestr = wherestr + " AND EquipmentId = '" + Row["EquipmentId"].ToString().Trim().Replace("'", "''") + "'";
            }
            var tableName = "View_Tb_Eq_TaskEquipmentLine_Maintenance";
            DataSet ds = new DataSet();
            if (!string.IsNullOrEmpty(this.SQLConnStr)) ds = BaseGetData.GetList(this.SQLConnStr, out PageCount, out Counts, wherestr.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "AddTime",0, tableName, "TaskEquipmentLineId"); else return "{\"total\":0,\"rows\":[]}";

            string json = JSONHelper.ToEasyUiGrid(ds); return json;
        }

        /// <summary>
        /// Lists the equipment incidents for a task, an equipment row, or both, sorted by
        /// CheckTime. Unlike the sibling lists, there is no IsDelete filter. With neither id given,
        /// the condition stays empty and every row of View_Tb_Eq_TaskEquipmentIncident is paged.
        /// </summary>
        private string TaskEquipmentIncidentList_Maintenance(DataRow Row)
        {
            string wherestr = "";
            this.SQLConnStr = bp.GetBurstConnection(Row["CommID"].ToString(), "EQ", "Read");
           
            if (Row.Table.Columns.Contains("TaskId") && !string.IsNullOrEmpty(Row["TaskId"].ToString()))
            {
                wherestr = wherestr + " AND TaskId = '" + Row["TaskId"].ToString().Trim().Replace("'", "''") + "'";
            }
            if (Row.Table.Columns.Contains("TaskEquipmentId") && !string.IsNullOrEmpty(Row["TaskEquipmentId"].ToString()))
            {
                wherestr = wherestr + " AND TaskEquipmentId = '" + Row["TaskEquipmentId"].ToString().Trim().Replace("'", "''") + "'";
            }
            string tableName = "View_Tb_Eq_TaskEquipmentIncident";
            DataSet ds = new DataSet();
            if (!string.IsNullOrEmpty(this.SQLConnStr)) ds = BaseGetData.GetList(this.SQLConnStr, out PageCount, out Counts, wherestr.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "CheckTime",0, tableName, "TaskIncidentId"); else return "{\"total\":0,\"rows\":[]}";

            string json = JSONHelper.ToEasyUiGrid(ds); return json;
        }

        /// <summary>
        /// 任务跟进空间列表 Libraries.CsEquipment.GetTaskFollowUpSpaceList_Maintenance
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string GetTaskFollowUpSpaceList_Maintenance(DataRow Row)
        {
            // Lists a task's non-deleted space rows from View_Tb_Eq_TaskSpace_Maintenance, paged
            // and sorted by AddTime.
            string wherestr = " AND ISNULL(IsDelete,0)=0";
            this.SQLConnStr = bp.GetBurstConnection(Row["CommID"].ToString(), "EQ", "Read");
        
            if (Row.Table.Columns.Contains("TaskId") && !string.IsNullOrEmpty(Row["TaskId"].ToString()))
            {
                wherestr = wherestr + " AND TaskId = '" + Row["TaskId"].ToString().Trim().Replace("'", "''") + "'";
            }
            var tableName = "View_Tb_Eq_TaskSpace_Maintenance";
            DataSet ds = new DataSet();
            if (!string.IsNullOrEmpty(this.SQLConnStr)) ds = BaseGetData.GetList(this.SQLConnStr, out PageCount, out Counts, wherestr.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "AddTime",0, tableName, "TaskSpaceId"); else return "{\"total\":0,\"rows\":[]}";

            string json = JSONHelper.ToEasyUiGrid(ds); return json;
        }

        /// <summary>
        /// 任务跟进空间明细 Libraries.CsEquipment.GetTaskSpaceLine_Maintenance
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string GetTaskSpaceLine_Maintenance(DataRow Row)
        {
            // Lists non-deleted space-line rows, optionally narrowed by TaskId and SpaceId, paged
            // and sorted by AddTime.
            string wherestr = " AND ISNULL(IsDelete,0)=0";
            this.SQLConnStr = bp.GetBurstConnection(Row["CommID"].ToString(), "EQ", "Read");
          
            if (Row.Table.Columns.Contains("TaskId") && !string.IsNullOrEmpty(Row["TaskId"].ToString()))
            {
                wherestr = wherestr + " AND TaskId = '" + Row["TaskId"].ToString().Trim().Replace("'", "''") + "'";
            }
            if (Row.Table.Columns.Contains("SpaceId") && !string.IsNullOrEmpty(Row["SpaceId"].ToString()))
            {
                wherestr = wherestr + " AND SpaceId = '" + Row["SpaceId"].ToString().Trim().Replace("'", "''") + "'";
            }
            var tableName = "View_Tb_Eq_TaskSpaceLine_Maintenance";
            DataSet ds = new DataSet();
            if (!string.IsNullOrEmpty(this.SQLConnStr)) ds = BaseGetData.GetList(this.SQLConnStr, out PageCount, out Counts, wherestr.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "AddTime",0, tableName, "TaskSpaceLineId"); else return "{\"total\":0,\"rows\":[]}";

            string json = JSONHelper.ToEasyUiGrid(ds); return json;
        }

        /// <summary>
        /// Pages the equipment change records through the GetEquipmentList overload that takes out
        /// parameters. Its local PageCount and Counts hide the members of the same name, so this
        /// method leaves those members unchanged.
        /// </summary>
        public string GetEquipmentTransactionList(DataRow Row)
        {
            int PageCount, Counts;
            string StrCondition = " AND ISNULL(IsDelete,0) = 0";
            // Keeps only communities linked to at least one role held by the logged-in user,
            // through Tb_Sys_UserRole and then Tb_Sys_RoleData.
            StrCondition += " AND CommId IN (select CommID from Tb_Sys_RoleData WHERE RoleCode IN (SELECT RoleCode FROM Tb_Sys_UserRole WHERE UserCode='" + Bp.LoginUserCode + "')) ";
            string[,] strList = {
            { "CommID", "string" },
            { "TitleName", "string" },
            { "EquipmentName", "string" },
            { "ChangeType", "string" },
            { "UserCode", "string" },
            { "ChangeStatue", "string" }
             };
            StrCondition += BaseFun.ConvertSearchSql(Row, strList);
            if (Row.Table.Columns.Contains("WorkStartDateStart") && !string.IsNullOrEmpty(Row["WorkStartDateStart"].ToString()))
            {
                StrCondition = StrCondition + " AND AddDate >= '" + Convert.ToDateTime(Row["WorkStartDateStart"].ToString().Trim()).ToString("yyyy-MM-dd HH:mm:ss") + "' ";
            }
            if (Row.Table.Columns.Contains("WorkStartDateEnd") && !string.IsNullOrEmpty(Row["WorkStartDateEnd"].ToString()))
            {
                // Adding one day and using "<" includes the whole end day. An end date of D gives
                // AddDate < D+1 00:00, so a record added at 23:59 on D is kept. The start bound
                // keeps its time of day.
                StrCondition = StrCondition + " AND AddDate < '" + Convert.ToDateTime(Row["WorkStartDateEnd"]).AddDays(1).ToString("yyyy-MM-dd") + "' ";
            }
            if (Row.Table.Columns.Contains("EquipmentId") && !string.IsNullOrEmpty(Row["EquipmentId"].ToString()))
            {
                StrCondition = StrCondition + " AND EquipmentId = '" + Row["EquipmentId"].ToString().Trim().Replace("'", "''") + "'";
            }
            // Passes Sort = 1 with AddDate as the sort field and Id as the key column.
            DataSet ds = GetEquipmentList(out PageCount, out Counts, StrCondition, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "VIEW_Tb_Eq_EquimentChangeList", "AddDate", "Id", 1);
            string json = JSONHelper.ToEasyUiGrid(ds);
            return json;
        }

        /// <summary>
        /// Soft-deletes a change record. It loads the model by Id, sets IsDelete to 1 and saves it
        /// through B_EquimentChange_Yd. The catch rethrows the same exception, so failures reach
        /// the caller, and "true" is returned only when Update completes.
        /// </summary>
        public string DeleteEquipmentChange(DataRow Row)
        {
            try
            {
                this.M_EquimentChange_Yd = this.B_EquimentChange_Yd.GetModel(Row["Id"].ToString());
                this.M_EquimentChange_Yd.IsDelete = 1;
                this.B_EquimentChange_Yd.Update(this.M_EquimentChange_Yd);
                return "true";
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Pages any view through Proc_System_TurnPage on the private connection string. It returns
        /// the page DataSet and reads the total page count and row count back from the output
        /// parameters.
        /// </summary>
        public DataSet GetEquipmentList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string ViewName, string SortField, string KeyId, int Sort)
        {
            // Sets the static DbHelperSQL.ConnectionString, which is shared by every user of that
            // class in the process. The query below runs through a separate DbHelperSQLP instance.
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] parameters = {
					new SqlParameter("@FldName", SqlDbType.VarChar, 255),
					new SqlParameter("@PageSize", SqlDbType.Int),
					new SqlParameter("@PageIndex", SqlDbType.Int),
                    new SqlParameter("@FldSort", SqlDbType.VarChar, 1000),
                    new SqlParameter("@Sort",SqlDbType.Int),
					new SqlParameter("@StrCondition", SqlDbType.VarChar, 8000),
                     new SqlParameter("@Id", SqlDbType.VarChar, 50),				
					new SqlParameter("@PageCount", SqlDbType.Int, 4, ParameterDirection.Output, false, 0, 0, string.Empty, DataRowVersion.Default, null),
					new SqlParameter("@Counts", SqlDbType.Int,4,ParameterDirection.Output, false, 0, 0, string.Empty, DataRowVersion.Default, null)};
            // Values are assigned by array position. Indexes 7 and 8 must stay the two output
            // parameters that are read after the call.
            parameters[0].Value = "*";
            parameters[1].Value = PageSize;
            parameters[2].Value = PageIndex;
            parameters[3].Value = SortField;
            parameters[4].Value = Sort;
            // The condition is appended after "WHERE 1=1", so every StrCondition must begin with "
            // AND". At most 200000 rows of the view are passed to the paging procedure.
            parameters[5].Value = "SELECT top 200000 * FROM " + ViewName + " WHERE 1=1 " + StrCondition;
            parameters[6].Value = KeyId;

            DataSet Ys;
            ELBELIA.DBUtility.DbHelperSQLP pdb = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            Ys = pdb.RunProcedure("Proc_System_TurnPage", parameters, "RetDataSet");
            PageCount = Convert.ToInt32(parameters[7].Value);

            Counts = Convert.ToInt32(parameters[8].Value);
            return Ys;
        }

        /// <summary>
        /// Filters non-deleted equipment by the row's search fields and pages
        /// View_Tb_Eq_EquipmentFilter on the login connection string, sorted by AddTime. It fills
        /// the PageCount and Counts members and returns grid JSON.
        /// </summary>
        public string GetEquipmentList(DataRow Row)
        {
            string wherestr = " AND ISNULL(IsDelete,0) = 0";
            wherestr += Help.GetSqlParamSplicing(Row, new string[,] { { "CommID", "=" }, { "SystemId", "CharIndex" }, { "RankId", "CharIndex" }, { "SpaceId", "=" }, { "EquipmentName", "like" }, { "EquipmentNO", "like" }, { "EModel", "like" }, { "EBrand", "like" }, { "InstallPosition", "like" }, { "WarrantyPeriod", "like" }, { "InstallCompany", "like" }, { "ManufacturersPerson", "like" }, { "ManufacturersTel", "like" }, { "RunDate", "date=" }, { "Statue", "=" } });

            var tableName = "View_Tb_Eq_EquipmentFilter";
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr,out PageCount,out Counts, wherestr.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "AddTime",0, tableName, "EquipmentId");

            string json = JSONHelper.ToEasyUiGrid(ds);

            return json;
        }

        /// <summary>
        /// Copies the row into ModelEquipment through AppGlobal.FillModel, then either adds or
        /// updates the record. OpType "insert" or "copy" adds a record stamped with the login user
        /// and the current time. Any other OpType updates the record and stamps the operation user
        /// and time instead.
        /// </summary>
        public string SaveEquipmentInformation(DataRow Row)
        {
            AppGlobal.FillModel(Row, this.ModelEquipment);
            if (Row["OpType"].ToString() == "insert" || Row["OpType"].ToString() == "copy")
            {
                this.ModelEquipment.AddUserId = bp.LoginUserCode;
                this.ModelEquipment.AddTime = System.DateTime.Now;
                this.BllEquipment.Add(this.ModelEquipment);
                if (Row["OpType"].ToString() == "copy")
                {
                    string copyId = Row["CopyId"].ToString().Replace("'", "''");
                    // Parameters are copied only when the source equipment CopyId exists with the
                    // same RankId as the new record. Otherwise the copy produces the equipment
                    // record alone.
                    string sql = "SELECT * FROM dbo.Tb_Eq_Equipment WHERE EquipmentId='" + copyId + "' AND RankId='" + (this.ModelEquipment.RankId + "").Replace("'", "''") + "'";
                    DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(sql).Tables[0];
                    if (dt.Rows.Count > 0)
                    {
                        // Gives each non-deleted parameter of the source its own NEWID and
                        // attaches it to ModelEquipment.EquipmentId as that value stands after
                        // Add. The rows are stamped with the login user and the server's current
                        // time.
                        sql = "INSERT INTO dbo.Tb_Eq_EquipmentParameter(Id,EquipmentId,ParameterId,Content,AddUserId,AddTime,IsDelete,DeleteUserId,DeleteTime)" +
                                    "SELECT NEWID(),'" + (this.ModelEquipment.EquipmentId + "").Replace("'", "''") + "',ParameterId,Content,'" + bp.LoginUserCode + "',GETDATE(),0,NULL,NULL FROM dbo.Tb_Eq_EquipmentParameter WHERE EquipmentId='" + copyId + "' AND IsDelete=0";
                        new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(sql);
                    }
                }
            }
            else
            {
                this.ModelEquipment.OperationUserId = bp.LoginUserCode;
                this.ModelEquipment.OperationTime = System.DateTime.Now;
                this.BllEquipment.Update(this.ModelEquipment);
            }
            return "true";
        }
    }
}
