/*
 * Wraps database stored procedures and paged view queries for workflow, pending-work lists,
 * calendar checks, out-of-office records, chat, user selection and monthly or weekly work plans,
 * as members of the partial TWOAWorkFlow rule class. Most methods fill a DbParamters object with a
 * procedure name, a comma-separated list of parameter names and matching Add calls, then hand it
 * to DAccess. They use DataTable when rows come back and Excute when none are needed. Record-level
 * methods instead let an RDA helper build insert, update, delete or filter parameters from a Tb
 * item. Paging methods pass a view name, sort and condition to the shared GetProcCutPages or
 * GetProcCutPagesPage helpers, which return the page and fill the row and page counts.
 */
using System;
using KernelDev.DataAccess;

using System.Data;


using DBComTables.OAWorkFlow;
using RuleDataAchieve;
using RuleDataAchieve.OAPublicWork;
using DBComTables.OAPublicWork;
using DBComTables.WorkPlan;



using RuleDataAchieve.WorkPlan;




namespace BusinessRule
{
    public partial class TWOAWorkFlow
    {
        #region 规则实现

        public DataTable OAPublicWork_GetWaitWorkListG_Filter(string UserCode)
        {
            // A new DbParamters is built on every call, so parameters added for one query never
            // carry into the next.
            DbParamters Parm = new DbParamters();
            Parm.CommandText = "Proc_OAPublicWork_GetWaitWorkListG";//调用存储过程
            Parm.CommandType = CommandType.StoredProcedure;
            // ProcParamters names the procedure's parameters as one comma-separated string; each
            // name listed here is matched by an Add call below, in the same order.
            Parm.ProcParamters = "@Code";
            Parm.Add("Code", UserCode, SqlDbType.VarChar);

            return DAccess.DataTable(Parm);
        }


        /// <summary>
        /// All five filters are sent as VarChar strings, dates included, so date format and empty
        /// values are left for the procedure to interpret.
        /// </summary>
        public DataTable OAPublicWork_GetWaitWorkListAll_Filter(string Type, string UserCode, string Title, string StartDate, string EndDate)
        {
            DbParamters Parm = new DbParamters();
            Parm.CommandText = "Proc_OAPublicWork_GetWaitWorkListAll";//调用存储过程
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@Type,@Code,@Title,@StartDate,@EndDate";
            Parm.Add("Type", Type, SqlDbType.VarChar);
            Parm.Add("Code", UserCode, SqlDbType.VarChar);
            Parm.Add("Title", Title, SqlDbType.VarChar);
            Parm.Add("StartDate", StartDate, SqlDbType.VarChar);
            Parm.Add("EndDate", EndDate, SqlDbType.VarChar);

            return DAccess.DataTable(Parm);
        }

        /// <summary>
        /// Takes the same filter set as the all-work list minus the Type value, and sends it to a
        /// different procedure.
        /// </summary>
        public DataTable OAPublicWork_GetWaitWorkListHave_Filter(string UserCode, string Title, string StartDate, string EndDate)
        {
            DbParamters Parm = new DbParamters();
            Parm.CommandText = "Proc_OAPublicWork_GetWaitWorkListAllHave";//调用存储过程
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@Code,@Title,@StartDate,@EndDate";
            Parm.Add("Code", UserCode, SqlDbType.VarChar);
            Parm.Add("Title", Title, SqlDbType.VarChar);
            Parm.Add("StartDate", StartDate, SqlDbType.VarChar);
            Parm.Add("EndDate", EndDate, SqlDbType.VarChar);

            return DAccess.DataTable(Parm);
        }

        /// <summary>
        /// Shares the user, title and date filters of the method above; only the procedure name
        /// differs.
        /// </summary>
        public DataTable OAPublicWork_GetWaitWorkListHaveRelation_Filter(string UserCode, string Title, string StartDate, string EndDate)
        {
            DbParamters Parm = new DbParamters();
            Parm.CommandText = "Proc_OAPublicWork_GetWaitWorkRelation";//调用存储过程
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@Code,@Title,@StartDate,@EndDate";
            Parm.Add("Code", UserCode, SqlDbType.VarChar);
            Parm.Add("Title", Title, SqlDbType.VarChar);
            Parm.Add("StartDate", StartDate, SqlDbType.VarChar);
            Parm.Add("EndDate", EndDate, SqlDbType.VarChar);

            return DAccess.DataTable(Parm);
        }

