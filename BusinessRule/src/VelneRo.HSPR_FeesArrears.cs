/*
 * Manages arrears types and arrears records and runs the stored procedures that create an arrears
 * run and update its fee details. Type and record CRUD goes through RDAHSPRFeesArrearsType and
 * RDAHSPRFeesArrears rule objects, which build the command from an item and a DbParamtersEnum, and
 * DAccess.DataTable runs every such command, including inserts and deletes. InsertAuto takes a
 * different route: it registers an output parameter and reads back the new ArrearsID. The detail
 * methods all send an ArrearsID, a community and three date strings typed DateTime, with the
 * offset variants adding an IsHis flag. Each method calls Dispose on this instance before it
 * returns.
 */
using System;
using KernelDev.DataAccess;
using System.Data;
using DBComTables.Charges;
using RuleDataAchieve;
using RuleDataAchieve.Charges;
using KernelDev;


namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 欠费类型设置
        #region TbHSPRFeesArrearsType
        public void HSPR_FeesArrearsType_Base_Insert(ref TbHSPRFeesArrearsType Item)
        {
            // Even the insert runs through DAccess.DataTable, and the returned table is not used,
            // so the caller gets no result back.
            RDAHSPRFeesArrearsType Rule = new RDAHSPRFeesArrearsType();
            Rule.Item = Item;
            DbParamters dbparm = Rule.SQLParamters(DbParamtersEnum.Insert);
            DataTable dt = DAccess.DataTable(dbparm);
            Dispose();
        }

        public void HSPR_FeesArrearsType_Base_Update(ref TbHSPRFeesArrearsType Item)
        {
            RDAHSPRFeesArrearsType Rule = new RDAHSPRFeesArrearsType();
            Rule.Item = Item;
            DbParamters dbparm = Rule.SQLParamters(DbParamtersEnum.Update);
            DataTable dt = DAccess.DataTable(dbparm);
            Dispose();
        }

        public void HSPR_FeesArrearsType_Base_Delete(string ArrearsTypeCode)
        {
            RDAHSPRFeesArrearsType Rule = new RDAHSPRFeesArrearsType();
            // Arrears types are keyed by the string ArrearsTypeCode rather than a numeric id.
            Rule.Item.ArrearsTypeCode = ArrearsTypeCode;
            DbParamters dbparm = Rule.SQLParamters(DbParamtersEnum.Delete);
            DataTable dt = DAccess.DataTable(dbparm);
            Dispose();
        }

        public DataTable HSPR_FeesArrearsType_Base_Filter(ref TbHSPRFeesArrearsType Item)
        {
            RDAHSPRFeesArrearsType Rule = new RDAHSPRFeesArrearsType();
            Rule.Item = Item;
            DbParamters dbparm = Rule.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(dbparm);
            Dispose();
            return dt;
        }

        /// <summary>
        /// Returns the first column of the first row as an int, and 0 in every other case. An empty
        /// result skips the parse; a cell that converts fails the parse and lands in the empty
        /// catch. A cell holding "12" gives 12, while a DBNull cell becomes "" and throws
        /// FormatException, so the result stays 0.
        /// </summary>
        public int HSPR_FeesArrearsType_GetSNum(string ArrearsTypeCode)
        {

            int SNum = 0;
            RDAHSPRFeesArrearsType Rule = new RDAHSPRFeesArrearsType();
            Rule.Item.ArrearsTypeCode = ArrearsTypeCode;
            DbParamters dbparm = Rule.SQLParamters(DbParamtersEnum.GetSNum);
            DataTable dt = DAccess.DataTable(dbparm);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    SNum = Convert.ToInt32(dt.Rows[0][0].ToString());
                }
                catch { }
            }
            // The table is disposed here because, unlike the other methods, this one consumes it
            // instead of returning it.
            dt.Dispose();
            Dispose();
            return SNum;
        }

        #endregion

        #endregion

        #region 欠费记录,
        #region TbHSPRFeesarrears
        /// <summary>
        /// Arrears records use the same rule-object pattern as the types above but are keyed by the
        /// Int64 ArrearsID.
        /// </summary>
        public void HSPR_FeesArrears_Base_Insert(ref TbHSPRFeesArrears Item)
        {
            RDAHSPRFeesArrears Rule = new RDAHSPRFeesArrears();
            Rule.Item = Item;
            DbParamters dbparm = Rule.SQLParamters(DbParamtersEnum.Insert);
            DataTable dt = DAccess.DataTable(dbparm);
            Dispose();
        }

        public void HSPR_FeesArrears_Base_Update(ref TbHSPRFeesArrears Item)
        {
            RDAHSPRFeesArrears Rule = new RDAHSPRFeesArrears();
            Rule.Item = Item;
            DbParamters dbparm = Rule.SQLParamters(DbParamtersEnum.Update);
            DataTable dt = DAccess.DataTable(dbparm);
            Dispose();
        }

        public void HSPR_FeesArrears_Base_Delete(Int64 ArrearsID)
        {
            RDAHSPRFeesArrears Rule = new RDAHSPRFeesArrears();
            // Only ArrearsID is set on the rule's own Item before the delete command is built.
            Rule.Item.ArrearsID = ArrearsID;
            DbParamters dbparm = Rule.SQLParamters(DbParamtersEnum.Delete);
            DataTable dt = DAccess.DataTable(dbparm);
            Dispose();
        }

        public DataTable HSPR_FeesArrears_Base_Filter(ref TbHSPRFeesArrears Item)
        {
            RDAHSPRFeesArrears Rule = new RDAHSPRFeesArrears();
            Rule.Item = Item;
            DbParamters dbparm = Rule.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(dbparm);
            Dispose();
            return dt;
        }

        public DataTable HSPR_FeesArrears_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Pages over the filter view rather than the table, keyed on ArrearsID; orderType is 1
            // here, where the help paging uses 0.
            string tableEx = "view_HSPR_FeesArrears_Filter";
            string selectField = "*";
            string primaryKey = "ArrearsID";
            int orderType = 1;
            string sqlEx = "";
            string tempKey = "ArrearsID";
            int tempOrderType = 0;
            sqlEx = " ";
            sqlEx += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, tableEx, selectField, PageSize, PageNo, primaryKey, orderType, sqlEx, tempKey, tempOrderType);
            return dt;
        }
        #endregion
        #endregion

        /// <summary>
        /// 欠费自动定义
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="FeesStartDate"></param>
        /// <param name="FeesEndDate"></param>
        /// <param name="UserCode"></param>
        public Int64 HSPR_FeesArrears_InsertAuto(int CommID, string FeesStartDate, string FeesEndDate, string ChargeCutDate, string UserCode)
        {
            // Stays 0 unless the procedure sets the output parameter.
            Int64 ArrearsID = 0;
            DbParamters dbparm = new DbParamters();
            dbparm.CommandText = "Proc_HSPR_FeesArrears_InsertAuto";
            dbparm.CommandType = CommandType.StoredProcedure;
            dbparm.ProcParamters = "@CommID,@FeesStartDate,@FeesEndDate,@ChargeCutDate,@UserCode";
            dbparm.Add("CommID", CommID, SqlDbType.Int);
            // The date arguments are strings but are tagged DateTime, so the text has to be in a
            // form the conversion accepts.
            dbparm.Add("FeesStartDate", FeesStartDate, SqlDbType.DateTime);
            dbparm.Add("FeesEndDate", FeesEndDate, SqlDbType.DateTime);
            dbparm.Add("ChargeCutDate", ChargeCutDate, SqlDbType.DateTime);
            dbparm.Add("UserCode", UserCode, 20);
            // The call is made in steps: PrepareCall loads the command, the output @ArrearsID is
            // registered, DataTable() then executes it with no argument, and only after that can
            // GetInt64 read the value the procedure assigned.
            DAccess.PrepareCall(dbparm);
            // The output name is registered with its @ prefix but read back below as "ArrearsID"
            // without it.
            DAccess.RegisterOutParameter("@ArrearsID", SqlDbType.BigInt,0);
            DataTable dt = DAccess.DataTable();
            ArrearsID=DAccess.GetInt64("ArrearsID");
            Dispose();
            return ArrearsID;
        }


        /// <summary>
        /// 初始化费用明细表
        /// </summary>
        /// <param name="ArrearsID"></param>
        /// <param name="CommID"></param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="CutEndDate"></param>
        public void HSPR_FeesArrearsDetail_InsInitFees(Int64 ArrearsID, int CommID, string FeeDueDate1, string FeeDueDate2, string CutEndDate)
        {
            // Fills the detail table for one arrears id across the FeeDueDate1 to FeeDueDate2
            // window, with CutEndDate sent as a third date.
            DbParamters dbparm = new DbParamters();
            dbparm.CommandText = "Proc_HSPR_FeesArrearsDetail_InsInitFees";
            dbparm.CommandType = CommandType.StoredProcedure;
            dbparm.ProcParamters = "@ArrearsID,@CommID,@FeeDueDate1,@FeeDueDate2,@CutEndDate";
            dbparm.Add("ArrearsID", ArrearsID, SqlDbType.BigInt);
            dbparm.Add("CommID", CommID, SqlDbType.Int);
            dbparm.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dbparm.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dbparm.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            DAccess.Excute(dbparm);
            Dispose();
        }

        /// <summary>
        /// 已交更新费用明细表
        /// </summary>
        /// <param name="ArrearsID"></param>
        /// <param name="CommID"></param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="CutEndDate"></param>
        public void HSPR_FeesArrearsDetail_PaidUpdate(Int64 ArrearsID, int CommID, string FeeDueDate1, string FeeDueDate2, string CutEndDate)
        {
            DbParamters dbparm = new DbParamters();
            // Takes the same five inputs as the initial fill, sent to the procedure that applies
            // paid amounts.
            dbparm.CommandText = "Proc_HSPR_FeesArrearsDetail_PaidUpdate";
            dbparm.CommandType = CommandType.StoredProcedure;
            dbparm.ProcParamters = "@ArrearsID,@CommID,@FeeDueDate1,@FeeDueDate2,@CutEndDate";
            dbparm.Add("ArrearsID", ArrearsID, SqlDbType.BigInt);
            dbparm.Add("CommID", CommID, SqlDbType.Int);
            dbparm.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dbparm.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dbparm.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            DAccess.Excute(dbparm);
            Dispose();
        }

        /// <summary>
        /// 抵收费用明细更新-定金抵收
        /// </summary>
        /// <param name="ArrearsID"></param>
        /// <param name="CommID"></param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="CutEndDate"></param>
        public void HSPR_FeesArrearsDetail_OffsetPreUpdate(Int64 ArrearsID, int CommID, string FeeDueDate1, string FeeDueDate2, string CutEndDate, int IsHis)
        {
            // The offset procedures add IsHis, sent as SmallInt, so the int passed in has to fit
            // in -32768 to 32767.
            DbParamters dbparm = new DbParamters();
            dbparm.CommandText = "Proc_HSPR_FeesArrearsDetail_OffsetPreUpdate";
            dbparm.CommandType = CommandType.StoredProcedure;
            dbparm.ProcParamters = "@ArrearsID,@CommID,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@IsHis";
            dbparm.Add("ArrearsID", ArrearsID, SqlDbType.BigInt);
            dbparm.Add("CommID", CommID, SqlDbType.Int);
            dbparm.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dbparm.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dbparm.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            dbparm.Add("IsHis", IsHis, SqlDbType.SmallInt);
            DAccess.Excute(dbparm);
            Dispose();
        }

        /// <summary>
        /// 抵收费用记录更新-定金抵收明细删除
        /// </summary>
        /// <param name="ArrearsID"></param>
        /// <param name="CommID"></param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="CutEndDate"></param>
        public void HSPR_FeesArrearsDetail_OffsetPreDelUpdate(Int64 ArrearsID, int CommID, string FeeDueDate1, string FeeDueDate2, string CutEndDate, int IsHis)
        {
            // This is the removal counterpart of the deposit offset update above, with identical
            // parameters.
            DbParamters dbparm = new DbParamters();
            dbparm.CommandText = "Proc_HSPR_FeesArrearsDetail_OffsetPreDelUpdate";
            dbparm.CommandType = CommandType.StoredProcedure;
            dbparm.ProcParamters = "@ArrearsID,@CommID,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@IsHis";
            dbparm.Add("ArrearsID", ArrearsID, SqlDbType.BigInt);
            dbparm.Add("CommID", CommID, SqlDbType.Int);
            dbparm.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dbparm.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dbparm.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            dbparm.Add("IsHis", IsHis, SqlDbType.SmallInt);
            DAccess.Excute(dbparm);
            Dispose();
        }

        /// <summary>
        /// 抵收费用记录更新-减免抵收
        /// </summary>
        /// <param name="ArrearsID"></param>
        /// <param name="CommID"></param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="CutEndDate"></param>
        public void HSPR_FeesArrearsDetail_OffsetWaivUpdate(Int64 ArrearsID, int CommID, string FeeDueDate1, string FeeDueDate2, string CutEndDate, int IsHis)
        {
            // Same parameters again, sent to the waiver-offset procedure.
            DbParamters dbparm = new DbParamters();
            dbparm.CommandText = "Proc_HSPR_FeesArrearsDetail_OffsetWaivUpdate";
            dbparm.CommandType = CommandType.StoredProcedure;
            dbparm.ProcParamters = "@ArrearsID,@CommID,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@IsHis";
            dbparm.Add("ArrearsID", ArrearsID, SqlDbType.BigInt);
            dbparm.Add("CommID", CommID, SqlDbType.Int);
            dbparm.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dbparm.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dbparm.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            dbparm.Add("IsHis", IsHis, SqlDbType.SmallInt);
            DAccess.Excute(dbparm);
            Dispose();
        }

        /// <summary>
        /// 抵收费用记录更新-减免抵收明细删除
        /// </summary>
        /// <param name="ArrearsID"></param>
        /// <param name="CommID"></param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="CutEndDate"></param>
        public void HSPR_FeesArrearsDetail_OffsetWaivDelUpdate(Int64 ArrearsID, int CommID, string FeeDueDate1, string FeeDueDate2, string CutEndDate, int IsHis)
        {
            // This is the removal counterpart of the waiver offset; all four offset methods share
            // one parameter list, so a change to it touches each of them.
            DbParamters dbparm = new DbParamters();
            dbparm.CommandText = "Proc_HSPR_FeesArrearsDetail_OffsetWaivDelUpdate";
            dbparm.CommandType = CommandType.StoredProcedure;
            dbparm.ProcParamters = "@ArrearsID,@CommID,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@IsHis";
            dbparm.Add("ArrearsID", ArrearsID, SqlDbType.BigInt);
            dbparm.Add("CommID", CommID, SqlDbType.Int);
            dbparm.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dbparm.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dbparm.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            dbparm.Add("IsHis", IsHis, SqlDbType.SmallInt);
            DAccess.Excute(dbparm);
            Dispose();
        }
    }
}
