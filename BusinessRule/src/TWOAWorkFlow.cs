/*
 * Business-layer methods of the partial TWOAWorkFlow class for a set of office workflow forms,
 * with each form handled through the same few call patterns. Insert, update, delete and filter
 * calls wrap the form object in its matching RDA class, have it build a DbParamters for the chosen
 * DbParamtersEnum operation, run that through DAccess, and then call this.Dispose(). Pending-work
 * lists for a user are built by hand as stored-procedure calls with VarChar parameters. Paged
 * lists name a view and hand a caller-built condition to the class's GetProcCutPages or
 * GetProcCutPagesPage, which fill the two out counts and return one page of rows.
 */
using System;
using System.Data;
using DBComTables;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.OAPublicWork;

namespace BusinessRule
{
    public partial class TWOAWorkFlow
    {
        #region  待办工作-分页显示公文工作
        /// <summary>
        /// 待办工作-分页显示公文工作
        /// </summary>
        public DataTable OAPublicWork_OfficialDocument_CutPageFilter(string UserCode, string UserName,
            string FileTitle, string CheckStartDate, string CheckEndDate, string DepName)
        {
            // Builds the stored-procedure call by hand rather than through an RDA wrapper; nothing
            // is written, and the returned table is whatever the procedure yields for this user
            // and these filter values.
            DbParamters Parameter = new DbParamters();
            Parameter.CommandText = "Proc_OAPublicWork_GetWaitWorkListOfficialDocument";
            Parameter.CommandType = CommandType.StoredProcedure;
            // ProcParamters lists the procedure's parameter names with their @ prefix, while each
            // Add below uses the bare name; both must name the same six parameters, so adding or
            // renaming one means changing it in both places.
            Parameter.ProcParamters = "@Code,@UserName,@FileTitle,@CheckStartDate,@CheckEndDate,@DepName";
            // Every value, including the two check dates, is sent as VarChar, so date strings
            // reach the procedure unparsed and any empty-value or format handling happens on the
            // database side.
            Parameter.Add("Code", UserCode, SqlDbType.VarChar);
            Parameter.Add("UserName", UserName, SqlDbType.VarChar);
            Parameter.Add("FileTitle", FileTitle, SqlDbType.VarChar);
            Parameter.Add("CheckStartDate", CheckStartDate, SqlDbType.VarChar);
            Parameter.Add("CheckEndDate", CheckEndDate, SqlDbType.VarChar);
            Parameter.Add("DepName", DepName, SqlDbType.VarChar);

            // The table comes straight from DAccess; unlike the single-form insert, update, delete
            // and filter methods, this list call does not call Dispose.
            return DAccess.DataTable(Parameter);
        
		}
        #endregion

        #region  已办工作-分页显示已办公文工作
        /// <summary>
        /// 已办工作-分页显示已办公文工作
        /// </summary>
        public DataTable OAPublicWork_OfficialDocument_HaveWorkInfoCutPage(out int pageCount, out int Counts,
         string SQLEx, int PageNo, int PageSize)
        {
            // Returns one page of done official-document rows from the filter view, paged by
            // GetProcCutPagesPage rather than the GetProcCutPages helper used by the other
            // done-work lists.
            DataTable DT = null;
            string Procedure = "view_OAPublicWork_OfficialDocument_Filter";
            string Fields = "*";
            // Sorting is fixed to InfoId with order type 1; the other done-work lists below take
            // SortField and SortAD from the caller instead.
            string OrderField = "InfoId";
            int OrderType = 1;
            string Condition = "";
            // Passes InstanceInfoId as the Distinct column, where every other paging method here
            // passes InfoId.
            string Distinct = "InstanceInfoId";
            int FreeType = 0;
            // Condition becomes a single space followed by SQLEx copied verbatim, so the caller
            // must supply any leading keyword or connector the helper expects; for example SQLEx
            // "A" gives " A", and an empty SQLEx leaves just " ".
            Condition = " ";
            Condition += SQLEx;
            // Counts is passed before pageCount, the reverse of this method's own out parameter
            // order, so each count still reaches the caller's variable of the same name; keep this
            // pairing if the signature changes.
            DT = GetProcCutPagesPage(out Counts, out pageCount, Procedure, Fields, PageSize, PageNo, OrderField, OrderType, Condition, Distinct, FreeType);
            return DT;
        }

        #endregion

        #region  会议通知-增加
        /// <summary>
        /// 会议通知-增加
        /// </summary>
        /// <param name="Item"></param>
        public void OAPublicWork_OfficialConference_Insert(ref DBComTables.OAPublicWork.TbOAPublicWorkOfficialConference Item)
        {
            // Wraps the caller's conference object so the RDA class can turn its fields into the
            // insert command's parameters.
            RDAOAPublicWorkOfficialConference RDAItem = new RDAOAPublicWorkOfficialConference();
            RDAItem.Item = Item;
            DbParamters Parameter = RDAItem.SQLParamters(DbParamtersEnum.Insert);
            // The insert runs through DataTable rather than Excute because the new row's key comes
            // back in the result set.
            DataTable Dt = DAccess.DataTable(Parameter);
            // Copies the IDENTITY column of the first returned row into Item.InfoId; since Item is
            // passed by ref, the caller's variable holds the new id afterwards, e.g. an IDENTITY
            // of 42 yields InfoId 42. An empty result throws on Rows[0], and a DBNull value
            // becomes an empty string that Convert.ToInt32 rejects with a FormatException.
            Item.InfoId = Convert.ToInt32(Dt.Rows[0]["IDENTITY"].ToString());
            // Dispose is reached only after the new id has been copied out; an exception in any
            // earlier step leaves it uncalled.
            this.Dispose();
        }
        #endregion

        #region  会议通知-更新
        /// <summary>
        /// 会议通知-更新
        /// </summary>
        /// <param name="Item"></param>
        public void OAPublicWork_OfficialConference_Update(ref DBComTables.OAPublicWork.TbOAPublicWorkOfficialConference Item)
        {
            // The whole caller object is wrapped, so every field the RDA class maps, not just
            // changed ones, goes into the update parameters.
            RDAOAPublicWorkOfficialConference RDAItem = new RDAOAPublicWorkOfficialConference();
            RDAItem.Item = Item;
            DbParamters Parameter = RDAItem.SQLParamters(DbParamtersEnum.Update);
            // This update goes through DAccess.DataTable and the returned table is not read,
            // whereas the other forms' updates use DAccess.Excute.
            DataTable Dt = DAccess.DataTable(Parameter);
            this.Dispose();
        }
        #endregion

