/*
 * Gives operations on prepayment receipt modes, fee waivers, waiver settlement flags and
 * debt-clearance searches a second entry point under another name. Most HSPR_ methods here pass
 * their arguments unchanged to the TELTEVIA_ method with the same suffix. The MaxMin filter
 * forwards the other way, from TELTEVIA_ to HSPR_. The two methods with bodies build a
 * stored-procedure command, run it through DAccess and then call Dispose on this instance before
 * returning.
 */
using System;
using System.Data;
using KernelDev.DataAccess;

namespace BusinessRule
{
    /// <summary>
    /// 预交收款方式、减免与清欠查询：HSPR_ 与 TELTEVIA_ 同名方法是同一操作
    /// </summary>
    public partial class VelneRo
    {
        /// <summary>
        /// 预交缴费方式插入或修改
        /// </summary>
        public void HSPR_PreCostsReceiptsMode_InsUpdate(int CommID, long ReceID, string ChargeMode, decimal ChargeAmount)
        {
            TELTEVIA_PreCostsReceiptsMode_InsUpdate(CommID, ReceID, ChargeMode, ChargeAmount);
        }

        /// <summary>
        /// 减免费用删除
        /// </summary>
        public void HSPR_WaiversFee_Base_Delete(long WaivID)
        {
            TELTEVIA_WaiversFee_Base_Delete(WaivID);
        }

        /// <summary>
        /// 减免费用批量删除
        /// </summary>
        public void HSPR_WaiversFee_MultiDel(string WaivIDs)
        {
            // WaivIDs arrives as a single string for several records, and this method neither
            // splits nor checks it.
            TELTEVIA_WaiversFee_MultiDel(WaivIDs);
        }

        /// <summary>
        /// 服务项目减免应收明细：结算确认(1)/取消(0)
        /// </summary>
        public void HSPR_WaiverReceivableDetails_UpdateIsSettlement(string WaiverReceivableDetailsID, int IsSettlement)
        {
            // IsSettlement is passed on as given: the summary gives 1 as confirm and 0 as cancel,
            // and no other value is filtered out here.
            TELTEVIA_WaiverReceivableDetails_UpdateIsSettlement(WaiverReceivableDetailsID, IsSettlement);
        }

        /// <summary>
        /// 服务项目减免应收明细：按条件全部结算确认(1)/取消(0)
        /// </summary>
        public void HSPR_WaiverReceivableDetails_UpdateIsSettlementAll(string SQLEx, int IsSettlement)
        {
            // SQLEx is a condition string handed on as is, so which rows get flagged depends
            // entirely on what the caller puts in it.
            TELTEVIA_WaiverReceivableDetails_UpdateIsSettlementAll(SQLEx, IsSettlement);
        }

        /// <summary>
        /// 清欠查询的费用项目（按操作员）
        /// </summary>
        public DataTable TELTEVIA_New_FeesDebtsCutSearchSec_CostItem_Filter(string UserCode, string SQLEx)
        {
            DbParamters myParamters = new DbParamters();
            // The name list in ProcParamters matches the Add calls below one for one and in the
            // same order, so add or remove a parameter in both places.
            myParamters.CommandText = "Proc_TELTEVIA_New_FeesDebtsCutSearchSec_CostItem_Filter";
            myParamters.CommandType = CommandType.StoredProcedure;
            myParamters.ProcParamters = "@UserCode,@SQLEx";
            // Strings are added with a maximum length, here 20 and 1000 characters, while numbers
            // and dates are given an explicit SqlDbType instead.
            myParamters.Add("UserCode", UserCode, 20);
            myParamters.Add("SQLEx", SQLEx, 1000);
            DataTable myDT = DAccess.DataTable(myParamters);
            // The table has already been filled when Dispose runs, so the caller still receives
            // it; Dispose is reached only if the query returns without an exception.
            this.Dispose();
            return myDT;
        }

        public DataTable TELTEVIA_New_FeesDebtsCutSearchSeven_MaxMin_Filter(int CommID, string UserCode)
        {
            // Forwards to the HSPR_ name, the reverse direction of the other wrappers in this
            // file.
            return HSPR_New_FeesDebtsCutSearchSeven_MaxMin_Filter(CommID, UserCode);
        }

        /// <summary>
        /// 欠费原因明细：计划选择，同时记录跟进内容
        /// </summary>
        public void HSPR_ArrearsReasonDetailNew_UpdateSel_Plan(long ArrearsID, string ArrearsTypeCode, string Measures, string Remark, string PlanYear,
            int CommID, string UserCode, string UserName, string FollowUpContent, string FollowUpDate)
        {
            DbParamters cmd = new DbParamters();
            cmd.CommandText = "Proc_HSPR_ArrearsReasonDetailNew_UpdateSel_Plan";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@ArrearsID,@ArrearsTypeCode,@Measures,@Remark,@PlanYear,@CommID,@UserCode,@UserName,@FollowUpContent,@FollowUpDate";
            cmd.Add("ArrearsID", ArrearsID, SqlDbType.BigInt);
            cmd.Add("ArrearsTypeCode", ArrearsTypeCode, 10);
            cmd.Add("Measures", Measures, 500);
            cmd.Add("Remark", Remark, 500);
            cmd.Add("PlanYear", PlanYear, 20);
            cmd.Add("CommID", CommID, SqlDbType.Int);
            cmd.Add("UserCode", UserCode, 20);
            cmd.Add("UserName", UserName, 50);
            cmd.Add("FollowUpContent", FollowUpContent, 500);
            // FollowUpDate is a string but is typed DateTime, so the text must hold a date that
            // the conversion can read.
            cmd.Add("FollowUpDate", FollowUpDate, SqlDbType.DateTime);
            DAccess.Excute(cmd);
            this.Dispose();
        }
    }
}
