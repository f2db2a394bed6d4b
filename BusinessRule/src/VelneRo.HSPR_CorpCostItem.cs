/*
 * Wraps the stored procedures, paged queries and table-item commands behind the charge statistics
 * reports and the corporate cost item and audit cost item tables, as part of the partial class
 * VelneRo. Most methods build a DbParamters in one of two ways: by hand, naming a stored procedure
 * and adding typed values, or by handing an item to an RDA object and asking its SQLParamters for
 * an Insert, Update, Delete, Filter or other command kind. DAccess then runs the command either
 * with DataTable, which returns rows, or with Excute, which returns nothing. Every public method
 * except the paged searches calls Dispose on the instance after its command. The paged searches
 * instead pass a table or view name, key column and sort column to GetProcCutPages. Cost item
 * insert first calls two private helpers that do not call Dispose: one supplies the new CorpCostID
 * and the other the highest child code under the given CostCode, which BulidTreeNumNext turns into
 * the new code.
 */
using System;
using System.Data;
using System.Security.Cryptography;

using KernelDev.DataAccess;
using DBComTables;
using DBComTables.TELTEVIA;
using DBComTables.Charges;
using RuleDataAchieve;
using RuleDataAchieve.HSPR;
using RuleDataAchieve.Charges;

namespace BusinessRule
{
    /// <summary>
    /// 收费管理业务处理
    /// </summary>
    public partial class VelneRo
    {
        /// <summary>
        /// HSPR_CustomerMeterPreStatistics_MultiPayPrecRefundStat（业务表：多交费预退费存储过程）
        /// </summary>
        public DataTable HSPR_CustomerMeterPreStatistics_MultiPayPrecRefundStat(int CommID, int BuildSNum, long ChargeTypeID, string StatStartDate, string StatEndDate, string PeriodType, int IsHis)
        {
            // Calls the multi-payment pre-refund statistics procedure by hand. The eight
            // statistics methods that follow take the same seven arguments in the same order and
            // differ only in the procedure name they call.
            DbParamters Params = new DbParamters();
            Params.CommandText = "Proc_HSPR_CustomerMeterPreStatistics_MultiPayPrecRefundStat";
            Params.CommandType = CommandType.StoredProcedure;
            // ProcParamters names the parameters in the same order as the Add calls that follow.
            // When a parameter is added or renamed, this string and the Add calls must be changed
            // together.
            Params.ProcParamters = "@CommID,@BuildSNum,@ChargeTypeID,@StatStartDate,@StatEndDate,@PeriodType,@IsHis";
            Params.Add("CommID", CommID, SqlDbType.Int);
            Params.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            Params.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            // StatStartDate and StatEndDate arrive as strings but are tagged SqlDbType.DateTime.
            // No date parsing happens in this method, so the text reaches the data layer exactly
            // as the caller wrote it.
            Params.Add("StatStartDate", StatStartDate, SqlDbType.DateTime);
            Params.Add("StatEndDate", StatEndDate, SqlDbType.DateTime);
            // PeriodType uses the Add overload that takes a number in place of an SqlDbType, the
            // same form used for UserCode and CostName further down.
            Params.Add("PeriodType", PeriodType, 20);
            // IsHis is an int but goes out as SmallInt, so it only fits when it is within -32768
            // to 32767.
            Params.Add("IsHis", IsHis, SqlDbType.SmallInt);

            // The DataTable from DAccess is returned as is. Dispose runs only after the query has
            // filled the table, and a DataTable stays readable once it is filled.
            DataTable dt = DAccess.DataTable(Params);
            Dispose();
            return dt;
        }

        /// <summary>
        /// HSPR_CustomerMeterPreStatistics_MultiPayOffsetPreStat（业务表：多交费冲销预收存储过程）
        /// </summary>
        public DataTable HSPR_CustomerMeterPreStatistics_MultiPayOffsetPreStat(int CommID, int BuildSNum, long ChargeTypeID, string StatStartDate, string StatEndDate, string PeriodType, int IsHis)
        {
            // Same seven-argument shape as the pre-refund statistics, sent here to the offset
            // pre-collection procedure.
            DbParamters Params = new DbParamters();
            Params.CommandText = "Proc_HSPR_CustomerMeterPreStatistics_MultiPayOffsetPreStat";
            Params.CommandType = CommandType.StoredProcedure;
            Params.ProcParamters = "@CommID,@BuildSNum,@ChargeTypeID,@StatStartDate,@StatEndDate,@PeriodType,@IsHis";
            Params.Add("CommID", CommID, SqlDbType.Int);
            Params.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            Params.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            Params.Add("StatStartDate", StatStartDate, SqlDbType.DateTime);
            Params.Add("StatEndDate", StatEndDate, SqlDbType.DateTime);
            Params.Add("PeriodType", PeriodType, 20);
            Params.Add("IsHis", IsHis, SqlDbType.SmallInt);

            // The result comes back unchanged; this method adds no filtering or totals of its own.
            DataTable dt = DAccess.DataTable(Params);
            Dispose();
            return dt;
        }