        /// <summary>
        /// Parameter order here is user, type, key, dates, while the next method puts key before
        /// type code, so callers must follow each signature rather than a common pattern.
        /// </summary>
        public DataTable OAPublicWork_GetWaitWorkListNew_Filter(string UserCode, string Type, string Key, string StardDate, string EndDate)
        {
            DbParamters Parm = new DbParamters();
            Parm.CommandText = "Proc_OAPublicWork_GetWaitWorkListNew";//调用存储过程
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@Code,@Type,@Key,@StartDate,@EndDate";
            Parm.Add("Code", UserCode, SqlDbType.VarChar);
            Parm.Add("Type", Type, SqlDbType.VarChar);
            Parm.Add("Key", Key, SqlDbType.VarChar);
            // The StardDate argument feeds the @StartDate parameter.
            Parm.Add("StartDate", StardDate, SqlDbType.VarChar);
            Parm.Add("EndDate", EndDate, SqlDbType.VarChar);

            return DAccess.DataTable(Parm);
        }

        /// <summary>
        /// Adds a department code as a sixth filter on top of user, key, type code and date range.
        /// </summary>
        public DataTable OAPublicWork_GetWaitWorkListHaveNew_Filter(string UserCode, string Key, string TypeCode, string StardDate, string EndDate, string DepCode)
        {
            DbParamters Parm = new DbParamters();
            Parm.CommandText = "Proc_OAPublicWork_GetWaitWorkListHaveNew";//调用存储过程
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@Code,@Key,@TypeCode,@StartDate,@EndDate,@DepCode";
            Parm.Add("Code", UserCode, SqlDbType.VarChar);
            Parm.Add("Key", Key, SqlDbType.VarChar);
            Parm.Add("TypeCode", TypeCode, SqlDbType.VarChar);
            Parm.Add("StartDate", StardDate, SqlDbType.VarChar);
            Parm.Add("EndDate", EndDate, SqlDbType.VarChar);
            Parm.Add("DepCode", DepCode, SqlDbType.VarChar);

            return DAccess.DataTable(Parm);
        }

        /// <summary>
        /// Hands the instance id and its dictionary code to the start procedure and returns its
        /// result rows; an instance id plus a dictionary code also drive the delete, can-delete and
        /// workflow-data methods of this class.
        /// </summary>
        public DataTable OAWorkFlow_OAWorkFlow_StartWorkFlow(int InstanceId, string DictionaryCode)
        {
            DbParamters Parm = new DbParamters();
            Parm.CommandText = "Proc_OAWorkFlow_StartWorkFlow";//调用存储过程
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@InstanceId,@DictionaryCode";
            Parm.Add("InstanceId", InstanceId, SqlDbType.Int);
            Parm.Add("DictionaryCode", DictionaryCode, SqlDbType.VarChar);

            return DAccess.DataTable(Parm);
        }

        /// <summary>
        /// Deletes through a procedure rather than an RDA helper;
        /// OAWorkFlow_IsCouldDeleteWorkFlow_Filter takes the same two arguments.
        /// </summary>
        public DataTable OAWorkFlow_OAWorkFlow_DeleteWorkFlow(int InstanceId, string DictionaryCode)
        {
            DbParamters Parm = new DbParamters();
            Parm.CommandText = "Proc_OAWorkFlow_DeleteWorkFlow";//调用存储过程
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@InstanceId,@DictionaryCode";
            Parm.Add("InstanceId", InstanceId, SqlDbType.Int);
            Parm.Add("DictionaryCode", DictionaryCode, SqlDbType.VarChar);

            return DAccess.DataTable(Parm);
        }
        /// <summary>
        /// Takes no parameters, so ProcParamters is left unset and the procedure runs with no
        /// arguments.
        /// </summary>
        public DataTable OAWorkFlow_Monitor_Filter()
        {
            DbParamters Parm = new DbParamters();
            Parm.CommandText = "Proc_WorkFlow_Monitor";//调用存储过程
            Parm.CommandType = CommandType.StoredProcedure;
            return DAccess.DataTable(Parm);
        }

        /// <summary>
        /// 发送日程验证
        /// </summary>
        public void OACalendar_Monitor_Filter()
        {
            DbParamters Parm = new DbParamters();
            Parm.CommandText = "Proc_OACalendar_Monitor";//调用存储过程
            Parm.CommandType = CommandType.StoredProcedure;

            // Excute is used because no rows are needed from the calendar check, and the instance
            // is disposed right after the command runs.
            DAccess.Excute(Parm);
            this.Dispose();
        }

