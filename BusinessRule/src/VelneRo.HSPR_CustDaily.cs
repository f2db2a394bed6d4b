/*
 * Wraps the database work on customer daily charge records for the partial class VelneRo. The Base
 * methods hand a TbHSPRCustDaily item to RDAHSPRCustDaily, which supplies the command for insert,
 * update, delete, filter, max-number or bulk delete, and DAccess runs that command. The other
 * methods build stored-procedure calls directly with DbParamters, or page through the
 * view_HSPR_CustDaily_Filter view with GetProcCutPages. Insert gets its DailyID from
 * HSPR_CustDaily_GetMaxNum before it builds the insert command. Every public method except the
 * paging one calls this.Dispose() after its command has run.
 */
using DBComTables.Charges;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.Charges;
using System;
using System.Data;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 业主业务

        #region 收费业务
        /// <summary>
        /// 插入，DailyID 取最大编号
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_CustDaily_Base_Insert(ref TbHSPRCustDaily Item)
        {
            {
                // The number comes from the GetMaxNum command for this item's CommID, with an
                // empty extra filter. It is stored on Item before the insert command is built, and
                // because Item is passed by ref, the caller sees the assigned DailyID. If the
                // lookup finds no row or an unreadable value, DailyID becomes 0.
                long t = HSPR_CustDaily_GetMaxNum(Item.CommID, "");
                Item.DailyID = t;

                RDAHSPRCustDaily RDA = new RDAHSPRCustDaily ();
                RDA.Item = Item;

                // SQLParamters is asked only after RDA.Item is assigned, so the command carries
                // the DailyID set just above. The insert runs without reading anything back.
                DbParamters Proc = RDA.SQLParamters(DbParamtersEnum.Insert);
                DAccess.Excute(Proc);
                // Dispose runs only after Excute returns, so an exception from Excute skips it.
                this.Dispose();
            }
        }
        public void HSPR_CustDaily_Base_Update(ref TbHSPRCustDaily Item)
        {
            {
                // No DailyID is assigned here, so the update command receives whatever key and
                // fields the caller already put in Item.
                RDAHSPRCustDaily RDA = new RDAHSPRCustDaily();
                RDA.Item = Item;
                DbParamters Proc = RDA.SQLParamters(DbParamtersEnum.Update);
                DAccess.Excute(Proc);

                this.Dispose();
            }
        }

        public void HSPR_CustDaily_Base_Delete(long DailyID)
        {
            {
                RDAHSPRCustDaily RDA = new RDAHSPRCustDaily();
                // Only DailyID is set, on the Item that the new RDAHSPRCustDaily already holds.
                // Every other field keeps the value that object started with.
                RDA.Item.DailyID = DailyID;
                DbParamters Proc = RDA.SQLParamters(DbParamtersEnum.Delete);
                DAccess.Excute(Proc);

                this.Dispose();
            }
        }

        public DataTable HSPR_CustDaily_Base_Filter(ref TbHSPRCustDaily Item)
        {
            RDAHSPRCustDaily RDA = new RDAHSPRCustDaily();
            RDA.Item = Item;
            DbParamters Proc = RDA.SQLParamters(DbParamtersEnum.Filter);
            // The table is read into DTb before Dispose runs and is returned after it.
            DataTable DTb = DAccess.DataTable(Proc);
            this.Dispose();
            return DTb;
        }

        /// <summary>
        /// 取最大编号号
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="strSQL"></param>
        /// <returns></returns>
        long HSPR_CustDaily_GetMaxNum(int CommID, string strSQL)
        {
            // MaxNum stays 0 unless the first column of the first row converts to a long, so an
            // empty result and a failed conversion both give 0.
            long MaxNum=0 ;
            RDAHSPRCustDaily RDA = new RDAHSPRCustDaily();
            RDA.Item.CommID= CommID;
            RDA.Item.SQLEx = strSQL;
      
            DbParamters Proc = RDA.SQLParamters(DbParamtersEnum.GetMaxNum);

            DataTable tb = DAccess.DataTable(Proc);
            if (tb.Rows.Count > 0)
            {

                try
                {
                    // The cell goes through ToString first. A cell holding 57 becomes "57" and
                    // then 57. A DBNull cell becomes "", and a cell holding 57.5 becomes "57.5";
                    // both throw a FormatException, which the empty catch swallows, leaving 0.
                    MaxNum = Convert.ToInt64(tb.Rows[0][0].ToString());
                }
                catch
                { }
            }
            // This helper disposes only its own table. Unlike the public methods, it does not call
            // this.Dispose().
            tb.Dispose();
            return MaxNum;
        }

        #region 检索收费信息；
        /// <summary>
        /// 检索收费信息,可分页；
        /// </summary>  
        /// <param name="pageCount">总页数</param> 
        /// <param name="Counts">总记录数</param> 
        /// <param name="SQLEx">扩展查询字段(传入Where开始的字符串)</param> 
        /// <param name="PageNo">页号</param> 
        /// <param name="PageSize">每页的记录数</param> 
        /// <returns></returns> 
        public DataTable HSPR_CustDaily_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable DTb = null;

            // Pages view_HSPR_CustDaily_Filter, all columns, ordered by DailyID with OrderType 0
            // and IsGroup 0.
            string TableName = "view_HSPR_CustDaily_Filter";
            string Column = "*";
            string OrderStr = "DailyID";
            int OrderType = 0;
            string WhereStr = "";
            string GroupColumn = "DailyID";
            int IsGroup = 0;
            // WhereStr starts as a single space, and SQLEx is appended as raw text. Per the
            // parameter doc, SQLEx starts with a Where clause. An empty SQLEx leaves just " ".
            WhereStr = " ";
            WhereStr += SQLEx;

            // GetProcCutPages takes Counts before pageCount, the reverse of this method's own out
            // parameters. Each value still lands in the variable of the same name.
            DTb = GetProcCutPages(out Counts, out pageCount, TableName, Column, PageSize, PageNo, OrderStr, OrderType, WhereStr
                , GroupColumn, IsGroup);
            return DTb;
        }
        #endregion

        #region 清除临时数据
       /// <summary>
       /// 清除提取记录
       /// </summary>
        public void HSPR_CustDaily_Base_DeleteMain(int CommID, string UserCode)
        {
           RDAHSPRCustDaily  RDA = new RDAHSPRCustDaily();
            RDA.Item.CommID = CommID;
            // CommID and UserCode are both set before the DeleteMain command is requested, so the
            // command sees both values.
            RDA.Item.UserCode = UserCode;

            DbParamters Proc = RDA.SQLParamters(DbParamtersEnum.DeleteMain);
            DAccess.Excute(Proc);
            this.Dispose();

        }
        /// <summary>
        /// 清除提取记录
        /// </summary>
        public void HSPR_CustDaily_Base_DeleteMain(int CommID)
        {
            RDAHSPRCustDaily RDA = new RDAHSPRCustDaily();
            // This overload sends the same DeleteMain command as the one above. UserCode is left
            // as the fresh RDAHSPRCustDaily had it, so any difference in which rows are removed
            // comes from that value.
            RDA.Item.CommID = CommID;

            DbParamters Proc = RDA.SQLParamters(DbParamtersEnum.DeleteMain);
            DAccess.Excute(Proc);
            this.Dispose();

        }
        #endregion


        #region 生成中间表，

        /// <summary>
        /// 临时记录提取 收费项列表
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="ChargeMode"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="StateDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="FlagKeyAll"></param>
        public DataTable HSPR_CustDaily_CreFilter(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll
            , int IDel)
        {
            DbParamters Proc = new DbParamters();
            Proc.CommandText = "Proc_HSPR_CustDaily_CreFilter";
            Proc.CommandType = CommandType.StoredProcedure;
            // These names match the nine Add calls below, in the same order; keep the two in step
            // when adding or renaming a parameter.
            Proc.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@IDel";
            Proc.Add("CommID", CommID, SqlDbType.Int);
            Proc.Add("UserCode", UserCode, 20);
            Proc.Add("ChargeMode", ChargeMode);
            Proc.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            Proc.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            // The dates arrive as strings but are declared DateTime, so they must be text the
            // DateTime conversion accepts.
            Proc.Add("StateDate", StateDate, SqlDbType.DateTime);
            Proc.Add("EndDate", EndDate, SqlDbType.DateTime);
            Proc.Add("FlagKeyAll", FlagKeyAll, 20);
            // IDel is the only parameter this call has beyond the eight it shares with
            // AdvanceCreFilter, ProcFilter and RefundFilter.
            Proc.Add("IDel", IDel, SqlDbType.Int);

            DataTable DTb = DAccess.DataTable(Proc);
            this.Dispose();
            return DTb;


        }
        /// <summary>
        /// 预打印中创建表
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="ChargeMode"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="StateDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="FlagKeyAll"></param>
        /// <returns></returns>
        public DataTable HSPR_CustDaily_AdvanceCreFilter(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll
             )
        {
            DbParamters Proc = new DbParamters();
            // Sends the same eight parameters, with the same order and types, as ProcFilter and
            // RefundFilter. Only the procedure name differs.
            Proc.CommandText = "Proc_HSPR_CustDaily_AdvanceCreFilter";
            Proc.CommandType = CommandType.StoredProcedure;
            Proc.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll";
            Proc.Add("CommID", CommID, SqlDbType.Int);
            Proc.Add("UserCode", UserCode, 20);
            Proc.Add("ChargeMode", ChargeMode);
            Proc.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            Proc.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            Proc.Add("StateDate", StateDate, SqlDbType.DateTime);
            Proc.Add("EndDate", EndDate, SqlDbType.DateTime);
            Proc.Add("FlagKeyAll", FlagKeyAll, 20);


            DataTable DTb = DAccess.DataTable(Proc);
            this.Dispose();
            return DTb;


        }
        /// <summary>
        /// 计算生成提取记录
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="ChargeMode"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="StateDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="FlagKeyAll"></param>
        /// <returns></returns>
        public DataTable HSPR_CustDaily_ProcFilter(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll
             )
        {
            DbParamters Proc = new DbParamters();
            // Same parameter set as AdvanceCreFilter. Only the procedure called differs.
            Proc.CommandText = "Proc_HSPR_CustDaily_ProcFilter";
            Proc.CommandType = CommandType.StoredProcedure;
            Proc.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll";
            Proc.Add("CommID", CommID, SqlDbType.Int);
            Proc.Add("UserCode", UserCode, 20);
            Proc.Add("ChargeMode", ChargeMode);
            Proc.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            Proc.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            Proc.Add("StateDate", StateDate, SqlDbType.DateTime);
            Proc.Add("EndDate", EndDate, SqlDbType.DateTime);
            Proc.Add("FlagKeyAll", FlagKeyAll, 20);


            DataTable DTb = DAccess.DataTable(Proc);
            this.Dispose();
            return DTb;


        }
        /// <summary>
        /// 收费记录统计
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="ChargeMode"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="StateDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="FlagKeyAll"></param>
        /// <returns></returns>
        public DataTable HSPR_CustDaily_RefundFilter(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll
          )
        {
            DbParamters Proc = new DbParamters();
            // Same eight-parameter shape as the two methods above, pointed at the refund
            // procedure.
            Proc.CommandText = "Proc_HSPR_CustDaily_RefundFilter";
            Proc.CommandType = CommandType.StoredProcedure;
            Proc.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll";
            Proc.Add("CommID", CommID, SqlDbType.Int);
            Proc.Add("UserCode", UserCode, 20);
            Proc.Add("ChargeMode", ChargeMode);
            Proc.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            Proc.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            Proc.Add("StateDate", StateDate, SqlDbType.DateTime);
            Proc.Add("EndDate", EndDate, SqlDbType.DateTime);
            Proc.Add("FlagKeyAll", FlagKeyAll, 20);


            DataTable DTb = DAccess.DataTable(Proc);
            this.Dispose();
            return DTb;


        }
        #endregion
        #endregion

        #endregion

    }
}