        #region  会议通知-删除
        /// <summary>
        /// 会议通知-删除
        /// </summary>
        /// <param name="InfoId"></param>
        public void OAPublicWork_OfficialConference_Delete(int InfoId)
        {
            // Delete needs only the key, which is set on the wrapper's own Item; that Item must
            // already be non-null after construction, or this assignment throws a
            // NullReferenceException.
            RDAOAPublicWorkOfficialConference RDAItem = new RDAOAPublicWorkOfficialConference();
            RDAItem.Item.InfoId = InfoId;
            DbParamters Parameter = RDAItem.SQLParamters(DbParamtersEnum.Delete);
            // As with the update above, the delete runs through DataTable and its result is left
            // unread.
            DataTable Dt = DAccess.DataTable(Parameter);
            this.Dispose();
        }
        #endregion

        #region  会议通知-条件查询
        /// <summary>
        /// 会议通知-条件查询
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable OAPublicWork_OfficialConference_Filter(ref DBComTables.OAPublicWork.TbOAPublicWorkOfficialConference Item)
        {
            // The caller's object serves as the filter template: its field values are what
            // SQLParamters reads to build the Filter command.
            RDAOAPublicWorkOfficialConference RDAItem = new RDAOAPublicWorkOfficialConference();
            // Item is passed by ref, but nothing in this method assigns to it, so the caller's
            // object comes back as it went in.
            RDAItem.Item = Item;
            DbParamters Parameter = RDAItem.SQLParamters(DbParamtersEnum.Filter);
            DataTable Dt = DAccess.DataTable(Parameter);
            // The table was obtained from DAccess before Dispose runs and is returned afterwards
            // through the local reference.
            this.Dispose();
            return Dt;
        }
        #endregion

        #region  已办工作-分页显示已办会议通知
        /// <summary>
        /// 已办工作-分页显示已办会议通知
        /// </summary>
        public DataTable OAPublicWork_OfficialConference_CutPage(out int pageCount, out int Counts,
         string SQLEx, int PageNo, int PageSize, string SortField, int SortAD)
        {
            // Done conference list: unlike the official-document done list, both sort column and
            // direction come from the caller.
            DataTable DT = null;
            string Procedure = "view_OAPublicWork_OfficialConference_Filter";
            string Fields = "*";
            // SortField is passed through unchecked as the order column name, and SortAD as the
            // order type, so callers must pass a column that exists in the view and a value the
            // helper accepts.
            string OrderField = SortField;
            int OrderType = SortAD;
            string Condition = "";
            // InfoId is the Distinct column here, matching the key used by the conference insert,
            // update and delete methods.
            string Distinct = "InfoId";
            int FreeType = 0;
            // Same condition rule as the other paged lists: a leading space, then SQLEx appended
            // as given.
            Condition = " ";
            Condition += SQLEx;
            // Uses GetProcCutPages, not GetProcCutPagesPage, and again passes Counts before
            // pageCount.
            DT = GetProcCutPages(out Counts, out pageCount, Procedure, Fields, PageSize, PageNo, OrderField, OrderType, Condition, Distinct, FreeType);
            return DT;
        }
        #endregion

        #region   待办工作-分页显示待办会议通知
        /// <summary>
        /// 待办工作-分页显示待办会议通知
        /// </summary>
        public DataTable OAPublicWork_OfficialConference_WaitWorkInfoCutPage(out int pageCount, out int Counts,
         string SQLEx, int PageNo, int PageSize)
        {
            // Pending conference list reads the dedicated WaitWorkInfo view rather than the filter
            // view used for done conferences.
            DataTable DT = null;
            string Procedure = "view_OAPublicWork_OfficialConference_WaitWorkInfo";
            string Fields = "*";
            // Fixed InfoId sort with order type 1, the same fixed pair every pending paged list
            // here uses.
            string OrderField = "InfoId";
            int OrderType = 1;
            string Condition = "";
            string Distinct = "InfoId";
            int FreeType = 0;
            Condition = " ";
            Condition += SQLEx;
            // GetProcCutPagesPage is the helper every pending paged list uses; the out counts are
            // again passed Counts first.
            DT = GetProcCutPagesPage(out Counts, out pageCount, Procedure, Fields, PageSize, PageNo, OrderField, OrderType, Condition, Distinct, FreeType);
            return DT;
        }
        #endregion

        #region  待办工作-分页显示会议通知工作
        /// <summary>
        /// 待办工作-分页显示会议通知工作
        /// </summary>
        public DataTable OAPublicWork_OfficialConference_CutPageFilter(string UserCode, string UserName,
            string ConferenceTitle, string CheckStartDate, string CheckEndDate, string DepName)
        {
            // Per-user pending conference list from a stored procedure, with the conference title
            // in place of the file title used by the official-document version.
            DbParamters Parameter = new DbParamters();
            Parameter.CommandText = "Proc_OAPublicWork_GetWaitWorkListOfficialConference";
            Parameter.CommandType = CommandType.StoredProcedure;
            // The Add calls below register DepName third, while this list names it last; when
            // editing, compare the two by name and keep them in step.
            Parameter.ProcParamters = "@Code,@UserName,@ConferenceTitle,@CheckStartDate,@CheckEndDate,@DepName";
            // All six values are sent as VarChar strings, check dates included.
            Parameter.Add("Code", UserCode, SqlDbType.VarChar);
            Parameter.Add("UserName", UserName, SqlDbType.VarChar);
            Parameter.Add("DepName", DepName, SqlDbType.VarChar);
            Parameter.Add("ConferenceTitle", ConferenceTitle, SqlDbType.VarChar);
            Parameter.Add("CheckStartDate", CheckStartDate, SqlDbType.VarChar);
            Parameter.Add("CheckEndDate", CheckEndDate, SqlDbType.VarChar);

            return DAccess.DataTable(Parameter);
        }
        #endregion

