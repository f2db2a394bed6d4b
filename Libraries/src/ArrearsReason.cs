/*
 * Dispatches arrears-reason requests by OpType to a paged browse, a delete or a generate step,
 * each reading its inputs from the first row of Data and returning a string. Browse builds a WHERE
 * fragment that starts with the CommID condition and adds optional year/month bounds, passes it to
 * the VelneRo paging call, and serialises the page as EasyUI grid JSON. Generate creates a reason
 * header through HSPR_ArrearsReason_InsertAuto, then runs a fixed sequence of detail calls keyed
 * by the ID that insert returns. FeesDebtsStaticProcess runs a separate ordered chain of debt-cut
 * statistics calls for one CommID and user.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;

namespace Libraries
{
    #region 欠费原因设置
    /// <summary>
    /// 欠费原因设置 
    /// </summary>
    public class ArrearsReason : PubInfo
    {
        /// <summary>
        /// IZQJF.BusinessRule.DebtsCut.HSPR.ArrearsReason 操作的方法
        /// OpType 欠费原因操作类型
        /// Data   参数
        /// </summary>
        /// <param name="OpType"></param>
        /// <param name="Data"></param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            string sResult = string.Empty;
            // Every operation reads Data.Rows[0], so Data must hold at least one row; an empty
            // table throws before the switch is reached.
            DataRow Row = Data.Rows[0];
            // An OpType that matches no case falls through and returns the empty string.
            switch (OpType)
            {
                case "ArrearsReasonBrowse":
                    sResult = ArrearsReasonBrowse(Data);
                    break;

                case "ArrearsReasonDelete":
                    // Any exception from the delete is swallowed and reported as the string false.
                    // The delete uses Bp.ContionString_Burst_Charge_Main, while browse and
                    // generate use Bp.LoginSQLRpConnStr.
                    try
                    {
                        new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_ArrearsReason_Base_Delete(AppGlobal.StrToLong(Row["SendLetterID"].ToString()));
                        sResult = "true";
                    }
                    catch (Exception Err)
                    {
                        string errM = Err.Message.ToString();
                        sResult = "false";
                    }
                    break;

                case "ArrearsReasonManage":
                    sResult = ArrearsReasonManage(Data);
                    break;
            }
            return sResult;
        }

        /// <summary>
        /// 欠费原因浏览功能
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string ArrearsReasonBrowse(DataTable Data)
        {
            string sResult = string.Empty;
          
            DataRow Row = Data.Rows[0];
            int pageCount = 0;
            int rowTotal = 0;
            StringBuilder strWhere = new StringBuilder();
            // Each appended clause begins with and, so the fragment can only be placed after an
            // existing condition.
            strWhere.Append(string.Format(" and CommID = {0}", Bp.LoginCommID));
            if (Data.Columns.Contains("nYear1") && Data.Columns.Contains("nMonth1"))
            {
                // Year and month are packed as year*100+month, e.g. 2023 and 4 give 202304, which
                // passes the test and adds the bound. Year 0 with month 0 gives 0, and year 1 with
                // month 0 gives 100; both are skipped.
                int iTemp = AppGlobal.StrToInt(Row["nYear1"].ToString()) * 100 + AppGlobal.StrToInt(Row["nMonth1"].ToString());
                if (iTemp > 100)
                {
                    // The lower bound is day 1 at 0:00:00 of the start month. The upper bound uses
                    // day 31 at 23:59:59 for every month, and AppGlobal.CheckDateTime resolves it
                    // for shorter months.
                    string startDate = AppGlobal.CheckDateTime(Row["nYear1"].ToString(), Row["nMonth1"].ToString(), "1", "0", "0", "0");
                    strWhere.Append(string.Format("And FeesStartDate >= '{0}'", startDate));
                }
            }
            if (Data.Columns.Contains("nYear2") && Data.Columns.Contains("nMonth2"))
            {
                int iTemp = AppGlobal.StrToInt(Row["nYear2"].ToString()) * 100 + AppGlobal.StrToInt(Row["nMonth2"].ToString());
                if (iTemp > 100)
                {
                    string endDate = AppGlobal.CheckDateTime(Row["nYear2"].ToString(), Row["nMonth2"].ToString(), "31", "23", "59", "59");
                    strWhere.Append(string.Format("And FeesEndDate <= '{0}'", endDate));
                }
            }
            BusinessRule.VelneRo _busin = new BusinessRule.VelneRo(Bp.LoginSQLRpConnStr);
            // The page and rows columns are required. rowTotal, not the page size, becomes the
            // grid total, and the returned table is disposed once it has been serialised.
            using (DataTable DT = _busin.HSPR_ArrearsReason_CutPage(out pageCount, out rowTotal, strWhere.ToString(), AppGlobal.StrToInt(Row["page"].ToString()), AppGlobal.StrToInt(Row["rows"].ToString())))
            {
                sResult = JSONHelper.DataTableToEasyUiJson(rowTotal, DT);
            }
            return sResult;
        }

        /// <summary>
        /// Runs the debt-cut statistics chain for CommID and strUserCode in a fixed order: the
        /// initial insert, then the paid, advance-paid and prec-paid updates, then two offset
        /// passes, then the final statistics update. Each step builds a fresh VelneRo on
        /// SQLConnStr. An exception in any step propagates and stops the steps after it.
        /// </summary>
        private void FeesDebtsStaticProcess(string BD, string ED, string CutEndDate, int iFeesDateType, int CommID, 
            string strUserCode, string SQLConnStr)
        {
            // BD and ED are widened to whole days, so an ED of 2023-05-31 covers that date up to
            // 23:59:59.
            string startD = AppGlobal.StrDateToDate(BD) + " 0:00:00";
            string endD = AppGlobal.StrDateToDate(ED) + " 23:59:59";
            // calcTime is taken once and is passed only to the initial insert.
            string calcTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            //欠费减免处理
            string cutEndDate = AppGlobal.StrDateToDate(CutEndDate) + " 23:59:59";
            //插入应减免
            new BusinessRule.VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearch_InsInitFees(CommID, strUserCode, startD, endD, cutEndDate, iFeesDateType, calcTime);
            //已缴统计
            new BusinessRule.VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearch_PaidUpdate(CommID, strUserCode, startD, endD, cutEndDate, iFeesDateType);
            new BusinessRule.VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearch_AdvancePaidUpdate(CommID, strUserCode, startD, endD, cutEndDate, iFeesDateType);
            new BusinessRule.VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearch_PrecPaidUpdate(CommID, strUserCode, startD, endD, cutEndDate, iFeesDateType);

            // The four offset updates run twice, with i as 0 and then 1, always in this order, and
            // the loop index is passed to each call.
            for (int i = 0; i <= 1; i++)//计算所有应减免
            {
                new BusinessRule.VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearch_OffsetPreUpdate(CommID, strUserCode, startD, endD, cutEndDate, iFeesDateType, i);
                new BusinessRule.VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearch_OffsetPreDelUpdate(CommID, strUserCode, startD, endD, cutEndDate, iFeesDateType, i);
                new BusinessRule.VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearch_OffsetWaivUpdate(CommID, strUserCode, startD, endD, cutEndDate, iFeesDateType, i);
                new BusinessRule.VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearch_OffsetWaivDelUpdate(CommID, strUserCode, startD, endD, cutEndDate, iFeesDateType, i);
            }
            // The final statistics update takes no date type and runs only after both offset
            // passes.
            new BusinessRule.VelneRo(SQLConnStr).HSPR_New_FeesDebtsCutSearch_UpdateStatist(CommID, strUserCode, startD, endD, cutEndDate);
        }

        /// <summary>
        /// 欠费原因生成
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string ArrearsReasonManage(DataTable Data)
        {
            // Unlike browse, this method reads nYear1, nMonth1, nYear2, nMonth2 and date without
            // checking that the columns exist. A missing column therefore throws before the try
            // block, and the caller gets an exception instead of a false result.
            DataRow Row = Data.Rows[0];
            //登录信息
            int CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            string UserCode = Bp.LoginUserCode;
            // iFeesDateType is fixed at 1 and reaches only the first detail insert.
            int iFeesDateType = 1;
            string startD = AppGlobal.CheckDateTime(Row["nYear1"].ToString(), Row["nMonth1"].ToString(), "1", "00", "00", "00");
            string endD = AppGlobal.CheckDateTime(Row["nYear2"].ToString(), Row["nMonth2"].ToString(), "31", "23", "59", "59");
            // The cut-off date is moved to the end of its day, e.g. 2023-05-10 becomes 2023-05-10
            // 23:59:59.
            string cutEndDate = AppGlobal.StrToDate(Row["date"].ToString()).ToString("yyyy-MM-dd 23:59:59");
            using (DataTable dt = new DataTable())
            {
                dt.Columns.Add("result");
                dt.Columns.Add("ArrearsID");
                DataRow drM = dt.NewRow();
                // drM starts as ArrearsID 0 with result true. If the header insert throws,
                // ArrearsID stays 0 in the false reply.
                drM["ArrearsID"] = "0";
                drM["result"] = "true";
                try
                {
                    // The ID returned by the header insert keys every later call. The detail
                    // insert runs first, then the room-state, area, telephone and inherit updates
                    // run against the same ID.
                    long ReasonID = new BusinessRule.VelneRo(Bp.LoginSQLRpConnStr).HSPR_ArrearsReason_InsertAuto(CommID, startD, endD, cutEndDate, UserCode, "");
                    drM["ArrearsID"] = ReasonID.ToString();
                    //老版明细
                    new BusinessRule.VelneRo(Bp.LoginSQLRpConnStr).HSPR_ArrearsReasonDetail_DebtsCutCutInsert(ReasonID, CommID, startD, endD, cutEndDate, iFeesDateType);
                    new BusinessRule.VelneRo(Bp.LoginSQLRpConnStr).HSPR_ArrearsReasonDetail_RoomStateUpdate(ReasonID, CommID, startD, endD, cutEndDate);
                    new BusinessRule.VelneRo(Bp.LoginSQLRpConnStr).HSPR_ArrearsReasonDetail_AreaUpdate(ReasonID, CommID, startD, endD, cutEndDate);
                    new BusinessRule.VelneRo(Bp.LoginSQLRpConnStr).HSPR_ArrearsReasonDetail_TelephoneUpdate(ReasonID, CommID, startD, endD, cutEndDate);
                    new BusinessRule.VelneRo(Bp.LoginSQLRpConnStr).HSPR_ArrearsReasonDetail_InheritUpdate(ReasonID, CommID, startD, endD, cutEndDate);

                    return JSONHelper.FromDataRow(drM);
                }
                catch (Exception Err)
                {
                    // The path column must exist; if it does not, the catch block throws while
                    // logging.
                    AppGlobal.LogError(Err, Row["path"].ToString());
                    drM["result"] = "false";
                    return JSONHelper.FromDataRow(drM);
                }
            }
        }


    }
    #endregion
}