        /// <summary>
        /// HSPR_CustomerMeterPreStatistics_MultiPayOffsetPreDelStat（业务表：多交费冲销预退费存储过程）
        /// </summary>
        public DataTable HSPR_CustomerMeterPreStatistics_MultiPayOffsetPreDelStat(int CommID, int BuildSNum, long ChargeTypeID, string StatStartDate, string StatEndDate, string PeriodType, int IsHis)
        {
            // Same parameter list again, for the offset pre-refund deletion procedure; only
            // CommandText differs from its neighbours.
            DbParamters Params = new DbParamters();
            Params.CommandText = "Proc_HSPR_CustomerMeterPreStatistics_MultiPayOffsetPreDelStat";
            Params.CommandType = CommandType.StoredProcedure;
            Params.ProcParamters = "@CommID,@BuildSNum,@ChargeTypeID,@StatStartDate,@StatEndDate,@PeriodType,@IsHis";
            Params.Add("CommID", CommID, SqlDbType.Int);
            Params.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            Params.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            Params.Add("StatStartDate", StatStartDate, SqlDbType.DateTime);
            Params.Add("StatEndDate", StatEndDate, SqlDbType.DateTime);
            Params.Add("PeriodType", PeriodType, 20);
            Params.Add("IsHis", IsHis, SqlDbType.SmallInt);

            DataTable dt = DAccess.DataTable(Params);
            Dispose();
            return dt;
        }

        /// <summary>
        /// HSPR_CustomerMeterPreStatistics_MultiPayPrecAccountStats（业务表：表存储过程）
        /// </summary>
        public DataTable HSPR_CustomerMeterPreStatistics_MultiPayPrecAccountStats(int CommID, int BuildSNum, long ChargeTypeID, string StatStartDate, string StatEndDate, string PeriodType, int IsHis)
        {
            // The account statistics variant. Callers of the eight methods choose a report only by
            // which method they call.
            DbParamters Params = new DbParamters();
            Params.CommandText = "Proc_HSPR_CustomerMeterPreStatistics_MultiPayPrecAccountStats";
            Params.CommandType = CommandType.StoredProcedure;
            Params.ProcParamters = "@CommID,@BuildSNum,@ChargeTypeID,@StatStartDate,@StatEndDate,@PeriodType,@IsHis";
            Params.Add("CommID", CommID, SqlDbType.Int);
            Params.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            Params.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            Params.Add("StatStartDate", StatStartDate, SqlDbType.DateTime);
            Params.Add("StatEndDate", StatEndDate, SqlDbType.DateTime);
            Params.Add("PeriodType", PeriodType, 20);
            Params.Add("IsHis", IsHis, SqlDbType.SmallInt);

            DataTable dt = DAccess.DataTable(Params);
            Dispose();
            return dt;
        }

        /// <summary>
        /// HSPR_CustomerMeterPreStatistics_MultiPayPrecPaidStats（业务表：收部分款统计存储过程）
        /// </summary>
        public DataTable HSPR_CustomerMeterPreStatistics_MultiPayPrecPaidStats(int CommID, int BuildSNum, long ChargeTypeID, string StatStartDate, string StatEndDate, string PeriodType, int IsHis)
        {
            // The partial-payment statistics variant, with identical parameter names, types and
            // order.
            DbParamters Params = new DbParamters();
            Params.CommandText = "Proc_HSPR_CustomerMeterPreStatistics_MultiPayPrecPaidStats";
            Params.CommandType = CommandType.StoredProcedure;
            Params.ProcParamters = "@CommID,@BuildSNum,@ChargeTypeID,@StatStartDate,@StatEndDate,@PeriodType,@IsHis";
            Params.Add("CommID", CommID, SqlDbType.Int);
            Params.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            Params.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            Params.Add("StatStartDate", StatStartDate, SqlDbType.DateTime);
            Params.Add("StatEndDate", StatEndDate, SqlDbType.DateTime);
            Params.Add("PeriodType", PeriodType, 20);
            Params.Add("IsHis", IsHis, SqlDbType.SmallInt);

            DataTable dt = DAccess.DataTable(Params);
            Dispose();
            return dt;
        }

        /// <summary>
        /// HSPR_CustomerMeterPreStatistics_MultiPayOffsetPreStats（业务表：预收冲销统计存储过程）
        /// </summary>
        public DataTable HSPR_CustomerMeterPreStatistics_MultiPayOffsetPreStats(int CommID, int BuildSNum, long ChargeTypeID, string StatStartDate, string StatEndDate, string PeriodType, int IsHis)
        {
            // The pre-collection offset statistics variant. Note that its name differs from the
            // earlier offset method only by a trailing s.
            DbParamters Params = new DbParamters();
            Params.CommandText = "Proc_HSPR_CustomerMeterPreStatistics_MultiPayOffsetPreStats";
            Params.CommandType = CommandType.StoredProcedure;
            Params.ProcParamters = "@CommID,@BuildSNum,@ChargeTypeID,@StatStartDate,@StatEndDate,@PeriodType,@IsHis";
            Params.Add("CommID", CommID, SqlDbType.Int);
            Params.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            Params.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            Params.Add("StatStartDate", StatStartDate, SqlDbType.DateTime);
            Params.Add("StatEndDate", StatEndDate, SqlDbType.DateTime);
            Params.Add("PeriodType", PeriodType, 20);
            Params.Add("IsHis", IsHis, SqlDbType.SmallInt);

            DataTable dt = DAccess.DataTable(Params);
            Dispose();
            return dt;
        }