        #region  员工借款申请-增加
        /// <summary>
        /// 员工借款申请-增加
        /// </summary>
        /// <param name="Item"></param>
        public void OAPublicWork_BorrowerMoney_Insert(ref DBComTables.OAPublicWork.TbOAPublicWorkBorrowerMoney Item)
        {
            // Loan-request insert, following the same wrap, build, run and read-back steps as the
            // conference insert.
            RDAOAPublicWorkBorrowerMoney RDAItem = new RDAOAPublicWorkBorrowerMoney();
            RDAItem.Item = Item;
            DbParamters Parameter = RDAItem.SQLParamters(DbParamtersEnum.Insert);
            DataTable Dt = DAccess.DataTable(Parameter);
            // The new key arrives as the IDENTITY column of the first result row; no rows, or a
            // null value there, makes this line throw before Dispose is reached.
            Item.InfoId = Convert.ToInt32(Dt.Rows[0]["IDENTITY"].ToString());
            this.Dispose();
        }
        #endregion

        #region  员工借款申请-更新
        /// <summary>
        /// 员工借款申请-更新
        /// </summary>
        /// <param name="Item"></param>
        public void OAPublicWork_BorrowerMoney_Update(ref DBComTables.OAPublicWork.TbOAPublicWorkBorrowerMoney Item)
        {
            // The caller's loan object is wrapped whole and its mapped fields become the update
            // parameters.
            RDAOAPublicWorkBorrowerMoney RDAItem = new RDAOAPublicWorkBorrowerMoney();
            RDAItem.Item = Item;
            DbParamters Parameter = RDAItem.SQLParamters(DbParamtersEnum.Update);
            // Excute is used because the update needs no result table, unlike the insert, which
            // must read back the new key.
            DAccess.Excute(Parameter);
            this.Dispose();
        }
        #endregion

        #region  员工借款申请-删除
        /// <summary>
        /// 员工借款申请-删除
        /// </summary>
        /// <param name="InfoId"></param>
        public void OAPublicWork_BorrowerMoney_Delete(int InfoId)
        {
            // Only the key is set, on the wrapper's own Item, which must be non-null after
            // construction.
            RDAOAPublicWorkBorrowerMoney RDAItem = new RDAOAPublicWorkBorrowerMoney();
            RDAItem.Item.InfoId = InfoId;
            DbParamters Parameter = RDAItem.SQLParamters(DbParamtersEnum.Delete);
            // Delete runs through Excute, so no result table is produced or read.
            DAccess.Excute(Parameter);
            this.Dispose();
        }
        #endregion

        #region  员工借款申请-条件查询
        /// <summary>
        /// 员工借款申请-条件查询
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable OAPublicWork_BorrowerMoney_Filter(ref DBComTables.OAPublicWork.TbOAPublicWorkBorrowerMoney Item)
        {
            // The passed loan object's fields drive the Filter command; the ref parameter is not
            // reassigned.
            RDAOAPublicWorkBorrowerMoney RDAItem = new RDAOAPublicWorkBorrowerMoney();
            RDAItem.Item = Item;
            DbParamters Parameter = RDAItem.SQLParamters(DbParamtersEnum.Filter);
            DataTable Dt = DAccess.DataTable(Parameter);
            // Dispose runs after the table has been fetched, and the table is returned afterwards.
            this.Dispose();
            return Dt;
        }
        #endregion

        #region  已办工作-分页显示已办员工借款
        /// <summary>
        /// 已办工作-分页显示已办员工借款
        /// </summary>
        public DataTable OAPublicWork_BorrowerMoney_CutPage(out int pageCount, out int Counts,
         string SQLEx, int PageNo, int PageSize, string SortField, int SortAD)
        {
            // Done loan list from the loan filter view, with caller-chosen sort column and
            // direction.
            DataTable DT = null;
            string Procedure = "view_OAPublicWork_BorrowerMoney_Filter";
            string Fields = "*";
            string OrderField = SortField;
            int OrderType = SortAD;
            string Condition = "";
            string Distinct = "InfoId";
            int FreeType = 0;
            // Condition is a leading space plus SQLEx as given; an empty SQLEx leaves only the
            // space.
            Condition = " ";
            Condition += SQLEx;
            // GetProcCutPages fills Counts and pageCount, passed here in the reverse of the
            // signature's order.
            DT = GetProcCutPages(out Counts, out pageCount, Procedure, Fields, PageSize, PageNo, OrderField, OrderType, Condition, Distinct, FreeType);
            return DT;
        }
        #endregion

        #region  待办工作-分页显示员工借款工作
        /// <summary>
        /// 待办工作-分页显示员工借款工作
        /// </summary>
        public DataTable OAPublicWork_BorrowerMoney_CutPageFilter(string UserCode, string UserName,
            string HowUse, string StartDate, string EndDate, string CheckStartDate, 
            string CheckEndDate, string DepName)
        {
            // Pending loan list for one user; besides the check-date pair it takes a second
            // StartDate and EndDate pair, eight parameters in all.
            DbParamters Parameter = new DbParamters();
            Parameter.CommandText = "Proc_OAPublicWork_GetWaitWorkListBorrowerMoney";
            Parameter.CommandType = CommandType.StoredProcedure;
            // This list and the eight Add calls below name the same parameters in the same order.
            Parameter.ProcParamters = "@Code,@UserName,@HowUse,@StartDate,@EndDate,@CheckStartDate,@CheckEndDate,@DepName";
            Parameter.Add("Code", UserCode, SqlDbType.VarChar);
            Parameter.Add("UserName", UserName, SqlDbType.VarChar);
            Parameter.Add("HowUse", HowUse, SqlDbType.VarChar);
            // Both date pairs are passed as VarChar strings, so their format is whatever the
            // caller supplies.
            Parameter.Add("StartDate", StartDate, SqlDbType.VarChar);
            Parameter.Add("EndDate", EndDate, SqlDbType.VarChar);
            Parameter.Add("CheckStartDate", CheckStartDate, SqlDbType.VarChar);
            Parameter.Add("CheckEndDate", CheckEndDate, SqlDbType.VarChar);
            Parameter.Add("DepName", DepName, SqlDbType.VarChar);

            return DAccess.DataTable(Parameter);
        }
        #endregion