        /// <summary>
        /// Reads the first row's ServerDate column and converts it through its string form, so the
        /// value must be parseable by Convert.ToDateTime under the current culture; a null column
        /// becomes an empty string, which Convert.ToDateTime rejects with a FormatException.
        /// </summary>
        public DateTime OACalendar_GetServerDate_Filter()
        {
            DbParamters Parm = new DbParamters();
            Parm.CommandText = "Proc_Sys_GetServerDate";//调用存储过程
            Parm.CommandType = CommandType.StoredProcedure;
            DataTable dt = DAccess.DataTable(Parm);
            if (dt.Rows.Count > 0)
            {
                return Convert.ToDateTime(dt.Rows[0]["ServerDate"].ToString());
            }
            else
            {
                // With no rows, the local machine's clock is returned instead, and callers cannot
                // tell the two sources apart.
                return DateTime.Now;
            }
        }

        public DataTable OAWorkFlow_OAWorkFlow_IsHavePrintCheck(int InstanceInfoId, string UserCode)
        {
            DbParamters Parm = new DbParamters();
            Parm.CommandText = "Proc_WorkFlow_IsHavePrintCheck";//调用存储过程
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@InstanceId,@UserCode";
            Parm.Add("InstanceId", InstanceInfoId, SqlDbType.Int);
            Parm.Add("UserCode", UserCode, SqlDbType.VarChar);
            return DAccess.DataTable(Parm);
        }

        public DataTable OAWorkFlow_WorkFlow_FlowRecordStateInit(int InstanceInfoId, string InstanceTypeCode)
        {
            DbParamters Parm = new DbParamters();
            Parm.CommandText = "Proc_WorkFlow_FlowRecordStateInit";//调用存储过程
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@InstanceId,@InstanceTypeCode";
            Parm.Add("InstanceId", InstanceInfoId, SqlDbType.Int);
            // This Add overload takes a number instead of a SqlDbType; the same form appears for
            // other string parameters in this class with 20 and 50.
            Parm.Add("InstanceTypeCode", InstanceTypeCode, 50);
            return DAccess.DataTable(Parm);
        }

        /// <summary>
        /// All five browse filters go through as VarChar, including the date range and the role
        /// sign.
        /// </summary>
        public DataTable OAWorkFlow_WorkFlow_WorkRecordBrowse(string StartDate, string EndDate, string UserName, string OrganName, string RoleSign)
        {
            DbParamters Parm = new DbParamters();
            Parm.CommandText = "Proc_Sys_WorkRecord_Browse";//调用存储过程
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@StartDate,@EndDate,@UserName,@OrganName,@RoleSign";
            Parm.Add("StartDate", StartDate, SqlDbType.VarChar);
            Parm.Add("EndDate", EndDate, SqlDbType.VarChar);
            Parm.Add("UserName", UserName, SqlDbType.VarChar);
            Parm.Add("OrganName", OrganName, SqlDbType.VarChar);
            Parm.Add("RoleSign", RoleSign, SqlDbType.VarChar);
            return DAccess.DataTable(Parm);
        }

        /// <summary>
        /// Build, init-save and insert of workflow data share one shape: the instance id plus the
        /// instance-type dictionary code, the latter passed with the numeric Add overload at 20.
        /// </summary>
        public DataTable OAPublicWork_WorkFlow_BuildWorkFlowData(int InstanceId, string Tb_Dictionary_InstanceType_DictionaryCode)
        {
            DbParamters Parm = new DbParamters();
            Parm.CommandText = "Proc_WorkFlow_BuildWorkFlowData";//调用存储过程
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@InstanceId,@Tb_Dictionary_InstanceType_DictionaryCode";
            Parm.Add("InstanceId", InstanceId, SqlDbType.Int);
            Parm.Add("@Tb_Dictionary_InstanceType_DictionaryCode", Tb_Dictionary_InstanceType_DictionaryCode, 20);
            return DAccess.DataTable(Parm);
        }

        public DataTable OAPublicWork_WorkFlow_InitSaveWorkFlowData(int InstanceId, string Tb_Dictionary_InstanceType_DictionaryCode)
        {
            DbParamters Parm = new DbParamters();
            Parm.CommandText = "Proc_WorkFlow_InitSaveWorkFlowData";//调用存储过程
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@InstanceId,@Tb_Dictionary_InstanceType_DictionaryCode";
            Parm.Add("InstanceId", InstanceId, SqlDbType.Int);
            Parm.Add("@Tb_Dictionary_InstanceType_DictionaryCode", Tb_Dictionary_InstanceType_DictionaryCode, 20);
            return DAccess.DataTable(Parm);
        }

        public DataTable OAPublicWork_WorkFlow_InsertWorkFlowData(int InstanceId, string Tb_Dictionary_InstanceType_DictionaryCode)
        {
            DbParamters Parm = new DbParamters();
            Parm.CommandText = "Proc_WorkFlow_InsertWorkFlowData";//调用存储过程
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@InstanceId,@Tb_Dictionary_InstanceType_DictionaryCode";
            Parm.Add("InstanceId", InstanceId, SqlDbType.Int);
            Parm.Add("@Tb_Dictionary_InstanceType_DictionaryCode", Tb_Dictionary_InstanceType_DictionaryCode, 20);
            return DAccess.DataTable(Parm);
        }