        /// <summary>
        /// HSPR_CustomerMeterPreStatistics_MultiPayOffsetPreDelStats（业务表：预退冲销统计存储过程）
        /// </summary>
        public DataTable HSPR_CustomerMeterPreStatistics_MultiPayOffsetPreDelStats(int CommID, int BuildSNum, long ChargeTypeID, string StatStartDate, string StatEndDate, string PeriodType, int IsHis)
        {
            // The pre-refund offset statistics variant. Like the method two above it, it differs
            // from its neighbour only by a trailing s.
            DbParamters Params = new DbParamters();
            Params.CommandText = "Proc_HSPR_CustomerMeterPreStatistics_MultiPayOffsetPreDelStats";
            Params.CommandType = CommandType.StoredProcedure;
            Params.ProcParamters = "@CommID,@BuildSNum,@ChargeTypeID,@StatStartDate,@StatEndDate,@PeriodType,@IsHis";
            Params.Add("CommID", CommID, SqlDbType.Int);
            Params.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            Params.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            Params.Add("StatStartDate", StatStartDate, SqlDbType.DateTime);
            Params.Add("StatEndDate", StatEndDate, SqlDbType.DateTime);
            Params.Add("PeriodType", PeriodType, 20);
            Params.Add("IsHis", IsHis, SqlDbType.SmallInt);

            DataTable dt = DAccess.DataTable(Params);
            Dispose();
            return dt;
        }

        /// <summary>
        /// HSPR_CustomerMeterPreStatistics_MultiPaidFilter（业务表：过滤存储过程）
        /// </summary>
        public DataTable HSPR_CustomerMeterPreStatistics_MultiPaidFilter(int CommID, int BuildSNum, long ChargeTypeID, string StatStartDate, string StatEndDate, string PeriodType, int IsHis)
        {
            // The filter variant. It still sends every statistics argument, including PeriodType
            // and IsHis.
            DbParamters Params = new DbParamters();
            Params.CommandText = "Proc_HSPR_CustomerMeterPreStatistics_MultiPaidFilter";
            Params.CommandType = CommandType.StoredProcedure;
            Params.ProcParamters = "@CommID,@BuildSNum,@ChargeTypeID,@StatStartDate,@StatEndDate,@PeriodType,@IsHis";
            Params.Add("CommID", CommID, SqlDbType.Int);
            Params.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            Params.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            Params.Add("StatStartDate", StatStartDate, SqlDbType.DateTime);
            Params.Add("StatEndDate", StatEndDate, SqlDbType.DateTime);
            Params.Add("PeriodType", PeriodType, 20);
            Params.Add("IsHis", IsHis, SqlDbType.SmallInt);

            DataTable dt = DAccess.DataTable(Params);
            Dispose();
            return dt;
        }

        /// <summary>
        /// HSPR_Corp_FeesIntegrateStatist_Create（业务表：[Tb_HSPR_Corp_FeesIntegrateStatist]费用综合统计生成存储过程）
        /// </summary>
        public void HSPR_Corp_FeesIntegrateStatist_Create(Int32 CommID, string UserCode, string StatStartDate, string StatEndDate, string EndChargeDate)
        {
            // Generates the integrated fee statistics through Excute, so nothing comes back here.
            // Callers read the results separately, for example with the paged search below over
            // Tb_HSPR_Corp_FeesIntegrateStatist.
            DbParamters Params = new DbParamters();
            Params.CommandText = "Proc_HSPR_Corp_FeesIntegrateStatist";
            Params.CommandType = CommandType.StoredProcedure;
            Params.ProcParamters = "@CommID,@UserCode,@StatStartDate,@StatEndDate,@EndChargeDate";
            Params.Add("CommID", CommID, SqlDbType.Int);
            // UserCode uses the numeric Add overload, like PeriodType in the methods above.
            Params.Add("UserCode", UserCode, 20);
            Params.Add("StatStartDate", StatStartDate, SqlDbType.DateTime);
            Params.Add("StatEndDate", StatEndDate, SqlDbType.DateTime);
            // Only an end charge date is taken here. The paid and percent statistics procedures
            // below also take a StartChargeDate.
            Params.Add("EndChargeDate", EndChargeDate, SqlDbType.DateTime);
            
            DAccess.Excute(Params);
            Dispose();
        }

        /// <summary>
        /// HSPR_Corp_FeesIntegrateStatist_Base_Filter（业务表：[Tb_HSPR_Corp_FeesIntegrateStatist]单位综合费用统计表数据过滤）
        /// </summary>
        public DataTable HSPR_Corp_FeesIntegrateStatist_Base_Filter(ref TbHSPRCorpFeesIntegrateStatist Item)
        {
            // The caller's item is given to the data-access object, and SQLParamters builds the
            // filter command from that item's fields. Item is a ref parameter, but this method
            // does not reassign it.
            RDAHSPRCorpFeesIntegrateStatist rdaTemp = new RDAHSPRCorpFeesIntegrateStatist();
            rdaTemp.Item = Item;
            DbParamters Params = rdaTemp.SQLParamters(DbParamtersEnum.Filter);

            DataTable dt = DAccess.DataTable(Params);
            Dispose();
            return dt;
        }

        /// <summary>
        /// HSPR_Corp_FeesIntegrateStatist_Search_CutPage（业务表：综合费用统计查询分页）
        /// </summary>
        public DataTable HSPR_Corp_FeesIntegrateStatist_Search_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages Tb_HSPR_Corp_FeesIntegrateStatist by StatID, which serves as both the sort
            // column and the key. All columns are returned and grouping is 0.
            DataTable dt = null;
            string TbName = "Tb_HSPR_Corp_FeesIntegrateStatist";
            string Fields = "*";
            string OrderStr = "StatID";
            int FieldsNum = 0;
            string strWhere = "";
            string PKey = "StatID";
            int Group = 0;
            // strWhere becomes a single space followed by SQLEx, appended verbatim. Nothing here
            // checks or changes it, so an empty SQLEx leaves just " ".
            strWhere = " ";
            strWhere += SQLEx;