        #region   待办工作-分页显示待办员工借款
        /// <summary>
        /// 待办工作-分页显示待办员工借款
        /// </summary>
        public DataTable OAPublicWork_BorrowerMoney_WaitWorkInfoCutPage(out int pageCount, out int Counts,
         string SQLEx, int PageNo, int PageSize)
        {
            // Pending loan list reads the same filter view as the done loan list, not a
            // WaitWorkInfo view; the two differ in helper and in the fixed InfoId sort.
            DataTable DT = null;
            string Procedure = "view_OAPublicWork_BorrowerMoney_Filter";
            string Fields = "*";
            string OrderField = "InfoId";
            int OrderType = 1;
            string Condition = "";
            string Distinct = "InfoId";
            int FreeType = 0;
            // Same condition rule: a leading space followed by SQLEx verbatim.
            Condition = " ";
            Condition += SQLEx;
            // GetProcCutPagesPage with the out counts passed Counts first.
            DT = GetProcCutPagesPage(out Counts, out pageCount, Procedure, Fields, PageSize, PageNo, OrderField, OrderType, Condition, Distinct, FreeType);
            return DT;
        }
        #endregion

        #region  请假申请-增加
        /// <summary>
        /// 请假申请-增加
        /// </summary>
        /// <param name="Item"></param>
        public void OAPublicWork_AskForLeave_Insert(ref DBComTables.OAPublicWork.TbOAPublicWorkAskForLeave Item)
        {
            // Leave-request insert; the RDA wrapper maps the caller's leave object into insert
            // parameters.
            RDAOAPublicWorkAskForLeave RDAItem = new RDAOAPublicWorkAskForLeave();
            RDAItem.Item = Item;
            DbParamters Parameter = RDAItem.SQLParamters(DbParamtersEnum.Insert);
            DataTable Dt = DAccess.DataTable(Parameter);
            // Reads the IDENTITY column of the first row into the ref parameter's InfoId, so the
            // caller gets the new key; an empty result or a null value throws here.
            Item.InfoId = Convert.ToInt32(Dt.Rows[0]["IDENTITY"].ToString());
            this.Dispose();
        }
        #endregion

        #region  请假申请-更新
        /// <summary>
        /// 请假申请-更新
        /// </summary>
        /// <param name="Item"></param>
        public void OAPublicWork_AskForLeave_Update(ref DBComTables.OAPublicWork.TbOAPublicWorkAskForLeave Item)
        {
            // Wraps the caller's leave object so its mapped fields become update parameters.
            RDAOAPublicWorkAskForLeave RDAItem = new RDAOAPublicWorkAskForLeave();
            RDAItem.Item = Item;
            DbParamters Parameter = RDAItem.SQLParamters(DbParamtersEnum.Update);
            // Runs the update through Excute, since no result table is needed.
            DAccess.Excute(Parameter);
            this.Dispose();
        }
        #endregion

        #region  请假申请-删除
        /// <summary>
        /// 请假申请-删除
        /// </summary>
        /// <param name="InfoId"></param>
        public void OAPublicWork_AskForLeave_Delete(int InfoId)
        {
            // Delete by key only, set on the wrapper's own Item, which must already exist after
            // construction.
            RDAOAPublicWorkAskForLeave RDAItem = new RDAOAPublicWorkAskForLeave();
            RDAItem.Item.InfoId = InfoId;
            DbParamters Parameter = RDAItem.SQLParamters(DbParamtersEnum.Delete);
            // Excute runs the delete and returns no table to this method.
            DAccess.Excute(Parameter);
            this.Dispose();
        }
        #endregion

        #region  请假申请-条件查询
        /// <summary>
        /// 请假申请-条件查询
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable OAPublicWork_AskForLeave_Filter(ref DBComTables.OAPublicWork.TbOAPublicWorkAskForLeave Item)
        {
            // The passed leave object's fields feed the Filter command; nothing is written back to
            // it.
            RDAOAPublicWorkAskForLeave RDAItem = new RDAOAPublicWorkAskForLeave();
            RDAItem.Item = Item;
            DbParamters Parameter = RDAItem.SQLParamters(DbParamtersEnum.Filter);
            DataTable Dt = DAccess.DataTable(Parameter);
            // Dispose follows the fetch, and the fetched table is returned.
            this.Dispose();
            return Dt;
        }
        #endregion


        #region  已办工作-分页显示已办请假申请
        /// <summary>
        /// 已办工作-分页显示已办请假申请
        /// </summary>
        public DataTable OAPublicWork_AskForLeave_CutPage(out int pageCount, out int Counts,
         string SQLEx, int PageNo, int PageSize, string SortField, int SortAD)
        {
            // Done leave list from the leave filter view, sorted by the caller's column and
            // direction.
            DataTable DT = null;
            string Procedure = "view_OAPublicWork_AskForLeave_Filter";
            string Fields = "*";
            string OrderField = SortField;
            int OrderType = SortAD;
            string Condition = "";
            string Distinct = "InfoId";
            int FreeType = 0;
            // Leading space plus SQLEx, exactly as in the other paged lists.
            Condition = " ";
            Condition += SQLEx;
            // GetProcCutPages, with Counts passed before pageCount.
            DT = GetProcCutPages(out Counts, out pageCount, Procedure, Fields, PageSize, PageNo, OrderField, OrderType, Condition, Distinct, FreeType);
            return DT;
        }
        #endregion

