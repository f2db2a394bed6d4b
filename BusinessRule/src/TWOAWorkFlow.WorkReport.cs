/*
 * Provides workflow business calls to insert, update, delete, filter and page reimbursement
 * details, notice users, work reports, insurance checks, department approval levels,
 * approval-level tables, overdue notices, conference resources and work records. Most
 * single-record calls follow one sequence: wrap the caller's item in a matching RuleDataAchieve
 * object (RItem), ask it for the DbParamters set of one DbParamtersEnum operation, run that set
 * through DAccess, then call Dispose. Inserts that run through DAccess.DataTable read the new key
 * from the IDENTITY column of the first row and write it back into the caller's item. Paging calls
 * pass a view or table name, the key InfoId and a filter fragment to GetProcCutPages or
 * GetProcCutPagesPage. List calls build stored-procedure parameters by hand.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BusinessRule;
using DBComTables;
using RuleDataAchieve;
using KernelDev;
using KernelDev.DataAccess;

namespace BusinessRule
{
    /// <summary>
    /// 办公自动化工作流程接口信息的处理业务方法类
    /// </summary>
    public partial class TWOAWorkFlow
    {
        #region 公出接口
        /// <summary>
        /// 公出过滤信息
        /// </summary>
        /// <param name="Item">插入类对象</param>
        /// <returns>返回过滤查询结果集</returns>
        public DataTable OAPublicWork_Reimbursement_Filter(ref DBComTables.OAPublicWork.TbOAPublicWorkReimbursement Item)
        {
            // A new RItem is made for each call and given the caller's item before SQLParamters is
            // asked for the Filter set. SQLParamters therefore works from the attached item, not
            // from the default one RItem was built with.
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkReimbursement RItem = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkReimbursement();
            RItem.Item = Item;
            DbParamters myParams = RItem.SQLParamters(DbParamtersEnum.Filter);
            // The filter result is fetched as a DataTable before Dispose runs, so the returned
            // table already holds its rows. No try/finally wraps these steps, so Dispose is
            // reached only when the query succeeds.
            DataTable DTable = DAccess.DataTable(myParams);
            Dispose();
            return DTable;
        }

        /// <summary>
        /// 公出信息列表
        /// </summary>
        /// <param name="UserCode">用户编号</param>
        /// <param name="UserName">用户名称</param>
        /// <param name="Title">公出事由</param>
        /// <param name="StartDate">填报开始时间</param>
        /// <param name="EndDate">填报截止时间</param>
        /// <param name="CheckStartDate">创建开始时间</param>
        /// <param name="CheckEndDate">创建截止时间</param>
        /// <param name="DepName">所属部门</param>
        /// <returns>返回查询结果集</returns>
        public DataTable OAPublicWork_Reimbursement_CutPageFilter(string UserCode, string UserName, string Title, string StartDate, string EndDate, string CheckStartDate, string CheckEndDate, string DepName)
        {
            // The stored-procedure call is built by hand instead of through an RItem. Unlike the
            // single-record calls, this method never calls Dispose.
            DbParamters myParams = new DbParamters();
            myParams.CommandText = "Proc_OAPublicWork_GetWaitWorkListReimbursement";
            myParams.CommandType = CommandType.StoredProcedure;
            // Each name in this list has a matching Add call below, in the same order, with the @
            // dropped. The UserCode argument is sent under the name Code, so keep the list and the
            // Add calls in step when a parameter changes.
            myParams.ProcParamters = "@Code,@UserName,@Title,@StartDate,@EndDate,@CheckStartDate,@CheckEndDate,@DepName";
            myParams.Add("Code", UserCode, SqlDbType.VarChar);
            myParams.Add("UserName", UserName, SqlDbType.VarChar);
            myParams.Add("Title", Title, SqlDbType.VarChar);
            // All four date bounds go in as VarChar text, exactly as the caller wrote it. No
            // parsing or format check happens in this method, so the meaning of an empty or odd
            // date string is left to the procedure.
            myParams.Add("StartDate", StartDate, SqlDbType.VarChar);
            myParams.Add("EndDate", EndDate, SqlDbType.VarChar);
            myParams.Add("CheckStartDate", CheckStartDate, SqlDbType.VarChar);
            myParams.Add("CheckEndDate", CheckEndDate, SqlDbType.VarChar);
            myParams.Add("DepName", DepName, SqlDbType.VarChar);
            // The procedure's result set is returned as is, with no paging or sorting applied
            // here.
            return DAccess.DataTable(myParams);
        }


        /// <summary>
        /// 分页查询信息列表
        /// </summary>
        /// <param name="pageCount">返回总页数</param>
        /// <param name="Counts">返回总记录数</param>
        /// <param name="SQLEx">过滤表达式</param>
        /// <param name="PageNo">当前页码</param>
        /// <param name="PageSize">当前分页数量</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="SortAD">排序方式</param>
        public DataTable OAPublicWork_Reimbursement_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize, string SortField, int SortAD)
        {
            // Pages over view_OAPublicWork_Reimbursement_Filter with all columns ("*") and InfoId
            // as the key. The caller's sort field and sort direction are passed through unchanged.
            DataTable DTable = null;
            string view_OAPublicWork_Reimbursement_Filter = "view_OAPublicWork_Reimbursement_Filter";
            string Spoint = "*";
            string SortField1 = SortField;
            int SortAD1 = SortAD;
            string SQL = "";
            string KeyID = "InfoId";
            int CondVason = 0;
            // SQL becomes one space followed by SQLEx. For example, SQLEx "AND DepName='A'" gives
            // " AND DepName='A'". A null SQLEx concatenates as an empty string, leaving just " ".
            SQL = " ";
            SQL += SQLEx;
            // The out arguments go in the reverse order of this method's own signature: Counts
            // fills the helper's first out slot and pageCount its second. Changing either order
            // without the other would mix up the record total and the page total.
            DTable = GetProcCutPages(out Counts, out pageCount, view_OAPublicWork_Reimbursement_Filter, Spoint, PageSize, PageNo, SortField1, SortAD1, SQL, KeyID, CondVason);
            return DTable;
        }
        /// <summary>
        /// 分页查询信息列表
        /// </summary>
        /// <param name="pageCount">返回总页数</param>
        /// <param name="Counts">返回总记录数</param>
        /// <param name="SQLEx">过滤表达式</param>
        /// <param name="PageNo">当前页码</param>
        /// <param name="PageSize">当前分页数量</param>
        public DataTable OAPublicWork_Reimbursement_WaitWorkInfoCutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Uses the same view as the sortable list above, but the sort is fixed to InfoId with
            // direction 1 instead of coming from the caller. The call goes to GetProcCutPagesPage
            // rather than GetProcCutPages.
            DataTable DTable = null;
            string view_OAPublicWork_Reimbursement_Filter = "view_OAPublicWork_Reimbursement_Filter";
            string Spoint = "*";
            string SortField1 = "InfoId";
            int SortAD1 = 1;
            string SQL = "";
            string KeyID = "InfoId";
            int CondVason = 0;
            SQL = " ";
            SQL += SQLEx;
            // The same filter fragment, built as one space plus SQLEx, is passed on. As above,
            // Counts is taken before pageCount.
            DTable = GetProcCutPagesPage(out Counts, out pageCount, view_OAPublicWork_Reimbursement_Filter, Spoint, PageSize, PageNo, SortField1, SortAD1, SQL, KeyID, CondVason);
            return DTable;
        }
        #endregion

        #region 办公自动化工作流程接口信息的处理业务方法类 - 公出明细信息
        /// <summary>
        /// 公出明细信息插入
        /// </summary>
        /// <param name="Item">插入类对象</param>
        public void OAPublicWork_ReimbursementDetail_Insert(ref DBComTables.OAPublicWork.TbOAPublicWorkReimbursementDetail Item)
        {
            // The Insert set is run through DAccess.DataTable rather than Excute because the next
            // steps read a result row that carries the new key.
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkReimbursementDetail RItem = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkReimbursementDetail();
            RItem.Item = Item;
            DbParamters myParams = RItem.SQLParamters(DbParamtersEnum.Insert);
            DataTable DTable = DAccess.DataTable(myParams);
            // Reads the first row's IDENTITY value as text and converts it, so "57" becomes 57. An
            // empty result table throws on Rows[0]. A DBNull value becomes an empty string, which
            // Convert.ToInt32 rejects with a FormatException. Because Item is passed by ref, the
            // new key lands in the caller's variable.
            Item.InfoId = Convert.ToInt32(DTable.Rows[0]["IDENTITY"].ToString());
            Dispose();
        }
        /// <summary>
        /// 公出明细信息更新
        /// </summary>
        /// <param name="Item">插入类对象</param>
        public void OAPublicWork_ReimbursementDetail_Update(ref DBComTables.OAPublicWork.TbOAPublicWorkReimbursementDetail Item)
        {
            // An update needs no rows back, so the set goes through Excute. InfoId is not read
            // back, so the item keeps whatever key the caller put on it.
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkReimbursementDetail RItem = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkReimbursementDetail();
            RItem.Item = Item;
            DbParamters myParams = RItem.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(myParams);
            Dispose();
        }
        /// <summary>
        /// 公出明细信息删除
        /// </summary>
        /// <param name="InfoId">信息表ID</param>
        public void OAPublicWork_ReimbursementDetail_Delete(int InfoId)
        {
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkReimbursementDetail RItem = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkReimbursementDetail();
            // Only InfoId is written, onto RItem's own Item rather than a caller object. That Item
            // must already exist once RItem is constructed, or this line throws a
            // NullReferenceException. Every other field keeps the value RItem gave it.
            RItem.Item.InfoId = InfoId;
            DbParamters myParams = RItem.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(myParams);
            Dispose();
        }
        /// <summary>
        /// 公出明细过滤信息
        /// </summary>
        /// <param name="Item">插入类对象</param>
        /// <returns>返回过滤查询结果集</returns>
        public DataTable OAPublicWork_ReimbursementDetail_Filter(ref  DBComTables.OAPublicWork.TbOAPublicWorkReimbursementDetail Item)
        {
            // Follows the same Filter sequence as the reimbursement filter, over the detail record
            // type. The caller's item is attached before its parameters are built.
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkReimbursementDetail RItem = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkReimbursementDetail();
            RItem.Item = Item;
            DbParamters myParams = RItem.SQLParamters(DbParamtersEnum.Filter);
            // Dispose runs after the table is fetched, so the rows returned to the caller are
            // already loaded.
            DataTable DTable = DAccess.DataTable(myParams);
            Dispose();
            return DTable;
        }
        #endregion

        #region 办公自动化工作流程接口信息的处理业务方法类 - 通知对象
        /// <summary>
        /// 插入通知对象
        /// </summary>
        /// <param name="Item">插入类对象</param>
        public void OAWorkFlow_NoticeUser_Insert(ref DBComTables.OAWorkFlow.TbWorkFlowNoticeUser Item)
        {
            // Uses the same insert-and-read-back sequence as the detail insert, here for
            // notice-user rows.
            RuleDataAchieve.OAWorkFlow.RDAWorkFlowNoticeUser RItem = new RuleDataAchieve.OAWorkFlow.RDAWorkFlowNoticeUser();
            RItem.Item = Item;
            DbParamters myParams = RItem.SQLParamters(DbParamtersEnum.Insert);
            DataTable DTable = DAccess.DataTable(myParams);
            // The IDENTITY value from row 0 becomes Item.InfoId. The same failure cases apply: an
            // empty table or a DBNull key throws before Dispose is reached.
            Item.InfoId = Convert.ToInt32(DTable.Rows[0]["IDENTITY"].ToString());
            Dispose();
        }
        /// <summary>
        /// 更新通知对象
        /// </summary>
        /// <param name="Item">插入类对象</param>
        public void OAWorkFlow_NoticeUser_Update(ref DBComTables.OAWorkFlow.TbWorkFlowNoticeUser Item)
        {
            // Excute is used because no result is read. The caller's InfoId is expected to be on
            // Item already.
            RuleDataAchieve.OAWorkFlow.RDAWorkFlowNoticeUser RItem = new RuleDataAchieve.OAWorkFlow.RDAWorkFlowNoticeUser();
            RItem.Item = Item;
            DbParamters myParams = RItem.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(myParams);
            Dispose();
        }
        /// <summary>
        /// 删除通知对象
        /// </summary>
        /// <param name="InfoId">信息表ID</param>
        public void OAWorkFlow_NoticeUser_Delete(int InfoId)
        {
            RuleDataAchieve.OAWorkFlow.RDAWorkFlowNoticeUser RItem = new RuleDataAchieve.OAWorkFlow.RDAWorkFlowNoticeUser();
            // The delete is keyed by InfoId alone, set on RItem's own Item, as in the other
            // id-based deletes.
            RItem.Item.InfoId = InfoId;
            DbParamters myParams = RItem.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(myParams);
            Dispose();
        }
        /// <summary>
        /// 过滤通知对象
        /// </summary>
        /// <param name="Item">插入类对象</param>
        /// <returns>返回过滤查询结果集</returns>
        public DataTable OAWorkFlow_NoticeUser_Filter(ref DBComTables.OAWorkFlow.TbWorkFlowNoticeUser Item)
        {
            // Filters notice users from the fields on the caller's item, using the same
            // attach-then-build order as the other filters.
            RuleDataAchieve.OAWorkFlow.RDAWorkFlowNoticeUser RItem = new RuleDataAchieve.OAWorkFlow.RDAWorkFlowNoticeUser();
            RItem.Item = Item;
            DbParamters myParams = RItem.SQLParamters(DbParamtersEnum.Filter);
            DataTable DTable = DAccess.DataTable(myParams);
            Dispose();
            return DTable;
        }
        /// <summary>
        /// 删除用户留下的通知信息
        /// </summary>   
        /// <param name="UserCode">工号</param>    
        public void OAWorkFlow_NoticeUser_DeleteUserCode(string UserCode)
        {
            // Works by user code through a stored procedure instead of an RItem, so the caller
            // needs no InfoId. Unlike the list procedures, this one calls Dispose afterwards.
            DbParamters myParams = new DbParamters();
            myParams.CommandText = "Proc_WorkFlow_NoticeUser_DeleteUserCode";
            myParams.CommandType = CommandType.StoredProcedure;
            myParams.ProcParamters = "@UserCode";
            // The user code is sent as VarChar. This method does not check for an empty string
            // before sending it.
            myParams.Add("UserCode", UserCode, SqlDbType.VarChar);
            // Excute is used since no rows are read back.
            DAccess.Excute(myParams);
            Dispose();
        }
        #endregion

        #region 工作报告
        /// <summary>
        /// 工作报告信息插入
        /// </summary>
        /// <param name="Item">插入类对象</param>
        public void OAPublicWork_WorkReport_Insert(ref DBComTables.OAPublicWork.TbOAPublicWorkWorkReport Item)
        {
            // Work-report insert: the item is attached, the Insert set is built, and a result
            // table is fetched so the new key can be read.
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkWorkReport RItem = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkWorkReport();
            RItem.Item = Item;
            DbParamters myParams = RItem.SQLParamters(DbParamtersEnum.Insert);
            DataTable DTable = DAccess.DataTable(myParams);
            // As in the other inserts, the key comes back as the IDENTITY column of row 0 and is
            // converted through its string form before Dispose runs.
            Item.InfoId = Convert.ToInt32(DTable.Rows[0]["IDENTITY"].ToString());
            Dispose();
        }
        /// <summary>
        /// 工作报告信息更新
        /// </summary>
        /// <param name="Item">插入类对象</param>
        public void OAPublicWork_WorkReport_Update(ref DBComTables.OAPublicWork.TbOAPublicWorkWorkReport Item)
        {
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkWorkReport RItem = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkWorkReport();
            // The caller's item is attached whole, so the Update set is built from its current
            // field values, including InfoId.
            RItem.Item = Item;
            DbParamters myParams = RItem.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(myParams);
            Dispose();
        }
        /// <summary>
        /// 工作报告信息删除
        /// </summary>
        /// <param name="InfoId">信息表ID</param>
        public void OAPublicWork_WorkReport_Delete(int InfoId)
        {
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkWorkReport RItem = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkWorkReport();
            // The work report to delete is chosen only by InfoId. The value goes onto RItem's
            // Item, which therefore has to be non-null after construction.
            RItem.Item.InfoId = InfoId;
            DbParamters myParams = RItem.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(myParams);
            Dispose();
        }
        /// <summary>
        /// 工作报告过滤信息
        /// </summary>
        /// <param name="Item">插入类对象</param>
        /// <returns>返回过滤查询结果集</returns>
        public DataTable OAPublicWork_WorkReport_Filter(ref DBComTables.OAPublicWork.TbOAPublicWorkWorkReport Item)
        {
            // The work-report filter follows the same sequence as the other filters. The result
            // table is fetched before Dispose.
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkWorkReport RItem = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkWorkReport();
            RItem.Item = Item;
            DbParamters myParams = RItem.SQLParamters(DbParamtersEnum.Filter);
            DataTable DTable = DAccess.DataTable(myParams);
            Dispose();
            return DTable;
        }

        /// <summary>
        /// 分页查询信息列表
        /// </summary>
        /// <param name="pageCount">返回总页数</param>
        /// <param name="Counts">返回总记录数</param>
        /// <param name="SQLEx">过滤表达式</param>
        /// <param name="PageNo">当前页码</param>
        /// <param name="PageSize">当前分页数量</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="SortAD">排序方式</param>
        public DataTable OAPublicWork_WorkReport_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize, string SortField, int SortAD)
        {
            // Pages over view_OAPublicWork_WorkReport_Filter, with the sort field and direction
            // taken from the caller and InfoId as the key.
            DataTable DTable = null;
            string view_OAPublicWork_WorkReport_Filter = "view_OAPublicWork_WorkReport_Filter";
            string Spoint = "*";
            string SortField1 = SortField;
            int SortAD1 = SortAD;
            string SQL = "";
            string KeyID = "InfoId";
            int CondVason = 0;
            SQL = " ";
            SQL += SQLEx;
            // As in the reimbursement paging, Counts is passed before pageCount, the reverse of
            // this method's out parameters. The filter is again one space plus SQLEx.
            DTable = GetProcCutPages(out Counts, out pageCount, view_OAPublicWork_WorkReport_Filter, Spoint, PageSize, PageNo, SortField1, SortAD1, SQL, KeyID, CondVason);
            return DTable;
        }
        /// <summary>
        /// 分页查询信息列表
        /// </summary>
        /// <param name="pageCount">返回总页数</param>
        /// <param name="Counts">返回总记录数</param>
        /// <param name="SQLEx">过滤表达式</param>
        /// <param name="PageNo">当前页码</param>
        /// <param name="PageSize">当前分页数量</param>
        public DataTable OAPublicWork_WorkReport_WaitWorkInfoCutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Unlike the reimbursement and insurance variants, which reuse their Filter view, this
            // waiting-work page reads the separate view view_OAPublicWork_WorkReport_WaitWorkInfo.
            // The sort is fixed to InfoId with direction 1.
            DataTable DTable = null;
            string view_OAPublicWork_WorkReport_WaitWorkInfo = "view_OAPublicWork_WorkReport_WaitWorkInfo";
            string Spoint = "*";
            string SortField1 = "InfoId";
            int SortAD1 = 1;
            string SQL = "";
            string KeyID = "InfoId";
            int CondVason = 0;
            SQL = " ";
            SQL += SQLEx;
            // Goes to GetProcCutPagesPage with the same argument order as the other paging calls.
            DTable = GetProcCutPagesPage(out Counts, out pageCount, view_OAPublicWork_WorkReport_WaitWorkInfo, Spoint, PageSize, PageNo, SortField1, SortAD1, SQL, KeyID, CondVason);
            return DTable;
        }
        /// <summary>
        /// 工作报告信息列表
        /// </summary>
        /// <param name="UserCode">用户编号</param>
        /// <param name="UserName">用户名称</param>
        /// <param name="ReportTitle">报告标题</param>
        /// <param name="CheckStartDate">创建开始时间</param>
        /// <param name="CheckEndDate">创建截止时间</param>
        /// <param name="DepName">所属部门</param>
        /// <returns>返回查询结果集</returns>
        public DataTable OAPublicWork_WorkReport_CutPageFilter(string UserCode, string UserName, string ReportTitle, string CheckStartDate, string CheckEndDate, string DepName)
        {
            // This list procedure takes creation dates only. It has no StartDate/EndDate pair like
            // the reimbursement list.
            DbParamters myParams = new DbParamters();
            myParams.CommandText = "Proc_OAPublicWork_GetWaitWorkListWorkReport";
            myParams.CommandType = CommandType.StoredProcedure;
            // Six names, matched one to one by the Add calls below. ReportTitle is sent under the
            // name Title, and UserCode under Code.
            myParams.ProcParamters = "@Code,@UserName,@Title,@CheckStartDate,@CheckEndDate,@DepName";
            myParams.Add("Code", UserCode, SqlDbType.VarChar);
            myParams.Add("UserName", UserName, SqlDbType.VarChar);
            myParams.Add("Title", ReportTitle, SqlDbType.VarChar);
            myParams.Add("CheckStartDate", CheckStartDate, SqlDbType.VarChar);
            myParams.Add("CheckEndDate", CheckEndDate, SqlDbType.VarChar);
            myParams.Add("DepName", DepName, SqlDbType.VarChar);
            // The result is returned directly, without Dispose, as in the other list procedures.
            return DAccess.DataTable(myParams);
        }
        #endregion

        #region 保险核查接口
        /// <summary>
        /// 保险核查信息插入
        /// </summary>
        /// <param name="Item">插入类对象</param>
        public void OAPublicWork_InsuranceCheck_Insert(ref DBComTables.OAPublicWork.TbOAPublicWorkInsuranceCheck Item)
        {
            // Insurance-check insert: the item is attached, the Insert set is built, and the
            // result is fetched as a table so the key can be read.
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkInsuranceCheck RItem = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkInsuranceCheck();
            RItem.Item = Item;
            DbParamters myParams = RItem.SQLParamters(DbParamtersEnum.Insert);
            DataTable DTable = DAccess.DataTable(myParams);
            // A missing row or a non-numeric IDENTITY value throws here, so Item.InfoId is left
            // unchanged and Dispose is skipped.
            Item.InfoId = Convert.ToInt32(DTable.Rows[0]["IDENTITY"].ToString());
            Dispose();
        }
        /// <summary>
        /// 保险核查信息更新
        /// </summary>
        /// <param name="Item">插入类对象</param>
        public void OAPublicWork_InsuranceCheck_Update(ref DBComTables.OAPublicWork.TbOAPublicWorkInsuranceCheck Item)
        {
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkInsuranceCheck RItem = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkInsuranceCheck();
            // The full item drives the Update set, and the result goes through Excute because
            // nothing is read back.
            RItem.Item = Item;
            DbParamters myParams = RItem.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(myParams);
            Dispose();
        }
        /// <summary>
        /// 保险核查信息删除
        /// </summary>
        /// <param name="InfoId">信息表ID</param>
        public void OAPublicWork_InsuranceCheck_Delete(int InfoId)
        {
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkInsuranceCheck RItem = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkInsuranceCheck();
            // Only InfoId is set on RItem's own Item. Other fields stay at whatever values RItem
            // starts with.
            RItem.Item.InfoId = InfoId;
            DbParamters myParams = RItem.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(myParams);
            Dispose();
        }
        /// <summary>
        /// 保险核查过滤信息
        /// </summary>
        /// <param name="Item">插入类对象</param>
        /// <returns>返回过滤查询结果集</returns>
        public DataTable OAPublicWork_InsuranceCheck_Filter(ref DBComTables.OAPublicWork.TbOAPublicWorkInsuranceCheck Item)
        {
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkInsuranceCheck RItem = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkInsuranceCheck();
            // Filters insurance checks from the caller's item and returns the table fetched before
            // Dispose.
            RItem.Item = Item;
            DbParamters myParams = RItem.SQLParamters(DbParamtersEnum.Filter);
            DataTable DTable = DAccess.DataTable(myParams);
            Dispose();
            return DTable;
        }

        /// <summary>
        /// 分页查询信息列表
        /// </summary>
        /// <param name="pageCount">返回总页数</param>
        /// <param name="Counts">返回总记录数</param>
        /// <param name="SQLEx">过滤表达式</param>
        /// <param name="PageNo">当前页码</param>
        /// <param name="PageSize">当前分页数量</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="SortAD">排序方式</param>
        public DataTable OAPublicWork_InsuranceCheck_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize, string SortField, int SortAD)
        {
            // Pages over view_OAPublicWork_InsuranceCheck_Filter with the caller's sort field and
            // direction and InfoId as the key.
            DataTable DTable = null;
            string view_OAPublicWork_InsuranceCheck_Filter = "view_OAPublicWork_InsuranceCheck_Filter";
            string Spoint = "*";
            string SortField1 = SortField;
            int SortAD1 = SortAD;
            string SQL = "";
            string KeyID = "InfoId";
            int CondVason = 0;
            SQL = " ";
            SQL += SQLEx;
            // Counts goes into the helper's first out slot and pageCount into the second. The
            // filter is one space plus SQLEx, so a null SQLEx becomes " ".
            DTable = GetProcCutPages(out Counts, out pageCount, view_OAPublicWork_InsuranceCheck_Filter, Spoint, PageSize, PageNo, SortField1, SortAD1, SQL, KeyID, CondVason);
            return DTable;
        }
        /// <summary>
        /// 分页查询信息列表
        /// </summary>
        /// <param name="pageCount">返回总页数</param>
        /// <param name="Counts">返回总记录数</param>
        /// <param name="SQLEx">过滤表达式</param>
        /// <param name="PageNo">当前页码</param>
        /// <param name="PageSize">当前分页数量</param>
        public DataTable OAPublicWork_InsuranceCheck_WaitWorkInfoCutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable DTable = null;
            // This waiting-work page reuses the same Filter view as the sortable insurance list,
            // with the sort fixed to InfoId and direction 1.
            string view_OAPublicWork_InsuranceCheck_Filter = "view_OAPublicWork_InsuranceCheck_Filter";
            string Spoint = "*";
            string SortField1 = "InfoId";
            int SortAD1 = 1;
            string SQL = "";
            string KeyID = "InfoId";
            int CondVason = 0;
            SQL = " ";
            SQL += SQLEx;
            // GetProcCutPagesPage receives the same arguments, in the same order, as the other
            // fixed-sort pages.
            DTable = GetProcCutPagesPage(out Counts, out pageCount, view_OAPublicWork_InsuranceCheck_Filter, Spoint, PageSize, PageNo, SortField1, SortAD1, SQL, KeyID, CondVason);
            return DTable;
        }
        /// <summary>
        /// 保险核查信息列表
        /// </summary>
        /// <param name="UserCode">用户编号</param>
        /// <param name="UserName">用户名称</param>
        /// <param name="Title">标题</param>
        /// <param name="CheckStartDate">创建开始时间</param>
        /// <param name="CheckEndDate">创建截止时间</param>
        /// <param name="DepName">所属部门</param>
        /// <returns>返回查询结果集</returns>
        public DataTable OAPublicWork_InsuranceCheck_CutPageFilter(string UserCode, string UserName, string Title, string CheckStartDate, string CheckEndDate, string DepName)
        {
            DbParamters myParams = new DbParamters();
            // The insurance list has the same six-parameter shape as the work-report list, sent to
            // its own procedure.
            myParams.CommandText = "Proc_OAPublicWork_GetWaitWorkListInsuranceCheck";
            myParams.CommandType = CommandType.StoredProcedure;
            // The names match the Add calls below one to one, in order. Both dates go in as
            // VarChar text.
            myParams.ProcParamters = "@Code,@UserName,@Title,@CheckStartDate,@CheckEndDate,@DepName";
            myParams.Add("Code", UserCode, SqlDbType.VarChar);
            myParams.Add("UserName", UserName, SqlDbType.VarChar);
            myParams.Add("Title", Title, SqlDbType.VarChar);
            myParams.Add("CheckStartDate", CheckStartDate, SqlDbType.VarChar);
            myParams.Add("CheckEndDate", CheckEndDate, SqlDbType.VarChar);
            myParams.Add("DepName", DepName, SqlDbType.VarChar);
            return DAccess.DataTable(myParams);
        }
        #endregion

        #region 部门审批权限
        /// <summary>
        /// 部门审批权限插入
        /// </summary>
        /// <param name="Item">插入类对象</param>
        public void OAWorkFlow_DepartUserOprLevel_Insert(ref DBComTables.OAWorkFlow.TbWorkFlowDepartUserOprLevel Item)
        {
            // Department approval-level insert, using the same attach, build, fetch and read-back
            // sequence as the other inserts.
            RuleDataAchieve.OAWorkFlow.RDAWorkFlowDepartUserOprLevel RItem = new RuleDataAchieve.OAWorkFlow.RDAWorkFlowDepartUserOprLevel();
            RItem.Item = Item;
            DbParamters myParams = RItem.SQLParamters(DbParamtersEnum.Insert);
            DataTable DTable = DAccess.DataTable(myParams);
            // The new key from IDENTITY is stored in Item.InfoId. Because Item is passed by ref,
            // the caller sees it after the call.
            Item.InfoId = Convert.ToInt32(DTable.Rows[0]["IDENTITY"].ToString());
            Dispose();
        }
        /// <summary>
        /// 部门审批权限更新
        /// </summary>
        /// <param name="Item">插入类对象</param>
        public void OAWorkFlow_DepartUserOprLevel_Update(ref DBComTables.OAWorkFlow.TbWorkFlowDepartUserOprLevel Item)
        {
            RuleDataAchieve.OAWorkFlow.RDAWorkFlowDepartUserOprLevel RItem = new RuleDataAchieve.OAWorkFlow.RDAWorkFlowDepartUserOprLevel();
            // The whole item is attached so the Update set reflects all of its fields. Excute runs
            // it with no rows read.
            RItem.Item = Item;
            DbParamters myParams = RItem.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(myParams);
            Dispose();
        }
        /// <summary>
        /// 部门审批权限删除
        /// </summary>
        /// <param name="InfoId">信息表ID</param>
        public void OAWorkFlow_DepartUserOprLevel_Delete(int InfoId)
        {
            RuleDataAchieve.OAWorkFlow.RDAWorkFlowDepartUserOprLevel RItem = new RuleDataAchieve.OAWorkFlow.RDAWorkFlowDepartUserOprLevel();
            // The delete is keyed only by InfoId, written onto RItem's Item.
            RItem.Item.InfoId = InfoId;
            DbParamters myParams = RItem.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(myParams);
            Dispose();
        }
        /// <summary>
        /// 部门审批权限过滤信息
        /// </summary>
        /// <param name="Item">插入类对象</param>
        /// <returns>返回过滤查询结果集</returns>
        public DataTable OAWorkFlow_DepartUserOprLevel_Filter(ref DBComTables.OAWorkFlow.TbWorkFlowDepartUserOprLevel Item)
        {
            RuleDataAchieve.OAWorkFlow.RDAWorkFlowDepartUserOprLevel RItem = new RuleDataAchieve.OAWorkFlow.RDAWorkFlowDepartUserOprLevel();
            // This overload takes the caller's item and returns the filtered table. It is told
            // apart from the paging overload below by its parameter list.
            RItem.Item = Item;
            DbParamters myParams = RItem.SQLParamters(DbParamtersEnum.Filter);
            DataTable DTable = DAccess.DataTable(myParams);
            Dispose();
            return DTable;
        }

        /// <summary>
        /// 分页查询信息列表
        /// </summary>
        /// <param name="pageCount">返回总页数</param>
        /// <param name="Counts">返回总记录数</param>
        /// <param name="SQLEx">过滤表达式</param>
        /// <param name="PageNo">当前页码</param>
        /// <param name="PageSize">当前分页数量</param>
        public DataTable OAWorkFlow_DepartUserOprLevel_Filter(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // This Filter overload returns one page instead of a full table. It is chosen when the
            // caller passes the two out counts, a filter, a page number and a page size.
            DataTable DTable = null;
            string view_DepartUserOprLevel_Filter = "view_DepartUserOprLevel_Filter";
            string Spoint = "*";
            // Rows are ordered by DictionaryOrderId with direction 1, not by InfoId, while InfoId
            // remains the key.
            string SortField1 = "DictionaryOrderId";
            int SortAD1 = 1;
            string SQL = "";
            string KeyID = "InfoId";
            int CondVason = 0;
            SQL = " ";
            // Unlike the other paging calls, SQL here is a complete SELECT over
            // view_DepartUserOprLevel_Filter, and it replaces the single space set just above.
            // WHERE 1=1 lets SQLEx begin with AND. For example, " AND DepCode='D1'" yields "SELECT
            // * FROM view_DepartUserOprLevel_Filter WHERE 1=1  AND DepCode='D1'". The trailing +
            // "" adds nothing to the text.
            SQL = "SELECT * FROM view_DepartUserOprLevel_Filter WHERE 1=1 " + SQLEx+"";
            // The view name is also passed on its own, together with the full statement. Counts is
            // passed before pageCount, as in the other paging calls.
            DTable = GetProcCutPagesPage(out Counts, out pageCount, view_DepartUserOprLevel_Filter, Spoint, PageSize, PageNo, SortField1, SortAD1, SQL, KeyID, CondVason);
            return DTable;
        }
        /// <summary>
        /// 根据部门编号获取过滤信息
        /// </summary>
        /// <param name="DepCode">部门编号</param>
        /// <returns>返回过滤查询结果集视图</returns>
        public DataTable OAWorkFlow_DepartUserOprLevel_FilterView(string DepCode)
        {
            // Looks up approval levels for one department code through a stored procedure, with no
            // Dispose afterwards.
            DbParamters myParams = new DbParamters();
            myParams.CommandText = "Proc_OAWorkFlow_GetDepartUserOprLevelFilterView";
            myParams.CommandType = CommandType.StoredProcedure;
            myParams.ProcParamters = "@DepCode";
            // The department code is the only parameter, sent as VarChar and named to match the
            // @DepCode entry.
            myParams.Add("DepCode", DepCode, SqlDbType.VarChar);
            return DAccess.DataTable(myParams);
        }
        #endregion

        #region 办公自动化工作流程接口信息的处理业务方法类 - 流程审批权限表
        /// <summary>
        /// 插入流程审批权限表
        /// </summary>
        /// <param name="Item">插入类对象</param>
        public void OAWorkFlow_OprLevelTable_Insert(ref DBComTables.OAWorkFlow.TbWorkFlowOprLevelTable Item)
        {
            // This insert runs through Excute and reads no IDENTITY row, so Item.InfoId is not
            // updated with a new key.
            RuleDataAchieve.OAWorkFlow.RDAWorkFlowOprLevelTable RItem = new RuleDataAchieve.OAWorkFlow.RDAWorkFlowOprLevelTable();
            RItem.Item = Item;
            DbParamters myParams = RItem.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(myParams);
            Dispose();
        }
        /// <summary>
        /// 更新流程审批权限表
        /// </summary>
        /// <param name="Item">插入类对象</param>
        public void OAWorkFlow_OprLevelTable_Update(ref DBComTables.OAWorkFlow.TbWorkFlowOprLevelTable Item)
        {
            RuleDataAchieve.OAWorkFlow.RDAWorkFlowOprLevelTable RItem = new RuleDataAchieve.OAWorkFlow.RDAWorkFlowOprLevelTable();
            // The approval-level item is attached whole before the Update set is built and run.
            RItem.Item = Item;
            DbParamters myParams = RItem.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(myParams);
            Dispose();
        }
        /// <summary>
        /// 删除流程审批权限表
        /// </summary>
        /// <param name="Item">插入类对象</param>        
        public void OAWorkFlow_OprLevelTable_Delete(ref DBComTables.OAWorkFlow.TbWorkFlowOprLevelTable Item)
        {
            // Unlike the id-based deletes, this one takes the whole item, so the Delete set is
            // built from every field the caller filled. It runs through DAccess.DataTable rather
            // than Excute, and the returned table is not read before Dispose.
            RuleDataAchieve.OAWorkFlow.RDAWorkFlowOprLevelTable RItem = new RuleDataAchieve.OAWorkFlow.RDAWorkFlowOprLevelTable();
            RItem.Item = Item;
            DbParamters myParams = RItem.SQLParamters(DbParamtersEnum.Delete);
            DataTable DTable = DAccess.DataTable(myParams);
            Dispose();
        }
        /// <summary>
        /// 过滤流程审批权限表
        /// </summary>
        /// <param name="Item">插入类对象</param>
        /// <returns>返回过滤查询结果集</returns>
        public DataTable OAWorkFlow_OprLevelTable_Filter(ref DBComTables.OAWorkFlow.TbWorkFlowOprLevelTable Item)
        {
            // Filters the approval-level table from the caller's item and returns the table
            // fetched before Dispose.
            RuleDataAchieve.OAWorkFlow.RDAWorkFlowOprLevelTable RItem = new RuleDataAchieve.OAWorkFlow.RDAWorkFlowOprLevelTable();
            RItem.Item = Item;
            DbParamters myParams = RItem.SQLParamters(DbParamtersEnum.Filter);
            DataTable DTable = DAccess.DataTable(myParams);
            Dispose();
            return DTable;
        }
        #endregion

        #region 办公自动化工作流程接口信息的处理业务方法类 - 用户超时通知
        /// <summary>
        /// 插入用户超时
        /// </summary>
        /// <param name="Item">插入类对象</param>
        public void OAWorklWork_FlowOverNoticeUser_Insert(ref DBComTables.OAWorkFlow.TbWorkFlowWorkFlowOverNoticeUser Item)
        {
            // The overdue-notice insert goes through Excute and reads no key back, so the caller's
            // item keeps its own InfoId.
            RuleDataAchieve.OAWorkFlow.RDAWorkFlowWorkFlowOverNoticeUser RItem = new RuleDataAchieve.OAWorkFlow.RDAWorkFlowWorkFlowOverNoticeUser();
            RItem.Item = Item;
            DbParamters myParams = RItem.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(myParams);
            Dispose();
        }
        /// <summary>
        /// 更新用户超时
        /// </summary>
        /// <param name="Item">插入类对象</param>
        public void OAWorklWork_FlowOverNoticeUser_Update(ref DBComTables.OAWorkFlow.TbWorkFlowWorkFlowOverNoticeUser Item)
        {
            RuleDataAchieve.OAWorkFlow.RDAWorkFlowWorkFlowOverNoticeUser RItem = new RuleDataAchieve.OAWorkFlow.RDAWorkFlowWorkFlowOverNoticeUser();
            // Plain Update set, built from the attached item.
            RItem.Item = Item;
            DbParamters myParams = RItem.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(myParams);
            Dispose();
        }
        /// <summary>
        /// 更新工作流
        /// </summary>
        /// <param name="Item">更新类对象</param>
        public void OAWorklWork_FlowOverNoticeUser_OAWorkFlowUpdate(ref DBComTables.OAWorkFlow.TbWorkFlowWorkFlowOverNoticeUser Item)
        {
            // Uses the separate OAWorkFlowUpdate operation instead of Update, so SQLParamters
            // builds a different parameter set from the same attached item.
            RuleDataAchieve.OAWorkFlow.RDAWorkFlowWorkFlowOverNoticeUser RItem = new RuleDataAchieve.OAWorkFlow.RDAWorkFlowWorkFlowOverNoticeUser();
            RItem.Item = Item;
            DbParamters myParams = RItem.SQLParamters(DbParamtersEnum.OAWorkFlowUpdate);
            DAccess.Excute(myParams);
            Dispose();
        }
        /// <summary>
        /// 删除用户超时
        /// </summary>
        /// <param name="Tb_WorkFlow_Instance_InfoId">工作流程编号</param>        
        public void OAWorklWork_FlowOverNoticeUser_Delete(int Tb_WorkFlow_Instance_InfoId)
        {
            RuleDataAchieve.OAWorkFlow.RDAWorkFlowWorkFlowOverNoticeUser RItem = new RuleDataAchieve.OAWorkFlow.RDAWorkFlowWorkFlowOverNoticeUser();
            // The delete is keyed by Tb_WorkFlow_Instance_InfoId rather than InfoId, so the
            // selection goes by workflow instance, not by a single row id. RItem's Item must exist
            // for this assignment to succeed.
            RItem.Item.Tb_WorkFlow_Instance_InfoId = Tb_WorkFlow_Instance_InfoId;
            DbParamters myParams = RItem.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(myParams);
            Dispose();
        }
        /// <summary>
        /// 过滤用户超时
        /// </summary>
        /// <param name="Item">插入类对象</param>
        /// <returns>返回过滤查询结果集</returns>
        public DataTable OAWorklWork_FlowOverNoticeUser_Filter(ref DBComTables.OAWorkFlow.TbWorkFlowWorkFlowOverNoticeUser Item)
        {
            // Filters overdue notices from the caller's item, attaching it before the Filter set
            // is built.
            RuleDataAchieve.OAWorkFlow.RDAWorkFlowWorkFlowOverNoticeUser RItem = new RuleDataAchieve.OAWorkFlow.RDAWorkFlowWorkFlowOverNoticeUser();
            RItem.Item = Item;
            DbParamters myParams = RItem.SQLParamters(DbParamtersEnum.Filter);
            DataTable DTable = DAccess.DataTable(myParams);
            Dispose();
            return DTable;
        }
        #endregion

        #region 会议资源
        /// <summary>
        /// 会议资源信息插入
        /// </summary>
        /// <param name="Item">插入类对象</param>
        public void OAPublicWork_ConferenceResource_Insert(ref DBComTables.OAPublicWork.TbOAPublicWorkConferenceResource Item)
        {
            // The conference-resource insert runs through Excute and reads back no IDENTITY value,
            // so Item.InfoId is not set here.
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkConferenceResource RItem = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkConferenceResource();
            RItem.Item = Item;
            DbParamters myParams = RItem.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(myParams);
            Dispose();
        }
        /// <summary>
        /// 会议资源信息更新
        /// </summary>
        /// <param name="Item">插入类对象</param>
        public void OAPublicWork_ConferenceResource_Update(ref DBComTables.OAPublicWork.TbOAPublicWorkConferenceResource Item)
        {
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkConferenceResource RItem = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkConferenceResource();
            // The item is attached and its Update set is run with Excute.
            RItem.Item = Item;
            DbParamters myParams = RItem.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(myParams);
            Dispose();
        }
        /// <summary>
        /// 会议资源信息删除
        /// </summary>
        /// <param name="InfoId">信息表ID</param>       
        public void OAPublicWork_ConferenceResource_Delete(int InfoId)
        {
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkConferenceResource RItem = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkConferenceResource();
            // Only InfoId selects the resource to delete. Other fields on RItem's Item keep their
            // starting values.
            RItem.Item.InfoId = InfoId;
            DbParamters myParams = RItem.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(myParams);
            Dispose();
        }
        /// <summary>
        /// 会议资源过滤信息
        /// </summary>
        /// <param name="Item">插入类对象</param>
        /// <returns>返回过滤查询结果集</returns>
        public DataTable OAPublicWork_ConferenceResource_Filter(ref DBComTables.OAPublicWork.TbOAPublicWorkConferenceResource Item)
        {
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkConferenceResource RItem = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkConferenceResource();
            // The resource filter follows the same attach-then-build order, and the table is
            // fetched before Dispose.
            RItem.Item = Item;
            DbParamters myParams = RItem.SQLParamters(DbParamtersEnum.Filter);
            DataTable DTable = DAccess.DataTable(myParams);
            Dispose();
            return DTable;
        }
        /// <summary>
        /// 分页查询信息列表
        /// </summary>
        /// <param name="pageCount">返回总页数</param>
        /// <param name="Counts">返回总记录数</param>
        /// <param name="SQLEx">过滤表达式</param>
        /// <param name="PageNo">当前页码</param>
        /// <param name="PageSize">当前分页数量</param>
        public DataTable OAPublicWork_ConferenceResource_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // This paging reads the table Tb_OAPublicWork_ConferenceResource directly rather than
            // a view, so only that table's columns come back under "*".
            DataTable DTable = null;
            string Tb_OAPublicWork_ConferenceResource = "Tb_OAPublicWork_ConferenceResource";
            string Spoint = "*";
            // The sort is fixed to InfoId with direction 1, and the caller cannot change it.
            string SortField1 = "InfoId";
            int SortAD1 = 1;
            string SQL = "";
            string KeyID = "InfoId";
            int CondVason = 0;
            SQL = " ";
            // The filter fragment is one space plus SQLEx. For example, "AND Status=1" becomes "
            // AND Status=1", and null becomes " ".
            SQL += SQLEx;
            // Counts fills the helper's first out slot and pageCount the second, the reverse of
            // this method's signature.
            DTable = GetProcCutPagesPage(out Counts, out pageCount, Tb_OAPublicWork_ConferenceResource, Spoint, PageSize, PageNo, SortField1, SortAD1, SQL, KeyID, CondVason);
            return DTable;
        }
        #endregion

        #region 办公自动化工作流程接口信息的处理业务方法类 - 社工工作记录
        /// <summary>
        /// 社工工作记录信息插入
        /// </summary>
        /// <param name="Item">插入类对象</param>
        public void OAPublicWork_WorkRecord_Insert(ref DBComTables.OAPublicWork.TbOAPublicWorkWorkRecord Item)
        {
            // Work-record insert: the item is attached, the Insert set is built, and a table is
            // fetched so the new key can be read from it.
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkWorkRecord RItem = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkWorkRecord();
            RItem.Item = Item;
            DbParamters myParams = RItem.SQLParamters(DbParamtersEnum.Insert);
            DataTable DTable = DAccess.DataTable(myParams);
            // Converts row 0's IDENTITY text to an int, so "8" becomes 8, and stores it in
            // Item.InfoId. An empty table or a DBNull key throws before Dispose.
            Item.InfoId = Convert.ToInt32(DTable.Rows[0]["IDENTITY"].ToString());
            Dispose();
        }
        /// <summary>
        /// 社工工作记录信息更新
        /// </summary>
        /// <param name="Item">插入类对象</param>
        public void OAPublicWork_WorkRecord_Update(ref DBComTables.OAPublicWork.TbOAPublicWorkWorkRecord Item)
        {
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkWorkRecord RItem = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkWorkRecord();
            // The full record drives the Update set. Nothing is read back, so Excute is used.
            RItem.Item = Item;
            DbParamters myParams = RItem.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(myParams);
            Dispose();
        }
        /// <summary>
        /// 社工工作记录信息删除
        /// </summary>
        /// <param name="InfoId">信息表ID</param>
        public void OAPublicWork_WorkRecord_Delete(int InfoId)
        {
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkWorkRecord RItem = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkWorkRecord();
            // The delete is keyed only by InfoId, written onto RItem's Item, which must be
            // non-null after construction.
            RItem.Item.InfoId = InfoId;
            DbParamters myParams = RItem.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(myParams);
            Dispose();
        }
        /// <summary>
        /// 社工工作记录过滤信息
        /// </summary>
        /// <param name="Item">插入类对象</param>
        /// <returns>返回过滤查询结果集</returns>
        public DataTable OAPublicWork_WorkRecord_Filter(ref DBComTables.OAPublicWork.TbOAPublicWorkWorkRecord Item)
        {
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkWorkRecord RItem = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkWorkRecord();
            // Filters work records from the caller's item and returns the table fetched before
            // Dispose runs.
            RItem.Item = Item;
            DbParamters myParams = RItem.SQLParamters(DbParamtersEnum.Filter);
            DataTable DTable = DAccess.DataTable(myParams);
            Dispose();
            return DTable;
        }
        #endregion
    }
}