            // The out values are passed as Counts first and then pageCount, the reverse of this
            // method's own signature; keep that order in step with GetProcCutPages. Unlike most
            // public methods here, this one does not call Dispose.
            dt = this.GetProcCutPages(out Counts, out pageCount, TbName, Fields, PageSize, PageNo, OrderStr, FieldsNum, strWhere, PKey, Group);
            return dt;
        }

        /// <summary>
        /// HSPR_Corp_FeesPaidStatist_Create（业务表：[Tb_HSPR_Corp_FeesPaidStatist]收款员费用统计表生成存储过程）
        /// </summary>
        public void HSPR_Corp_FeesPaidStatist_Create(Int32 CommID, string UserCode, string StatStartDate, string StatEndDate, string StartChargeDate, string EndChargeDate)
        {
            // Generates the cashier fee statistics. It takes both StartChargeDate and
            // EndChargeDate, six parameters in all, listed in the same order in ProcParamters.
            DbParamters Params = new DbParamters();
            Params.CommandText = "Proc_HSPR_Corp_FeesPaidStatist";
            Params.CommandType = CommandType.StoredProcedure;
            Params.ProcParamters = "@CommID,@UserCode,@StatStartDate,@StatEndDate,@StartChargeDate,@EndChargeDate";
            Params.Add("CommID", CommID, SqlDbType.Int);
            Params.Add("UserCode", UserCode, 20);
            Params.Add("StatStartDate", StatStartDate, SqlDbType.DateTime);
            Params.Add("StatEndDate", StatEndDate, SqlDbType.DateTime);
            Params.Add("StartChargeDate", StartChargeDate, SqlDbType.DateTime);
            Params.Add("EndChargeDate", EndChargeDate, SqlDbType.DateTime);

            // Excute returns nothing, so a failure inside the procedure is handled only by
            // whatever DAccess does.
            DAccess.Excute(Params);
            Dispose();
        }

       /// <summary>
       /// HSPR_Corp_FeesPaidStatist_Base_Filter（业务表：[Tb_HSPR_Corp_FeesPaidStatist]收款员费用统计表数据过滤）
       /// </summary>
        public DataTable HSPR_Corp_FeesPaidStatist_Base_Filter(ref TbHSPRCorpFeesPaidStatist Item)
        {
            // Same filter pattern as the integrated statistics, built from a
            // TbHSPRCorpFeesPaidStatist item.
            RDAHSPRCorpFeesPaidStatist rdaTemp = new RDAHSPRCorpFeesPaidStatist();
            rdaTemp.Item = Item;
            DbParamters Params = rdaTemp.SQLParamters(DbParamtersEnum.Filter);

            DataTable dt = DAccess.DataTable(Params);
            Dispose();
            return dt;
        }

        
        /// <summary>
        /// HSPR_Corp_FeesPaidStatist_Search_CutPage（业务表：收款员费用统计查询分页）
        /// </summary>
        public DataTable HSPR_Corp_FeesPaidStatist_Search_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages Tb_HSPR_Corp_FeesPaidStatist, again with StatID as both sort column and key.
            DataTable dt = null;
            string TbName = "Tb_HSPR_Corp_FeesPaidStatist";
            string Fields = "*";
            string OrderStr = "StatID";
            int FieldsNum = 0;
            string strWhere = "";
            string PKey = "StatID";
            int Group = 0;
            strWhere = " ";
            strWhere += SQLEx;

