/*
 * Wraps a group of stored procedures as C# methods on the partial class VelneRo. Each method
 * builds a new DbParamters, sets a procedure name, marks the command as a stored procedure, lists
 * the @-parameter names in ProcParamters, and adds one typed value per name. Read methods pass
 * that bundle to DAccess.DataTable and return the resulting DataTable; write methods pass it to
 * DAccess.Excute and return nothing. Every method except the paging one calls Dispose() on this
 * instance right after its DAccess call, which makes each call a single round trip. The paging
 * method instead hands a fixed view name and a caller-supplied condition to GetProcCutPages.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using KernelDev.DataAccess;
namespace BusinessRule
{
    /// <summary>
    /// 业务规则,也是现实业务的具体体现。
    /// </summary>
    public partial class VelneRo  
    {
        /// <summary>
        /// 费用滚存----------预存款抵扣款
        /// </summary>
        /// <param name="CommID">使用单位ID</param>
        /// <param name="FeeDueDate1">费用时间范围</param>
        /// <param name="FeeDueDate2">费用时间范围</param>
        /// <param name="ChargeDate1">滚存截至范围</param>
        /// <param name="ChargeDate2">滚存截至范围</param>
        /// <param name="BuildSNum">楼栋范围</param>
        /// <param name="RegionSNum">区域范围</param>
        /// <param name="CustTypeID">客户费用明细类型</param>
        /// <param name="ChargeTypeID">收款方式类型</param>
        /// <param name="PeriodType">时间类型</param>
        /// <param name="CostID">费用项目</param>
        /// <param name="CostCode">费用项目编号</param>
        /// <returns>返回列表</returns>
        public DataTable TELTEVIA_FeesChargeRate_PrecOffsetFilter(int CommID, String FeeDueDate1, String FeeDueDate2, String ChargeDate1, String ChargeDate2, int BuildSNum,int RegionSNum, long CustTypeID,long ChargeTypeID, int PeriodType,long CostID,String CostCode)
        {
            // A fresh DbParamters is created on every call, so no parameter from an earlier query
            // on this instance carries into this one.
            DbParamters ParaPara = new DbParamters();

            //存储过程名称；
            ParaPara.CommandText = "Proc_TELTEVIA_FeesChargeRate_PrecOffsetFilter";
            // CommandType.StoredProcedure makes CommandText a procedure name rather than SQL text;
            // ProcParamters then lists the procedure's twelve inputs, each with its @ prefix.
            ParaPara.CommandType = CommandType.StoredProcedure;
            ParaPara.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@PeriodType,@CostID,@CostCode";

            // The Add calls run in a different order from the ProcParamters list: the three int
            // IDs and two long IDs come first, then the dates. Each Add name equals a list entry
            // without its @, so adding or renaming an input means editing both places.
            ParaPara.Add("CommID", CommID, System.Data.SqlDbType.Int);
            ParaPara.Add("BuildSNum", BuildSNum, System.Data.SqlDbType.Int);
            ParaPara.Add("RegionSNum", RegionSNum, System.Data.SqlDbType.Int);
            ParaPara.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            ParaPara.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            
            // The date bounds arrive as strings and are tagged DateTime here; this method does not
            // parse or check them itself.
            ParaPara.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            ParaPara.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);

            ParaPara.Add("ChargeDate1", ChargeDate1,  System.Data.SqlDbType.DateTime);
            ParaPara.Add("ChargeDate2", ChargeDate2,  System.Data.SqlDbType.DateTime);

            // PeriodType is a C# int but is tagged SmallInt, whose range is -32768 to 32767.
            ParaPara.Add("PeriodType", PeriodType,  System.Data.SqlDbType.SmallInt);
            ParaPara.Add("CostID", CostID,  System.Data.SqlDbType.BigInt);
            // CostCode goes through the Add overload that takes a number where the other calls
            // pass a SqlDbType; 20 is the value passed in that slot.
            ParaPara.Add("CostCode", CostCode, 20);

            // DAccess.DataTable runs the procedure, and the table it returns is exactly what the
            // caller receives; no rows or columns are touched in C#.
            DataTable DTable = DAccess.DataTable(ParaPara);
            // Dispose is reached only when DAccess.DataTable returns normally; if that call
            // throws, the exception propagates before this line runs.
            Dispose();

            return DTable;
        }

        /// <summary>
        /// 费用滚存----------减免额抵扣款
        /// </summary>
        /// <param name="CommID">使用单位ID</param>
        /// <param name="FeeDueDate1">费用时间范围</param>
        /// <param name="FeeDueDate2">费用时间范围</param>
        /// <param name="ChargeDate1">滚存截至范围</param>
        /// <param name="ChargeDate2">滚存截至范围</param>
        /// <param name="BuildSNum">楼栋范围</param>
        /// <param name="RegionSNum">区域范围</param>
        /// <param name="CustTypeID">客户费用明细类型</param>
        /// <param name="ChargeTypeID">收款方式类型</param>
        /// <param name="PeriodType">时间类型</param>
        /// <param name="CostID">费用项目</param>
        /// <param name="CostCode">费用项目编号</param>
        /// <returns>返回列表</returns>
        public DataTable TELTEVIA_FeesChargeRate_WaivOffsetFilter(int CommID, String FeeDueDate1, String FeeDueDate2, String ChargeDate1, String ChargeDate2, int BuildSNum,int RegionSNum, long CustTypeID,long ChargeTypeID, int PeriodType,long CostID,String CostCode)
        {
            // Apart from the procedure name, this body is line-for-line the same as
            // TELTEVIA_FeesChargeRate_PrecOffsetFilter, so a change to the shared parameter set
            // has to be repeated in each copy.
            DbParamters ParaPara = new DbParamters();

            //存储过程名称；
            ParaPara.CommandText = "Proc_TELTEVIA_FeesChargeRate_WaivOffsetFilter";
            ParaPara.CommandType = CommandType.StoredProcedure;
            // The twelve names here must match the twelve Add calls below by name; the list starts
            // with the two date pairs while the Adds start with the IDs.
            ParaPara.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@PeriodType,@CostID,@CostCode";
            
            // CommID, BuildSNum and RegionSNum are C# int and go as Int; CustTypeID and
            // ChargeTypeID are long and go as BigInt, so each SQL type matches the width of its C#
            // value.
            ParaPara.Add("CommID", CommID, System.Data.SqlDbType.Int);
            ParaPara.Add("BuildSNum", BuildSNum, System.Data.SqlDbType.Int);
            ParaPara.Add("RegionSNum", RegionSNum, System.Data.SqlDbType.Int);
            ParaPara.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            ParaPara.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            
            ParaPara.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            ParaPara.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);

            // The second date pair is tagged DateTime like the first; both pairs are forwarded as
            // the raw strings the caller supplied.
            ParaPara.Add("ChargeDate1", ChargeDate1,  System.Data.SqlDbType.DateTime);
            ParaPara.Add("ChargeDate2", ChargeDate2,  System.Data.SqlDbType.DateTime);

            ParaPara.Add("PeriodType", PeriodType,  System.Data.SqlDbType.SmallInt);
            ParaPara.Add("CostID", CostID,  System.Data.SqlDbType.BigInt);
            ParaPara.Add("CostCode", CostCode, 20);

            // The result is returned as DAccess.DataTable built it, with no post-processing here.
            DataTable DTable = DAccess.DataTable(ParaPara);
            // Dispose on this instance follows the data call in the same way as in the other
            // filter methods.
            Dispose();

            return DTable;
        }

        /// <summary>
        /// 费用滚存----------预存款支付额
        /// </summary>
        /// <param name="CommID">使用单位ID</param>
        /// <param name="FeeDueDate1">费用时间范围</param>
        /// <param name="FeeDueDate2">费用时间范围</param>
        /// <param name="ChargeDate1">滚存截至范围</param>
        /// <param name="ChargeDate2">滚存截至范围</param>
        /// <param name="BuildSNum">楼栋范围</param>
        /// <param name="RegionSNum">区域范围</param>
        /// <param name="CustTypeID">客户费用明细类型</param>
        /// <param name="ChargeTypeID">收款方式类型</param>
        /// <param name="PeriodType">时间类型</param>
        /// <param name="CostID">费用项目</param>
        /// <param name="CostCode">费用项目编号</param>
        /// <returns>返回列表</returns>
        public DataTable TELTEVIA_FeesChargeRate_PrecFilter(int CommID, String FeeDueDate1, String FeeDueDate2, String ChargeDate1, String ChargeDate2, int BuildSNum,int RegionSNum, long CustTypeID,long ChargeTypeID, int PeriodType,long CostID,String CostCode)
        {
            // This is the third method in this file with this exact twelve-argument signature and
            // body shape. Because the signatures are identical, a caller can switch between these
            // procedures without changing the values it passes.
            DbParamters ParaPara = new DbParamters();

            //存储过程名称；
            ParaPara.CommandText = "Proc_TELTEVIA_FeesChargeRate_PrecFilter";
            ParaPara.CommandType = CommandType.StoredProcedure;
            // The same twelve names, in the same order, as the two methods above.
            ParaPara.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@PeriodType,@CostID,@CostCode";

            ParaPara.Add("CommID", CommID, System.Data.SqlDbType.Int);
            ParaPara.Add("BuildSNum", BuildSNum, System.Data.SqlDbType.Int);
            ParaPara.Add("RegionSNum", RegionSNum, System.Data.SqlDbType.Int);
            ParaPara.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            // The two type filters are long values tagged BigInt.
            ParaPara.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            
            ParaPara.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            ParaPara.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);

            ParaPara.Add("ChargeDate1", ChargeDate1,  System.Data.SqlDbType.DateTime);
            ParaPara.Add("ChargeDate2", ChargeDate2,  System.Data.SqlDbType.DateTime);

            // Both PeriodType and the IsHis-style flags in this file are ints narrowed to
            // SmallInt; a PeriodType above 32767 does not fit that type.
            ParaPara.Add("PeriodType", PeriodType,  System.Data.SqlDbType.SmallInt);
            ParaPara.Add("CostID", CostID,  System.Data.SqlDbType.BigInt);
            // The size argument 20 applies to CostCode in every filter method in this file.
            ParaPara.Add("CostCode", CostCode, 20);

            // The returned table comes from Proc_TELTEVIA_FeesChargeRate_PrecFilter as is.
            DataTable DTable = DAccess.DataTable(ParaPara);
            Dispose();

            return DTable;
        }

        /// <summary>
        /// 费用滚存----------费用应收滚存
        /// </summary>
        /// <param name="CommID">使用单位ID</param>
        /// <param name="FeeDueDate1">费用时间范围</param>
        /// <param name="FeeDueDate2">费用时间范围</param>
        /// <param name="ChargeDate1">滚存截至范围</param>
        /// <param name="ChargeDate2">滚存截至范围</param>
        /// <param name="BuildSNum">楼栋范围</param>
        /// <param name="RegionSNum">区域范围</param>
        /// <param name="CustTypeID">客户费用明细类型</param>
        /// <param name="ChargeTypeID">收款方式类型</param>
        /// <param name="PeriodType">时间类型</param>
        /// <param name="CostID">费用项目ID</param>
        /// <param name="CostCode">费用项目编号</param>
        /// <returns>返回列表</returns>
        public DataTable TELTEVIA_FeesChargeRate_PreCostsFilter(int CommID, String FeeDueDate1, String FeeDueDate2, String ChargeDate1, String ChargeDate2, int BuildSNum, int RegionSNum, long CustTypeID, long ChargeTypeID, int PeriodType, long CostID, String CostCode)
        {
            // This is the fourth copy of the twelve-argument FeesChargeRate filter pattern. Only
            // the procedure name set on the next lines distinguishes it.
            DbParamters ParaPara = new DbParamters();

            //存储过程名称；
            ParaPara.CommandText = "Proc_TELTEVIA_FeesChargeRate_PreCostsFilter";
            ParaPara.CommandType = CommandType.StoredProcedure;
            // The parameter list is identical to the three methods above. Any new filter input
            // would need adding to all four lists and all four Add blocks.
            ParaPara.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@PeriodType,@CostID,@CostCode";

            ParaPara.Add("CommID", CommID, System.Data.SqlDbType.Int);
            ParaPara.Add("BuildSNum", BuildSNum, System.Data.SqlDbType.Int);
            ParaPara.Add("RegionSNum", RegionSNum, System.Data.SqlDbType.Int);
            ParaPara.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            // ChargeTypeID is added last among the numeric IDs, before the date strings.
            ParaPara.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            
            ParaPara.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            ParaPara.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);

            ParaPara.Add("ChargeDate1", ChargeDate1,  System.Data.SqlDbType.DateTime);
            ParaPara.Add("ChargeDate2", ChargeDate2,  System.Data.SqlDbType.DateTime);

            ParaPara.Add("PeriodType", PeriodType,  System.Data.SqlDbType.SmallInt);
            // CostID is sent as BigInt and CostCode as a string with size argument 20. Both
            // identify the cost item, and the procedure receives both in the same call.
            ParaPara.Add("CostID", CostID,  System.Data.SqlDbType.BigInt);
            ParaPara.Add("CostCode", CostCode, 20);

            // The result table is handed straight back to the caller.
            DataTable DTable = DAccess.DataTable(ParaPara);
            Dispose();

            return DTable;
        }

        /// <summary>
        /// 费用滚存：直接得到费用滚存汇总表
        /// </summary>
        /// <param name="SQLEx">其他条件</param>
        /// <returns>返回列表</returns>
        public DataTable TELTEVIA_FeesCommissChargeRate_Filter(String SQLEx)
        {
            // Unlike the filter methods above, this one takes no typed filters. Its whole input is
            // a single caller-built condition string, sent as the procedure's only parameter.
            DbParamters ParaPara = new DbParamters();

            //存储过程名称；
            ParaPara.CommandText = "Proc_TELTEVIA_FeesCommissChargeRate_Filter";
            ParaPara.CommandType = CommandType.StoredProcedure;
            // There is one input name here, against twelve or thirteen in the other filter
            // methods.
            ParaPara.ProcParamters = "@SQLEx";

            // The size argument is 1000 here, compared with 20 for the code strings. SQLEx is
            // passed as given, with no trimming or checks in this method.
            ParaPara.Add("SQLEx", SQLEx, 1000);

            // Whatever table the procedure produces for that condition is returned unchanged.
            DataTable DTable = DAccess.DataTable(ParaPara);
            Dispose();

            return DTable;
        }

        /// <summary>
        /// 费用滚存：插入更新预存款抵扣费用滚存主表
        /// </summary>
        public void TELTEVIA_FeesCommissChargeRate_InsUpdate(int CommID, String UserCode, String FeeDueDate1, String FeeDueDate2, String ChargeDate1, String ChargeDate2, int ChargeRateType
                , long CostID, decimal BefLastDueAmount, decimal BefThisDueAmount, decimal CurDueAmount, decimal BefLastPaidAmount, decimal BefThisPaidAmount, decimal CurPaidAmount
                , decimal BefLastPrecOffsetAmount, decimal BefThisPrecOffsetAmount, decimal CurPrecOffsetAmount
                , decimal BefLastWaivOffsetAmount, decimal BefThisWaivOffsetAmount, decimal CurWaivOffsetAmount
                , decimal BefLastDebtsAmount, decimal BefThisDebtsAmount, decimal CurDebtsAmount
                , decimal BefLastPaidBefAmount, decimal BefLastWaivBefAmount, decimal BefLastPrecBefAmount
                , decimal BefThisPaidBefAmount, decimal BefThisWaivBefAmount, decimal BefThisPrecBefAmount)
        {
            // This write call has twenty-nine inputs. Seven set the scope (unit, user code, two
            // date pairs and ChargeRateType), one is the cost ID, and twenty-one are decimal
            // amounts.
            DbParamters ParaPara = new DbParamters();

            //存储过程名称；
            ParaPara.CommandText = "Proc_TELTEVIA_FeesCommissChargeRate_InsUpdate";
            ParaPara.CommandType = CommandType.StoredProcedure;
            // The list is split over concatenated literals, one per amount group. Unlike the
            // filter methods, its twenty-nine names appear in exactly the same order as the
            // twenty-nine Add calls below.
            ParaPara.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@ChargeRateType"
                    + ",@CostID,@BefLastDueAmount,@BefThisDueAmount,@CurDueAmount,@BefLastPaidAmount,@BefThisPaidAmount,@CurPaidAmount"
                    + ",@BefLastPrecOffsetAmount,@BefThisPrecOffsetAmount,@CurPrecOffsetAmount"
                    + ",@BefLastWaivOffsetAmount,@BefThisWaivOffsetAmount,@CurWaivOffsetAmount"
                    + ",@BefLastDebtsAmount,@BefThisDebtsAmount,@CurDebtsAmount"
                    + ",@BefLastPaidBefAmount,@BefLastWaivBefAmount,@BefLastPrecBefAmount"
                    + ",@BefThisPaidBefAmount,@BefThisWaivBefAmount,@BefThisPrecBefAmount";

            ParaPara.Add("CommID", CommID, System.Data.SqlDbType.Int);
            // UserCode uses the same size-20 overload as CostCode in the filter methods.
            ParaPara.Add("UserCode", UserCode, 20);
            ParaPara.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            ParaPara.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            ParaPara.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            ParaPara.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);
            // ChargeRateType is an int tagged SmallInt, so it is limited to -32768 to 32767.
            ParaPara.Add("ChargeRateType", ChargeRateType, System.Data.SqlDbType.SmallInt);
            // CostID is the only long among the inputs and is sent as BigInt.
            ParaPara.Add("CostID", CostID, System.Data.SqlDbType.BigInt);

            // The first fifteen amounts form five families: Due, Paid, PrecOffset, WaivOffset and
            // Debts. Each family is split into BefLast, BefThis and Cur. The last six are BefLast
            // and BefThis variants of Paid, Waiv and Prec "Bef" amounts. All twenty-one are tagged
            // Decimal with no precision or scale set in this method.
            ParaPara.Add("BefLastDueAmount", BefLastDueAmount, System.Data.SqlDbType.Decimal);
            ParaPara.Add("BefThisDueAmount", BefThisDueAmount, System.Data.SqlDbType.Decimal);
            ParaPara.Add("CurDueAmount", CurDueAmount, System.Data.SqlDbType.Decimal);
            ParaPara.Add("BefLastPaidAmount", BefLastPaidAmount, System.Data.SqlDbType.Decimal);
            ParaPara.Add("BefThisPaidAmount", BefThisPaidAmount, System.Data.SqlDbType.Decimal);
            ParaPara.Add("CurPaidAmount", CurPaidAmount, System.Data.SqlDbType.Decimal);
            ParaPara.Add("BefLastPrecOffsetAmount", BefLastPrecOffsetAmount, System.Data.SqlDbType.Decimal);
            ParaPara.Add("BefThisPrecOffsetAmount", BefThisPrecOffsetAmount, System.Data.SqlDbType.Decimal);
            ParaPara.Add("CurPrecOffsetAmount", CurPrecOffsetAmount, System.Data.SqlDbType.Decimal);
            ParaPara.Add("BefLastWaivOffsetAmount", BefLastWaivOffsetAmount, System.Data.SqlDbType.Decimal);
            ParaPara.Add("BefThisWaivOffsetAmount", BefThisWaivOffsetAmount, System.Data.SqlDbType.Decimal);
            ParaPara.Add("CurWaivOffsetAmount", CurWaivOffsetAmount, System.Data.SqlDbType.Decimal);
            // The three Debts amounts are passed as supplied by the caller; this method does not
            // derive them from the Due, Paid or offset amounts.
            ParaPara.Add("BefLastDebtsAmount", BefLastDebtsAmount, System.Data.SqlDbType.Decimal);
            ParaPara.Add("BefThisDebtsAmount", BefThisDebtsAmount, System.Data.SqlDbType.Decimal);
            ParaPara.Add("CurDebtsAmount", CurDebtsAmount, System.Data.SqlDbType.Decimal);
            // The six "Bef" amounts are grouped by BefLast first, then BefThis. Each group is
            // ordered Paid, Waiv, Prec, which differs from the Paid, PrecOffset, WaivOffset order
            // of the families above.
            ParaPara.Add("BefLastPaidBefAmount", BefLastPaidBefAmount, System.Data.SqlDbType.Decimal);
            ParaPara.Add("BefLastWaivBefAmount", BefLastWaivBefAmount, System.Data.SqlDbType.Decimal);
            ParaPara.Add("BefLastPrecBefAmount", BefLastPrecBefAmount, System.Data.SqlDbType.Decimal);
            ParaPara.Add("BefThisPaidBefAmount", BefThisPaidBefAmount, System.Data.SqlDbType.Decimal);
            ParaPara.Add("BefThisWaivBefAmount", BefThisWaivBefAmount, System.Data.SqlDbType.Decimal);
            ParaPara.Add("BefThisPrecBefAmount", BefThisPrecBefAmount, System.Data.SqlDbType.Decimal);

            // DAccess.Excute is used instead of DAccess.DataTable, so nothing is read back. The
            // caller gets no row count, key or status from this method.
            DAccess.Excute(ParaPara);
            // Dispose follows the write only when Excute returns without throwing.
            Dispose();
        }

        /// <summary>
        /// 费用滚存：删除主表
        /// </summary>
        public void TELTEVIA_FeesCommissChargeRate_DeleteMain(int CommID, String UserCode)
        {
            // Only CommID and UserCode are passed, so the procedure receives no date range, cost
            // item or rate type to narrow the delete.
            DbParamters ParaPara = new DbParamters();

            //存储过程名称；
            ParaPara.CommandText = "Proc_TELTEVIA_FeesCommissChargeRate_DeleteMain";
            ParaPara.CommandType = CommandType.StoredProcedure;
            // The list has two names, matching the two Add calls below.
            ParaPara.ProcParamters = "@CommID,@UserCode";

            ParaPara.Add("CommID", CommID, System.Data.SqlDbType.Int);
            // UserCode is sent with size argument 20, the same as in the insert/update method, so
            // the same user code value can be passed to both.
            ParaPara.Add("UserCode", UserCode, 20);

            // As with the other writes, Excute returns nothing to the caller.
            DAccess.Excute(ParaPara);
            Dispose();
        }

        /// <summary>
        /// Sends the unit, user code, both date ranges and an IsPrec value to
        /// Proc_TELTEVIA_FeesCommissChargeRate_UpdateRate through DAccess.Excute, then calls
        /// Dispose. Its inputs overlap the scope inputs of the insert/update method, minus
        /// ChargeRateType and CostID, plus IsPrec.
        /// </summary>
        public void TELTEVIA_FeesCommissChargeRate_UpdateRate(int CommID, String UserCode, String FeeDueDate1, String FeeDueDate2, String ChargeDate1
            , String ChargeDate2, int IsPrec)
        {
            DbParamters ParaPara = new DbParamters();

            //存储过程名称；
            ParaPara.CommandText = "Proc_TELTEVIA_FeesCommissChargeRate_UpdateRate";
            ParaPara.CommandType = CommandType.StoredProcedure;
            // There are seven names in total, and the Add calls below follow the same order.
            ParaPara.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@IsPrec";

            ParaPara.Add("CommID", CommID, System.Data.SqlDbType.Int);
            ParaPara.Add("UserCode", UserCode, 20);
            // As elsewhere in this file, the date strings are tagged DateTime without being parsed
            // in C#.
            ParaPara.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            ParaPara.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            ParaPara.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            ParaPara.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);

            // IsPrec is an int tagged SmallInt and is passed without any range check in this
            // method.
            ParaPara.Add("IsPrec", IsPrec, System.Data.SqlDbType.SmallInt);

            // No result is read; the method returns once Excute completes.
            DAccess.Excute(ParaPara);
            Dispose();
        }

        /// <summary>
        /// 费用滚存分页显示
        /// </summary>
        /// <param name="pageCount">返回：总页数</param>
        /// <param name="Counts">返回：总记录数</param>
        /// <param name="SQLEx">其他条件</param>
        /// <param name="PageNo">第几页</param>
        /// <param name="PageSize">页面记录数</param>
        /// <returns>返回列表</returns>
        public DataTable TELTEVIA_FeesCommissChargeRate_CutPage(out int pageCount, out int Counts, String SQLEx, int PageNo, int PageSize)
        {

            // This method builds no DbParamters and calls no Dispose. It passes fixed settings
            // plus the caller's condition to GetProcCutPages and returns that method's table.
            DataTable DTable = null;

            // FieldLists holds a view name rather than a list of fields, and AllField is "*".
            String FieldLists = "view_TELTEVIA_FeesCommissChargeRate_Filter";
            String AllField = "*";
            // Sort and ID both name StatID. Sign and IDSign are both 0 and are passed to
            // GetProcCutPages as they stand.
            String Sort = "StatID";
            int Sign = 0;
            // This empty initial value is overwritten two lines below before it is ever read.
            String SQLEx1 = "";
            String ID = "StatID";
            int IDSign = 0;


            // The caller's condition is prefixed with one space. For example, SQLEx "CommID=3"
            // becomes " CommID=3", and a null SQLEx yields just " " because C# string
            // concatenation treats null as empty.
            SQLEx1 = " ";
            SQLEx1 += SQLEx;

            // GetProcCutPages takes Counts before pageCount, the reverse of this method's own
            // out-parameter order, and takes PageSize before PageNo. Each value is routed by
            // variable rather than by position, so swapping the arguments here would swap what
            // callers receive.
            DTable = this.GetProcCutPages(out Counts, out pageCount, FieldLists, AllField, PageSize, PageNo, Sort, Sign, SQLEx1,
              ID, IDSign);

            // DTable is returned as GetProcCutPages produced it; Counts and pageCount are set by
            // that same call.
            return DTable;
        }

        /// <summary>
        /// 费用滚存----------实收
        /// </summary>
        /// <param name="CommID">使用单位ID</param>
        /// <param name="FeeDueDate1">费用时间范围</param>
        /// <param name="FeeDueDate2">费用时间范围</param>
        /// <param name="ChargeDate1">滚存截至范围</param>
        /// <param name="ChargeDate2">滚存截至范围</param>
        /// <param name="BuildSNum">楼栋范围</param>
        /// <param name="RegionSNum">区域范围</param>
        /// <param name="CustTypeID">客户费用明细类型</param>
        /// <param name="ChargeTypeID">收款方式类型</param>
        /// <param name="PeriodType">时间类型</param>
        /// <param name="CostID">费用项目</param>
        /// <param name="CostCode">费用项目编号</param>
        /// <returns>返回列表</returns>
        public DataTable TELTEVIA_FeesCommissChargeRate_PaidFilter(int CommID, String FeeDueDate1, String FeeDueDate2, String ChargeDate1, String ChargeDate2, int BuildSNum, int RegionSNum, long CustTypeID,
             long ChargeTypeID, int PeriodType, long CostID, String CostCode)
        {
            // This reuses the twelve-argument filter shape of the FeesChargeRate methods against a
            // FeesCommissChargeRate procedure, and sends no IsHis flag.
            DbParamters ParaPara = new DbParamters();

            //存储过程名称；
            ParaPara.CommandText = "Proc_TELTEVIA_FeesCommissChargeRate_PaidFilter";
            ParaPara.CommandType = CommandType.StoredProcedure;
            // The twelve names here must match the twelve Add names below; the two sets are
            // written in different orders.
            ParaPara.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@PeriodType,@CostID,@CostCode";

            ParaPara.Add("CommID", CommID, System.Data.SqlDbType.Int);
            ParaPara.Add("BuildSNum", BuildSNum, System.Data.SqlDbType.Int);
            ParaPara.Add("RegionSNum", RegionSNum, System.Data.SqlDbType.Int);
            ParaPara.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            // The two BigInt type filters come before the dates, as in every filter method in this
            // file.
            ParaPara.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);

            ParaPara.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            ParaPara.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);

            ParaPara.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            ParaPara.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);

            // PeriodType is narrowed to SmallInt and CostID stays BigInt.
            ParaPara.Add("PeriodType", PeriodType, System.Data.SqlDbType.SmallInt);
            ParaPara.Add("CostID", CostID, System.Data.SqlDbType.BigInt);
            ParaPara.Add("CostCode", CostCode, 20);

            // The paid-amount rows come back from the procedure without further handling.
            DataTable DTable = DAccess.DataTable(ParaPara);
            Dispose();

            return DTable;
        }

        /// <summary>
        /// 费用滚存----------预收款
        /// </summary>
        /// <param name="CommID">使用单位ID</param>
        /// <param name="FeeDueDate1">费用时间范围</param>
        /// <param name="FeeDueDate2">费用时间范围</param>
        /// <param name="ChargeDate1">滚存截至范围</param>
        /// <param name="ChargeDate2">滚存截至范围</param>
        /// <param name="BuildSNum">楼栋范围</param>
        /// <param name="RegionSNum">区域范围</param>
        /// <param name="CustTypeID">客户费用明细类型</param>
        /// <param name="ChargeTypeID">收款方式类型</param>
        /// <param name="PeriodType">时间类型</param>
        /// <param name="CostID">费用项目</param>
        /// <param name="CostCode">费用项目编号</param>
        /// <returns>返回列表</returns>
        public DataTable TELTEVIA_FeesCommissChargeRate_AdvancePaidFilter(int CommID, String FeeDueDate1, String FeeDueDate2, String ChargeDate1, String ChargeDate2, int BuildSNum, int RegionSNum, long CustTypeID,
             long ChargeTypeID, int PeriodType, long CostID, String CostCode)
        {
            // This method is the same as TELTEVIA_FeesCommissChargeRate_PaidFilter except for the
            // procedure name, and takes the same twelve arguments with the same types.
            DbParamters ParaPara = new DbParamters();

            //存储过程名称；
            ParaPara.CommandText = "Proc_TELTEVIA_FeesCommissChargeRate_AdvancePaidFilter";
            ParaPara.CommandType = CommandType.StoredProcedure;
            // The same twelve names and order as the paid filter above.
            ParaPara.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@PeriodType,@CostID,@CostCode";

            ParaPara.Add("CommID", CommID, System.Data.SqlDbType.Int);
            ParaPara.Add("BuildSNum", BuildSNum, System.Data.SqlDbType.Int);
            ParaPara.Add("RegionSNum", RegionSNum, System.Data.SqlDbType.Int);
            ParaPara.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            ParaPara.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);

            // The fee-period and cutoff strings are forwarded unchanged and tagged DateTime.
            ParaPara.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            ParaPara.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);

            ParaPara.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            ParaPara.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);

            ParaPara.Add("PeriodType", PeriodType, System.Data.SqlDbType.SmallInt);
            ParaPara.Add("CostID", CostID, System.Data.SqlDbType.BigInt);
            ParaPara.Add("CostCode", CostCode, 20);

            // The advance-payment rows are returned exactly as the procedure produced them.
            DataTable DTable = DAccess.DataTable(ParaPara);
            Dispose();

            return DTable;
        }

        /// <summary>
        /// 费用滚存----------应收款
        /// </summary>
        /// <param name="CommID">使用单位ID</param>
        /// <param name="FeeDueDate1">费用时间范围</param>
        /// <param name="FeeDueDate2">费用时间范围</param>
        /// <param name="ChargeDate1">滚存截至范围</param>
        /// <param name="ChargeDate2">滚存截至范围</param>
        /// <param name="BuildSNum">楼栋范围</param>
        /// <param name="RegionSNum">区域范围</param>
        /// <param name="CustTypeID">客户费用明细类型</param>
        /// <param name="ChargeTypeID">收款方式类型</param>
        /// <param name="PeriodType">时间类型</param>
        /// <param name="CostID">费用项目</param>
        /// <param name="CostCode">费用项目编号</param>
        /// <returns>返回列表</returns>
        public DataTable TELTEVIA_FeesCommissChargeRate_DueFilter(int CommID, String FeeDueDate1, String FeeDueDate2, String ChargeDate1, String ChargeDate2, int BuildSNum, int RegionSNum, long CustTypeID,
             long ChargeTypeID, int PeriodType, long CostID, String CostCode)

        {
            // This is the third FeesCommissChargeRate filter with the twelve-argument shape and no
            // IsHis flag. It differs from the paid and advance-paid filters only in the procedure
            // it calls.
            DbParamters ParaPara = new DbParamters();

            //存储过程名称；
            ParaPara.CommandText = "Proc_TELTEVIA_FeesCommissChargeRate_DueFilter";
            ParaPara.CommandType = CommandType.StoredProcedure;
            // The parameter names and their order are identical to the two methods above.
            ParaPara.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@PeriodType,@CostID,@CostCode";

            ParaPara.Add("CommID", CommID, System.Data.SqlDbType.Int);
            ParaPara.Add("BuildSNum", BuildSNum, System.Data.SqlDbType.Int);
            ParaPara.Add("RegionSNum", RegionSNum, System.Data.SqlDbType.Int);
            ParaPara.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            ParaPara.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);

            ParaPara.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            ParaPara.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);

            ParaPara.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            ParaPara.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);

            ParaPara.Add("PeriodType", PeriodType, System.Data.SqlDbType.SmallInt);
            ParaPara.Add("CostID", CostID, System.Data.SqlDbType.BigInt);
            // CostCode is again passed with size argument 20.
            ParaPara.Add("CostCode", CostCode, 20);

            // The due-amount rows are returned as the procedure produced them.
            DataTable DTable = DAccess.DataTable(ParaPara);
            Dispose();

            return DTable;
        }

        /// <summary>
        /// 费用滚存----------预存款抵扣款
        /// </summary>
        /// <param name="CommID">使用单位ID</param>
        /// <param name="FeeDueDate1">费用时间范围</param>
        /// <param name="FeeDueDate2">费用时间范围</param>
        /// <param name="ChargeDate1">滚存截至范围</param>
        /// <param name="ChargeDate2">滚存截至范围</param>
        /// <param name="BuildSNum">楼栋范围</param>
        /// <param name="RegionSNum">区域范围</param>
        /// <param name="CustTypeID">客户费用明细类型</param>
        /// <param name="ChargeTypeID">收款方式类型</param>
        /// <param name="PeriodType">时间类型</param>
        /// <param name="CostID">费用项目</param>
        /// <param name="CostCode">费用项目编号</param>
        /// <returns>返回列表</returns>
        public DataTable TELTEVIA_FeesCommissChargeRate_PrecOffsetFilter(int CommID, String FeeDueDate1, String FeeDueDate2, String ChargeDate1, String ChargeDate2, int BuildSNum, int RegionSNum, long CustTypeID,
             long ChargeTypeID, int PeriodType, long CostID, String CostCode,int IsHis)
        {
            // This method has the same twelve filter inputs as
            // TELTEVIA_FeesChargeRate_PrecOffsetFilter plus a thirteenth, IsHis. IsHis is appended
            // last both in the name list and in the Add calls.
            DbParamters ParaPara = new DbParamters();

            //存储过程名称；
            ParaPara.CommandText = "Proc_TELTEVIA_FeesCommissChargeRate_PrecOffsetFilter";
            ParaPara.CommandType = CommandType.StoredProcedure;
            // The list has thirteen names here; @IsHis sits at the end.
            ParaPara.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@PeriodType,@CostID,@CostCode,@IsHis";

            ParaPara.Add("CommID", CommID, System.Data.SqlDbType.Int);
            ParaPara.Add("BuildSNum", BuildSNum, System.Data.SqlDbType.Int);
            ParaPara.Add("RegionSNum", RegionSNum, System.Data.SqlDbType.Int);
            ParaPara.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            ParaPara.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            
            ParaPara.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            ParaPara.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);

            ParaPara.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            ParaPara.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);

            ParaPara.Add("PeriodType", PeriodType, System.Data.SqlDbType.SmallInt);
            ParaPara.Add("CostID", CostID, System.Data.SqlDbType.BigInt);
            ParaPara.Add("CostCode", CostCode, 20);

            // IsHis is an int tagged SmallInt. Its value comes from the caller, and this method
            // passes it on unchanged.
            ParaPara.Add("IsHis", IsHis, System.Data.SqlDbType.SmallInt);

            // The result table from the history-aware procedure is returned directly.
            DataTable DTable = DAccess.DataTable(ParaPara);
            Dispose();

            return DTable;
        }

        /// <summary>
        /// 费用滚存----------预存款抵扣款
        /// </summary>
        /// <param name="CommID">使用单位ID</param>
        /// <param name="FeeDueDate1">费用时间范围</param>
        /// <param name="FeeDueDate2">费用时间范围</param>
        /// <param name="ChargeDate1">滚存截至范围</param>
        /// <param name="ChargeDate2">滚存截至范围</param>
        /// <param name="BuildSNum">楼栋范围</param>
        /// <param name="RegionSNum">区域范围</param>
        /// <param name="CustTypeID">客户费用明细类型</param>
        /// <param name="ChargeTypeID">收款方式类型</param>
        /// <param name="PeriodType">时间类型</param>
        /// <param name="CostID">费用项目</param>
        /// <param name="CostCode">费用项目编号</param>
        /// <returns>返回列表</returns>
        public DataTable TELTEVIA_FeesCommissChargeRate_PrecOffsetDelFilter(int CommID, String FeeDueDate1, String FeeDueDate2, String ChargeDate1, String ChargeDate2, int BuildSNum, int RegionSNum, long CustTypeID,
             long ChargeTypeID, int PeriodType, long CostID, String CostCode, int IsHis)
        {
            // This method is the same thirteen-input shape as the method above, calling the
            // PrecOffsetDel procedure instead. Both take IsHis as the last argument.
            DbParamters ParaPara = new DbParamters();

            //存储过程名称；
            ParaPara.CommandText = "Proc_TELTEVIA_FeesCommissChargeRate_PrecOffsetDelFilter";
            ParaPara.CommandType = CommandType.StoredProcedure;
            // The name list is identical to the one in
            // TELTEVIA_FeesCommissChargeRate_PrecOffsetFilter.
            ParaPara.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@PeriodType,@CostID,@CostCode,@IsHis";

            ParaPara.Add("CommID", CommID, System.Data.SqlDbType.Int);
            ParaPara.Add("BuildSNum", BuildSNum, System.Data.SqlDbType.Int);
            ParaPara.Add("RegionSNum", RegionSNum, System.Data.SqlDbType.Int);
            ParaPara.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            ParaPara.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);

            ParaPara.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            ParaPara.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);

            ParaPara.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            ParaPara.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);

            ParaPara.Add("PeriodType", PeriodType, System.Data.SqlDbType.SmallInt);
            ParaPara.Add("CostID", CostID, System.Data.SqlDbType.BigInt);
            ParaPara.Add("CostCode", CostCode, 20);

            // IsHis is added last, after CostCode, exactly as in the other three IsHis methods.
            ParaPara.Add("IsHis", IsHis, System.Data.SqlDbType.SmallInt);

            // The rows returned here come from a different procedure than the PrecOffset filter,
            // even though the inputs are the same.
            DataTable DTable = DAccess.DataTable(ParaPara);
            Dispose();

            return DTable;
        }

        /// <summary>
        /// 费用滚存----------减免额抵扣款
        /// </summary>
        /// <param name="CommID">使用单位ID</param>
        /// <param name="FeeDueDate1">费用时间范围</param>
        /// <param name="FeeDueDate2">费用时间范围</param>
        /// <param name="ChargeDate1">滚存截至范围</param>
        /// <param name="ChargeDate2">滚存截至范围</param>
        /// <param name="BuildSNum">楼栋范围</param>
        /// <param name="RegionSNum">区域范围</param>
        /// <param name="CustTypeID">客户费用明细类型</param>
        /// <param name="ChargeTypeID">收款方式类型</param>
        /// <param name="PeriodType">时间类型</param>
        /// <param name="CostID">费用项目</param>
        /// <param name="CostCode">费用项目编号</param>
        /// <returns>返回列表</returns>
        public DataTable TELTEVIA_FeesCommissChargeRate_WaivOffsetFilter(int CommID, String FeeDueDate1, String FeeDueDate2, String ChargeDate1, String ChargeDate2, int BuildSNum, int RegionSNum, long CustTypeID,
             long ChargeTypeID, int PeriodType, long CostID, String CostCode, int IsHis)
        {
            // This method is the thirteen-input counterpart of
            // TELTEVIA_FeesChargeRate_WaivOffsetFilter. It keeps the same twelve filters and
            // appends IsHis.
            DbParamters ParaPara = new DbParamters();

            //存储过程名称；
            ParaPara.CommandText = "Proc_TELTEVIA_FeesCommissChargeRate_WaivOffsetFilter";
            ParaPara.CommandType = CommandType.StoredProcedure;
            // The names and order are the same as the other IsHis lists in this file.
            ParaPara.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@PeriodType,@CostID,@CostCode,@IsHis";

            ParaPara.Add("CommID", CommID, System.Data.SqlDbType.Int);
            ParaPara.Add("BuildSNum", BuildSNum, System.Data.SqlDbType.Int);
            ParaPara.Add("RegionSNum", RegionSNum, System.Data.SqlDbType.Int);
            ParaPara.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            ParaPara.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);

            ParaPara.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            ParaPara.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);

            ParaPara.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            ParaPara.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);

            ParaPara.Add("PeriodType", PeriodType, System.Data.SqlDbType.SmallInt);
            ParaPara.Add("CostID", CostID, System.Data.SqlDbType.BigInt);
            ParaPara.Add("CostCode", CostCode, 20);

            // As in the PrecOffset pair, IsHis goes as SmallInt after all twelve shared inputs.
            ParaPara.Add("IsHis", IsHis, System.Data.SqlDbType.SmallInt);

            // The waiver-offset rows come back unchanged from the procedure.
            DataTable DTable = DAccess.DataTable(ParaPara);
            Dispose();

            return DTable;
        }

        /// <summary>
        /// 费用滚存----------减免额抵扣款
        /// </summary>
        /// <param name="CommID">使用单位ID</param>
        /// <param name="FeeDueDate1">费用时间范围</param>
        /// <param name="FeeDueDate2">费用时间范围</param>
        /// <param name="ChargeDate1">滚存截至范围</param>
        /// <param name="ChargeDate2">滚存截至范围</param>
        /// <param name="BuildSNum">楼栋范围</param>
        /// <param name="RegionSNum">区域范围</param>
        /// <param name="CustTypeID">客户费用明细类型</param>
        /// <param name="ChargeTypeID">收款方式类型</param>
        /// <param name="PeriodType">时间类型</param>
        /// <param name="CostID">费用项目</param>
        /// <param name="CostCode">费用项目编号</param>
        /// <returns>返回列表</returns>
        public DataTable TELTEVIA_FeesCommissChargeRate_WaivOffsetDelFilter(int CommID, String FeeDueDate1, String FeeDueDate2, String ChargeDate1, String ChargeDate2, int BuildSNum, int RegionSNum, long CustTypeID,
             long ChargeTypeID, int PeriodType, long CostID, String CostCode, int IsHis)

        {
            // This is the last of the four IsHis methods. Its inputs are identical to the
            // WaivOffset filter above; only the procedure name differs.
            DbParamters ParaPara = new DbParamters();

            //存储过程名称；
            ParaPara.CommandText = "Proc_TELTEVIA_FeesCommissChargeRate_WaivOffsetDelFilter";
            ParaPara.CommandType = CommandType.StoredProcedure;
            // The thirteen names match the thirteen Add calls below.
            ParaPara.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@PeriodType,@CostID,@CostCode,@IsHis";

            ParaPara.Add("CommID", CommID, System.Data.SqlDbType.Int);
            ParaPara.Add("BuildSNum", BuildSNum, System.Data.SqlDbType.Int);
            ParaPara.Add("RegionSNum", RegionSNum, System.Data.SqlDbType.Int);
            ParaPara.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            ParaPara.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);

            ParaPara.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            ParaPara.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);

            ParaPara.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            ParaPara.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);

            ParaPara.Add("PeriodType", PeriodType, System.Data.SqlDbType.SmallInt);
            ParaPara.Add("CostID", CostID, System.Data.SqlDbType.BigInt);
            ParaPara.Add("CostCode", CostCode, 20);

            // IsHis is the final input, sent as SmallInt.
            ParaPara.Add("IsHis", IsHis, System.Data.SqlDbType.SmallInt);

            // The procedure's table is returned to the caller after Dispose runs, matching every
            // other read method here.
            DataTable DTable = DAccess.DataTable(ParaPara);
            Dispose();

            return DTable;
        }
    }
}
