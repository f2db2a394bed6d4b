/*
 * Wraps batch purchase and issue records for materials, their detail lines, their summary tables,
 * purchase plans and store statistics, with one database command per method. Record operations
 * create an RDA… object and give it the item or key. They ask it for a DbParamters of the chosen
 * DbParamtersEnum kind and run that through DAccess. The statistics, summary and store methods
 * instead fill a DbParamters by hand for a named stored procedure. Paging methods pass a fixed
 * view or table, sort and key fields and the caller's condition text to GetProcCutPages, or to
 * GetProcCutPagesPage for purchase plans. Only the batch-out insert chains calls: it fetches a
 * number through the batch-out max-number query, stores it on the record, then inserts.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using RuleDataAchieve.HSPR;
using RuleDataAchieve;
using DBComTables.TELTEVIA;
using RuleDataAchieve.Club;
using DBComTables.Club;

namespace BusinessRule
{
    /// <summary>
    /// 物资管理
    /// </summary>
    public partial class TWMaterial
    {
        #region 物资管理_新增大批量__进货登记
        /// <summary>
        /// 物资管理_新增大批量__大批量进货登记_删除
        /// </summary>
        /// <param name="BatchID">大批量进货ID</param>
        public void HSPR_MaterialNewBatchIn_Delete(long BatchID)
        {
            // Only BatchID is set on a fresh item, so the delete command is built from that key
            // alone; every other field keeps the item type's defaults.
            RDAMaterialNewBatchIn pr = new RDAMaterialNewBatchIn();
            pr.Item.BatchID = BatchID;
            DbParamters Dbs = pr.SQLParamters(DbParamtersEnum.Delete);
            // Dispose() below runs only after Excute returns; if Excute throws, the exception
            // leaves the method before Dispose() is reached.
            DAccess.Excute(Dbs);
            Dispose();
        }
        /// <summary>
        /// 物资管理_新增大批量__大批量进货登记_条件查询
        /// </summary>
        public DataTable HSPR_MaterialNewBatchIn_Filter(ref TbMaterialNewBatchIn Item)
        {

            // The caller's item is attached as is, so whatever fields the caller filled in are
            // what SQLParamters builds the Filter command from.
            RDAMaterialNewBatchIn pr = new RDAMaterialNewBatchIn();
            pr.Item = Item;
            DbParamters Dbs = pr.SQLParamters(DbParamtersEnum.Filter);
            // The table goes straight back to the caller, who then owns it; this method does not
            // dispose it.
            DataTable dt = DAccess.DataTable(Dbs);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 物资管理_新增大批量__大批量进货登记_获得最大流水号（最大起始流水号）
        /// </summary>
        public long HSPR_MaterialNewBatchIn_GetMaxBatchID(int CommID, string strSQL)
        {
            // 0 is the result both when no row comes back and when the first cell does not parse
            // as a number.
            long newvalue = 0;
            RDAMaterialNewBatchIn pr = new RDAMaterialNewBatchIn();
            pr.Item.CommID = CommID;
            // strSQL is carried to the command builder as SQLEx alongside CommID; how it narrows
            // the search is decided by the GetMaxNum command, not here.
            pr.Item.SQLEx = strSQL;
            DbParamters Dbs = pr.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(Dbs);
            if (dt.Rows.Count > 0)
            {
                // The cell goes through ToString before Convert.ToInt64: a cell holding 125 yields
                // 125, while a DBNull cell becomes an empty string, which throws FormatException.
                // The empty catch then leaves newvalue at 0. Only the first column of the first
                // row is read.
                try
                {
                    newvalue = Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch { ;}
            }
            // Only the returned table is disposed here; the instance-level Dispose() that most
            // single-command methods end with is not called.
            dt.Dispose();
            return newvalue;
        }
        /// <summary>
        /// 物资管理_新增大批量__大批量进货登记_按公司获得最大年份的最大流水号（编号"提示编号"）
        /// </summary>
        public string HSPR_Material_BatchInGetMaxNumComm(int CommID)
        {
            // Returns the first cell as text. An empty string comes back when no row is returned,
            // and also for a DBNull cell, because DBNull.ToString() is empty.
            string newvalue = "";
            RDAMaterialNewBatchIn pr = new RDAMaterialNewBatchIn();
            pr.Item.CommID = CommID;
            DbParamters Dbs = pr.SQLParamters(DbParamtersEnum.GetMaxNumComm);
            DataTable dt = DAccess.DataTable(Dbs);
            if (dt.Rows.Count > 0)
            {
                // No parsing is done, so whatever format the GetMaxNumComm query produces reaches
                // the caller unchanged.
                newvalue = dt.Rows[0][0].ToString();
            }
            dt.Dispose();
            Dispose();
            return newvalue;
        }        
        /// <summary>
        /// 物资管理_新增大批量__大批量进货登记_分页查询
        /// </summary>
        public DataTable HSPR_MaterialNewBatchIn_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Pages over the batch-in table itself, sorted and keyed on InDate rather than on an
            // ID column.
            string cutPages = "Tb_Material_NewBatchIn";
            string fldValue = "*";
            string fldOrderBy = "InDate";
            int cutType = 1;
            string SQLWhere = "";
            string fldWhere = "InDate";
            int hasRc = 0;
            // SQLWhere ends up as one space followed by SQLEx, appended verbatim: SQLEx " and
            // CommID=12" gives "  and CommID=12", and a null SQLEx leaves just the space.
            SQLWhere = @" ";
            SQLWhere += SQLEx;
            // GetProcCutPages takes Counts before pageCount and PageSize before PageNo, the
            // reverse of this method's own parameter order; keep that order if the call is edited,
            // or the two out values and the two paging numbers swap.
            dt = GetProcCutPages(out Counts, out pageCount, cutPages, fldValue, PageSize, PageNo, fldOrderBy, cutType, SQLWhere, fldWhere, hasRc);
            return dt;
        } 
        #endregion    

        #region 物资管理_新增大批量__进货登记明细
        /// <summary>
        /// 物资管理_新增大批量__大批量进货明细_插入
        /// </summary>
        /// <param name="Item">记录</param>
        public void HSPR_NewBatchInDetail_Insert(ref TbMaterialNewBatchInDetail Item)
        {
            // Unlike HSPR_NewBatchOut_Insert, no number is fetched first; the item goes to the
            // Insert command with whatever the caller set on it.
            RDAMaterialNewBatchInDetail pr = new RDAMaterialNewBatchInDetail();
            pr.Item = Item;
            DbParamters Dbs = pr.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(Dbs);
            Dispose();
        }
        /// <summary>
        /// 物资管理_新增大批量__大批量进货_更新
        /// </summary>
        public void HSPR_NewBatchInDetail_Update(ref TbMaterialNewBatchInDetail Item)
        {
            // The caller's whole item is handed to SQLParamters for the Update command; nothing
            // here reads or changes it.
            RDAMaterialNewBatchInDetail pr = new RDAMaterialNewBatchInDetail();
            pr.Item = Item;
            DbParamters Dbs = pr.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(Dbs);
            Dispose();
        }
        /// <summary>
        /// 物资管理_新增大批量__大批量进货明细_删除
        /// </summary>
        /// <param name="IID">大批量进货明细ID</param>
        public void HSPR_NewBatchInDetail_Delete(long IID)
        {
            RDAMaterialNewBatchInDetail pr = new RDAMaterialNewBatchInDetail();
            // Detail rows are deleted by IID alone, set on an otherwise fresh item.
            pr.Item.IID = IID;
            DbParamters Dbs = pr.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(Dbs);
            Dispose();
        }
        /// <summary>
        /// 物资管理_新增大批量__大批量进货明细_条件查询
        /// </summary>
        public DataTable HSPR_NewBatchInDetail_Filter(ref TbMaterialNewBatchInDetail Item)
        {

            // The caller's detail item supplies the filter fields; the resulting table is returned
            // undisposed.
            RDAMaterialNewBatchInDetail pr = new RDAMaterialNewBatchInDetail();
            pr.Item = Item;
            DbParamters Dbs = pr.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(Dbs);
            Dispose();
            return dt;
        }        
        /// <summary>
        /// 物资管理_新增大批量__大批量进货明细_分页查询
        /// </summary>
        public DataTable HSPR_NewBatchInDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Pages over a filter view of detail rows rather than the detail table, ordered and
            // keyed on IID; the SQLWhere build and argument order match the batch-in paging
            // method.
            string cutPages = "view_Material_NewBatchInDetail_Filter";
            string fldValue = "*";
            string fldOrderBy = "IID";
            int cutType = 1;
            string SQLWhere = "";
            string fldWhere = "IID";
            int hasRc = 0;
            SQLWhere = @" ";
            SQLWhere += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, cutPages, fldValue, PageSize, PageNo, fldOrderBy, cutType, SQLWhere, fldWhere, hasRc);
            return dt;
        }   
        #endregion
   
        #region 物资管理_新增大批量__进货物资统计
        /// <summary>
        /// 物资管理_新增大批量__大批量进货物资统计_插入
        /// </summary>
        public void HSPR_NewBatchInDetail_Statistics(int CommID, string UserCode, string TypeCode, string MaterialName, string InDep, DateTime InStartDate, DateTime EndStartDate)
        {
            // Runs the batch-in statistics procedure with seven inputs and hands nothing back to
            // the caller.
            DbParamters Dbs = new DbParamters();
            Dbs.CommandText = "Proc_Material_NewBatchIn_Statistics";
            Dbs.CommandType = CommandType.StoredProcedure;
            // Each name in this list has a matching Add below, in the same order; the end date is
            // named EndStartDate both here and in its Add, so the two must change together.
            Dbs.ProcParamters = "@CommID,@UserCode,@TypeCode,@MaterialName,@InDep,@InStartDate,@EndStartDate";
            Dbs.Add("CommID", CommID, SqlDbType.Int);
            Dbs.Add("UserCode", UserCode, SqlDbType.NVarChar);
            Dbs.Add("TypeCode", TypeCode, SqlDbType.NVarChar);
            Dbs.Add("MaterialName", MaterialName, SqlDbType.NVarChar);
            Dbs.Add("InDep", InDep, SqlDbType.NVarChar);
            // Dates go as SqlDbType.DateTime values, unlike the string dates the store statistics
            // methods send.
            Dbs.Add("InStartDate", InStartDate, SqlDbType.DateTime);
            Dbs.Add("EndStartDate", EndStartDate, SqlDbType.DateTime);
            DAccess.Excute(Dbs);
            Dispose();
        }
        /// <summary>
        /// 物资管理_新增大批量__进货物资统计表(物资管理_新增大批量__进货物资统计)_分页查询
        /// </summary>
        public DataTable HSPR_NewBatchInDetail_Statistics_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Pages over the batch-in statistics table, keyed and ordered by IID; SQLWhere is one
            // space plus SQLEx.
            string cutPages = "Tb_Material_NewBatchIn_Statistic";
            string fldValue = "*";
            string fldOrderBy = "IID";
            int cutType = 1;
            string SQLWhere = "";
            string fldWhere = "IID";
            int hasRc = 0;
            SQLWhere = @" ";
            SQLWhere += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, cutPages, fldValue, PageSize, PageNo, fldOrderBy, cutType, SQLWhere, fldWhere, hasRc);
            return dt;
        }
        /// <summary>
        /// 物资管理_新增大批量__大批量进货物资统计表_条件查询
        /// </summary>
        public DataTable HSPR_NewBatchInDetail_Statistics_Filter(string SQLEx)
        {
            // SQLEx goes to the procedure as a single NVarChar parameter rather than being joined
            // into text here, so the condition is applied inside
            // Proc_Material_NewBatchInDetail_Statistics_Filter.
            DbParamters Dbs = new DbParamters();
            Dbs.CommandText = "Proc_Material_NewBatchInDetail_Statistics_Filter";
            Dbs.CommandType = CommandType.StoredProcedure;
            Dbs.ProcParamters = "@SQLEx";
            Dbs.Add("SQLEx", SQLEx, SqlDbType.NVarChar);
            DataTable dt = DAccess.DataTable(Dbs);
            Dispose();
            return dt;
        }
        #endregion

        #region 物资管理_新增大批量__出货登记
        /// <summary>
        /// 物资管理_新增大批量__大批量出货登记_插入
        /// </summary>
        public void HSPR_NewBatchOut_Insert(ref TbMaterialNewBatchOut Item)
        {
            // The number for the new record comes from HSPR_NewBatchOut_GetMaxBatchID with an
            // empty condition. If that lookup finds no row or an unreadable cell, BatchOutID
            // becomes 0. The lookup and the insert are two separate commands with nothing here
            // grouping them.
            long BatchOutID = HSPR_NewBatchOut_GetMaxBatchID(Item.CommID,"");
            // Item is passed by ref, so after the call the caller's record carries the BatchOutID
            // that was inserted.
            Item.BatchOutID = BatchOutID;
            RDAMaterialNewBatchOut pr = new RDAMaterialNewBatchOut();
            pr.Item = Item;
            DbParamters Dbs = pr.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(Dbs);
            Dispose();
        }
        /// <summary>
        /// 物资管理_新增大批量__大批量出货_更新
        /// </summary>
        public void HSPR_NewBatchOut_Update(ref TbMaterialNewBatchOut Item)
        {
            // The caller's item is handed to SQLParamters for the Update command without being
            // read or changed here.
            RDAMaterialNewBatchOut pr = new RDAMaterialNewBatchOut();
            pr.Item = Item;
            DbParamters Dbs = pr.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(Dbs);
            Dispose();
        }
        /// <summary>
        /// 物资管理_新增大批量__大批量出货_删除
        /// </summary>
        public void HSPR_NewBatchOut_Delete(long BatchOutID)
        {
            RDAMaterialNewBatchOut pr = new RDAMaterialNewBatchOut();
            // Deletes one batch-out record by BatchOutID alone, set on a fresh item.
            pr.Item.BatchOutID = BatchOutID;
            DbParamters Dbs = pr.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(Dbs);
            Dispose();
        }
        /// <summary>
        /// 物资管理_新增大批量__大批量出货_条件查询
        /// </summary>
        public DataTable HSPR_NewBatchOut_Filter(ref TbMaterialNewBatchOut Item)
        {

            // The caller's item supplies the filter fields; the table is returned undisposed.
            RDAMaterialNewBatchOut pr = new RDAMaterialNewBatchOut();
            pr.Item = Item;
            DbParamters Dbs = pr.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(Dbs);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 物资管理_新增大批量__大批量出货登记_获得最大流水号（最大起始流水号）
        /// </summary>
        public long HSPR_NewBatchOut_GetMaxBatchID(int CommID, string strSQL)
        {
            // Same shape as HSPR_MaterialNewBatchIn_GetMaxBatchID but built from
            // RDAMaterialNewBatchOut. It returns 0 when no row comes back or the first cell does
            // not parse.
            long newvalue = 0;
            RDAMaterialNewBatchOut pr = new RDAMaterialNewBatchOut();
            pr.Item.CommID = CommID;
            pr.Item.SQLEx = strSQL;
            DbParamters Dbs = pr.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(Dbs);
            if(dt.Rows.Count > 0)
            {
                try
                {
                    // A DBNull cell becomes an empty string, which Convert.ToInt64 rejects, so the
                    // empty catch leaves newvalue at 0.
                    newvalue = Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch { ;}
            }
            // Only the table is disposed; HSPR_NewBatchOut_Insert calls this method, then runs its
            // own Insert command and its own Dispose() afterwards.
            dt.Dispose();
            return newvalue;
        }
        /// <summary>
        /// 物资管理_新增大批量__大批量出货登记_按公司获得最大年份的最大流水号（编号"提示编号"）
        /// </summary>
        public string HSPR_Material_BatchOutGetMaxNumComm(int CommID)
        {
            // An empty string comes back when no row is returned; otherwise the first cell's text
            // is passed through unparsed.
            string newvalue = "";
            RDAMaterialNewBatchOut pr = new RDAMaterialNewBatchOut();
            pr.Item.CommID = CommID;
            DbParamters Dbs = pr.SQLParamters(DbParamtersEnum.GetMaxNumComm);
            DataTable dt = DAccess.DataTable(Dbs);
            if (dt.Rows.Count > 0)
            {
                newvalue = dt.Rows[0][0].ToString();
            }
            dt.Dispose();
            Dispose();
            return newvalue;
        }
        /// <summary>
        /// 物资管理_新增大批量__出货登记_分页查询
        /// </summary>
        public DataTable HSPR_MaterialNewBatchOut_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Pages over the batch-out table, sorted and keyed on OutDate.
            string cutPages = "Tb_Material_NewBatchOut";
            string fldValue = "*";
            string fldOrderBy = "OutDate";
            int cutType = 1;
            string SQLWhere = "";
            string fldWhere = "OutDate";
            int hasRc = 0;
            SQLWhere = @" ";
            SQLWhere += SQLEx;
            // Argument order again differs from this method's signature: Counts before pageCount,
            // PageSize before PageNo.
            dt = GetProcCutPages(out Counts, out pageCount, cutPages, fldValue, PageSize, PageNo, fldOrderBy, cutType, SQLWhere, fldWhere, hasRc);
            return dt;
        }
        /// <summary>
        /// 物资管理_新增大批量__进货出货_分页查询
        /// </summary>
        public DataTable HSPR_Material_NewBatchInOutDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Pages over a combined in/out detail view, keyed and ordered by AhvID; SQLEx is
            // appended after a single space.
            string cutPages = "view_Material_NewBatchInOutDetail_Filter";
            string fldValue = "*";
            string fldOrderBy = "AhvID";
            int cutType = 1;
            string SQLWhere = "";
            string fldWhere = "AhvID";
            int hasRc = 0;
            SQLWhere = @" ";
            SQLWhere += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, cutPages, fldValue, PageSize, PageNo, fldOrderBy, cutType, SQLWhere, fldWhere, hasRc);
            return dt;
        }
        #endregion

        #region 物资管理_新增大批量__进货出货
        /// <summary>
        /// 物资管理_新增大批量__进货出货 _条件查询
        /// </summary>
        public DataTable HSPR_Material_NewBatchInOutDetail_Filter(string SQLEx)
        {
            // Passes the caller's condition text to the procedure as one NVarChar parameter and
            // returns its table.
            DbParamters Dbs = new DbParamters();
            Dbs.CommandText = "Proc_Material_NewBatchInOutDetail_Filter";
            Dbs.CommandType = CommandType.StoredProcedure;
            Dbs.ProcParamters = "@SQLEx";
            Dbs.Add("SQLEx", SQLEx, SqlDbType.NVarChar);
            DataTable dt = DAccess.DataTable(Dbs);
            Dispose();
            return dt;
        }
        #endregion


        #region 物资管理_新增大批量__出货物资统计
        /// <summary>
        /// 物资管理_新增大批量__大批量出货物资统计_插入
        /// </summary>
        public void HSPR_NewBatchOutDetail_Statistics(int CommID, string UserCode, string TypeCode, string MaterialName,
            string OutMan, DateTime OutStartDate, DateTime OutEndDate,string OutTypeCode)
        {
            // Takes eight inputs, one more than the batch-in statistics call; OutTypeCode is last
            // both in the name list and in the Adds.
            DbParamters Dbs = new DbParamters();
            Dbs.CommandText = "Proc_Material_NewBatchOut_Statistics";
            Dbs.CommandType = CommandType.StoredProcedure;
            // The names here line up one for one, in order, with the Add calls below.
            Dbs.ProcParamters = "@CommID,@UserCode,@TypeCode,@MaterialName,@OutMan,@OutStartDate,@OutEndDate,@OutTypeCode";
            Dbs.Add("CommID", CommID, SqlDbType.Int);
            Dbs.Add("UserCode", UserCode, SqlDbType.NVarChar);
            Dbs.Add("TypeCode", TypeCode, SqlDbType.NVarChar);
            Dbs.Add("MaterialName", MaterialName, SqlDbType.NVarChar);
            Dbs.Add("OutMan", OutMan, SqlDbType.NVarChar);
            Dbs.Add("OutStartDate", OutStartDate, SqlDbType.DateTime);
            Dbs.Add("OutEndDate", OutEndDate, SqlDbType.DateTime);
            Dbs.Add("OutTypeCode", OutTypeCode, SqlDbType.NVarChar);
            DAccess.Excute(Dbs);
            Dispose();
        }
        /// <summary>
        /// 物资管理_新增大批量__出货物资统计表(物资管理_新增大批量__出货物资统计)_分页查询
        /// </summary>
        public DataTable HSPR_NewBatchOutDetail_Statistics_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages over the batch-out statistics table, keyed and ordered by IID.
            DataTable dt = null;
            string cutPages = "Tb_Material_NewBatchOut_Statistic";
            string fldValue = "*";
            string fldOrderBy = "IID";
            int cutType = 1;
            string SQLWhere = "";
            string fldWhere = "IID";
            int hasRc = 0;
            SQLWhere = @" ";
            SQLWhere += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, cutPages, fldValue, PageSize, PageNo, fldOrderBy, cutType, SQLWhere, fldWhere, hasRc);
            return dt;
        }
        /// <summary>
        /// 物资管理_新增大批量__大批量出货物资统计表_条件查询
        /// </summary>
        public DataTable HSPR_NewBatchOutDetail_Statistics_Filter(string SQLEx)
        {
            // The condition text is sent as a single parameter to
            // Proc_Material_NewBatchOutDetail_Statistics_Filter; the table is returned undisposed.
            DbParamters Dbs = new DbParamters();
            Dbs.CommandText = "Proc_Material_NewBatchOutDetail_Statistics_Filter";
            Dbs.CommandType = CommandType.StoredProcedure;
            Dbs.ProcParamters = "@SQLEx";
            Dbs.Add("SQLEx", SQLEx, SqlDbType.NVarChar);
            DataTable dt = DAccess.DataTable(Dbs);
            Dispose();
            return dt;
        }
        #endregion

        #region 物资管理_新增大批量__出货登记明细
        /// <summary>
        /// 物资管理_新增大批量__大批量出货明细_插入
        /// </summary>
        /// <param name="Item">记录</param>
        public void HSPR_NewBatchOutDetail_Insert(ref TbMaterialNewBatchOutDetail Item)
        {
            // No number is fetched before this insert; the item goes to SQLParamters exactly as
            // the caller built it.
            RDAMaterialNewBatchOutDetail pr = new RDAMaterialNewBatchOutDetail();
            pr.Item = Item;
            DbParamters Dbs = pr.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(Dbs);
            Dispose();
        }
        /// <summary>
        /// 物资管理_新增大批量__大批量出货_更新
        /// </summary>
        public void HSPR_NewBatchOutDetail_Update(ref TbMaterialNewBatchOutDetail Item)
        {
            // The caller's item is handed to SQLParamters for the Update command unchanged.
            RDAMaterialNewBatchOutDetail pr = new RDAMaterialNewBatchOutDetail();
            pr.Item = Item;
            DbParamters Dbs = pr.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(Dbs);
            Dispose();
        }
        /// <summary>
        /// 物资管理_新增大批量__大批量出货明细_删除
        /// </summary>
        /// <param name="IID">大批量出货明细ID</param>
        public void HSPR_NewBatchOutDetail_Delete(long IID)
        {
            // Deletes one batch-out detail row by IID alone.
            RDAMaterialNewBatchOutDetail pr = new RDAMaterialNewBatchOutDetail();
            pr.Item.IID = IID;
            DbParamters Dbs = pr.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(Dbs);
            Dispose();
        }
        /// <summary>
        /// 物资管理_新增大批量__大批量出货明细_条件查询
        /// </summary>
        public DataTable HSPR_NewBatchOutDetail_Filter(ref TbMaterialNewBatchOutDetail Item)
        {

            // The caller's item supplies the filter fields; the table is returned undisposed.
            RDAMaterialNewBatchOutDetail pr = new RDAMaterialNewBatchOutDetail();
            pr.Item = Item;
            DbParamters Dbs = pr.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(Dbs);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 物资管理_新增大批量__大批量出货明细_分页查询
        /// </summary>
        public DataTable HSPR_NewBatchOutDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Pages over the batch-out detail filter view, keyed and ordered by IID.
            string cutPages = "view_Material_NewBatchOutDetail_Filter";
            string fldValue = "*";
            string fldOrderBy = "IID";
            int cutType = 1;
            string SQLWhere = "";
            string fldWhere = "IID";
            int hasRc = 0;
            SQLWhere = @" ";
            SQLWhere += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, cutPages, fldValue, PageSize, PageNo, fldOrderBy, cutType, SQLWhere, fldWhere, hasRc);
            return dt;
        }
        #endregion
    
        #region 物资管理_新增大批量__进出库汇总
        /// <summary>
        /// 物资管理_新增大批量__库存盘点汇总表_分页查询
        /// </summary>
        public DataTable Material_NewCheck_Totalize_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Pages over the stock-check summary view, keyed and ordered by TypeID rather than a
            // row ID.
            string cutPages = "view_Material_Check_Totalize";
            string fldValue = "*";
            string fldOrderBy = "TypeID";
            int cutType = 1;
            string SQLWhere = "";
            string fldWhere = "TypeID";
            int hasRc = 0;
            SQLWhere = @" ";
            SQLWhere += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, cutPages, fldValue, PageSize, PageNo, fldOrderBy, cutType, SQLWhere, fldWhere, hasRc);
            return dt;
        }
        /// <summary>
        /// 物资管理_新增大批量__库存盘点汇总表_条件查询
        /// </summary>
        public DataTable Material_NewCheck_Totalize_Filter(string SQLEx)
        {
            // Sends the condition text to Proc_Material_Check_Totalize_Filter as one parameter and
            // returns the table.
            DbParamters Dbs = new DbParamters();
            Dbs.CommandText = "Proc_Material_Check_Totalize_Filter";
            Dbs.CommandType = CommandType.StoredProcedure;
            Dbs.ProcParamters = "@SQLEx";
            Dbs.Add("SQLEx", SQLEx, SqlDbType.NVarChar);
            DataTable dt = DAccess.DataTable(Dbs);
            Dispose();
            return dt;
        }
        #endregion

        #region 物资管理_新增大批量_进出库汇总【生成统计信息准备】
        /// <summary>
        /// 物资管理_新增大批量_进出库汇总【生成统计信息准备】_插入（首次生成统计表）
        /// </summary>
        public void HSPR_Material_NewStatistics_Insert(int CommID, DateTime StartDate, DateTime EndDate, string UserCode)
        {
            // Each summary method in this region runs one procedure and passes nothing on to the
            // next. Any sequence among Insert, Update_Last, ThisStorage, ThisLibrary and ThisStock
            // is therefore left to the caller. This call sends CommID, the date range and
            // UserCode.
            DbParamters Dbs = new DbParamters();
            Dbs.CommandText = "Proc_Material_NewStatistics_Insert";
            Dbs.CommandType = CommandType.StoredProcedure;
            Dbs.ProcParamters = "@CommID,@StartDate,@EndDate,@UserCode";
            Dbs.Add("CommID", CommID, SqlDbType.Int);
            Dbs.Add("StartDate", StartDate, SqlDbType.DateTime);
            Dbs.Add("EndDate", EndDate, SqlDbType.DateTime);
            Dbs.Add("UserCode", UserCode, SqlDbType.NVarChar);
            DAccess.Excute(Dbs);
            Dispose();
        }

        /// <summary>
        /// 物资管理_新增大批量_进出库汇总【更新上期统计】_更新（上次的本期库存为本次的上期）
        /// </summary>
        public void HSPR_Material_NewStatistics_Update_Last(int CommID, DateTime StartDate, string UserCode)
        {
            // Sends only a start date, with no end date, unlike the insert, ThisStorage and
            // ThisLibrary calls.
            DbParamters Dbs = new DbParamters();
            Dbs.CommandText = "Proc_Material_NewStatistics_Update_Last";
            Dbs.CommandType = CommandType.StoredProcedure;
            Dbs.ProcParamters = "@CommID,@StartDate,@UserCode";
            Dbs.Add("CommID", CommID, SqlDbType.Int);
            Dbs.Add("StartDate", StartDate, SqlDbType.DateTime);
            Dbs.Add("UserCode", UserCode, SqlDbType.NVarChar);
            DAccess.Excute(Dbs);
            Dispose();
        }
        /// <summary>
        /// 物资管理_新增大批量_进出库汇总【更新本期统计】_本期进货
        /// </summary>
        public void HSPR_Material_NewStatistics_Update_ThisStorage(int CommID, DateTime StartDate, DateTime EndDate, string UserCode)
        {
            // Same four inputs as the summary insert, sent to
            // Proc_Material_NewStatistics_ThisStorage.
            DbParamters Dbs = new DbParamters();
            Dbs.CommandText = "Proc_Material_NewStatistics_ThisStorage";
            Dbs.CommandType = CommandType.StoredProcedure;
            Dbs.ProcParamters = "@CommID,@StartDate,@EndDate,@UserCode";
            Dbs.Add("CommID", CommID, SqlDbType.Int);
            Dbs.Add("StartDate", StartDate, SqlDbType.DateTime);
            Dbs.Add("EndDate", EndDate, SqlDbType.DateTime);
            Dbs.Add("UserCode", UserCode, SqlDbType.NVarChar);
            DAccess.Excute(Dbs);
            Dispose();
        }
        /// <summary>
        /// 物资管理_新增大批量_进出库汇总【更新本期统计】_本期出货
        /// </summary>
        public void HSPR_Material_NewStatistics_Update_ThisLibrary(int CommID, DateTime StartDate, DateTime EndDate, string UserCode)
        {
            // Same parameter set as ThisStorage; only the procedure name differs.
            DbParamters Dbs = new DbParamters();
            Dbs.CommandText = "Proc_Material_NewStatistics_ThisLibrary";
            Dbs.CommandType = CommandType.StoredProcedure;
            Dbs.ProcParamters = "@CommID,@StartDate,@EndDate,@UserCode";
            Dbs.Add("CommID", CommID, SqlDbType.Int);
            Dbs.Add("StartDate", StartDate, SqlDbType.DateTime);
            Dbs.Add("EndDate", EndDate, SqlDbType.DateTime);
            Dbs.Add("UserCode", UserCode, SqlDbType.NVarChar);
            DAccess.Excute(Dbs);
            Dispose();
        }
        /// <summary>
        /// 物资管理_新增大批量_进出库汇总【更新本期统计】_本期结存
        /// </summary>
        public void HSPR_Material_NewStatistics_Update_ThisStock(int CommID, string UserCode)
        {
            // Only CommID and UserCode are sent; no date range goes with this step.
            DbParamters Dbs = new DbParamters();
            Dbs.CommandText = "Proc_Material_NewStatistics_ThisStock";
            Dbs.CommandType = CommandType.StoredProcedure;
            Dbs.ProcParamters = "@CommID,@UserCode";
            Dbs.Add("CommID", CommID, SqlDbType.Int);
            Dbs.Add("UserCode", UserCode, SqlDbType.NVarChar);
            DAccess.Excute(Dbs);
            Dispose();
        }

        /// <summary>
        /// 物资管理_新增大批量_进出库汇总【生成统计信息准备】_分页查询
        /// </summary>
        public DataTable HSPR_Material_NewStatistics_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Pages over the summary filter view, keyed and ordered by IID.
            string cutPages = "view_Material_NewStatistics_Filter";
            string fldValue = "*";
            string fldOrderBy = "IID";
            int cutType = 1;
            string SQLWhere = "";
            string fldWhere = "IID";
            int hasRc = 0;
            SQLWhere = @" ";
            SQLWhere += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, cutPages, fldValue, PageSize, PageNo, fldOrderBy, cutType, SQLWhere, fldWhere, hasRc);
            return dt;
        }

        /// <summary>
        /// 物资管理_新增大批量_进出库汇总【生成统计信息准备】_其它
        /// </summary>
        public DataTable HSPR_Material_NewStatistics_Filter(string SQLEx)
        {
            // Sends the condition text to Proc_Material_NewStatistics_Filter as one parameter and
            // returns the table undisposed.
            DbParamters Dbs = new DbParamters();
            Dbs.CommandText = "Proc_Material_NewStatistics_Filter";
            Dbs.CommandType = CommandType.StoredProcedure;
            Dbs.ProcParamters = "@SQLEx";
            Dbs.Add("SQLEx", SQLEx, SqlDbType.NVarChar);
            DataTable dt = DAccess.DataTable(Dbs);
            Dispose();
            return dt;
        }
        /// <summary>
        /// Removes summary data for one CommID and UserCode through
        /// Proc_Material_NewStatistics_Delete; like the other summary calls it returns nothing.
        /// </summary>
        public void HSPR_Material_NewStatistics_Delete(int CommID, string UserCode)
        {
            DbParamters Dbs = new DbParamters();
            Dbs.CommandText = "Proc_Material_NewStatistics_Delete";
            Dbs.CommandType = CommandType.StoredProcedure;
            Dbs.ProcParamters = "@CommID,@UserCode";
            Dbs.Add("CommID", CommID, SqlDbType.Int);
            Dbs.Add("UserCode", UserCode, SqlDbType.NVarChar);
            DAccess.Excute(Dbs);
            Dispose();
        }
        #endregion

        #region 物资管理_新增大批量__进货计划
        /// <summary>
        /// 物资管理_新增大批量__进货计划_插入
        /// </summary>
        /// <param name="Item">记录</param>
        public void Club_PurchasePlan_Insert(ref TbClubPurchasePlan Item)
        {
            // Purchase plans use RDAClubPurchasePlan and TbClubPurchasePlan from the Club
            // namespaces but follow the same build-then-Excute steps as the batch records.
            RDAClubPurchasePlan pr = new RDAClubPurchasePlan();
            pr.Item = Item;
            DbParamters Dbs = pr.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(Dbs);
            Dispose();
        }
        /// <summary>
        /// 物资管理_新增大批量__进货计划_更新
        /// </summary>
        public void Club_PurchasePlan_Update(ref TbClubPurchasePlan Item)
        {
            RDAClubPurchasePlan pr = new RDAClubPurchasePlan();
            pr.Item = Item;
            DbParamters Dbs = pr.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(Dbs);
            Dispose();
        }
        /// <summary>
        /// 物资管理_新增大批量__进货计划_删除
        /// </summary>
        /// <param name="InfoId">进货计划ID</param>
        public void Club_PurchasePlan_Delete(int InfoId)
        {
            RDAClubPurchasePlan pr = new RDAClubPurchasePlan();
            // Plans are keyed by an int InfoId, not a long like the batch and detail IDs.
            pr.Item.InfoId = InfoId;
            DbParamters Dbs = pr.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(Dbs);
            Dispose();
        }
        /// <summary>
        /// 物资管理_新增大批量__进货计划_条件查询
        /// </summary>
        public DataTable Club_PurchasePlan_Filter(ref TbClubPurchasePlan Item)
        {

            // The caller's plan item supplies the filter fields; the table is returned undisposed.
            RDAClubPurchasePlan pr = new RDAClubPurchasePlan();
            pr.Item = Item;
            DbParamters Dbs = pr.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(Dbs);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 物资管理_新增大批量__进货计划_分页查询
        /// </summary>
        public DataTable Material_PurchasePlan_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // cutPages names the view, but SQLWhere below is a complete SELECT statement, and the
            // call goes to GetProcCutPagesPage rather than GetProcCutPages.
            string cutPages = "View_Club_PurchasePlan_Filter";
            string fldValue = "*";
            // Holds two sort keys, IsCheck ascending first and then PlanDate, passed through as
            // written.
            string fldOrderBy = "IsCheck ASC,PlanDate";
            int cutType = 1;
            string SQLWhere = "";
            string fldWhere = "InfoId";
            int hasRc = 0;
            SQLWhere = @" ";
            // The statement starts from WHERE 1=1 so SQLEx can begin with AND: SQLEx "AND
            // CommID=5" gives "SELECT * FROM View_Club_PurchasePlan_Filter WHERE 1=1 AND
            // CommID=5". It replaces the single space assigned just above.
            SQLWhere = "SELECT * FROM View_Club_PurchasePlan_Filter WHERE 1=1 " + SQLEx;
            dt = GetProcCutPagesPage(out Counts, out pageCount, cutPages, fldValue, PageSize, PageNo, fldOrderBy, cutType, SQLWhere, fldWhere, hasRc);
            return dt;
        }
        /// <summary>
        /// 物资管理_新增大批量__进货计划_审核
        /// </summary>
        public void HSPR_Club_PurchasePlanCheckPass(int InfoId)
        {
            // Runs Proc_Club_PurchasePlanCheckPass for one InfoId and returns nothing to the
            // caller.
            DbParamters Dbs = new DbParamters();
            Dbs.CommandText = "Proc_Club_PurchasePlanCheckPass";
            Dbs.CommandType = CommandType.StoredProcedure;
            Dbs.ProcParamters = "@InfoId";
            Dbs.Add("InfoId", InfoId, SqlDbType.Int);
            DAccess.Excute(Dbs);
            Dispose();
        }
        #endregion

        #region 供应链管理_超市进销存统计
        /// <summary>
        /// 供应链管理_超市进销存统计（按门店）
        /// </summary>
        public DataTable Club_StoreStat1
        (string OrganCode,
        string CommID,
        string StartDate,
        string EndDate,
        string WareHouseID)
        {
            // All five inputs, CommID and both dates included, are strings sent as VarChar;
            // nothing is parsed or formatted here, so the text reaches Proc_Club_StoreStat1
            // exactly as given.
            DbParamters Dbs = new DbParamters();
            Dbs.CommandText = "Proc_Club_StoreStat1";
            Dbs.CommandType = CommandType.StoredProcedure;
            Dbs.ProcParamters = "@OrganCode,@CommID,@StartDate,@EndDate,@WareHouseID";
            Dbs.Add("OrganCode", OrganCode, SqlDbType.VarChar);
            Dbs.Add("CommID", CommID, SqlDbType.VarChar);
            Dbs.Add("StartDate", StartDate, SqlDbType.VarChar);
            Dbs.Add("EndDate", EndDate, SqlDbType.VarChar);
            Dbs.Add("WareHouseID", WareHouseID, SqlDbType.VarChar);
            DataTable Dt = DAccess.DataTable(Dbs);
            Dispose();
            return Dt;
        }
        /// <summary>
        /// 供应链管理_超市进销存统计（按商品）
        /// </summary>
        public DataTable Club_StoreStat2
            (string OrganCodes,
            string CommIDs,
            string StartDate,
            string EndDate,
            string WareHouseID)
        {
            // Same parameter types as Club_StoreStat1 but under the names OrganCodes and CommIDs,
            // which the name list and the Adds must share.
            DbParamters Dbs = new DbParamters();
            Dbs.CommandText = "Proc_Club_StoreStat2";
            Dbs.CommandType = CommandType.StoredProcedure;
            Dbs.ProcParamters = "@OrganCodes,@CommIDs,@StartDate,@EndDate,@WareHouseID";
            Dbs.Add("OrganCodes", OrganCodes, SqlDbType.VarChar);
            Dbs.Add("CommIDs", CommIDs, SqlDbType.VarChar);
            Dbs.Add("StartDate", StartDate, SqlDbType.VarChar);
            Dbs.Add("EndDate", EndDate, SqlDbType.VarChar);
            Dbs.Add("WareHouseID", WareHouseID, SqlDbType.VarChar);
            DataTable Dt = DAccess.DataTable(Dbs);
            Dispose();
            return Dt;
        }
        /// <summary>
        /// 供应链管理_超市进销存统计（按商品分类小计）
        /// </summary>
        public DataTable Club_StoreStat3
            (string SelOrganCodes,
            string CommIDs,
            string StartDate,
            string EndDate,
            string WareHouseID,
            string SelType,
            string TypeCode)
        {
            // Adds SelType and TypeCode after the five shared inputs and uses the name
            // SelOrganCodes; all seven go as VarChar strings.
            DbParamters Dbs = new DbParamters();
            Dbs.CommandText = "Proc_Club_StoreStat3";
            Dbs.CommandType = CommandType.StoredProcedure;
            Dbs.ProcParamters = "@SelOrganCodes,@CommIDs,@StartDate,@EndDate,@WareHouseID,@SelType,@TypeCode";
            Dbs.Add("SelOrganCodes", SelOrganCodes, SqlDbType.VarChar);
            Dbs.Add("CommIDs", CommIDs, SqlDbType.VarChar);
            Dbs.Add("StartDate", StartDate, SqlDbType.VarChar);
            Dbs.Add("EndDate", EndDate, SqlDbType.VarChar);
            Dbs.Add("WareHouseID", WareHouseID, SqlDbType.VarChar);
            Dbs.Add("SelType", SelType, SqlDbType.VarChar);
            Dbs.Add("TypeCode", TypeCode, SqlDbType.VarChar);
            DataTable Dt = DAccess.DataTable(Dbs);
            Dispose();
            return Dt;
        }
        #endregion
    }
}
