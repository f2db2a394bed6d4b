/*
 * Serves the incident-reception screens by wrapping stored procedures, SQL statements, paged views
 * and two business-rule objects behind simple methods. Most methods build a fresh DataAccess on
 * the login connection string and pass it a DbParamters describing the command. Task state
 * changes, system messages and SMS go through ReceptionCaller, which hands out new TWIncident or
 * VelneRo objects bound to the same connection. Paged lists all go through BaseGetData.GetList,
 * which differs only by view, key column and field list. No state is kept between calls other than
 * the overwritten DAccess field.
 */
using System;
using System.Data;
using KernelDev;
using KernelDev.DataAccess;
using BusinessRule;
using DBComTables.Incident;

namespace Libraries
{
    /// <summary>
    /// 接待业务
    /// </summary>
    public partial class Reception : PubInfo
    {
        /// <summary>
        /// Shared by every data method but reassigned at the start of each, so it only ever holds
        /// the most recent call's DataAccess.
        /// </summary>
        private KernelDev.DataAccess.DataAccess DAccess;

        /// <summary>
        /// 业务规则：每次取用都按登录连接新建（TWIncident、VelneRo 调用一次后即释放连接）
        /// </summary>
        private ReceptionCaller PubCaller
        {
            // A new caller is built on every read, so two uses of PubCaller in one method get
            // separate objects.
            get { return new ReceptionCaller(Bp.LoginSQLConnStr); }
        }

        /// <summary>
        /// Holds just the connection string and builds the business-rule objects from it on demand.
        /// </summary>
        private class ReceptionCaller
        {
            private readonly string mConnStr;

            public ReceptionCaller(string ConnStr)
            {
                mConnStr = ConnStr;
            }

            public TWIncident TWIncident
            {
                // Each read of this property creates a new TWIncident, so nothing is cached
                // between calls.
                get { return new TWIncident(mConnStr); }
            }

            public VelneRo VelneRo
            {
                get { return new VelneRo(mConnStr); }
            }
        }

        #region 编号、任务状态
        /// <summary>
        /// 取新单号：0001 接待，0002 标准流程任务，0003 赔偿，0004 快速流程任务
        /// </summary>
        public string GetReceptionSign(string SignType, int CommID)
        {
            DAccess = new DataAccess(Bp.LoginSQLConnStr);
            // ProcParamters lists the procedure parameter names in the same order as the Add calls
            // below; the two must stay in step.
            DbParamters dp = new DbParamters();
            dp.CommandText = "Proc_Incident_GetReceptionSign";
            dp.CommandType = CommandType.StoredProcedure;
            dp.ProcParamters = "@SignType,@CommID";
            // SignType is added with size 4, matching four-character codes such as 0001.
            dp.Add("SignType", SignType, 4);
            dp.Add("CommID", CommID, SqlDbType.Int);
            DataTable dt = DAccess.DataTable(dp);
            // Returns the first column of the first row, or an empty string when the procedure
            // returns no rows.
            return dt.Rows.Count > 0 ? dt.Rows[0][0].ToString() : "";
        }

        /// <summary>
        /// 删除赔偿单关联的全部任务
        /// </summary>
        public void CompensateDelete(string CompensateCode)
        {
            DAccess = new DataAccess(Bp.LoginSQLConnStr);
            DbParamters dp = new DbParamters();
            // Removes every task row for the code in one statement; no rows matching is not
            // treated as an error.
            dp.CommandText = "DELETE FROM Tb_Incident_CompensateTask WHERE CompensateCode=@CompensateCode";
            dp.CommandType = CommandType.Text;
            dp.Add("CompensateCode", CompensateCode, 36);
            DAccess.Excute(dp);
        }

        /// <summary>
        /// 协商升级后直接改任务的级别
        /// </summary>
        public void TaskLevelDirectUpdate(string TaskCode, string TaskLevelCode)
        {
            DAccess = new DataAccess(Bp.LoginSQLConnStr);
            DbParamters dp = new DbParamters();
            // Writes the level straight to the task table without going through TWIncident.
            dp.CommandText = "UPDATE Tb_Incident_Task SET TaskLevelCode=@TaskLevelCode WHERE TaskCode=@TaskCode";
            dp.CommandType = CommandType.Text;
            dp.Add("TaskLevelCode", TaskLevelCode, 36);
            dp.Add("TaskCode", TaskCode, 36);
            DAccess.Excute(dp);
        }