        /// <summary>
        /// Returns the raw result of the date procedure; unlike OACalendar_GetServerDate_Filter, no
        /// column is read and no fallback is applied.
        /// </summary>
        public DataTable OAWorkFlow_WorkFlow_GetNowServerDate()
        {
            DbParamters Parm = new DbParamters();
            Parm.CommandText = "Proc_WorkFlow_GetNowServerDate";//调用存储过程
            Parm.CommandType = CommandType.StoredProcedure;
            return DAccess.DataTable(Parm);
        }

        /// <summary>
        /// Time counterpart of the method above, also returning the table as is.
        /// </summary>
        public DataTable OAWorkFlow_WorkFlow_GetNowServerTime()
        {
            DbParamters Parm = new DbParamters();
            Parm.CommandText = "Proc_WorkFlow_GetNowServerTime";//调用存储过程
            Parm.CommandType = CommandType.StoredProcedure;
            return DAccess.DataTable(Parm);
        }
        #endregion


        #region 人力请假、外出、日程通告规则实现

        /// <summary>
        /// The RDA helper turns the item's fields into insert parameters; Item is passed by ref but
        /// only read, so no generated key is written back here, unlike in
        /// WorkPlan_WorkPlanList_Insert.
        /// </summary>
        public void OAPublicWork_PeopleOutWork_Insert(ref TbOAPublicWorkPeopleOutWork Item)
        {
            RDAOAPublicWorkPeopleOutWork rfdis = new RDAOAPublicWorkPeopleOutWork();
            rfdis.Item = Item;
            // SQLParamters picks the statement from the DbParamtersEnum value, and the methods
            // here call it with Insert, Update, Delete and Filter.
            DbParamters Parm = rfdis.SQLParamters(DbParamtersEnum.Insert);
            DataTable dt = DAccess.DataTable(Parm);
            // Dispose runs after the command; Insert, Update, Delete and Filter in this region
            // each do the same, but the paging method does not.
            this.Dispose();
        }
        /// <summary>
        /// 修改处理
        /// </summary>
        public void OAPublicWork_PeopleOutWork_Update(ref TbOAPublicWorkPeopleOutWork Item)
        {
            RDAOAPublicWorkPeopleOutWork rfdis = new RDAOAPublicWorkPeopleOutWork();
            rfdis.Item = Item;
            DbParamters Parm = rfdis.SQLParamters(DbParamtersEnum.Update);
            DataTable dt = DAccess.DataTable(Parm);

            this.Dispose();
        }
        /// <summary>
        /// 删除处理
        /// </summary>
        public void OAPublicWork_PeopleOutWork_Delete(long InfoId)
        {
            RDAOAPublicWorkPeopleOutWork rfdis = new RDAOAPublicWorkPeopleOutWork();
            // Only the key is set on the helper's own Item before the delete parameters are built;
            // InfoId is a long here, while the work-plan list delete takes an int.
            rfdis.Item.InfoId = InfoId;
            DbParamters Parm = rfdis.SQLParamters(DbParamtersEnum.Delete);
            DataTable dt = DAccess.DataTable(Parm);

            this.Dispose();
        }
        /// <summary>
        /// 单表查询处理,返回表格，不实用Item对象中的数值
        /// </summary>
        public DataTable OAPublicWork_PeopleOutWork_Filter(ref TbOAPublicWorkPeopleOutWork Item)
        {
            RDAOAPublicWorkPeopleOutWork rfdis = new RDAOAPublicWorkPeopleOutWork();
            rfdis.Item = Item;
            DbParamters Parm = rfdis.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(Parm);
            // Dispose is called before returning, and the table already filled is returned
            // afterwards.
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// 通用显示页面查询
        /// </summary>
        /// <param name="pageCount">out int 记录总页数</param>
        /// <param name="Counts">out int 记录总行数</param>
        /// <param name="SQLEx">条件语句</param>
        /// <param name="PageNo">页数</param>
        /// <param name="PageSize">页大小</param>
        public DataTable OAPublicWork_PeopleOutWork_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages view_OAPublicWork_PeopleOutWork_Filter ordered by InfoId with the descending
            // flag at 1 and distinct selection off.
            DataTable dt = null;
            string _TableName = "view_OAPublicWork_PeopleOutWork_Filter";
            string _ReFields = "*";
            string _OrderFields = "InfoId";
            int _IsOrderByDesc = 1;
            string _ConDition = "";
            string _DistinctFields = "InfoId";
            int _IsDistinct = 0;
            _ConDition += " ";
            // The condition passed to GetProcCutPages is a single space followed by SQLEx, so
            // SQLEx is a fragment to append rather than a full statement; an empty SQLEx leaves
            // just the space.
            _ConDition += SQLEx;

            // The helper takes the row count first and the page count second, the reverse of this
            // method's own out parameters, so keep the argument names paired when editing.
            dt = GetProcCutPages(out Counts, out pageCount, _TableName, _ReFields, PageSize, PageNo, _OrderFields,
                 _IsOrderByDesc, _ConDition, _DistinctFields, _IsDistinct);
            return dt;
        }
        #endregion

