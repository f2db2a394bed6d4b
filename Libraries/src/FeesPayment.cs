/*
 * Handles payment-report requests for fee collection. Operate reads an operation code and passes
 * the request table to one handler, which reads its parameters from the first row and returns
 * either a "true|…"/"false|…" message or EasyUI grid JSON. Creation checks the period, runs a
 * workFeesPayment job and reads the new row back; its reply carries the PayID that the submit,
 * detail, delete and audit handlers take as their key. Every grid handler writes its filter into
 * Bp.LoginExcelSQL before paging, so that value always holds the last grid's filter. The
 * audit-list handlers choose between per-user and community-wide procedures from the PaymentApply
 * audit setting.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

using System.Collections.Generic;
using System.Linq;
using KernelDev;
using BusinessRule;
using Dapper;
using Libraries.核心;

namespace Libraries
{
    /// <summary>
    /// 交款报表
    /// </summary>
    public class FeesPayment : PubInfo
    {
        /// <summary>
        /// Routes OpType to the matching handler and returns its string. An OpType that no case
        /// matches returns the empty string. Data needs at least one row, because Rows[0] is read
        /// before the switch and throws IndexOutOfRangeException on an empty table.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string re = "";
            EasyUiTree mydata = new EasyUiTree();
            DataSet ds = new DataSet();
            DataRow dRow = Data.Rows[0];
            StringBuilder sbGets = new StringBuilder();
            switch (OpType)
            {
                #region 交款生成
                case "FeesPaymentCre":
                    re = FeesPaymentCre(Data);
                    break;
                #endregion
                #region 交款申请
                case "FeesPaymentSub":
                    re = FeesPaymentSub(Data);
                    break;
                #endregion
                #region 查找无时间段交款
                case "SearchUserNoPeriod":
                    re = SearchUserNoPeriod(Data);
                    break;
                #endregion
                #region 交款报表明细 
                case "LoadPayment":
                    re = LoadPayment(Data);
                    break;
                case "LoadBill":
                    re = LoadBill(Data);
                    break;
                case "LoadRece":
                    re = LoadRece(Data);
                    break;
                case "LoadDetail":
                    re = LoadDetail(Data);
                    break;
                case "LoadConSign":
                    re = LoadConSign(Data);
                    break;
                #endregion 
                #region 交款查询
                case "FeesPaymentSearch":
                    re = FeesPaymentSearch(Data);
            
                    break;
                #endregion

                #region 交款列表
                case "FeesPaymentList":
                    re = FeesPaymentList(Data);
                    break;
                #endregion

                #region 交款删除
                case "FeesPaymentDelete":
                    re = FeesPaymentDelete(Data);
                    break;
                #endregion
                #region 交款审核
                case "FeesPaymentAudit":
                    re = FeesPaymentAudit(Data);
                    break;
                #endregion
                #region 交款审核列表
                case "FeesPaySearchNoPeriodList":
                    re = FeesPaySearchNoPeriodList(Data);
                    break;
                #endregion
                #region  交款审核对应客户列表
                case "SearchNoPeriodUserUpdateList":
                    re = SearchNoPeriodUserUpdateList(Data);
                    break;
                #endregion
                #region  交款审核对应客户列表单笔交款明细
                case "SearchNoPeriodDetailList":
                    re = SearchNoPeriodDetailList(Data);
                    break;
                #endregion
            }

            return re;
        }
        #region 交款生成
        /// <summary>
        /// Creates a payment for the login community over the period given by EditBeginDate and
        /// EditEndDate, each empty when its column is absent. It returns "true|" with the new
        /// PayID, the stored period, the amount and the pay date, separated by commas, or a
        /// "false|" message.
        /// </summary>
        private string FeesPaymentCre(DataTable Data)
        {
            DataRow drow1 = Data.Rows[0];
            int CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            string UserCode = Bp.LoginUserCode;

            string BeginDate = "";
            if (Data.Columns.Contains("EditBeginDate"))
            {
                BeginDate = drow1["EditBeginDate"].ToString();
            }
            string EndDate = "";
            if (Data.Columns.Contains("EditEndDate"))
            {
                EndDate = drow1["EditEndDate"].ToString();
            }
            string PayMemo = "";
            string bBeginDate = BeginDate;
            string bEndDate = EndDate;
            if (Data.Columns.Contains("PayMemo"))
            {
                PayMemo = drow1["PayMemo"].ToString();
            }

            // When PaymentApply auditing is on, UserAuditing becomes 1 for the check, every
            // refusal message is prefixed with the login user name, and the job gets the same
            // flag.
            bool IsAuditing = AppGlobal.GetIsAuditing(CommID, TypeRule.TWAuditType.PaymentApply, Bp.ContionString_Burst_Charge_Main);
            int UserAuditing = 0;
            if(IsAuditing)
            {
                UserAuditing = 1;
            }
            string re = "";
            // The check returns a code: "1" means the period was already applied for, "2" means it
            // runs past the current time, and "3" means the period is invalid. Any other value
            // lets creation go on. Example: "2" with auditing on gives "false|<user
            // name>,<begin>到<end>期间超过现在时间！".
            string chr = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesPayment_Check(CommID, bBeginDate, bEndDate, UserAuditing,UserCode);
            if (chr == "1")
            {
                if (IsAuditing)
                {
                    re = "false|" + Bp.LoginUserName + "," + bBeginDate + "到" + bEndDate + "期间内已经交款申请！";
                }
                else
                {
                    re = "false|" + bBeginDate + "到" + bEndDate + "期间内已经交款申请！";
                }

                return re;
            }
            else if (chr == "2")
            {
                if (IsAuditing)
                {
                    re = "false|" + Bp.LoginUserName + "," + bBeginDate + "到" + bEndDate + "期间超过现在时间！";
                }
                else
                {
                    re = "false|" + bBeginDate + "到" + bEndDate + "期间超过现在时间！";
                }

                return re;
            }
            else if (chr == "3")
            {
                if (IsAuditing)
                {
                    re = "false|" + Bp.LoginUserName + "," + bBeginDate + "到" + bEndDate + "期间错误！";
                }
                else
                {
                    re = "false|" + bBeginDate + "到" + bEndDate + "期间错误！";
                }

                return re;
            }

            // The job is configured from the checked values, and its State and PayID are read
            // right after dowork returns.
            workFeesPayment job = new workFeesPayment();
            job.SQLConnStr = Bp.ContionString_Burst_Charge_Main;
            job.CommID = CommID;
            job.UserCode = UserCode;
            job.BeginDate = bBeginDate;
            job.EndDate = bEndDate;
            job.PayMemo = PayMemo.ToString();
            job.bIsAuditing = IsAuditing;
            job.dowork();
            // Success needs both the state 完成 and the new PayID being found again by
            // HSPR_FeesPayment_Filter. Either failure gives the same "false|生成失败".
            if (job.State == BgWorkState.完成)
            {
                string sFilter = " and PayID = " + job.PayID.ToString() + " ";
                DataTable dt1 = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesPayment_Filter(sFilter);
                if (dt1.Rows.Count > 0)
                {
                    DataRow d1 = dt1.Rows[0];
                    // The reply takes its dates and amount from the stored row, not from the
                    // request. Example: PayID 15 gives
                    // "true|生成成功,15,<BeginDate>,<EndDate>,<PayAmount>,<PayDate>".
                    return "true|生成成功," + job.PayID.ToString() + ","
                                   + d1["BeginDate"].ToString() + "," + d1["EndDate"].ToString() + ","
                                   + d1["PayAmount"].ToString() + "," + d1["PayDate"].ToString();
                }
                else
                {
                    return "false|生成失败";
                }
            }
            else
            {
                return "false|生成失败";
            }

        }
        #endregion 
        #region 交款申请
        /// <summary>
        /// Submits payment PayID in order: it stores each payment-method amount from
        /// hiPaymentMethods, then calls HSPR_FeesPayment_Refer with the memo, then ReferReceipts.
        /// An exception at any step returns "false|交款报表提交失败".
        /// </summary>
        private string FeesPaymentSub(DataTable Data)
        {
            try
            {
                DataRow drow1 = Data.Rows[0];
                string PayID = "";
                if (Data.Columns.Contains("PayID"))
                {
                    PayID = drow1["PayID"].ToString();
                }
                long bPayID = AppGlobal.StrToLong(PayID.ToString());
                string PayMemo = "";
                if (Data.Columns.Contains("PayMemo"))
                {
                    PayMemo = drow1["PayMemo"].ToString();
                }
                string bPayMemo = PayMemo.ToString();
               
                int CommID = AppGlobal.StrToInt(Bp.LoginCommID);

                string hiPaymentMethods = "";
                if (Data.Columns.Contains("hiPaymentMethods"))
                {
                    hiPaymentMethods = drow1["hiPaymentMethods"].ToString();
                }
                string bhiPaymentMethods = hiPaymentMethods.ToString();
                // When bPayID is 0 the method-amount loop is skipped, but Refer and ReferReceipts
                // still run with 0.
                if (bPayID != 0)
                {
                    if (bhiPaymentMethods != "")
                    {
                        // hiPaymentMethods is a comma-separated list of "MethodID|Amount" pairs.
                        // Example: "1|100.5,3|20," stores (1, 100.5) and (3, 20), and the empty
                        // entry after the trailing comma is skipped. A pair without '|' throws at
                        // index [1] and ends in the catch.
                        string[] arraystrAllPayment = bhiPaymentMethods.Split(',');
                        foreach (string sSigleAllPayment in arraystrAllPayment)
                        {
                            if (sSigleAllPayment != "")
                            {
                                string[] arraystrSigleAllPayment = sSigleAllPayment.Split('|');
                                string sMethodID = arraystrSigleAllPayment[0];
                                decimal dPayAmount = AppGlobal.StrToDec(arraystrSigleAllPayment[1]);
                                // Method amounts are written through Bp.LoginSQLConnStr, while
                                // both refer calls use Bp.ContionString_Burst_Charge_Main.
                                VelneRo twpepa = new VelneRo(Bp.LoginSQLConnStr);
                                twpepa.HSPR_FeesPaymentMethod_InsUpdate(CommID, bPayID, sMethodID, dPayAmount);
                            }
                        }
                    }
                }
                new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesPayment_Refer(bPayID, bPayMemo); 
               new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesPayment_ReferReceipts(bPayID); 
               return "true|交款报表提交成功";
            }
            catch
            {
                return "false|交款报表提交失败";
            }
            
        }
        
        /// <summary>
        /// Uses the per-user procedure with the login user code when PaymentApply auditing is on,
        /// and the community-wide one otherwise. It returns the rows as EasyUI JSON with the row
        /// count as the total.
        /// </summary>
        private string SearchUserNoPeriod(DataTable Data)
        {
            int CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            bool IsAuditing = AppGlobal.GetIsAuditing(CommID, TypeRule.TWAuditType.PaymentApply, Bp.ContionString_Burst_Charge_Main);
            DataTable dt;
            if(IsAuditing)
            {
                dt= new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesPayment_SearchUserNoPeriod(CommID, Bp.LoginUserCode);
            }
            else
            {
                dt = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesPayment_SearchNoPeriod(CommID);
            }
            return JSONHelper.DataTableToEasyUiJson(dt.Rows.Count, dt);
        }
        #endregion 

          #region 交款报表明细 
        /// <summary>
        /// Pages the rows of one payment from the daily-summary view. LoadBill, LoadRece,
        /// LoadDetail and LoadConSign follow the same steps: a PayID filter, CommID falling back to
        /// the login community, a per-community connection string, then GetList. The request's page
        /// and rows columns must be present and numeric, or Convert.ToInt32 throws.
        /// </summary>
        string LoadPayment(DataTable Data)
        {
            string PayID = "";
            DataRow drow1 = Data.Rows[0];
            if (Data.Columns.Contains("PayID"))
            {
                PayID = drow1["PayID"].ToString();
            }
            string CommID = "";

            if (Data.Columns.Contains("CommID"))
            {
                CommID = drow1["CommID"].ToString();
            }
            // An absent CommID, or one that StrToInt reads as 0, falls back to the login
            // community.
            if (AppGlobal.StrToInt(CommID) == 0)
            {
                CommID = Bp.LoginCommID;
            }

            // Only the numeric form of PayID from StrToLong goes into the filter. An empty PayID
            // instead gives " and 1<0", which matches no row, so the grid comes back empty.
            long bPayID = AppGlobal.StrToLong(PayID);
            string sFilter = " and PayID = " + bPayID.ToString() + " ";
            if (PayID == "")
            {
                sFilter = " and 1<0";
            }
            // The current filter overwrites Bp.LoginExcelSQL, so that value holds the filter of
            // the grid loaded last.
            Bp.LoginExcelSQL = sFilter;
            int pageCount;
            int recordCount;
            //和日结汇总形成对应关系
            string objname = "view_HSPR_FeesPayment_FeesDailyCorpCommiss_Filter";
            string conStr = "";
            // If the connection lookup throws, the exception is swallowed and conStr stays empty
            // when it reaches GetList.
            if (AppGlobal.StrToInt(CommID) > 0)
            {
                try
                {
                    conStr = Burst.GetCommBurstConnectonStr(CommID, Bp.LoginCorpID);
                }
                catch { }
            }
            // The call passes sort column DailySNum, flag 0 and key field IID. The other loaders
            // change only the view name and the sort column.
            DataSet dsReturn = BaseGetData.GetList(conStr, out pageCount, out recordCount,
                sFilter.ToString(),
                Convert.ToInt32(drow1["page"]), Convert.ToInt32(drow1["rows"].ToString()),
                "DailySNum", 0, objname, "IID");
            return JSONHelper.ToEasyUiGrid(dsReturn);
        }

        /// <summary>
        /// Same steps as LoadPayment over view_HSPR_FeesPayment_Bill_Filter, sorted by IID.
        /// </summary>
        string LoadBill(DataTable Data)
        {
            string PayID = "";
            DataRow drow1 = Data.Rows[0];
            if (Data.Columns.Contains("PayID"))
            {
                PayID = drow1["PayID"].ToString();
            }
            string CommID = "";

            if (Data.Columns.Contains("CommID"))
            {
                CommID = drow1["CommID"].ToString();
            }
            if (AppGlobal.StrToInt(CommID) == 0)
            {
                CommID = Bp.LoginCommID;
            }

            long bPayID = AppGlobal.StrToLong(PayID);
            string sFilter = " and PayID = " + bPayID.ToString() + " ";
            if (PayID == "")
            {
                sFilter = " and 1<0";
            }
            Bp.LoginExcelSQL = sFilter;
            int pageCount;
            int recordCount;
            string objname = "view_HSPR_FeesPayment_Bill_Filter";
            string conStr = "";
            if (AppGlobal.StrToInt(CommID) > 0)
            {
                try
                {
                    conStr = Burst.GetCommBurstConnectonStr(CommID, Bp.LoginCorpID);
                }
                catch { }
            }
            DataSet dsReturn = BaseGetData.GetList(conStr, out pageCount, out recordCount,
                sFilter.ToString(), Convert.ToInt32(drow1["page"]), Convert.ToInt32(drow1["rows"].ToString()), "IID",
                0, objname, "IID");
            return JSONHelper.ToEasyUiGrid(dsReturn);
        }

        /// <summary>
        /// Same steps as LoadPayment over the receipts view, sorted by BillsSign.
        /// </summary>
        string LoadRece(DataTable Data)
        {
            string PayID = "";
            DataRow drow1 = Data.Rows[0];
            if (Data.Columns.Contains("PayID"))
            {
                PayID = drow1["PayID"].ToString();
            }
            string CommID = "";

            if (Data.Columns.Contains("CommID"))
            {
                CommID = drow1["CommID"].ToString();
            }
            if (AppGlobal.StrToInt(CommID) == 0)
            {
                CommID = Bp.LoginCommID;
            }

            long bPayID = AppGlobal.StrToLong(PayID);
            string sFilter = " and PayID = " + bPayID.ToString() + " ";
            if (PayID == "")
            {
                sFilter = " and 1<0";
            }
            Bp.LoginExcelSQL = sFilter;
            int pageCount;
            int recordCount;
            string objname = "view_HSPR_FeesPayment_FeesReceipts_Filter";
            string conStr = "";
            if (AppGlobal.StrToInt(CommID) > 0)
            {
                try
                {
                    conStr = Burst.GetCommBurstConnectonStr(CommID, Bp.LoginCorpID);
                }
                catch { }
            }
            DataSet dsReturn = BaseGetData.GetList(conStr, out pageCount, out recordCount,
                sFilter.ToString(), Convert.ToInt32(drow1["page"]), Convert.ToInt32(drow1["rows"].ToString()), "BillsSign",
                0, objname, "IID");
            return JSONHelper.ToEasyUiGrid(dsReturn);
        }

        /// <summary>
        /// Same steps as LoadPayment over the fee-detail view, sorted by BillsSign.
        /// </summary>
        string LoadDetail(DataTable Data)
        {
            string PayID = "";
            DataRow drow1 = Data.Rows[0];
            if (Data.Columns.Contains("PayID"))
            {
                PayID = drow1["PayID"].ToString();
            }
            string CommID = "";

            if (Data.Columns.Contains("CommID"))
            {
                CommID = drow1["CommID"].ToString();
            }
            if (AppGlobal.StrToInt(CommID) == 0)
            {
                CommID = Bp.LoginCommID;
            }

            long bPayID = AppGlobal.StrToLong(PayID);
            string sFilter = " and PayID = " + bPayID.ToString() + " ";
            if (PayID == "")
            {
                sFilter = " and 1<0";
            }
            Bp.LoginExcelSQL = sFilter;
            int pageCount;
            int recordCount;
            string objname = "view_HSPR_FeesPayment_FeesDetail_Filter";
            string conStr = "";
            if (AppGlobal.StrToInt(CommID) > 0)
            {
                try
                {
                    conStr = Burst.GetCommBurstConnectonStr(CommID, Bp.LoginCorpID);
                }
                catch { }
            }
            DataSet dsReturn = BaseGetData.GetList(conStr, out pageCount, out recordCount,
                sFilter.ToString(), Convert.ToInt32(drow1["page"]), Convert.ToInt32(drow1["rows"].ToString()), "BillsSign",
                0, objname, "IID");
            return JSONHelper.ToEasyUiGrid(dsReturn);
        }

        /// <summary>
        /// Same steps as LoadPayment over the ConSign view, sorted by BillsSign. It builds the
        /// PayID filter before resolving CommID, and that order does not change the result.
        /// </summary>
        string LoadConSign(DataTable Data)
        {
            string PayID = "";
            DataRow drow1 = Data.Rows[0];
            if (Data.Columns.Contains("PayID"))
            {
                PayID = drow1["PayID"].ToString();
            }
            long bPayID = AppGlobal.StrToLong(PayID);
            string sFilter = " and PayID = " + bPayID.ToString() + " ";
            if (PayID == "")
            {
                sFilter = " and 1<0";
            }

            string CommID = "";

            if (Data.Columns.Contains("CommID"))
            {
                CommID = drow1["CommID"].ToString();
            }
            if (AppGlobal.StrToInt(CommID) == 0)
            {
                CommID = Bp.LoginCommID;
            }


            Bp.LoginExcelSQL = sFilter;
            int pageCount;
            int recordCount;
            string objname = "view_HSPR_FeesPayment_FeesConSign_Filter";
            string conStr = "";
            if(AppGlobal.StrToInt(CommID)>0)
            {
                try
                {
                    conStr =Burst.GetCommBurstConnectonStr(CommID, Bp.LoginCorpID);
                }
                catch { }
            }
            DataSet dsReturn = BaseGetData.GetList(conStr, out pageCount, out recordCount,
                sFilter.ToString(), Convert.ToInt32(drow1["page"]), Convert.ToInt32(drow1["rows"].ToString()), "BillsSign",
                0, objname, "IID");
            return JSONHelper.ToEasyUiGrid(dsReturn);
        }
        #endregion 

        #region 交款查询
        /// <summary>
        /// Pages the login community's payments that are not deleted and have been referred, from
        /// view_HSPR_FeesPayment_Filter on Bp.LoginSQLConnStr. IsAccount, IsGather and a PayDate
        /// range can narrow the result.
        /// </summary>
        private string FeesPaymentSearch(DataTable Data)
        {
            DataRow drow1 = Data.Rows[0];
            string sBeginDate = "";
            string sEndDate = "";
            if (Data.Columns.Contains("EditBeginDate"))
            {
                sBeginDate = drow1["EditBeginDate"].ToString();
            }
            if (Data.Columns.Contains("EditEndDate"))
            {
                sEndDate = drow1["EditEndDate"].ToString();
            }
            // Single quotes in the dates are doubled because the dates are placed inside quoted
            // SQL literals below.
            string BeginDate = sBeginDate.Replace("'", "''");
            string EndDate = sEndDate.Replace("'", "''");
            string IsAccount = "";
            if (Data.Columns.Contains("IsAccount"))
            {
                IsAccount = drow1["IsAccount"].ToString();
            }
            string IsGather = "";
            if (Data.Columns.Contains("IsGather"))
            {
                IsGather = drow1["IsGather"].ToString();
            }

            // isnull(...,0) reads NULL flags as 0, so a row with no IsDelete value counts as not
            // deleted, and a row with NULL IsRefer is left out.
            string sFilter = "  and CommID = " + Bp.LoginCommID + " and isnull(IsDelete,0) = 0 and isnull(IsRefer,0) = 1 ";

            if (IsAccount.ToString() != "")
            {
                // Only the integer form of the flag enters the filter. Example: "1" adds " and
                // isnull(IsAccount,0) = 1 ".
                sFilter = sFilter + " and isnull(IsAccount,0) = " + AppGlobal.StrToInt(IsAccount).ToString() + " ";
            }
            if (IsGather.ToString() != "")
            {
                sFilter = sFilter + " and isnull(IsGather,0) = " + AppGlobal.StrToInt(IsGather).ToString() + " ";
            }
            // The PayDate range applies only when both dates are given, and BETWEEN includes both
            // ends. A single date is ignored.
            if (!string.IsNullOrEmpty(BeginDate) && !string.IsNullOrEmpty(EndDate))
            {
                sFilter += " AND PayDate BETWEEN '" + BeginDate + "' AND '" + EndDate + "'  ";
            }
            Bp.LoginExcelSQL = sFilter;
            int pageCount;
            int recordCount;
            string objname = "view_HSPR_FeesPayment_Filter";
            DataSet dsReturn = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount,
                sFilter.ToString(), Convert.ToInt32(drow1["page"]), Convert.ToInt32(drow1["rows"].ToString()), "PayID",
                0, objname, "PayID");
            return JSONHelper.ToEasyUiGrid(dsReturn);
        }
        #endregion 
        #region 交款列表
        /// <summary>
        /// Lists referred, non-deleted payments across communities. A nonzero CommID selects that
        /// community; otherwise OrganCode must start with the login corp's organisation code. The
        /// dates test each payment's own BeginDate and EndDate, not PayDate.
        /// </summary>
        private string FeesPaymentList(DataTable Data)
        {
            DataRow drow1 = Data.Rows[0];
            string sBeginDate = "";
            string sEndDate = "";
            if (Data.Columns.Contains("EditBeginDate"))
            {
                sBeginDate = drow1["EditBeginDate"].ToString();
            }
            if (Data.Columns.Contains("EditEndDate"))
            {
                sEndDate = drow1["EditEndDate"].ToString();
            }
            string CommID = "";
            if (Data.Columns.Contains("CommID"))
            {
                CommID = drow1["CommID"].ToString();
            }
            string BeginDate = sBeginDate.Replace("'", "''");
            string EndDate = sEndDate.Replace("'", "''");
            string IsAccount = "";
            if (Data.Columns.Contains("IsAccount"))
            {
                IsAccount = drow1["IsAccount"].ToString();
            }
            string IsGather = "";
            if (Data.Columns.Contains("IsGather"))
            {
                IsGather = drow1["IsGather"].ToString();
            }
            string sFilter = " and isnull(IsDelete,0) = 0 and isnull(IsRefer,0) = 1 ";
            if (AppGlobal.StrToInt(CommID) != 0)
            {
                sFilter = sFilter + " and CommID = "+AppGlobal.StrToInt(CommID).ToString()+" ";
            }
            else
            {
                // Example: organisation code 0102 gives OrganCode like '0102%', which matches that
                // code and every code starting with it.
                sFilter = sFilter + " and OrganCode like '"+Bp.LoginOrganCorp+"%' ";
            }
            if (IsAccount.ToString() != "")
            {
                sFilter = sFilter + " and isnull(IsAccount,0) = " + AppGlobal.StrToInt(IsAccount).ToString() + " ";
            }
            if (IsGather.ToString() != "")
            {
                sFilter = sFilter + " and isnull(IsGather,0) = " + AppGlobal.StrToInt(IsGather).ToString() + " ";
            }
            // Both dates must be present for any date condition. When both are set, the filter
            // keeps payments whose whole period lies between them.
            if (BeginDate != "" && EndDate != "")
            {
                if (BeginDate != "")
                {
                    sFilter = sFilter + " and BeginDate >= '" + BeginDate + "' ";
                }
                if (EndDate != "")
                {
                    sFilter = sFilter + " and EndDate <= '" + EndDate + "' ";
                }
            }
            Bp.LoginExcelSQL = sFilter;
            int pageCount;
            int recordCount;
            string objname = "view_HSPR_FeesPayment_Filter";
            DataSet dsReturn = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount,
                sFilter.ToString(), Convert.ToInt32(drow1["page"]), Convert.ToInt32(drow1["rows"].ToString()), "PayID",
                0, objname, "PayID");
            return JSONHelper.ToEasyUiGrid(dsReturn);
        }
        #endregion
        #region 交款删除
        /// <summary>
        /// Deletes payment PayID, then its receipts, on the connection of the community named by
        /// iCommID. It returns "true|删除成功" unless one of the calls throws.
        /// </summary>
        private string FeesPaymentDelete(DataTable Data)
        {
            DataRow drow1 = Data.Rows[0];
            string PayID = "";
            if (Data.Columns.Contains("PayID"))
            {
                PayID = drow1["PayID"].ToString();
            }
            try
            {
                string CommID = "";
                if (Data.Columns.Contains("iCommID"))
                {
                    CommID = drow1["iCommID"].ToString();
                }
                // Only the literal "0" falls back to the login community. A missing iCommID stays
                // empty, unlike the loaders, which test StrToInt(CommID) == 0.
                if (CommID == "0")
                {
                    CommID = Bp.LoginCommID;
                }
                string ConStr = "";
                if (AppGlobal.StrToInt(CommID) > 0)
                {
                    try
                    {
                        // A failure to resolve the connection is swallowed, and ConStr stays empty
                        // for the two calls below.
                        ConStr = Burst.GetCommBurstConnectonStr(CommID, Bp.LoginCorpID);
                    }
                    catch { }
                }

                long bPayID = AppGlobal.StrToLong(PayID.ToString());//交款ID
                // Delete runs before DeleteReceipts. If the second call throws, the first has
                // already been issued and the reply is "false|删除失败".
                new VelneRo(ConStr).HSPR_FeesPayment_Delete(bPayID); ;
                new VelneRo(ConStr).HSPR_FeesPayment_DeleteReceipts(bPayID); 
                return "true|删除成功";
            }
            catch
            {
                return "false|删除失败";
            }
            
        }
        #endregion 
        #region 交款审核
        /// <summary>
        /// Records an audit decision on payment PayID with the memo, the audit type and the login
        /// user code. Audit defaults to 1 when the request has no Audit column.
        /// </summary>
        private string FeesPaymentAudit(DataTable Data)
        {
            DataRow drow1 = Data.Rows[0];
            string PayID = "";
            if (Data.Columns.Contains("PayID"))
            {
                PayID = drow1["PayID"].ToString();
            }
            string PayMemo = "";
            if (Data.Columns.Contains("PayMemo"))
            {
                PayMemo = drow1["PayMemo"].ToString();
            }
            string AuditType = "";
            if (Data.Columns.Contains("AuditType"))
            {
                AuditType = drow1["AuditType"].ToString();
            }
            int Audit = 1;
            if (Data.Columns.Contains("Audit"))
            {
                Audit = AppGlobal.StrToInt(drow1["Audit"].ToString());
            }
            string CommID = "";
            if (Data.Columns.Contains("CommID"))
            {
                CommID = drow1["CommID"].ToString();
            }
            // As in FeesPaymentDelete, only the literal "0" falls back to the login community. Any
            // exception from the audit call returns "false|审核失败".
            if (CommID == "0")
            {
                CommID = Bp.LoginCommID;
            }
            try
            {
                long bPayID = AppGlobal.StrToLong(PayID.ToString());
                string bPayMemo = PayMemo.ToString();
                int bAuditType = AppGlobal.StrToInt(AuditType.ToString());

                string ConStr = "";
                if (AppGlobal.StrToInt(CommID) > 0)
                {
                    try
                    {
                        ConStr = Burst.GetCommBurstConnectonStr(CommID, Bp.LoginCorpID);
                    }
                    catch { }
                }

                new VelneRo(ConStr).HSPR_FeesPayment_Audit(bPayID, bPayMemo, Bp.LoginUserCode, bAuditType, Audit); 
                return "true|审核成功";
            }
            catch
            {
                return "false|审核失败";
            }
            
        }
        #endregion 

        #region 交款审核列表
        /// <summary>
        /// Collects outstanding amounts for one community from every charge database registered to
        /// the login corp, merges them into one table and sorts it by BeginDate. CutEndDate
        /// defaults to the current local time in yyyy-MM-dd HH:mm:ss.
        /// </summary>
        private string FeesPaySearchNoPeriodList(DataTable Data)
        {
            DataRow drow =Data.Rows[0];
            string CommID = "";
            if (Data.Columns.Contains("CommID"))
            {
                CommID = drow["CommID"].ToString();
            }
            string CutEndDate = "";
            if (Data.Columns.Contains("CutEndDate"))
            {
                CutEndDate = drow["CutEndDate"].ToString();
            }
            else
            {
                CutEndDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }

            #region 查核心库的管辖所有分公司
            int bCommID = AppGlobal.StrToInt(CommID.ToString());
            string CorpCode = Bp.LoginOrganCorp;
            // The audit setting is read once, with an empty community, from Bp.LoginSQLConnStr.
            // That one choice of procedure is then used for every database.
            bool IsAuditing = AppGlobal.GetIsAuditing("", TypeRule.TWAuditType.PaymentApply, Bp.LoginSQLConnStr);
            IEnumerable<BurstModel> BurstdataResult=null;
            // The corp's databases are the Tb_System_Burst rows with BurstType 'CHARGE', read by
            // Dapper on the SQLContionString setting. Dapper's default buffered Query loads the
            // rows before the connection is disposed, so they can be enumerated afterwards.
            using(IDbConnection conn=new SqlConnection(AppKDev.AppWebSettings("SQLContionString").ToString()))
            {
                BurstdataResult = conn.Query<BurstModel>(@"SELECT * FROM Tb_System_Burst WHERE CorpID=@CorpID AND BurstType='CHARGE'",new {CorpID=Bp.LoginCorpID});
            }
            // If no database is registered, the method returns an empty grid.
            if (BurstdataResult == null || BurstdataResult.Count() == 0)
            {
                return JSONHelper.DataTableToEasyUiJson(new DataTable());
            }
              

          
            #endregion

            #region //在分公司中查询
            DataTable dtall = null;
            // A CommID that StrToInt reads as 0 skips every database, so dtall stays null and the
            // empty grid is returned.
            if (bCommID != 0)
            {
                foreach (BurstModel temp in BurstdataResult)
                {
                    // Each connection string is built from the row's server, database, user and
                    // password fields, with fixed timeout and pooling settings.
                    string connectStr = "Connect Timeout=100;Connection Lifetime=60;Max Pool Size=2048;Min Pool Size=0;Pooling=true;data source=" + temp.DataBaseIp + ";initial catalog=" + temp.DataBaseName + ";PWD=" + temp.DataBasePwd + ";persist security info=False;user id=" + temp.DataBaseUser + ";packet size=4096";
                    DataTable dt;
                    if (IsAuditing)
                    {
                        dt = new VelneRo(connectStr).HSPR_FeesPayment_SearchUserNoPeriodAmount( bCommID, CorpCode, CutEndDate);
                    }
                    else
                    {
                        dt = new VelneRo(connectStr).HSPR_FeesPayment_SearchNoPeriodAmount(bCommID,CorpCode, CutEndDate);
                    }
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        // The first non-empty result supplies the schema through Clone. Later rows
                        // are copied by ItemArray, so every database must return the same columns
                        // in the same order.
                        if (dtall == null)
                            dtall = dt.Clone();
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            dtall.Rows.Add(dt.Rows[i].ItemArray);
                        }
                    }
                }
            }
            if (dtall == null)
            {
                return JSONHelper.DataTableToEasyUiJson(new DataTable());
            }
            DataView dv = dtall.DefaultView;
            // Sorting is applied through the DataView and ToTable, so the rows come back in
            // ascending BeginDate order. The total passed is the merged row count.
            dv.Sort = " BeginDate asc ";

            #endregion 

            return JSONHelper.DataTableToEasyUiJson(dtall.Rows.Count, dv.ToTable());
        }
        #endregion 
        #region 交款审核对应客户列表

        /// <summary>
        /// Lists per-user amounts for one community, period and ChargeMode, and appends a total row
        /// labelled 金额合计 that holds the sum of PayAmount.
        /// </summary>
        private string SearchNoPeriodUserUpdateList(DataTable Data)
        {
            DataRow drow = Data.Rows[0];
            string CommID = "";
            if (Data.Columns.Contains("CommID"))
            {
                CommID = drow["CommID"].ToString();
            }
            string BeginDate = "";
            if (Data.Columns.Contains("BeginDate"))
            {
                BeginDate = drow["BeginDate"].ToString();
            }
            string EndDate = "";
            if (Data.Columns.Contains("EndDate"))
            {
                EndDate = drow["EndDate"].ToString();
            }
            string ChargeMode = "";
            if (Data.Columns.Contains("ChargeMode"))
            {
                ChargeMode = drow["ChargeMode"].ToString();
            }

            int bCommID = AppGlobal.StrToInt(CommID.ToString());
            string sBeginDate = BeginDate.ToString();
            string sEndDate = EndDate.ToString();
            string bChargeMode = ChargeMode;
            string wh = "时间从 " + sBeginDate + " 到 " + sEndDate;
            string ConStr = Bp.ContionString_Burst_Charge_Main;
            // A non-empty CommID switches to that community's connection. Unlike in the loaders, a
            // lookup failure here is not caught and reaches the caller.
            if (CommID != "")
            {
                ConStr = Burst.GetCommBurstConnectonStr(CommID, Bp.LoginCorpID);
            }
            // The audit setting is read from the chosen connection, and it picks the per-user or
            // community-wide procedure.
            bool IsAuditing = AppGlobal.GetIsAuditing("", TypeRule.TWAuditType.PaymentApply, ConStr);
            DataTable dt;
            if (IsAuditing)
            {
                dt = new VelneRo(ConStr).HSPR_FeesPayment_SearchUserNoPeriodUser_Update(bCommID, sBeginDate, sEndDate, bChargeMode);
            }
            else
            {
                dt = new VelneRo(ConStr).HSPR_FeesPayment_SearchNoPeriodUser_Update(bCommID, sBeginDate, sEndDate, bChargeMode);
            }

            // NewRow gives the total row the result's schema. The row is filled after the sum and
            // added last.
            DataRow ndrow = dt.NewRow();
            decimal PayAmount = 0;
            for (int i = 0; i < dt.Rows.Count; i++)
            {

                // Convert.ToDecimal throws on DBNull, so every returned row needs a PayAmount.
                // Example: rows of 120.50 and 79.50 give a total of 200.00.
                PayAmount = PayAmount + Convert.ToDecimal(dt.Rows[i]["PayAmount"]);
            }
            ndrow["CommName"] = "金额合计";
            ndrow["PayAmount"] = PayAmount;
            // UserCode 999999 places the total row in the ascending UserCode sort below. For
            // example, users 1001 and 1002 come before it.
            ndrow["UserCode"] = 999999;
            dt.Rows.Add(ndrow);
            DataView dv = dt.DefaultView;
            dv.Sort = " UserCode asc ";
            // The total passed to the grid counts the appended total row as well.
            return JSONHelper.DataTableToEasyUiJson(dt.Rows.Count,dv.ToTable());
        }
        #endregion

        #region 交款审核对应客户列表单笔交款明细
        /// <summary>
        /// Returns receipt-level detail for one user, community and period, sorted ascending by
        /// ReceID. The per-user or community-wide procedure is chosen by the audit setting read
        /// from the selected connection.
        /// </summary>
        private string SearchNoPeriodDetailList(DataTable Data)
        {
            DataRow drow = Data.Rows[0];
            string CommID = "";
            if (Data.Columns.Contains("CommID"))
            {
                CommID = drow["CommID"].ToString();
            }
            string BeginDate = "";
            if (Data.Columns.Contains("BeginDate"))
            {
                BeginDate = drow["BeginDate"].ToString();
            }
            string EndDate = "";
            if (Data.Columns.Contains("EndDate"))
            {
                EndDate = drow["EndDate"].ToString();
            }
            string UserCode = "";
            if (Data.Columns.Contains("UserCode"))
            {
                UserCode = drow["UserCode"].ToString();
            }

            int bCommID = AppGlobal.StrToInt(CommID.ToString());
            string bUserCode = UserCode.ToString();
            string sBeginDate = BeginDate.ToString();
            string sEndDate = EndDate.ToString();

            string ConStr = Bp.ContionString_Burst_Charge_Main;
            // As in the user list, a non-empty CommID switches to that community's connection
            // without catching lookup failures. An empty CommID keeps
            // Bp.ContionString_Burst_Charge_Main.
            if (CommID != "")
            {
                ConStr = Burst.GetCommBurstConnectonStr(CommID, Bp.LoginCorpID);
            }
           bool IsAuditing = AppGlobal.GetIsAuditing("", TypeRule.TWAuditType.PaymentApply, ConStr);
           DataTable dtDetail ;
           if (IsAuditing)
           {
               dtDetail = new VelneRo(ConStr).HSPR_FeesPayment_SearchUserNoPeriodDetail(bCommID, bUserCode, sBeginDate, sEndDate);
           }
           else
           {
               dtDetail = new VelneRo(ConStr).HSPR_FeesPayment_SearchNoPeriodDetail(bCommID, bUserCode, sBeginDate, sEndDate);
           }
           DataView dv = dtDetail.DefaultView;
           dv.Sort = " ReceID asc ";
           return JSONHelper.DataTableToEasyUiJson(dtDetail.Rows.Count,dv.ToTable() );
        }
        #endregion 

    }
}