        #region   待办工作-分页显示待办请假申请
        /// <summary>
        /// 待办工作-分页显示待办请假申请
        /// </summary>
        public DataTable OAPublicWork_AskForLeave_WaitWorkInfoCutPage(out int pageCount, out int Counts,
         string SQLEx, int PageNo, int PageSize)
        {
            // Pending leave list reads the same filter view as the done leave list, with a fixed
            // InfoId sort and the GetProcCutPagesPage helper.
            DataTable DT = null;
            string Procedure = "view_OAPublicWork_AskForLeave_Filter";
            string Fields = "*";
            string OrderField = "InfoId";
            int OrderType = 1;
            string Condition = "";
            string Distinct = "InfoId";
            int FreeType = 0;
            // The caller's SQLEx alone decides which rows count as pending, since the view is
            // shared with the done list.
            Condition = " ";
            Condition += SQLEx;
            // The out counts are again passed Counts first.
            DT = GetProcCutPagesPage(out Counts, out pageCount, Procedure, Fields, PageSize, PageNo, OrderField, OrderType, Condition, Distinct, FreeType);
            return DT;
        }
        #endregion

        #region  待办工作-分页显示请假申请工作
        /// <summary>
        /// 待办工作-分页显示请假申请工作
        /// </summary>
        public DataTable OAPublicWork_AskForLeave_CutPageFilter(string UserCode, string UserName,
            string WhatThing, string NatureList, string CheckStartDate, string CheckEndDate, string DepName)
        {
            // Pending leave list for one user, filtered by WhatThing and NatureList plus the
            // check-date range and department name.
            DbParamters Parameter = new DbParamters();
            Parameter.CommandText = "Proc_OAPublicWork_GetWaitWorkListAskForLeave";
            Parameter.CommandType = CommandType.StoredProcedure;
            // The seven names listed here and the seven Add calls below follow the same order.
            Parameter.ProcParamters = "@Code,@UserName,@WhatThing,@NatureList,@CheckStartDate,@CheckEndDate,@DepName";
            Parameter.Add("Code", UserCode, SqlDbType.VarChar);
            Parameter.Add("UserName", UserName, SqlDbType.VarChar);
            Parameter.Add("WhatThing", WhatThing, SqlDbType.VarChar);
            // NatureList is sent as a single VarChar string; any splitting of it would happen
            // inside the procedure.
            Parameter.Add("NatureList", NatureList, SqlDbType.VarChar);
            Parameter.Add("CheckStartDate", CheckStartDate, SqlDbType.VarChar);
            Parameter.Add("CheckEndDate", CheckEndDate, SqlDbType.VarChar);
            Parameter.Add("DepName", DepName, SqlDbType.VarChar);

            return DAccess.DataTable(Parameter);
        }
        #endregion

        #region  工作联系函-增加
        /// <summary>
        /// 工作联系函-增加
        /// </summary>
        /// <param name="Item"></param>
        public void OAPublicWork_WorkContact_Insert(ref DBComTables.OAPublicWork.TbOAPublicWorkWorkContact Item)
        {
            // Work-contact insert, using the same wrap, build, run and read-back steps as the
            // other form inserts.
            RDAOAPublicWorkWorkContact RDAItem = new RDAOAPublicWorkWorkContact();
            RDAItem.Item = Item;
            DbParamters Parameter = RDAItem.SQLParamters(DbParamtersEnum.Insert);
            DataTable Dt = DAccess.DataTable(Parameter);
            // The new key comes from the IDENTITY column of the first result row and is stored in
            // the caller's object through the ref parameter.
            Item.InfoId = Convert.ToInt32(Dt.Rows[0]["IDENTITY"].ToString());
            this.Dispose();
        }
        #endregion

        #region  工作联系函-更新
        /// <summary>
        /// 工作联系函-更新
        /// </summary>
        /// <param name="Item"></param>
        public void OAPublicWork_WorkContact_Update(ref DBComTables.OAPublicWork.TbOAPublicWorkWorkContact Item)
        {
            // The caller's work-contact object is wrapped and turned into update parameters.
            RDAOAPublicWorkWorkContact RDAItem = new RDAOAPublicWorkWorkContact();
            RDAItem.Item = Item;
            DbParamters Parameter = RDAItem.SQLParamters(DbParamtersEnum.Update);
            // Excute is used because the update returns nothing that is read.
            DAccess.Excute(Parameter);
            this.Dispose();
        }
        #endregion

        #region  工作联系函-删除
        /// <summary>
        /// 工作联系函-删除
        /// </summary>
        /// <param name="InfoId"></param>
        public void OAPublicWork_WorkContact_Delete(int InfoId)
        {
            // Only InfoId is set, on the wrapper's own Item, before the delete parameters are
            // built.
            RDAOAPublicWorkWorkContact RDAItem = new RDAOAPublicWorkWorkContact();
            RDAItem.Item.InfoId = InfoId;
            DbParamters Parameter = RDAItem.SQLParamters(DbParamtersEnum.Delete);
            // Excute runs the delete; no result is examined.
            DAccess.Excute(Parameter);
            this.Dispose();
        }
        #endregion

        #region  工作联系函-条件查询
        /// <summary>
        /// 工作联系函-条件查询
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable OAPublicWork_WorkContact_Filter(ref DBComTables.OAPublicWork.TbOAPublicWorkWorkContact Item)
        {
            // The passed work-contact object is the filter template for SQLParamters; it is not
            // reassigned despite the ref.
            RDAOAPublicWorkWorkContact RDAItem = new RDAOAPublicWorkWorkContact();
            RDAItem.Item = Item;
            DbParamters Parameter = RDAItem.SQLParamters(DbParamtersEnum.Filter);
            DataTable Dt = DAccess.DataTable(Parameter);
            // The table is fetched before Dispose and returned after it.
            this.Dispose();
            return Dt;
        }
        #endregion


        #region  已办工作-分页显示已办工作联系函
        /// <summary>
        /// 已办工作-分页显示已办工作联系函
        /// </summary>
        public DataTable OAPublicWork_WorkContact_CutPage(out int pageCount, out int Counts,
         string SQLEx, int PageNo, int PageSize, string SortField, int SortAD)
        {
            // Done work-contact list from its filter view, sorted by the caller's column and
            // direction.
            DataTable DT = null;
            string Procedure = "view_OAPublicWork_WorkContact_Filter";
            string Fields = "*";
            string OrderField = SortField;
            int OrderType = SortAD;
            string Condition = "";
            string Distinct = "InfoId";
            int FreeType = 0;
            // Leading space plus SQLEx as given.
            Condition = " ";
            Condition += SQLEx;
            // GetProcCutPages with Counts before pageCount.
            DT = GetProcCutPages(out Counts, out pageCount, Procedure, Fields, PageSize, PageNo, OrderField, OrderType, Condition, Distinct, FreeType);
            return DT;
        }
        #endregion

