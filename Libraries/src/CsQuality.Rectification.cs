/*
 * Serves the quality-inspection pages that list, query, save, verify and delete rectification
 * records (Tb_Qm_TaskAbarbeitung), plus point, problem, role and department lookups. Each entry
 * method reads request fields from a DataRow and usually builds a SQL condition string whose
 * clauses each begin with AND. It passes that string to BaseGetData.GetList for paging over a
 * view, and returns JSON (EasyUI grid or plain table) or a status string such as "1", "0" or
 * "true". The save methods copy the row into a model with AppGlobal.FillModel and then change the
 * parent Tb_Qm_Task status according to CheckResult or IsOk. The point helpers query Tb_Qm_Point
 * and Tb_Qm_TaskPoint directly over PubConstant.PrivateConnectionString, and PointIdsBind chains
 * them together.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System.Web;
using ELBELIA.BLL;
using ELBELIA.DBUtility;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;
using ELBELIA.Model.Qm;
using ELBELIA.BLL.Qm;

namespace Libraries
{
    public partial class CsQuality : PubInfo
    {
        #region 52 回查整改单据

        /// <summary>
        /// Builds a paged grid of rectification records from optional filters. Each filter is used
        /// only when its column exists in the row and its value is non-empty, and each adds one
        /// escaped, quoted AND clause. For example, txtItemName "pump" adds " And ItemName like
        /// '%pump%'". The row must also carry numeric page and rows values, or Convert.ToInt32
        /// throws.
        /// </summary>
        public string getHcjlList(DataRow Row)
        {
            int pageCount, resCount;

            StringBuilder strSql = new StringBuilder();
            // Soft-deleted records are excluded, and a NULL IsDelete counts as not deleted; every
            // later clause also starts with AND and is appended to this one.
            strSql.Append(" AND ISNULL(IsDelete,0)=0 ");
            if (Row.Table.Columns.Contains("txtItemName") && !string.IsNullOrEmpty(Row["txtItemName"].ToString()))
            {
                // Item name is the only substring match; every other filter here is an exact or
                // range comparison.
                strSql.Append(" And ItemName like '%" + EscapeSqlValue(Row["txtItemName"].ToString()) + "%'");
            }
            if (Row.Table.Columns.Contains("TaskId") && !string.IsNullOrEmpty(Row["TaskId"].ToString()))
            {
                strSql.Append(" and TaskId = '" + EscapeSqlValue(Row["TaskId"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("TaskType") && !string.IsNullOrEmpty(Row["TaskType"].ToString()))
            {
                strSql.Append(" and TaskType = '" + EscapeSqlValue(Row["TaskType"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("TaskNO") && !string.IsNullOrEmpty(Row["TaskNO"].ToString()))
            {
                strSql.Append(" and TaskNO = '" + EscapeSqlValue(Row["TaskNO"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("Code") && !string.IsNullOrEmpty(Row["Code"].ToString()))
            {
                strSql.Append(" and Code = '" + EscapeSqlValue(Row["Code"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("txtProblemType") && !string.IsNullOrEmpty(Row["txtProblemType"].ToString()))
            {
                strSql.Append(" and ProblemType = '" + EscapeSqlValue(Row["txtProblemType"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("Professional") && !string.IsNullOrEmpty(Row["Professional"].ToString()))
            {
                strSql.Append(" and Professional = '" + EscapeSqlValue(Row["Professional"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("TaskLevelId") && !string.IsNullOrEmpty(Row["TaskLevelId"].ToString()))
            {
                strSql.Append(" and TaskLevelId = '" + EscapeSqlValue(Row["TaskLevelId"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("TypeName") && !string.IsNullOrEmpty(Row["TypeName"].ToString()))
            {
                // Request fields prefixed with txt or S, and TypeName, map to differently named
                // columns (TypeName to Type, SIsOk to IsOk), so the view's column names are not
                // the request names.
                strSql.Append(" and  Type= '" + EscapeSqlValue(Row["TypeName"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("txtPointIds") && !string.IsNullOrEmpty(Row["txtPointIds"].ToString()))
            {
                strSql.Append(" and  PointIds= '" + EscapeSqlValue(Row["txtPointIds"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("txtAddPId") && !string.IsNullOrEmpty(Row["txtAddPId"].ToString()))
            {
                strSql.Append(" and  AddPId= '" + EscapeSqlValue(Row["txtAddPId"].ToString()) + "'");
            }
            // Start/End pairs give inclusive bounds (>= and <=); either bound can be sent alone,
            // and the value is compared as a quoted literal in SQL.
            if (Row.Table.Columns.Contains("AddTimeStart") && !string.IsNullOrEmpty(Row["AddTimeStart"].ToString()))
            {
                strSql.Append(" and AddTime >= '" + EscapeSqlValue(Row["AddTimeStart"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("AddTimeEnd") && !string.IsNullOrEmpty(Row["AddTimeEnd"].ToString()))
            {
                strSql.Append(" and AddTime <= '" + EscapeSqlValue(Row["AddTimeEnd"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("IsAbarbeitung") && !string.IsNullOrEmpty(Row["IsAbarbeitung"].ToString()))
            {
                strSql.Append(" and IsAbarbeitung = '" + EscapeSqlValue(Row["IsAbarbeitung"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("txtReducePId") && !string.IsNullOrEmpty(Row["txtReducePId"].ToString()))
            {
                strSql.Append(" and  ReducePId= '" + EscapeSqlValue(Row["txtReducePId"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("txtAbarPId") && !string.IsNullOrEmpty(Row["txtAbarPId"].ToString()))
            {
                strSql.Append(" and  AbarPId= '" + EscapeSqlValue(Row["txtAbarPId"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("RectificationPeriodStart") && !string.IsNullOrEmpty(Row["RectificationPeriodStart"].ToString()))
            {
                strSql.Append(" and RectificationPeriod >= '" + EscapeSqlValue(Row["RectificationPeriodStart"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("RectificationPeriodEnd") && !string.IsNullOrEmpty(Row["RectificationPeriodEnd"].ToString()))
            {
                strSql.Append(" and RectificationPeriod <= '" + EscapeSqlValue(Row["RectificationPeriodEnd"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("ReduceTimeStart") && !string.IsNullOrEmpty(Row["ReduceTimeStart"].ToString()))
            {
                strSql.Append(" and ReduceTime >= '" + EscapeSqlValue(Row["ReduceTimeStart"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("ReduceTimeEnd") && !string.IsNullOrEmpty(Row["ReduceTimeEnd"].ToString()))
            {
                strSql.Append(" and ReduceTime <= '" + EscapeSqlValue(Row["ReduceTimeEnd"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("SIsOk") && !string.IsNullOrEmpty(Row["SIsOk"].ToString()))
            {
                strSql.Append(" and IsOk = '" + EscapeSqlValue(Row["SIsOk"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("SIsInTime") && !string.IsNullOrEmpty(Row["SIsInTime"].ToString()))
            {
                strSql.Append(" and IsInTime = '" + EscapeSqlValue(Row["SIsInTime"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("CheckTimeStart") && !string.IsNullOrEmpty(Row["CheckTimeStart"].ToString()))
            {
                strSql.Append(" and CheckTime >= '" + EscapeSqlValue(Row["CheckTimeStart"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("CheckTimeEnd") && !string.IsNullOrEmpty(Row["CheckTimeEnd"].ToString()))
            {
                strSql.Append(" and CheckTime <= '" + EscapeSqlValue(Row["CheckTimeEnd"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("ReducePointStart") && !string.IsNullOrEmpty(Row["ReducePointStart"].ToString()))
            {
                // ReducePoint bounds are also sent as quoted literals, so SQL Server converts them
                // to the column's type when comparing.
                strSql.Append(" and ReducePoint >= '" + EscapeSqlValue(Row["ReducePointStart"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("ReducePointEnd") && !string.IsNullOrEmpty(Row["ReducePointEnd"].ToString()))
            {
                strSql.Append(" and ReducePoint <= '" + EscapeSqlValue(Row["ReducePointEnd"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("ReducePointEnd") && !string.IsNullOrEmpty(Row["ReducePointEnd"].ToString()))
            {
                strSql.Append(" and ReducePoint <= '" + EscapeSqlValue(Row["ReducePointEnd"].ToString()) + "'");
            }
            // Rows come from View_Tb_Qm_TaskAbarbeitung_ListShow ordered by Id with Id as the key;
            // the DataSet is turned into EasyUI grid JSON.
            DataSet dt = BaseGetData.GetList(Bp.LoginSQLConnStr.ToString(), out pageCount, out resCount, strSql.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"]), "Id", 0, "View_Tb_Qm_TaskAbarbeitung_ListShow", "Id");
            string strResult = JSONHelper.ToEasyUiGrid(dt);
            return strResult;

        }

        /// <summary>
        /// 获取列表数据--效验人
        /// </summary>
        public string GetHczgdjList(DataRow Row)
        {

            // Same filter set as getHcjlList, but this method also has a single-record mode and a
            // desktop mode, and it pages by AddTime instead of Id.
            int pageCount, resCount;
            StringBuilder strSql = new StringBuilder();
            string reStr = "";
            // Records whose own rectification entry is flagged deleted (AbarbeitungIsDelete) are
            // excluded, in addition to the base IsDelete check.
            strSql.Append(" AND ISNULL(IsDelete,0)=0  AND ISNULL(AbarbeitungIsDelete,0)=0 ");

            if (Row.Table.Columns.Contains("txtItemName") && !string.IsNullOrEmpty(Row["txtItemName"].ToString()))
            {
                strSql.Append(" And ItemName like '%" + EscapeSqlValue(Row["txtItemName"].ToString()) + "%'");
            }
            if (Row.Table.Columns.Contains("TaskId") && !string.IsNullOrEmpty(Row["TaskId"].ToString()))
            {
                strSql.Append(" and TaskId = '" + EscapeSqlValue(Row["TaskId"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("TaskType") && !string.IsNullOrEmpty(Row["TaskType"].ToString()))
            {
                strSql.Append(" and TaskType = '" + EscapeSqlValue(Row["TaskType"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("TaskNO") && !string.IsNullOrEmpty(Row["TaskNO"].ToString()))
            {
                strSql.Append(" and TaskNO = '" + EscapeSqlValue(Row["TaskNO"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("Code") && !string.IsNullOrEmpty(Row["Code"].ToString()))
            {
                strSql.Append(" and Code = '" + EscapeSqlValue(Row["Code"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("txtProblemType") && !string.IsNullOrEmpty(Row["txtProblemType"].ToString()))
            {
                strSql.Append(" and ProblemType = '" + EscapeSqlValue(Row["txtProblemType"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("Professional") && !string.IsNullOrEmpty(Row["Professional"].ToString()))
            {
                strSql.Append(" and Professional = '" + EscapeSqlValue(Row["Professional"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("TaskLevelId") && !string.IsNullOrEmpty(Row["TaskLevelId"].ToString()))
            {
                strSql.Append(" and TaskLevelId = '" + EscapeSqlValue(Row["TaskLevelId"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("TypeName") && !string.IsNullOrEmpty(Row["TypeName"].ToString()))
            {
                strSql.Append(" and  Type= '" + EscapeSqlValue(Row["TypeName"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("txtPointIds") && !string.IsNullOrEmpty(Row["txtPointIds"].ToString()))
            {
                strSql.Append(" and  PointIds= '" + EscapeSqlValue(Row["txtPointIds"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("txtAddPId") && !string.IsNullOrEmpty(Row["txtAddPId"].ToString()))
            {
                strSql.Append(" and  AddPId= '" + EscapeSqlValue(Row["txtAddPId"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("AddTimeStart") && !string.IsNullOrEmpty(Row["AddTimeStart"].ToString()))
            {
                strSql.Append(" and AddTime >= '" + EscapeSqlValue(Row["AddTimeStart"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("AddTimeEnd") && !string.IsNullOrEmpty(Row["AddTimeEnd"].ToString()))
            {
                strSql.Append(" and AddTime <= '" + EscapeSqlValue(Row["AddTimeEnd"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("IsAbarbeitung") && !string.IsNullOrEmpty(Row["IsAbarbeitung"].ToString()))
            {
                strSql.Append(" and IsAbarbeitung = '" + EscapeSqlValue(Row["IsAbarbeitung"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("txtReducePId") && !string.IsNullOrEmpty(Row["txtReducePId"].ToString()))
            {
                strSql.Append(" and  ReducePId= '" + EscapeSqlValue(Row["txtReducePId"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("txtAbarPId") && !string.IsNullOrEmpty(Row["txtAbarPId"].ToString()))
            {
                strSql.Append(" and  AbarPId= '" + EscapeSqlValue(Row["txtAbarPId"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("RectificationPeriodStart") && !string.IsNullOrEmpty(Row["RectificationPeriodStart"].ToString()))
            {
                strSql.Append(" and RectificationPeriod >= '" + EscapeSqlValue(Row["RectificationPeriodStart"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("RectificationPeriodEnd") && !string.IsNullOrEmpty(Row["RectificationPeriodEnd"].ToString()))
            {
                strSql.Append(" and RectificationPeriod <= '" + EscapeSqlValue(Row["RectificationPeriodEnd"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("ReduceTimeStart") && !string.IsNullOrEmpty(Row["ReduceTimeStart"].ToString()))
            {
                strSql.Append(" and ReduceTime >= '" + EscapeSqlValue(Row["ReduceTimeStart"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("ReduceTimeEnd") && !string.IsNullOrEmpty(Row["ReduceTimeEnd"].ToString()))
            {
                strSql.Append(" and ReduceTime <= '" + EscapeSqlValue(Row["ReduceTimeEnd"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("SIsOk") && !string.IsNullOrEmpty(Row["SIsOk"].ToString()))
            {
                strSql.Append(" and IsOk = '" + EscapeSqlValue(Row["SIsOk"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("SIsInTime") && !string.IsNullOrEmpty(Row["SIsInTime"].ToString()))
            {
                strSql.Append(" and IsInTime = '" + EscapeSqlValue(Row["SIsInTime"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("CheckTimeStart") && !string.IsNullOrEmpty(Row["CheckTimeStart"].ToString()))
            {
                strSql.Append(" and CheckTime >= '" + EscapeSqlValue(Row["CheckTimeStart"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("CheckTimeEnd") && !string.IsNullOrEmpty(Row["CheckTimeEnd"].ToString()))
            {
                strSql.Append(" and CheckTime <= '" + EscapeSqlValue(Row["CheckTimeEnd"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("ReducePointStart") && !string.IsNullOrEmpty(Row["ReducePointStart"].ToString()))
            {
                strSql.Append(" and ReducePoint >= '" + EscapeSqlValue(Row["ReducePointStart"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("ReducePointEnd") && !string.IsNullOrEmpty(Row["ReducePointEnd"].ToString()))
            {
                strSql.Append(" and ReducePoint <= '" + EscapeSqlValue(Row["ReducePointEnd"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("ReducePointEnd") && !string.IsNullOrEmpty(Row["ReducePointEnd"].ToString()))
            {
                strSql.Append(" and ReducePoint <= '" + EscapeSqlValue(Row["ReducePointEnd"].ToString()) + "'");
            }

            // Any non-empty biaoshi value, whatever its content, limits the result to records
            // whose CheckResult is '整改'.
            if (Row.Table.Columns.Contains("biaoshi") && !string.IsNullOrEmpty(Row["biaoshi"].ToString()))
            {
                strSql.Append(" and CheckResult = '整改'");
            }
            // With an Id, the query is narrowed to that record and read as page 1 of up to 1000
            // rows. The result is plain table JSON with no paging wrapper, and the desktop branch
            // is skipped.
            if (Row.Table.Columns.Contains("Id") && !string.IsNullOrEmpty(Row["Id"].ToString()))
            {
                strSql.Append(" and Id = '" + EscapeSqlValue(Row["Id"].ToString()) + "'");
                System.Data.DataTable TDdt = BaseGetData.GetList(Bp.LoginSQLConnStr.ToString(), out pageCount, out resCount, strSql.ToString(), 1, 1000, "AddTime", 0, "View_Tb_Qm_TaskAbarbeitung_ListShow", "Id").Tables[0];
                reStr = JSONHelper.FromDataTable(TDdt);

            }
            else
            {
                // Desktop mode applies only when hidDesktop is exactly the string "true".
                if (Row.Table.Columns.Contains("hidDesktop") && !string.IsNullOrEmpty(Row["hidDesktop"].ToString()) && Row["hidDesktop"].ToString() == "true")
                {
                    if (Row.Table.Columns.Contains("LoginUser") && !string.IsNullOrEmpty(Row["LoginUser"].ToString()))
                    {
                        // Narrows the list to the logged-in community (Bp.LoginCommID), records
                        // needing rectification, the given user as AbarPId, and records not yet
                        // verified OK, where a NULL IsOk counts as '0'.
                        strSql.Append("  AND ItemCode='" + Bp.LoginCommID + "' AND CheckResult='整改' AND AbarPId = '" + EscapeSqlValue(Row["LoginUser"].ToString().Trim()) + "' AND ISNULL(IsOk,'0')='0' ");
                    }
                    //数据状态为"使用中"
                    if (strSql.ToString().IndexOf("BeginDate") < 0) strSql.Append(" AND  BeginDate <='" + DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00'  AND EndDate >='" + DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:59' ");
                }
                // List mode pages by the row's page and rows values and returns EasyUI grid JSON.
                System.Data.DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr.ToString(), out pageCount, out resCount, strSql.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"]), "AddTime", 0, "View_Tb_Qm_TaskAbarbeitung_ListShow", "Id");
                reStr = JSONHelper.ToEasyUiGrid(ds);
            }
            return reStr;

        }

        /// <summary>
        /// 删除整改单据
        /// </summary>
        public string DelHczgdj(DataRow Row)
        {
            // The row must contain an Id column. An empty Id deletes nothing, yet "1" is still
            // returned.
            if (Row["Id"].ToString() != "")
            {
                new Bll_Tb_Qm_TaskAbarbeitung().Delete((Row["Id"].ToString().Trim()));
            }

            return "1";
        }

        /// <summary>
        /// 更改整改单据
        /// </summary>
        public string hczgdjCheckResult(DataRow Row)
        {
            // Object holds record ids separated by '|'. For example, "a|b|" yields "a", "b" and an
            // empty piece; the empty piece is skipped.
            string[] WorkIds = Row["Object"].ToString().Split('|');
            for (int i = 0; i < WorkIds.Length; i++)
            {
                if (WorkIds[i] != "")
                {
                    // Uses the class members M_TaskAbarbeitung and B_TaskAbarbeitung. Each listed
                    // record gets the same ReduceResult and the current time as ReduceTime. The
                    // method returns "true" whatever was found.
                    M_TaskAbarbeitung = B_TaskAbarbeitung.GetModel(WorkIds[i]);

                    M_TaskAbarbeitung.ReduceResult = Row["ReduceResult"].ToString();
                    M_TaskAbarbeitung.ReduceTime = DateTime.Now;
                    B_TaskAbarbeitung.Update(M_TaskAbarbeitung);
                }
            }
            return "true";
        }

        /// <summary>
        /// 保存信息字段的信息
        /// </summary>
        public string SaveHcXX(DataRow Row)
        {
            ELBELIA.Model.Qm.Tb_Qm_TaskAbarbeitung Model = new ELBELIA.Model.Qm.Tb_Qm_TaskAbarbeitung();
            ELBELIA.BLL.Qm.Bll_Tb_Qm_TaskAbarbeitung Bll = new ELBELIA.BLL.Qm.Bll_Tb_Qm_TaskAbarbeitung();
            ELBELIA.Model.Qm.Tb_Qm_Task MTask = new ELBELIA.Model.Qm.Tb_Qm_Task();
            ELBELIA.BLL.Qm.Bll_Tb_Qm_Task BTask = new Bll_Tb_Qm_Task();
            // FillModel copies the row's fields into the model before the insert-or-update choice,
            // so posted values feed both branches.
            AppGlobal.FillModel(Row, Model);

            // An empty Id means a new record: it gets a fresh GUID, the current time and the
            // logged-in user code as AddPId.
            if (Row["Id"].ToString() == "")     //新增
            {
                Model.Id = Guid.NewGuid().ToString();
                Model.AddTime = DateTime.Now;
                Model.AddPId = new BasePage().LoginUserCode;
                Bll.Add(Model);
                //查找任务，检测是否有异常，有将任务状态改为执行中,如果没有，则修改为完毕
                MTask = BTask.GetModel(Model.TaskId);
                if (MTask != null)
                {
                    if (Model.CheckResult == "合格")
                    {
                        MTask.TaskStatus = "已完成";
                        MTask.IsAbarbeitung = 0;
                    }
                    else
                    {
                        MTask.TaskStatus = "执行中";
                        MTask.IsAbarbeitung = 1;
                    }
                }
                BTask.Update(MTask);
            }
            else                                //更新
            {
                // On update, a "合格" result also completes the task. Any other result only sets
                // IsAbarbeitung to 1 and leaves TaskStatus as stored.
                Bll.Update(Model);
                //查找任务，合格则将任务状态改为已完成
                MTask = BTask.GetModel(Model.TaskId);
                if (MTask != null)
                {
                    if (Model.CheckResult == "合格")
                    {
                        MTask.TaskStatus = "已完成";
                        MTask.IsAbarbeitung = 0;
                    }
                    else
                    {
                        MTask.IsAbarbeitung = 1;
                    }
                }
                // Runs after the CheckResult step, so pageOver "Over" overrides any status set
                // above with "已关闭". The update branch needs a pageOver column in the row.
                if (Row["pageOver"].ToString() == "Over")
                {
                    MTask.TaskStatus = "已关闭";
                }
                BTask.Update(MTask);
            }
            return "1";
        }
        /// <summary>
        /// 保存登记的字段的信息
        /// </summary>
        public string SaveHczgdj(DataRow Row)
        {
            ELBELIA.Model.Qm.Tb_Qm_TaskAbarbeitung Model = new ELBELIA.Model.Qm.Tb_Qm_TaskAbarbeitung();
            ELBELIA.BLL.Qm.Bll_Tb_Qm_TaskAbarbeitung Bll = new ELBELIA.BLL.Qm.Bll_Tb_Qm_TaskAbarbeitung();
            // Saves the record alone, with the same new-or-update rule as SaveHcXX; the parent
            // task is not touched.
            AppGlobal.FillModel(Row, Model);

            if (Row["Id"].ToString() == "")     //新增
            {
                Model.Id = Guid.NewGuid().ToString();
                Model.AddTime = DateTime.Now;
                Model.AddPId = new BasePage().LoginUserCode;
                Bll.Add(Model);

            }
            else                                //更新
            {
                Bll.Update(Model);
            }
            return "1";
        }
        #endregion

        /// <summary>
        /// 获取列表数据
        /// </summary>
        private string GetRoleList(DataTable Data)
        {
            int pageCount, resCount;

            string whereString = "";                        //拼写参数字符串
            // Only the first row of the table is read, so the table must have at least one row.
            DataRow Row = Data.Rows[0];

            string depCode = "";
            if (Data.Columns.Contains("DepCode"))
            {
                depCode = Row["DepCode"].ToString().Trim();
            }
            // An empty DepCode or "all" in any letter case gives no department filter. Otherwise
            // the match is by prefix: "0102" compares LEFT(DepCode, 4), so it matches "0102" and
            // "010203" but not "0103".
            if (depCode.ToLower() != "all" && depCode != "")		  //按编码去查询
            {
                whereString = whereString + " and  LEFT (DepCode, " + depCode.Length.ToString() + ") = '" + EscapeSqlValue(depCode) + "' ";
            }

            if (Data.Columns.Contains("RoleName") && Row["RoleName"].ToString().Trim() != "")
            {
                // The role name goes through AppGlobal.ToWildcard before being placed inside the
                // LIKE pattern, unlike the EscapeSqlValue calls elsewhere.
                whereString = whereString + " and RoleName like '%" + AppGlobal.ToWildcard(Row["RoleName"].ToString()) + "%' ";
            }

            // Pages view_Sys_Role_Filter ordered by SortDepCode with RoleCode as the key.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out resCount, whereString.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "SortDepCode", 0, "view_Sys_Role_Filter", "RoleCode");
            string strResult = JSONHelper.ToEasyUiGrid(ds);
            return strResult;
        }


        /// <summary>
        /// 获取部门，给角色管理使用。
        /// </summary>
        private string GetDepartmentTree(DataTable Data)
        {
            ELBELIA.BLL.Sys.Bll_Tb_Sys_Department Bll = new ELBELIA.BLL.Sys.Bll_Tb_Sys_Department();
            ELBELIA.Model.Sys.Tb_Sys_Department Model = new ELBELIA.Model.Sys.Tb_Sys_Department();

            // Reads every department not soft-deleted, in ascending SortDepCode order.
            DataTable dt = Bll.GetList("ISNULL(IsDelete,0)=0 Order by SortDepCode ASC").Tables[0];

            EasyUiTree bu = new EasyUiTree();
            // EasyUiTree builds the tree JSON from the SortDepCode, DepName, ParentDepCode and
            // DepCode columns, with an empty string passed as the fifth argument.
            string strResult = bu.GetTreeJsonByTable(dt, "SortDepCode", "DepName", "ParentDepCode", "", "DepCode");
            return strResult;
        }

        #region 验证

        /// <summary>
        /// 保存整改验证，对问题进行评定和核实；任务下的整改全部验证合格时，将任务状态改为已完成
        /// </summary>
        public string SaveHczgys(DataRow Row)
        {
            ELBELIA.Model.Qm.Tb_Qm_TaskAbarbeitung Model = new ELBELIA.Model.Qm.Tb_Qm_TaskAbarbeitung();
            ELBELIA.BLL.Qm.Bll_Tb_Qm_TaskAbarbeitung Bll = new ELBELIA.BLL.Qm.Bll_Tb_Qm_TaskAbarbeitung();
            // The posted row is filled into a model only to read the Id, TaskId and the three
            // verification fields.
            AppGlobal.FillModel(Row, Model);

            // Verification only changes existing records; an empty Id saves nothing and returns
            // "0".
            if (Row["Id"].ToString() == "")     //新增
            {
                return "0";
            }
            else                                //更新
            {
                // The stored record is reloaded and only ReduceCheckResult, IsOk, IsInTime and a
                // fresh ReduceCheckTime are copied in, so other posted fields cannot overwrite it.
                ELBELIA.Model.Qm.Tb_Qm_TaskAbarbeitung M = Bll.GetModel(Model.Id);

                M.ReduceCheckResult = Model.ReduceCheckResult;
                M.IsOk = Model.IsOk;
                M.IsInTime = Model.IsInTime;
                M.ReduceCheckTime = DateTime.Now;
                Bll.Update(M);
                // The task is re-examined only when this record is verified OK (IsOk 1); a failed
                // verification never changes task status.
                if (Model.IsOk == 1) //验证修改状态为合格的时候判断，该任务下的整改是否全部验证合格，若是则将该任务状态由“执行中”->“已完成”
                {
                    ELBELIA.BLL.Qm.Bll_Tb_Qm_TaskAbarbeitung B = new ELBELIA.BLL.Qm.Bll_Tb_Qm_TaskAbarbeitung();
                    // Loads every rectification record for the task. The condition has no IsDelete
                    // filter, so soft-deleted records also count.
                    System.Data.DataTable dt = B.GetList("TaskId='" + EscapeSqlValue(Model.TaskId) + "'").Tables[0];
                    int k = 0;//统计每个任务里面，已经通过验证的条目
                    for (int u = 0; u < dt.Rows.Count; u++)
                    {
                        if (dt.Rows[u]["IsOk"].ToString() == "1") k++;
                    }
                    // The task completes only when every record has IsOk "1". Three records with
                    // 1,1,1 mark the task "已完成"; 1,1,0 leaves it as is.
                    if (k == dt.Rows.Count)//只有任务的条数相同说明都验证合格
                    {
                        ELBELIA.BLL.Qm.Bll_Tb_Qm_Task bll = new ELBELIA.BLL.Qm.Bll_Tb_Qm_Task();
                        ELBELIA.Model.Qm.Tb_Qm_Task m = new ELBELIA.Model.Qm.Tb_Qm_Task();
                        m = bll.GetModel(Model.TaskId);
                        if (m != null)
                        {
                            m.TaskStatus = "已完成";
                            bll.Update(m);
                        }
                    }
                }
            }
            return "1";
        }
        #endregion

        /// <summary>
        /// 筛选问题
        /// </summary>
        public string ProblemTypeBind(DataRow Row)
        {

            ELBELIA.BLL.Qm.Bll_Tb_Qm_Problem Problem = new ELBELIA.BLL.Qm.Bll_Tb_Qm_Problem();
            // Returns all problems not soft-deleted as plain table JSON; the row's contents are
            // not read.
            string jsonStr = JSONHelper.FromDataTable(Problem.GetList("ISNULL(IsDelete,0)=0").Tables[0]);
            return jsonStr;
        }


        #region 整改任务页面


        /// <summary>绑定点位
        /// 
        /// </summary>
        public string PointIdsBind(DataRow Row)
        {
            ELBELIA.BLL.Qm.Bll_Tb_Qm_Task TBll = new ELBELIA.BLL.Qm.Bll_Tb_Qm_Task();
            string strResult = "";
            // Without a TaskId the result is an empty string.
            if (Row.Table.Columns.Contains("TaskId") && !string.IsNullOrEmpty(Row["TaskId"].ToString()))
            {
                ELBELIA.Model.Qm.Tb_Qm_Task Tmodel = TBll.GetModel(Row["TaskId"].ToString().Trim());
                // Points are returned only for a task flagged IsAbarbeitung 1; other tasks yield
                // an empty string.
                if (Tmodel.IsAbarbeitung == 1)
                {
                    System.Data.DataTable dt1 = new System.Data.DataTable();
                    string pointIdList = "";
                    // Collects PointIds from the Tb_Qm_TaskPoint rows saved for the task, skipping
                    // soft-deleted rows.
                    dt1 = TaskDoneGetList("TaskId='" + EscapeSqlValue(Row["TaskId"].ToString().Trim()) + "' AND ISNULL(IsDelete,0)=0 ").Tables[0];
                    for (int i = 0; i < dt1.Rows.Count; i++)
                    {
                        // Each PointIds value is escaped, quoted and treated as one id. Rows "p1"
                        // and "p2" give "'p1','p2',".
                        pointIdList += "'" + EscapeSqlValue(dt1.Rows[i]["PointIds"].ToString().Trim()) + "',";
                    }
                    if (pointIdList != "")
                    {
                        // Drops the trailing comma so the list fits an IN (...) clause; with no
                        // rows the result stays empty.
                        pointIdList = pointIdList.Substring(0, pointIdList.Length - 1);
                        // Loads the matching Tb_Qm_Point rows and converts them with
                        // DataTableToEasyUiJson.
                        strResult = JSONHelper.DataTableToEasyUiJson(PointGetList(" ISNULL(IsDelete,0)=0 AND Id IN (" + pointIdList + ")").Tables[0]);
                    }
                }
            }

            return strResult;
        }

        /// <summary>获取点位名称
        /// 
        /// </summary>
        public string getPoints(DataRow Row)
        {
            string str = "";
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            // Turns PointIds into a comma-separated string of point names. A missing, empty or
            // blank value returns "".
            if (Row.Table.Columns.Contains("PointIds") && !string.IsNullOrEmpty(Row["PointIds"].ToString()) && Row["PointIds"].ToString().Trim() != "")
            {
                ELBELIA.BLL.Qm.Bll_Tb_Qm_Point Tbll = new ELBELIA.BLL.Qm.Bll_Tb_Qm_Point();
                // Three input forms are handled: an already quoted list, a plain comma list, or a
                // single id.
                if (Row["PointIds"].ToString().IndexOf("'") > -1)
                {
                    // Quotes are stripped, then each piece is trimmed and re-quoted. For example,
                    // "'a', 'b'" becomes 'a','b'.
                    string[] quoted = Row["PointIds"].ToString().Replace("'", "").Split(',');
                    for (int i = 0; i < quoted.Length; i++)
                    {
                        if (i == 0)
                            strSql.Append("'" + quoted[i].Trim() + "'");
                        else strSql.Append(",'" + quoted[i].Trim() + "'");
                    }
                }
                else
                {
                    if (Row["PointIds"].ToString().IndexOf(",") > -1)
                    {
                        // A plain comma list is split after trimming the whole string, but its
                        // pieces are not trimmed one by one, so "a, b" yields 'a' and ' b'.
                        string[] FZR = Row["PointIds"].ToString().Trim().Split(',');
                        for (int i = 0; i < FZR.Length; i++)
                        {
                            if (i == 0)
                                strSql.Append("'" + FZR[i] + "'");
                            else strSql.Append(",'" + FZR[i] + "'");
                        }
                    }
                    else
                    {
                        strSql.Append("'" + Row["PointIds"].ToString().Trim() + "'");
                    }
                }
                // Names come back in whatever order the query returns them, not in input order.
                System.Data.DataTable dt = Tbll.GetList("ID IN (" + strSql.ToString() + ")").Tables[0];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    str = str + dt.Rows[i]["PointName"] + ",";

                }
                // Removes the trailing comma from the joined names, so "n1,n2," becomes "n1,n2".
                if (str != "") str = str.Substring(0, str.Length - 1);
            }
            return str;
        }




        #endregion

        #region   验证


        /// <summary>
        /// 获取登记的问题列表
        /// </summary>
        public string SelHczgys(DataRow Row)
        {
            string datajson = "";
            int pageCount, resCount;
            // Both rectification read methods query View_Tb_Qm_TaskAbarbeitung_Sel as page 1 with
            // a page size of 1, so at most one record is returned.
            string strWhere = " AND ISNULL(IsDelete,0)=0 ";


            // The Id passes through AppGlobal.ChkStr. Without an Id the filter is only the delete
            // check, and the first record ordered by Id is returned.
            if (Row.Table.Columns.Contains("Id") && Row["Id"].ToString().Trim() != "")
            {
                strWhere = strWhere + "  AND ID ='" + AppGlobal.ChkStr(Row["Id"].ToString()) + "'";
            }

            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr.ToString(), out pageCount, out resCount, strWhere, 1, 1, "Id", 0, "View_Tb_Qm_TaskAbarbeitung_Sel", "Id");
            // Only the first table is serialized, as plain table JSON with no paging wrapper.
            datajson = JSONHelper.FromDataTable(ds.Tables[0]);
            return datajson;
        }

        #endregion

        #region 登记查询

        /// <summary>
        /// 获取登记的问题列表
        /// </summary>
        public string SelHczgdj(DataRow Row)
        {
            string datajson = "";
            int pageCount, resCount;
            string strWhere = " AND ISNULL(IsDelete,0)=0 ";


            if (Row.Table.Columns.Contains("Id") && Row["Id"].ToString().Trim() != "")
            {
                // Same single-record read as SelHczgys against the same view; both methods build
                // the same query.
                strWhere = strWhere + "  AND ID ='" + AppGlobal.ChkStr(Row["Id"].ToString()) + "'";
            }
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr.ToString(), out pageCount, out resCount, strWhere, 1, 1, "Id", 0, "View_Tb_Qm_TaskAbarbeitung_Sel", "Id");
            datajson = JSONHelper.FromDataTable(ds.Tables[0]);
            return datajson;
        }
        #endregion

        #region 获得点位列表(去掉重复点位的选项)
        /// <summary>
        /// 获得点位列表(去掉重复点位的选项)
        /// </summary>

        public DataSet PointGetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select Id,ProjectName,ProjectCode,PointName,PointCode ");
            strSql.Append(" FROM Tb_Qm_Point ");
            // strWhere is appended as raw SQL after "where". An empty or blank string returns all
            // points, and a null string throws on Trim.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // Runs on PubConstant.PrivateConnectionString, not the login connection string used by
            // the paged queries.
            return new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(strSql.ToString());
        }

        /// <summary>
        /// 获取已经在Tb_Qm_TaskPoint表中保存过的点位
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public DataSet TaskDoneGetList(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select Id,PointIds ");
            strSql.Append(" FROM Tb_Qm_TaskPoint ");
            if (strWhere.Trim() != "")
            {
                // Same raw-condition rule as PointGetList; only Id and PointIds are selected,
                // which is all PointIdsBind reads.
                strSql.Append(" where " + strWhere);
            }
            return new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(strSql.ToString());
        }
        #endregion
    }
}
