/*
 * Provides the business-layer data calls for the OA public-work records: notice users, ideas, file
 * attachments, buy-plan checks and their details, fixed-asset loss records and their details,
 * material buy plans, document approvals and work reports, plus a draft-backup procedure. Most
 * entity methods follow one chain. They create the matching RuleDataAchieve helper, hand it the
 * caller's item or just a key, and ask it for a DbParamters object for Insert, Update, Delete or
 * Filter. They then run that object through DAccess and call Dispose. Paging methods pass a fixed
 * view, key column and sort into GetProcCutPages or GetProcCutPagesPage. Search methods build
 * stored-procedure parameter lists by hand. Neither the paging nor the search methods call
 * Dispose.
 */
using System;
using System.Data;

using DBComTables.OAPublicWork;
using KernelDev.DataAccess;

namespace BusinessRule
{
    public partial class TWOAWorkFlow
    {
        #region OA系统公共工作模块

        /// <summary>
        /// 会签用户表
        /// </summary>
        /// <param name="Item"></param>
        public void OAPublicWork_WorkRecordNoticeUser_Insert(ref TbOAPublicWorkWorkRecordNoticeUser Item)
        {
            // Inserts a notice-user row. The item goes to the helper as given, and the helper's
            // SQLParamters turns it into the Insert command, so the helper decides which fields
            // are written. Excute returns no rows, so unlike the buy-plan, asset, approval and
            // report inserts further down, no new key is read back into Item.
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkWorkRecordNoticeUser Data = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkWorkRecordNoticeUser();
            Data.Item = Item;

            DbParamters sqlParam = Data.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);

            DAccess.Excute(sqlParam);
            // Dispose runs as the last step of every helper-based method in this class. If Excute
            // throws, the exception leaves the method first and this line is not reached.
            this.Dispose();
        }

        /// <summary>
        /// 修改会签用户表。
        /// </summary>
        /// <param name="Item"></param>
        public void OAPublicWork_WorkRecordNoticeUser_Update(ref TbOAPublicWorkWorkRecordNoticeUser Item)
        {
            // Same chain as the insert but with DbParamtersEnum.Update. Both the row that is
            // matched and the columns that are set come from the command the helper builds out of
            // Item.
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkWorkRecordNoticeUser Data = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkWorkRecordNoticeUser();
            Data.Item = Item;

            DbParamters sqlParam = Data.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);