        #region 客户通信录查询规则实现
        /// <summary>
        /// Returns the first cell of the first result row as text; an empty result makes the row
        /// index throw IndexOutOfRangeException, and a null cell yields an empty string.
        /// </summary>
        public string GetCustomerInfo()
        {
            DbParamters Parm = new DbParamters();
            Parm.CommandText = "Proc_Personnel_Prompt_Filter";//调用存储过程
            Parm.CommandType = CommandType.StoredProcedure;
            DataTable dt = DAccess.DataTable(Parm);
            return dt.Rows[0][0].ToString();
        }

        /// <summary>
        /// Does the same first-cell read as GetCustomerInfo, with a role code passed to the newer
        /// procedure.
        /// </summary>
        public string GetCustomerInfo_New(string RoleCode)
        {
            DbParamters Parm = new DbParamters();
            Parm.CommandText = "Proc_Personnel_Prompt_Filter_New";//调用存储过程
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@RoleCode,";
            Parm.Add("RoleCode", RoleCode, System.Data.SqlDbType.VarChar);

            DataTable dt = DAccess.DataTable(Parm);
            return dt.Rows[0][0].ToString();
        }
        #endregion

        #region  人员选择方法SQLEX处理规则实现

        /// <summary>
        /// 通用显示页面查询 获取注册人员
        /// </summary>
        /// <param name="pageCount">out int 记录总页数</param>
        /// <param name="Counts">out int 记录总行数</param>
        /// <param name="SQLEx">条件语句</param>
        /// <param name="PageNo">页数</param>
        /// <param name="PageSize">页大小</param>
        public DataTable Sys_User_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages registered users from view_Sys_User_Filter ordered by DepCode with the
            // descending flag at 0, naming UserCode as the distinct field while distinct selection
            // is off.
            DataTable dt = null;
            string _TableName = "view_Sys_User_Filter";
            string _ReFields = "*";
            string _OrderFields = "DepCode";
            int _IsOrderByDesc = 0;
            string _ConDition = "";
            string _DistinctFields = "UserCode";
            int _IsDistinct = 0;
            _ConDition += " ";
            // Unlike the GetProcCutPages variant, GetProcCutPagesPage receives a complete SELECT;
            // WHERE 1=1 lets SQLEx begin with AND, so an SQLEx of AND followed by a condition
            // becomes WHERE 1=1 AND condition, and an empty SQLEx selects every row of the view.
            _ConDition = "SELECT * FROM view_Sys_User_Filter WHERE 1=1 " + SQLEx;

            dt = GetProcCutPagesPage(out Counts, out pageCount, _TableName, _ReFields, PageSize, PageNo, _OrderFields,
                 _IsOrderByDesc, _ConDition, _DistinctFields, _IsDistinct);
            return dt;
        }
        #endregion


        #region 聊天功能

