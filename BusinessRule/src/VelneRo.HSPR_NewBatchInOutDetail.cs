/*
 * Wraps database operations for material batch stock-in details, batch stock-out headers and
 * details, stock-check summaries, period statistics, club purchase plans and club stock reports as
 * methods on this part of VelneRo. Record-style methods copy a caller's item into a new RDA
 * object, ask it for an Insert, Update, Delete, Filter or GetMaxNum parameter set, and run that
 * through DAccess.Excute or DAccess.DataTable. Report and statistics methods build a DbParamters
 * for a named stored procedure by hand. The paging methods pass a fixed table or view, sort column
 * and count column to GetProcCutPages with the caller's SQLEx text. Every method except the paging
 * ones and HSPR_NewBatchOut_GetMaxBatchID calls this.Dispose() after its database call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;

using DBComTables;

using RuleDataAchieve;
using RuleDataAchieve.Sys;
using RuleDataAchieve.HSPR;
using RuleDataAchieve.Club;

using KernelDev.DataAccess;


namespace BusinessRule
{
	public partial class VelneRo
	{
		//物料新批次入库明细相关
		#region HSPR_NewBatchInDetail  相关处理
		public void HSPR_NewBatchInDetail_Insert(ref DBComTables.TELTEVIA.TbMaterialNewBatchInDetail Item)
		{
			// Each call builds a new RDAMaterialNewBatchInDetail, so no record state is kept
			// between calls on this object; the caller's Item becomes the RDA's item.
			RDAMaterialNewBatchInDetail RDA = new RDAMaterialNewBatchInDetail();

			RDA.Item = Item;

			// DbParamtersEnum.Insert picks the command SQLParamters builds; the values come only
			// from the fields the caller set on Item, since this method fills in and checks
			// nothing.
			KernelDev.DataAccess.DbParamters Paramters1 = RDA.SQLParamters(DbParamtersEnum.Insert);
            
			// Excute is used rather than DAccess.DataTable because nothing is read back for the
			// caller.
			DAccess.Excute(Paramters1);
			
			this.Dispose();

		}

		/// <summary>
		/// Same flow as the insert, with DbParamtersEnum.Update; Item must already carry every
		/// field the update command reads, including the one that picks the row, because this
		/// method sets none of them.
		/// </summary>
		public void HSPR_NewBatchInDetail_Update(ref DBComTables.TELTEVIA.TbMaterialNewBatchInDetail Item)
		{
			RDAMaterialNewBatchInDetail RDA = new RDAMaterialNewBatchInDetail();

			RDA.Item = Item;

			KernelDev.DataAccess.DbParamters Paramters1 = RDA.SQLParamters(DbParamtersEnum.Update);

			DAccess.Excute(Paramters1);

			this.Dispose();
		}

		/// <summary>
		/// 按ID删除
		/// </summary>
		/// <param name="IID"></param>
		public void HSPR_NewBatchInDetail_Delete(Int64 IID)
		{
			// Only a key is given, so no caller item exists; the key is written onto the item the
			// RDA object holds after construction.
			RDAMaterialNewBatchInDetail RDA = new RDAMaterialNewBatchInDetail();

			// IID is the only field set before the Delete parameter set is built; every other
			// field keeps whatever the RDA constructor gave it.
			RDA.Item.IID = IID;

			KernelDev.DataAccess.DbParamters Paramters1 = RDA.SQLParamters(DbParamtersEnum.Delete);

			DAccess.Excute(Paramters1);

			this.Dispose();
		}


        /// <summary>
        /// Which fields of Item act as search criteria is decided by SQLParamters for
        /// DbParamtersEnum.Filter, not here.
        /// </summary>
        public DataTable HSPR_NewBatchInDetail_Filter(ref DBComTables.TELTEVIA.TbMaterialNewBatchInDetail Item)
        {
            RDAMaterialNewBatchInDetail RDA = new RDAMaterialNewBatchInDetail();

            RDA.Item = Item;

            KernelDev.DataAccess.DbParamters Paramters1 = RDA.SQLParamters(DbParamtersEnum.Filter);

            // DAccess.DataTable returns the matching rows, so unlike the write methods this one
            // hands data back.
            DataTable Time = DAccess.DataTable(Paramters1);

            // The table is already filled before Dispose runs, and the same table object is
            // returned to the caller.
            this.Dispose();
            return Time;

        }

        /// <summary>
        /// Pages over view_Material_NewBatchInDetail_Filter; Counts and pageCount are set by
        /// GetProcCutPages, and this method adds nothing but the fixed table, columns and sort
        /// settings.
        /// </summary>
        public DataTable HSPR_NewBatchInDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dtt = null;
            string strTableName = "view_Material_NewBatchInDetail_Filter";
            string strColNames = "*";
            string strOrder = "IID";
            // intSort and intSumOrCount are passed through unchanged to GetProcCutPages, which
            // decides what they mean.
            int intSort = 1;
            string strWhere = "";
            string strCountColName = "IID";
            int intSumOrCount = 0;

            // SQLEx is appended after one space with no keyword added, so it must already be text
            // that GetProcCutPages can place as its where part. Example: SQLEx "CommID = 5" gives
            // " CommID = 5"; an empty SQLEx gives " ".
            strWhere = " " + SQLEx;
            // The helper's first two out slots receive Counts then pageCount, the reverse of this
            // method's own parameter order, and PageSize is passed before PageNo.
            dtt = GetProcCutPages(out Counts, out pageCount, strTableName, strColNames, PageSize,
                                                 PageNo, strOrder, intSort, strWhere, strCountColName, intSumOrCount);
            return dtt;
        }

        /// <summary>
        /// 统计物料入库
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="TypeCode"></param>
        /// <param name="MaterialName"></param>
        /// <param name="InDep"></param>
        /// <param name="InStartDate"></param>
        /// <param name="EndStartDate"></param>
        public void HSPR_NewBatchInDetail_Statistics(int CommID, string UserCode, string TypeCode, string MaterialName, string InDep, DateTime InStartDate, DateTime EndStartDate)
        {
            // Builds the procedure call by hand instead of through an RDA object, since the inputs
            // are loose filter values rather than a record.
            KernelDev.DataAccess.DbParamters paramters1 = new KernelDev.DataAccess.DbParamters();
            paramters1.CommandText = "Proc_Material_NewBatchIn_Statistics";

            paramters1.CommandType = CommandType.StoredProcedure;
            // The names in ProcParamters and the Add calls below appear in the same order; keep
            // both aligned when the procedure's parameters change.
            paramters1.ProcParamters = "@CommID,@UserCode,@TypeCode,@MaterialName,@InDep,@InStartDate,@EndStartDate";

            // Only CommID is an integer; the other filters go as NVarChar and the two dates as
            // DateTime.
            paramters1.Add("CommID", CommID, SqlDbType.Int);
            paramters1.Add("UserCode", UserCode, SqlDbType.NVarChar);
            paramters1.Add("TypeCode", TypeCode, SqlDbType.NVarChar);
            paramters1.Add("MaterialName", MaterialName, SqlDbType.NVarChar);
            paramters1.Add("InDep", InDep, SqlDbType.NVarChar);
            paramters1.Add("InStartDate", InStartDate, SqlDbType.DateTime);
            paramters1.Add("EndStartDate", EndStartDate, SqlDbType.DateTime);

            // Excute returns nothing to the caller; the read methods in this region are the
            // Statistics_CutPage and Statistics_Filter methods.
            DAccess.Excute(paramters1);

            this.Dispose();
        }

        /// <summary>
        /// Pages the Tb_Material_NewBatchIn_Statistic table rather than a view, ordered and counted
        /// on IID.
        /// </summary>
        public DataTable HSPR_NewBatchInDetail_Statistics_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dtt = null;
            string strTableName = "Tb_Material_NewBatchIn_Statistic";
            string strColNames = "*";
            string strOrder = "IID";
            int intSort = 1;
            string strWhere = "";
            string strCountColName = "IID";
            int intSumOrCount = 0;

            strWhere = " " + SQLEx;
            dtt = GetProcCutPages(out Counts, out pageCount, strTableName, strColNames, PageSize,
                                                 PageNo, strOrder, intSort, strWhere, strCountColName, intSumOrCount);
            return dtt;
        }

        /// <summary>
        /// Unlike the paging methods, SQLEx here is sent as a single NVarChar procedure parameter
        /// instead of being joined into query text.
        /// </summary>
        public DataTable HSPR_NewBatchInDetail_Statistics_Filter(string SQLEx)
        {
            KernelDev.DataAccess.DbParamters paramters1 = new KernelDev.DataAccess.DbParamters();
            paramters1.CommandText = "Proc_Material_NewBatchInDetail_Statistics_Filter";

            paramters1.CommandType = CommandType.StoredProcedure;
            paramters1.ProcParamters = "@SQLEx";
            paramters1.Add("SQLEx", SQLEx, SqlDbType.NVarChar);

            DataTable dtt = DAccess.DataTable(paramters1);

            this.Dispose();

            return dtt;
        }



		#endregion HSPR_NewBatchInDetail  相关处理

        //物料出库相关
        #region HSPR_NewBatchOut  相关处理
        public void HSPR_NewBatchOut_Insert(ref DBComTables.TELTEVIA.TbMaterialNewBatchOut Item)
        {
            // 自动产生批量出库编号
            long batchNum = HSPR_NewBatchOut_GetMaxBatchID(Item.CommID, "");
            // The number from HSPR_NewBatchOut_GetMaxBatchID is stored unchanged; when that lookup
            // finds no row or cannot convert the value, it is 0 and the insert still goes ahead
            // with BatchOutID 0. Because Item is passed by ref, the caller's item carries the new
            // BatchOutID afterwards.
            Item.BatchOutID = batchNum;

            RDAMaterialNewBatchOut RDA = new RDAMaterialNewBatchOut();

            // BatchOutID is set before this assignment, so the insert parameters built next
            // include it.
            RDA.Item = Item;

            KernelDev.DataAccess.DbParamters Paramters1 = RDA.SQLParamters(DbParamtersEnum.Insert);

            DAccess.Excute(Paramters1);

            // HSPR_NewBatchOut_GetMaxBatchID does not call this.Dispose, so both database calls in
            // this method run before this single Dispose.
            this.Dispose();

        }

        public void HSPR_NewBatchOut_Update(ref DBComTables.TELTEVIA.TbMaterialNewBatchOut Item)
        {
            // Item must carry BatchOutID and every other field the update command reads; nothing
            // is looked up or generated here.
            RDAMaterialNewBatchOut RDA = new RDAMaterialNewBatchOut();

            RDA.Item = Item;

            KernelDev.DataAccess.DbParamters Paramters1 = RDA.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(Paramters1);

            this.Dispose();
        }

        /// <summary>
        /// 按ID删除
        /// </summary>
        /// <param name="BatchOutID"></param>
        public void HSPR_NewBatchOut_Delete(Int64 BatchOutID)
        {
            // Deletes by BatchOutID, the header number that HSPR_NewBatchOut_Insert assigns,
            // rather than by an IID.
            RDAMaterialNewBatchOut RDA = new RDAMaterialNewBatchOut();

            // BatchOutID is the only field set on the RDA's own item before the Delete parameter
            // set is built.
            RDA.Item.BatchOutID = BatchOutID;

            KernelDev.DataAccess.DbParamters Paramters1 = RDA.SQLParamters(DbParamtersEnum.Delete);

            DAccess.Excute(Paramters1);

            this.Dispose();
        }


        public DataTable HSPR_NewBatchOut_Filter(ref DBComTables.TELTEVIA.TbMaterialNewBatchOut Item)
        {
            RDAMaterialNewBatchOut RDA = new RDAMaterialNewBatchOut();

            RDA.Item = Item;

            KernelDev.DataAccess.DbParamters Paramters1 = RDA.SQLParamters(DbParamtersEnum.Filter);

            // Criteria come from whichever Item fields SQLParamters uses for
            // DbParamtersEnum.Filter.
            DataTable Time = DAccess.DataTable(Paramters1);

            this.Dispose();
            return Time;

        }
        /// <summary>
        /// Reads a single number for CommID, with strSQL passed on as the item's SQLEx;
        /// HSPR_NewBatchOut_Insert calls it with an empty string.
        /// </summary>
        public Int64 HSPR_NewBatchOut_GetMaxBatchID(int CommID,string strSQL)
        {
            // Stays 0 unless a first cell is found and converts, so 0 is the result for an empty
            // table or a bad value.
            Int64 batchNum = 0;

            RDAMaterialNewBatchOut RDA = new RDAMaterialNewBatchOut();
            // CommID and SQLEx are the only item fields set before the GetMaxNum parameter set is
            // built.
            RDA.Item.CommID = CommID;
            RDA.Item.SQLEx = strSQL;

            KernelDev.DataAccess.DbParamters paramters1 = RDA.SQLParamters(DbParamtersEnum.GetMaxNum);

            DataTable dtt2 = DAccess.DataTable(paramters1);

            // Only the first column of the first row is read; any further rows or columns are
            // ignored.
            if (dtt2.Rows.Count > 0)
            {
                try
                {
                    // Worked cases: a cell of "1024" gives 1024; a DBNull cell turns into "" and
                    // Convert.ToInt64 throws FormatException; "12.5" also throws. The empty catch
                    // swallows these, so batchNum stays 0.
                    batchNum = Convert.ToInt64(dtt2.Rows[0][0].ToString());
                }
                catch
                {}
            }
            // Only the result table is disposed here; this.Dispose is not called, unlike in most
            // methods of this class.
            dtt2.Dispose();

            return batchNum;

        }


        /// <summary>
        /// Returns the first cell of the GetMaxNumComm result as text, or "" when there are no
        /// rows; a DBNull cell also becomes "" through ToString, and no parsing or trimming is
        /// done.
        /// </summary>
        public string HSPR_Material_BatchOutGetMaxNumComm(int CommID)
        {
            string code = "";

            RDAMaterialNewBatchOut RDA = new RDAMaterialNewBatchOut();
            RDA.Item.CommID = CommID;

            KernelDev.DataAccess.DbParamters paramters1 = RDA.SQLParamters(DbParamtersEnum.GetMaxNumComm);

            DataTable dtt2 = DAccess.DataTable(paramters1);

            if (dtt2.Rows.Count > 0)
            {
                // The value is taken as returned, unlike HSPR_NewBatchOut_GetMaxBatchID, which
                // converts to Int64.
                code = dtt2.Rows[0][0].ToString();
            }
            dtt2.Dispose();

            this.Dispose();
            return code;

        }




        //HSPR
        public DataTable HSPR_MaterialNewBatchOut_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dtt = null;
            // Pages the Tb_Material_NewBatchOut table directly, not a view.
            string strTableName = "Tb_Material_NewBatchOut";
            string strColNames = "*";
            // Sorts and counts on OutDate rather than IID, so the page order follows the stock-out
            // date.
            string strOrder = "OutDate";
            int intSort = 1;
            string strWhere = "";
            string strCountColName = "OutDate";
            int intSumOrCount = 0;
            strWhere = " " + SQLEx;
            dtt = GetProcCutPages(out Counts, out pageCount, strTableName, strColNames, PageSize,
                                                 PageNo, strOrder, intSort, strWhere, strCountColName, intSumOrCount);
            return dtt;
        }




        /// <summary>
        /// Pages the combined in/out detail view, sorted and counted on AhvID instead of IID.
        /// </summary>
        public DataTable HSPR_Material_NewBatchInOutDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dtt = null;
            string strTableName = "view_Material_NewBatchInOutDetail_Filter";
            string strColNames = "*";
            string strOrder = "AhvID";
            int intSort = 1;
            string strWhere = "";
            string strCountColName = "AhvID";
            int intSumOrCount = 0;

            // As in the other paging methods, SQLEx is joined into the where text after one space.
            strWhere = " " + SQLEx;
                        dtt = GetProcCutPages(out Counts, out pageCount, strTableName, strColNames, PageSize,
                                                 PageNo, strOrder, intSort, strWhere, strCountColName, intSumOrCount);
            return dtt;
        }

        /// <summary>
        /// Sends SQLEx as one NVarChar parameter to the in/out detail filter procedure and returns
        /// its rows.
        /// </summary>
        public DataTable HSPR_Material_NewBatchInOutDetail_Filter(string SQLEx)
        {
            KernelDev.DataAccess.DbParamters paramters1 = new KernelDev.DataAccess.DbParamters();
            paramters1.CommandText = "Proc_Material_NewBatchInOutDetail_Filter";

            paramters1.CommandType = CommandType.StoredProcedure;
            paramters1.ProcParamters = "@SQLEx";
            paramters1.Add("SQLEx", SQLEx, SqlDbType.NVarChar);

            DataTable dtt = DAccess.DataTable(paramters1);

            this.Dispose();

            return dtt;
        }

        /// <summary>
        ///  统计物料出库
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="TypeCode"></param>
        /// <param name="MaterialName"></param>
        /// <param name="OutMan"></param>
        /// <param name="OutStartDate"></param>
        /// <param name="OutEndDate"></param>
        /// <param name="OutTypeCode"></param>
        public void HSPR_NewBatchOutDetail_Statistics(int CommID, string UserCode, string TypeCode, string MaterialName, string OutMan, DateTime OutStartDate, DateTime OutEndDate, string OutTypeCode)
        {
            // Mirrors the stock-in statistics call, but with eight parameters: OutMan takes the
            // place of InDep, the dates are OutStartDate and OutEndDate, and OutTypeCode is added
            // last.
            KernelDev.DataAccess.DbParamters paramters1 = new KernelDev.DataAccess.DbParamters();
            paramters1.CommandText = "Proc_Material_NewBatchOut_Statistics";

            paramters1.CommandType = CommandType.StoredProcedure;
            // Keep this list in the same order as the Add calls below when the procedure's
            // parameters change.
            paramters1.ProcParamters = "@CommID,@UserCode,@TypeCode,@MaterialName,@OutMan,@OutStartDate,@OutEndDate,@OutTypeCode";

            paramters1.Add("CommID", CommID, SqlDbType.Int);
            paramters1.Add("UserCode", UserCode, SqlDbType.NVarChar);
            paramters1.Add("TypeCode", TypeCode, SqlDbType.NVarChar);
            paramters1.Add("MaterialName", MaterialName, SqlDbType.NVarChar);
            paramters1.Add("OutMan", OutMan, SqlDbType.NVarChar);
            paramters1.Add("OutStartDate", OutStartDate, SqlDbType.DateTime);
            paramters1.Add("OutEndDate", OutEndDate, SqlDbType.DateTime);
            paramters1.Add("OutTypeCode", OutTypeCode, SqlDbType.NVarChar);

            // Nothing comes back to the caller; Statistics_CutPage and Statistics_Filter below are
            // the read methods for this part.
            DAccess.Excute(paramters1);

            this.Dispose();
        }

        public DataTable HSPR_NewBatchOutDetail_Statistics_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dtt = null;
            // Pages the Tb_Material_NewBatchOut_Statistic table, ordered and counted on IID.
            string strTableName = "Tb_Material_NewBatchOut_Statistic";
            string strColNames = "*";
            string strOrder = "IID";
            int intSort = 1;
            string strWhere = "";
            string strCountColName = "IID";
            int intSumOrCount = 0;

            strWhere = " " + SQLEx;
            dtt = GetProcCutPages(out Counts, out pageCount, strTableName, strColNames, PageSize,
                                                 PageNo, strOrder, intSort, strWhere, strCountColName, intSumOrCount);
            return dtt;
        }
        public DataTable HSPR_NewBatchOutDetail_Statistics_Filter(string SQLEx)
        {
            // SQLEx goes to the procedure as a parameter, not as query text built here.
            KernelDev.DataAccess.DbParamters paramters1 = new KernelDev.DataAccess.DbParamters();
            paramters1.CommandText = "Proc_Material_NewBatchOutDetail_Statistics_Filter";

            paramters1.CommandType = CommandType.StoredProcedure;
            paramters1.ProcParamters = "@SQLEx";
            paramters1.Add("SQLEx", SQLEx, SqlDbType.NVarChar);

            DataTable dtt = DAccess.DataTable(paramters1);

            this.Dispose();

            return dtt;
        }


		#endregion HSPR_NewBatchOut  相关处理


        //物料出库明细相关
		#region HSPR_NewBatchOutDetail  相关处理
		public void HSPR_NewBatchOutDetail_Insert(ref DBComTables.TELTEVIA.TbMaterialNewBatchOutDetail Item)
		{
			// Same record flow as the stock-in detail methods, using RDAMaterialNewBatchOutDetail
			// and the caller's Item.
			RDAMaterialNewBatchOutDetail RDA = new RDAMaterialNewBatchOutDetail();

			RDA.Item = Item;

			KernelDev.DataAccess.DbParamters Paramters1 = RDA.SQLParamters(DbParamtersEnum.Insert);
            
			DAccess.Excute(Paramters1);
			
			this.Dispose();

		}

		public void HSPR_NewBatchOutDetail_Update(ref DBComTables.TELTEVIA.TbMaterialNewBatchOutDetail Item)
		{
			// Item must already hold every field the update command reads; this method only passes
			// it on.
			RDAMaterialNewBatchOutDetail RDA = new RDAMaterialNewBatchOutDetail();

			RDA.Item = Item;

			KernelDev.DataAccess.DbParamters Paramters1 = RDA.SQLParamters(DbParamtersEnum.Update);

			DAccess.Excute(Paramters1);

			this.Dispose();
		}

		/// <summary>
		/// 按ID删除
		/// </summary>
		/// <param name="IID"></param>
		public void HSPR_NewBatchOutDetail_Delete(Int64 IID)
		{
			RDAMaterialNewBatchOutDetail RDA = new RDAMaterialNewBatchOutDetail();

			// IID is the only field set on the RDA's item before the Delete parameter set is
			// built.
			RDA.Item.IID = IID;

			KernelDev.DataAccess.DbParamters Paramters1 = RDA.SQLParamters(DbParamtersEnum.Delete);

			DAccess.Excute(Paramters1);

			this.Dispose();
		}


        public DataTable HSPR_NewBatchOutDetail_Filter(ref DBComTables.TELTEVIA.TbMaterialNewBatchOutDetail Item)
        {
            RDAMaterialNewBatchOutDetail RDA = new RDAMaterialNewBatchOutDetail();

            RDA.Item = Item;

            // Which Item fields act as criteria is decided by SQLParamters for
            // DbParamtersEnum.Filter.
            KernelDev.DataAccess.DbParamters Paramters1 = RDA.SQLParamters(DbParamtersEnum.Filter);

            DataTable Time = DAccess.DataTable(Paramters1);

            this.Dispose();
            return Time;

        }

        public DataTable HSPR_NewBatchOutDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dtt = null;
            // Pages view_Material_NewBatchOutDetail_Filter, ordered and counted on IID.
            string strTableName = "view_Material_NewBatchOutDetail_Filter";
            string strColNames = "*";
            string strOrder = "IID";
            int intSort = 1;
            string strWhere = "";
            string strCountColName = "IID";
            int intSumOrCount = 0;

            // SQLEx is appended after one space, unchanged.
            strWhere = " " + SQLEx;
            dtt = GetProcCutPages(out Counts, out pageCount, strTableName, strColNames, PageSize,
                                                 PageNo, strOrder, intSort, strWhere, strCountColName, intSumOrCount);
            return dtt;
        }





		#endregion HSPR_NewBatchOutDetail  相关处理

        //仓库盘点相关  盘点汇总表 
        #region   Material_NewCheck_Totalize  相关处理  NewCheck

        public DataTable Material_NewCheck_Totalize_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dtt = null;
            // Pages the check-summary view sorted and counted on TypeID rather than IID.
            string strTableName = "view_Material_Check_Totalize";
            string strColNames = "*";
            string strOrder = "TypeID";
            int intSort = 1;
            string strWhere = "";
            string strCountColName = "TypeID";
            int intSumOrCount = 0;

            // The caller's SQLEx becomes the where text after a leading space.
            strWhere = " " + SQLEx;
            dtt = GetProcCutPages(out Counts, out pageCount, strTableName, strColNames, PageSize,
                                                 PageNo, strOrder, intSort, strWhere, strCountColName, intSumOrCount);
            return dtt;
        }

        public DataTable Material_NewCheck_Totalize_Filter(string SQLEx)
        {//仓库盘点汇总
            // Reads the same summary through a procedure, sending SQLEx as a parameter instead of
            // joining it into text.
            KernelDev.DataAccess.DbParamters paramters1 = new KernelDev.DataAccess.DbParamters();
            paramters1.CommandText = "Proc_Material_Check_Totalize_Filter";

            paramters1.CommandType = CommandType.StoredProcedure;
            paramters1.ProcParamters = "@SQLEx";
            paramters1.Add("SQLEx", SQLEx, SqlDbType.NVarChar);

            DataTable dtt = DAccess.DataTable(paramters1);

            this.Dispose();

            return dtt;
        }



        #endregion

        //仓库盘点相关  盘点统计表 Material_NewStatistics
        #region Material_NewStatistics 相关处理

        public void HSPR_Material_NewStatistics_Insert(int CommID,DateTime StartDate,DateTime EndDate,string UserCode)
        {
            // Runs the statistics insert procedure for a CommID, date range and user. None of the
            // NewStatistics methods call each other, so the order of insert, update, delete and
            // read steps is left to the caller.
            KernelDev.DataAccess.DbParamters paramters1 = new KernelDev.DataAccess.DbParamters();
            paramters1.CommandText = "Proc_Material_NewStatistics_Insert";

            paramters1.CommandType = CommandType.StoredProcedure;
            // Parameter names here match the four Add calls in the same order.
            paramters1.ProcParamters = "@CommID,@StartDate,@EndDate,@UserCode";

            paramters1.Add("CommID", CommID, SqlDbType.Int);
            paramters1.Add("StartDate", StartDate, SqlDbType.DateTime);
            paramters1.Add("EndDate", EndDate, SqlDbType.DateTime);
            paramters1.Add("UserCode", UserCode, SqlDbType.NVarChar);

            DAccess.Excute(paramters1);

            this.Dispose();
        }




        /// <summary>
        /// Takes only StartDate, with no end date, unlike the insert and the ThisStorage and
        /// ThisLibrary calls.
        /// </summary>
        public void HSPR_Material_NewStatistics_Update_Last(int CommID, DateTime StartDate, string UserCode)
        {
            KernelDev.DataAccess.DbParamters paramters1 = new KernelDev.DataAccess.DbParamters();
            paramters1.CommandText = "Proc_Material_NewStatistics_Update_Last";

            paramters1.CommandType = CommandType.StoredProcedure;
            paramters1.ProcParamters = "@CommID,@StartDate,@UserCode";

            paramters1.Add("CommID", CommID, SqlDbType.Int);
            paramters1.Add("StartDate", StartDate, SqlDbType.DateTime);
           paramters1.Add("UserCode", UserCode, SqlDbType.NVarChar);

            DAccess.Excute(paramters1);

            this.Dispose();
        }

        /////过程在库数据整理
        public void HSPR_Material_NewStatistics_Update_ThisStorage(int CommID, DateTime StartDate, DateTime EndDate, string UserCode)
        {
            // Sends the same four values as the insert, to
            // Proc_Material_NewStatistics_ThisStorage.
            KernelDev.DataAccess.DbParamters paramters1 = new KernelDev.DataAccess.DbParamters();
            paramters1.CommandText = "Proc_Material_NewStatistics_ThisStorage";

            paramters1.CommandType = CommandType.StoredProcedure;
            paramters1.ProcParamters = "@CommID,@StartDate,@EndDate,@UserCode";

            paramters1.Add("CommID", CommID, SqlDbType.Int);
            paramters1.Add("StartDate", StartDate, SqlDbType.DateTime);
            paramters1.Add("EndDate", EndDate, SqlDbType.DateTime);
            paramters1.Add("UserCode", UserCode, SqlDbType.NVarChar);

            DAccess.Excute(paramters1);

            this.Dispose();
        }

        ////过程出库数据整理  本期出库数量
        public void HSPR_Material_NewStatistics_Update_ThisLibrary(int CommID, DateTime StartDate, DateTime EndDate, string UserCode)
        {
            // Same four values again, sent to Proc_Material_NewStatistics_ThisLibrary.
            KernelDev.DataAccess.DbParamters paramters1 = new KernelDev.DataAccess.DbParamters();
            paramters1.CommandText = "Proc_Material_NewStatistics_ThisLibrary";

            paramters1.CommandType = CommandType.StoredProcedure;
            paramters1.ProcParamters = "@CommID,@StartDate,@EndDate,@UserCode";

            paramters1.Add("CommID", CommID, SqlDbType.Int);
            paramters1.Add("StartDate", StartDate, SqlDbType.DateTime);
            paramters1.Add("EndDate", EndDate, SqlDbType.DateTime);
            paramters1.Add("UserCode", UserCode, SqlDbType.NVarChar);

            DAccess.Excute(paramters1);

            this.Dispose();
        }

        ///过程账面数据整理  本期账面数量
        public void HSPR_Material_NewStatistics_Update_ThisStock(int CommID, string UserCode)
        {
            // Takes no dates at all, only CommID and UserCode.
            KernelDev.DataAccess.DbParamters paramters1 = new KernelDev.DataAccess.DbParamters();
            paramters1.CommandText = "Proc_Material_NewStatistics_ThisStock";

            paramters1.CommandType = CommandType.StoredProcedure;
            paramters1.ProcParamters = "@CommID,@UserCode";

            paramters1.Add("CommID", CommID, SqlDbType.Int);
            paramters1.Add("UserCode", UserCode, SqlDbType.NVarChar);
            DAccess.Excute(paramters1);

            this.Dispose();
        }

        //查询
        public DataTable HSPR_Material_NewStatistics_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dtt = null;
            // Pages view_Material_NewStatistics_Filter, ordered and counted on IID, with SQLEx
            // appended after one space.
            string strTableName = "view_Material_NewStatistics_Filter";
            string strColNames = "*";
            string strOrder = "IID";
            int intSort = 1;
            string strWhere = "";
            string strCountColName = "IID";
            int intSumOrCount = 0;

            strWhere = " "+ SQLEx;
            dtt = GetProcCutPages(out Counts, out pageCount, strTableName, strColNames, PageSize,
                                                 PageNo, strOrder, intSort, strWhere, strCountColName, intSumOrCount);
            return dtt;
        }


        /// <summary>
        /// 根据多种条件查
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable HSPR_Material_NewStatistics_Filter(string SQLEx)
        {
            // Sends SQLEx as one NVarChar procedure parameter and returns the rows.
            KernelDev.DataAccess.DbParamters paramters1 = new KernelDev.DataAccess.DbParamters();
            paramters1.CommandText = "Proc_Material_NewStatistics_Filter";

            paramters1.CommandType = CommandType.StoredProcedure;
            paramters1.ProcParamters = "@SQLEx";
            paramters1.Add("SQLEx", SQLEx, SqlDbType.NVarChar);

            DataTable dtt = DAccess.DataTable(paramters1);

            this.Dispose();

            return dtt;
        }

        /// <summary>
        /// Deletes by CommID and UserCode together, not by a row IID.
        /// </summary>
        public void HSPR_Material_NewStatistics_Delete(int CommID, string UserCode)
        {
            KernelDev.DataAccess.DbParamters paramters1 = new KernelDev.DataAccess.DbParamters();
            paramters1.CommandText = "Proc_Material_NewStatistics_Delete";

            paramters1.CommandType = CommandType.StoredProcedure;
            paramters1.ProcParamters = "@CommID,@UserCode";

            paramters1.Add("CommID", CommID, SqlDbType.Int);
            paramters1.Add("UserCode", UserCode, SqlDbType.NVarChar);

            DAccess.Excute(paramters1);

            this.Dispose();
        }


		#endregion 

		
		
		

        //会所采购计划单 相关处理
		#region Club_PurchasePlan  相关处理
		public void Club_PurchasePlan_Insert(ref DBComTables.Club.TbClubPurchasePlan Item)
		{
			// Same record flow as the material methods, with RDAClubPurchasePlan and a
			// TbClubPurchasePlan item.
			RDAClubPurchasePlan RDA = new RDAClubPurchasePlan();

			RDA.Item = Item;

			KernelDev.DataAccess.DbParamters Paramters1 = RDA.SQLParamters(DbParamtersEnum.Insert);
            
			DAccess.Excute(Paramters1);
			
			this.Dispose();

		}

		public void Club_PurchasePlan_Update(ref DBComTables.Club.TbClubPurchasePlan Item)
		{
			// Item must already hold the fields the update command reads; nothing is set here.
			RDAClubPurchasePlan RDA = new RDAClubPurchasePlan();

			RDA.Item = Item;

			KernelDev.DataAccess.DbParamters Paramters1 = RDA.SQLParamters(DbParamtersEnum.Update);

			DAccess.Excute(Paramters1);

			this.Dispose();
		}

		/// <summary>
		/// 按ID删除
		/// </summary>
		/// <param name="InfoId"></param>
		public void Club_PurchasePlan_Delete(int InfoId)
		{
			RDAClubPurchasePlan RDA = new RDAClubPurchasePlan();

			// InfoId is an int here, while the material deletes take Int64 keys; it is the only
			// field set before the Delete parameters are built.
			RDA.Item.InfoId = InfoId;

			KernelDev.DataAccess.DbParamters Paramters1 = RDA.SQLParamters(DbParamtersEnum.Delete);

			DAccess.Excute(Paramters1);

			this.Dispose();
		}


        public DataTable Club_PurchasePlan_Filter(ref DBComTables.Club.TbClubPurchasePlan Item)
        {
            RDAClubPurchasePlan RDA = new RDAClubPurchasePlan();

            RDA.Item = Item;

            // Criteria come from whichever Item fields SQLParamters uses for
            // DbParamtersEnum.Filter.
            KernelDev.DataAccess.DbParamters Paramters1 = RDA.SQLParamters(DbParamtersEnum.Filter);

            DataTable Time = DAccess.DataTable(Paramters1);

            this.Dispose();
            return Time;

        }

        /// <summary>
        /// Unlike the other paging methods, this one calls GetProcCutPagesPage and passes a
        /// complete SELECT statement as its where argument; the view name is still passed as
        /// strTableName.
        /// </summary>
        public DataTable Material_PurchasePlan_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dtt = null;
            string strTableName = "View_Club_PurchasePlan_Filter";
            string strColNames = "*";
            // Sorts on PlanDate but counts on InfoId, so the sort and count columns differ here.
            string strOrder = "PlanDate";
            int intSort = 1;
            string strWhere = "";
            string strCountColName = "InfoId";
            int intSumOrCount = 0;

            strWhere = " ";

            // The text begins with SELECT and ends with WHERE 1=1, which is always true, so for
            // valid SQL SQLEx must be empty or start with a connective such as AND. Example: "AND
            // InfoId > 10" gives "SELECT * FROM View_Club_PurchasePlan_Filter WHERE 1=1 AND InfoId
            // > 10"; an empty SQLEx selects the whole view.
            strWhere = "SELECT * FROM View_Club_PurchasePlan_Filter WHERE 1=1 " + SQLEx;

            dtt = GetProcCutPagesPage(out Counts, out pageCount, strTableName, strColNames, PageSize,
                                                  PageNo, strOrder, intSort, strWhere, strCountColName, intSumOrCount);
            return dtt;
        }

        /// <summary>
        /// Passes only InfoId to Proc_Club_PurchasePlanCheckPass and returns nothing; what the
        /// check changes is decided by the procedure.
        /// </summary>
        public void HSPR_Club_PurchasePlanCheckPass(int InfoId)
        {
            KernelDev.DataAccess.DbParamters paramters1 = new KernelDev.DataAccess.DbParamters();
            paramters1.CommandText = "Proc_Club_PurchasePlanCheckPass";

            paramters1.CommandType = CommandType.StoredProcedure;
            paramters1.ProcParamters = "@InfoId";
            paramters1.Add("InfoId", InfoId, SqlDbType.Int);

            DAccess.Excute(paramters1);

            this.Dispose();
        }

		#endregion Club_PurchasePlan  相关处理
        //库存统计 相关处理
        #region Club_StoreStat  相关处理

        public DataTable Club_StoreStat1(string OrganCode, string  CommID, string StartDate, string EndDate, string WareHouseID)
        {

			// Every argument, including CommID and the two dates, is a string sent as VarChar, so
			// date format and number text are whatever the caller supplies; nothing is parsed
			// here.
			KernelDev.DataAccess.DbParamters paramters1 = new KernelDev.DataAccess.DbParamters();
            paramters1.CommandText = "Proc_Club_StoreStat1";

            paramters1.CommandType = CommandType.StoredProcedure;
			// The five names here match the Add calls below in the same order.
			paramters1.ProcParamters = "@OrganCode,@CommID,@StartDate,@EndDate,@WareHouseID";
			paramters1.Add("OrganCode", OrganCode, SqlDbType.VarChar);
			paramters1.Add("CommID", CommID, SqlDbType.VarChar);
			paramters1.Add("StartDate", StartDate, SqlDbType.VarChar);
			paramters1.Add("EndDate", EndDate, SqlDbType.VarChar);
			paramters1.Add("WareHouseID", WareHouseID, SqlDbType.VarChar);

			DataTable dtt = DAccess.DataTable(paramters1);

			this.Dispose();

            return dtt;

        }


        public DataTable Club_StoreStat2(string OrganCode, string CommID, string StartDate, string EndDate, string WareHouseID)
        {//商品库存即时查询


			// Takes the same five parameters as Club_StoreStat1 but calls Proc_Club_StoreStat2.
			KernelDev.DataAccess.DbParamters paramters1 = new KernelDev.DataAccess.DbParamters();
            paramters1.CommandText = "Proc_Club_StoreStat2";

            paramters1.CommandType = CommandType.StoredProcedure;
			paramters1.ProcParamters = "@OrganCode,@CommID,@StartDate,@EndDate,@WareHouseID";
			paramters1.Add("OrganCode", OrganCode, SqlDbType.VarChar);
			paramters1.Add("CommID", CommID, SqlDbType.VarChar);
			paramters1.Add("StartDate", StartDate, SqlDbType.VarChar);
			paramters1.Add("EndDate", EndDate, SqlDbType.VarChar);
			paramters1.Add("WareHouseID", WareHouseID, SqlDbType.VarChar);

			DataTable dtt = DAccess.DataTable(paramters1);

			this.Dispose();

			return dtt;

        }

        public DataTable Club_StoreStat3(string OrganCode,string CommID, string StartDate, string EndDate, string WareHouseID,string SelType)
        {////商品类别库存明细统计表(单个库)


			KernelDev.DataAccess.DbParamters paramters1 = new KernelDev.DataAccess.DbParamters();
            paramters1.CommandText = "Proc_Club_StoreStat3";

            paramters1.CommandType = CommandType.StoredProcedure;
            // Adds SelType as a sixth VarChar parameter after the five shared with the first two
            // reports.
            paramters1.ProcParamters = "@OrganCode,@CommID,@StartDate,@EndDate,@WareHouseID,@SelType";

			paramters1.Add("OrganCode", OrganCode, SqlDbType.VarChar);
			paramters1.Add("CommID", CommID, SqlDbType.VarChar);
			paramters1.Add("StartDate", StartDate, SqlDbType.VarChar);
			paramters1.Add("EndDate", EndDate, SqlDbType.VarChar);
			paramters1.Add("WareHouseID", WareHouseID, SqlDbType.VarChar);
            paramters1.Add("SelType", SelType, SqlDbType.VarChar);

			DataTable dtt = DAccess.DataTable(paramters1);

			this.Dispose();

			return dtt;

        }

        public DataTable Club_StoreStat4(string OrganCode,string CommID, string StartDate, string EndDate)
        {//商品类别库存总账明细统计表（合计库）


			KernelDev.DataAccess.DbParamters paramters1 = new KernelDev.DataAccess.DbParamters();
            paramters1.CommandText = "Proc_Club_StoreStat4";

            paramters1.CommandType = CommandType.StoredProcedure;
            // Has no WareHouseID, so the procedure gets only the organisation, community and date
            // range.
            paramters1.ProcParamters = "@OrganCode,@CommID,@StartDate,@EndDate";
			paramters1.Add("OrganCode", OrganCode, SqlDbType.VarChar);
			paramters1.Add("CommID", CommID, SqlDbType.VarChar);
			paramters1.Add("StartDate", StartDate, SqlDbType.VarChar);
			paramters1.Add("EndDate", EndDate, SqlDbType.VarChar);
			
			DataTable dtt = DAccess.DataTable(paramters1);

			this.Dispose();

			return dtt;

        }

        public DataTable Club_StoreStat5(string OrganCode,string CommID, string StartDate, string EndDate, string WareHouseID, string MerchName)
        {////商品选定统计，显示选定商品


			KernelDev.DataAccess.DbParamters paramters1 = new KernelDev.DataAccess.DbParamters();
            paramters1.CommandText = "Proc_Club_StoreStat5";

            paramters1.CommandType = CommandType.StoredProcedure;
            // Adds MerchName after WareHouseID; like the other values it is sent as VarChar text.
            paramters1.ProcParamters = "@OrganCode,@CommID,@StartDate,@EndDate,@WareHouseID,@MerchName";
			paramters1.Add("OrganCode", OrganCode, SqlDbType.VarChar);
			paramters1.Add("CommID", CommID, SqlDbType.VarChar);
			paramters1.Add("StartDate", StartDate, SqlDbType.VarChar);
			paramters1.Add("EndDate", EndDate, SqlDbType.VarChar);
			paramters1.Add("WareHouseID", WareHouseID, SqlDbType.VarChar);
			paramters1.Add("MerchName", MerchName, SqlDbType.VarChar);

			DataTable dtt = DAccess.DataTable(paramters1);

			this.Dispose();

			return dtt;

        }

        public DataTable Club_StoreStat6(string OrganCode,string CommID, string StartDate, string EndDate, string WareHouseID, string MerchName,
            string AssetState,string MerchCode,string IsAsset)
        {//商品一单一品资产填充
            {
				// The extra inner braces only scope these locals; the method returns from inside
				// them.
				KernelDev.DataAccess.DbParamters paramters1 = new KernelDev.DataAccess.DbParamters();
                paramters1.CommandText = "Proc_Club_StoreStat6";

                paramters1.CommandType = CommandType.StoredProcedure;
                // Nine parameters in this order; AssetState, MerchCode and IsAsset are added after
                // the six shared with Club_StoreStat5.
                paramters1.ProcParamters = "@OrganCode,@CommID,@StartDate,@EndDate,@WareHouseID,@MerchName,@AssetState,@MerchCode,@IsAsset";
				paramters1.Add("OrganCode", OrganCode, SqlDbType.VarChar);
				paramters1.Add("CommID", CommID, SqlDbType.VarChar);
				paramters1.Add("StartDate", StartDate, SqlDbType.VarChar);
				paramters1.Add("EndDate", EndDate, SqlDbType.VarChar);
				paramters1.Add("WareHouseID", WareHouseID, SqlDbType.VarChar);
				paramters1.Add("MerchName", MerchName, SqlDbType.VarChar);
                paramters1.Add("AssetState", AssetState, SqlDbType.VarChar);
                paramters1.Add("MerchCode", MerchCode, SqlDbType.VarChar);
                paramters1.Add("IsAsset", IsAsset, SqlDbType.VarChar);

				DataTable dtt = DAccess.DataTable(paramters1);

				this.Dispose();

				return dtt;
                
            }

        }














        #endregion Club_StoreStat 相关处理
    }
}
