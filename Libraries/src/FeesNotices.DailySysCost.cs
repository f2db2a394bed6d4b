/*
 * Builds a daily collection report grouped by cost type, from filter values held in instance
 * fields that both methods read. GetSysCostSQL turns those fields into a SQL condition fragment
 * for the report rows of the current login. GetDaliySysCost rebuilds the report data in a fixed
 * order: it clears the old rows for the community and search user, runs six insert-or-update
 * procedures with the same filters, and then recalculates the totals. The whole rebuild sits
 * between Statist_Insert and Statist_Del calls, which share one generated ID. The fields must be
 * filled before either method is called.
 */
using System;
using BusinessRule;

/// <summary>
/// 收费管理公共操作类
/// </summary>
namespace Libraries
{   
    public partial class FeesNotices : PubInfo
    {
        #region namespace
        /// <summary>
        /// Supplies the login user code used in the condition and the connection string used by
        /// every procedure call.
        /// </summary>
        readonly BasePage Bp = new BasePage();
        private string strStartDate = "";
        private string strEndDate = "";
        private string strUserCode = "";
        private string strChargeMode = "";
        private Int64 iCustTypeID = 0;
        private Int64 iChargeTypeID = 0;
        /// <summary>
        /// A value of zero for the community, building or region number means no filter on that
        /// column in GetSysCostSQL.
        /// </summary>
        private int iCommID = 0;
        private int iBuildSNum = 0;
        private int iRegionSNum = 0;
        private int iRoomState = 0;
        private string strItemChargeModes = "";
        private string strRangeType = "";
        private int hiIsDetail = 0;
        private int IsSelCb1 = 0;
        private string strSearchUserCode = "";
        private string ApplicationPath = "";
        private string strDailyID = "";
        private int IsDel = 0;
        private string strOPType = "";
        private string strCostID = "";
        private string strCostIDs = "";
        private string strBillType = "";
        #endregion

        #region 收款日报-按费用类型-GetSysCostSQL
        /// <summary>
        /// The incoming argument is overwritten at once, so the result depends only on the fields
        /// and the current login.
        /// </summary>
        private string GetSysCostSQL(string strSQL)
        {
            // The fragment starts with " and" so it can follow an existing WHERE clause. It limits
            // rows to this community, to rows whose SearchUserCode is the login user, and to
            // DailyType 0.
            strSQL = "  and CommID = " + this.iCommID + " and SearchUserCode = '" + Bp.LoginUserCode + "' and DailyType = 0 ";
            if (iBuildSNum != 0)
            {
                strSQL += " and BuildSNum = " + this.iBuildSNum;
            }
            if (iRegionSNum != 0)
            {
                strSQL += " and RegionSNum = " + this.iRegionSNum;
            }
            // KeyAll or an empty string means all users. Single quotes are doubled to keep the SQL
            // literal intact, so O'Neil becomes O''Neil.
            if (strUserCode != AppGlobal.KeyAll && strUserCode != "")
            {
                strSQL += " and UserCode = '" + strUserCode.Replace("'", "''") + "' ";
            }
            if (strChargeMode != AppGlobal.KeyAll && strChargeMode != "")
            {
                // PATINDEX keeps a row when its ChargeMode appears inside the selected mode
                // string. For example, a selection of "A,B" keeps rows with mode "A" or "B". Empty
                // modes are excluded, because the pattern '%%' would match any selection.
                strSQL += " and PATINDEX('%'+isnull(ChargeMode,'')+'%','" + strChargeMode.Replace("'", "''") + "') > 0 and isnull(ChargeMode,'') <> '' ";
            }
            return strSQL;
        }
        #endregion

        #region 收款日报-按费用类型
        private void GetDaliySysCost()
        {
            // This GUID links the Statist_Insert entry to the Statist_Del call at the end.
            string applyID = Guid.NewGuid().ToString();
            AppGlobal.Statist_Insert(applyID, AppGlobal.StrToInt(Bp.LoginCorpID), iCommID, strUserCode, "收款日报-按费用类型");
            // Clears the earlier results for this community and search user, so the inserts below
            // start from an empty set.
            new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailySysCost_DeleteMain(iCommID, strSearchUserCode);
            // Each of the six fill calls gets the same filter arguments, plus KeyAll and a
            // trailing 0 passed as constants.
            new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailySysCost_PaidInsUpdate(iCommID, strSearchUserCode, strUserCode, strChargeMode, iCustTypeID, iChargeTypeID, strStartDate.ToString(), strEndDate.ToString(), AppGlobal.KeyAll, iBuildSNum, iRegionSNum, iRoomState, 0);
            new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailySysCost_AdvancePaidInsUpdate(iCommID, strSearchUserCode, strUserCode, strChargeMode, iCustTypeID, iChargeTypeID, strStartDate.ToString(), strEndDate.ToString(), AppGlobal.KeyAll, iBuildSNum, iRegionSNum, iRoomState, 0);
            new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailySysCost_PaidPrecInsUpdate(iCommID, strSearchUserCode, strUserCode, strChargeMode, iCustTypeID, iChargeTypeID, strStartDate.ToString(), strEndDate.ToString(), AppGlobal.KeyAll, iBuildSNum, iRegionSNum, iRoomState, 0);
            new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailySysCost_PrecInsUpdate(iCommID, strSearchUserCode, strUserCode, strChargeMode, iCustTypeID, iChargeTypeID, strStartDate.ToString(), strEndDate.ToString(), AppGlobal.KeyAll, iBuildSNum, iRegionSNum, iRoomState, 0);
            new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailySysCost_RefundInsUpdate(iCommID, strSearchUserCode, strUserCode, strChargeMode, iCustTypeID, iChargeTypeID, strStartDate.ToString(), strEndDate.ToString(), AppGlobal.KeyAll, iBuildSNum, iRegionSNum, iRoomState, 0);
            new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailySysCost_RefundPrecInsUpdate(iCommID, strSearchUserCode, strUserCode, strChargeMode, iCustTypeID, iChargeTypeID, strStartDate.ToString(), strEndDate.ToString(), AppGlobal.KeyAll, iBuildSNum, iRegionSNum, iRoomState, 0);
            // Runs after all six fills, so the statistics cover every inserted row.
            new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesDailySysCost_UpdateStat(iCommID, strSearchUserCode);
            // There is no finally block here, so an exception in an earlier call leaves the
            // Statist_Insert entry in place.
            AppGlobal.Statist_Del(applyID);
        }
        #endregion

    }
}
