/*
 * Wraps the stored procedures and filter calls behind the incident reception screens: compensation
 * records are paged and moved between submitted and cancelled, process replies are edited, a
 * return-visit task is sent back to its assigner, and an option list of eligible handlers is
 * built. Paging goes through the static DbHelperSQL, the single-code procedures through a fresh
 * DataAccess held in DAccess, and the return and handler lookups through the TWIncident and
 * VelneRo business rules. All of them take their connection string from Bp.LoginSQLConnStr, and
 * row fields are read either by direct indexer or through getFormData.
 */
using System;
using System.Linq;
using KernelDev.DataAccess;
using System.Data;
using System.Data.SqlClient;
using BusinessRule;
using DBComTables.Incident;
using DBComTables;
using Common;
using System.Data.OleDb;
using NPOI.HSSF.UserModel;
using DBComTables.Sys;
using ELBELIA.DBUtility;
using System.Web.UI.HtmlControls;
using static System.DateTime;
using DateTime = System.DateTime;
using System.Web.UI;
using System.Dynamic;
using NPOI.XSSF.UserModel;
using Newtonsoft.Json;
using DbHelperSQL = ELBELIA.DBUtility.DbHelperSQL;

namespace Libraries
{
    /// <summary>
    /// 客户接待逻辑处理
    /// </summary>
    public partial class Reception : PubInfo
    {

     

        /// <summary>
        /// Pages View_Incident_Compensate_Filter by handing Proc_System_TurnPage a complete SELECT;
        /// StrCondition is appended after "WHERE 1=1", so it must be empty or begin with " AND
        /// ...".
        /// </summary>
        public DataSet Compensate_CutPage(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort, string Fields)
        {
            // DbHelperSQL.ConnectionString is static, so it is set on each call right before
            // RunProcedure and is shared with any other user of the helper.
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            // Values and outputs below are bound by array index, so reordering these entries
            // breaks the assignments and the PageCount/Counts reads at indices 7 and 8.
            SqlParameter[] Paras = new SqlParameter[] 
            {   
                new SqlParameter("@FldName",SqlDbType.VarChar,255),
                new SqlParameter("@PageSize",SqlDbType.Int),
                new SqlParameter("@PageIndex",SqlDbType.Int),
                new SqlParameter("@FldSort",SqlDbType.VarChar,1000),
                new SqlParameter("@Sort",SqlDbType.Int),
                new SqlParameter("@StrCondition",SqlDbType.VarChar,8000),
                new SqlParameter("@Id",SqlDbType.VarChar,50),
                new SqlParameter("@PageCount",SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null),
                new SqlParameter("@Counts",SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null)
            };
            Paras[0].Value = "*";
            Paras[1].Value = PageSize;
            Paras[2].Value = PageIndex;
            Paras[3].Value = SortField;
            Paras[4].Value = Sort;
            // Example: Fields "CompensateCode,Amount" and StrCondition " AND State=1" give "SELECT
            // CompensateCode,Amount FROM View_Incident_Compensate_Filter WHERE 1=1  AND State=1".
            Paras[5].Value = "SELECT " + Fields + " FROM View_Incident_Compensate_Filter WHERE 1=1 " + StrCondition;
            Paras[6].Value = "CompensateCode";
            // The output parameters hold their values only after RunProcedure returns, which is
            // why they are read afterwards.
            string proc = "Proc_System_TurnPage";
            DataSet ds = DbHelperSQL.RunProcedure(proc, Paras, "RetDataSet");
            //总页数
            PageCount = Convert.ToInt32(Paras[7].Value);
            //总记录数
            Counts = Convert.ToInt32(Paras[8].Value);
            return ds;
        }

        /// <summary>
        /// PaySubmit and PayCancel differ only in the procedure name; each replaces the DAccess
        /// member with a new DataAccess before executing.
        /// </summary>
        public void PaySubmit(string CompensateCode)
        {
            DAccess = new DataAccess(Bp.LoginSQLConnStr);
            DbParamters dp = new DbParamters();
            dp.CommandText = "Proc_Incident_CompensateSubmit";
            dp.CommandType = CommandType.StoredProcedure;
            dp.ProcParamters = "@CompensateCode";
            dp.Add("CompensateCode", CompensateCode, 36);
            DAccess.Excute(dp);
        }
        public void PayCancel(string CompensateCode)
        {
            DAccess = new DataAccess(Bp.LoginSQLConnStr);
            DbParamters dp = new DbParamters();
            dp.CommandText = "Proc_Incident_CompensateCancel";
            dp.CommandType = CommandType.StoredProcedure;
            dp.ProcParamters = "@CompensateCode";
            dp.Add("CompensateCode", CompensateCode, 36);
            DAccess.Excute(dp);
        }
        //修改回复内容
        public void ReplayContent(string ProcessCode, string ReplayContent)
        {

            DAccess = new DataAccess(Bp.LoginSQLConnStr);
            DbParamters dp = new DbParamters();
            dp.CommandText = "Proc_Incident_ReplayContent";
            dp.CommandType = CommandType.StoredProcedure;
            // ProcParamters lists the procedure parameter names in the same order as the Add
            // calls; ReplayContent is sized at 3999 characters.
            dp.ProcParamters = "@ProcessCode,@ReplayContent";
            dp.Add("ProcessCode", ProcessCode, 36);
            dp.Add("ReplayContent", ReplayContent, 3999);
            DAccess.Excute(dp);


        }

        /// <summary>
        /// Returns default(T) when the column is absent (null for string), otherwise converts the
        /// cell with Convert.ChangeType, which throws if the value cannot be converted to T.
        /// </summary>
        public T getFormData<T>(DataRow dRow, string key)
        {
            if (dRow.Table.Columns.Contains(key))
            {
                return (T)Convert.ChangeType(dRow[key], typeof(T));
            }
            else
            {
                return default(T);
            }
        }