        /// <summary>
        /// 提交任务：已提交未分派
        /// </summary>
        public string TaskSubmit(string TaskCode)
        {
            // Only TaskCode and TaskState are set, so TaskUpdateBack receives an otherwise empty
            // entity.
            TbIncidentTask task = new TbIncidentTask();
            task.TaskCode = TaskCode;
            task.TaskState = IncidentState.已提交未分派.ToString();
            this.PubCaller.TWIncident.TaskUpdateBack(ref task);
            // "true" is returned whenever TaskUpdateBack does not throw; an exception from it
            // propagates to the caller.
            return "true";
        }

        /// <summary>
        /// 撤销任务：已撤销
        /// </summary>
        public string TaskCancel(string TaskCode)
        {
            TbIncidentTask task = new TbIncidentTask();
            task.TaskCode = TaskCode;
            // Same path as TaskSubmit, differing only in the state name written.
            task.TaskState = IncidentState.已撤销.ToString();
            this.PubCaller.TWIncident.TaskUpdateBack(ref task);
            return "true";
        }

        /// <summary>
        /// 撤销接待：返回撤销的行数，0 为无法撤销
        /// </summary>
        public string CancelReception(string ReceCode)
        {
            DAccess = new DataAccess(Bp.LoginSQLConnStr);
            DbParamters dp = new DbParamters();
            dp.CommandText = "Proc_Incident_CancelReception";
            dp.CommandType = CommandType.StoredProcedure;
            dp.ProcParamters = "@ReceCode";
            dp.Add("ReceCode", ReceCode, 36);
            // The affected-row count from Excute is returned as text, so "0" means nothing was
            // cancelled.
            return DAccess.Excute(dp).ToString();
        }

        /// <summary>
        /// 口头派工：0001 通知，0002 完结（LiableUserCode 为完结的责任人）
        /// </summary>
        public void OralAssignSign(string SignType, string TaskCode, string State, string DealSituation, string LiableUserCode)
        {
            DAccess = new DataAccess(Bp.LoginSQLConnStr);
            DbParamters dp = new DbParamters();
            dp.CommandText = "Proc_Incident_OralAssignSign";
            dp.CommandType = CommandType.StoredProcedure;
            dp.ProcParamters = "@SignType,@TaskCode,@State,@DealSituation,@LiableUserCode,@UserCode";
            dp.Add("SignType", SignType, 4);
            dp.Add("TaskCode", TaskCode, 36);
            dp.Add("State", State, 36);
            dp.Add("DealSituation", DealSituation, 3999);
            dp.Add("LiableUserCode", LiableUserCode, 36);
            // The acting user comes from the login, not from the parameters, while LiableUserCode
            // is passed separately.
            dp.Add("UserCode", Bp.LoginUserCode, 36);
            DAccess.Excute(dp);
        }
        #endregion

        #region 人员
        /// <summary>
        /// 任务历次协商升级通知的人员
        /// </summary>
        public DataTable GetTaskLevelHistoryUserList(string TaskCode)
        {
            DAccess = new DataAccess(Bp.LoginSQLConnStr);
            DbParamters dp = new DbParamters();
            // Sorted by ProcessDate ascending, so the earliest negotiation-upgrade record comes
            // first.
            dp.CommandText = "SELECT ProcessCode,TaskLevelCode,NegotiationCode,Negotiation,CCCode,CC,NegotiationNoticeUserCode,NegotiationNoticeUser,ProcessDate FROM Tb_Incident_TaskProcess WHERE TaskCode=@TaskCode AND BussType=@BussType ORDER BY ProcessDate";
            dp.CommandType = CommandType.Text;
            dp.Add("TaskCode", TaskCode, 36);
            // Restricts rows to negotiation-upgrade process records by passing that ProcessState
            // value as BussType.
            dp.Add("BussType", ProcessState.协商升级, 36);
            return DAccess.DataTable(dp);
        }