        #region   待办工作-分页显示待办工作联系函
        /// <summary>
        /// 待办工作-分页显示待办工作联系函
        /// </summary>
        public DataTable OAPublicWork_WorkContact_WaitWorkInfoCutPage(out int pageCount, out int Counts,
         string SQLEx, int PageNo, int PageSize)
        {
            // Pending work-contact list reads its dedicated WaitWorkInfo view, as the conference
            // and vehicle pending lists do.
            DataTable DT = null;
            string Procedure = "view_OAPublicWork_WorkContact_WaitWorkInfo";
            string Fields = "*";
            string OrderField = "InfoId";
            int OrderType = 1;
            string Condition = "";
            string Distinct = "InfoId";
            int FreeType = 0;
            // Same condition rule as the other paged lists.
            Condition = " ";
            Condition += SQLEx;
            // GetProcCutPagesPage, out counts passed Counts first.
            DT = GetProcCutPagesPage(out Counts, out pageCount, Procedure, Fields, PageSize, PageNo, OrderField, OrderType, Condition, Distinct, FreeType);
            return DT;
        }
        #endregion

        #region  待办工作-分页显示工作联系函工作
        /// <summary>
        /// 待办工作-分页显示工作联系函工作
        /// </summary>
        public DataTable OAPublicWork_WorkContact_CutPageFilter(string UserCode, string UserName,
            string Title, string CheckStartDate, string CheckEndDate, string DepName)
        {
            // Pending work-contact list for one user, filtered by Title, check dates and
            // department.
            DbParamters Parameter = new DbParamters();
            Parameter.CommandText = "Proc_OAPublicWork_GetWaitWorkListWorkContact";
            Parameter.CommandType = CommandType.StoredProcedure;
            // The six names here match the Add calls below in the same order.
            Parameter.ProcParamters = "@Code,@UserName,@Title,@CheckStartDate,@CheckEndDate,@DepName";
            Parameter.Add("Code", UserCode, SqlDbType.VarChar);
            Parameter.Add("UserName", UserName, SqlDbType.VarChar);
            // Title, like every other value, is sent as VarChar.
            Parameter.Add("Title", Title, SqlDbType.VarChar);
            Parameter.Add("CheckStartDate", CheckStartDate, SqlDbType.VarChar);
            Parameter.Add("CheckEndDate", CheckEndDate, SqlDbType.VarChar);
            Parameter.Add("DepName", DepName, SqlDbType.VarChar);

            return DAccess.DataTable(Parameter);
        }
        #endregion
        #region  车辆申请-增加
        /// <summary>
        /// 车辆申请-增加
        /// </summary>
        /// <param name="Item"></param>
        public void OAPublicWork_SendCar_Insert(ref DBComTables.OAPublicWork.TbOAPublicWorkSendCar Item)
        {
            // Vehicle-request insert, following the shared pattern of the form inserts.
            RDAOAPublicWorkSendCar RDAItem = new RDAOAPublicWorkSendCar();
            RDAItem.Item = Item;
            DbParamters Parameter = RDAItem.SQLParamters(DbParamtersEnum.Insert);
            DataTable Dt = DAccess.DataTable(Parameter);
            // Copies the first row's IDENTITY value into the caller's object; no rows or a null
            // value makes this throw before Dispose.
            Item.InfoId = Convert.ToInt32(Dt.Rows[0]["IDENTITY"].ToString());
            this.Dispose();
        }
        #endregion

        #region  车辆申请-更新
        /// <summary>
        /// 车辆申请-更新
        /// </summary>
        /// <param name="Item"></param>
        public void OAPublicWork_SendCar_Update(ref DBComTables.OAPublicWork.TbOAPublicWorkSendCar Item)
        {
            // The caller's vehicle object is wrapped and mapped into update parameters.
            RDAOAPublicWorkSendCar RDAItem = new RDAOAPublicWorkSendCar();
            RDAItem.Item = Item;
            DbParamters Parameter = RDAItem.SQLParamters(DbParamtersEnum.Update);
            // Update through Excute, with no result table.
            DAccess.Excute(Parameter);
            this.Dispose();
        }
        #endregion

        #region  车辆申请-删除
        /// <summary>
        /// 车辆申请-删除
        /// </summary>
        /// <param name="InfoId"></param>
        public void OAPublicWork_SendCar_Delete(int InfoId)
        {
            // Delete by key, set on the wrapper's own Item, which must be non-null after
            // construction.
            RDAOAPublicWorkSendCar RDAItem = new RDAOAPublicWorkSendCar();
            RDAItem.Item.InfoId = InfoId;
            DbParamters Parameter = RDAItem.SQLParamters(DbParamtersEnum.Delete);
            // Excute runs the delete and nothing is read back.
            DAccess.Excute(Parameter);
            this.Dispose();
        }
        #endregion

        #region  车辆申请-条件查询
        /// <summary>
        /// 车辆申请-条件查询
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable OAPublicWork_SendCar_Filter(ref DBComTables.OAPublicWork.TbOAPublicWorkSendCar Item)
        {
            // The passed vehicle object's fields feed the Filter command; it is not reassigned.
            RDAOAPublicWorkSendCar RDAItem = new RDAOAPublicWorkSendCar();
            RDAItem.Item = Item;
            DbParamters Parameter = RDAItem.SQLParamters(DbParamtersEnum.Filter);
            DataTable Dt = DAccess.DataTable(Parameter);
            // Dispose runs after the fetch; the table is returned afterwards.
            this.Dispose();
            return Dt;
        }
        #endregion