        public string getFormData(DataRow dRow, string key)
        {
            return getFormData<string>(dRow, key);
        }

        #region 回访退回操作
        /// <summary>
        /// 调解员回访退回
        /// </summary>
        /// <param name="Data"></param>
        private void ReturnVisitReturnLast(DataTable Data)
        {
            // Only the first row is read, so Data must hold at least one row.
            DataRow row = Data.Rows[0];

            TbIncidentTaskProcess ProcessEnit = new TbIncidentTaskProcess();
            var task = new TbIncidentTask();
            string taskCode = getFormData(row, "TaskCode");

            //查询上个任务相关数据             
            var taskResult = new TbIncidentTask();
            // Doubling single quotes keeps the code inside the SQL literal, e.g. a'b becomes
            // 'a''b'.
            taskResult.SQLEx = " and TaskCode='" + taskCode.Replace("'", "''") + "'";

            TWIncident oTWIncident = new TWIncident(Bp.LoginSQLConnStr);
            DataTable DataResult = oTWIncident.TaskFilter(ref taskResult);

            // 任务CODE
            task.TaskCode = taskCode;

            string processType = "";
            string state = "";
            // When no task matches, processType and state stay empty, yet the update and the
            // process insert below still run with empty texts.
            if (DataResult.Rows.Count > 0)
            {

                // 分派人
                processType = ProcessState.回访人退回分派人;
                // 任务
                task.TaskState = IncidentState.已完成未完结.ToString();
                // Example: user A returning a task assigned by B gives "【A】退回任务到【B】", reused as
                // the exit reason, InfoType and the start of ProcessContent.
                state += "【" + Bp.LoginUserName + "】退回任务到【" + DataResult.Rows[0]["AssignUserName"].ToString() + "】";
            }

            // 退回原因
            task.AssignExitReason = state;
            // 修改状态            
            TWIncident oTWIncident1 = new TWIncident(Bp.LoginSQLConnStr);
            // The task row is updated before the process record is inserted; both use the same
            // TaskCode.
            oTWIncident1.TaskUpdateBack(ref task);

            // 记录退回过程
            ProcessEnit.TaskCode = taskCode;
            ProcessEnit.InfoType = state;
            ProcessEnit.ProcessCode = System.Guid.NewGuid().ToString();
            // 回退角色
            ProcessEnit.BussType = processType;
            // Unlike getFormData, the indexer throws if ExitContent or ExitVisiteExitType is not a
            // column of the row.
            ProcessEnit.ProcessContent = state.ToString() + "【回退说明】：" + row["ExitContent"].ToString();
            // ProcessDate is the current time formatted by the current culture, and VisitDate
            // reuses that same string.
            ProcessEnit.ProcessDate = DateTime.Now.ToString();
            ProcessEnit.VisitDate = ProcessEnit.ProcessDate;
            ProcessEnit.VisitedUser = Bp.LoginUserName;
            ProcessEnit.ProcessUser = Bp.LoginUserName;
            ProcessEnit.VisiteExitType = row["ExitVisiteExitType"].ToString();
            ProcessEnit.VisiteMemo = "回访退回";

            TWIncident oTWIncident2 = new TWIncident(Bp.LoginSQLConnStr);
            oTWIncident2.TaskProcessInsert(ref ProcessEnit);
        }
        #endregion

        #region  判断流程处理人 在流程处理时使用

        /// <summary>
        /// Builds HTML option tags for the users in the role and data scope of community sCommID
        /// whose role is listed in Tb_Incident_ReasonRole for the chosen type code.
        /// </summary>
        private string getChuliPerson(string TBigReasonCode, string PayStateName, string sCommID)
        {
            string str_TypeCode = "";
            string strCommID = "";
            // Only the exact text "已交付" selects TypeCode 'bc'; any other value, including null,
            // selects 'ac'.
            if (PayStateName == "已交付")
            {
                //不通报投诉
                str_TypeCode = "   TypeCode='bc'";
            }
            else
            {
                //一般信访
                str_TypeCode = "  TypeCode='ac'";
            }
            // A null sCommID becomes the literal '', which matches no community with a non-empty
            // ID.
            string commIdLiteral = "'" + (sCommID ?? "").Replace("'", "''") + "'";
            DBComTables.Sys.TbSysUser oUserEnt = new DBComTables.Sys.TbSysUser();
            oUserEnt.SQLEx = " and UserCode in (select B.UserCode from view_Sys_User_RoleData_Filter AS A inner join view_Sys_UserRole_Filter2 AS B ON A.UserCode=B.UserCode where IsNull(Isdelete,0)=0 and A.CommID=" + commIdLiteral + " and b.sysRolecode in (select RoleCode from Tb_Incident_ReasonRole where " + str_TypeCode + "))";
            // The second clause keeps only users whose own roles grant data rights on the same
            // CommID, and the results are ordered by department name.
            oUserEnt.SQLEx += " AND " + commIdLiteral + " IN (SELECT CommID FROM Tb_Sys_RoleData where RoleCode in (select RoleCode from Tb_Sys_UserRole where UserCode=view_Sys_User_Filter.UserCode)) Order By DepName";
            DataTable Data = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Sys_User_Base_Filter(ref oUserEnt);
            foreach (DataRow dr in Data.Rows)
            {
                strCommID = strCommID + "<option value='" + dr["UserCode"].ToString() + "'>" + dr["UserName"].ToString() + "</option>";
            }
            // The leading empty option leaves nothing preselected; with no matching users the
            // result is just "<option></option>".
            strCommID = "<option></option>" + strCommID;
            Data.Dispose();
            return strCommID;
        }
        #endregion
    }
}
