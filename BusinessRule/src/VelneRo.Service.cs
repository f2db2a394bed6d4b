/*
 * Gives the business layer one method per database operation on a group of service tables and
 * views: news items, notices, system notices, downloads, local entries, policies, phone entries,
 * links, flat types, requirements, resumes and house information. Most methods create a
 * RuleDataAchieve rule object (RDA…), hand it the entity or just its key, and ask SQLParamters for
 * a DbParamters command of kind Insert, Update, Delete, Filter or GetMaxNum. Writes run that
 * command through DAccess.Excute and reads through DAccess.DataTable. Paged lists skip the rule
 * objects and pass a fixed table or view name, key column and sort flag to GetProcCutPages.
 * Auditing, top lists and the main-page delete fill DbParamters by hand to call named stored
 * procedures. Every method except the paging methods and the two GetMaxNum helpers calls
 * this.Dispose after its database call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using KernelDev;
using DBComTables;
using DBComTables.Service;
using RuleDataAchieve;
using RuleDataAchieve.Service;
namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 主要服务
        #region 物业服务
        #region 服务动态
        #region 基本操作
        //动态基本操作
        /// <summary>
        /// 动态基本操作--Insert
        /// </summary>
        /// <param name="Item">表物理实体</param>
        public void Service_InfoDynamic_Base_Insert(ref TbServiceInfoDynamic Item)
        {
            // Each record operation below follows this sequence; the SQL and the column mapping
            // come from the rule object, not from this class.
            RDAServiceInfoDynamic RuleItem = new RDAServiceInfoDynamic();
            // Item is never reassigned in this method, so passing it by ref changes nothing for
            // the caller's variable here.
            RuleItem.Item = Item;
            // DbParamtersEnum.Insert chooses which command the rule object builds from the
            // entity's current field values.
            DbParamters dbp = RuleItem.SQLParamters(DbParamtersEnum.Insert);
            // Excute is used for commands that return no rows; an exception from it propagates to
            // the caller and skips the Dispose call below.
            DAccess.Excute(dbp);
            // The instance's own Dispose is invoked at the end of each operation instead of being
            // left to the caller.
            this.Dispose();
        }
        /// <summary>
        /// 动态基本操作--Update
        /// </summary>
        /// <param name="Item">表物理实体</param>
        public void Service_InfoDynamic_Base_Update(ref TbServiceInfoDynamic Item)
        {
            RDAServiceInfoDynamic RuleItem = new RDAServiceInfoDynamic();
            RuleItem.Item = Item;
            // Only the command kind differs from Insert; the rule object builds the update from
            // the entity exactly as the caller filled it.
            DbParamters dbp = RuleItem.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(dbp);
            // Reached only if Excute returns normally.
            this.Dispose();
        }
        /// <summary>
        /// 动态基本操作--Delete
        /// </summary>
        /// <param name="InfoID">动态房屋编号</param>
        public void Service_InfoDynamic_Base_Delete(Int64 InfoID)
        {
            // Delete receives only the key, so no entity comes from the caller.
            RDAServiceInfoDynamic RuleItem = new RDAServiceInfoDynamic();
            // The key is written onto the Item the rule object already holds, which needs the
            // RDAServiceInfoDynamic constructor to have created that Item; a null Item would throw
            // NullReferenceException here.
            RuleItem.Item.InfoID = InfoID;
            // Other fields of the rule object's Item keep whatever values it was created with;
            // only InfoID is set for the Delete command.
            DbParamters dbp = RuleItem.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 动态基本操作--Filter
        /// </summary>
        /// <param name="Item">表物理实体</param>
        /// <returns></returns>
        public DataTable Service_InfoDynamic_Base_Filter(ref TbServiceInfoDynamic Item)
        {
            RDAServiceInfoDynamic RuleItem = new RDAServiceInfoDynamic();
            RuleItem.Item = Item;
            // The Filter kind turns the entity into a query; which of its fields act as conditions
            // is decided by the rule object.
            DbParamters dbp = RuleItem.SQLParamters(DbParamtersEnum.Filter);
            // DataTable runs the query and returns its rows; the table is taken before Dispose so
            // it can still be returned afterwards.
            DataTable dt = DAccess.DataTable(dbp);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// 动态基本操作--CutPage
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">附加条件</param>
        /// <param name="PageNo">当前页数</param>
        /// <param name="PageSize">每页记录数</param>
        /// <returns></returns>
        public DataTable Service_InfoDynamic_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Paging reads straight from this table by name instead of going through the rule
            // object.
            string table = "Tb_Service_InfoDynamic";
            // "*" selects every column of the table.
            string fdnames = "*";
            // identity and key both name InfoID; GetProcCutPages receives them as two separate
            // arguments.
            string identity = "InfoID";
            // sortType 1 is passed by every paging method here except the link list, which passes
            // 0.
            int sortType = 1;
            string sqlex = "";
            string key = "InfoID";
            // page is fixed at 0 and passed through as the last argument.
            int page = 0;
            // The extra condition always follows a single space: SQLEx "and X=1" becomes " and
            // X=1", and a null SQLEx leaves just " ".
            sqlex = " ";
            sqlex += SQLEx;
            // GetProcCutPages takes Counts before pageCount and PageSize before PageNo, the
            // reverse of this method's parameter order, and it assigns both out values.
            dt = GetProcCutPages(out Counts, out pageCount, table, fdnames, PageSize, PageNo, identity, sortType, sqlex, key, page);
            int len = dt.Rows.Count;
            // Unlike the single-record operations, paging does not call Dispose.
            return dt;
        }
        #endregion
        #endregion
        #region 服务公告
        #region 基本操作
        //公告基本操作
        /// <summary>
        /// 公告基本操作--Insert
        /// </summary>
        /// <param name="Item">表物理实体</param>
        public void Service_Affiche_Base_Insert(ref TbServiceAffiche Item)
        {
            // Same rule-object sequence as the news items, bound to the notice entity
            // TbServiceAffiche.
            RDAServiceAffiche RuleItem = new RDAServiceAffiche();
            RuleItem.Item = Item;
            DbParamters dbp = RuleItem.SQLParamters(DbParamtersEnum.Insert);
            // Any failure in Excute reaches the caller and skips Dispose.
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 公告基本操作--Update
        /// </summary>
        /// <param name="Item">表物理实体</param>
        public void Service_Affiche_Base_Update(ref TbServiceAffiche Item)
        {
            RDAServiceAffiche RuleItem = new RDAServiceAffiche();
            RuleItem.Item = Item;
            // Update kind; the rule object builds the statement from the caller's filled entity.
            DbParamters dbp = RuleItem.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 公告基本操作--Delete
        /// </summary>
        /// <param name="InfoID">公告编号</param>
        public void Service_Affiche_Base_Delete(Int64 InfoID)
        {
            RDAServiceAffiche RuleItem = new RDAServiceAffiche();
            // As with every Delete here, only the key is set on the rule object's own Item, so
            // that Item must exist after construction.
            RuleItem.Item.InfoID = InfoID;
            DbParamters dbp = RuleItem.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 公告基本操作--Filter
        /// </summary>
        /// <param name="Item">表物理实体</param>
        /// <returns></returns>
        public DataTable Service_Affiche_Base_Filter(ref TbServiceAffiche Item)
        {
            RDAServiceAffiche RuleItem = new RDAServiceAffiche();
            RuleItem.Item = Item;
            DbParamters dbp = RuleItem.SQLParamters(DbParamtersEnum.Filter);
            // Rows are read before Dispose so the table can be returned.
            DataTable dt = DAccess.DataTable(dbp);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// 公告基本操作--CutPage
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">附加条件</param>
        /// <param name="PageNo">当前页数</param>
        /// <param name="PageSize">每页记录数</param>
        /// <returns></returns>
        public DataTable Service_Affiche_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Notices page over Tb_Service_Affiche with InfoID as identity and key and sort flag
            // 1, the same settings as the news list.
            string table = "Tb_Service_Affiche";
            string fdnames = "*";
            string identity = "InfoID";
            int sortType = 1;
            string sqlex = "";
            string key = "InfoID";
            int page = 0;
            sqlex = " ";
            // The caller's condition is appended after one leading space.
            sqlex += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, table, fdnames, PageSize, PageNo, identity, sortType, sqlex, key, page);
            int len = dt.Rows.Count;
            return dt;
        }
        #endregion
        #endregion
        #region 系统公告
        #region 基本操作
        //系统公告基本操作
        /// <summary>
        /// 系统公告基本操作--Insert
        /// </summary>
        /// <param name="Item">表物理实体</param>
        public void System_Affiche_Base_Insert(ref TbSystemAffiche Item)
        {
            // System notices use RDASystemAffiche with the same Insert, Update, Delete and Filter
            // sequence.
            RDASystemAffiche RuleItem = new RDASystemAffiche();
            RuleItem.Item = Item;
            DbParamters dbp = RuleItem.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 系统公告基本操作--Update
        /// </summary>
        /// <param name="Item">表物理实体</param>
        public void System_Affiche_Base_Update(ref TbSystemAffiche Item)
        {
            RDASystemAffiche RuleItem = new RDASystemAffiche();
            RuleItem.Item = Item;
            // Update kind built from the caller's TbSystemAffiche.
            DbParamters dbp = RuleItem.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 系统公告基本操作--Delete
        /// </summary>
        /// <param name="InfoID">通用公告编号</param>
        public void System_Affiche_Base_Delete(Int64 InfoID)
        {
            RDASystemAffiche RuleItem = new RDASystemAffiche();
            // Deletes by InfoID set on the rule object's own Item.
            RuleItem.Item.InfoID = InfoID;
            DbParamters dbp = RuleItem.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 系统公告基本操作--Filter
        /// </summary>
        /// <param name="Item">表物理实体</param>
        /// <returns></returns>
        public DataTable System_Affiche_Base_Filter(ref TbSystemAffiche Item)
        {
            RDASystemAffiche RuleItem = new RDASystemAffiche();
            RuleItem.Item = Item;
            DbParamters dbp = RuleItem.SQLParamters(DbParamtersEnum.Filter);
            // Query result captured before Dispose.
            DataTable dt = DAccess.DataTable(dbp);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// 系统公告基本操作--CutPage
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">附加条件</param>
        /// <param name="PageNo">当前页数</param>
        /// <param name="PageSize">每页记录数</param>
        /// <returns></returns>
        public DataTable System_Affiche_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // The system notice list pages over the view view_System_Affiche_Filter rather than a
            // base table, so "*" returns the view's columns; identity and key still name InfoID,
            // so the view is expected to expose that column.
            string table = "view_System_Affiche_Filter";
            string fdnames = "*";
            string identity = "InfoID";
            int sortType = 1;
            string sqlex = "";
            string key = "InfoID";
            int page = 0;
            sqlex = " ";
            sqlex += SQLEx;
            // Counts and pageCount come back from GetProcCutPages; this method adds nothing to
            // them.
            dt = GetProcCutPages(out Counts, out pageCount, table, fdnames, PageSize, PageNo, identity, sortType, sqlex, key, page);
            int len = dt.Rows.Count;
            return dt;
        }
        /// <summary>
        /// Calls the stored procedure Proc_System_Affiche_FilterTop directly with the caller's
        /// condition as its single parameter; no rule object is involved.
        /// </summary>
        public System.Data.DataTable System_Affiche_FilterTop(string SQLEx)
        {
            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
            dbp.CommandText = "Proc_System_Affiche_FilterTop";
            // StoredProcedure tells DAccess that CommandText is a procedure name, not SQL text.
            dbp.CommandType = System.Data.CommandType.StoredProcedure;
            // ProcParamters lists the procedure's parameter names as one comma-separated string,
            // in the same order as the parameters added next.
            dbp.ProcParamters = "@SQLEx";
            // SQLEx is added with the number 1000 as its third argument, where the auditing calls
            // pass a SqlDbType; the condition text reaches the procedure as a parameter value, so
            // the procedure decides how it is applied.
            dbp.Add("SQLEx", SQLEx, 1000);
            // The rows are taken before Dispose so they can be returned.
            System.Data.DataTable dttable = DAccess.DataTable(dbp);
            this.Dispose();
            return dttable;
        }
        /// <summary>
        /// Identical to FilterTop except for the procedure name, Proc_System_Affiche_FilterTopInfo.
        /// </summary>
        public System.Data.DataTable System_Affiche_FilterTopInfo(string SQLEx)
        {
            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
            dbp.CommandText = "Proc_System_Affiche_FilterTopInfo";
            dbp.CommandType = System.Data.CommandType.StoredProcedure;
            dbp.ProcParamters = "@SQLEx";
            // Same single SQLEx parameter with the same third argument as FilterTop.
            dbp.Add("SQLEx", SQLEx, 1000);
            System.Data.DataTable dttable = DAccess.DataTable(dbp);
            this.Dispose();
            return dttable;
        }
        #endregion
        #endregion
        /// <summary>
        /// 系统主页删除
        /// </summary>
        public void System_Affiche_DeleteMain()
        {
            // Calls Proc_System_Affiche_DeleteMain with no parameters, so which rows it removes is
            // decided entirely by the procedure.
            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
            dbp.CommandText = "Proc_System_Affiche_DeleteMain";
            // No ProcParamters is set and nothing is added, matching a procedure that takes no
            // arguments.
            dbp.CommandType = System.Data.CommandType.StoredProcedure;
            // Excute is used because no rows are expected back.
            DAccess.Excute(dbp);
            this.Dispose();
        }
        #region 服务下载
        #region 基本操作
        //下载基本操作
        /// <summary>
        /// 下载基本操作--Insert
        /// </summary>
        /// <param name="Item">表物理实体</param>
        public void Service_Download_Base_Insert(ref TbServiceDownload Item)
        {
            // Download records follow the shared rule-object sequence with RDAServiceDownload.
            RDAServiceDownload RuleItem = new RDAServiceDownload();
            RuleItem.Item = Item;
            DbParamters dbp = RuleItem.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 下载基本操作--Update
        /// </summary>
        /// <param name="Item">表物理实体</param>
        public void Service_Download_Base_Update(ref TbServiceDownload Item)
        {
            RDAServiceDownload RuleItem = new RDAServiceDownload();
            RuleItem.Item = Item;
            // Update kind from the caller's TbServiceDownload.
            DbParamters dbp = RuleItem.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 下载基本操作--Delete
        /// </summary>
        /// <param name="InfoID">下载编号</param>
        public void Service_Download_Base_Delete(Int64 InfoID)
        {
            RDAServiceDownload RuleItem = new RDAServiceDownload();
            // Only InfoID is set for the delete; the rule object's Item must already exist.
            RuleItem.Item.InfoID = InfoID;
            DbParamters dbp = RuleItem.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 下载基本操作--Filter
        /// </summary>
        /// <param name="Item">表物理实体</param>
        /// <returns></returns>
        public DataTable Service_Download_Base_Filter(ref TbServiceDownload Item)
        {
            RDAServiceDownload RuleItem = new RDAServiceDownload();
            RuleItem.Item = Item;
            DbParamters dbp = RuleItem.SQLParamters(DbParamtersEnum.Filter);
            // Rows read before Dispose.
            DataTable dt = DAccess.DataTable(dbp);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// 下载基本操作--CutPage
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">附加条件</param>
        /// <param name="PageNo">当前页数</param>
        /// <param name="PageSize">每页记录数</param>
        /// <returns></returns>
        public DataTable Service_Download_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Downloads page over the base table Tb_Service_Download keyed on InfoID with sort
            // flag 1.
            string table = "Tb_Service_Download";
            string fdnames = "*";
            string identity = "InfoID";
            int sortType = 1;
            string sqlex = "";
            string key = "InfoID";
            int page = 0;
            sqlex = " ";
            sqlex += SQLEx;
            // Same argument order into GetProcCutPages as the other lists.
            dt = GetProcCutPages(out Counts, out pageCount, table, fdnames, PageSize, PageNo, identity, sortType, sqlex, key, page);
            int len = dt.Rows.Count;
            return dt;
        }
        #endregion
        #endregion
        #region 服务本地
        #region 基本操作
        //本地基本操作
        /// <summary>
        /// 本地基本操作--Insert
        /// </summary>
        /// <param name="Item">表物理实体</param>
        public void Service_Local_Base_Insert(ref TbServiceLocal Item)
        {
            // Local entries follow the shared rule-object sequence with RDAServiceLocal.
            RDAServiceLocal RuleItem = new RDAServiceLocal();
            RuleItem.Item = Item;
            DbParamters dbp = RuleItem.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 本地基本操作--Update
        /// </summary>
        /// <param name="Item">表物理实体</param>
        public void Service_Local_Base_Update(ref TbServiceLocal Item)
        {
            RDAServiceLocal RuleItem = new RDAServiceLocal();
            RuleItem.Item = Item;
            // Update kind from the caller's TbServiceLocal.
            DbParamters dbp = RuleItem.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 本地基本操作--Delete
        /// </summary>
        /// <param name="InfoID">本地编号</param>
        public void Service_Local_Base_Delete(Int64 InfoID)
        {
            RDAServiceLocal RuleItem = new RDAServiceLocal();
            // Delete by InfoID on the rule object's own Item.
            RuleItem.Item.InfoID = InfoID;
            DbParamters dbp = RuleItem.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 本地基本操作--Filter
        /// </summary>
        /// <param name="Item">表物理实体</param>
        /// <returns></returns>
        public DataTable Service_Local_Base_Filter(ref TbServiceLocal Item)
        {
            RDAServiceLocal RuleItem = new RDAServiceLocal();
            RuleItem.Item = Item;
            DbParamters dbp = RuleItem.SQLParamters(DbParamtersEnum.Filter);
            // Rows read before Dispose.
            DataTable dt = DAccess.DataTable(dbp);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// 本地基本操作--CutPage
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">附加条件</param>
        /// <param name="PageNo">当前页数</param>
        /// <param name="PageSize">每页记录数</param>
        /// <returns></returns>
        public DataTable Service_Local_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Local entries page over the view view_Service_Local_Filter instead of a table, so
            // the columns returned are those the view defines.
            string table = "view_Service_Local_Filter";
            string fdnames = "*";
            string identity = "InfoID";
            int sortType = 1;
            string sqlex = "";
            string key = "InfoID";
            int page = 0;
            sqlex = " ";
            // One leading space, then the caller's condition.
            sqlex += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, table, fdnames, PageSize, PageNo, identity, sortType, sqlex, key, page);
            int len = dt.Rows.Count;
            return dt;
        }
        #endregion
        #endregion
        #region 服务政策
        #region 基本操作
        //政策基本操作
        /// <summary>
        /// 政策基本操作--Insert
        /// </summary>
        /// <param name="Item">表物理实体</param>
        public void Service_Policy_Base_Insert(ref TbServicePolicy Item)
        {
            // Policies follow the shared rule-object sequence with RDAServicePolicy.
            RDAServicePolicy RuleItem = new RDAServicePolicy();
            RuleItem.Item = Item;
            DbParamters dbp = RuleItem.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 政策基本操作--Update
        /// </summary>
        /// <param name="Item">表物理实体</param>
        public void Service_Policy_Base_Update(ref TbServicePolicy Item)
        {
            RDAServicePolicy RuleItem = new RDAServicePolicy();
            RuleItem.Item = Item;
            // Update kind from the caller's TbServicePolicy.
            DbParamters dbp = RuleItem.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 政策基本操作--Delete
        /// </summary>
        /// <param name="InfoID">政策编号</param>
        public void Service_Policy_Base_Delete(Int64 InfoID)
        {
            RDAServicePolicy RuleItem = new RDAServicePolicy();
            // Delete by InfoID on the rule object's own Item.
            RuleItem.Item.InfoID = InfoID;
            DbParamters dbp = RuleItem.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 政策基本操作--Filter
        /// </summary>
        /// <param name="Item">表物理实体</param>
        /// <returns></returns>
        public DataTable Service_Policy_Base_Filter(ref TbServicePolicy Item)
        {
            RDAServicePolicy RuleItem = new RDAServicePolicy();
            RuleItem.Item = Item;
            DbParamters dbp = RuleItem.SQLParamters(DbParamtersEnum.Filter);
            // Rows read before Dispose.
            DataTable dt = DAccess.DataTable(dbp);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// 政策基本操作--CutPage
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">附加条件</param>
        /// <param name="PageNo">当前页数</param>
        /// <param name="PageSize">每页记录数</param>
        /// <returns></returns>
        public DataTable Service_Policy_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Policies page over Tb_Service_Policy keyed on InfoID with sort flag 1.
            string table = "Tb_Service_Policy";
            string fdnames = "*";
            string identity = "InfoID";
            int sortType = 1;
            string sqlex = "";
            string key = "InfoID";
            int page = 0;
            sqlex = " ";
            sqlex += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, table, fdnames, PageSize, PageNo, identity, sortType, sqlex, key, page);
            int len = dt.Rows.Count;
            return dt;
        }
        #endregion
        #endregion
        #region 服务电话
        #region 基本操作
        //电话基本操作
        /// <summary>
        /// 电话基本操作--Insert
        /// </summary>
        /// <param name="Item">表物理实体</param>
        public void Service_Tel_Base_Insert(ref TbServiceTel Item)
        {
            // Phone entries follow the shared rule-object sequence with RDAServiceTel.
            RDAServiceTel RuleItem = new RDAServiceTel();
            RuleItem.Item = Item;
            DbParamters dbp = RuleItem.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 电话基本操作--Update
        /// </summary>
        /// <param name="Item">表物理实体</param>
        public void Service_Tel_Base_Update(ref TbServiceTel Item)
        {
            RDAServiceTel RuleItem = new RDAServiceTel();
            RuleItem.Item = Item;
            // Update kind from the caller's TbServiceTel.
            DbParamters dbp = RuleItem.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 电话基本操作--Delete
        /// </summary>
        /// <param name="InfoID">电话编号</param>
        public void Service_Tel_Base_Delete(Int64 InfoID)
        {
            RDAServiceTel RuleItem = new RDAServiceTel();
            // Delete by InfoID on the rule object's own Item.
            RuleItem.Item.InfoID = InfoID;
            DbParamters dbp = RuleItem.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 电话基本操作--Filter
        /// </summary>
        /// <param name="Item">表物理实体</param>
        /// <returns></returns>
        public DataTable Service_Tel_Base_Filter(ref TbServiceTel Item)
        {
            RDAServiceTel RuleItem = new RDAServiceTel();
            RuleItem.Item = Item;
            DbParamters dbp = RuleItem.SQLParamters(DbParamtersEnum.Filter);
            // Rows read before Dispose.
            DataTable dt = DAccess.DataTable(dbp);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// 电话基本操作--CutPage
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">附加条件</param>
        /// <param name="PageNo">当前页数</param>
        /// <param name="PageSize">每页记录数</param>
        /// <returns></returns>
        public DataTable Service_Tel_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Phone entries page over the view view_Service_Tel_Filter, like the local and system
            // notice lists.
            string table = "view_Service_Tel_Filter";
            string fdnames = "*";
            string identity = "InfoID";
            int sortType = 1;
            string sqlex = "";
            string key = "InfoID";
            int page = 0;
            sqlex = " ";
            sqlex += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, table, fdnames, PageSize, PageNo, identity, sortType, sqlex, key, page);
            int len = dt.Rows.Count;
            return dt;
        }
        #endregion
        #endregion
        #region 服务链接
        #region 基本操作
        //链接基本操作
        /// <summary>
        /// 链接基本操作--Insert
        /// </summary>
        /// <param name="Item">表物理实体</param>
        public void Service_Link_Base_Insert(ref TbServiceLink Item)
        {
            // The key comes from GetMaxNum with an empty condition and is used exactly as
            // returned; whether that is the current maximum or the next free number depends on the
            // GetMaxNum command the rule object builds.
            long MaxID = Service_Link_GetMaxNum("");
            // The caller's entity carries the LinkID that was inserted, because Item is passed by
            // ref and is changed before the rule object gets it.
            Item.LinkID = MaxID;
            // The number lookup and the insert are two separate DAccess calls, made one after the
            // other.
            RDAServiceLink RuleItem = new RDAServiceLink();
            RuleItem.Item = Item;
            DbParamters dbp = RuleItem.SQLParamters(DbParamtersEnum.Insert);
            // If GetMaxNum fell back to 0, the row is inserted with LinkID 0.
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 链接基本操作--Update
        /// </summary>
        /// <param name="Item">表物理实体</param>
        public void Service_Link_Base_Update(ref TbServiceLink Item)
        {
            RDAServiceLink RuleItem = new RDAServiceLink();
            RuleItem.Item = Item;
            // Update kind; the caller's TbServiceLink must already carry its LinkID.
            DbParamters dbp = RuleItem.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 链接基本操作--Delete
        /// </summary>
        /// <param name="LinkID">链接编号</param>
        public void Service_Link_Base_Delete(Int64 LinkID)
        {
            RDAServiceLink RuleItem = new RDAServiceLink();
            // Links are deleted by LinkID, not by InfoID like the other entities.
            RuleItem.Item.LinkID = LinkID;
            DbParamters dbp = RuleItem.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 链接基本操作--Filter
        /// </summary>
        /// <param name="Item">表物理实体</param>
        /// <returns></returns>
        public DataTable Service_Link_Base_Filter(ref TbServiceLink Item)
        {
            RDAServiceLink RuleItem = new RDAServiceLink();
            RuleItem.Item = Item;
            DbParamters dbp = RuleItem.SQLParamters(DbParamtersEnum.Filter);
            // Rows read before Dispose.
            DataTable dt = DAccess.DataTable(dbp);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// 链接基本操作--CutPage
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">附加条件</param>
        /// <param name="PageNo">当前页数</param>
        /// <param name="PageSize">每页记录数</param>
        /// <returns></returns>
        public DataTable Service_Link_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Links page over Tb_Service_Link with LinkID as identity and key.
            string table = "Tb_Service_Link";
            string fdnames = "*";
            string identity = "LinkID";
            // The link list passes sortType 0 where every other list passes 1.
            int sortType = 0;
            string sqlex = "";
            string key = "LinkID";
            int page = 0;
            sqlex = " ";
            sqlex += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, table, fdnames, PageSize, PageNo, identity, sortType, sqlex, key, page);
            int len = dt.Rows.Count;
            return dt;
        }
        /// <summary>
        /// 链接基本操作--GetMaxNum
        /// </summary>
        /// <param name="strSQL">附加条件</param>
        /// <returns></returns>
        private Int64 Service_Link_GetMaxNum(string strSQL)
        {
            // Starts at 0, so an empty or unreadable result yields 0.
            Int64 MaxNum = 0;
            RDAServiceLink RuleItem = new RDAServiceLink();
            // The condition goes into the entity's SQLEx field for the rule object to use; the
            // Insert path passes an empty string.
            RuleItem.Item.SQLEx = strSQL;
            // GetMaxNum kind asks the rule object for its number query instead of a write.
            DbParamters dbp = RuleItem.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(dbp);
            // Only the first cell of the first row is read; zero rows leave 0.
            if (dt.Rows.Count > 0)
            {
                try
                {
                    // The cell is converted through its string form: a value 17 becomes "17" and
                    // then 17, while a DBNull cell becomes "", Convert.ToInt64 throws
                    // FormatException and the empty catch leaves 0.
                    MaxNum = Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch { }
            }
            // Only the table is disposed here, not this instance; the calling insert calls
            // this.Dispose after its own command.
            dt.Dispose();
            return MaxNum;
        }
        #endregion
        #endregion
        #region 服务类型
        #region 基本操作
        //类型基本操作
        /// <summary>
        /// 类型基本操作--Insert
        /// </summary>
        /// <param name="Item">表物理实体</param>
        public void Service_FlatType_Base_Insert(ref TbServiceFlatType Item)
        {
            // Same keying as links, but FlatID is an Int32 and comes from the Int32 helper.
            Int32 MaxID = Service_FlatType_GetMaxNum("");
            // The caller's entity carries the assigned FlatID after the call.
            Item.FlatID = MaxID;
            RDAServiceFlatType RuleItem = new RDAServiceFlatType();
            RuleItem.Item = Item;
            DbParamters dbp = RuleItem.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 类型基本操作--Update
        /// </summary>
        /// <param name="Item">表物理实体</param>
        public void Service_FlatType_Base_Update(ref TbServiceFlatType Item)
        {
            RDAServiceFlatType RuleItem = new RDAServiceFlatType();
            RuleItem.Item = Item;
            // Update kind; the caller's TbServiceFlatType must already carry its FlatID.
            DbParamters dbp = RuleItem.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 类型基本操作--Delete
        /// </summary>
        /// <param name="FlatID">类别编号</param>
        public void Service_FlatType_Base_Delete(Int32 FlatID)
        {
            RDAServiceFlatType RuleItem = new RDAServiceFlatType();
            // Flat types are deleted by their Int32 FlatID.
            RuleItem.Item.FlatID = FlatID;
            DbParamters dbp = RuleItem.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 类型基本操作--Filter
        /// </summary>
        /// <param name="Item">表物理实体</param>
        /// <returns></returns>
        public DataTable Service_FlatType_Base_Filter(ref TbServiceFlatType Item)
        {
            RDAServiceFlatType RuleItem = new RDAServiceFlatType();
            RuleItem.Item = Item;
            DbParamters dbp = RuleItem.SQLParamters(DbParamtersEnum.Filter);
            // Rows read before Dispose.
            DataTable dt = DAccess.DataTable(dbp);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// 类型基本操作--GetMaxNum
        /// </summary>
        /// <param name="strSQL">附加条件</param>
        /// <returns></returns>
        private Int32 Service_FlatType_GetMaxNum(string strSQL)
        {
            // Starts at 0, the value returned when no row comes back or conversion fails.
            Int32 MaxNum = 0;
            RDAServiceFlatType RuleItem = new RDAServiceFlatType();
            // The condition is stored on the entity for the rule object to use; the insert passes
            // an empty string.
            RuleItem.Item.SQLEx = strSQL;
            DbParamters dbp = RuleItem.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(dbp);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    // Int32 conversion through the cell's string: DBNull gives "" and
                    // FormatException, and a number above 2147483647 throws OverflowException; the
                    // catch turns both into 0.
                    MaxNum = Convert.ToInt32(dt.Rows[0][0].ToString());
                }
                catch { }
            }
            // Disposes only the result table, not this instance.
            dt.Dispose();
            return MaxNum;
        }
        #endregion
        #endregion
        #region 服务要求
        #region 基本操作
        //要求基本操作
        /// <summary>
        /// 要求基本操作--Insert
        /// </summary>
        /// <param name="Item">表物理实体</param>
        public void Service_Requirement_Base_Insert(ref TbServiceRequirement Item)
        {
            // Requirements follow the shared rule-object sequence with RDAServiceRequirement.
            RDAServiceRequirement RuleItem = new RDAServiceRequirement();
            RuleItem.Item = Item;
            DbParamters dbp = RuleItem.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 要求基本操作--Update
        /// </summary>
        /// <param name="Item">表物理实体</param>
        public void Service_Requirement_Base_Update(ref TbServiceRequirement Item)
        {
            RDAServiceRequirement RuleItem = new RDAServiceRequirement();
            RuleItem.Item = Item;
            // Update kind from the caller's TbServiceRequirement.
            DbParamters dbp = RuleItem.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 要求基本操作--Delete
        /// </summary>
        /// <param name="InfoID">服务要求编号</param>
        public void Service_Requirement_Base_Delete(Int64 InfoID)
        {
            RDAServiceRequirement RuleItem = new RDAServiceRequirement();
            // Delete by InfoID on the rule object's own Item.
            RuleItem.Item.InfoID = InfoID;
            DbParamters dbp = RuleItem.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 要求基本操作--Filter
        /// </summary>
        /// <param name="Item">表物理实体</param>
        /// <returns></returns>
        public DataTable Service_Requirement_Base_Filter(ref TbServiceRequirement Item)
        {
            RDAServiceRequirement RuleItem = new RDAServiceRequirement();
            RuleItem.Item = Item;
            DbParamters dbp = RuleItem.SQLParamters(DbParamtersEnum.Filter);
            // Rows read before Dispose.
            DataTable dt = DAccess.DataTable(dbp);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// 要求基本操作--CutPage
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">附加条件</param>
        /// <param name="PageNo">当前页数</param>
        /// <param name="PageSize">每页记录数</param>
        /// <returns></returns>
        public DataTable Service_Requirement_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Requirements page over Tb_Service_Requirement keyed on InfoID with sort flag 1.
            string table = "Tb_Service_Requirement";
            string fdnames = "*";
            string identity = "InfoID";
            int sortType = 1;
            string sqlex = "";
            string key = "InfoID";
            int page = 0;
            sqlex = " ";
            sqlex += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, table, fdnames, PageSize, PageNo, identity, sortType, sqlex, key, page);
            int len = dt.Rows.Count;
            return dt;
        }
        /// <summary>
        /// 服务要求审核
        /// </summary>
        /// <param name="InfoID">InfoID</param>
        /// <param name="IsSucc">IsSucc</param>
        public void Service_Requirement_Auditing(Int64 InfoID,string IsSucc)
        {
            // Auditing bypasses the rule objects and calls Proc_Service_Requirement_Auditing with
            // the record key and the IsSucc flag.
            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
            dbp.CommandText = "Proc_Service_Requirement_Auditing";
            dbp.CommandType = System.Data.CommandType.StoredProcedure;
            // Parameter names are listed in the same order as they are added below.
            dbp.ProcParamters = "@InfoID,@IsSucc";
            // BigInt matches the Int64 InfoID.
            dbp.Add("InfoID", InfoID, System.Data.SqlDbType.BigInt);
            // IsSucc is sent as NChar text; which values it accepts is decided by the procedure.
            dbp.Add("IsSucc", IsSucc, System.Data.SqlDbType.NChar);
            // No rows come back, so Excute is used.
            DAccess.Excute(dbp);
            this.Dispose();
        }
        #endregion
        #endregion
        #region 服务简历
        #region 基本操作
        //简历基本操作
        /// <summary>
        /// 简历基本操作--Insert
        /// </summary>
        /// <param name="Item">表物理实体</param>
        public void Service_Resume_Base_Insert(ref TbServiceResume Item)
        {
            // Resumes follow the shared rule-object sequence with RDAServiceResume.
            RDAServiceResume RuleItem = new RDAServiceResume();
            RuleItem.Item = Item;
            DbParamters dbp = RuleItem.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 简历基本操作--Update
        /// </summary>
        /// <param name="Item">表物理实体</param>
        public void Service_Resume_Base_Update(ref TbServiceResume Item)
        {
            RDAServiceResume RuleItem = new RDAServiceResume();
            RuleItem.Item = Item;
            // Update kind from the caller's TbServiceResume.
            DbParamters dbp = RuleItem.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 简历基本操作--Delete
        /// </summary>
        /// <param name="InfoID">服务简历编号</param>
        public void Service_Resume_Base_Delete(Int64 InfoID)
        {
            RDAServiceResume RuleItem = new RDAServiceResume();
            // Delete by InfoID on the rule object's own Item.
            RuleItem.Item.InfoID = InfoID;
            DbParamters dbp = RuleItem.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 简历基本操作--Filter
        /// </summary>
        /// <param name="Item">表物理实体</param>
        /// <returns></returns>
        public DataTable Service_Resume_Base_Filter(ref TbServiceResume Item)
        {
            RDAServiceResume RuleItem = new RDAServiceResume();
            RuleItem.Item = Item;
            DbParamters dbp = RuleItem.SQLParamters(DbParamtersEnum.Filter);
            // Rows read before Dispose.
            DataTable dt = DAccess.DataTable(dbp);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// 简历基本操作--CutPage
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">附加条件</param>
        /// <param name="PageNo">当前页数</param>
        /// <param name="PageSize">每页记录数</param>
        /// <returns></returns>
        public DataTable Service_Resume_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Resumes page over Tb_Service_Resume keyed on InfoID with sort flag 1.
            string table = "Tb_Service_Resume";
            string fdnames = "*";
            string identity = "InfoID";
            int sortType = 1;
            string sqlex = "";
            string key = "InfoID";
            int page = 0;
            sqlex = " ";
            sqlex += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, table, fdnames, PageSize, PageNo, identity, sortType, sqlex, key, page);
            int len = dt.Rows.Count;
            return dt;
        }
        /// <summary>
        /// 服务简历审核
        /// </summary>
        /// <param name="InfoID">InfoID</param>
        /// <param name="IsSucc">IsSucc</param>
        public void Service_Resume_Auditing(Int64 InfoID,string IsSucc)
        {
            // Same auditing call as for requirements, sent to Proc_Service_Resume_Auditing.
            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
            dbp.CommandText = "Proc_Service_Resume_Auditing";
            dbp.CommandType = System.Data.CommandType.StoredProcedure;
            dbp.ProcParamters = "@InfoID,@IsSucc";
            // InfoID goes in as BigInt and IsSucc as NChar, in the order listed in ProcParamters.
            dbp.Add("InfoID", InfoID, System.Data.SqlDbType.BigInt);
            dbp.Add("IsSucc", IsSucc, System.Data.SqlDbType.NChar);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        #endregion
        #endregion
        #region 服务动态
        #region 基本操作
        //动态基本操作
        /// <summary>
        /// 动态基本操作--Insert
        /// </summary>
        /// <param name="Item">表物理实体</param>
        public void Service_HouseInfo_Base_Insert(ref TbServiceHouseInfo Item)
        {
            // House information follows the shared rule-object sequence with RDAServiceHouseInfo
            // and TbServiceHouseInfo.
            RDAServiceHouseInfo RuleItem = new RDAServiceHouseInfo();
            RuleItem.Item = Item;
            DbParamters dbp = RuleItem.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 动态基本操作--Update
        /// </summary>
        /// <param name="Item">表物理实体</param>
        public void Service_HouseInfo_Base_Update(ref TbServiceHouseInfo Item)
        {
            RDAServiceHouseInfo RuleItem = new RDAServiceHouseInfo();
            RuleItem.Item = Item;
            // Update kind from the caller's TbServiceHouseInfo.
            DbParamters dbp = RuleItem.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 动态基本操作--Delete
        /// </summary>
        /// <param name="InfoID">动态编号</param>
        public void Service_HouseInfo_Base_Delete(Int64 InfoID)
        {
            RDAServiceHouseInfo RuleItem = new RDAServiceHouseInfo();
            // Delete by InfoID on the rule object's own Item.
            RuleItem.Item.InfoID = InfoID;
            DbParamters dbp = RuleItem.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 动态基本操作--Filter
        /// </summary>
        /// <param name="Item">表物理实体</param>
        /// <returns></returns>
        public DataTable Service_HouseInfo_Base_Filter(ref TbServiceHouseInfo Item)
        {
            RDAServiceHouseInfo RuleItem = new RDAServiceHouseInfo();
            RuleItem.Item = Item;
            DbParamters dbp = RuleItem.SQLParamters(DbParamtersEnum.Filter);
            // Rows read before Dispose.
            DataTable dt = DAccess.DataTable(dbp);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// 动态基本操作--CutPage
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">附加条件</param>
        /// <param name="PageNo">当前页数</param>
        /// <param name="PageSize">每页记录数</param>
        /// <returns></returns>
        public DataTable Service_HouseInfo_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // House information pages over Tb_Service_HouseInfo keyed on InfoID with sort flag 1.
            string table = "Tb_Service_HouseInfo";
            string fdnames = "*";
            string identity = "InfoID";
            int sortType = 1;
            string sqlex = "";
            string key = "InfoID";
            int page = 0;
            sqlex = " ";
            // One leading space, then the caller's condition, as in every list.
            sqlex += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, table, fdnames, PageSize, PageNo, identity, sortType, sqlex, key, page);
            int len = dt.Rows.Count;
            return dt;
        }
        /// <summary>
        /// 服务动态审核
        /// </summary>
        /// <param name="InfoID">InfoID</param>
        /// <param name="IsSucc">IsSucc</param>
        public void Service_HouseInfo_Auditing(Int64 InfoID,string IsSucc)
        {
            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
            // Same auditing call as for requirements and resumes, sent to
            // Proc_Service_HouseInfo_Auditing.
            dbp.CommandText = "Proc_Service_HouseInfo_Auditing";
            dbp.CommandType = System.Data.CommandType.StoredProcedure;
            dbp.ProcParamters = "@InfoID,@IsSucc";
            dbp.Add("InfoID", InfoID, System.Data.SqlDbType.BigInt);
            // IsSucc is passed through as NChar text without any check.
            dbp.Add("IsSucc", IsSucc, System.Data.SqlDbType.NChar);
            DAccess.Excute(dbp);
            // Dispose runs only if the procedure call returned normally.
            this.Dispose();
        }
        #endregion
        #endregion
        #endregion
        #endregion
    }
}