        #region  已办工作-分页显示已办车辆申请
        /// <summary>
        /// 已办工作-分页显示已办车辆申请
        /// </summary>
        public DataTable OAPublicWork_SendCar_CutPage(out int pageCount, out int Counts,
         string SQLEx, int PageNo, int PageSize, string SortField, int SortAD)
        {
            // Done vehicle list from its filter view, sorted by the caller's column and direction.
            DataTable DT = null;
            string Procedure = "view_OAPublicWork_SendCar_Filter";
            string Fields = "*";
            string OrderField = SortField;
            int OrderType = SortAD;
            string Condition = "";
            string Distinct = "InfoId";
            int FreeType = 0;
            // Leading space plus SQLEx verbatim.
            Condition = " ";
            Condition += SQLEx;
            // GetProcCutPages with Counts passed before pageCount.
            DT = GetProcCutPages(out Counts, out pageCount, Procedure, Fields, PageSize, PageNo, OrderField, OrderType, Condition, Distinct, FreeType);
            return DT;
        }
        #endregion

        #region   待办工作-分页显示待办车辆申请
        /// <summary>
        /// 待办工作-分页显示待办车辆申请
        /// </summary>
        public DataTable OAPublicWork_SendCar_WaitWorkInfoCutPage(out int pageCount, out int Counts,
         string SQLEx, int PageNo, int PageSize)
        {
            // Pending vehicle list reads the dedicated WaitWorkInfo view with a fixed InfoId sort,
            // order type 1.
            DataTable DT = null;
            string Procedure = "view_OAPublicWork_SendCar_WaitWorkInfo";
            string Fields = "*";
            string OrderField = "InfoId";
            int OrderType = 1;
            string Condition = "";
            string Distinct = "InfoId";
            int FreeType = 0;
            Condition = " ";
            Condition += SQLEx;
            // GetProcCutPagesPage, out counts passed Counts first.
            DT = GetProcCutPagesPage(out Counts, out pageCount, Procedure, Fields, PageSize, PageNo, OrderField, OrderType, Condition, Distinct, FreeType);
            return DT;
        }
        #endregion

        #region  待办工作-分页显示车辆申请工作
        /// <summary>
        /// 待办工作-分页显示车辆申请工作
        /// </summary>
        public DataTable OAPublicWork_SendCar_CutPageFilter(string UserCode, string UserName,
            string UseMark, string CheckStartDate, string CheckEndDate, string DepName)
        {
            // Pending vehicle list for one user, filtered by UseMark, check dates and department.
            DbParamters Parameter = new DbParamters();
            Parameter.CommandText = "Proc_OAPublicWork_GetWaitWorkListSendCar";
            Parameter.CommandType = CommandType.StoredProcedure;
            // The six names here match the Add calls below in the same order.
            Parameter.ProcParamters = "@Code,@UserName,@UseMark,@CheckStartDate,@CheckEndDate,@DepName";
            Parameter.Add("Code", UserCode, SqlDbType.VarChar);
            Parameter.Add("UserName", UserName, SqlDbType.VarChar);
            Parameter.Add("UseMark", UseMark, SqlDbType.VarChar);
            Parameter.Add("CheckStartDate", CheckStartDate, SqlDbType.VarChar);
            Parameter.Add("CheckEndDate", CheckEndDate, SqlDbType.VarChar);
            Parameter.Add("DepName", DepName, SqlDbType.VarChar);

            return DAccess.DataTable(Parameter);
        }
        #endregion

        #region  合同申请-增加
        /// <summary>
        /// 合同申请-增加
        /// </summary>
        /// <param name="Item"></param>
        public void OAPublicWork_ContractInfo_Insert(ref DBComTables.OAPublicWork.TbOAPublicWorkContractInfo Item)
        {
            // Contract insert, following the same steps as the other form inserts.
            RDAOAPublicWorkContractInfo RDAItem = new RDAOAPublicWorkContractInfo();
            RDAItem.Item = Item;
            DbParamters Parameter = RDAItem.SQLParamters(DbParamtersEnum.Insert);
            DataTable Dt = DAccess.DataTable(Parameter);
            // The IDENTITY column of the first result row becomes the caller's InfoId; an empty
            // result or a null value throws here.
            Item.InfoId = Convert.ToInt32(Dt.Rows[0]["IDENTITY"].ToString());
            this.Dispose();
        }
        #endregion

        #region  合同申请-更新
        /// <summary>
        /// 合同申请-更新
        /// </summary>
        /// <param name="Item"></param>
        public void OAPublicWork_ContractInfo_Update(ref DBComTables.OAPublicWork.TbOAPublicWorkContractInfo Item)
        {
            // The caller's contract object is wrapped and mapped into update parameters.
            RDAOAPublicWorkContractInfo RDAItem = new RDAOAPublicWorkContractInfo();
            RDAItem.Item = Item;
            DbParamters Parameter = RDAItem.SQLParamters(DbParamtersEnum.Update);
            // Update through Excute; no table is returned to this method.
            DAccess.Excute(Parameter);
            this.Dispose();
        }
        #endregion

        #region  合同申请-删除
        /// <summary>
        /// 合同申请-删除
        /// </summary>
        /// <param name="InfoId"></param>
        public void OAPublicWork_ContractInfo_Delete(int InfoId)
        {
            // Only the key is set, on the wrapper's own Item, before the delete is built.
            RDAOAPublicWorkContractInfo RDAItem = new RDAOAPublicWorkContractInfo();
            RDAItem.Item.InfoId = InfoId;
            DbParamters Parameter = RDAItem.SQLParamters(DbParamtersEnum.Delete);
            // Excute runs the delete with no result read.
            DAccess.Excute(Parameter);
            this.Dispose();
        }
        #endregion

        #region  合同申请-条件查询
        /// <summary>
        /// 合同申请-条件查询
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable OAPublicWork_ContractInfo_Filter(ref DBComTables.OAPublicWork.TbOAPublicWorkContractInfo Item)
        {
            // The passed contract object is the filter template for SQLParamters and is left
            // unchanged.
            RDAOAPublicWorkContractInfo RDAItem = new RDAOAPublicWorkContractInfo();
            RDAItem.Item = Item;
            DbParamters Parameter = RDAItem.SQLParamters(DbParamtersEnum.Filter);
            DataTable Dt = DAccess.DataTable(Parameter);
            // Dispose follows the fetch, and the fetched table is returned.
            this.Dispose();
            return Dt;
        }
        #endregion

