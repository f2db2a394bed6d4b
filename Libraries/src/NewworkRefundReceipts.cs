/*
 * Turns a caller's selection of refund rows into one refund receipt, then marks those rows as
 * refunded. The caller fills the public fields (connection string, community, comma-separated IDs,
 * business type, bill and handler details), calls dowork, and then reads IsPrint, HitResult,
 * iiReceID and State. Business types 1 and 3 read pending fee refunds and insert a receipt record.
 * Types 2 and 4 read audited late-fee refunds and pass their total to a stored refund routine.
 * Both paths require all selected rows to belong to one customer, set the room to 0 when rooms
 * differ, and send the IDs through SafeIDList before they reach SQL text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Web;

using BusinessRule;
using DBComTables;
using DBComTables.Charges;
using ELBELIA.DBUtility;
using Libraries;
using Dapper;
using DapperExtensions;
namespace Libraries
{
    /// <summary>
    /// Holds the inputs and results of one refund run as public fields, so one instance serves one
    /// dowork call.
    /// </summary>
    public class NewworkRefundReceipts
    {
        public DateTime StartTime;
        public DateTime FinishTime;
        public DateTime ErrorTime;

        public string SQLConnStr;
        /// <summary>
        /// Set to a BgWorkState value at the end of dowork. Business failures such as a customer
        /// mismatch still end as complete, so callers must check IsPrint and HitResult as well.
        /// </summary>
        public int State = 0000000000;
        public int Percent = 0000000;
        public bool Result = false;

        public int iCommID;
        public string UserCode;
        public int iStartNum;
        public string PagerType;
        public DataSet myDataSet;
        public int DataCount;

        /// <summary>
        /// Comma-separated row IDs. For types 1 and 3 they match RefundID, and for types 2 and 4
        /// they match IID.
        /// </summary>
        public string strRefundIDS;
        public string strRefundMode;

        public Int64 iBillTypeID = 0;
        public string strUserCode;
        public string strBillsSign;
        public string strDrawMoneyMan;
        public string strDrawIdentityCard;
        public string strHandleMan;
        public string strAcceptMan;
        public string strMemo;

        /// <summary>
        /// Receives the new receipt ID only when the insert or refund call returns a positive
        /// value; otherwise it keeps its earlier value.
        /// </summary>
        public Int64 iiReceID;
        /// <summary>
        /// Chooses the path: 1 or 3 runs the fee-refund branch, 2 or 4 runs the late-fee branch.
        /// Any other value runs neither branch, yet State still becomes complete and no receipt is
        /// made.
        /// </summary>
        public Int32 iBusinessType = 0;

        /// <summary>
        /// Outcome flags: IsPrint is true only when a receipt was written, and HitResult carries
        /// the failure message or an exception message.
        /// </summary>
        public bool IsPrint = false;
        public string HitResult = "";

        public string ErrMsg;
        public string ReqPath;


        /// <summary>
        /// 返回数据结构
        /// </summary>
        public struct structTable
        {
            public Int32 Row;
            public Int32 Col;
        }
                /// <summary>
        /// 获取费用项收款方式
        /// </summary>
        /// <param name="ReceID"></param>
        /// <returns></returns>
        private string LoadChargeMode(Int64 ReceID)
        {
            string lsModeSum = "";
            #region 理收取回
            string ls_sql = " and ReceID = " + ReceID.ToString() + " ";

            VelneRo velneRo = new VelneRo(SQLConnStr);
            DataTable dt = velneRo.HSPR_FeesReceiptsMode_Filter(ls_sql);

            foreach (DataRow dr in dt.Rows)
            {
                if (lsModeSum != "")
                {
                    lsModeSum = lsModeSum + "," + dr["ChargeMode"].ToString() + "(" + dr["ChargeAmount"].ToString() + ")";
                }
                else
                {
                    lsModeSum = dr["ChargeMode"].ToString() + "(" + dr["ChargeAmount"].ToString() + ")";
                }
            }
            dt.Dispose();
            #endregion

            return lsModeSum;
        }

        /// <summary>
        /// 只保留数字ID
        /// </summary>
        /// <param name="strIDs"></param>
        /// <returns></returns>
        private string SafeIDList(string strIDs)
        {
            if (string.IsNullOrEmpty(strIDs))
            {
                return "";
            }
            List<string> lstIDs = new List<string>();
            foreach (string strID in strIDs.Split(','))
            {
                Int64 lID;
                if (Int64.TryParse(strID.Trim(), out lID))
                {
                    lstIDs.Add(lID.ToString());
                }
            }
            return string.Join(",", lstIDs);
        }

        public void dowork()
        {
            try
            {
                #region 进度条参数
                Int32 I = 0;
                //编号
                if (iStartNum == 0)
                {
                    // A start number of 0 is treated as 1.
                    iStartNum = 1;
                }
                #endregion


                #region 查询条件
                string strEx = "";
                Decimal iCount = 0;
                #endregion

                Decimal sumPrecFeesUnPay = 0;
                Int64 CustID = 0;
                Int64 RoomID = 0;

                Int32 RowCount = 0;
                DataTable dt = null;
                Int64 ReceID = 0;

                Int32 iRow = 0;

                #region 收款类型
                if (iBusinessType == 1||iBusinessType==3)
                {
                    // Selects rows of this community whose IDs are in the cleaned list and that
                    // are not yet refunded (IsRefund = 0).
                    strEx = " and CommID = '" + iCommID.ToString() + "' and RefundID in (" + SafeIDList(strRefundIDS) + ") and IsRefund = 0 " ;

                    DBComTables.Charges.TbHSPRRefundFees tbHSPRRefundFees = new DBComTables.Charges.TbHSPRRefundFees();
                    tbHSPRRefundFees.SQLEx = strEx;
                    VelneRo velneRo = new VelneRo(SQLConnStr);
                    dt = velneRo.HSPR_RefundFees_Base_Filter(ref tbHSPRRefundFees);
                    // DataCount is exposed to the caller and also feeds the progress divisor
                    // below.
                    DataCount = dt.Rows.Count;  //用户数
                    iCount = Convert.ToDecimal(DataCount);
                    if (dt.Rows.Count > 0)
                    {
                        //获取第一条的楼盘ID与客户ID

                        sumPrecFeesUnPay = 0;
                        CustID = 0;
                        RoomID = 0;

                        RowCount = dt.Rows.Count;
                        iRow = 0;

                        // Compares each row with the next one. A different customer aborts the
                        // whole run, and a different room makes the receipt customer-level. The
                        // amounts are summed along the way.
                        foreach (DataRow dr in dt.Rows)
                        {
                            #region 是否判断客户
                            CustID = AppGlobal.StrToLong(dr["CustID"].ToString());
                            // RoomID is read only on the first row or while it is still nonzero.
                            // Example rows (cust 5, room 10), (5, 10), (5, 11): row 0 keeps 10,
                            // row 1 sees 11 next and sets 0, row 2 skips the read, so the receipt
                            // gets RoomID 0.
                            if (iRow == 0 || RoomID != 0) RoomID = AppGlobal.StrToLong(dr["RoomID"].ToString());
                            // The last row has no successor, so IsPrint is set true there. IsPrint
                            // therefore stays true only when the loop reaches the last row without
                            // a break.
                            if (iRow < RowCount - 1)
                            {
                                DataRow drNext = dt.Rows[iRow + 1];
                                Int64 CustIDNext = AppGlobal.StrToLong(drNext["CustID"].ToString());
                                Int64 RoomIDNext = AppGlobal.StrToLong(drNext["RoomID"].ToString());
                                //客户ID不相等
                                if (CustID != CustIDNext)
                                {
                                    this.IsPrint = false;
                                    this.HitResult = "本次所选择的客户不一致，本次退款失败！";
                                    // After the break the partial sum is ignored, because IsPrint
                                    // is false and no receipt is written.
                                    break;
                                }

                                //房间ID不相等
                                if (RoomID != RoomIDNext)
                                {
                                    this.IsPrint = true;
                                    // Different rooms for the same customer turn the receipt into
                                    // a customer-level one, with RoomID 0. Later rows keep RoomID
                                    // at 0, so the receipt stays customer-level.
                                    RoomID = 0;
                                }
                            }
                            else
                            {
                                this.IsPrint = true;
                            }
                            #endregion

                            // Sums the refundable amount of each row. Example: 100.50 and 20 give
                            // 120.50, which is written as the receipt's RefundAmount text.
                            sumPrecFeesUnPay = sumPrecFeesUnPay + AppGlobal.StrToDec(dr["CanRefundAllAmount"].ToString());

                            iRow += 1;
                        }

                        if (IsPrint)
                        {
                            #region 收款退款
                            TbHSPRRefundFeesReceipts mEntity = new TbHSPRRefundFeesReceipts();
                            mEntity.CommID = iCommID;
                            mEntity.CustID = CustID;
                            mEntity.RoomID = RoomID;
                            mEntity.BillTypeID = iBillTypeID;
                            mEntity.AcceptMan = strAcceptMan;
                            mEntity.DrawMoneyMan = strDrawMoneyMan;
                            mEntity.HandleMan = strHandleMan;
                            mEntity.Memo = strMemo;
                            mEntity.RefundAmount = sumPrecFeesUnPay.ToString();
                            mEntity.RefundBillSNum = strBillsSign;
                            // Uses the current local time, formatted as text, as the refund date.
                            mEntity.RefundDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            mEntity.RefundMode = strRefundMode;
                            mEntity.UserCode = strUserCode;
                            mEntity.PrintTime = 0;
                            mEntity.PaperCode = strDrawIdentityCard;
                            VelneRo velneRos = new VelneRo(SQLConnStr);
                            // Returns the new receipt ID. A result of 0 or less takes the else
                            // branch with the bill-already-used message, and no rows are updated.
                            ReceID = velneRos.HSPR_RefundFeesReceipts_Insert(ref mEntity);

                            if (ReceID > 0)
                            {
                                iiReceID = ReceID;
                                //票据ID不为空
                                if (iBillTypeID != 0 && strBillsSign != "")
                                {
                                    //更新票据领用表
                                    VelneRo velneRo1 = new VelneRo(SQLConnStr);
                                    velneRo1.HSPR_BillUse_UpdateData(iCommID, iBillTypeID, strBillsSign);
                                }

                                //更新收费明细表
                                string[] strRefundIDarr = strRefundIDS.Split(',');
                                // Stamps each selected refund row with the new receipt ID, one
                                // call per row. An exception part way through leaves the earlier
                                // rows stamped and goes to the catch.
                                foreach (DataRow drRefund in dt.Rows)
                                {
                                    VelneRo velneRos0 = new VelneRo(SQLConnStr);
                                    velneRos0.HSPR_RefundFees_Detail_Update(iCommID, ReceID, AppGlobal.StrToLong(drRefund["RefundID"].ToString()));
                                }
                            }
                            else
                            {
                                IsPrint = false;
                                HitResult = "票据已使用，本次退款失败！";
                            }
                            #endregion
                        }
                    }
                    else
                    {
                        // No rows means the selected IDs were all refunded already or did not
                        // match this community.
                        IsPrint = false;
                        HitResult = "费用已退，本次退款失败！";
                    }
                    dt.Dispose();
                }
                #endregion

                #region 滞纳金类型
                if (iBusinessType == 2 || iBusinessType == 4)
                {
                    // Late-fee rows must be unrefunded (a null IsRefund counts as 0), audited and
                    // not deleted.
                    strEx = " and CommID = '" + iCommID.ToString() + "' and IID in (" + SafeIDList(strRefundIDS) + ") and isnull(IsRefund,0) = 0 and IsAudit = 1 and IsDelete = 0";

                    DBComTables.Charges.TbHSPRPrecRefundAudit tbHSPRPrecRefundAudit = new DBComTables.Charges.TbHSPRPrecRefundAudit();
                    tbHSPRPrecRefundAudit.SQLEx = strEx;
                    VelneRo velneRo = new VelneRo(SQLConnStr);
                    dt = velneRo.HSPR_PrecRefundAudit_Filter(ref tbHSPRPrecRefundAudit);
                    DataCount = dt.Rows.Count;  //退款滞纳金总数
                    iCount = Convert.ToDecimal(DataCount);
                    if (dt.Rows.Count > 0)
                    {
                        sumPrecFeesUnPay = 0;
                        CustID = 0;
                        RoomID = 0;

                        RowCount = dt.Rows.Count;
                        iRow = 0;

                        foreach (DataRow dr in dt.Rows)
                        {
                            #region 是否判断 客户与房间
                            //是否判断
                            CustID = AppGlobal.StrToLong(dr["CustID"].ToString());
                            // Same room rule as the fee branch: once RoomID becomes 0 it stays 0
                            // for the rest of the rows.
                            if (iRow == 0 || RoomID != 0) RoomID = AppGlobal.StrToLong(dr["RoomID"].ToString());
                            if (iRow < RowCount - 1)
                            {
                                DataRow drNext = dt.Rows[iRow + 1];
                                Int64 CustIDNext = AppGlobal.StrToLong(drNext["CustID"].ToString());
                                Int64 RoomIDNext = AppGlobal.StrToLong(drNext["RoomID"].ToString());
                                //客户ID不相等
                                if (CustID != CustIDNext)
                                {
                                    this.IsPrint = false;
                                    this.HitResult = "本次所选择的客户不一致，本次退款失败！";
                                    break;
                                }
                                //房间ID不相等
                                if (RoomID != RoomIDNext)
                                {
                                    this.IsPrint = true;
                                    RoomID = 0;
                                }
                            }
                            else
                            {
                                this.IsPrint = true;
                            }
                            #endregion

                            //累加退款总金额
                            sumPrecFeesUnPay = sumPrecFeesUnPay + AppGlobal.StrToDec(dr["SubAmount"].ToString());

                            iRow += 1;
                        }

                        if (IsPrint)
                        {
                            // One timestamp is taken so the receipt and every per-row reversal
                            // carry the same date text.
                            DateTime dtnow = DateTime.Now;
                            String strRefundDate = dtnow.ToString("yyyy-MM-dd HH:mm:ss");

                            VelneRo velneRos = new VelneRo(SQLConnStr);
                            //退款（退票据）
                            ReceID = velneRos.HSPR_PreCosts_Refund_BillsSign(iCommID, CustID, RoomID, strBillsSign, sumPrecFeesUnPay,
                                        strRefundDate, strUserCode, strRefundMode, 8, strMemo, iBillTypeID,
                                        strDrawMoneyMan, strDrawIdentityCard, strHandleMan, strAcceptMan);
                            if (ReceID > 0)
                            {
                                iiReceID = ReceID;
                                //票据ID不为空
                                if (strBillsSign != "")
                                {
                                    //票据ID不为空
                                    if (iBillTypeID != 0 && strBillsSign != "")
                                    {
                                        //更新票据领用表
                                        VelneRo velneRo1 = new VelneRo(SQLConnStr);
                                        velneRo1.HSPR_BillUse_UpdateData(iCommID, iBillTypeID, strBillsSign); 
                                    }
                                }
                                // For each audited row, first marks the row as refunded by its
                                // IID, then records a refund entry tied to its PrecID, amount,
                                // FeesID and the new receipt ID.
                                for (Int32 i = 0; i < dt.Rows.Count; i++)
                                {
                                    //将复选框选中的数据置为-- 已退款
                                    VelneRo velneRos0 = new VelneRo(SQLConnStr);
                                    velneRos0.HSPR_RefundPrecFees_UpdateRefund(AppGlobal.StrToLong(dt.Rows[i]["IID"].ToString()), iCommID);

                                    //--对重生成的冲账数据加上退款标记
                                    Int64 PrecID = AppGlobal.StrToLong(dt.Rows[i]["PrecID"].ToString());
                                    decimal TbSum = AppGlobal.StrToDec(dt.Rows[i]["SubAmount"].ToString());
                                    long FeesID = AppGlobal.StrToLong(dt.Rows[i]["FeesID"].ToString());
                                    VelneRo velneRo1 = new VelneRo(SQLConnStr);
                                    velneRo1.HSPR_PreCosts_SecRefund(iCommID, PrecID, TbSum, strRefundDate, strMemo, strUserCode, strRefundMode, strBillsSign, iBillTypeID, FeesID, ReceID);
                                }
                            }
                            else
                            {
                                IsPrint = false;
                                HitResult = "票据已使用，本次退款失败！";
                            }
                        }
                    }
                    // Runs even when no rows were found, since the table was still returned.
                    dt.Dispose();
                }
                #endregion


                I++;
                if (iCount > 0)
                {
                    Percent = Convert.ToInt32(I / iCount * 100);
                }

                // Marks the run complete whichever path ran.
                State = BgWorkState.完成;
            }

            catch (Exception ex)
            {
                // The exception message is copied into both HitResult and ErrMsg, so a caller
                // reading either one sees it.
                this.HitResult = ex.Message;
                ErrMsg = ex.Message;
                ErrorTime = DateTime.Now;
                Percent = 000000000;
                State = BgWorkState.发生错误;

            }
            finally
            {
                // Percent is reset to 0 here on every exit, so it reads 0 after dowork returns.
                FinishTime = DateTime.Now;
                Percent = 000000000;
            }
        }
    }
}