        /// <summary>
        /// 任务级别可通知的人员（按角色与客户所在项目）
        /// </summary>
        public DataTable GetTaskLevelUserList(string TaskLevelCode, string LoginRoles, string CustHoldID)
        {
            DAccess = new DataAccess(Bp.LoginSQLConnStr);
            DbParamters dp = new DbParamters();
            dp.CommandText = "Proc_Incident_GetTaskLevelUserList";
            dp.CommandType = CommandType.StoredProcedure;
            dp.ProcParamters = "@TaskLevelCode,@LoginRoles,@CustHoldID";
            dp.Add("TaskLevelCode", TaskLevelCode, 36);
            dp.Add("LoginRoles", LoginRoles, 3999);
            // The customer ID arrives as a string and is converted with StrToLong before being
            // sent as BigInt.
            dp.Add("CustHoldID", AppGlobal.StrToLong(CustHoldID), SqlDbType.BigInt);
            return DAccess.DataTable(dp);
        }

        /// <summary>
        /// 报事原因（以 , 分隔）在项目中可分派的人员
        /// </summary>
        public DataTable GetAssignUserList(string ReasonCodeList, string RoomState, int CommID)
        {
            DAccess = new DataAccess(Bp.LoginSQLConnStr);
            DbParamters dp = new DbParamters();
            dp.CommandText = "Proc_Incident_GetAssignUserList";
            dp.CommandType = CommandType.StoredProcedure;
            dp.ProcParamters = "@ReasonCodeList,@RoomState,@CommID";
            // The comma-separated reason list is passed as one string with size 3999 for the
            // procedure to split.
            dp.Add("ReasonCodeList", ReasonCodeList, 3999);
            dp.Add("RoomState", RoomState, 36);
            dp.Add("CommID", CommID, SqlDbType.Int);
            return DAccess.DataTable(dp);
        }
        #endregion

        #region 通知
        /// <summary>
        /// 诉讼通知的系统消息
        /// </summary>
        public void MsgSend_1(string TaskCode, string UserCode, string ProcessDate, string IsSend)
        {
            // Anything other than "1" sends nothing; TaskCode is accepted but not used in the
            // message.
            if (IsSend == "1")
            {
                SendMessage(UserCode, ProcessState.诉讼通知, "【" + AppGlobal.LoginUserName + "】于【" + ProcessDate + "】发出诉讼通知");
            }
        }

        /// <summary>
        /// 协商升级的系统消息：IsSend 给通知人，IsCC 给抄送人
        /// </summary>
        public void MsgSend(string TaskCode, string UserCode, string ProcessDate, string IsSend, string IsCC)
        {
            // The two flags are checked independently, so both set produces two messages.
            if (IsSend == "1")
            {
                SendMessage(UserCode, ProcessState.协商升级, "【" + AppGlobal.LoginUserName + "】于【" + ProcessDate + "】发出协商升级");
            }
            if (IsCC == "1")
            {
                // The title gets a "(抄送)" suffix to tell this copy apart, and it goes to the same
                // UserCode as the main notice.
                SendMessage(UserCode, ProcessState.协商升级 + "(抄送)", "【" + AppGlobal.LoginUserName + "】于【" + ProcessDate + "】发出协商升级");
            }
        }

        private void SendMessage(string UserCode, string Title, string Content)
        {
            // An empty user code returns without inserting anything; only "" is checked here.
            if (UserCode == "")
            {
                return;
            }
            DBComTables.Sys.TbSysMessage TbUM = new DBComTables.Sys.TbSysMessage();
            // A new GUID gives each message its own code, so repeated sends never share a key.
            TbUM.MessageCode = Guid.NewGuid().ToString();
            TbUM.MsgTitle = Title;
            TbUM.Content = Content;
            // The time is stored as a formatted string, e.g. 2 p.m. becomes "… 14:00:00" in
            // 24-hour form.
            TbUM.SendTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            TbUM.MsgState = 1;
            TbUM.MsgType = 1;
            TbUM.SendMan = Bp.LoginUserCode;
            TbUM.UserCode = UserCode;
            // The entity is passed by ref to the VelneRo insert obtained from a fresh caller.
            this.PubCaller.VelneRo.Sys_Message_Base_Insert(ref TbUM);
        }