        #region  已办工作-分页显示已办合同申请
        /// <summary>
        /// 已办工作-分页显示已办合同申请
        /// </summary>
        public DataTable OAPublicWork_ContractInfo_CutPage(out int pageCount, out int Counts,
         string SQLEx, int PageNo, int PageSize, string SortField, int SortAD)
        {
            // Done contract list from the contract filter view, sorted by the caller's column and
            // direction.
            DataTable DT = null;
            string Procedure = "view_OAPublicWork_ContractInfo_Filter";
            string Fields = "*";
            string OrderField = SortField;
            int OrderType = SortAD;
            string Condition = "";
            string Distinct = "InfoId";
            int FreeType = 0;
            // Leading space plus SQLEx as given.
            Condition = " ";
            Condition += SQLEx;
            // GetProcCutPages with Counts passed before pageCount.
            DT = GetProcCutPages(out Counts, out pageCount, Procedure, Fields, PageSize, PageNo, OrderField, OrderType, Condition, Distinct, FreeType);
            return DT;
        }
        #endregion

        #region   待办工作-分页显示待办合同申请
        /// <summary>
        /// 待办工作-分页显示待办合同申请
        /// </summary>
        public DataTable OAPublicWork_ContractInfo_WaitWorkInfoCutPage(out int pageCount, out int Counts,
         string SQLEx, int PageNo, int PageSize)
        {
            // Pending contract list shares the filter view with the done contract list, so SQLEx
            // alone separates pending rows from done ones.
            DataTable DT = null;
            string Procedure = "view_OAPublicWork_ContractInfo_Filter";
            string Fields = "*";
            string OrderField = "InfoId";
            int OrderType = 1;
            string Condition = "";
            string Distinct = "InfoId";
            int FreeType = 0;
            Condition = " ";
            Condition += SQLEx;
            // GetProcCutPagesPage with the fixed InfoId sort; out counts passed Counts first.
            DT = GetProcCutPagesPage(out Counts, out pageCount, Procedure, Fields, PageSize, PageNo, OrderField, OrderType, Condition, Distinct, FreeType);
            return DT;
        }
        #endregion

        #region  待办工作-分页显示合同申请工作
        /// <summary>
        /// 待办工作-分页显示合同申请工作
        /// </summary>
        public DataTable OAPublicWork_ContractInfo_WaitWorkInfo_CutPageFilter(string UserCode, string UserName,
            string ContractName, string StartDate, string EndDate, string CheckStartDate, string CheckEndDate, string DepName)
        {
            // Pending contract list for one user; unlike the other pending procedures, it is not
            // named after the form's RDA class, and it takes both a StartDate and EndDate pair and
            // the check-date pair.
            DbParamters Parameter = new DbParamters();
            Parameter.CommandText = "Proc_OAPublicWork_GetWaitWorkListContract";
            Parameter.CommandType = CommandType.StoredProcedure;
            // The eight names here and the Add calls below follow the same order.
            Parameter.ProcParamters = "@Code,@UserName,@ContractName,@StartDate,@EndDate,@CheckStartDate,@CheckEndDate,@DepName";
            Parameter.Add("Code", UserCode, SqlDbType.VarChar);
            Parameter.Add("UserName", UserName, SqlDbType.VarChar);
            Parameter.Add("ContractName", ContractName, SqlDbType.VarChar);
            Parameter.Add("StartDate", StartDate, SqlDbType.VarChar);
            Parameter.Add("EndDate", EndDate, SqlDbType.VarChar);
            Parameter.Add("CheckStartDate", CheckStartDate, SqlDbType.VarChar);
            Parameter.Add("CheckEndDate", CheckEndDate, SqlDbType.VarChar);
            Parameter.Add("DepName", DepName, SqlDbType.VarChar);
            // The procedure's table is returned directly, with no Dispose call.
            return DAccess.DataTable(Parameter);
        }
        #endregion

        #region  费用报销申请-增加
        /// <summary>
        /// 费用报销申请-增加
        /// </summary>
        /// <param name="Item"></param>
        public void OAPublicWork_Reimbursement_Insert(ref DBComTables.OAPublicWork.TbOAPublicWorkReimbursement Item)
        {
            // Expense-reimbursement insert, using the shared wrap, build, run and read-back steps.
            RDAOAPublicWorkReimbursement RDAItem = new RDAOAPublicWorkReimbursement();
            RDAItem.Item = Item;
            DbParamters Parameter = RDAItem.SQLParamters(DbParamtersEnum.Insert);
            DataTable Dt = DAccess.DataTable(Parameter);
            // The new key comes from the first row's IDENTITY column and is written into the
            // caller's object through the ref parameter; no rows or a null value throws here.
            Item.InfoId = Convert.ToInt32(Dt.Rows[0]["IDENTITY"].ToString());
            this.Dispose();
        }
        #endregion

        #region  费用报销申请-更新
        /// <summary>
        /// 费用报销申请-更新
        /// </summary>
        /// <param name="Item"></param>
        public void OAPublicWork_Reimbursement_Update(ref DBComTables.OAPublicWork.TbOAPublicWorkReimbursement Item)
        {
            // The caller's reimbursement object is wrapped and mapped into update parameters.
            RDAOAPublicWorkReimbursement RDAItem = new RDAOAPublicWorkReimbursement();
            RDAItem.Item = Item;
            DbParamters Parameter = RDAItem.SQLParamters(DbParamtersEnum.Update);
            // Update through Excute, with no result table.
            DAccess.Excute(Parameter);
            this.Dispose();
        }
        #endregion

        #region  费用报销申请-删除
        /// <summary>
        /// 费用报销申请-删除
        /// </summary>
        /// <param name="InfoId"></param>
        public void OAPublicWork_Reimbursement_Delete(int InfoId)
        {
            // Delete by key alone, set on the wrapper's own Item, which must exist after
            // construction.
            RDAOAPublicWorkReimbursement RDAItem = new RDAOAPublicWorkReimbursement();
            RDAItem.Item.InfoId = InfoId;
            DbParamters Parameter = RDAItem.SQLParamters(DbParamtersEnum.Delete);
            // Excute runs the delete; Dispose then follows, as in the other form methods.
            DAccess.Excute(Parameter);
            this.Dispose();
        }
        #endregion
    }
}
