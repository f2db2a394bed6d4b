/*
 * Serves the maintenance-standard screens and the inspection-plan screens. Each public method
 * takes one DataRow of request fields and answers with a string: "true" or "false", an empty
 * string, a message, or JSON for an EasyUI grid. Reads build a SQL condition string and pass it to
 * BaseGetData.GetList against a filter view. Maintenance saves fill a class-level model with
 * AppGlobal.FillModel and branch on OpType into a BLL Add or Update, and deletes set IsDelete=1
 * rather than removing rows. Inspection plans are handled with direct SQL and stored procedures,
 * moving IsAuditing from 0 on save to 1 or 2 when sent for review.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web;
using System.Security.Cryptography;
using System.Web.Configuration;
using ICSharpCode.SharpZipLib.Zip;
using ELBELIA.Model.Eq;
using ELBELIA.BLL.Eq;
using ELBELIA.DBUtility;
using System.Net.Mail;
using Libraries;
using System.Net.Mime;
using Newtonsoft.Json;
using ELBELIA.Model;
using Newtonsoft.Json.Linq;


namespace Libraries
{
    public partial class CsEquipment : PubInfo
    {
        #region system

        #region 维护保养方案
        /// <summary>
        /// Fills the class-level ModelMaintenanceStandard from the row's columns and then branches
        /// on OpType. Only "insert" creates a record: it gets a new Guid Id plus AddTime and
        /// AddUserId. Every other value is treated as an edit and stamps OperationTime and
        /// OperationUserId. Nothing is caught here, so an exception from the fill or the BLL
        /// reaches the caller, and "true" comes back only when both steps finish.
        /// </summary>
        public string SaveMaintenanceStandard(DataRow Row)
        {
            AppGlobal.FillModel(Row, ModelMaintenanceStandard);

            if (Row["OpType"].ToString() == "insert")
            {
                ModelMaintenanceStandard.Id = Guid.NewGuid().ToString();
                ModelMaintenanceStandard.AddTime = DateTime.Now;
                ModelMaintenanceStandard.AddUserId = bp.LoginUserCode;
                BllMaintenanceStandard.Add(ModelMaintenanceStandard);
            }
            else
            {
                ModelMaintenanceStandard.OperationTime = DateTime.Now;
                ModelMaintenanceStandard.OperationUserId = bp.LoginUserCode;
                BllMaintenanceStandard.Update(ModelMaintenanceStandard);
            }

            return "true";
        }

        /// <summary>
        /// Soft-deletes a batch of standards. When IdList is absent or empty, nothing runs and
        /// "true" is still returned. Any exception while building or running the update is caught,
        /// and its message is returned in place of "true".
        /// </summary>
        public string DelMaintenanceStandard(DataRow Row)
        {
            try
            {
                string strList = "";
                if (Row.Table.Columns.Contains("IdList") && !string.IsNullOrEmpty(Row["IdList"].ToString()))
                {
                    strList = Row["IdList"].ToString();
                    if (strList.Length > 0)
                    {
                        // Curly single quotes typed into the list become straight apostrophes
                        // before the list goes through QuoteIdList. For example, ‘a’,‘b’ becomes
                        // 'a','b'.
                        strList = strList.Replace('‘', '\'').Replace('’', '\'');
                        // Rows are only flagged: IsDelete=1, the current LoginUserCode and the
                        // server's getdate() time. The reads below skip such rows through
                        // ISNULL(IsDelete,0)=0.
                        string cmdText = " update Tb_EQ_MaintenanceStandard set IsDelete=1,DelUserId='" + bp.LoginUserCode + "',DelTime=getdate() where id in(" + QuoteIdList(strList) + ") ";
                        DbHelperSQLP help = new DbHelperSQLP(bp.LoginSQLConnStr);
                        help.ExecuteSql(cmdText);
                    }
                }
            }
            catch (Exception err)
            {
                return err.Message.ToString();
            }
            return "true";
        }

        /// <summary>
        /// Returns one page of detail items. Deleted rows are always excluded, and
        /// MaintenanceStandardId is added only when supplied, so an empty id lists the details of
        /// every standard. The page and rows columns must exist and hold integers, because
        /// Convert.ToInt32 throws otherwise.
        /// </summary>
        public string GetMaintenanceStandardDetailList(DataRow Row)
        {
            string StrCondition = " and ISNULL(IsDelete,0)=0 ";

            if (Row.Table.Columns.Contains("MaintenanceStandardId") && !string.IsNullOrEmpty(Row["MaintenanceStandardId"].ToString()))
            {
                StrCondition += " AND MaintenanceStandardId = '" + AppGlobal.StrToStr(Row["MaintenanceStandardId"].ToString().Trim()) + "'";
            }

            string tableName = "View_Tb_Eq_MaintenanceStandardDetail_Filter";
            // Sorted by Sort, with DetailId as the key column. The out values are written into the
            // class fields PageCount and Counts, so the last read call leaves its totals there.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, StrCondition.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "Sort", 0, tableName, "DetailId");
            string str1 = JSONHelper.ToEasyUiGrid(ds);
            return str1;
        }

        /// <summary>
        /// Fetches one detail as JSON by asking GetList for page 1 with a page size of 1. No
        /// IsDelete filter is added here. Without a DetailId, the condition stays empty and the
        /// query runs unfiltered.
        /// </summary>
        public string GetMaintenanceStandardDetailById(DataRow Row)
        {
            string StrCondition = "";
            if (Row.Table.Columns.Contains("DetailId") && !string.IsNullOrEmpty(Row["DetailId"].ToString()))
            {
                StrCondition += " AND DetailId = '" + AppGlobal.StrToStr(Row["DetailId"].ToString().Trim()) + "'";
            }

            string tableName = "View_Tb_Eq_MaintenanceStandardDetail_Filter";
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, StrCondition.ToString(), 1, 1, "Sort", 0, tableName, "DetailId");
            string json = JSONHelper.FromDataTable(ds.Tables[0]);
            return json;
        }

        /// <summary>
        /// Same fill-then-branch flow as SaveMaintenanceStandard, but for detail items. A new
        /// item's key is DetailId rather than Id, and any OpType other than "insert" goes to
        /// Update.
        /// </summary>
        public string SaveMaintenanceStandardDetail(DataRow Row)
        {
            AppGlobal.FillModel(Row, ModelMaintenanceStandardDetail);

            if (Row["OpType"].ToString() == "insert")
            {
                ModelMaintenanceStandardDetail.DetailId = Guid.NewGuid().ToString();
                ModelMaintenanceStandardDetail.AddTime = DateTime.Now;
                ModelMaintenanceStandardDetail.AddUserId = bp.LoginUserCode;
                BllMaintenanceStandardDetail.Add(ModelMaintenanceStandardDetail);
            }
            else
            {
                ModelMaintenanceStandardDetail.OperationTime = DateTime.Now;
                ModelMaintenanceStandardDetail.OperationUserId = bp.LoginUserCode;
                BllMaintenanceStandardDetail.Update(ModelMaintenanceStandardDetail);
            }

            return "true";
        }

        /// <summary>
        /// Soft-deletes detail items listed in IdList. The empty-list behaviour and the
        /// error-message return match DelMaintenanceStandard.
        /// </summary>
        public string DelMaintenanceStandardDetail(DataRow Row)
        {
            try
            {
                string strList = "";
                if (Row.Table.Columns.Contains("IdList") && !string.IsNullOrEmpty(Row["IdList"].ToString()))
                {
                    strList = Row["IdList"].ToString();
                    if (strList.Length > 0)
                    {
                        strList = strList.Replace('‘', '\'').Replace('’', '\'');
                        // Matches on DetailId, because that is the key the detail save assigns. Id
                        // values passed here would match nothing.
                        string cmdText = " update Tb_EQ_MaintenanceStandardDetail set IsDelete=1,DelUserId='" + bp.LoginUserCode + "',DelTime=getdate() where DetailId in(" + QuoteIdList(strList) + ") ";
                        DbHelperSQLP help = new DbHelperSQLP(bp.LoginSQLConnStr);
                        help.ExecuteSql(cmdText);
                    }
                }
            }
            catch (Exception err)
            {
                return err.Message.ToString();
            }
            return "true";
        }
        #endregion

        #region 维护保养方案-机房方案
        /// <summary>
        /// Lists every non-deleted space standard. The row supplies only page and rows; no other
        /// column narrows the result.
        /// </summary>
        public string GetMaintenanceStandardSpaceList(DataRow Row)
        {
            string StrCondition = " and ISNULL(IsDelete,0)=0 ";
            string tableName = "View_Tb_Eq_MaintenanceStandard_Space_Filter";
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, StrCondition.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "Sort", 0, tableName, "Id");
            string str1 = JSONHelper.ToEasyUiGrid(ds);
            return str1;
        }

        /// <summary>
        /// Single space standard by Id, using page 1 with a size of 1. As with the other by-id
        /// reads, there is no IsDelete filter, and an empty Id leaves the condition blank.
        /// </summary>
        public string GetMaintenanceStandardSpaceById(DataRow Row)
        {
            string StrCondition = "";
            if (Row.Table.Columns.Contains("Id") && !string.IsNullOrEmpty(Row["Id"].ToString()))
            {
                StrCondition += " AND Id = '" + AppGlobal.StrToStr(Row["Id"].ToString().Trim()) + "'";
            }

            string tableName = "View_Tb_Eq_MaintenanceStandard_Space_Filter";
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, StrCondition.ToString(), 1, 1, "Sort", 0, tableName, "Id");
            string json = JSONHelper.FromDataTable(ds.Tables[0]);
            return json;
        }

        /// <summary>
        /// Saves a space standard while checking SpaceName together with MaintenanceTypeId against
        /// non-deleted rows. When that count equals 1, it returns "false" without saving. Otherwise
        /// it saves and returns "true".
        /// </summary>
        public string SaveMaintenanceStandardSpace(DataRow Row)
        {
            AppGlobal.FillModel(Row, ModelMaintenanceStandard_Space);
            string odersqlstr = "";
            string count = "";
            if (Row["OpType"].ToString() == "insert")
            {
                // A null SpaceName or MaintenanceTypeId becomes '', and single quotes are doubled
                // inside the literal. For example, Pump's room is written as 'Pump''s room'.
                odersqlstr = "SELECT COUNT(1) FROM Tb_Eq_MaintenanceStandard_Space WHERE ISNULL(IsDelete,0)=0 AND SpaceName='" + (ModelMaintenanceStandard_Space.SpaceName ?? "").Replace("'", "''") + "' AND MaintenanceTypeId='" + (ModelMaintenanceStandard_Space.MaintenanceTypeId ?? "").Replace("'", "''") + "'";
                // COUNT(1) always yields exactly one row, so Rows[0][0] exists. The count is
                // compared as text, and only the string "1" blocks the insert.
                count = new DbHelperSQLP(bp.LoginSQLConnStr).Query(odersqlstr).Tables[0].Rows[0][0].ToString();
                if (count == "1")
                {
                    return "false";
                }
                //save add
                ModelMaintenanceStandard_Space.Id = Guid.NewGuid().ToString();
                ModelMaintenanceStandard_Space.AddTime = DateTime.Now;
                ModelMaintenanceStandard_Space.AddUserId = bp.LoginUserCode;
                BllMaintenanceStandard_Space.Add(ModelMaintenanceStandard_Space);
            }
            else
            {
                // Edits leave the row's own Id out of the count, so re-saving a record with
                // unchanged name and type does not collide with itself.
                odersqlstr = "SELECT COUNT(1) FROM Tb_Eq_MaintenanceStandard_Space WHERE ISNULL(IsDelete,0)=0 AND SpaceName='" + (ModelMaintenanceStandard_Space.SpaceName ?? "").Replace("'", "''") + "' AND MaintenanceTypeId='" + (ModelMaintenanceStandard_Space.MaintenanceTypeId ?? "").Replace("'", "''") + "' AND Id<>'" + (ModelMaintenanceStandard_Space.Id ?? "").Replace("'", "''") + "'";
                count = new DbHelperSQLP(bp.LoginSQLConnStr).Query(odersqlstr).Tables[0].Rows[0][0].ToString();
                if (count == "1")
                {
                    return "false";
                }
                // save edit
                ModelMaintenanceStandard_Space.OperationTime = DateTime.Now;
                ModelMaintenanceStandard_Space.OperationUserId = bp.LoginUserCode;
                BllMaintenanceStandard_Space.Update(ModelMaintenanceStandard_Space);
            }

            return "true";
        }

        /// <summary>
        /// Answers whether space standards may be deleted. It counts non-deleted Tb_Eq_Space rows
        /// whose SysSpaceId is in the list and returns "true" only for zero. A referencing space,
        /// or an absent or empty IdList, yields "false". A database error yields its message.
        /// </summary>
        public string CanDelMaintenanceStandardSpace(DataRow Row)
        {
            try
            {
                string strList = "";
                if (Row.Table.Columns.Contains("IdList") && !string.IsNullOrEmpty(Row["IdList"].ToString()))
                {
                    strList = Row["IdList"].ToString();
                    if (strList.Length > 0)
                    {
                        strList = strList.Replace('‘', '\'').Replace('’', '\'');
                        string cmdText = "SELECT COUNT(1) FROM dbo.Tb_Eq_Space WHERE ISNULL(IsDelete,0)=0 AND SysSpaceId IN (" + QuoteIdList(strList) + ") ";
                        string result = new DbHelperSQLP(bp.LoginSQLConnStr).Query(cmdText).Tables[0].Rows[0][0].ToString();
                        if (result == "0")
                        {
                            return "true";
                        }
                    }
                }
            }
            catch (Exception err)
            {
                return err.Message.ToString();
            }
            return "false";
        }

        /// <summary>
        /// Deletes by SpaceName rather than Id, so IdList here carries space names. Every
        /// non-deleted row with one of those names is flagged, whatever its MaintenanceTypeId.
        /// </summary>
        public string DelMaintenanceStandardSpace(DataRow Row)
        {
            try
            {
                string strList = "";
                if (Row.Table.Columns.Contains("IdList") && !string.IsNullOrEmpty(Row["IdList"].ToString()))
                {
                    strList = Row["IdList"].ToString();
                    if (strList.Length > 0)
                    {
                        strList = strList.Replace('‘', '\'').Replace('’', '\'');
                        // The trailing IsDelete filter leaves already-deleted rows untouched, so
                        // they keep their earlier DelUserId and DelTime.
                        string cmdText = " update Tb_Eq_MaintenanceStandard_Space set IsDelete=1,DelUserId='" + bp.LoginUserCode + "',DelTime=getdate() where SpaceName in(" + QuoteIdList(strList) + ") and ISNULL(IsDelete,0)=0";
                        DbHelperSQLP help = new DbHelperSQLP(bp.LoginSQLConnStr);
                        help.ExecuteSql(cmdText);
                    }
                }
            }
            catch (Exception err)
            {
                return err.Message.ToString();
            }
            return "true";
        }
        #endregion

        #region 维护保养方案-机房方案-明细
        /// <summary>
        /// Page of space detail items, optionally narrowed to one MaintenanceStandardId. Deleted
        /// rows are always excluded, and page and rows must convert to int.
        /// </summary>
        public string GetMaintenanceStandardDetailSpaceList(DataRow Row)
        {
            string StrCondition = " and ISNULL(IsDelete,0)=0 ";

            if (Row.Table.Columns.Contains("MaintenanceStandardId") && !string.IsNullOrEmpty(Row["MaintenanceStandardId"].ToString()))
            {
                StrCondition += " AND MaintenanceStandardId = '" + AppGlobal.StrToStr(Row["MaintenanceStandardId"].ToString().Trim()) + "'";
            }

            string tableName = "View_Tb_Eq_MaintenanceStandardDetail_Space_Filter";
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, StrCondition.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "Sort", 0, tableName, "DetailId");
            string str1 = JSONHelper.ToEasyUiGrid(ds);
            return str1;
        }

        /// <summary>
        /// One space detail by DetailId, read as page 1 with a size of 1. With no DetailId the
        /// query is unfiltered, and no IsDelete condition is added.
        /// </summary>
        public string GetMaintenanceStandardDetailSpaceById(DataRow Row)
        {
            string StrCondition = "";
            if (Row.Table.Columns.Contains("DetailId") && !string.IsNullOrEmpty(Row["DetailId"].ToString()))
            {
                StrCondition += " AND DetailId = '" + AppGlobal.StrToStr(Row["DetailId"].ToString().Trim()) + "'";
            }


            string tableName = "View_Tb_Eq_MaintenanceStandardDetail_Space_Filter";
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, StrCondition.ToString(), 1, 1, "Sort", 0, tableName, "DetailId");
            string json = JSONHelper.FromDataTable(ds.Tables[0]);
            return json;
        }

        /// <summary>
        /// Fill-then-branch save for space detail items. "insert" assigns a new DetailId plus
        /// AddTime and AddUserId; any other OpType updates the item with OperationTime and
        /// OperationUserId.
        /// </summary>
        public string SaveMaintenanceStandardDetailSpace(DataRow Row)
        {
            AppGlobal.FillModel(Row, ModelMaintenanceStandardDetail_Space);

            if (Row["OpType"].ToString() == "insert")
            {
                ModelMaintenanceStandardDetail_Space.DetailId = Guid.NewGuid().ToString();
                ModelMaintenanceStandardDetail_Space.AddTime = DateTime.Now;
                ModelMaintenanceStandardDetail_Space.AddUserId = bp.LoginUserCode;
                BllMaintenanceStandardDetail_Space.Add(ModelMaintenanceStandardDetail_Space);
            }
            else
            {
                ModelMaintenanceStandardDetail_Space.OperationTime = DateTime.Now;
                ModelMaintenanceStandardDetail_Space.OperationUserId = bp.LoginUserCode;
                BllMaintenanceStandardDetail_Space.Update(ModelMaintenanceStandardDetail_Space);
            }

            return "true";
        }

        /// <summary>
        /// Soft-deletes space detail items by DetailId. Errors are returned as their message text;
        /// otherwise "true" is returned, even when IdList is empty.
        /// </summary>
        public string DelMaintenanceStandardDetailSpace(DataRow Row)
        {
            try
            {
                string strList = "";
                if (Row.Table.Columns.Contains("IdList") && !string.IsNullOrEmpty(Row["IdList"].ToString()))
                {
                    strList = Row["IdList"].ToString();
                    if (strList.Length > 0)
                    {
                        strList = strList.Replace('‘', '\'').Replace('’', '\'');
                        string cmdText = " update Tb_Eq_MaintenanceStandardDetail_Space set IsDelete=1,DelUserId='" + bp.LoginUserCode + "',DelTime=getdate() where DetailId in(" + QuoteIdList(strList) + ") ";
                        DbHelperSQLP help = new DbHelperSQLP(bp.LoginSQLConnStr);
                        help.ExecuteSql(cmdText);
                    }
                }
            }
            catch (Exception err)
            {
                return err.Message.ToString();
            }
            return "true";
        }
        #endregion

        #endregion

        #region 巡检计划

        /// <summary>
        /// 获取本机房最大顺序
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetPlanMaxSort_Inspection(DataRow Row)
        {
            // Next free Sort for a CommId among non-deleted plans. With existing sorts 3 and 7 it
            // returns "8". With no plans, MAX gives NULL, ISNULL turns that into 0, and the result
            // is "1".
            string strMaxSort = "";
            string cmdText = "SELECT ISNULL(MAX(Sort),0)+1 Sort FROM Tb_Eq_Plan_Inspection WHERE ISNULL(IsDelete,0)=0 AND CommId='" + Row["CommId"].ToString().Replace("'", "''") + "'";
            strMaxSort = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(cmdText).Tables[0].Rows[0][0].ToString();
            return strMaxSort;
        }

        /// <summary>
        /// 保存巡检计划
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SavePlan_Inspection(DataRow Row)
        {
            // Fills M_Plan_Inspection from the row, then adds or updates the plan. NeedClear then
            // decides whether the plan's detail rows are rebuilt, cleared or kept. Returns "" when
            // done; exceptions are not caught.
            AppGlobal.FillModel(Row, M_Plan_Inspection);

            // This method tests for "add", unlike the "insert" used by the maintenance saves. Any
            // other value takes the edit branch.
            if (Row["OpType"].ToString() == "add")
            {
                M_Plan_Inspection.Id = Guid.NewGuid().ToString();
                M_Plan_Inspection.IsAuditing = 0;
                M_Plan_Inspection.IsEnable = 1;
                M_Plan_Inspection.AddUserId = bp.LoginUserCode;
                M_Plan_Inspection.AddTime = DateTime.Now;
                // A new plan starts with IsAuditing=0 and IsEnable=1. After Add, the procedure is
                // called with the new Id and the user code to bring in template details.
                B_Plan_Inspection.Add(M_Plan_Inspection);
                SqlParameter[] param ={
                                         new SqlParameter("@Id",M_Plan_Inspection.Id),
                                         new SqlParameter("@UserCode",Bp.LoginUserCode)
                                         };
                //获取模板明细带出
                new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Eq_AddPlanDetail_Inspection_Space", param, "ds");
            }
            else
            {
                ELBELIA.Model.Eq.Tb_Eq_Plan_Inspection M_Inspection_Old = new ELBELIA.Model.Eq.Tb_Eq_Plan_Inspection();
                //修改
                M_Inspection_Old = B_Plan_Inspection.GetModel(M_Plan_Inspection.Id);
                // AddUserId and AddTime are copied from the stored record, so the update keeps the
                // original creator and creation time. GetModel must find the Id, because its
                // result is used directly.
                M_Plan_Inspection.AddUserId = M_Inspection_Old.AddUserId;
                M_Plan_Inspection.AddTime = M_Inspection_Old.AddTime;
                // Every edit sets IsAuditing back to 0, the value a new plan gets, whatever review
                // state it was in.
                M_Plan_Inspection.IsAuditing = 0;
                M_Plan_Inspection.OperationUserId = bp.LoginUserCode;
                M_Plan_Inspection.OperationTime = DateTime.Now;
                B_Plan_Inspection.Update(M_Plan_Inspection);
            }
            //判断是否需要清空已有路线
            if (Row["NeedClear"].ToString() == "1")
            {
                // NeedClear "1" hard-deletes the plan's Tb_Eq_PlanDetail_Inspection rows and
                // reruns the template procedure. For an "add" with NeedClear "1", the procedure
                // therefore runs twice, the second time after the delete.
                string check = "DELETE FROM dbo.Tb_Eq_PlanDetail_Inspection WHERE PlanId='" + (M_Plan_Inspection.Id ?? "").Replace("'", "''") + "'";
                new DbHelperSQLP(Bp.LoginSQLConnStr).Query(check);
                SqlParameter[] param ={
                                         new SqlParameter("@Id",M_Plan_Inspection.Id),
                                         new SqlParameter("@UserCode",Bp.LoginUserCode)
                                         };
                //获取模板明细带出
                new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Eq_AddPlanDetail_Inspection_Space", param, "ds");
            }
            // The NeedClear column must exist, since it is read without a Contains check. Any
            // value other than "1" or "2" leaves the details as they are.
            if (Row["NeedClear"].ToString() == "2")//只清除不追加
            {
                string check = "DELETE FROM dbo.Tb_Eq_PlanDetail_Inspection WHERE PlanId='" + (M_Plan_Inspection.Id ?? "").Replace("'", "''") + "'";
                new DbHelperSQLP(Bp.LoginSQLConnStr).Query(check);
            }
            return "";
        }

        /// <summary>
        /// 检验计划单的顺序是否有已存在的相同值
        /// </summary>
        /// <param name="PlanId"></param>
        /// <param name="Sort"></param>
        /// <returns></returns>
        public bool CheckPollingPlanSort_Inspection(string PlanId, string Sort)
        {
            // Returns false when any row other than PlanId already has this Sort, and true
            // otherwise. The count has no CommId or IsDelete filter, so every row in
            // Tb_Eq_Plan_Inspection is compared.
            bool b = true;
            string check = "SELECT COUNT(1) FROM dbo.Tb_Eq_Plan_Inspection WHERE Id<>'" + (PlanId ?? "").Replace("'", "''") + "' AND Sort='" + (Sort ?? "").Replace("'", "''") + "'";
            int couts = 0;
            couts = int.Parse(new DbHelperSQLP(Bp.LoginSQLConnStr).Query(check).Tables[0].Rows[0][0].ToString());
            if (couts > 0) b = false;
            return b;
        }

        /// <summary>
        /// 获取巡检计划
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetPlan_Inspection(DataRow Row)
        {
            // These locals shadow the class fields of the same names, so this read does not change
            // the totals left by the maintenance-standard reads.
            int PageCount, Counts;
            string StrCondition = " And isnull(isdelete,0)=0";
            //获取机房
            if (Row.Table.Columns.Contains("CommId") && !string.IsNullOrEmpty(Row["CommId"].ToString()))
            {
                StrCondition += " AND CommId = '" + Row["CommId"].ToString().Trim().Replace("'", "''") + "'";
            }
            else
            {
                // A request without CommId gets an empty EasyUI grid, with total 0 and no rows,
                // without querying.
                return "{\"total\":0,\"rows\":[]}";
            }
            if (Row.Table.Columns.Contains("IsFireControl") && !string.IsNullOrEmpty(Row["IsFireControl"].ToString()))
            {
                StrCondition += " AND IsFireControl = '" + Row["IsFireControl"].ToString().Trim().Replace("'", "''") + "'";
            }
            //Id
            if (Row.Table.Columns.Contains("Id") && !string.IsNullOrEmpty(Row["Id"].ToString()))
            {
                StrCondition += " AND Id = '" + Row["Id"].ToString().Trim().Replace("'", "''") + "'";
            }
            //专业
            if (Row.Table.Columns.Contains("SystemId") && !string.IsNullOrEmpty(Row["SystemId"].ToString()))
            {
                // A substring match inside the stored SystemId text. For example, the filter A1
                // matches a row whose SystemId is A1,B2.
                StrCondition += " and CHARINDEX ('" + Row["SystemId"].ToString().Replace("'", "''") + "',SystemId)>0";
            }
            //机房系统
            if (Row.Table.Columns.Contains("SpaceId") && !string.IsNullOrEmpty(Row["SpaceId"].ToString()))
            {
                StrCondition += " AND SpaceId = '" + Row["SpaceId"].ToString().Trim().Replace("'", "''") + "'";
            }
            //任务占位
            if (Row.Table.Columns.Contains("PlanName") && !string.IsNullOrEmpty(Row["PlanName"].ToString()))
            {
                StrCondition += " AND PlanName like '%" + Row["PlanName"].ToString().Trim().Replace("'", "''") + "%'";
            }
            //内容
            if (Row.Table.Columns.Contains("Content") && !string.IsNullOrEmpty(Row["Content"].ToString()))
            {
                StrCondition += " AND Content like '%" + Row["Content"].ToString().Trim().Replace("'", "''") + "%'";
            }
            //值班角色
            if (Row.Table.Columns.Contains("TaskRoleName") && !string.IsNullOrEmpty(Row["TaskRoleName"].ToString()))
            {
                StrCondition += " AND TaskRoleName like '%" + Row["TaskRoleName"].ToString().Trim().Replace("'", "''") + "%'";
            }
            //是否启用
            if (Row.Table.Columns.Contains("IsEnable") && !string.IsNullOrEmpty(Row["IsEnable"].ToString()))
            {
                StrCondition += " AND IsEnable = '" + Row["IsEnable"].ToString().Trim().Replace("'", "''") + "'";
            }
            // Enabled plans come first, then higher Sort, then AddTime. Note the 1 passed here
            // where the maintenance reads pass 0.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, StrCondition, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "IsEnable desc,Sort desc,AddTime", 1, "View_Tb_Eq_Plan_Inspection_Filter", "Id");
            string json = JSONHelper.ToEasyUiGrid(ds);
            return json;
        }

        /// <summary>
        /// 删除巡检计划
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string DelPlan_Inspection(DataRow Row)
        {
            // A plan matches when its Id occurs anywhere inside the Ids text, so Ids can be a list
            // such as id1,id2. Matching rows are flagged IsDelete=1 with the user and time, and ""
            // is returned.
            string s = "UPDATE dbo.Tb_Eq_Plan_Inspection SET DelTime=GETDATE(),DelUserId='" + bp.LoginUserCode + "',IsDelete=1 WHERE CHARINDEX(Id,'" + Row["Ids"].ToString().Replace("'", "''") + "')>0";
            new DbHelperSQLP(Bp.LoginSQLConnStr).Query(s);
            return "";
        }

        /// <summary>
        /// 启用计划
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string EnablePlan_Inspection(DataRow Row)
        {
            // Grouping by IsEnable in ascending order puts the lowest value first. A "0" in the
            // first row means at least one selected plan is disabled. At least one plan must
            // match, because Rows[0] is read directly.
            string sqlstr = "SELECT IsEnable FROM Tb_Eq_Plan_Inspection WHERE CHARINDEX(Id,'" + Row["Ids"].ToString().Replace("'", "''") + "')>0 GROUP BY IsEnable ORDER BY IsEnable";
            string enable = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sqlstr).Tables[0].Rows[0][0].ToString();
            if (enable == "0")
            {
                // Sorting IsDelete descending puts a 1 first whenever any space linked to a
                // disabled selected plan is deleted. One such space stops the whole batch with the
                // returned message, before any update runs.
                string strsql = "SELECT ISNULL(IsDelete,0) FROM dbo.Tb_Eq_Space WHERE SpaceId IN (SELECT SpaceId FROM Tb_Eq_Plan_Inspection WHERE IsEnable=0 AND CHARINDEX(Id,'" + Row["Ids"].ToString().Replace("'", "''") + "')>0) ORDER BY IsDelete DESC";
                string enable1 = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(strsql).Tables[0].Rows[0][0].ToString();
                if (enable1 == "1")
                {
                    return "选中停用模板对应机房已删除，无法启用";
                }
            }
            // Each matched row is flipped: 0 becomes 1, 1 becomes 0, and NULL becomes 1. A
            // selection mixing enabled and disabled plans is inverted row by row rather than all
            // enabled.
            string s = "UPDATE dbo.Tb_Eq_Plan_Inspection SET OperationTime=GETDATE(),OperationUserId='" + bp.LoginUserCode + "',IsEnable=1-ISNULL(IsEnable,0) WHERE CHARINDEX(Id,'" + Row["Ids"].ToString().Replace("'", "''") + "')>0";
            new DbHelperSQLP(Bp.LoginSQLConnStr).Query(s);
            return "";
        }

        /// <summary>
        /// 批量修改值班角色与值班人员
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SavePlanTaskUserEdit_Inspection(DataRow Row)
        {
            // Overwrites the role and user fields on every plan whose id appears inside the Id
            // text. The lookup is the same substring match as the delete, read from the Id column
            // rather than Ids. The four New... columns must all be present.
            string s = "UPDATE dbo.Tb_Eq_Plan_Inspection SET TaskRoleCode='" + Row["NewTaskRoleCode"].ToString().Replace("'", "''") + "',TaskRoleName='"
                + Row["NewTaskRoleName"].ToString().Replace("'", "''") + "',TaskUserCode='" + Row["NewTaskUserCode"].ToString().Replace("'", "''")
                + "',TaskUserName='" + Row["NewTaskUserName"].ToString().Replace("'", "''") + "',OperationUserId='" + bp.LoginUserCode
                + "',OperationTime=GETDATE() WHERE CHARINDEX(id,'" + Row["Id"].ToString().Replace("'", "''") + "')>0";
            new DbHelperSQLP(Bp.LoginSQLConnStr).Query(s);
            return "";
        }

        /// <summary>
        /// 计划送审
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string ExaminePlan_Inspection(DataRow Row)
        {
            // The review type is chosen from IsFireControl: "0" gives AuditType 1, and every other
            // value, including empty, gives 3.
            string AuditType = "3";
            if (Row["IsFireControl"].ToString() == "0")
                AuditType = "1";
            // Two counts are joined with UNION ALL. The code reads row 0 as the
            // Tb_Eq_PlanDetail_Inspection count and row 1 as the Tb_Eq_PlanDetail_Inspection_Space
            // count.
            string sqlchk = "SELECT COUNT(1) FROM dbo.Tb_Eq_PlanDetail_Inspection WHERE planid='" + Row["Id"].ToString().Replace("'", "''") + "' AND ISNULL(IsDelete,0)=0 UNION ALL SELECT COUNT(1) FROM dbo.Tb_Eq_PlanDetail_Inspection_Space WHERE planid='" + Row["Id"].ToString().Replace("'", "''") + "' AND ISNULL(IsDelete,0)=0";
            int pdCount = 0;
            int space = 0;
            DataSet ds = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sqlchk);
            pdCount = int.Parse(ds.Tables[0].Rows[0][0].ToString());
            space = int.Parse(ds.Tables[0].Rows[1][0].ToString());
            // A plan with no detail rows in either table is refused with the message. One row in
            // either table is enough to continue.
            if (pdCount == 0 && space == 0)
                return "未添加工艺路线，无法送审";
            else
            {
                // AuditType is placed unquoted as a number. It can only be the fixed strings "1"
                // or "3" set above.
                string getsql = @"select count(1) from Tb_Eq_AuditingSet  Where AuditType = " + AuditType + " AND ISNULL(IsDelete,0)=0";
                int dr = (int)new DbHelperSQLP(Bp.LoginSQLConnStr).GetSingle(getsql);
                if (dr > 0)
                {
                    // Creates one workflow row per audit-set entry of this AuditType. RoleCode is
                    // copied, OrderID becomes Sort, AuditUserCode is left empty, AuditDate is null
                    // and IsAudit is 0. KeyIID links each row to the plan, and CommID is
                    // bp.LoginCommID.
                    getsql = @" insert into Tb_Eq_AuditingWorkFlow
                                      ([IID],[KeyIID],[CommID],[RoleCode],[Sort],[AuditUserCode],[AuditDate],[IsAudit],[AuditType])
                                      SELECT newid(),'" + Row["Id"].ToString().Replace("'", "''") + @"','" + bp.LoginCommID + @"',RoleCode,OrderID,'',null,0,AuditType
                                      FROM Tb_Eq_AuditingSet WHERE AuditType = " + AuditType + @" AND ISNULL(IsDelete,0)=0  order by OrderID";
                    new DbHelperSQLP(Bp.LoginSQLConnStr).Query(getsql);
                    // IsAuditing becomes 2 when workflow rows were created. It becomes 1 when no
                    // audit set exists for this type.
                    getsql = "UPDATE dbo.Tb_Eq_Plan_Inspection SET OperationTime=GETDATE(),OperationUserId='" + bp.LoginUserCode + "',IsAuditing=2 WHERE Id = '" + Row["Id"].ToString().Replace("'", "''") + "'";
                    new DbHelperSQLP(Bp.LoginSQLConnStr).Query(getsql);
                }
                else
                {
                    getsql = "UPDATE dbo.Tb_Eq_Plan_Inspection SET OperationTime=GETDATE(),OperationUserId='" + bp.LoginUserCode + "',IsAuditing=1 WHERE Id = '" + Row["Id"].ToString().Replace("'", "''") + "'";
                    new DbHelperSQLP(Bp.LoginSQLConnStr).Query(getsql);
                }
                return "";
            }
        }

        /// <summary>
        /// 巡检计划审核
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string CheckPassPlan_Inspection(DataRow Row)
        {
            // Sends Id, IsPass and the current user to the procedure on the private connection.
            // The first cell of its first result table is returned as-is, so the procedure must
            // return at least one row.
            SqlParameter[] param ={
                                     new SqlParameter("@Id",Row["Id"].ToString()),
                                     new SqlParameter("@IsPass",Row["IsPass"].ToString()),
                                     new SqlParameter("@UserCode",Bp.LoginUserCode)
                                     };
            string res = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Eq_CheckPassPlan_Inspection", param, "ds").Tables[0].Rows[0][0].ToString();
            return res;
        }

        /// <summary>
        /// 获取计划审核列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetPlan_Audit_Inspection(DataRow Row)
        {
            int PageCount, Counts;
            // Only plans in a CommId linked to the current user in view_Sys_User_RoleData_Filter
            // are listed. Deleted plans are excluded.
            string StrCondition = " And isnull(isdelete,0)=0 AND CommId in ( select CommId from view_Sys_User_RoleData_Filter WHERE UserCode ='" + Bp.LoginUserCode + "')";
            if (Row.Table.Columns.Contains("IsFireControl") && !string.IsNullOrEmpty(Row["IsFireControl"].ToString()))
            {
                StrCondition += " AND IsFireControl = '" + Row["IsFireControl"].ToString().Trim().Replace("'", "''") + "'";
            }
            //机房
            if (Row.Table.Columns.Contains("CommId") && !string.IsNullOrEmpty(Row["CommId"].ToString()))
            {
                // Both sides are wrapped in commas for whole-item matching. CommId 12 matches the
                // filter "3, 12" (spaces removed to ",3,12,") but not ",112,".
                StrCondition += " and CHARINDEX(','+CONVERT(VARCHAR(10),CommId)+',',','+'" + Row["CommId"].ToString().Trim().Replace(" ", "").Replace("'", "''") + "'+',')>0";
            }
            //专业
            if (Row.Table.Columns.Contains("SystemId") && !string.IsNullOrEmpty(Row["SystemId"].ToString()))
            {
                StrCondition += " and CHARINDEX ('" + Row["SystemId"].ToString().Replace("'", "''") + "',SystemId)>0";
            }
            //机房系统
            if (Row.Table.Columns.Contains("SpaceId") && !string.IsNullOrEmpty(Row["SpaceId"].ToString()))
            {
                StrCondition += " AND SpaceId = '" + Row["SpaceId"].ToString().Trim().Replace("'", "''") + "'";
            }
            //任务占位
            if (Row.Table.Columns.Contains("PlanName") && !string.IsNullOrEmpty(Row["PlanName"].ToString()))
            {
                StrCondition += " AND PlanName like '%" + Row["PlanName"].ToString().Trim().Replace("'", "''") + "%'";
            }
            //内容
            if (Row.Table.Columns.Contains("Content") && !string.IsNullOrEmpty(Row["Content"].ToString()))
            {
                StrCondition += " AND Content like '%" + Row["Content"].ToString().Trim().Replace("'", "''") + "%'";
            }
            //值班角色
            if (Row.Table.Columns.Contains("TaskRoleName") && !string.IsNullOrEmpty(Row["TaskRoleName"].ToString()))
            {
                StrCondition += " AND TaskRoleName like '%" + Row["TaskRoleName"].ToString().Trim().Replace("'", "''") + "%'";
            }
            //计划状态
            if (Row.Table.Columns.Contains("IsAuditing") && !string.IsNullOrEmpty(Row["IsAuditing"].ToString()))
            {
                StrCondition += " AND IsAuditing = '" + Row["IsAuditing"].ToString().Trim().Replace("'", "''") + "'";
            }
            //角色限定
            StrCondition += @"  AND
                            (
                            (
                                SELECT COUNT(1) AS counts
                                FROM dbo.Fun_Eq_StrSplitToTab(AuditRoleCodes,',')
                                WHERE col IN(
                                                    SELECT r.SysRoleCode
                                                    FROM dbo.Tb_Sys_UserRole t
                                                        LEFT JOIN dbo.Tb_Sys_Role r
                                                            ON t.RoleCode = r.RoleCode
                                                    WHERE t.UserCode = '" + Bp.LoginUserCode + @"'
                                                )
                            ) > 0
                            OR  LEN(AuditRoleCodes) = 0
                            )";
            // Sorted by CommId, then higher Sort, then AddTime, using the audit view keyed by Id.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, StrCondition, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "CommId,Sort desc,AddTime", 1, "View_Tb_Eq_Plan_Audit_Inspection_Filter", "Id");
            string json = JSONHelper.ToEasyUiGrid(ds);
            return json;
        }

        /// <summary>
        /// 绑定巡检系统机房
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string BindSysSpaceId_Inspection(DataRow Row)
        {
            // Returns Id and Name pairs from Tb_Eq_Dictionary whose Id equals the SpaceName of an
            // inspection standard reached through this plan's space detail rows. Detail rows
            // without a matching standard add nothing.
            string SQLcmd = "SELECT ID,Name FROM dbo.Tb_Eq_Dictionary WHERE Id IN (SELECT ei.SpaceName FROM dbo.Tb_Eq_PlanDetail_Inspection_Space pd LEFT JOIN Tb_Eq_InspectionStandard_Space ei ON pd.InspectionStandardId=ei.Id WHERE pd.PlanId='" + Row["PlanId"].ToString().Replace("'", "''") + "')";
            DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(SQLcmd).Tables[0];
            return JSONHelper.FromDataTable(dt);
        }
        #endregion

    }
}