            DAccess.Excute(sqlParam);
            this.Dispose();
        }

        /// <summary>
        /// 删除会签用户表。
        /// </summary>
        /// <param name="UserCode"></param>
        public void OAPublicWork_WorkRecordNoticeUser_Delete(string UserCode)
        {
            // Here only a key is supplied, not a whole item. The helper's own Item receives the
            // user code, and the Delete command is built from that one field.
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkWorkRecordNoticeUser Data = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkWorkRecordNoticeUser();
            // A null UserCode throws NullReferenceException at the ToString call, before any
            // command is built or run.
            Data.Item.MyUserCode = UserCode.ToString();
            DbParamters sqlParam = Data.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(sqlParam);
            this.Dispose();
        }

        /// <summary>
        /// 查询会签用户表。
        /// </summary>
        /// <param name="Item"></param>
        public DataTable OAPublicWork_WorkRecordNoticeUser_Filter(ref TbOAPublicWorkWorkRecordNoticeUser Item)
        {
            // Item serves as the search template. The helper builds the Filter command from it,
            // and DAccess.DataTable returns the matching rows. The result is held in DT so that
            // Dispose can run before the table is handed back.
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkWorkRecordNoticeUser Data = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkWorkRecordNoticeUser();
            Data.Item = Item;

            DbParamters sqlParam = Data.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);

            DataTable DT = DAccess.DataTable(sqlParam);

            this.Dispose();
            return DT;
        }

        #endregion

        #region 添加人工意见

        /// <summary>
        /// 添加人工意见
        /// </summary>
        /// <param name="Item"></param>
        public void OAPublicWork_WorkRecordIdea_Insert(ref TbOAPublicWorkWorkRecordIdea Item)
        {
            // Inserts a manual idea row through the idea helper. The flow is the same as the
            // notice-user insert, and no generated key is read back into Item.
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkWorkRecordIdea Data = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkWorkRecordIdea();
            Data.Item = Item;

            DbParamters sqlParam = Data.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);

            DAccess.Excute(sqlParam);
            this.Dispose();
        }
        /// <summary>
        /// 修改人工意见。
        /// </summary>
        /// <param name="Item"></param>
        public void OAPublicWork_WorkRecordIdea_Update(ref TbOAPublicWorkWorkRecordIdea Item)
        {
            // Updates an idea row. The helper's Update command is built entirely from the caller's
            // item and run with Excute, so nothing comes back.
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkWorkRecordIdea Data = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkWorkRecordIdea();
            Data.Item = Item;

            DbParamters sqlParam = Data.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);

            DAccess.Excute(sqlParam);
            this.Dispose();
        }
        /// <summary>
        /// 删除人工意见。
        /// </summary>
        /// <param name="InfoId"></param>
        public void OAPublicWork_WorkRecordIdea_Delete(int InfoId)
        {
            // Deletes an idea by key. Only InfoId is set on the helper's own item, and the Delete
            // command is built from that value.
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkWorkRecordIdea Data = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkWorkRecordIdea();
            Data.Item.InfoId = InfoId;
            DbParamters sqlParam = Data.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(sqlParam);
            this.Dispose();
        }
        /// <summary>
        /// 查询人工意见。
        /// </summary>
        /// <param name="Item"></param>
        public DataTable OAPublicWork_WorkRecordIdea_Filter(ref TbOAPublicWorkWorkRecordIdea Item)
        {
            // Queries ideas using the caller's item as the filter template. The rows come back in
            // a DataTable, and Dispose runs before the return.
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkWorkRecordIdea Data = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkWorkRecordIdea();
            Data.Item = Item;

            DbParamters sqlParam = Data.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);

            DataTable DT = DAccess.DataTable(sqlParam);

            this.Dispose();
            return DT;
        }
        #endregion

        #region 附件插入
        /// <summary>
        /// 添加附件信息
        /// </summary>
        /// <param name="Item"></param>
        public void OAPublicWork_FilesAdjunct_Insert(ref TbOAPublicWorkFilesAdjunct Item)
        {
            // Inserts an attachment row. The helper builds the Insert command from the item, and
            // Excute runs it without reading back a key.
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkFilesAdjunct Data = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkFilesAdjunct();
            Data.Item = Item;
            DbParamters sqlParam = Data.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(sqlParam);
            this.Dispose();
        }
        /// <summary>
        /// 修改附件信息
        /// </summary>
        /// <param name="Item"></param>
        public void OAPublicWork_FilesAdjunct_Update(ref TbOAPublicWorkFilesAdjunct Item)
        {
            // Updates an attachment row from the caller's item through the helper's Update
            // command.
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkFilesAdjunct Data = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkFilesAdjunct();
            Data.Item = Item;

            DbParamters sqlParam = Data.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);

            DAccess.Excute(sqlParam);
            this.Dispose();
        }
        /// <summary>
        /// 删除附件信息。
        /// </summary>
        /// <param name="InfoId"></param>
        public DataTable OAPublicWork_FilesAdjunct_Delete(int InfoId)
        {
            // This delete sets only InfoId on the helper's item. Unlike the other deletes, it runs
            // the command through DAccess.DataTable and returns the resulting table, so any rows
            // the Delete command produces reach the caller.
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkFilesAdjunct Data = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkFilesAdjunct();
            Data.Item.InfoId = InfoId;
            DbParamters sqlParam = Data.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DataTable DT = DAccess.DataTable(sqlParam);
            this.Dispose();
            return DT;
        }
        /// <summary>
        /// 查询附件列表。
        /// </summary>
        /// <param name="Item"></param>
        public void OAPublicWork_FilesAdjunct_Filter(ref TbOAPublicWorkFilesAdjunct Item)
        {
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkFilesAdjunct Data = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkFilesAdjunct();
            Data.Item = Item;

            DbParamters sqlParam = Data.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);

            DAccess.Excute(sqlParam);
            this.Dispose();
        }


        /// <summary>
        /// 查询附件列表。
        /// </summary>
        /// <param name="InstanceId"></param>
        public DataTable OAPublicWork_FilesAdjunct_GetFilter(string InstanceId, string DictionaryCode)
        {
            // Skips the helper and calls Proc_WorkFlow_GetFilesAdjunct directly. ProcParamters
            // lists the names with @ in the order DictionaryCode, InstanceId, and the Add calls
            // register the same two names without @ in the same order. string.Format with no
            // placeholders returns its text unchanged.
            DbParamters SqlDbParam = new DbParamters();
            SqlDbParam.CommandText = "Proc_WorkFlow_GetFilesAdjunct";
            SqlDbParam.CommandType = CommandType.StoredProcedure;
            SqlDbParam.ProcParamters = string.Format("@DictionaryCode,@InstanceId");
            // Both values are sent as NVarChar. This differs from the search procedures further
            // down, which send their values as VarChar.
            SqlDbParam.Add("DictionaryCode", DictionaryCode, SqlDbType.NVarChar);
            SqlDbParam.Add("InstanceId", InstanceId, SqlDbType.NVarChar);
            // The procedure's rows are returned directly. No Dispose call follows, unlike in the
            // helper-based methods.
            return DAccess.DataTable(SqlDbParam);
        }
        /// <summary>
        /// 删除附件列表。
        /// </summary>
        /// <param name="InstanceId"></param>
        public DataTable OAPublicWork_FilesAdjunct_DeleteFilter(string InstanceId, string DictionaryCode)
        {
            // Uses the same two NVarChar parameters in the same order as the lookup above, but
            // calls Proc_WorkFlow_DeleteFilter. Whatever table that procedure yields is passed
            // back to the caller.
            DbParamters SqlDbParam = new DbParamters();
            SqlDbParam.CommandText = "Proc_WorkFlow_DeleteFilter";
            SqlDbParam.CommandType = CommandType.StoredProcedure;
            SqlDbParam.ProcParamters = string.Format("@DictionaryCode,@InstanceId");
            SqlDbParam.Add("DictionaryCode", DictionaryCode, SqlDbType.NVarChar);
            SqlDbParam.Add("InstanceId", InstanceId, SqlDbType.NVarChar);
            return DAccess.DataTable(SqlDbParam);
        }
        #endregion

        #region OAPublicWork_BuyPlanCheck
        /// <summary>
        /// 添加PublicWork_BuyPlanCheck
        /// </summary>
        /// <param name="Item"></param>
        public void OAPublicWork_BuyPlanCheck_Insert(ref TbOAPublicWorkBuyPlanCheck Item)
        {
            // Inserts a buy-plan check row. The Insert command runs through DAccess.DataTable
            // rather than Excute because the result row carries the new key in a column named
            // IDENTITY.
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkBuyPlanCheck Data = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkBuyPlanCheck();
            Data.Item = Item;

            DbParamters sqlParam = Data.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);

            DataTable DT = DAccess.DataTable(sqlParam);

            // Takes the IDENTITY value from the first result row, turns it into text and parses
            // it. For example, a key of 42 becomes "42" and then 42 in Item.InfoId. Because Item
            // is passed by ref, the caller's variable sees the key. An empty result throws
            // IndexOutOfRangeException at Rows[0]. A DBNull value turns into an empty string,
            // which Convert.ToInt32 rejects with FormatException.
            Item.InfoId = Convert.ToInt32(DT.Rows[0]["IDENTITY"].ToString());
            this.Dispose();
        }
        /// <summary>
        /// 修改PublicWork_BuyPlanCheck
        /// </summary>
        /// <param name="Item"></param>
        public void OAPublicWork_BuyPlanCheck_Update(ref TbOAPublicWorkBuyPlanCheck Item)
        {
            // Updates a buy-plan check row from the caller's item. Excute runs the command, and
            // nothing is read back.
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkBuyPlanCheck Data = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkBuyPlanCheck();
            Data.Item = Item;

            DbParamters sqlParam = Data.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);

            DAccess.Excute(sqlParam);
            this.Dispose();
        }
        /// <summary>
        /// 根据InfoID删除
        /// </summary>
        /// <param name="InfoId"></param>
        public void OAPublicWork_BuyPlanCheck_Delete(int InfoId)
        {
            // Deletes one buy-plan check. Only InfoId is set on the helper's own item before the
            // Delete command is built.
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkBuyPlanCheck Data = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkBuyPlanCheck();
            Data.Item.InfoId = InfoId;
            DbParamters sqlParam = Data.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(sqlParam);
            this.Dispose();
        }
        /// <summary>
        /// 查询PublicWork_BuyPlanCheck
        /// </summary>
        /// <param name="Item"></param>
        public DataTable OAPublicWork_BuyPlanCheck_Filter(ref TbOAPublicWorkBuyPlanCheck Item)
        {
            // Returns the buy-plan check rows that the helper's Filter command selects for the
            // template item.
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkBuyPlanCheck Data = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkBuyPlanCheck();
            Data.Item = Item;

            DbParamters sqlParam = Data.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);

            DataTable DT = DAccess.DataTable(sqlParam);

            this.Dispose();
            return DT;
        }
        #endregion

        #region OAPublicWork_BuyPlanCheckDetail
        /// <summary>
        /// 添加OAPublicWork_BuyPlanCheckDetail
        /// </summary>
        /// <param name="Item"></param>
        public void OAPublicWork_BuyPlanCheckDetail_Insert(ref TbOAPublicWorkBuyPlanCheckDetail Item)
        {
            // Inserts a buy-plan check detail row. It uses the same identity read-back as the
            // check insert: the first result row's IDENTITY column is parsed into Item.InfoId. An
            // empty result or a non-numeric value throws before Dispose.
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkBuyPlanCheckDetail Data = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkBuyPlanCheckDetail();
            Data.Item = Item;

            DbParamters sqlParam = Data.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);

            DataTable DT = DAccess.DataTable(sqlParam);

            Item.InfoId = Convert.ToInt32(DT.Rows[0]["IDENTITY"].ToString());
            this.Dispose();
        }
        /// <summary>
        /// 修改OAPublicWork_BuyPlanCheckDetail
        /// </summary>
        /// <param name="Item"></param>
        public void OAPublicWork_BuyPlanCheckDetail_Update(ref TbOAPublicWorkBuyPlanCheckDetail Item)
        {
            // Updates a detail row from the caller's item. Excute runs it, and nothing is read
            // back.
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkBuyPlanCheckDetail Data = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkBuyPlanCheckDetail();
            Data.Item = Item;

            DbParamters sqlParam = Data.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);

            DAccess.Excute(sqlParam);
            this.Dispose();
        }
        /// <summary>
        /// 根据InfoID删除
        /// </summary>
        /// <param name="InfoId"></param>
        public void OAPublicWork_BuyPlanCheckDetail_Delete(int InfoId)
        {
            // Deletes a single detail row, chosen by the InfoId set on the helper's item.
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkBuyPlanCheckDetail Data = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkBuyPlanCheckDetail();
            Data.Item.InfoId = InfoId;
            DbParamters sqlParam = Data.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(sqlParam);
            this.Dispose();
        }
        /// <summary>
        /// 查询OAPublicWork_BuyPlanCheckDetail
        /// </summary>
        /// <param name="Item"></param>
        public DataTable OAPublicWork_BuyPlanCheckDetail_Filter(ref TbOAPublicWorkBuyPlanCheckDetail Item)
        {
            // Returns the detail rows that match the template item, using the helper's Filter
            // command.
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkBuyPlanCheckDetail Data = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkBuyPlanCheckDetail();
            Data.Item = Item;

            DbParamters sqlParam = Data.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);

            DataTable DT = DAccess.DataTable(sqlParam);

            this.Dispose();
            return DT;
        }
        #endregion

        #region OAPublicWork_FixedAssetsLossTable
        /// <summary>
        /// 添加OAPublicWork_FixedAssetsLossTable
        /// </summary>
        /// <param name="Item"></param>
        public void OAPublicWork_FixedAssetsLossTable_Insert(ref TbOAPublicWorkFixedAssetsLossTable Item)
        {
            // Inserts a fixed-asset loss record. This entity's key property is spelled InfoID
            // rather than InfoId, both in the identity read-back below and in its Delete method.
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkFixedAssetsLossTable Data = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkFixedAssetsLossTable();
            Data.Item = Item;

            DbParamters sqlParam = Data.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);

            DataTable DT = DAccess.DataTable(sqlParam);

            // The generated key from the IDENTITY column of the first result row is written into
            // Item.InfoID, so the caller holds the new record's key after the call.
            Item.InfoID = Convert.ToInt32(DT.Rows[0]["IDENTITY"].ToString());
            this.Dispose();
        }
        /// <summary>
        /// 修改OAPublicWork_FixedAssetsLossTable
        /// </summary>
        /// <param name="Item"></param>
        public void OAPublicWork_FixedAssetsLossTable_Update(ref TbOAPublicWorkFixedAssetsLossTable Item)
        {
            // Updates a loss record from the caller's item through the helper's Update command.
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkFixedAssetsLossTable Data = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkFixedAssetsLossTable();
            Data.Item = Item;

            DbParamters sqlParam = Data.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);

            DAccess.Excute(sqlParam);
            this.Dispose();
        }
        /// <summary>
        /// 根据InfoID删除
        /// </summary>
        /// <param name="InfoID"></param>
        public void OAPublicWork_FixedAssetsLossTable_Delete(int InfoID)
        {
            // Deletes a loss record by InfoID, which is the only field set on the helper's item.
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkFixedAssetsLossTable Data = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkFixedAssetsLossTable();
            Data.Item.InfoID = InfoID;
            DbParamters sqlParam = Data.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(sqlParam);
            this.Dispose();
        }

        /// <summary>
        /// 查询OAPublicWork_FixedAssetsLossTable
        /// </summary>
        /// <param name="Item"></param>
        public DataTable OAPublicWork_FixedAssetsLossTable_Filter(ref TbOAPublicWorkFixedAssetsLossTable Item)
        {
            // Returns the loss records selected by the helper's Filter command for the template
            // item.
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkFixedAssetsLossTable Data = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkFixedAssetsLossTable();
            Data.Item = Item;

            DbParamters sqlParam = Data.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);

            DataTable DT = DAccess.DataTable(sqlParam);

            this.Dispose();
            return DT;
        }
        /// <summary>
        ///方法描述:搜索存储过程
        /// </summary> 
        /// <param name="SQLEx">查询语句尾部条件排序条件描述</param>
        public DataTable OAPublicWork_FixedAssetsLossTable_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize, string SortField, int SortAD)
        {
            // Fetches one page of the fixed-asset loss view. The view name, the column list "*",
            // the key column InfoId and typeFlag 0 are fixed. The sort field, sort direction
            // value, page number and page size come from the caller, and DT is assigned only from
            // the helper's result.
            DataTable DT = null;
            string TableOrView = "View_OAPublicWork_FixedAssetsLossTable_Filter";
            string Fields = "*";
            string SortField1 = SortField;
            int SortAD1 = SortAD;
            string SqlWhere = "";
            string ColumnKey = "InfoId";
            int typeFlag = 0;

            // SqlWhere becomes one space followed by SQLEx exactly as given, so SQLEx travels on
            // as raw query text in the form the paging helper expects. A null SQLEx concatenates
            // as empty and leaves just " ".
            SqlWhere = " ";
            SqlWhere += SQLEx;

            // The helper takes its out values in the order Counts, then pageCount, and takes
            // PageSize before PageNo. Both are the reverse of this method's own parameter order.
            // Swapping these arguments would swap the two totals, or the page number and the page
            // size, without any error.
            DT = GetProcCutPages(out Counts, out pageCount, TableOrView, Fields, PageSize, PageNo, SortField1, SortAD1, SqlWhere, ColumnKey, typeFlag);

            return DT;

        }
        /// <summary>
        ///方法描述:搜索存储过程
        /// </summary> 
        /// <param name="SQLEx">查询语句尾部条件排序条件描述</param>
        public DataTable OAPublicWork_FixedAssetsLossTable_WaitWorkInfoCutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Wait-work listing for loss records. The sort is fixed to InfoId with sort value 1,
            // and the call goes to GetProcCutPagesPage instead of GetProcCutPages. It reads the
            // same filter view as CutPage above, whereas the buy-plan wait-work method reads its
            // own WaitWorkInfo view.
            DataTable DT = null;
            string TableOrView = "View_OAPublicWork_FixedAssetsLossTable_Filter";
            string Fields = "*";
            string SortField1 = "InfoId";
            int SortAD1 = 1;
            string SqlWhere = "";
            string ColumnKey = "InfoId";
            int typeFlag = 0;

            SqlWhere = " ";
            SqlWhere += SQLEx;

            // As in CutPage, Counts comes before pageCount and PageSize before PageNo in this
            // call.
            DT = GetProcCutPagesPage(out Counts, out pageCount, TableOrView, Fields, PageSize, PageNo, SortField1, SortAD1, SqlWhere, ColumnKey, typeFlag);

            return DT;

        }
        /// <summary>
        ///方法描述:搜索
        /// </summary> 
        /// <param name="UserCode"></param>
        public DataTable OAPublicWork_FixedAssetsLossTable_CutPageFilter(string UserCode, string LossUserName, string StartDate, string EndDate)
        {
            // Searches loss records through Proc_OAPublicWork_GetWaitWorkListFixedAssetsLossTable.
            // UserCode is sent as the procedure's @Code parameter. All four values, including the
            // dates, go as VarChar strings, so StartDate and EndDate reach the procedure in
            // whatever text format the caller supplied.
            DbParamters SqlDbParam = new DbParamters();
            SqlDbParam.CommandText = "Proc_OAPublicWork_GetWaitWorkListFixedAssetsLossTable";
            SqlDbParam.CommandType = CommandType.StoredProcedure;
            SqlDbParam.ProcParamters = string.Format("@Code,@LossUserName,@StartDate,@EndDate");
            SqlDbParam.Add("Code", UserCode, SqlDbType.VarChar);
            SqlDbParam.Add("LossUserName", LossUserName, SqlDbType.VarChar);
            SqlDbParam.Add("StartDate", StartDate, SqlDbType.VarChar);
            SqlDbParam.Add("EndDate", EndDate, SqlDbType.VarChar);
            return DAccess.DataTable(SqlDbParam);
        }
        #endregion

        #region OAPublicWork_FixedAssetsLossTableDetail
        /// <summary>
        /// 添加OAPublicWork_FixedAssetsLossTableDetail
        /// </summary>
        /// <param name="Item"></param>
        public void OAPublicWork_FixedAssetsLossTableDetail_Insert(ref TbOAPublicWorkFixedAssetsLossTableDetail Item)
        {
            // Inserts a loss detail row. The first result row's IDENTITY value is parsed into
            // Item.InfoID, using the same spelling as the loss record.
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkFixedAssetsLossTableDetail Data = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkFixedAssetsLossTableDetail();
            Data.Item = Item;

            DbParamters sqlParam = Data.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);

            DataTable DT = DAccess.DataTable(sqlParam);

            Item.InfoID = Convert.ToInt32(DT.Rows[0]["IDENTITY"].ToString());
            this.Dispose();
        }
        /// <summary>
        /// 修改OAPublicWork_FixedAssetsLossTableDetail
        /// </summary>
        /// <param name="Item"></param>
        public void OAPublicWork_FixedAssetsLossTableDetail_Update(ref TbOAPublicWorkFixedAssetsLossTableDetail Item)
        {
            // Updates a loss detail row from the caller's item. Excute runs the command, and
            // nothing is read back.
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkFixedAssetsLossTableDetail Data = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkFixedAssetsLossTableDetail();
            Data.Item = Item;

            DbParamters sqlParam = Data.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);

            DAccess.Excute(sqlParam);
            this.Dispose();
        }
        /// <summary>
        /// 根据InfoID删除
        /// </summary>
        /// <param name="InfoID"></param>
        public void OAPublicWork_FixedAssetsLossTableDetail_Delete(int InfoID)
        {
            // Deletes one loss detail row, chosen by the InfoID set on the helper's item.
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkFixedAssetsLossTableDetail Data = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkFixedAssetsLossTableDetail();
            Data.Item.InfoID = InfoID;
            DbParamters sqlParam = Data.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(sqlParam);
            this.Dispose();
        }
        /// <summary>
        /// 查询OAPublicWork_FixedAssetsLossTableDetail
        /// </summary>
        /// <param name="Item"></param>
        public DataTable OAPublicWork_FixedAssetsLossTableDetail_Filter(ref TbOAPublicWorkFixedAssetsLossTableDetail Item)
        {
            // Returns the loss detail rows that the helper's Filter command selects for the
            // template item.
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkFixedAssetsLossTableDetail Data = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkFixedAssetsLossTableDetail();
            Data.Item = Item;

            DbParamters sqlParam = Data.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);

            DataTable DT = DAccess.DataTable(sqlParam);

            this.Dispose();
            return DT;
        }
        #endregion

        #region OAPublicWork_BuyPlanCheck
        /// <summary>
        /// 分页
        /// </summary>
        /// <param name="SQLEx"></param>
        public DataTable OAPublicWork_BuyPlanCheck_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize, string SortField, int SortAD)
        {
            // Fetches one page of view_OAPublicWork_BuyPlanCheck_Filter. The caller supplies the
            // sort field and sort value, while the key column InfoId, the column list "*" and
            // typeFlag 0 are fixed. SQLEx is appended after a single space, the same way as for
            // loss records.
            DataTable DT = null;
            string TableOrView = "view_OAPublicWork_BuyPlanCheck_Filter";
            string Fields = "*";
            string SortField1 = SortField;
            int SortAD1 = SortAD;
            string SqlWhere = "";
            string ColumnKey = "InfoId";
            int typeFlag = 0;

            SqlWhere = " ";
            SqlWhere += SQLEx;

            // Arguments follow the helper's order: Counts before pageCount, and PageSize before
            // PageNo.
            DT = GetProcCutPages(out Counts, out pageCount, TableOrView, Fields, PageSize, PageNo, SortField1, SortAD1, SqlWhere, ColumnKey, typeFlag);

            return DT;
        }
        /// <summary>
        /// 待办理
        /// </summary>
        /// <param name="SQLEx"></param>
        public DataTable OAPublicWork_BuyPlanCheck_WaitWorkInfoCutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Wait-work page for buy-plan checks. It reads
            // view_OAPublicWork_BuyPlanCheck_WaitWorkInfo rather than the filter view, with a
            // fixed sort on InfoId and sort value 1. The call goes to GetProcCutPagesPage.
            DataTable DT = null;
            string TableOrView = "view_OAPublicWork_BuyPlanCheck_WaitWorkInfo";
            string Fields = "*";
            string SortField1 = "InfoId";
            int SortAD1 = 1;
            string SqlWhere = "";
            string ColumnKey = "InfoId";
            int typeFlag = 0;

            SqlWhere = " ";
            SqlWhere += SQLEx;

            DT = GetProcCutPagesPage(out Counts, out pageCount, TableOrView, Fields, PageSize, PageNo, SortField1, SortAD1, SqlWhere, ColumnKey, typeFlag);

            return DT;
        }
        /// <summary>
        ///方法描述:搜索
        /// </summary> 
        /// <param name="UserCode"></param>
        public DataTable OAPublicWork_BuyPlanCheck_CutPageFilter(string UserCode, string UserName, string Title, string StartDate, string EndDate,string CheckStartDate,string CheckEndDate,string DepName)
        {
            // Searches buy-plan checks with eight VarChar values. They are sent in the order
            // ProcParamters lists them: the user code as @Code, the user name, the title, two date
            // ranges (start/end, then check start/end) and the department name. Any new parameter
            // has to appear in both ProcParamters and an Add call.
            DbParamters SqlDbParam = new DbParamters();
            SqlDbParam.CommandText = "Proc_OAPublicWork_GetWaitWorkListBuyPlanCheck";
            SqlDbParam.CommandType = CommandType.StoredProcedure;
            SqlDbParam.ProcParamters = string.Format("@Code,@UserName,@Title,@StartDate,@EndDate,@CheckStartDate,@CheckEndDate,@DepName");
            SqlDbParam.Add("Code", UserCode, SqlDbType.VarChar);
            SqlDbParam.Add("UserName", UserName, SqlDbType.VarChar);
            SqlDbParam.Add("Title", Title, SqlDbType.VarChar);
            SqlDbParam.Add("StartDate", StartDate, SqlDbType.VarChar);
            SqlDbParam.Add("EndDate", EndDate, SqlDbType.VarChar);
            SqlDbParam.Add("CheckStartDate", CheckStartDate, SqlDbType.VarChar);
            SqlDbParam.Add("CheckEndDate", CheckEndDate, SqlDbType.VarChar);
            SqlDbParam.Add("DepName", DepName, SqlDbType.VarChar);
            return DAccess.DataTable(SqlDbParam);
        }
        #endregion

        #region 办公用品采购计划明细表
        /// <summary>
        /// 添加OAPublicWork_MaterialBuyPlan
        /// </summary>
        /// <param name="Item"></param>
        public void OAPublicWork_MaterialBuyPlan_Insert(ref TbOAPublicWorkMaterialBuyPlan Item)
        {
            // Inserts a material buy-plan row. The key returned in the first result row's IDENTITY
            // column is parsed into Item.InfoId, and the caller sees it through the ref parameter.
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkMaterialBuyPlan Data = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkMaterialBuyPlan();
            Data.Item = Item;

            DbParamters sqlParam = Data.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);

            DataTable DT = DAccess.DataTable(sqlParam);

            Item.InfoId = Convert.ToInt32(DT.Rows[0]["IDENTITY"].ToString());
            this.Dispose();
        }
        /// <summary>
        /// 修改OAPublicWork_MaterialBuyPlan
        /// </summary>
        /// <param name="Item"></param>
        public void OAPublicWork_MaterialBuyPlan_Update(ref TbOAPublicWorkMaterialBuyPlan Item)
        {
            // Updates a material buy-plan row. The helper's Update command is built from the
            // caller's item and run through DAccess.DataTable.
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkMaterialBuyPlan Data = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkMaterialBuyPlan();
            Data.Item = Item;

            DbParamters sqlParam = Data.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);

            DataTable DT = DAccess.DataTable(sqlParam);
            this.Dispose();
        }
        /// <summary>
        /// 根据InfoID删除
        /// </summary>
        /// <param name="InfoId"></param>
        public void OAPublicWork_MaterialBuyPlan_Delete(int InfoId)
        {
            // Deletes a material buy-plan row by InfoId, which is set on the helper's own item
            // before the Delete command is built.
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkMaterialBuyPlan Data = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkMaterialBuyPlan();
            Data.Item.InfoId = InfoId;
            DbParamters sqlParam = Data.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DataTable DT = DAccess.DataTable(sqlParam);
            this.Dispose();
        }
        /// <summary>
        /// 查询OAPublicWork_MaterialBuyPlan
        /// </summary>
        /// <param name="Item"></param>
        public DataTable OAPublicWork_MaterialBuyPlan_Filter(ref TbOAPublicWorkMaterialBuyPlan Item)
        {
            // Returns the material buy-plan rows that the helper's Filter command selects for the
            // template item.
            RuleDataAchieve.OAPublicWork.RDAOAPublicWorkMaterialBuyPlan Data = new RuleDataAchieve.OAPublicWork.RDAOAPublicWorkMaterialBuyPlan();
            Data.Item = Item;

            DbParamters sqlParam = Data.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);

            DataTable DT = DAccess.DataTable(sqlParam);

            this.Dispose();
            return DT;
        }
        /// <summary>
        /// 分页
        /// </summary>
        /// <param name="SQLEx"></param>
        public DataTable OAPublicWork_MaterialBuyPlan_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize, string SortField, int SortAD)
        {
            // Fetches one page of view_OAPublicWork_MaterialBuyPlan_Filter with the caller's sort
            // field and sort value. The key column is InfoId, and SQLEx is appended after a
            // leading space.
            DataTable DT = null;
            string TableOrView = "view_OAPublicWork_MaterialBuyPlan_Filter";
            string Fields = "*";
            string SortField1 = SortField;
            int SortAD1 = SortAD;
            string SqlWhere = "";
            string ColumnKey = "InfoId";
            int typeFlag = 0;

            SqlWhere = " ";
            SqlWhere += SQLEx;

            // As in the other paging methods, Counts and pageCount, and PageSize and PageNo, are
            // passed in the reverse of this method's signature order.
            DT = GetProcCutPages(out Counts, out pageCount, TableOrView, Fields, PageSize, PageNo, SortField1, SortAD1, SqlWhere, ColumnKey, typeFlag);

            return DT;
        }
        /// <summary>
        ///方法描述:搜索
        /// </summary> 
        /// <param name="UserCode"></param>
        public DataTable OAPublicWork_MaterialBuyPlan_CutPageFilter(string UserCode, string UserName,  string Title, string StartDate, string EndDate)
        {
            // Searches material buy plans through
            // Proc_OAPublicWork_GetWaitWorkListMaterialBuyPlan. It sends five VarChar values: the
            // user code as @Code, the user name, the title and the start and end dates, in the
            // order named in ProcParamters.
            DbParamters SqlDbParam = new DbParamters();
            SqlDbParam.CommandText = "Proc_OAPublicWork_GetWaitWorkListMaterialBuyPlan";
            SqlDbParam.CommandType = CommandType.StoredProcedure;
            SqlDbParam.ProcParamters = string.Format("@Code,@UserName,@Title,@StartDate,@EndDate");
            SqlDbParam.Add("Code", UserCode, SqlDbType.VarChar);
            SqlDbParam.Add("UserName", UserName, SqlDbType.VarChar);
            SqlDbParam.Add("Title", Title, SqlDbType.VarChar);
            SqlDbParam.Add("StartDate", StartDate, SqlDbType.VarChar);
            SqlDbParam.Add("EndDate", EndDate, SqlDbType.VarChar);
            return DAccess.DataTable(SqlDbParam);
        }
        /// <summary>
        /// 待办理
        /// </summary>
        /// <param name="SQLEx"></param>
        public DataTable OAPublicWork_MaterialBuyPlan_WaitWorkInfoCutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Wait-work page for material buy plans. Unlike the buy-plan check version, it reads
            // the same filter view as CutPage above. The sort is fixed to InfoId with value 1, and
            // the call goes to GetProcCutPagesPage.
            DataTable DT = null;
            string TableOrView = "view_OAPublicWork_MaterialBuyPlan_Filter";
            string Fields = "*";
            string SortField1 = "InfoId";
            int SortAD1 = 1;
            string SqlWhere = "";
            string ColumnKey = "InfoId";
            int typeFlag = 0;

            SqlWhere = " ";
            SqlWhere += SQLEx;

            DT = GetProcCutPagesPage(out Counts, out pageCount, TableOrView, Fields, PageSize, PageNo, SortField1, SortAD1, SqlWhere, ColumnKey, typeFlag);

            return DT;
        }
        #endregion
        #region 草稿箱 备份流 更新时
        /// <summary>
        /// 草稿箱 更新备份
        /// </summary>
        /// <param name="FName"></param>
        public DataTable OAPublicWork_BackupFile_InsUpdate(string FName,string OriginallyFilePath,string PresentFilePath)
        {

            // Calls Proc_OAPublicWork_BackupFile_InsUpdate with the file name and the two
            // file-path values, and returns the procedure's table.
            DbParamters SqlDbParam = new DbParamters();
            SqlDbParam.CommandText = "Proc_OAPublicWork_BackupFile_InsUpdate";
            SqlDbParam.CommandType = CommandType.StoredProcedure;
            SqlDbParam.ProcParamters = string.Format("@FName,@OriginallyFilePath,@PresentFilePath");
            // These Add calls pass a number in place of a SqlDbType, using the same value 3999 for
            // all three parameters. The order matches the @FName, @OriginallyFilePath,
            // @PresentFilePath list above.
            SqlDbParam.Add("FName", FName,3999);
            SqlDbParam.Add("OriginallyFilePath", OriginallyFilePath, 3999);
            SqlDbParam.Add("PresentFilePath", PresentFilePath,3999);
            return DAccess.DataTable(SqlDbParam);
        }
        #endregion
        
         #region 公文审批
        /// <summary>
        /// 添加OAPublicWork_DocumentApproval
        /// </summary>
        /// <param name="Item"></param>
        public void OAPublicWork_DocumentApproval_Insert(ref TbOAPublicWorkDocumentApproval Item)
        {
            // Inserts a document approval. The helper class here is named
            // RDAOOAPublicWorkDocumentApproval, with a doubled O. The IDENTITY column of the first
            // result row becomes Item.InfoId.
            RuleDataAchieve.OAPublicWork.RDAOOAPublicWorkDocumentApproval Data = new RuleDataAchieve.OAPublicWork.RDAOOAPublicWorkDocumentApproval();
            Data.Item = Item;

            DbParamters sqlParam = Data.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);

            DataTable DT = DAccess.DataTable(sqlParam);

            Item.InfoId = Convert.ToInt32(DT.Rows[0]["IDENTITY"].ToString());
            this.Dispose();
        }
        /// <summary>
        /// 修改OAPublicWork_DocumentApproval
        /// </summary>
        /// <param name="Item"></param>
        public void OAPublicWork_DocumentApproval_Update(ref TbOAPublicWorkDocumentApproval Item)
        {
            // Updates a document approval from the caller's item. The helper's Update command runs
            // through DAccess.DataTable.
            RuleDataAchieve.OAPublicWork.RDAOOAPublicWorkDocumentApproval Data = new RuleDataAchieve.OAPublicWork.RDAOOAPublicWorkDocumentApproval();
            Data.Item = Item;

            DbParamters sqlParam = Data.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);

            DataTable DT = DAccess.DataTable(sqlParam);
            this.Dispose();
        }
        /// <summary>
        /// 根据InfoID删除
        /// </summary>
        /// <param name="InfoId"></param>
        public void OAPublicWork_DocumentApproval_Delete(int InfoId)
        {
            // Deletes a document approval by the InfoId set on the helper's item.
            RuleDataAchieve.OAPublicWork.RDAOOAPublicWorkDocumentApproval Data = new RuleDataAchieve.OAPublicWork.RDAOOAPublicWorkDocumentApproval();
            Data.Item.InfoId = InfoId;
            DbParamters sqlParam = Data.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DataTable DT = DAccess.DataTable(sqlParam);
            this.Dispose();
        }
        /// <summary>
        /// 查询OAPublicWork_DocumentApproval
        /// </summary>
        /// <param name="Item"></param>
        public DataTable OAPublicWork_DocumentApproval_Filter(ref TbOAPublicWorkDocumentApproval Item)
        {
            // Returns the document approvals that the helper's Filter command selects for the
            // template item. Dispose runs before the return.
            RuleDataAchieve.OAPublicWork.RDAOOAPublicWorkDocumentApproval Data = new RuleDataAchieve.OAPublicWork.RDAOOAPublicWorkDocumentApproval();
            Data.Item = Item;

            DbParamters sqlParam = Data.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);

            DataTable DT = DAccess.DataTable(sqlParam);

            this.Dispose();
            return DT;
        }
        #endregion

        #region 工作报告签批表
        /// <summary>
        /// 添加OAPublicWork_WorkReportTT
        /// </summary>
        /// <param name="Item"></param>
        public void OAPublicWork_WorkReportTT_Insert(ref TbOAPublicWorkWorkReportTT Item)
        {
            // Inserts a work-report row. The helper is RDAOOAPublicWorkWorkReportTT, and the
            // IDENTITY column of the first result row is parsed into Item.InfoId for the caller.
            RuleDataAchieve.OAPublicWork.RDAOOAPublicWorkWorkReportTT Data = new RuleDataAchieve.OAPublicWork.RDAOOAPublicWorkWorkReportTT();
            Data.Item = Item;

            DbParamters sqlParam = Data.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);

            DataTable DT = DAccess.DataTable(sqlParam);

            Item.InfoId = Convert.ToInt32(DT.Rows[0]["IDENTITY"].ToString());
            this.Dispose();
        }
        /// <summary>
        /// 修改OAPublicWork_WorkReportTT
        /// </summary>
        /// <param name="Item"></param>
        public void OAPublicWork_WorkReportTT_Update(ref TbOAPublicWorkWorkReportTT Item)
        {
            // Updates a work-report row from the caller's item. Excute runs the command, and
            // nothing is read back.
            RuleDataAchieve.OAPublicWork.RDAOOAPublicWorkWorkReportTT Data = new RuleDataAchieve.OAPublicWork.RDAOOAPublicWorkWorkReportTT();
            Data.Item = Item;

            DbParamters sqlParam = Data.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);

            DAccess.Excute(sqlParam);
            this.Dispose();
        }
        #endregion
    }
}
