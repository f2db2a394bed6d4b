/*
 * Serves grid requests for voucher push records. Operate reads parameters from the first row of
 * the request table, stores the chosen community and its connection string in fields, and then
 * dispatches on OpType to one handler. There are three families of handlers: head and entry
 * records keyed by VID, VHead records grouped under a BatchCode (the Rec handlers), and customer
 * sync records keyed by SendID. Action handlers return a "true|..." or "false|..." string. List
 * handlers build a SQL WHERE fragment, copy it to Bp.LoginExcelSQL, and return one page of a view
 * as EasyUI grid JSON. Every handler reads CommID and ContionString, so Operate must set them on
 * the same instance before any handler runs.
 */
using BusinessRule;
using Common;
using Model;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace Libraries
{
    /// <summary>
    /// Keeps per-request state in instance fields. Operate overwrites CommID and ContionString on
    /// every call, and the private handlers read them instead of taking them as parameters.
    /// </summary>
    public class RALLETORPushFees_TalvaLix : PubInfo
    {
        /// <summary>
        /// Bp supplies the login organisation (LoginOrganCorp), user code, login community, corp ID
        /// and the default connection string. Each list handler also writes its last filter into
        /// Bp.LoginExcelSQL.
        /// </summary>
        private BasePage Bp = new BasePage();
        /// <summary>
        /// Connection string that every VelneRo rule and every BaseGetData.GetList call in this
        /// class uses. Operate sets it before dispatching.
        /// </summary>
        private string ContionString = "";
        /// <summary>
        /// Community that scopes every query and insert. A value of 0 means no community, and the
        /// handlers then filter on CommID = 0.
        /// </summary>
        private int CommID = 0;

        /// <summary>
        /// 各种修改操作.
        /// </summary>
        /// <param name="OpType"></param>
        /// <param name="Data"></param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            // strRes keeps its empty value when OpType matches no case. An unknown operation
            // therefore returns an empty string, not a "false|" reply.
            string strRes = "";  //返回给客户端的结果字符串

            EasyUiTree eut = new EasyUiTree();
            DataSet ds = new DataSet();
            // All request parameters live in the first row. An empty request table throws here,
            // before any operation runs. Optional columns are checked with Columns.Contains, and a
            // missing column is treated as an empty string.
            System.Data.DataRow dr = Data.Rows[0];
            StringBuilder sbResult = new StringBuilder();
            string strCommID = "";
            if (Data.Columns.Contains("CommID"))
            {
                strCommID = dr["CommID"].ToString();
            }
            // A CommID in the request takes priority. When it converts to 0 (absent, empty or
            // unparsable), the login community is used instead. For example, no CommID column with
            // a login community of 15 gives CommID 15.
            CommID = AppGlobal.StrToInt(strCommID);
            if (CommID == 0)
            {
                CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            }
            // The shared default connection is used when there is no community. Any nonzero CommID
            // switches to the community-specific connection built from CommID and the login corp
            // ID.
            ContionString = Bp.ContionString_Burst_Charge_Main;
            if (CommID != 0)
            {
                ContionString = 核心.Burst.GetCommBurstConnectonStr(CommID.ToString(), Bp.LoginCorpID);
            }

            string strVID = "";
            if (Data.Columns.Contains("VID"))
            {
                strVID = dr["VID"].ToString();
            }
            // VID is parsed here only for the delete and RecDelete cases. The other handlers read
            // VID again from the row themselves.
            long VID = AppGlobal.StrToLong(strVID);

            switch (OpType)
            {
                // ChargeCre, PushSub, LoadPushHead and LoadPushEntry work on single head records
                // identified by VID, and on their entries.
                case "ChargeCre":
                    //生成创建
                    strRes = PushChargeCre(Data);
                    break;
                case "PushSub": //提交
                    strRes = PushSub(Data);
                    break;
                case "LoadPushHead":  //数据刷新
                    strRes = LoadPushHead(Data);
                    break;
                case "LoadPushEntry":  //数据刷新
                    strRes = LoadPushEntry(Data);
                    break;

                // The Rec operations mirror the head operations on VHead records. Generation and
                // submission there act on every record sharing a BatchCode.
                case "RecChargeCre":
                    //生成创建
                    strRes = RecChargeCre(Data);
                    break;
                case "RecPushSub": //提交
                    strRes = RecPushSub(Data);
                    break;
                case "LoadRecPushHead":  //数据刷新
                    strRes = LoadRecPushHead(Data);
                    break;
                case "LoadRecPushEntry":  //数据刷新
                    strRes = LoadRecPushEntry(Data);
                    break;

                // SearchNoPeriod and the two batch deletes take their own parameters from the row.
                // The batch deletes parse a JSON array in the AllData column.
                case "SearchNoPeriod":  //数据刷新
                    strRes = SearchNoPeriod(Data);
                    break;
                case "BatchDelete":  //批量删除
                    strRes = BatchDelete(Data);
                    break;
                case "RecBatchDelete":  //批量删除
                    strRes = RecBatchDelete(Data);
                    break;
                // A VID of 0 or less is refused without touching the database. Otherwise the head
                // is marked by RALLETORVoucher_Head_DelRefer, and the reply is "true|..." whenever
                // that call does not throw.
                case "delete":
                    if (VID > 0)
                    {
                        VelneRo rule = new VelneRo(ContionString);
                        rule.RALLETORVoucher_Head_DelRefer(VID);
                        strRes = "true|标记删除";
                    }
                    else
                    {
                        strRes = "false|没有要删除的数据!";
                    }
                    break;
                // Same flow as delete, but the mark goes to a VHead record through
                // RALLETORVoucher_VHead_DelRefer.
                case "RecDelete":
                    if (VID > 0)
                    {
                        VelneRo rule = new VelneRo(ContionString);
                        rule.RALLETORVoucher_VHead_DelRefer(VID); 
                        strRes = "true|标记删除";
                    }
                    else
                    {
                        strRes = "false|没有要删除的数据!";
                    }
                    break;

                // CustCre, PushSubCust, LoadCust, LoadSendCust and CustDelete handle customer sync
                // records rather than vouchers.
                case "CustCre":
                    {
                        strRes = PushCustCre(Data);
                        break;
                    }
                case "PushSubCust": //全部提交
                    strRes = PushSubCust(Data);
                    break;
                case "LoadCust":  //数据刷新
                    strRes = LoadCust(Data);
                    break;
                    
                case "LoadSendCust":  //数据刷新
                    strRes = LoadSendCust(Data);
                    break;
                // CustDelete is keyed by SendID instead of VID, so it parses its own key. A SendID
                // of 0 or less is refused.
                case "CustDelete":
                    string strSendID = "";
                    if (Data.Columns.Contains("SendID"))
                    {
                        strSendID = dr["SendID"].ToString();
                    }
                    long SendID = AppGlobal.StrToLong(strSendID);
                    if (SendID > 0)
                    {
                        VelneRo rule = new VelneRo(ContionString);
                        rule.RALLETORVoucher_SendCust_Delete(SendID);
                        strRes = "true|标记删除";
                    }
                    else
                    {
                        strRes = "false|没有要删除的数据!";
                    }
                    break;
            }
            return strRes;
        }

        /// <summary>
        /// Doubles every single quote so that a value can sit inside a '...' SQL literal, and turns
        /// null into "". For example, O'Hara becomes O''Hara. Numeric filter parts go through
        /// StrToInt or StrToLong instead of this helper.
        /// </summary>
        private static string SqlEscape(string strValue)
        {
            return (strValue ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Returns one page of entry lines for a single head, read from
        /// view_RALLETORVoucher_Entry_Filter.
        /// </summary>
        private string LoadPushEntry(DataTable Data)
        {
            
            string strVID = "";
            System.Data.DataRow dr = Data.Rows[0];
            if (Data.Columns.Contains("VID"))
            {
                strVID = dr["VID"].ToString();
            }

            long VID = AppGlobal.StrToLong(strVID);
            string SqlExtWhere = " and VID = " + VID.ToString() + " ";
            // An absent or empty VID turns the filter into the always-false " and 1<0". The grid
            // then comes back empty instead of showing rows for VID 0. A non-empty, non-numeric
            // VID still runs with whatever number StrToLong returns.
            if (strVID == "")
            {
                SqlExtWhere = " and 1<0";  
            }
            // The same fragment is kept on Bp.LoginExcelSQL, so a later export uses exactly what
            // the grid showed.
            Bp.LoginExcelSQL = SqlExtWhere;

            int pageCount;
            int recordCount;
            // GetList pages through this view, sorting by Entry_ID with order flag 0 and keying on
            // IID. The page and rows columns must exist and be numeric, otherwise Convert.ToInt32
            // or the row indexer throws.
            string str_view = "view_RALLETORVoucher_Entry_Filter";   //查看的视图
            //以下方法为导出相关
            DataSet dsRes = BaseGetData.GetList( ContionString, out pageCount, out recordCount, SqlExtWhere.ToString(),
                    Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "Entry_ID", 0, str_view, "IID");

            return JSONHelper.ToEasyUiGrid(dsRes);
        }

        /// <summary>
        /// Submits one generated head. The steps are: read the head by VID, derive a B type from
        /// StatType, run the repeat check, build voucher content, record it with Head_Refer, and
        /// re-read the head to report its send status. Every failure path returns "false|..." with
        /// a reason. An exception anywhere collapses into one generic failure.
        /// </summary>
        private string PushSub(DataTable Data)
        {
            try
            {
                System.Data.DataRow dr = Data.Rows[0];
                string strVID = "";
                if (Data.Columns.Contains("VID"))
                {
                    strVID = dr["VID"].ToString();
                }
                long VID = AppGlobal.StrToLong(strVID.ToString());
                string strBillDate = "";
                if (Data.Columns.Contains("BillDate"))
                {
                    strBillDate = dr["BillDate"].ToString();
                }
                string strOrganCode = "";
                int iCommID = 0;
                string strBeginDate = "";
                string strEndDate = "";
                // These defaults are never used as sent values. Every path that reaches
                // CheckRepeat first overwrites them from the head row.
                int iPushSetType = 1;
                int iStatType = 0;
                string strBType = "";

                string SqlExtWhere = " and VID = " + VID.ToString() + " ";
                VelneRo rule = new VelneRo(ContionString);
                System.Data.DataTable dt = rule.RALLETORVoucher_Head_Filter(SqlExtWhere);
                if (dt.Rows.Count > 0)
                {
                    System.Data.DataRow dr1 = dt.Rows[0];
                    strOrganCode = dr1["OrganCode"].ToString();
                    iCommID = AppGlobal.StrToInt(dr1["CommID"].ToString());
                    strBeginDate = dr1["BeginDate"].ToString();
                    strEndDate = dr1["EndDate"].ToString();
                    iPushSetType = AppGlobal.StrToInt(dr1["PushSetType"].ToString());
                    iStatType = AppGlobal.StrToInt(dr1["StatType"].ToString());
                    // StatType maps to the B type passed to the repeat check: 11 or 21 gives "1",
                    // 12 or 22 gives "2", and 23 gives "3". Any other StatType leaves it "". For
                    // example, StatType 22 sends strBType "2".
                    if ((iStatType == 21) || (iStatType == 11))
                    {
                        strBType = "1";
                    }
                    if ((iStatType == 22) || (iStatType == 12))
                    {
                        strBType = "2";
                    }
                    if (iStatType == 23)
                    {
                        strBType = "3";
                    }
                }
                else
                {
                    // With no head row for this VID there is nothing to submit. The client is told
                    // to generate first.
                    return "false|无数据，请先生成";
                }
                dt.Dispose();

                // The repeat check receives the head's own organisation, community, period and
                // VID. Any non-empty text it returns is a conflict message, and it becomes
                // "false|" plus that text.
                string strCheck = rule.RALLETORVoucher_Head_CheckRepeat(strOrganCode, iCommID, iPushSetType, strBeginDate, strEndDate, strBType, VID);
                if (strCheck != "")
                {
                    return "false|" + strCheck;
                }

                string strValues = "";
                // The voucher content is built from the VID and the connection. An empty result
                // stops the submit before Head_Refer, so nothing is recorded.
                strValues = AppUFVoucher.GetVoucherBills_NC(VID, ContionString);
                if (strValues != "")
                {
                    VelneRo BusinRule = new BusinessRule.VelneRo(ContionString);
                    // Head_Refer stores the built content together with the BillDate sent by the
                    // client, not the head's own dates.
                    BusinRule.RALLETORVoucher_Head_Refer(VID, strBillDate, strValues);
                    
                }
                else
                {
                    return "false|提交失败:无数据";
                }

                // After Refer, the head must come back with IsRefer = 1. If no such row exists,
                // the submit is reported as failed even though Refer raised no exception.
                if (VID > 0)
                {
                    SqlExtWhere = " and VID = " + VID.ToString() + " and IsRefer = 1 ";
                    System.Data.DataTable dtDIRes = rule.RALLETORVoucher_Head_Filter(SqlExtWhere);
                    if (dtDIRes.Rows.Count > 0)
                    {
                        System.Data.DataRow drDIRes = dtDIRes.Rows[0];
                        string strTS = "";
                        int iSendRes = AppGlobal.StrToInt(drDIRes["IsSend"].ToString());
                        string strResultCode = drDIRes["ResultCode"].ToString();
                        string strResultMessage = drDIRes["ResultMessage"].ToString();
                        // The reply suffix depends on IsSend and ResultCode. IsSend 1 with
                        // ResultCode "1" means pushed successfully. IsSend 1 with any other code
                        // means the push failed, and ResultMessage is appended. Any other IsSend
                        // means the push is pending.
                        if (iSendRes == 1)
                        {
                            if (strResultCode == "1")
                                strTS += "，推送成功";
                            else
                                strTS += "，推送失败:" + strResultMessage;
                        }
                        else
                        {
                            strTS += "，待推送";
                        }
                        return "true|提交成功" + strTS;
                    }
                    else
                    {
                        return "false|提交失败";
                    }
                    
                }
                else
                {
                    // A VID of 0 or less skips the confirmation read and reports success directly.
                    return "true|提交成功";
                }
                
                
            }
            catch
            {
                // The bare catch hides the exception type and message. The client only sees the
                // generic failure text.
                return "false|提交失败";
            }
            
        }

        //推送生成
        string PushDueCre(DataTable Data)
        {
            // Generates a head with the fixed push set type 2. It runs a repeat check first, then
            // calls RALLETORVoucher_Head_BatchInsUpdateDue, then reads the new head back and
            // builds the same reply as PushChargeCre.
            System.Data.DataRow dr = Data.Rows[0];
            // VID stays 0 for the repeat check because no head exists yet. It is replaced by the
            // id the insert returns.
            long VID = 0;   //Bill表VID，查询条件与返回数据依据
            string strLoginCode = Bp.LoginOrganCorp;
            int iCommID = CommID;
            string strUserCode = Bp.LoginUserCode;

            string strBeginDate = "";
            if (Data.Columns.Contains("EditBeginDate"))
            {
                strBeginDate = dr["EditBeginDate"].ToString();
            }
            string strEndDate = "";
            if (Data.Columns.Contains("EditEndDate"))
            {
                strEndDate = dr["EditEndDate"].ToString();
            }
            string strCostIDs = "";
            if (Data.Columns.Contains("CostIDs"))
            {
                strCostIDs = dr["CostIDs"].ToString();
            }
            string strPushType = "";
            if (Data.Columns.Contains("PushType"))
            {
                strPushType = dr["PushType"].ToString();
            }
            string strSelCostType = "";
            if (Data.Columns.Contains("SelCostType"))
            {
                strSelCostType = dr["SelCostType"].ToString();
            }
            //增加通用年月
            string strFYear = "";
            if (Data.Columns.Contains("FYear"))
            {
                strFYear = dr["FYear"].ToString();
            }
            string strFMonth = "";
            if (Data.Columns.Contains("FMonth"))
            {
                strFMonth = dr["FMonth"].ToString();
            }
            int iFYear = AppGlobal.StrToInt(strFYear);
            int iFMonth = AppGlobal.StrToInt(strFMonth);
            // The bill period is day 1 of the requested FYear and FMonth, as built by CheckDate
            // and formatted as yyyy-MM-dd. For example, FMonth 3 gives a date on the first of
            // month 3.
            string strBillDate = AppGlobal.CheckDate(iFYear, iFMonth, 1).ToString("yyyy-MM-dd");//账单期间

            //重复检查
            VelneRo rule = new VelneRo(ContionString);
            int iPushSetType = 2; //对应积分和利息状态
            //Bill表Corp字段，查询条件//CommID
            string strCheck = rule.RALLETORVoucher_Head_CheckRepeat(strLoginCode, iCommID, iPushSetType, strBeginDate, strEndDate, strPushType, VID);
            if (strCheck != "")
            {
                return "false|" + strCheck;
            }

            // A returned VID of 0 or less is treated as a failed generation.
            VID = rule.RALLETORVoucher_Head_BatchInsUpdateDue(strLoginCode, iCommID, strUserCode, strBeginDate, strEndDate, 
                strSelCostType, strPushType, strBillDate);

            if (VID > 0)
            {
                string SqlExtWhere = " and VID = " + VID.ToString() + " ";
                System.Data.DataTable dt = rule.RALLETORVoucher_Head_Filter(SqlExtWhere);
                if (dt.Rows.Count > 0)
                {
                    System.Data.DataRow dr1 = dt.Rows[0];
                    int iIsRefer = AppGlobal.StrToInt(dr1["IsRefer"].ToString());  //0未创建  >0已创建
                    int iIsSend = AppGlobal.StrToInt(dr1["IsSend"].ToString());  //0未提交 >0已提交
                    string strResultCode = dr1["ResultCode"].ToString();    //0逻辑失败 1逻辑成功 2异常失败
                    string strResultMessage = dr1["ResultMessage"].ToString();    //返回中文描述
                    string strTS = "";
                    if (iIsSend == 1)
                    {
                        if (strResultCode == "1")
                            strTS += "提交成功，推送成功";
                        else
                            strTS += "提交成功，推送失败:" + strResultMessage;
                    }
                    else
                    {
                        strTS += "提交成功，待推送";
                    }
                    // The reply payload joins eight values with commas in this order: VID,
                    // BeginDate, EndDate, PushAmount, CreditAmount, DebitAmount, PushDate, status
                    // text. The client reads them by position after the "|".
                    string strNext = VID.ToString() + "," +
                         dr1["BeginDate"].ToString() + "," + dr1["EndDate"].ToString() + "," +
                         dr1["PushAmount"].ToString() + "," + dr1["CreditAmount"].ToString() + "," +
                         dr1["DebitAmount"].ToString() + "," + dr1["PushDate"].ToString() + "," + strTS;

                    // IsRefer 0 means the head was just generated and not yet submitted. Otherwise
                    // it was submitted earlier, and IsSend decides which of the two
                    // already-submitted messages is returned.
                    if (iIsRefer == 0)
                    {
                        return "true|生成成功," + strNext;  //有生成时逻辑
                    }
                    else
                    {
                        if (iIsSend == 1)
                        {
                            return "true|已经生成并提交已推送," + strNext;   //返回全部数据
                        }
                        else
                        {
                            return "true|已经生成并提交未推送," + strNext;   //返回全部数据
                        }
                    }


                }
                else
                {
                    return "false|查无记录";
                }


            }
            else
            {
                return "false|生成失败";
            }

        }

        //推送生成
        string PushChargeCre(DataTable Data)
        {
            // Creates or updates a charge head with RALLETORVoucher_Head_InsUpdateCharge, passing
            // CostIDs and hiChargeMode. Unlike PushDueCre it runs no repeat check before writing.
            // It then reads the head back and builds the same reply.
            System.Data.DataRow dr = Data.Rows[0];
            long VID = 0;   //Bill表VID，查询条件与返回数据依据
            string strLoginCode = Bp.LoginOrganCorp;
            int iCommID = CommID;
            string strUserCode = Bp.LoginUserCode;

            string strBeginDate = "";
            if (Data.Columns.Contains("EditBeginDate"))
            {
                strBeginDate = dr["EditBeginDate"].ToString();
            }
            string strEndDate = "";
            if (Data.Columns.Contains("EditEndDate"))
            {
                strEndDate = dr["EditEndDate"].ToString();
            }
            string strCostIDs = "";
            if (Data.Columns.Contains("CostIDs"))
            {
                strCostIDs = dr["CostIDs"].ToString();
            }
            string strPushType = "";
            if (Data.Columns.Contains("PushType"))
            {
                strPushType = dr["PushType"].ToString();
            }
            string strhiChargeMode = "";
            if (Data.Columns.Contains("hiChargeMode"))
            {
                strhiChargeMode = dr["hiChargeMode"].ToString();
            }
            string strFYear = "";
            if (Data.Columns.Contains("FYear"))
            {
                strFYear = dr["FYear"].ToString();
            }
            string strFMonth = "";
            if (Data.Columns.Contains("FMonth"))
            {
                strFMonth = dr["FMonth"].ToString();
            }
            int iFYear = AppGlobal.StrToInt(strFYear);
            int iFMonth = AppGlobal.StrToInt(strFMonth);
            // Bill period derived from FYear and FMonth exactly as in PushDueCre. Missing columns
            // give year and month values of 0, which CheckDate receives as they are.
            string strBillDate = AppGlobal.CheckDate(iFYear, iFMonth, 1).ToString("yyyy-MM-dd");//账单期间

            VelneRo rule = new VelneRo(ContionString);

            // The returned VID decides the outcome. A VID above 0 leads to the read-back, and
            // anything else returns a failed generation.
            VID = rule.RALLETORVoucher_Head_InsUpdateCharge(strLoginCode, iCommID, strUserCode, strBeginDate, strEndDate, strCostIDs, strhiChargeMode,
                strPushType, strBillDate);

            if (VID > 0)
            {
                string SqlExtWhere = " and VID = " + VID.ToString() + " ";
                System.Data.DataTable dt = rule.RALLETORVoucher_Head_Filter(SqlExtWhere);
                if (dt.Rows.Count > 0)
                {
                    System.Data.DataRow dr1 = dt.Rows[0];
                    int iIsRefer = AppGlobal.StrToInt(dr1["IsRefer"].ToString());  //0未创建  >0已创建
                    int iIsSend = AppGlobal.StrToInt(dr1["IsSend"].ToString());  //0未提交 >0已提交
                    string strResultCode = dr1["ResultCode"].ToString();    //0逻辑失败 1逻辑成功 2异常失败
                    string strResultMessage = dr1["ResultMessage"].ToString();    //返回中文描述
                    string strTS = "";
                    if (iIsSend == 1)
                    {
                        if (strResultCode == "1")
                            strTS += "提交成功，推送成功";
                        else
                            strTS += "提交成功，推送失败:" + strResultMessage;
                    }
                    else
                    {
                        strTS += "提交成功，待推送";
                    }
                    // Same eight-field, comma-separated payload as in PushDueCre, so the client
                    // can parse both replies the same way.
                    string strNext = VID.ToString() + "," +
                         dr1["BeginDate"].ToString() + "," + dr1["EndDate"].ToString() + "," +
                         dr1["PushAmount"].ToString() + "," + dr1["CreditAmount"].ToString() + "," +
                         dr1["DebitAmount"].ToString() + "," + dr1["PushDate"].ToString() + "," + strTS;

                    if (iIsRefer == 0)
                    {
                        return "true|生成成功," + strNext;  //有生成时逻辑
                    }
                    else
                    {
                        if (iIsSend == 1)
                        {
                            return "true|已经生成并提交已推送," + strNext;   //返回全部数据
                        }
                        else
                        {
                            return "true|已经生成并提交未推送," + strNext;   //返回全部数据
                        }
                    }


                }
                else
                {
                    return "false|查无记录";
                }


            }
            else
            {
                return "false|生成失败";
            }

        }

        /// <summary>
        /// Pairs a bracketed name list with an XML-like item list and returns matched items joined
        /// by "||". Names such as 【A：x】【B：y】 become A：x and B：y. Values such as &lt;item
        /// name="A"&gt;1&lt;/item&gt;&lt;item name="B"&gt;2&lt;/item&gt; become A---1 and B---2.
        /// When the text before "：" equals the text before "---", the name part is appended, giving
        /// A---1---x||B---2---y.
        /// </summary>
        private string GetFItem(string strName, string strValue)
        {
            string strRes = "";

            // If either input is empty, the result is "".
            if ((strName != "") && (strValue != ""))
            {
                // Existing commas are first turned into full-width commas, so that only the
                // converted separators split the lists.
                strName = strName.Replace(",", "，");
                strName = strName.Replace("】【", ",");
                strName = strName.Replace("【", "");
                strName = strName.Replace("】", "");
                string[] strNames = strName.Split(',');

                strValue = strValue.Replace(",", "，");
                strValue = strValue.Replace("</item><item name=\"", ",");
                strValue = strValue.Replace("<item name=\"", "");
                strValue = strValue.Replace("</item>", "");
                strValue = strValue.Replace("\">", "---");
                string[] strValues = strValue.Split(',');

                // Names and values are paired by position, so a count mismatch returns "" with no
                // partial match.
                if ((strNames.Length == strValues.Length) && (strValues.Length != 0))
                {
                    for (int i = 0; i < strNames.Length; i++)
                    {
                        // A name without "：" after its first character is dropped together with
                        // its value. Each value reached here must contain "---", otherwise
                        // Substring throws.
                        if (strNames[i].IndexOf("：") > 0)
                        {
                            if (strNames[i].Substring(0, strNames[i].IndexOf("：")) == strValues[i].Substring(0, strValues[i].IndexOf("---")))
                            {
                                //核算项增加名称
                                strValues[i] = strValues[i] + "---" + strNames[i].Substring(strNames[i].IndexOf("：") + 1);
                            }

                            if (strRes != "")
                            {
                                strRes = strRes + "||" + strValues[i];
                            }
                            else
                            {
                                strRes = strValues[i];
                            }

                        }
                    }
                }

            }

            return strRes;
        }


        /// <summary>
        /// Converts a sequence of cashflowcase fragments into comma-joined entries of the form
        /// 0---account---pk---*---RMB---money---moneymain. For example,
        /// &lt;cashflowcase&gt;&lt;money&gt;5&lt;/money&gt;&lt;moneyass&gt;a&lt;/moneyass&gt;&lt;moneymain&gt;7&lt;/moneymain&gt;&lt;pk_cashflow&gt;p&lt;/pk_cashflow&gt;&lt;/cashflowcase&gt;
        /// with account 1001 gives 0---1001---p---*---RMB---5---7.
        /// </summary>
        private string GetFCashFlow(string strCash, string strAccount_Code)
        {
            string strRes = "";

            if (strCash != "")
            {
                // Commas already in the data become full-width commas first. The comma then marks
                // only case boundaries, and "：" separates the four fields inside a case.
                strCash = strCash.Replace(",", "，");
                strCash = strCash.Replace("</cashflowcase><cashflowcase>", ",");
                strCash = strCash.Replace("</money><moneyass>", "：");
                strCash = strCash.Replace("</moneyass><moneymain>", "：");
                strCash = strCash.Replace("</moneymain><pk_cashflow>", "：");
                strCash = strCash.Replace("<money>", "");
                strCash = strCash.Replace("</pk_cashflow>", "");
                strCash = strCash.Replace("<cashflowcase>", "");
                strCash = strCash.Replace("</cashflowcase>", "");

                string[] strCashs = strCash.Split(',');

                if (strCashs.Length != 0)
                {

                    for (int i = 0; i < strCashs.Length; i++)
                    {
                        // For one case the fields come out as money, moneyass, moneymain and
                        // pk_cashflow, in that order. Only indices 0, 2 and 3 reach the output.
                        string[] strItems = strCashs[i].ToString().Split('：');
                        //0---1010090130000330，定期存款---1010-部门---0---CNY---18002612.76---BalanceArray
                        //pk_cashflow---pk_moneyass---pk_moneymain---local_money---group_money---globle_money---cashitem_attributes--Array
                        if (strItems.Length > 3)
                        {
                            if (strItems[3] == "")
                            {
                                strItems[3] = "*";
                            }

                            if (strRes != "")
                            {
                                strRes = strRes + ",0---" + strAccount_Code + "---" + strItems[3] + "---*---RMB---" + strItems[0] + "---" + strItems[2];
                            }
                            else
                            {
                                strRes = "0---" + strAccount_Code + "---" + strItems[3] + "---*---RMB---" + strItems[0] + "---" + strItems[2];
                            }


                        }

                    }

                }


            }

            return strRes;
        }



        //数据刷新
        private string LoadPushHead(DataTable Data)
        {
            // Lists submitted heads (IsRefer = 1) for the login organisation and community,
            // filtered by push set type, result code, PushDate range and a deletion mode. The
            // result is paged as grid JSON.
            System.Data.DataRow dr = Data.Rows[0];
            string strEditBeginDate = "";
            if (Data.Columns.Contains("EditBeginDate"))
            {
                strEditBeginDate = dr["EditBeginDate"].ToString();
            }
            string strEditEndDate = "";
            if (Data.Columns.Contains("EditEndDate"))
            {
                strEditEndDate = dr["EditEndDate"].ToString();
            }
            string strPushSetType = "";
            if (Data.Columns.Contains("PushSetType"))
            {
                strPushSetType = dr["PushSetType"].ToString();
            }
            string strResultCode = "";
            if (Data.Columns.Contains("ResultCode"))
            {
                strResultCode = dr["ResultCode"].ToString();
            }
            string strIsDel = "";
            if (Data.Columns.Contains("IsDel"))
            {
                strIsDel = dr["IsDel"].ToString();
            }

            string SqlExtWhere = " ";
            string str_view = "";

            string strOrganCode = Bp.LoginOrganCorp;
            int iCommID = CommID;
            // With a community, NULL CommID counts as 0 through isnull. Without one, the filter is
            // the plain CommID = 0, which matches no NULL CommID rows.
            if (iCommID > 0)
            {
                SqlExtWhere += " and isnull(CommID,0) = " + iCommID.ToString() + " and isnull(OrganCode,'') = '" + strOrganCode + "' ";
            }
            else
            {
                SqlExtWhere += " and CommID = 0 and isnull(OrganCode,'') = '" + strOrganCode + "' ";
            }
            SqlExtWhere += " and isnull(IsRefer,0) = 1 ";

            if (strPushSetType != "")
            {
                // PushSetType passes through StrToInt, so only a number reaches the SQL text.
                SqlExtWhere += " and PushSetType = " + AppGlobal.StrToInt(strPushSetType).ToString() + " ";
            }
            // For IsDel "1" the result code filters DelResultCode instead of ResultCode. For IsDel
            // "0" the same ResultCode condition is appended a second time, which does not change
            // the result.
            if (strResultCode != "" && strIsDel != "1")
            {
                SqlExtWhere += " and ResultCode = '" + SqlEscape(strResultCode) + "' ";
            }
            // The date range applies only when both ends are given. BETWEEN includes both end
            // values.
            if (!string.IsNullOrEmpty(strEditBeginDate) && !string.IsNullOrEmpty(strEditEndDate))
            {
                SqlExtWhere += " AND PushDate BETWEEN '" + SqlEscape(strEditBeginDate) + "' AND '" + SqlEscape(strEditEndDate) + "' ";
            }

            str_view = "view_RALLETORVoucher_Head_Filter";
            // IsDel "1" lists heads marked for deletion, and IsDel "0" lists unmarked heads. IsDel
            // "2" switches to the His view with no deletion condition. Any other IsDel value uses
            // the Filter view with no deletion condition.
            if (strIsDel == "1")
            {
                str_view = "view_RALLETORVoucher_Head_Filter";      //删除的数据从 _Filter视图
                SqlExtWhere += " and IsDelRefer = 1 ";
                if (strResultCode != "")
                {
                    SqlExtWhere += " and DelResultCode = '" + SqlEscape(strResultCode) + "' ";
                }
            }
            else if (strIsDel == "0")
            {
                str_view = "view_RALLETORVoucher_Head_Filter";      //正常的数据从 _Filter视图
                SqlExtWhere += " and isnull(IsDelRefer,0) = 0 ";
                if (strResultCode != "")
                {
                    SqlExtWhere += " and ResultCode = '" + SqlEscape(strResultCode) + "' ";
                }
            }
            else if (strIsDel == "2")
            {
                str_view = "view_RALLETORVoucher_HeadHis_Filter";   //查已推送，有户创建的数据从 _FilterHis视图
            }
            Bp.LoginExcelSQL = SqlExtWhere;
            int pageCount;
            int recordCount;
            // Same paging contract as the entry grid, but sorted by VID with order flag 1 and
            // keyed on VID.
            DataSet dsRes = BaseGetData.GetList(ContionString, out pageCount, out recordCount, SqlExtWhere.ToString(),
                    Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "VID", 1, str_view, "VID");
            //以下方法为导出相关

            return JSONHelper.ToEasyUiGrid(dsRes);
        }


        private string SearchNoPeriod(DataTable Data)
        {
            // Returns every row from RALLETORVoucher_Head_SearchNoPeriod for the login
            // organisation, community and push set type. There is no paging: the grid total is
            // simply the row count.
            System.Data.DataRow dr = Data.Rows[0];
            string strOrganCode = Bp.LoginOrganCorp;
            int iCommID = CommID;
            string strPushSetType = "";
            if (Data.Columns.Contains("PushSetType"))
            {
                strPushSetType = dr["PushSetType"].ToString();
            }
            int iPushSetType = AppGlobal.StrToInt(strPushSetType);

            VelneRo rule = new VelneRo(ContionString);
            DataTable dt = rule.RALLETORVoucher_Head_SearchNoPeriod(strOrganCode, iCommID, iPushSetType);
            //以下方法为导出相关
            return JSONHelper.DataTableToEasyUiJson(dt.Rows.Count,dt);
        }


        /// <summary>
        /// Marks each head listed in the AllData JSON array for deletion. A missing or empty
        /// AllData returns "", which is neither true nor false.
        /// </summary>
        private string BatchDelete(DataTable Data)
        {
            string strRes = "";

            System.Data.DataRow dr = Data.Rows[0];
            string strAllData = "";
            if (Data.Columns.Contains("AllData"))
            {
                strAllData = dr["AllData"].ToString();
            }
            if (strAllData != "")
            {
                // The JSON is parsed outside the try block, so malformed AllData throws out of
                // Operate instead of returning "false|...".
                DataTable dt = JSONHelper.JsonToDataTable(strAllData);
                try
                {
                    // Rows are marked one at a time without a shared transaction. An exception
                    // part-way leaves earlier rows marked but still returns the failure text. Rows
                    // with a VID of 0 or less are skipped silently.
                    foreach (DataRow drTemp in dt.Rows)
                    {
                        string strVID = drTemp["VID"].ToString();
                        long VID = AppGlobal.StrToLong(strVID);

                        if (VID > 0)
                        {
                            VelneRo rule = new VelneRo(ContionString);
                            rule.RALLETORVoucher_Head_DelRefer(VID);
                        }
                    }
                    strRes = "true|标记删除成功";
                }
                catch
                {
                    strRes = "false|删除失败";
                }

            }

            return strRes;
        }


        //推送生成
        string RecChargeCre(DataTable Data)
        {
            // Generates a batch of VHead records for a period. It refuses overlapping periods,
            // creates the batch through RALLETORVoucher_VHead_InsUpdateBatchCharge, and counts the
            // rows sharing the returned BatchCode. Every reply has four "|" parts: flag, message,
            // BatchCode and row count. Failures send an empty code and 0.
            System.Data.DataRow dr = Data.Rows[0];
            string strRes = "";
            string strLoginCode = Bp.LoginOrganCorp;
            int iCommID = CommID;
            string strUserCode = Bp.LoginUserCode;

            string strBeginDate = "";
            if (Data.Columns.Contains("EditBeginDate"))
            {
                strBeginDate = dr["EditBeginDate"].ToString();
            }
            string strEndDate = "";
            if (Data.Columns.Contains("EditEndDate"))
            {
                strEndDate = dr["EditEndDate"].ToString();
            }
            string strCostIDs = "";
            if (Data.Columns.Contains("CostIDs"))
            {
                strCostIDs = dr["CostIDs"].ToString();
            }
            string strPushMemo = "";
            if (Data.Columns.Contains("PushMemo"))
            {
                strPushMemo = dr["PushMemo"].ToString();
            }
            string dtBillDate = "";
            if (Data.Columns.Contains("BillDate"))
            {
                dtBillDate = dr["BillDate"].ToString();
            }
            // BillDate is normalised through StrToDate into the yyyy-MM-dd HH:mm:ss form before it
            // is stored.
            dtBillDate = AppGlobal.StrToDate(dtBillDate).ToString("yyyy-MM-dd HH:mm:ss");

            VelneRo rule = new VelneRo(ContionString);

            //重复检查
            DataTable vTable = rule.RALLETORVoucher_VHead_CheckPushDate(strLoginCode, iCommID, strBeginDate, strEndDate);
            // Any row returned by CheckPushDate for this organisation, community and period counts
            // as an overlap. Nothing is created in that case.
            if (vTable.Rows.Count > 0)
            {
                return "false|期间重复||0";
            }
            vTable.Dispose();

            // The rule returns the new batch code. An empty string means generation failed.
            strRes = rule.RALLETORVoucher_VHead_InsUpdateBatchCharge(strLoginCode, iCommID, strUserCode, strBeginDate, strEndDate, strCostIDs, strPushMemo, dtBillDate);
            if (strRes != "")
            {
                string SqlExtWhere = " and BatchCode = '" + strRes + "' ";
                System.Data.DataTable dt = rule.RALLETORVoucher_VHead_Filter(SqlExtWhere);



                // The reply carries the code and the count, so the client can load the batch. For
                // example, code X with 5 rows gives "true|...|X|5".
                if (dt.Rows.Count > 0)
                {
                    return "true|生成成功|" + strRes + "|" + dt.Rows.Count.ToString();

                }
                else
                {
                    return "false|查无记录|" + strRes + "|" + dt.Rows.Count.ToString();
                }


            }
            else
            {
                return "false|生成失败||0";
            }

        }

        private string RecPushSub(DataTable Data)
        {
            // Submits every VHead record in a batch. Each record gets receipt voucher content from
            // AppUFVoucher.GetVoucherRece_NC and is recorded with VHead_Refer. The batch is then
            // re-read requiring IsRefer = 1 to confirm.
            try
            {
                System.Data.DataRow dr = Data.Rows[0];
                string strBatchCode = "";
                if (Data.Columns.Contains("BatchCode"))
                {
                    strBatchCode = dr["BatchCode"].ToString();
                }
                string strBillDate = "";
                if (Data.Columns.Contains("BillDate"))
                {
                    strBillDate = dr["BillDate"].ToString();
                }

                string strValues = "";
                string strTempRes = "";
                string SqlExtWhere = " and BatchCode = '" + SqlEscape(strBatchCode) + "' ";
                VelneRo rule = new VelneRo(ContionString);
                System.Data.DataTable dt = rule.RALLETORVoucher_VHead_Filter(SqlExtWhere);


                // strTempRes is cleared after each record with content and set after each record
                // without, so its final value follows the last record in the loop. An empty batch
                // leaves it "".
                foreach (DataRow drTemp in dt.Rows)
                {
                    long vDailyVID = AppGlobal.StrToLong(drTemp["VID"].ToString());
                    strValues = AppUFVoucher.GetVoucherRece_NC(vDailyVID, ContionString);
                    if (strValues != "")
                    {
                        // Each record is referred as soon as its content is built. Records
                        // processed before a later exception stay referred.
                        rule.RALLETORVoucher_VHead_Refer(vDailyVID, strBillDate, strValues);
                        strTempRes = "";
                    }
                    else
                    {
                       strTempRes = "false|提交失败:无数据";
                    }
                }

                if (strTempRes != "")
                {
                    return strTempRes;
                }


                //查询记录集条数 返回逻辑
                if (strBatchCode != "")
                {
                    // A single referred row in the batch is enough for the success reply.
                    SqlExtWhere = " and BatchCode = '" + SqlEscape(strBatchCode) + "' and IsRefer = 1 ";
                    dt = rule.RALLETORVoucher_VHead_Filter(SqlExtWhere);
                    if (dt.Rows.Count > 0)
                    {
                        System.Data.DataRow dr1 = dt.Rows[0];

                        return "true|提交成功，推送成功";
                    }
                    else
                    {
                        return "false|提交失败";
                    }
                }
                else
                {
                    return "true|提交失败";
                }

            }
            catch
            {
                // As in PushSub, any exception ends in the generic failure text.
                return "false|提交失败";
            }

        }

        //数据刷新
        private string LoadRecPushHead(DataTable Data)
        {
            // Lists VHead records for the login organisation and community, excluding rows with
            // IsDelete set. IsRefer comes from the request: 0 when absent gives unsubmitted rows,
            // and 1 gives submitted ones. A BatchCode, when given, replaces the PushDate range.
            // The deletion modes work as in LoadPushHead.
            System.Data.DataRow dr = Data.Rows[0];
            string strBatchCode = "";
            if (Data.Columns.Contains("BatchCode"))
            {
                strBatchCode = dr["BatchCode"].ToString();
            }
            string strEditBeginDate = "";
            if (Data.Columns.Contains("EditBeginDate"))
            {
                strEditBeginDate = dr["EditBeginDate"].ToString();
            }
            string strEditEndDate = "";
            if (Data.Columns.Contains("EditEndDate"))
            {
                strEditEndDate = dr["EditEndDate"].ToString();
            }
            string strPushSetType = "";
            if (Data.Columns.Contains("PushSetType"))
            {
                strPushSetType = dr["PushSetType"].ToString();
            }
            string strResultCode = "";
            if (Data.Columns.Contains("ResultCode"))
            {
                strResultCode = dr["ResultCode"].ToString();
            }
            string strIsRefer = "";
            if (Data.Columns.Contains("IsRefer"))
            {
                strIsRefer = dr["IsRefer"].ToString();
            }
            int iIsRefer = AppGlobal.StrToInt(strIsRefer);
            string strIsDel = "";
            if (Data.Columns.Contains("IsDel"))
            {
                strIsDel = dr["IsDel"].ToString();
            }

            string SqlExtWhere = " ";
            string str_view = "";

            string strOrganCode = Bp.LoginOrganCorp;
            int iCommID = CommID;

            if (iCommID > 0)
            {
                SqlExtWhere += " and isnull(CommID,0) = " + iCommID.ToString() + " and isnull(OrganCode,'') = '" + strOrganCode + "' ";
            }
            else
            {
                SqlExtWhere += " and CommID = 0 and isnull(OrganCode,'') = '" + strOrganCode + "' ";
            }
            // This filter always includes exactly one IsRefer value, so a single request never
            // mixes submitted and unsubmitted rows.
            SqlExtWhere += " and isnull(IsDelete,0) = 0 and isnull(IsRefer,0) = " + iIsRefer.ToString() + " ";

            if (strBatchCode != "")
            {
                SqlExtWhere += " and BatchCode = '" + SqlEscape(strBatchCode) + "' ";
            }
            else
            {
                if (!string.IsNullOrEmpty(strEditBeginDate) && !string.IsNullOrEmpty(strEditEndDate))
                {
                    SqlExtWhere += " AND PushDate BETWEEN '" + SqlEscape(strEditBeginDate) + "' AND '" + SqlEscape(strEditEndDate) + "' ";
                }
            }

            if (strPushSetType != "")
            {
                SqlExtWhere += " and PushSetType = " + AppGlobal.StrToInt(strPushSetType).ToString() + " ";
            }
            // Same result-code handling as LoadPushHead: IsDel "1" filters DelResultCode, and
            // IsDel "0" repeats the ResultCode condition.
            if (strResultCode != "" && strIsDel != "1")
            {
                SqlExtWhere += " and ResultCode = '" + SqlEscape(strResultCode) + "' ";
            }

            str_view = "view_RALLETORVoucher_VHead_Filter";
            // IsDel selects between the VHead Filter view with a deletion condition and the
            // VHeadHis view without one.
            if (strIsDel == "1")
            {
                str_view = "view_RALLETORVoucher_VHead_Filter";      //删除的数据从 _Filter视图
                SqlExtWhere += " and IsDelRefer = 1 ";
                if (strResultCode != "")
                {
                    SqlExtWhere += " and DelResultCode = '" + SqlEscape(strResultCode) + "' ";
                }
            }
            else if (strIsDel == "0")
            {
                str_view = "view_RALLETORVoucher_VHead_Filter";      //正常的数据从 _Filter视图
                SqlExtWhere += " and isnull(IsDelRefer,0) = 0 ";
                if (strResultCode != "")
                {
                    SqlExtWhere += " and ResultCode = '" + SqlEscape(strResultCode) + "' ";
                }
            }
            else if (strIsDel == "2")
            {
                str_view = "view_RALLETORVoucher_VHeadHis_Filter";   //查已推送，有户创建的数据从 _FilterHis视图
            }

            Bp.LoginExcelSQL = SqlExtWhere;
            int pageCount;
            int recordCount;
            DataSet dsRes = BaseGetData.GetList(ContionString, out pageCount, out recordCount, SqlExtWhere.ToString(),
                    Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "VID", 1, str_view, "VID");
            //以下方法为导出相关

            return JSONHelper.ToEasyUiGrid(dsRes);
        }

        private string LoadRecPushEntry(DataTable Data)
        {

            string strVID = "";
            // Entry lines for one VHead record, following the same rules as LoadPushEntry but on
            // view_RALLETORVoucher_VEntry_Filter.
            System.Data.DataRow dr = Data.Rows[0];
            if (Data.Columns.Contains("VID"))
            {
                strVID = dr["VID"].ToString();
            }

            long VID = AppGlobal.StrToLong(strVID);
            string SqlExtWhere = " and VID = " + VID.ToString() + " ";
            // An empty VID yields the always-false filter and therefore an empty grid.
            if (strVID == "")
            {
                SqlExtWhere = " and 1<0";
            }
            Bp.LoginExcelSQL = SqlExtWhere;

            int pageCount;
            int recordCount;
            string str_view = "view_RALLETORVoucher_VEntry_Filter";   //查看的视图
            //以下方法为导出相关
            DataSet dsRes = BaseGetData.GetList(ContionString, out pageCount, out recordCount, SqlExtWhere.ToString(),
                    Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "Entry_ID", 0, str_view, "IID");

            return JSONHelper.ToEasyUiGrid(dsRes);
        }


        private string RecBatchDelete(DataTable Data)
        {
            // Same flow as BatchDelete, but each positive VID is marked through
            // RALLETORVoucher_VHead_DelRefer. Parse errors in AllData escape, and row errors
            // return the failure text.
            string strRes = "";

            System.Data.DataRow dr = Data.Rows[0];
            string strAllData = "";
            if (Data.Columns.Contains("AllData"))
            {
                strAllData = dr["AllData"].ToString();
            }
            if (strAllData != "")
            {
                DataTable dt = JSONHelper.JsonToDataTable(strAllData);
                try
                {
                    foreach (DataRow drTemp in dt.Rows)
                    {
                        string strVID = drTemp["VID"].ToString();
                        long VID = AppGlobal.StrToLong(strVID);

                        if (VID > 0)
                        {
                            VelneRo rule = new VelneRo(ContionString);
                            rule.RALLETORVoucher_VHead_DelRefer(VID);
                        }
                    }
                    strRes = "true|标记删除成功";
                }
                catch
                {
                    strRes = "false|删除失败";
                }

            }

            return strRes;
        }



        private string  PushCustCre(DataTable Data)
        {
            // Queues customer sync records. It refuses while any referred record with a SynchCode
            // still lacks ResultCode '1'. Otherwise it inserts one SendCust record for each
            // unsynchronised config customer that yields content, then reports the first SendCust
            // row for this user, organisation and community.
            System.Data.DataRow dr = Data.Rows[0];
            string strUFCustName = "";
            if (Data.Columns.Contains("UFCustName"))
            {
                strUFCustName = dr["UFCustName"].ToString();
            }
            string strCustTypeName = "";
            if (Data.Columns.Contains("CustTypeName"))
            {
                strCustTypeName = dr["CustTypeName"].ToString();
            }
            string strUFCorpName = "";
            if (Data.Columns.Contains("UFCorpName"))
            {
                strUFCorpName = dr["UFCorpName"].ToString();
            }

            //同步中检查
            string SqlExtWhere = " and IsRefer = 1 and ISNULL(SynchCode,'') <> '' and Resultcode <> '1' ";
            VelneRo rule = new VelneRo(ContionString);
            DataTable tempTable = rule.RALLETORVoucher_SendCust_Filter(SqlExtWhere);

            // A single pending record blocks the whole generation, and the client is asked to
            // delete it first.
            if (tempTable.Rows.Count > 0)
            {
                return "false|有客户记录还在同步中，请删除";
            }
            tempTable.Dispose();

            string strOrganCode = Bp.LoginOrganCorp;
            int iCommID = CommID;

            // Candidates are config customers of this organisation and community whose IsSynch is
            // 0 or NULL.
            SqlExtWhere = " and OrganCode = '" + strOrganCode + "' and CommID = " + iCommID.ToString() +
                " and ISNULL(IsSynch,0) = 0 ";
            
            DataTable vTable = rule.RALLETORVoucher_ConfigCust_Filter(SqlExtWhere);
            // iCount counts every candidate, including those whose content comes back empty and is
            // never inserted. For example, 5 candidates with 1 empty give 4 inserts and a reported
            // count of 5.
            int iCount = vTable.Rows.Count;
            foreach (DataRow vTempRow in vTable.Rows)
            {
                string strSynchCode = vTempRow["SynchCode"].ToString();
                string strValues = AppUFVoucher.GetCustBills_NC(vTempRow);
                if (strValues != "")
                {
                    rule.RALLETORVoucher_SendCust_Insert(strOrganCode, iCommID, Bp.LoginUserCode, strSynchCode, strValues);
                }
            }
            vTable.Dispose();

            //返回结果集
            SqlExtWhere = " and UserCode = '" + Bp.LoginUserCode + "'";
            if (iCommID > 0)
            {
                SqlExtWhere += " and isnull(CommID,0) = " + iCommID.ToString() + " " +
                    "and isnull(OrganCode,'') = '" + strOrganCode + "' ";
            }
            else
            {
                SqlExtWhere += " and CommID = 0 and isnull(OrganCode,'') = '" + strOrganCode + "' ";
            }

            tempTable = rule.RALLETORVoucher_SendCust_Filter(SqlExtWhere);
            if (tempTable.Rows.Count > 0)
            {
                System.Data.DataRow dr1 = tempTable.Rows[0];
                long SendID = AppGlobal.StrToLong(dr1["SendID"].ToString());
                int iIsRefer = AppGlobal.StrToInt(dr1["IsRefer"].ToString());  //0未创建  >0已创建
                int iIsSend = AppGlobal.StrToInt(dr1["IsSend"].ToString());  //0未提交 >0已提交
                string strResultCode = dr1["ResultCode"].ToString();    //0逻辑失败 1逻辑成功 2异常失败
                string strResultMessage = dr1["ResultMessage"].ToString();    //返回中文描述
                string strTS = "";
                if (iIsSend == 1)
                {
                    if (strResultCode == "1")
                        strTS += "提交成功，推送成功";
                    else
                        strTS += "提交成功，推送失败:" + strResultMessage;
                }
                else
                {
                    strTS += "提交成功，待推送";
                }
                // The payload is SendID, candidate count, PushDate and status text, joined by
                // commas.
                string strNext = SendID.ToString() + "," + iCount.ToString() + "," + dr1["PushDate"].ToString() + ","  + strTS;

                // The reply choice follows the same IsRefer and IsSend rules as the head
                // generation handlers.
                if (iIsRefer == 0)
                {
                    return "true|生成成功," + strNext;  //有生成时逻辑
                }
                else
                {
                    if (iIsSend == 1)
                    {
                        return "true|已经生成并提交已推送," + strNext;   //返回全部数据
                    }
                    else
                    {
                        return "true|已经生成并提交未推送," + strNext;   //返回全部数据
                    }
                }


            }
            else
            {
                return "false|查无记录";
            }



        }


        //全部提交
        private string PushSubCust(DataTable Data)
        {
            try
            {
                // Submits all of this user's queued customer records for the organisation and
                // community in one RALLETORVoucher_SendCust_ReferAll call. Success is reported
                // whenever that call does not throw, and the request row itself is not used.
                System.Data.DataRow dr = Data.Rows[0];

                string strOrganCode = Bp.LoginOrganCorp;
                int iCommID = CommID;
                string strUserCode = Bp.LoginUserCode;

                VelneRo rule = new VelneRo(ContionString);

                rule.RALLETORVoucher_SendCust_ReferAll(strOrganCode, iCommID, strUserCode);

                return "true|提交成功";
            }
            catch
            {
                return "false|提交失败";
            }

        }

        //数据刷新
        private string LoadCust(DataTable Data)
        {
            // Lists config customers for the login organisation and community, optionally filtered
            // by IsSynch and by contains-matches on customer, type and corp names.
            System.Data.DataRow dr = Data.Rows[0];
            string strUFCustName = "";
            if (Data.Columns.Contains("UFCustName"))
            {
                strUFCustName = dr["UFCustName"].ToString();
            }
            string strCustTypeName = "";
            if (Data.Columns.Contains("CustTypeName"))
            {
                strCustTypeName = dr["CustTypeName"].ToString();
            }
            string strUFCorpName = "";
            if (Data.Columns.Contains("UFCorpName"))
            {
                strUFCorpName = dr["UFCorpName"].ToString();
            }
            string strIsSynch = "";
            if (Data.Columns.Contains("IsSynch"))
            {
                strIsSynch = dr["IsSynch"].ToString();
            }
            
            string SqlExtWhere = " ";
            string strOrganCode = Bp.LoginOrganCorp;
            int iCommID = CommID;
            if (iCommID > 0)
            {
                SqlExtWhere += " and isnull(CommID,0) = " + iCommID.ToString() + " and isnull(OrganCode,'') = '" + strOrganCode + "' ";
            }
            else
            {
                SqlExtWhere += " and CommID = 0 and isnull(OrganCode,'') = '" + strOrganCode + "' ";
            }
            // IsSynch is compared as a number only when the request supplies a non-blank value.
            if (strIsSynch.ToString().Trim() != "")
            {
                SqlExtWhere += " and IsSynch = " + AppGlobal.StrToInt(strIsSynch).ToString();
            }
            if (strUFCustName.ToString().Trim() != "")
            {
                // Each name passes through ToWildcard, then has its quotes doubled, and is then
                // wrapped in % so the LIKE matches it anywhere in the column.
                SqlExtWhere += " And UFCustName like '%" + AppGlobal.ToWildcard(strUFCustName.ToString().Trim()).Replace("'", "''") + "%'";
            }
            if (strCustTypeName.ToString().Trim() != "")
            {
                SqlExtWhere += " And CustTypeName like '%" + AppGlobal.ToWildcard(strCustTypeName.ToString().Trim()).Replace("'", "''") + "%'";
            }
            if (strUFCorpName.ToString().Trim() != "")
            {
                SqlExtWhere += " And UFCorpName like '%" + AppGlobal.ToWildcard(strUFCorpName.ToString().Trim()).Replace("'", "''") + "%'";
            }

            Bp.LoginExcelSQL = SqlExtWhere;

            int pageCount;
            int recordCount;
            string str_view = "view_RALLETORVoucher_ConfigCust_Filter";
            
            //以下方法为导出相关
            DataSet dsRes = BaseGetData.GetList(ContionString, out pageCount, out recordCount, SqlExtWhere.ToString(),
                    Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "CommID,CustID", 0, str_view, 
                    "ConfigID");

            return JSONHelper.ToEasyUiGrid(dsRes);
        }

        //数据刷新
        private string LoadSendCust(DataTable Data)
        {
            // Lists submitted customer sync records (IsRefer = 1) for the login organisation and
            // community, optionally by ResultCode and an inclusive PushDate range. The grid is
            // sorted by PushDate and keyed on SendID.
            System.Data.DataRow dr = Data.Rows[0];
            string strEditBeginDate = "";
            if (Data.Columns.Contains("EditBeginDate"))
            {
                strEditBeginDate = dr["EditBeginDate"].ToString();
            }
            string strEditEndDate = "";
            if (Data.Columns.Contains("EditEndDate"))
            {
                strEditEndDate = dr["EditEndDate"].ToString();
            }
            string strResultCode = "";
            if (Data.Columns.Contains("ResultCode"))
            {
                strResultCode = dr["ResultCode"].ToString();
            }
            

            string SqlExtWhere = " ";

            string strOrganCode = Bp.LoginOrganCorp;
            int iCommID = CommID;
            if (iCommID > 0)
            {
                SqlExtWhere += " and isnull(CommID,0) = " + iCommID.ToString() + " and isnull(OrganCode,'') = '" + strOrganCode + "' ";
            }
            else
            {
                SqlExtWhere += " and CommID = 0 and isnull(OrganCode,'') = '" + strOrganCode + "' ";
            }
            SqlExtWhere += " and isnull(IsRefer,0) = 1 ";

            if (strResultCode != "")
            {
                SqlExtWhere += " and ResultCode = '" + SqlEscape(strResultCode) + "' ";
            }
            if (!string.IsNullOrEmpty(strEditBeginDate) && !string.IsNullOrEmpty(strEditEndDate))
            {
                SqlExtWhere += " AND PushDate BETWEEN '" + SqlEscape(strEditBeginDate) + "' AND '" + SqlEscape(strEditEndDate) + "' ";
            }

            Bp.LoginExcelSQL = SqlExtWhere;
            int pageCount;
            int recordCount;
            string str_view = "view_RALLETORVoucher_SendCust_Filter";
            
            //以下方法为导出相关
            DataSet dsRes = BaseGetData.GetList(ContionString, out pageCount, out recordCount, SqlExtWhere.ToString(),
                    Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "PushDate", 0, str_view, 
                    "SendID");

            return JSONHelper.ToEasyUiGrid(dsRes);
        }
    }
}