            // Counts and pageCount are passed in the same swapped order as in the other paged
            // searches, and Dispose is not called.
            dt = this.GetProcCutPages(out Counts, out pageCount, TbName, Fields, PageSize, PageNo, OrderStr, FieldsNum, strWhere, PKey, Group);
            return dt;
        }

        
        /// <summary>
        /// HSPR_Corp_FeesPercentStatist_Create（业务表：[Tb_HSPR_Corp_FeesPercentStatist]费用比例统计表生成存储过程）
        /// </summary>
        public void HSPR_Corp_FeesPercentStatist_Create(Int32 CommID, string UserCode, string StatStartDate, string StatEndDate, string StartChargeDate, string EndChargeDate)
        {
            // Percent statistics generation, with the same six parameters in the same order as the
            // cashier statistics.
            DbParamters Params = new DbParamters();
            Params.CommandText = "Proc_HSPR_Corp_FeesPercentStatist";
            Params.CommandType = CommandType.StoredProcedure;
            Params.ProcParamters = "@CommID,@UserCode,@StatStartDate,@StatEndDate,@StartChargeDate,@EndChargeDate";
            Params.Add("CommID", CommID, SqlDbType.Int);
            Params.Add("UserCode", UserCode, 20);
            Params.Add("StatStartDate", StatStartDate, SqlDbType.DateTime);
            Params.Add("StatEndDate", StatEndDate, SqlDbType.DateTime);
            Params.Add("StartChargeDate", StartChargeDate, SqlDbType.DateTime);
            Params.Add("EndChargeDate", EndChargeDate, SqlDbType.DateTime);

            // Runs with no result. The generated rows are read through the filter or the paged
            // search that follows.
            DAccess.Excute(Params);
            Dispose();
        }

        /// <summary>
        /// HSPR_Corp_FeesPercentStatist_Base_Filter（业务表：[Tb_HSPR_Corp_FeesPercentStatist]费用比例统计表数据过滤）
        /// </summary>
        public DataTable HSPR_Corp_FeesPercentStatist_Base_Filter(ref TbHSPRCorpFeesPercentStatist Item)
        {
            // Builds the filter from a TbHSPRCorpFeesPercentStatist item through its own
            // data-access class.
            RDAHSPRCorpFeesPercentStatist rdaTemp = new RDAHSPRCorpFeesPercentStatist();
            rdaTemp.Item = Item;
            DbParamters Params = rdaTemp.SQLParamters(DbParamtersEnum.Filter);

            DataTable dt = DAccess.DataTable(Params);
            Dispose();
            return dt;
        }

        /// <summary>
        /// HSPR_Corp_FeesPercentStatist_Search_CutPage（业务表：费用比例统计查询分页）
        /// </summary>
        public DataTable HSPR_Corp_FeesPercentStatist_Search_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages Tb_HSPR_Corp_FeesPercentStatist by StatID. The structure is identical to the
            // other two statistics searches.
            DataTable dt = null;
            string TbName = "Tb_HSPR_Corp_FeesPercentStatist";
            string Fields = "*";
            string OrderStr = "StatID";
            int FieldsNum = 0;
            string strWhere = "";
            string PKey = "StatID";
            int Group = 0;
            strWhere = " ";
            strWhere += SQLEx;

            // Returns the page. The totals reach the caller only through the two out parameters.
            dt = this.GetProcCutPages(out Counts, out pageCount, TbName, Fields, PageSize, PageNo, OrderStr, FieldsNum, strWhere, PKey, Group);
            return dt;
        }

        #region 业务表绑定类
        /// <summary>
        /// HSPR_CorpCostItem_Base_Insert（业务表：[Tb_HSPR_CorpCostItem]单位科目表增加存储过程）
        /// </summary>
        public void HSPR_CorpCostItem_Base_Insert(ref TbHSPRCorpCostItem Item)
        {
            // Gets the number that becomes the new CorpCostID, passing an empty SQLEx. When no row
            // comes back or the value does not convert, this yields 0.
            Int64 MaxNum = HSPR_CorpCostItem_GetMaxNum("");
            // Looks up the highest existing child code under the caller's CostCode. This lookup
            // must run before CostCode is overwritten below, because it keys on the parent code.
            // With no children it returns "".
            string newTreeCode = HSPR_CorpCostItem_GetTreeNodeMaxChildNum(Item.CostCode);
            // BulidTreeNumNext receives that child code, the parent code and 4, and its result
            // becomes the new code for the item.
            newTreeCode = this.BulidTreeNumNext(newTreeCode, Item.CostCode, 4);
            // The fetched number is assigned as is, with nothing added to it here.
            Item.CorpCostID = MaxNum;

            // Because Item is a ref parameter, the caller sees the new CorpCostID and the
            // generated CostCode after the call. The parent code the caller passed in is replaced.
            Item.CostCode = newTreeCode;

            RDAHSPRCorpCostItem rdaTemp = new RDAHSPRCorpCostItem();
            rdaTemp.Item = Item;
            // The insert command is built from the item after both fields have been updated, so it
            // stores the generated id and code.
            DbParamters Params = rdaTemp.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(Params);
            // Dispose runs once, at the end. Neither helper called above disposes the instance, so
            // all three commands complete first.
            Dispose();
        }

        /// <summary>
        /// HSPR_CorpCostItem_Base_Update（业务表：[Tb_HSPR_CorpCostItem]单位科目表更新存储过程）
        /// </summary>
        public void HSPR_CorpCostItem_Base_Update(ref TbHSPRCorpCostItem Item)
        {
            // Update writes the item's values as given. Unlike insert, it neither assigns a new
            // CorpCostID nor rebuilds CostCode.
            RDAHSPRCorpCostItem rdaTemp = new RDAHSPRCorpCostItem();
            rdaTemp.Item = Item;
            DbParamters Params = rdaTemp.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(Params);
            Dispose();
        }

        /// <summary>
        /// HSPR_CorpCostItem_Base_Delete（业务表：[Tb_HSPR_CorpCostItem]单位科目表删除存储过程）
        /// </summary>
        public void HSPR_CorpCostItem_Base_Delete(Int64 CorpCostID)
        {
            RDAHSPRCorpCostItem rdaTemp = new RDAHSPRCorpCostItem();
            // Only the key is set, and it goes on the data-access object's own Item rather than on
            // a caller's item. The delete command is built from that key.
            rdaTemp.Item.CorpCostID = CorpCostID;
            // No usage check happens in this method; HSPR_CorpCostItem_CheckUse is a separate
            // call.
            DbParamters Params = rdaTemp.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(Params);
            Dispose();
        }

        /// <summary>
        /// HSPR_CorpCostItem_Base_Filter（业务表：[view_HSPR_CorpCostItem_Filter]单位科目表数据过滤）
        /// </summary>
        public DataTable HSPR_CorpCostItem_Base_Filter(ref TbHSPRCorpCostItem Item)
        {
            // Runs the filter command built from the caller's item. The summary names
            // view_HSPR_CorpCostItem_Filter, but the source actually used is decided inside
            // SQLParamters.
            RDAHSPRCorpCostItem rdaTemp = new RDAHSPRCorpCostItem();
            rdaTemp.Item = Item;
            DbParamters Params = rdaTemp.SQLParamters(DbParamtersEnum.Filter);

            DataTable dt = DAccess.DataTable(Params);
            Dispose();
            return dt;
        }

        /// <summary>
        /// HSPR_CorpCostItem_CutPage（业务表：[view_HSPR_CorpCostItem_Filter]单位科目表查询分页）
        /// </summary>
        public DataTable HSPR_CorpCostItem_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages view_HSPR_CorpCostItem_Filter, sorted by CostSNum, with CorpCostID as the key.
            DataTable dt = null;
            string TbName = "view_HSPR_CorpCostItem_Filter";
            string Fields = "*";
            string OrderStr = "CostSNum";
            int FieldsNum = 0;
            string strWhere = "";
            string PKey = "CorpCostID";
            int Group = 0;
            strWhere = " ";
            strWhere += SQLEx;

            // Counts and pageCount are passed in swapped order, as in the other searches, and
            // there is no Dispose.
            dt = this.GetProcCutPages(out Counts, out pageCount, TbName, Fields, PageSize, PageNo, OrderStr, FieldsNum, strWhere, PKey, Group);
            return dt;
        }

        /// <summary>
        /// HSPR_CorpCostItem_List_CutPage（业务表：[view_HSPR_CorpCostItem_ListFilter]单位科目表查询分页）
        /// </summary>
        public DataTable HSPR_CorpCostItem_List_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Same paging as above, but over view_HSPR_CorpCostItem_ListFilter, with the same sort
            // column and key.
            DataTable dt = null;
            string TbName = "view_HSPR_CorpCostItem_ListFilter";
            string Fields = "*";
            string OrderStr = "CostSNum";
            int FieldsNum = 0;
            string strWhere = "";
            string PKey = "CorpCostID";
            int Group = 0;
            strWhere = " ";
            strWhere += SQLEx;

            dt = this.GetProcCutPages(out Counts, out pageCount, TbName, Fields, PageSize, PageNo, OrderStr, FieldsNum, strWhere, PKey, Group);
            return dt;
        }

        /// <summary>
        /// HSPR_CorpCostItem_GetMaxNum（业务表：[Tb_HSPR_CorpCostItem]单位科目表获取最大编号）
        /// </summary>
        private Int64 HSPR_CorpCostItem_GetMaxNum(string strSQL)
        {
            // maxNum starts at 0, so an empty result and an unconvertible value both end as 0.
            Int64 maxNum = 0;
            RDAHSPRCorpCostItem rdaTemp = new RDAHSPRCorpCostItem();
            // strSQL travels to the generated command through the item's SQLEx field. Insert
            // passes "".
            rdaTemp.Item.SQLEx = strSQL;
            DbParamters Params = rdaTemp.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(Params);
            // Only the first cell of the first row is read; any other rows or columns are ignored.
            if (dt.Rows.Count > 0)
            {
                try
                {
                    // For example, a cell holding 1024 returns 1024. A DBNull cell gives "" from
                    // ToString, Convert.ToInt64("") throws FormatException, the empty catch
                    // swallows it, and 0 is returned.
                    maxNum = Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            // Only the table is disposed. The instance's Dispose is left to the calling insert.
            dt.Dispose();
            return maxNum;
        }

        /// <summary>
        /// HSPR_CorpCostItem_GetSNum（业务表：[Tb_HSPR_CorpCostItem]单位科目表获取最大序号）
        /// </summary>
        public int HSPR_CorpCostItem_GetSNum()
        {
            // Same conversion rule, but narrowed to Int32. A cell of 3000000000 throws
            // OverflowException, which is caught, leaving 0.
            int MaxNum = 0;
            RDAHSPRCorpCostItem rdaTemp = new RDAHSPRCorpCostItem();
            // No item fields are set before the command is built, so the result does not depend on
            // any particular cost item.
            DbParamters Params = rdaTemp.SQLParamters(DbParamtersEnum.GetSNum);
            DataTable dt = DAccess.DataTable(Params);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    MaxNum = Convert.ToInt32(dt.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            dt.Dispose();
            // Unlike GetMaxNum, this public variant also disposes the instance.
            Dispose();
            return MaxNum;
        }

        /// <summary>
        /// HSPR_CorpCostItem_CheckSNum（业务表：[Tb_HSPR_CorpCostItem]单位科目表检测序号）
        /// </summary>
        public bool HSPR_CorpCostItem_CheckSNum(Int64 CorpCostID, int CostSNum)
        {
            // Returns true when the command yields at least one row and false when it yields none.
            // The command is built from both CorpCostID and CostSNum.
            bool ChkNum = false;
            RDAHSPRCorpCostItem rdaTemp = new RDAHSPRCorpCostItem();
            rdaTemp.Item.CorpCostID = CorpCostID;
            rdaTemp.Item.CostSNum = CostSNum;
            DbParamters Params = rdaTemp.SQLParamters(DbParamtersEnum.CheckSNum);
            DataTable dt = DAccess.DataTable(Params);
            if (dt.Rows.Count > 0)
            {
                ChkNum = true;
            }
            else
            {
                ChkNum = false;
            }
            dt.Dispose();
            Dispose();
            return ChkNum;
        }

        /// <summary>
        /// HSPR_CorpCostItem_CheckName（业务表：[Tb_HSPR_CorpCostItem]单位科目表检测名称）
        /// </summary>
        public bool HSPR_CorpCostItem_CheckName(Int64 CorpCostID, string CostName)
        {
            // Same row-count test, built from CorpCostID and CostName. For example, zero rows
            // gives false and two rows gives true.
            bool ChkName = false;
            RDAHSPRCorpCostItem rdaTemp = new RDAHSPRCorpCostItem();
            rdaTemp.Item.CorpCostID = CorpCostID;
            rdaTemp.Item.CostName = CostName;
            DbParamters Params = rdaTemp.SQLParamters(DbParamtersEnum.CheckName);
            DataTable dt = DAccess.DataTable(Params);
            if (dt.Rows.Count > 0)
            {
                ChkName = true;
            }
            else
            {
                ChkName = false;
            }
            dt.Dispose();
            Dispose();
            return ChkName;
        }
        /// <summary>
        /// HSPR_CorpCostItem_GetAllNodes（业务表：[Tb_HSPR_CorpCostItem]单位科目表获取所有节点）
        /// </summary>
        public DataTable HSPR_CorpCostItem_GetAllNodes()
        {
            // ProcParamters is empty and no values are added, so the procedure is called with no
            // arguments.
            DbParamters Params = new DbParamters();
            Params.CommandText = "Proc_HSPR_CorpCostItem_GetAllNodes";
            Params.CommandType = CommandType.StoredProcedure;
            Params.ProcParamters = "";

            DataTable dt = DAccess.DataTable(Params);
            Dispose();
            return dt;
        }

        /// <summary>
        /// HSPR_CorpCostItem_GetAllNodes_WeChat（业务表：[Tb_HSPR_CorpCostItem]单位科目表获取所有节点）
        /// </summary>
        public DataTable HSPR_CorpCostItem_GetAllNodes_WeChat()
        {
            // Same no-argument shape as GetAllNodes, but it calls the WeChat-named procedure.
            DbParamters Params = new DbParamters();
            Params.CommandText = "Proc_HSPR_CorpCostItem_GetAllNodes_WeChat";
            Params.CommandType = CommandType.StoredProcedure;
            Params.ProcParamters = "";

            DataTable dt = DAccess.DataTable(Params);
            Dispose();
            return dt;
        }

        /// <summary>
        /// HSPR_CorpCostItem_GetCommNodes（业务表：[Tb_HSPR_CorpCostItem]单位科目表获取所有节点）
        /// </summary>
        public DataTable HSPR_CorpCostItem_GetCommNodes(int CommID, string CostName, string SysCostSign, int CostGeneType, int IsHis, int CostType)
        {
            // CostName uses size 20 and SysCostSign 100 through the numeric overload. IsHis is
            // sent as Int here, unlike the SmallInt used in the statistics methods.
            DbParamters Params = new DbParamters();
            Params.CommandText = "Proc_HSPR_CorpCostItem_GetCommNodes";
            Params.CommandType = CommandType.StoredProcedure;
            Params.ProcParamters = "@CommID,@CostName,@SysCostSign,@CostGeneType,@IsHis,@CostType";
            Params.Add("CommID", CommID, SqlDbType.Int);
            Params.Add("CostName", CostName, 20);
            Params.Add("SysCostSign", SysCostSign, 100);
            Params.Add("CostGeneType", CostGeneType, SqlDbType.Int);
            Params.Add("IsHis", IsHis, SqlDbType.Int);
            Params.Add("CostType", CostType, SqlDbType.Int);

            DataTable dt = DAccess.DataTable(Params);
            Dispose();
            return dt;
        }

        /// <summary>
        /// HSPR_CorpCostItem_GetTypeNodes（业务表：[Tb_HSPR_CorpCostItem]单位科目表获取所有节点）
        /// </summary>
        public DataTable HSPR_CorpCostItem_GetTypeNodes(int CostType)
        {
            // The int CostType goes out as SmallInt, so values outside -32768 to 32767 do not fit.
            DbParamters Params = new DbParamters();
            Params.CommandText = "Proc_HSPR_CorpCostItem_GetTypeNodes";
            Params.CommandType = CommandType.StoredProcedure;
            Params.ProcParamters = "@CostType";
            Params.Add("CostType", CostType, SqlDbType.SmallInt);

            DataTable dt = DAccess.DataTable(Params);
            Dispose();
            return dt;
        }

        /// <summary>
        /// HSPR_CorpCostItem_CheckUse（业务表：[Tb_HSPR_CorpCostItem]单位科目表检测是否存在使用）
        /// </summary>
        public bool HSPR_CorpCostItem_CheckUse(Int64 CorpCostID)
        {
            // chkUse starts true and turns false when the procedure returns any row. An empty
            // result gives true and a single row gives false, so callers must read the result in
            // that direction.
            bool chkUse = true;
            DbParamters Params = new DbParamters();
            Params.CommandText = "Proc_HSPR_CorpCostItem_CheckUse";
            Params.CommandType = CommandType.StoredProcedure;
            Params.ProcParamters = "@CorpCostID";
            Params.Add("CorpCostID", CorpCostID, SqlDbType.BigInt);

            DataTable dt = DAccess.DataTable(Params);
            if (dt.Rows.Count > 0)
            {
                chkUse = false;
            }
            dt.Dispose();
            Dispose();
            return chkUse;
        }
        /// <summary>
        /// HSPR_CorpCostItem_GetTreeNodeMaxChildNum
        /// </summary>
        private string HSPR_CorpCostItem_GetTreeNodeMaxChildNum(string CostCode)
        {
            // Returns "" when no row comes back. A DBNull first cell also becomes "" through
            // ToString, and insert passes either case straight to BulidTreeNumNext.
            string NodeNum = "";
            RDAHSPRCorpCostItem rdaTemp = new RDAHSPRCorpCostItem();
            rdaTemp.Item.CostCode = CostCode;
            DbParamters Params = rdaTemp.SQLParamters(DbParamtersEnum.GetTreeNodeMaxChildNum);
            // Like GetMaxNum, this helper does not call Dispose, so the insert that calls it can
            // go on to run more commands.
            DataTable dt = DAccess.DataTable(Params);
            if (dt.Rows.Count > 0)
            {
                NodeNum = dt.Rows[0][0].ToString();
            }

            dt.Dispose();
            return NodeNum;
        }

        /// <summary>
        /// HSPR_CorpCostItem_GetCommNodesSeach（业务表：[Tb_HSPR_CorpCostItem]单位科目表检索）
        /// </summary>
        public DataTable HSPR_CorpCostItem_GetCommNodesSeach(int CommID, string CostName)
        {
            // CostName is tagged NVarChar with no size, unlike the sized string parameters
            // elsewhere in this class.
            DbParamters Params = new DbParamters();
            Params.CommandText = "Proc_HSPR_CorpCostItemSeach_GetCommNodess";
            Params.CommandType = CommandType.StoredProcedure;
            Params.ProcParamters = "@CommID,@CostName";
            Params.Add("CommID", CommID, SqlDbType.Int);
            Params.Add("CostName", CostName, SqlDbType.NVarChar);

            DataTable dt = DAccess.DataTable(Params);
            Dispose();
            return dt;
        }

        /// <summary>
        /// HSPR_CorpBCostItem_GetCommNodesSeach（业务表：[Tb_HSPR_CorpBCostItem]单位科目表检索）
        /// </summary>
        public DataTable HSPR_CorpBCostItem_GetCommNodesSeach(int CommID, string CostName)
        {
            // Same search shape as the method above, but it calls the procedure for the B cost
            // item table.
            DbParamters Params = new DbParamters();
            Params.CommandText = "Proc_HSPR_CorpBCostItemSeach_GetCommNodes";
            Params.CommandType = CommandType.StoredProcedure;
            Params.ProcParamters = "@CommID,@CostName";
            Params.Add("CommID", CommID, SqlDbType.Int);
            Params.Add("CostName", CostName, SqlDbType.NVarChar);

            DataTable dt = DAccess.DataTable(Params);
            Dispose();
            return dt;
        }

        /// <summary>
        /// HSPR_AuditCorpCostItem_Base_Insert（业务表：[Tb_HSPR_AuditCorpCostItem]发票科目使用情况表增加存储过程）
        /// </summary>
        public void HSPR_AuditCorpCostItem_Base_Insert(ref TbHSPRAuditCorpCostItem Item)
        {
            // The fetched number becomes AuditID directly. Because Item is ref, the caller sees
            // the assigned id after the insert.
            Int64 MaxNum = HSPR_AuditCorpCostItem_GetMaxNum("");
            Item.AuditID = MaxNum;

            RDAHSPRAuditCorpCostItem rdaTemp = new RDAHSPRAuditCorpCostItem();
            rdaTemp.Item = Item;
            DbParamters Params = rdaTemp.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(Params);
            Dispose();
        }

        /// <summary>
        /// HSPR_AuditCorpCostItem_Base_Update（业务表：[Tb_HSPR_AuditCorpCostItem]发票科目使用情况表更新存储过程）
        /// </summary>
        public void HSPR_AuditCorpCostItem_Base_Update(ref TbHSPRAuditCorpCostItem Item)
        {
            // Update takes the item's AuditID and other fields as given, with no id generation.
            RDAHSPRAuditCorpCostItem rdaTemp = new RDAHSPRAuditCorpCostItem();
            rdaTemp.Item = Item;
            DbParamters Params = rdaTemp.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(Params);
            Dispose();
        }

        /// <summary>
        /// HSPR_AuditCorpCostItem_Base_Delete（业务表：[Tb_HSPR_AuditCorpCostItem]发票科目使用情况表删除存储过程）
        /// </summary>
        public void HSPR_AuditCorpCostItem_Base_Delete(Int64 AuditID)
        {
            RDAHSPRAuditCorpCostItem rdaTemp = new RDAHSPRAuditCorpCostItem();
            // Only AuditID is set, on the data-access object's own Item, before the delete command
            // is built.
            rdaTemp.Item.AuditID = AuditID;
            DbParamters Params = rdaTemp.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(Params);
            Dispose();
        }

        /// <summary>
        /// HSPR_AuditCorpCostItem_Base_Filter（业务表：[Tb_HSPR_AuditCorpCostItem]发票科目使用情况表数据过滤）
        /// </summary>
        public DataTable HSPR_AuditCorpCostItem_Base_Filter(ref TbHSPRAuditCorpCostItem Item)
        {
            // Filter built from the caller's audit item. Item is ref but is not reassigned here.
            RDAHSPRAuditCorpCostItem rdaTemp = new RDAHSPRAuditCorpCostItem();
            rdaTemp.Item = Item;
            DbParamters Params = rdaTemp.SQLParamters(DbParamtersEnum.Filter);

            DataTable dt = DAccess.DataTable(Params);
            Dispose();
            return dt;
        }
        #endregion
    }
}
