/*
 * Provides list, save and tree queries for three emergency-management tables. Each class sets its
 * table, view and key names in the constructor for the inherited BaseClass helpers. Searches turn
 * input row columns into a condition through SqlHelper.GetSearchSql, add a filter that hides
 * soft-deleted rows, then hand paging to the inherited GetList. Saves map the row onto a model,
 * build an insert or update statement and return a serialized ExecResult whose result is true when
 * a row changed; exceptions are caught and their text is placed in data. The practice class also
 * toggles its plan and result audit states.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Data;
using Newtonsoft.Json;
using Common;
using Model.SystemBase;
using Libraries.Old;

namespace Libraries
{
    /// <summary>
    /// 应急文件
    /// </summary>
    public class Emergency_File : BaseClass
    {
        /// <summary>
        /// TableName, TableView and Key are the names the inherited BaseClass members work with,
        /// and here the table and view names are the same.
        /// </summary>
        public Emergency_File()
        {
            this.TableName = "Tb_Emergency_File";
            this.TableView = "Tb_Emergency_File";
            this.Key = "ID";
        }


        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetList(DataRow dr)
        {

            // KeyID is matched by equality, and Type_Name by the repeatstring= rule of
            // SqlHelper.GetSearchSql.
            string SearchSQL = SqlHelper.GetSearchSql(dr, new string[,] { { "KeyID", "=" }, { "Type_Name", "repeatstring=" } });

            // A NULL IsDelete counts as not deleted, so only rows with a non-zero IsDelete are
            // hidden.
            SearchSQL += "  AND ISNULL(IsDelete,0)=0 ";

            return this.GetList(dr, SearchSQL, "", "", 0, "", "");
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetListDataTable(DataRow dr)
        {

            string SearchSQL = SqlHelper.GetSearchSql(dr, new string[,] { { "KeyID", "=" }, { "Type_Name", "repeatstring=" } });

            SearchSQL += "  AND ISNULL(IsDelete,0)=0 ";

            // Uses the same condition as GetList but returns it through the inherited
            // GetListDataTable, with no paging arguments.
            return this.GetListDataTable(SearchSQL, "", "");
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string Save(DataRow dr)
        {
            ExecResult result = new ExecResult();
            string strsql = string.Empty;
            try
            {
                ELBELIA.Model.Emergency.Tb_Emergency_File model = new ELBELIA.Model.Emergency.Tb_Emergency_File();
                Helper.DataRowToModel(model, dr);

                // Each save creates a new record with a fresh Guid ID, whatever ID the row held.
                model.ID = Guid.NewGuid().ToString();
                model.AddUserId=this.bp.LoginUserCode;
                model.AddTime = DateTime.Now;
                strsql = SqlHelper.GetInsertSql<ELBELIA.Model.Emergency.Tb_Emergency_File>(model);
               
                // result is true when ExecuteSql reports at least one affected row.
                result.result = new ELBELIA.DBUtility.DbHelperSQLP(this.bp.LoginSQLConnStr).ExecuteSql(strsql)>0;
               // The new ID is returned in data alongside the result flag.
               result.data =model.ID;            
            }
            catch(Exception ex)
            {
                // On failure, the full exception text goes into data beside a fixed message in
                // msg.
                result.msg = "程序异常!";
                result.data = ex.ToString();
            }
            return JsonConvert.SerializeObject(result);
              
        }

    }

    /// <summary>
    /// 应急组织
    /// </summary>
    public class Emergency_Organization : BaseClass
    {
        public Emergency_Organization()
        {
            this.TableName = "Tb_Emergency_Organization";
            this.TableView = "View_Tb_Emergency_Organization";
            this.Key = "ID";
        }


        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetList(DataRow dr)
        {

            // CommID is matched exactly, while RoleName, UserName and Tel use the like rule.
            string SearchSQL = SqlHelper.GetSearchSql(dr, new string[,] { { "CommID", "=" }, { "RoleName", "like" }, { "UserName", "like" }, { "Tel", "like" } });

            SearchSQL += "  AND ISNULL(IsDelete,0)=0 ";

            // Stores the condition on bp.LoginExcelSQL, so other code reading that property after
            // this call sees the same filter.
            this.bp.LoginExcelSQL = SearchSQL;

            return this.GetList(dr, SearchSQL, "", "", 0, "", "");
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string Save(DataRow dr)
        {
            ExecResult result = new ExecResult();
            string strsql = string.Empty;
            try
            {
                ELBELIA.Model.Emergency.Tb_Emergency_Organization model = new ELBELIA.Model.Emergency.Tb_Emergency_Organization();
                Helper.DataRowToModel(model, dr);
                // OpType must be present in the row. "Add" inserts with a new Guid, and any other
                // value updates the row identified by the mapped model.
                if (dr["OpType"].ToString() == "Add")
                {
                    model.ID = Guid.NewGuid().ToString();
                    model.AddUserId = this.bp.LoginUserCode;
                    model.AddTime = DateTime.Now;
                    strsql = SqlHelper.GetInsertSql<ELBELIA.Model.Emergency.Tb_Emergency_Organization>(model);
                }
                else
                {

                    // IsCheckTimeStamp sets result.result, and a false value returns that result
                    // at once, before any SQL is built or run.
                    this.IsCheckTimeStamp<ELBELIA.Model.Emergency.Tb_Emergency_Organization>(model, ref result, "", "");
                    if (!result.result) { return JsonConvert.SerializeObject(result); }

                    model.UpdateUserId = this.bp.LoginUserCode;
                    model.UpdateTime = DateTime.Now;

                    strsql = SqlHelper.GetUpdateSql<ELBELIA.Model.Emergency.Tb_Emergency_Organization>(model);
                }
                // Insert and update share this execution, and result is true when a row was
                // affected.
                result.result = new ELBELIA.DBUtility.DbHelperSQLP(this.bp.LoginSQLConnStr).ExecuteSql(strsql) > 0;
            }
            catch(Exception ex)
            {
                result.msg = "程序异常!";
                result.data = ex.ToString();
            }
            return JsonConvert.SerializeObject(result);
              
        }



        public string GetTreeList(DataRow dr)
        {
            
            // Only CommID filters the tree, and the whole organization set for it is read in one
            // query without paging.
            string SearchSQL = SqlHelper.GetSearchSql(dr, new string[,] {
                 { "CommID", "=" }
                
            });

            SearchSQL += "  AND ISNULL(IsDelete,0)=0 ";

            string sqlstr = "SELECT  * FROM " + this.TableView + " WHERE 1=1 " + SearchSQL ;
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(this.bp.LoginSQLConnStr).Query(sqlstr).Tables[0];
            if (dt.Rows.Count > 0)
            {
                // Collects every non-empty ParentID into one comma-separated string, so parents A
                // and B give A,B once the trailing comma is cut.
                string ParentIDList = "";
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["ParentID"].ToString() != "")
                    {
                        ParentIDList = ParentIDList + dt.Rows[i]["ParentID"].ToString() + ",";
                    }
                }
                if (ParentIDList.Length>0)
                {
                    ParentIDList=ParentIDList.Substring(0,ParentIDList.Length-1);
                }

                // Keeps rows whose SetID does not occur in that text, that is rows no other row
                // names as a parent. Their count is reported as RowsCount.
                List<DataRow> LevelRows = dt.AsEnumerable().Where(r => !ParentIDList.Contains(r.Field<string>("SetID"))).ToList();
                EasyUiTree beat = new EasyUiTree();
                // Builds the children array from all rows, using SetID as the value, SetName as
                // the name and ParentId to link children.
                string json = beat.GetTreeJsonByTable_EmergencyOrganization(dt, "SetID", "SetName", "ParentId", "");
                // Wraps the tree under one fixed root node, and LevelCount is "0" in both branches
                // of this method.
                string AllJson = "{\"LevelCount\":\"" + "0" + "\",\"RowsCount\":\"" + LevelRows.Count.ToString() + "\",\"Data\":";
                AllJson = AllJson + "[{\"value\": \"XxxxxXXxx-XXxxxxx\",\"name\": \"安全生产管理组织\",\"children\":" + json + "}]";
                AllJson += "}";
                
                return AllJson;
            }
            else
            {
                // With no rows, the response keeps the same shape, with RowsCount 0 and an empty
                // Data array.
                return "{\"LevelCount\":\"" + "0" + "\",\"RowsCount\":\"" + "0" + "\",\"Data\":[]}";

            }
        }


    }

    /// <summary>
    /// 应急预案演练
    /// </summary>
    public class Emergency_Practice : BaseClass
    {
        public Emergency_Practice()
        {
            this.TableName = "Tb_Emergency_Practice";
            this.TableView = "View_Tb_Emergency_Practice";
            this.Key = "ID";
        }


        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetList(DataRow dr)
        {

            // CommID is matched exactly and the two names use like. Each time window uses a Start
            // column with date>= and an End column with date<=.
            string SearchSQL = SqlHelper.GetSearchSql(dr, new string[,] { { "CommID", "=" }, { "EmergencyTypeName", "like" }, { "DutyUserName", "like" },
                { "StartPlanBeginTime", "date>=" }, { "EndPlanBeginTime", "date<=" },            
                { "StartPlanEndTime", "date>=" }, { "EndPlanEndTime", "date<=" },
                { "StartActualStartTime", "date>=" }, { "EndActualStartTime", "date<=" },            
                { "StartActualEndTime", "date>=" }, { "EndActualEndTime", "date<=" } });

            // An audit-state filter applies only when the column exists, is non-empty and is not
            // 全部. NULL states compare as 未审核, so rows never audited match that value.
            if (dr.Table.Columns.Contains("PlanAuditState") && !string.IsNullOrEmpty(dr["PlanAuditState"].ToString()) && dr["PlanAuditState"].ToString()!="全部")
            {
                SearchSQL = SearchSQL + " And ISNULL(PlanAuditState,'未审核') = '" + dr["PlanAuditState"].ToString().Replace("'", "''") + "'";
            }

            if (dr.Table.Columns.Contains("ActualResultAuditState") && !string.IsNullOrEmpty(dr["ActualResultAuditState"].ToString())&& dr["ActualResultAuditState"].ToString() != "全部")
            {
                SearchSQL = SearchSQL + " And ISNULL(ActualResultAuditState,'未审核') = '" + dr["ActualResultAuditState"].ToString().Replace("'", "''") + "'";
            }

            SearchSQL += "  AND ISNULL(IsDelete,0)=0 ";

            return this.GetList(dr, SearchSQL, "", "", 0, "", "");
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string Save(DataRow dr)
        {
            ExecResult result = new ExecResult();
            string strsql = string.Empty;
            try
            {
                ELBELIA.Model.Emergency.Tb_Emergency_Practice model = new ELBELIA.Model.Emergency.Tb_Emergency_Practice();
                Helper.DataRowToModel(model, dr);
                // On Add, the ID is whatever DataRowToModel copied from the row, and only the
                // adding user and time are filled here.
                if (dr["OpType"].ToString() == "Add")
                {
                    model.AddUserId = this.bp.LoginUserCode;
                    model.AddTime = DateTime.Now;
                    strsql = SqlHelper.GetInsertSql<ELBELIA.Model.Emergency.Tb_Emergency_Practice>(model);
                }
                else
                {

                    // Updates go through the timestamp check first, and its result is returned
                    // unchanged when the check fails.
                    this.IsCheckTimeStamp<ELBELIA.Model.Emergency.Tb_Emergency_Practice>(model, ref result, "", "");
                    if (!result.result) { return JsonConvert.SerializeObject(result); }

                    model.UpdateUserId = this.bp.LoginUserCode;
                    model.UpdateTime = DateTime.Now;

                    strsql = SqlHelper.GetUpdateSql<ELBELIA.Model.Emergency.Tb_Emergency_Practice>(model);
                }

               

                // result is true when the insert or update affected a row.
                result.result = new ELBELIA.DBUtility.DbHelperSQLP(this.bp.LoginSQLConnStr).ExecuteSql(strsql) > 0;
            }
            catch(Exception ex)
            {
                result.msg = "程序异常!";
                result.data = ex.ToString();
            }
            return JsonConvert.SerializeObject(result);
              
        }


        /// <summary>
        /// 审核应急预案演练
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string AuditEmergencyPractice(DataRow dr)
        {
            ExecResult result = new ExecResult();
            string strsql = "";
            try
            {
                // The ID is the only row value placed in the statement, and its single quotes are
                // doubled.
                string ID = dr["ID"].ToString().Replace("'", "''");

                // Type Plan toggles PlanAuditState and Result toggles ActualResultAuditState; any
                // other Type leaves the statement empty.
                if (dr["Type"].ToString() == "Plan")
                {
                    // Flips the state: NULL or 未审核 becomes 已审核, and anything else becomes 未审核, so
                    // a second call undoes the first. The auditor code and time are overwritten
                    // either way.
                    strsql = " UPDATE Tb_Emergency_Practice SET PlanAuditState=(case when ISNULL(PlanAuditState,'未审核')='未审核' then '已审核' else '未审核' end),UpdateUserId='" + this.bp.LoginUserCode +
                        "',UpdateTime=GETDATE(),PlanAuditUserCode='" + this.bp.LoginUserCode + "',PlanAuditTime=GETDATE() WHERE ISNULL(IsDelete,0)=0 AND ID ='" + ID + "'";
                    
                }
                else if (dr["Type"].ToString() == "Result")
                {
                    strsql = " UPDATE Tb_Emergency_Practice SET ActualResultAuditState=(case when ISNULL(ActualResultAuditState,'未审核')='未审核' then '已审核' else '未审核' end),UpdateUserId='" + this.bp.LoginUserCode +
                        "',UpdateTime=GETDATE(),ActualResultAuditUserCode='" + this.bp.LoginUserCode + "',ActualResultAuditTime=GETDATE() WHERE ISNULL(IsDelete,0)=0 AND ID ='" + ID + "'";            
                }

                // result is true only when a non-deleted row with that ID was updated.
                result.result = new ELBELIA.DBUtility.DbHelperSQLP(this.bp.LoginSQLConnStr).ExecuteSql(strsql) > 0;
            }
            catch (Exception ex)
            {
                result.msg = "程序异常!";
                result.data = ex.ToString();
            }
            return JsonConvert.SerializeObject(result);
        }
    }
}