        /// <summary>
        /// 获取聊天信息
        /// </summary>
        public DataTable OAPublicWork_GetChatContent_Filter(string SQLEx)
        {
            // SQLEx goes to the procedure as a Text parameter value rather than being concatenated
            // into a statement here, so how it is applied is up to the procedure.
            DbParamters Parm = new DbParamters();
            Parm.CommandText = "Proc_OAPublicWork_Chat_Filter";
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@SQLEx";
            Parm.Add("SQLEx", SQLEx, SqlDbType.Text);
            return DAccess.DataTable(Parm);
        }
        /// <summary>
        /// 获取聊天历史信息
        /// </summary>
        public DataTable OAPublicWork_GetChatContentHistory_Filter(string SQLEx)
        {
            // Handles SQLEx the same way as the method above, against the history procedure.
            DbParamters Parm = new DbParamters();
            Parm.CommandText = "Proc_OAPublicWork_ChatHistory_Filter";
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@SQLEx";
            Parm.Add("SQLEx", SQLEx, SqlDbType.Text);
            return DAccess.DataTable(Parm);
        }
        /// <summary>
        /// Sender and receiver go through the numeric Add overload with 50, while both content
        /// values use Text; NowContent is a second text value sent alongside Content.
        /// </summary>
        public DataTable OAPublicWork_GetChatContent_Insert(string SendMan, string ReceMan, string Content, string NowContent)
        {
            DbParamters Parm = new DbParamters();
            Parm.CommandText = "Proc_OAPublicWork_Insert";
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@SendMan,@ReceMan,@Content,@NowContent";
            Parm.Add("SendMan", SendMan, 50);
            Parm.Add("ReceMan", ReceMan, 50);
            Parm.Add("Content", Content, SqlDbType.Text);
            Parm.Add("NowContent", NowContent, SqlDbType.Text);
            return DAccess.DataTable(Parm);
        }
        /// <summary>
        /// The history insert takes the same sender, receiver and content but has no NowContent
        /// value.
        /// </summary>
        public DataTable OAPublicWork_GetChatContent_InsertHistory(string SendMan, string ReceMan, string Content)
        {
            DbParamters Parm = new DbParamters();
            Parm.CommandText = "Proc_OAPublicWork_InsertHistory";
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@SendMan,@ReceMan,@Content";
            Parm.Add("SendMan", SendMan, 50);
            Parm.Add("ReceMan", ReceMan, 50);
            Parm.Add("Content", Content, SqlDbType.Text);
            return DAccess.DataTable(Parm);
        }
        /// <summary>
        /// 获取最近聊天人员列表
        /// </summary>
        public DataTable OAPublicWork_ChatLatestUserList_Filter(string UserCode, string TopCount)
        {
            // TopCount is a string sent with the numeric overload like UserCode, so any numeric
            // use of it is left to the procedure.
            DbParamters Parm = new DbParamters();
            Parm.CommandText = "Proc_OAPublicWork_ChatLatestUserList_Filter";
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@UserCode,@TopCount";
            Parm.Add("UserCode", UserCode, 50);
            Parm.Add("TopCount", TopCount, 50);
            return DAccess.DataTable(Parm);
        }
        #endregion