        /// <summary>
        /// 给人员的手机发短信
        /// </summary>
        public void SmsSend(string Content, string UserCode)
        {
            if (UserCode == "")
            {
                return;
            }
            DBComTables.Sys.TbSysUser oUserEnt = new DBComTables.Sys.TbSysUser();
            oUserEnt.UserCode = UserCode;
            DataTable dt = this.PubCaller.VelneRo.Sys_User_Base_Filter(ref oUserEnt);
            // Returns silently when the user is not found or the MobileTel column is blank after
            // trimming.
            if (dt.Rows.Count == 0 || dt.Rows[0]["MobileTel"].ToString().Trim() == "")
            {
                return;
            }
            // Builds the batch number from VelneRo's auto date code plus the login user code.
            string strMainNo = new VelneRo().BulidAutoDateCode(3) + Bp.LoginUserCode;
            // Sends to the first matching user's trimmed mobile number, with the login company and
            // the login community ID converted to int.
            this.PubCaller.VelneRo.Sms_Send_Insert(Bp.LoginOrganCorp, AppGlobal.StrToInt(Bp.LoginCommID), dt.Rows[0]["MobileTel"].ToString().Trim(), Content, Bp.LoginUserCode, "", strMainNo);
        }
        #endregion

        #region 分页列表
        /// <summary>
        /// Pages View_Incident_Task_Filter (aliased A, so StrCondition and Fields can use A.) keyed
        /// on TaskCode; PageCount and Counts come back as out values.
        /// </summary>
        public DataSet GetTaskList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort, string Fields)
        {
            return BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, StrCondition, PageIndex, PageSize, SortField, Sort, "View_Incident_Task_Filter A", "TaskCode", Fields);
        }

        /// <summary>
        /// Same paging as GetTaskList but over the lost-visit task view.
        /// </summary>
        public DataSet GetLostVistTaskList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort, string Fields)
        {
            return BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, StrCondition, PageIndex, PageSize, SortField, Sort, "View_Incident_LostVisitTask_Filter A", "TaskCode", Fields);
        }

        /// <summary>
        /// Uses Id as the key column, unlike the code-keyed views around it.
        /// </summary>
        public DataSet GetCustomerReceList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort, string Fields)
        {
            return BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, StrCondition, PageIndex, PageSize, SortField, Sort, "View_Incident_CustomerRece_Filter A", "Id", Fields);
        }

        /// <summary>
        /// Pages the reception view keyed on ReceCode.
        /// </summary>
        public DataSet GetReceptionList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort, string Fields)
        {
            return BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, StrCondition, PageIndex, PageSize, SortField, Sort, "View_Incident_Reception_Filter A", "ReceCode", Fields);
        }

        /// <summary>
        /// Pages process records keyed on ProcessCode.
        /// </summary>
        public DataSet GetTaskProcessList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort, string Fields)
        {
            return BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, StrCondition, PageIndex, PageSize, SortField, Sort, "View_Incident_TaskProcess_Filter A", "ProcessCode", Fields);
        }

        /// <summary>
        /// Delegates unchanged to GetTaskProcessList, so any filtering of replies must be in
        /// StrCondition.
        /// </summary>
        public DataSet GetReturnReplyList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort, string Fields)
        {
            return GetTaskProcessList(out PageCount, out Counts, StrCondition, PageIndex, PageSize, SortField, Sort, Fields);
        }

        /// <summary>
        /// Takes no field list and always selects every column ("*") from the table, with no alias.
        /// </summary>
        public DataSet GetUsualInfoList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort)
        {
            return BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, StrCondition, PageIndex, PageSize, SortField, Sort, "Tb_Incident_Usual", "UsualCode", "*");
        }
        #endregion
    }
}