        /// <summary>
        /// Pages the timeout statistics view ordered by type name, workflow state and work hours
        /// with the descending flag at 1; like Sys_User_CutPage, it sends a full SELECT ending in
        /// SQLEx.
        /// </summary>
        public DataTable OAPublicWork_OAWorkFlowStatisticsTimeOut_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string _TableName = "view_OAPublicWork_OAWorkFlowStatisticsTimeOut_Filter";
            string _ReFields = "*";
            string _OrderFields = "InstanceTypeName,WorkFlowState,WorkHours";
            int _IsOrderByDesc = 1;
            string _ConDition = "";
            string _DistinctFields = "InfoId";
            int _IsDistinct = 0;
            _ConDition += " ";
            _ConDition = "SELECT * FROM view_OAPublicWork_OAWorkFlowStatisticsTimeOut_Filter WHERE 1=1 " + SQLEx;
            dt = GetProcCutPagesPage(out Counts, out pageCount, _TableName, _ReFields, PageSize, PageNo, _OrderFields,
                 _IsOrderByDesc, _ConDition, _DistinctFields, _IsDistinct);
            return dt;
        }

        /// <summary>
        /// Returns the procedure's rows as is; reading them as an answer is left to the caller.
        /// </summary>
        public DataTable OAWorkFlow_IsCouldDeleteWorkFlow_Filter(int InstanceId, string DictionaryCode)
        {
            DbParamters Parm = new DbParamters();
            Parm.CommandText = "Proc_WorkFlow_IsCouldDeleteWorkFlow";//调用存储过程
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@InstanceId,@DictionaryCode";
            Parm.Add("InstanceId", InstanceId, SqlDbType.Int);
            Parm.Add("DictionaryCode", DictionaryCode, SqlDbType.VarChar);

            return DAccess.DataTable(Parm);
        }

        #region 月计划,周计划 规则实现
        /// <summary>
        /// 插入处理
        /// </summary>
        public void WorkPlan_WorkPlanList_Insert(ref TbWorkPlanWorkPlanList Item)
        {
            // Item is passed by ref because the new key is written back to it below.
            RDAWorkPlanWorkPlanList rfdis = new RDAWorkPlanWorkPlanList();
            rfdis.Item = Item;
            DbParamters Parm = rfdis.SQLParamters(DbParamtersEnum.Insert);
            DataTable dt = DAccess.DataTable(Parm);
            // The insert's result must hold an IDENTITY column in its first row, and its text is
            // parsed to int; an empty result throws, and a value beyond Int32 range raises
            // OverflowException. Example: a returned IDENTITY of 42 sets Item.InfoId to 42.
            Item.InfoId = Convert.ToInt32(dt.Rows[0]["IDENTITY"].ToString());
            this.Dispose();
        }
        /// <summary>
        /// 修改处理
        /// </summary>
        public void WorkPlan_WorkPlanList_Update(ref TbWorkPlanWorkPlanList Item)
        {
            RDAWorkPlanWorkPlanList rfdis = new RDAWorkPlanWorkPlanList();
            rfdis.Item = Item;
            DbParamters Parm = rfdis.SQLParamters(DbParamtersEnum.Update);
            // Excute is enough here because the update returns nothing the method reads.
            DAccess.Excute(Parm);

            this.Dispose();
        }
        /// <summary>
        /// 删除处理
        /// </summary>
        public void WorkPlan_WorkPlanList_Delete(int InfoId)
        {
            RDAWorkPlanWorkPlanList rfdis = new RDAWorkPlanWorkPlanList();
            // The int key is the only field set before the delete parameters are built.
            rfdis.Item.InfoId = InfoId;
            DbParamters Parm = rfdis.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(Parm);

            this.Dispose();
        }
        /// <summary>
        /// 单表查询处理,返回表格，不实用Item对象中的数值
        /// </summary>
        public DataTable WorkPlan_WorkPlanList_Filter(ref TbWorkPlanWorkPlanList Item)
        {
            RDAWorkPlanWorkPlanList rfdis = new RDAWorkPlanWorkPlanList();
            rfdis.Item = Item;
            DbParamters Parm = rfdis.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(Parm);
            this.Dispose();
            return dt;
        }
        /// <summary>
        ///通用显示页面查询
        /// </summary>
        /// <param name="pageCount">out int 记录总页数</param>
        /// <param name="Counts">out int 记录总行数</param>
        /// <param name="SQLEx">条件语句</param>
        /// <param name="PageNo">页数</param>
        /// <param name="PageSize">页大小</param>
        public DataTable WorkPlan_WorkPlanList_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages View_WorkPlan_WorkPlanList_Filter by WorkPlanMonth with the descending flag at
            // 1, sending a full SELECT ending in SQLEx to GetProcCutPagesPage.
            DataTable dt = null;
            string _TableName = "View_WorkPlan_WorkPlanList_Filter";
            string _ReFields = "*";
            string _OrderFields = "WorkPlanMonth";
            int _IsOrderByDesc = 1;
            string _ConDition = "";
            string _DistinctFields = "InfoId";
            int _IsDistinct = 0;
            _ConDition += " ";
            _ConDition = "SELECT * FROM View_WorkPlan_WorkPlanList_Filter WHERE 1=1 " + SQLEx;
            dt = GetProcCutPagesPage(out Counts, out pageCount, _TableName, _ReFields, PageSize,
                PageNo, _OrderFields, _IsOrderByDesc, _ConDition, _DistinctFields, _IsDistinct);
            return dt;
        }
        #endregion

        #region 月计划,周计划明细 规则实现
        /// <summary>
        /// 插入处理
        /// </summary>
        public void WorkPlan_WorkPlanListDetail_Insert(ref TbWorkPlanWorkPlanListDetail Item)
        {
            // Unlike the list insert, no identity is read back; Excute runs the insert and Item is
            // left as passed in.
            RDAWorkPlanWorkPlanListDetail rfdis = new RDAWorkPlanWorkPlanListDetail();
            rfdis.Item = Item;
            DbParamters Parm = rfdis.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(Parm);
            this.Dispose();
        }
        /// <summary>
        /// 修改处理
        /// </summary>
        public void WorkPlan_WorkPlanListDetail_Update(ref TbWorkPlanWorkPlanListDetail Item)
        {
            RDAWorkPlanWorkPlanListDetail rfdis = new RDAWorkPlanWorkPlanListDetail();
            rfdis.Item = Item;
            DbParamters Parm = rfdis.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(Parm);

            this.Dispose();
        }
        /// <summary>
        /// 删除处理
        /// </summary>
        public void WorkPlan_WorkPlanListDetail_Delete(long InfoId)
        {
            RDAWorkPlanWorkPlanListDetail rfdis = new RDAWorkPlanWorkPlanListDetail();
            // The detail key is DetailInfoId, a long, not InfoId as in the parent list delete.
            rfdis.Item.DetailInfoId = InfoId;
            DbParamters Parm = rfdis.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(Parm);

            this.Dispose();
        }
        /// <summary>
        /// 单表查询处理,返回表格，不实用Item对象中的数值
        /// </summary>
        public DataTable WorkPlan_WorkPlanListDetail_Filter(ref TbWorkPlanWorkPlanListDetail Item)
        {
            RDAWorkPlanWorkPlanListDetail rfdis = new RDAWorkPlanWorkPlanListDetail();
            rfdis.Item = Item;
            DbParamters Parm = rfdis.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(Parm);
            // Adds a string RandCode column to the filtered rows and fills it from each row's
            // DetailInfoId, so a DetailInfoId of 15 gives RandCode "15"; if the result already had
            // a RandCode column, Columns.Add throws DuplicateNameException.
            DataColumn dc = new DataColumn();
            dc.ColumnName = "RandCode";
            dc.DataType = System.Type.GetType("System.String");
            dt.Columns.Add(dc);
            foreach (DataRow dr in dt.Rows)
            {
                // A null DetailInfoId becomes an empty string here.
                dr["RandCode"] = dr["DetailInfoId"].ToString();
            }
            this.Dispose();
            return dt;
        }
        #endregion

        #region 工作计划/总结 规则实现

        /// <summary>
        /// 工作计划查询
        /// </summary>
        public DataTable OAPublicWork_WorkPlan_WorkPlanListFilter(long WorkPlanInfoId)
        {
            // The plan id goes as BigInt to match the long argument, as does every WorkPlanInfoId
            // in this region.
            DbParamters Parm = new DbParamters();
            Parm.CommandText = "Proc_WorkPlan_WorkPlanListFilter";//调用存储过程
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@WorkPlanInfoId";
            Parm.Add("WorkPlanInfoId", WorkPlanInfoId, SqlDbType.BigInt);

            return DAccess.DataTable(Parm);
        }

        /// <summary>
        /// 工作计划更新处理
        /// </summary>
        public DataTable OAPublicWork_WorkPlan_WorkPlanListInsUpdate(long WorkPlanInfoId, string UserCode)
        {
            // Passes the plan id and user code and returns the procedure's rows; which rows are
            // inserted or updated is decided there.
            DbParamters Parm = new DbParamters();
            Parm.CommandText = "Proc_WorkPlan_WorkPlanListInsUpdate";//调用存储过程
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@WorkPlanInfoId,@UserCode";
            Parm.Add("WorkPlanInfoId", WorkPlanInfoId, SqlDbType.BigInt);
            Parm.Add("UserCode", UserCode, SqlDbType.VarChar);

            return DAccess.DataTable(Parm);
        }

        /// <summary>
        /// 工作计划删除处理
        /// </summary>
        public DataTable OAPublicWork_WorkPlan_WorkPlanListInsDelete(long WorkPlanInfoId)
        {
            DbParamters Parm = new DbParamters();
            Parm.CommandText = "Proc_WorkPlan_WorkPlanListInsDelete";//调用存储过程
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@WorkPlanInfoId";
            Parm.Add("WorkPlanInfoId", WorkPlanInfoId, SqlDbType.BigInt);

            return DAccess.DataTable(Parm);
        }

        /// <summary>
        /// 获取工作计划权限
        /// </summary>
        public DataTable OAPublicWork_WorkPlan_GetWorkPlanListPurview(long WorkPlanInfoId, string UserCode)
        {
            // Returns the permission rows for one plan and user as is, leaving their reading to
            // the caller.
            DbParamters Parm = new DbParamters();
            Parm.CommandText = "Proc_WorkPlan_GetWorkPlanListPurview";//调用存储过程
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@WorkPlanInfoId,@UserCode";
            Parm.Add("WorkPlanInfoId", WorkPlanInfoId, SqlDbType.BigInt);
            Parm.Add("UserCode", UserCode, SqlDbType.VarChar);

            return DAccess.DataTable(Parm);
        }

        #endregion

        /// <summary>
        /// 删除审核等级
        /// </summary>
        public void OAPublicWork_WorkFlow_CheckLevel_Delete(int InstanceInfoId, int WorkFlowInfoId, string StartUserCode)
        {

            // Runs through DataTable, but the rows are dropped and nothing is returned; unlike the
            // record-level methods, this one does not dispose the instance.
            DbParamters Parm = new DbParamters();
            Parm.CommandText = "Proc_WorkFlow_CheckLevel_Delete";//调用存储过程
            Parm.CommandType = CommandType.StoredProcedure;
            Parm.ProcParamters = "@InstanceInfoId,@WorkFlowInfoId,@StartUserCode";
            Parm.Add("InstanceInfoId", InstanceInfoId, SqlDbType.Int);
            Parm.Add("WorkFlowInfoId", WorkFlowInfoId, SqlDbType.Int);
            Parm.Add("StartUserCode", StartUserCode, 50);
            DataTable dt = DAccess.DataTable(Parm);
        }
    }
}
