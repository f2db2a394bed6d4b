/*
 * Handles the refund workflow for charged fees, prepaid balances and offset amounts. Operate takes
 * an operation name and a table whose first row carries the request fields, and hands that table
 * to one private handler whose string result goes back to the caller. Query handlers build an
 * extra filter fragment of " and ..." clauses from whichever optional columns the row has, page it
 * through BaseGetData.GetList or a VelneRo procedure, and serialise the rows as EasyUI grid JSON.
 * Write handlers answer "true|..." or "false|message"; AddRefundFeesApply checks every submitted
 * row before it inserts any refund record, and the cancel and delete handlers remove refund
 * records by business type before changing application detail rows. Business types 1 and 3 are
 * stored as refund-fee records and types 2 and 4 as prepaid refund audit records.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using DBComTables.Charges;
using System.Transactions;
using BusinessRule;
using System.Data.SqlClient;
using ELBELIA.DBUtility;
using ELBELIA.BLL.HSPR;
using ELBELIA.Model.HSPR;


//退款业务
namespace Libraries
{
    /// <summary>
    /// Declares no fields of its own, so each call works only from its DataTable argument and the
    /// Bp login values; nothing carries over from one request to the next.
    /// </summary>
    public class RefundFees : PubInfo
    {
        /// <summary>
        /// The operation name picks exactly one handler; a name that matches no case falls through
        /// the switch and the caller gets an empty string. Data.Rows[0] is read before the switch,
        /// so an empty table throws IndexOutOfRangeException before any handler runs, and each
        /// handler reads Rows[0] again for its own fields.
        /// </summary>
        public override string Operate(string OpType, System.Data.DataTable Data)
        {
            string rtn = "";
            EasyUiTree easyUiTree = new EasyUiTree();
            DataSet ds = new DataSet();
            DataRow dr = Data.Rows[0];
            StringBuilder SBSql = new StringBuilder();
            switch (OpType)
            {
                //费用缴费明细查询
                case "RefundFeesDetail":
                    rtn = RefundFeesDetail(Data);
                    break;
                //可退款预存费用计算
                case "RefundPreCosts":
                    rtn = RefundPreCosts(Data);
                    break;
                //退款审核(加载)
                case "RefundMultiAuditSearch":
                    rtn = RefundMultiAuditSearch(Data);
                    break;
                //退款管理(加载)
                case "RefundFeesAudit":
                    rtn = RefundFeesAudit(Data);
                    break;
                //预存退款管理(加载)
                case "PrecRefundAudit":
                    rtn = PrecRefundAudit(Data);
                    break;
                //退款
                case "RefundReceipts":
                    rtn = RefundReceipts(Data);
                    break;

                //退款处理人
                case "RefundFeesLoadData":
                    rtn = RefundFeesLoadData(Data);
                    break;

                //获取退库申请单
                case "GetRefundFeesApply":
                    rtn = GetRefundFeesApply(Data);
                    break;
                //获取退库申请单明细
                case "GetRefundFeesApplyDetail":
                    rtn = GetRefundFeesApplyDetail(Data);
                    break;
                //获取退费申请单退库明细

                case "GetRefundFeesApplyDetailNEW":
                    rtn = GetRefundFeesApplyDetailNEW(Data);
                    break;

                //删除退库申请单
                case "DeleRefundFeesApply":
                    rtn = DeleRefundFeesApply(Data);
                    break;
                //添加退库申请单
                case "AddRefundFeesApply":
                    rtn = AddRefundFeesApply(Data);
                    break;
                //撤销审核
                case "CancelRefundFeesApply":
                    rtn = CancelRefundFeesApply(Data);
                    break;
                //删除退库详细
                case "DeleteRefundFeesApply":
                    rtn = DeleteRefundFeesApply(Data);
                    break;
                //删除退库详细------原来
                case "DeleteRefundFeesApplyDetail":
                    rtn = DeleteRefundFeesApplyDetail(Data);
                    break;
                // Adds detail rows to an existing application and answers with its refreshed
                // detail list.
                case "AddRefundFeesApplyDetail":
                    rtn = AddRefundFeesApplyDetail(Data);
                    break;
                // Removes an attachment by its AdjunctCode and answers a bare "true" or "false".
                case "DeleteRefundFile":
                    rtn = DeleteRefundFile(Data);
                    break;
            }
            return rtn;
        }
        //费用缴费明细查询
        private string RefundFeesDetail(DataTable Data)
        {
            // The filter values below are all optional columns; any column the request leaves out
            // becomes an empty string and then falls back to a default.
            DataRow dr = Data.Rows[0];
            int iCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            string strCustID = "";
            if (Data.Columns.Contains("CustID"))
            {
                strCustID = dr["CustID"].ToString();
            }
            
            // hiIsSQLData only gates the query: a missing or empty value returns an empty grid
            // with total 0 and no database call, while any non-empty value, whatever its content,
            // lets the query run.
            string hiIsSQLData = string.Empty;
            if (Data.Columns.Contains("hiIsSQLData"))
            {
                hiIsSQLData = dr["hiIsSQLData"].ToString();
            }
            if (string.IsNullOrEmpty(hiIsSQLData))
            {
                return JSONHelper.DataTableToEasyUiJson(0, new DataTable());
            }
            string strRoomID = "";
            if (Data.Columns.Contains("RoomID"))
            {
                strRoomID = dr["RoomID"].ToString();
            }

			string BillsSign = "";
            if (Data.Columns.Contains("BillsSign"))
            {
                BillsSign = dr["BillsSign"].ToString();
            }
            string CostIDs = "";
            if (Data.Columns.Contains("CostIDs"))
            {
                CostIDs = dr["CostIDs"].ToString();
            }
			string EditBeginDate ="";
            if (Data.Columns.Contains("EditBeginDate"))
            {
				EditBeginDate = dr["EditBeginDate"].ToString();
            }
            string EditEndDate = "";
            if (Data.Columns.Contains("EditEndDate"))
            {
                EditEndDate = dr["EditEndDate"].ToString();
            }
			string BusinessType = "";
            if (Data.Columns.Contains("BusinessType"))
            {
                BusinessType = dr["BusinessType"].ToString();
            }

            string BuildSNums = "";
            if (Data.Columns.Contains("BuildSNums"))
            {
                BuildSNums = dr["BuildSNums"].ToString();
            }
            // Missing CustID or RoomID reach StrToLong as empty strings, and the converted values
            // go to the procedure as they are; no check for zero is made here.
            long iiCustID = AppGlobal.StrToLong(strCustID);
            long iiRoomID = AppGlobal.StrToLong(strRoomID);
            string strBillsSign = BillsSign;
            string EditBeginDatee = EditBeginDate;
            // With no begin date the range starts at a fixed early value, so an open start covers
            // all older records.
            if (EditBeginDate == "")
            {
                EditBeginDatee = "2010-1-1 00:00:00";
            }
            string EditEndDatee = EditEndDate;
            // The end date gets " 23:59:59" appended so the whole last day is included; with no
            // end date the current day in yyyy-MM-dd form is used, so an open range ends at the
            // end of today.
            if (EditEndDate == "")
            {
                EditEndDatee = (DateTime.Now.ToString("yyyy-MM-dd")) + " 23:59:59";
            }
            else
            {
                EditEndDatee = EditEndDate + " 23:59:59";
				

            }
            string strCostIDs = CostIDs;
            int iBusinessType = AppGlobal.StrToInt(BusinessType);
            // Every filter goes to the single procedure call, and the returned row count is used
            // as the grid total, so this list is not paged here.
            DataTable Dt = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_RefundFeesDetail_Cre_New(iCommID, iiCustID, iiRoomID, strBillsSign, EditBeginDatee, EditEndDatee, strCostIDs, iBusinessType, BuildSNums);

            return JSONHelper.DataTableToEasyUiJson(Dt.Rows.Count, Dt);

        }

        private string RefundPreCosts(DataTable Data)
        {
            // Lists prepaid cost records that can still be refunded, narrowed by the CustID2 and
            // RoomID2 columns, which are named differently from the other handlers' CustID and
            // RoomID.
            DataRow dr = Data.Rows[0];
            int iCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            string strCustID2 = "";
            if (Data.Columns.Contains("CustID2"))
            {
                strCustID2 = dr["CustID2"].ToString();
            }
            string strRoomID2 = "";
            if (Data.Columns.Contains("RoomID2"))
            {
                strRoomID2 = dr["RoomID2"].ToString();
            }
            string hiIsSQLData = string.Empty;
            if (Data.Columns.Contains("hiIsSQLData"))
            {
                hiIsSQLData = dr["hiIsSQLData"].ToString();
            }
            if (string.IsNullOrEmpty(hiIsSQLData))
            {
                return JSONHelper.DataTableToEasyUiJson(0, new DataTable());
            }
            String tbSql = "";

            // The base filter keeps the login CommID, records with no linked fee count, a positive
            // prepaid amount and a positive refundable amount; later clauses only narrow it
            // further.
            tbSql = "  and CommID = " + Bp.LoginCommID + " and isnull(FeesCount,0) = 0 and isnull(PrecAmount,0)>0 and isnull(isCanRefundAmount,0)>0 ";

            // Room and customer clauses are added only when their inputs are non-empty and are
            // converted to numbers before being joined into the filter text.
            if (strRoomID2 != "")
            {
                tbSql = tbSql + " and RoomID = " + AppGlobal.StrToLong(strRoomID2) + " ";
            }

            if (strCustID2 != "")
            {
                tbSql = tbSql + " and CustID = " + AppGlobal.StrToLong(strCustID2) + " ";
            }

            int totalCount;
            int pageCount;
            string TableName = "view_HSPR_PreCosts_Filter";

            // The page and rows columns are required here: unlike the optional filters, they are
            // read without a Contains check, so a request without them throws when the column is
            // read.
            DataSet ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out totalCount, tbSql.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "PrecID", 0, TableName, "PrecID");

            DataTable tdata = ds.Tables[0];
            // Re-sorting by CostSNum applies only to the rows of the page already fetched, which
            // GetList chose by PrecID; totalCount still comes from GetList, so the pager total is
            // unaffected.
            tdata.DefaultView.Sort = "CostSNum asc";
            return JSONHelper.DataTableToEasyUiJson(totalCount, tdata.DefaultView.ToTable());


        }



        //退款审核(加载)
        private string RefundMultiAuditSearch(DataTable Data)
        {
            // Loads the refund audit list for one customer and adds a readable status column per
            // row, worked out from the audit counts and the current login roles.
            DataRow dr = Data.Rows[0];
            int iCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            string hiRefundCustID = "";
            if (Data.Columns.Contains("CustID"))
            {
                hiRefundCustID = dr["CustID"].ToString();
            }
            string hiRefundRoomID = "";
            if (Data.Columns.Contains("RoomID"))
            {
                hiRefundRoomID = dr["RoomID"].ToString();
            }
            long iiRefundCustID = AppGlobal.StrToLong(hiRefundCustID);
            long iiRefundRoomID = AppGlobal.StrToLong(hiRefundRoomID);

            string TbSQL = "";
            // Without a customer, the filter " and 1<0" can never be true, so the view read below
            // returns no rows while still giving the grid its columns.
            if (iiRefundCustID != 0)
            {
                // The date range spans a fixed wide window, so the procedure call is not limited
                // by date from this screen.
                string stEditBeginDate = AppGlobal.CheckDateTime("1980", "1", "1", "0", "0", "0");
                string edEditEndDate = AppGlobal.CheckDateTime("2050", "12", "31", "23", "59", "0");
                string EditBeginDate = stEditBeginDate;
                string EditEndDate = edEditEndDate;
                string strRoles =Bp.LoginRoles.Replace("'", "");
                string strRoleCode = "";
                int iSubType = 0;
                // Runs before the paged view read; its return value is not used here. strRoleCode
                // is empty and iSubType is 0 on every call.
                new VelneRo(Bp.ContionString_Burst_Charge_Main).Proc_HSPR_RefundMultiAudit_Cre(iCommID, iiRefundCustID, iiRefundRoomID, EditBeginDate, EditEndDate, "", strRoleCode, iSubType);

                string hiRefundMultiAudit = "";
                if (Data.Columns.Contains("IsAudit"))
                {
                    hiRefundMultiAudit = dr["IsAudit"].ToString();
                }
                // The IsAudit filter is added only inside the customer branch and only when the
                // request sends a value, which is converted to an integer before being joined in.
                if (hiRefundMultiAudit != "")
                {
                    TbSQL = TbSQL + " And isnull(IsAudit,0) = " + AppGlobal.StrToInt(hiRefundMultiAudit).ToString();

                }

            }
            else
            {
                TbSQL = " and 1<0";
            }


            int totalCount;
            int pageCount;
            string TableName = "view_HSPR_RefundMultiAudit_Filter";

            DataSet ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out totalCount, TbSQL.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "IID", 1, TableName, "IID");


            //增加状态字段名（已审核、未审核）
            DataTable dt = ds.Tables[0].Copy();
            // The status column is added to a Copy of the fetched table, and the labels are
            // written into that copy, which is what the grid receives.
            dt.Columns.Add("IsAuditNames", typeof(string));
            foreach (DataRow item in dt.Rows)
            {
                int iIsAudit = AppGlobal.StrToInt(item["IsAudit"].ToString());
                int iIsRefund = AppGlobal.StrToInt(item["IsRefund"].ToString());
                int iHasAuditCount = AppGlobal.StrToInt(item["HasAuditCount"].ToString());
                int iHasCount = AppGlobal.StrToInt(item["HasCount"].ToString());

                string strRefundRoleCodes = item["RefundRoleCodes"].ToString();
                bool IsMayAudit = GetIsMayAudit(Bp.LoginRoles, strRefundRoleCodes);
                // Progress text of audits done over audits needed; with 1 of 3 done, NumMemo is
                // "(1/3)".
                string NumMemo = "(" + iHasAuditCount.ToString() + "/" + iHasCount.ToString() + ")";
                // IsAudit 1 is labelled as passed and 2 as rejected; any other value counts as
                // pending and gets the progress text, with a different label when GetIsMayAudit
                // says the login roles are not at the current step.
                if (iIsAudit == 1)
                {
                    item["IsAuditNames"] = "已通过";
                }
                else if (iIsAudit == 2)
                {
                    item["IsAuditNames"] = "未通过";
                }
                else
                {
                    if (IsMayAudit)
                    {
                        item["IsAuditNames"] = "未审核" + NumMemo;
                    }
                    else
                    {
                        item["IsAuditNames"] = "前一岗位未审核" + NumMemo;
                    }
                }
                    
            }
            return JSONHelper.DataTableToEasyUiJson(totalCount, dt);

        }
        //判断用户角色是否在可审批的角色中（传参：用户角色如1,2,3  流程角色如 名称1,0|名称2,1|名称3,0）
        private bool GetIsMayAudit(String strRoles, String RefundRoleCodes) 
        {
            bool bs = false;
            if (strRoles != "" && RefundRoleCodes != "")
            {
                // The loop stops at the first flag of "0", so later pending entries are never
                // looked at.
                string[] ArrRoleCodes = RefundRoleCodes.Split('|');
                string strRoleCodes = "";
                foreach (String item in ArrRoleCodes)
                {
                    string[] strRole =  item.Split(',');
                    if (strRole[1].ToString() == "0")
                    {
                        strRoleCodes = strRole[0];
                        break;
                    }
                }

                if(strRoleCodes != "" && strRoles.IndexOf(strRoleCodes)>0)
                {
                    bs = true;
                }
            }
            else
            {
                if (RefundRoleCodes == "")
                {
                    bs = true;
                }
            }
            return bs;
        }
        //退款管理(加载)
        private string RefundFeesAudit(DataTable Data)
        {
            // Lists refund-fee records that are approved (IsAudit = 1), not deleted and not yet
            // refunded, scoped to the login CommID.
            DataRow dr = Data.Rows[0];
            int iCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            string hiRefundCustID = "";
            if (Data.Columns.Contains("CustID"))
            {
                hiRefundCustID = dr["CustID"].ToString();
            }
            string hiRefundRoomID = "";
            if (Data.Columns.Contains("RoomID"))
            {
                hiRefundRoomID = dr["RoomID"].ToString();
            }


            string TbSQL = "  and CommID = " + iCommID + " and IsDelete = 0 and IsAudit = 1 and isnull(IsRefund,0) = 0 ";
            string StrCustID = hiRefundCustID.ToString();
            // A missing customer becomes "0", so the query matches CustID = 0 instead of dropping
            // the customer clause; only the room clause is optional.
            if (hiRefundCustID.ToString() == "") { StrCustID = "0"; }
            TbSQL = TbSQL + " and CustID = " + AppGlobal.StrToLong(StrCustID) + " ";
            if (hiRefundRoomID.ToString() != "")
            {
                TbSQL = TbSQL + " and RoomID = " + AppGlobal.StrToLong(hiRefundRoomID) + " ";
            }

            TbHSPRRefundFees Info = new TbHSPRRefundFees();
            Info.SQLEx = TbSQL;

            // The filter reaches the procedure through Info.SQLEx, and Info is passed by ref.
            DataTable Dt = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_RefundFees_Base_Filter(ref Info);
            // With rows, the table is serialised directly; with none, the reply is built from a
            // new M_view_HSPR_RefundFees_Filter model through BaseFun.GetEasyUiDs instead of from
            // Dt.
            if (Dt.Rows.Count > 0)
            {
                return JSONHelper.DataTableToEasyUiJson(Dt);
            }
            else
            {
                ELBELIA.Model.M_view_HSPR_RefundFees_Filter Mm = new ELBELIA.Model.M_view_HSPR_RefundFees_Filter();
                DataSet Ds = new DataSet();
                BaseFun.GetEasyUiDs<ELBELIA.Model.M_view_HSPR_RefundFees_Filter>(Mm, ref Ds);
                return JSONHelper.ToEasyUiGrid(Ds);
            }

        }

        //预存退款管理(加载)
        private string PrecRefundAudit(DataTable Data)
        {
            // Same flow as RefundFeesAudit, but against prepaid refund audit records and their
            // filter procedure.
            DataRow dr = Data.Rows[0];
            int iCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            string hiRefundCustID = "";
            if (Data.Columns.Contains("CustID"))
            {
                hiRefundCustID = dr["CustID"].ToString();
            }
            string hiRefundRoomID = "";
            if (Data.Columns.Contains("RoomID"))
            {
                hiRefundRoomID = dr["RoomID"].ToString();
            }


            string TbSQL = "  and CommID = " + iCommID + " and IsDelete = 0 and IsAudit = 1 and isnull(IsRefund,0) = 0 ";
            long iiRefundCustID = AppGlobal.StrToLong(hiRefundCustID);
            string StrCustID = hiRefundCustID.ToString();
            // As in RefundFeesAudit, an empty customer turns into CustID = 0 rather than removing
            // the clause.
            if (hiRefundCustID.ToString() == "") { StrCustID = "0"; }
            TbSQL = TbSQL + " and CustID = " + AppGlobal.StrToLong(StrCustID) + " ";
            if (hiRefundRoomID.ToString() != "")
            {
                TbSQL = TbSQL + " and RoomID = " + AppGlobal.StrToLong(hiRefundRoomID) + " ";
            }

            TbHSPRPrecRefundAudit Info = new TbHSPRPrecRefundAudit();
            Info.SQLEx = TbSQL;

            DataTable Dt = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_PrecRefundAudit_Filter(ref Info);
            // An empty result is again answered with a grid built from the matching
            // M_view_HSPR_PrecRefundAudit_Filter model.
            if (Dt.Rows.Count > 0)
            {
                return JSONHelper.DataTableToEasyUiJson(Dt);
            }
            else
            {
                ELBELIA.Model.M_view_HSPR_PrecRefundAudit_Filter Mm = new ELBELIA.Model.M_view_HSPR_PrecRefundAudit_Filter();
                DataSet Ds = new DataSet();
                BaseFun.GetEasyUiDs<ELBELIA.Model.M_view_HSPR_PrecRefundAudit_Filter>(Mm, ref Ds);
                return JSONHelper.ToEasyUiGrid(Ds);
            }

        }
        //退款
        private string RefundReceipts(DataTable Data)
        {
            // Carries out the refund itself: the request columns and login values are copied onto
            // a NewworkRefundReceipts object, dowork runs it, and the outcome becomes "true|url"
            // or "false|message".
            DataRow dr = Data.Rows[0];
            //退款
            NewworkRefundReceipts work = new NewworkRefundReceipts();
            string hiSelReturn = "";
            if (Data.Columns.Contains("SelReturn"))
            {
                hiSelReturn = dr["SelReturn"].ToString();
            }
            string hiChargeMode = "";
            if (Data.Columns.Contains("hiChargeMode"))
            {
                hiChargeMode = dr["hiChargeMode"].ToString();
            }
            string BillType = "";
            if (Data.Columns.Contains("BillType"))
            {
                BillType = dr["BillType"].ToString();
            }
            string BillsSign = "";
            if (Data.Columns.Contains("BillsSign"))
            {
                BillsSign = dr["BillsSign"].ToString();
            }
            string DrawMoneyMan = "";
            if (Data.Columns.Contains("DrawMoneyMan"))
            {
                DrawMoneyMan = dr["DrawMoneyMan"].ToString();
            }
            string DrawIdentityCard = "";
            if (Data.Columns.Contains("DrawIdentityCard"))
            {
                DrawIdentityCard = dr["DrawIdentityCard"].ToString();
            }
            string HandleMan = "";
            if (Data.Columns.Contains("HandleMan"))
            {
                HandleMan = dr["HandleMan"].ToString();
            }
            string AcceptMan = "";
            if (Data.Columns.Contains("AcceptMan"))
            {
                AcceptMan = dr["AcceptMan"].ToString();
            }
            string hiBusinessType = "";
            if (Data.Columns.Contains("hiBusinessType"))
            {
                hiBusinessType = dr["hiBusinessType"].ToString();
            }
            string Memo = "";
            if (Data.Columns.Contains("Memo"))
            {
                Memo = dr["Memo"].ToString();
            }

            // SelReturn carries the selected refund IDs and goes to the worker unparsed as
            // strRefundIDS.
            string strRefundIDS = hiSelReturn;
            // Every property is set before dowork, which reads them; the connection string, CommID
            // and user code come from the login, not from the request.
            work.SQLConnStr = Bp.ContionString_Burst_Charge_Main;
            work.iCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            work.strRefundIDS = strRefundIDS;
            work.strRefundMode = hiChargeMode.ToString();
            work.iBillTypeID = AppGlobal.StrToLong(BillType.ToString());
            work.strUserCode = Bp.LoginUserCode;
            work.strBillsSign = BillsSign;
            work.strDrawMoneyMan = DrawMoneyMan;
            work.strDrawIdentityCard = DrawIdentityCard;
            work.strHandleMan = HandleMan;
            work.strAcceptMan = AcceptMan;
            work.strMemo = Memo;
            work.iBusinessType = AppGlobal.StrToInt(hiBusinessType);


            work.dowork();
            // Success needs both the finished state and IsPrint; a run that finishes with IsPrint
            // false still takes the else branch and returns "false|" with HitResult.
            if (work.State == BgWorkState.完成 && work.IsPrint)
            {
                string strUrl = "";
                // The receipt page depends on the business type: 1 opens the refund receipt and 2
                // the prepaid receipt with ReceiptType=3 and the login CommID; any other type
                // returns "true|" with an empty URL.
                if (work.iBusinessType == 1)
                {
                    strUrl = "RefundFeesReceiptBrowse.aspx？ReceID=" + work.iiReceID.ToString();
                }
                if (work.iBusinessType == 2)
                {
                    strUrl = "PreCostsReceiptBrowse.aspx？ReceiptType=3＆ReceID=" + work.iiReceID.ToString() + "＆CommID=" + Bp.LoginCommID;
                }
                return "true|" + strUrl;
            }
            else
            {
                return "false|" + work.HitResult;
            }


        }

        //退款处理人--同收款
        private string RefundFeesLoadData(DataTable Data)
        {
            // Lists the refund records linked to a receipt line or an offset. This handler reads
            // its paging from Pages and PageSize, not the page and rows columns the others use.
            DataRow dr = Data.Rows[0];
            long iRecdID = 0;
            long iOffsetIID = 0;
            if (Data.Columns.Contains("RecdID"))
            {
                iRecdID = AppGlobal.StrToLong(dr["RecdID"].ToString());
            }
            if (Data.Columns.Contains("OffsetIID"))
            {
                iOffsetIID = AppGlobal.StrToLong(dr["OffsetIID"].ToString());
            }
            string sqltj = " And CommID = " + Bp.LoginCommID + " and IsDelete = 0  ";

            string TableName = "view_HSPR_RefundFees_Audit_Filter";

            // A RecdID or OffsetIID of zero, including a missing column, leaves that clause out,
            // so with neither filter every non-deleted record of the CommID is listed.
            if (iRecdID != 0)
            {
                sqltj = sqltj + " And RecdID = " + iRecdID.ToString() + " ";

            }
            if (iOffsetIID != 0)
            {
                sqltj = sqltj + " And OffsetIID = " + iOffsetIID.ToString() + " ";
            }
            int pageCount;
            int recordCount;
            DataSet ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, sqltj.ToString(), AppGlobal.StrToInt(dr["Pages"].ToString()), AppGlobal.StrToInt(dr["PageSize"].ToString()), "RefundID", 0, TableName, "RefundID");
            return JSONHelper.ToEasyUiGrid(ds);
        }



        //获取退款申请单
        private string GetRefundFeesApply(DataTable Data)
        {
            // Searches refund applications for the login CommID. Each optional filter is used only
            // when its column exists and holds non-blank text.
            DataRow dr = Data.Rows[0];
            int iCommID = AppGlobal.StrToInt(Bp.LoginCommID);
            string tbSql = " and CommID=" + iCommID.ToString();
            if (Data.Columns.Contains("CustID") && !string.IsNullOrWhiteSpace(dr["CustID"].ToString()))
            {
                tbSql += " and CustID=" + AppGlobal.StrToLong(dr["CustID"].ToString());
            }
            if (Data.Columns.Contains("RecNum") && !string.IsNullOrWhiteSpace(dr["RecNum"].ToString()))
            {
                // Text filters are quoted, with single quotes doubled inside the value; the
                // customer filter is converted to a number instead.
                tbSql += " and RecNum='" + dr["RecNum"].ToString().Replace("'", "''") + "'";
            }
            if (Data.Columns.Contains("UserName") && !string.IsNullOrWhiteSpace(dr["UserName"].ToString()))
            {
                tbSql += " and UserName='" + dr["UserName"].ToString().Replace("'", "''") + "'";
            }
            if (Data.Columns.Contains("AuditingState") && !string.IsNullOrWhiteSpace(dr["AuditingState"].ToString()))
            {
                tbSql += " and AuditingState='" + dr["AuditingState"].ToString().Replace("'", "''") + "'";
            }
            string strEditBeginDate = "";
            if (Data.Columns.Contains("EditBeginDate") && !string.IsNullOrWhiteSpace(dr["EditBeginDate"].ToString()))
            {
                strEditBeginDate = dr["EditBeginDate"].ToString();
            }
            string strEditEndDate = "";
            if (Data.Columns.Contains("EditEndDate") && !string.IsNullOrWhiteSpace(dr["EditEndDate"].ToString()))
            {
                strEditEndDate = dr["EditEndDate"].ToString();
            }
            // The date range is applied only when both ends are given; a single date on its own is
            // ignored.
            if (strEditBeginDate != "" && strEditEndDate != "")
            {
                tbSql += " and WorkStartDate between '" + strEditBeginDate.Replace("'", "''") + "'  and  '" + strEditEndDate.Replace("'", "''") + "'";
            }

            int pageCount;
            int recordCount;
            string TableName = "View_HSPR_RefundFeesApply_Filter";
            // Results are paged by the request's page and rows, sorted by WorkStartDate, with ID
            // as the key.
            DataSet ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, tbSql.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "WorkStartDate", 1, TableName, "ID");
            return JSONHelper.ToEasyUiGrid(ds);
        }
        //添加退款申请单详细
        private string AddRefundFeesApplyDetail(DataTable Data)
        {
            // Reads the grid rows sent in hiDGrid as JSON and inserts one application detail row
            // per grid row under the application ID. Any exception, including bad JSON or a
            // missing field in a row, is caught and turned into "false|失败".
            DataRow dr = Data.Rows[0];
            string strJson = "false|失败";
            int pageCount = 0;
            int recordCount = 0;
            try
            {
                string dData = "";
                if (Data.Columns.Contains("hiDGrid") && !string.IsNullOrWhiteSpace(dr["hiDGrid"].ToString()))
                {
                    dData = dr["hiDGrid"].ToString();
                }
                string id = "";
                if (Data.Columns.Contains("ID") && !string.IsNullOrWhiteSpace(dr["ID"].ToString()))
                {
                    id = dr["ID"].ToString();
                }
                DataTable dt = Newtonsoft.Json.JsonConvert.DeserializeObject<DataTable>(dData);

                // One model object is reused for every row; each field this loop sets is
                // reassigned per row, and ID gets a new GUID each time, so the rows written have
                // distinct keys.
                ELBELIA.Model.HSPR.Tb_HSPR_RefundFeesApplyDetail model = new ELBELIA.Model.HSPR.Tb_HSPR_RefundFeesApplyDetail();
                ELBELIA.BLL.HSPR.Bll_Tb_HSPR_RefundFeesApply bll = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_RefundFeesApply();

                foreach (DataRow item in dt.Rows)
                {
                    //添加明细
                    model.ID = System.Guid.NewGuid().ToString();
                    model.RFAID = id;
                    model.RoomSign = item["RoomSign"].ToString();
                    model.CostName = item["CostName"].ToString();
                    model.FeeDueYearMonth = item["FeeDueYearMonth"].ToString();
                    model.FeesStateDate = item["FeesStateDate"].ToString();
                    model.FeesEndDate = item["FeesEndDate"].ToString();
                    model.ChargeDate = item["ChargeDate"].ToString();
                    model.UserName = item["UserName"].ToString();
                    model.BillsSign = item["BillsSign"].ToString();
                    model.ChargeAmount = AppGlobal.StrToDec(item["ChargeAmount"].ToString());
                    model.LateFeeAmount = AppGlobal.StrToDec(item["LateFeeAmount"].ToString());

                    //CanRefundAllAmount 可退全额
                    int iType = AppGlobal.StrToInt(item["BusinessType"].ToString());
                    // For business type 2 the whole charged amount is treated as refundable; every
                    // other type takes CanRefundAllAmount from the row.
                    if (iType == 2)
                    {
                        model.CanRefundAllAmount = AppGlobal.StrToDec(item["ChargeAmount"].ToString());
                    }
                    else
                    {
                        model.CanRefundAllAmount = AppGlobal.StrToDec(item["CanRefundAllAmount"].ToString());
                    }

                    //isCanRefundAmount 可退金额//本次申请后，可退返回
                    //CanRefundLateFeeAmount 可退违约金额
                    model.isCanRefundAmount = AppGlobal.StrToDec(item["isCanRefundAmount"].ToString());
                    model.CanRefundLateFeeAmount = AppGlobal.StrToDec(item["CanRefundLateFeeAmount"].ToString());

                    // A new detail has RefundID 0 until AddRefundFeesApply creates its refund
                    // record and writes the ID back.
                    model.RefundID = 0;
                    model.CreateDate = AppGlobal.StrToDate(System.DateTime.Now.ToString("G"));

                    //退款第1步 计算申请人填的值
                    model.BusinessType = iType;
                    model.RecdID = AppGlobal.StrToLong(item["RecdID"].ToString());
                    long iPrecID = 0;
                    // Types other than 4 look up the linked prepaid record: page 1 with page size
                    // 1 of uncharged prepaid fees, narrowed by FeesID when present, takes the
                    // first PrecID found, or keeps 0 when none is found. Type 4 rows already carry
                    // their PrecID.
                    if (iType != 4)
                    {
                        //查找费用对应的预存
                        string strPrecSQL = " and isnull(IsCharge,0) = 0 and isnull(IsPrec,0) = 1 ";
                        if (item["FeesID"].ToString() != "")
                        {
                            strPrecSQL = strPrecSQL + " and FeesID = " + AppGlobal.StrToLong(item["FeesID"].ToString());
                        }
                        DataTable dtPrec = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_PreCostsFees_CutPage(out pageCount, out recordCount, strPrecSQL, 1, 1);
                        if (dtPrec.Rows.Count > 0)
                        {
                            iPrecID = AppGlobal.StrToLong(dtPrec.Rows[0]["PrecID"].ToString());
                        }
                    }
                    else
                    {
                        iPrecID = AppGlobal.StrToLong(item["PrecID"].ToString());
                    }
                    model.PrecID = iPrecID;
                    model.CostType = item["CostType"].ToString();
                    model.CostID = AppGlobal.StrToLong(item["CostID"].ToString());
                    model.ReceID = AppGlobal.StrToLong(item["ReceID"].ToString());
                    model.CustID = AppGlobal.StrToLong(item["CustID"].ToString());
                    model.RoomID = AppGlobal.StrToLong(item["RoomID"].ToString());
                    long iFeesID = 0;
                    // Type 4 detail rows always store FeesID 0; the other types store the row's
                    // FeesID.
                    if (iType != 4)
                    {
                        iFeesID = AppGlobal.StrToLong(item["FeesID"].ToString());
                    }
                    model.FeesID = iFeesID;
                    bll.AddDetail(model, Bp.ContionString_Burst_Charge_Main);
                }

                //返回退款申请单明细
                string strJson1 = GetRefundFeesApplyDetail(Data);

                strJson = "true|" + strJson1;
            }
            catch
            {
                strJson = "false|失败";
            }
            return strJson;
        }
        //获取退库申请单明细
        private string GetRefundFeesApplyDetail(DataTable Data)
        {
            // A missing or blank ID gives the filter RFAID='', and the list is fixed to the first
            // 100 rows by CreateDate.
            DataRow dr = Data.Rows[0];
            string id = "";
            if (Data.Columns.Contains("ID") && !string.IsNullOrWhiteSpace(dr["ID"].ToString()))
            {
                id = dr["ID"].ToString();
            }
            string tbSql = " and RFAID='" + id.Replace("'", "''") + "'";
            int pageCount;
            int recordCount;
            string TableName = "Tb_HSPR_RefundFeesApplyDetail";
            DataSet ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, tbSql.ToString(), 1, 100, "CreateDate", 1, TableName, "ID");
            return JSONHelper.ToEasyUiGrid(ds);
        }

        //获取退库详细
        //获取退库申请单明细
        private string GetRefundFeesApplyDetailNEW(DataTable Data)
        {
            // The request's CommID, when non-blank, replaces the login CommID; both filters are
            // converted to numbers before being joined in.
            DataRow dr = Data.Rows[0];
            string sCommID = Bp.LoginCommID;
            if (Data.Columns.Contains("CommID") && !string.IsNullOrWhiteSpace(dr["CommID"].ToString()))
            {
                sCommID = dr["CommID"].ToString();
            }
            string sRefundID = "";
            if (Data.Columns.Contains("RefundID") && !string.IsNullOrWhiteSpace(dr["RefundID"].ToString()))
            {
                sRefundID = dr["RefundID"].ToString();
            }

            string tbSql = "";

            if (sCommID != "")
            {
                tbSql += " and CommID=" + AppGlobal.StrToLong(sCommID);
            }
            if (sRefundID != "")
            {
                tbSql += " and RefundID=" + AppGlobal.StrToLong(sRefundID);
            }

            int pageCount;
            int recordCount;
            string TableName = "View_HSPR_RefundFeesApplyDetail_Filter";
            // Reads the detail view rather than the raw detail table, again limited to the first
            // 100 rows.
            DataSet ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, tbSql.ToString(), 1, 100, "CreateDate", 1, TableName, "ID");
            return JSONHelper.ToEasyUiGrid(ds);
        }

        //添加退库申请单
        private string AddRefundFeesApply(DataTable Data)
        {

            // Turns an application's submitted detail rows into refund records in two passes. The
            // first pass checks every row and returns "false|reason" at the first failure, before
            // any insert; the second inserts a record per row and writes its ID and remaining
            // amount back to the detail row.
            DataRow dr = Data.Rows[0];
            string strJson = "false|失败";
            string strSQLEx = "";
            try
            {
                //退款管理(申请)
                DataTable dt = Newtonsoft.Json.JsonConvert.DeserializeObject<DataTable>(dr["AllData"].ToString());
                string id = "";
                if (Data.Columns.Contains("ID") && !string.IsNullOrWhiteSpace(dr["ID"].ToString()))
                {
                    id = dr["ID"].ToString();
                }
                //退款第1步  判断所填的金额是否大于明细表中的金额
                foreach (DataRow item in dt.Rows)
                {
                    // In this pass iRecdID holds the ReceID column, iOffsetIID the PrecID column
                    // and iPrecRecdID the RecdID column; the totals below use iPrecRecdID.
                    long iRecdID = AppGlobal.StrToLong(item["ReceID"].ToString());
                    long iOffsetIID = AppGlobal.StrToLong(item["PrecID"].ToString());
                    long iPrecRecdID = AppGlobal.StrToLong(item["RecdID"].ToString());
                    int iBusinessType = AppGlobal.StrToInt(item["BusinessType"].ToString());

                    string dCanRefundAllAmount = item["CanRefundAllAmount"].ToString();
                    string dChargeAmount = item["ChargeAmount"].ToString();
                    string dIsCanRefundAmount = item["isCanRefundAmount"].ToString();
                    string dLateFeeAmount = item["LateFeeAmount"].ToString();
                    string iCostType = item["CostType"].ToString();
                    string dCanRefundLateFeeAmount = item["CanRefundLateFeeAmount"].ToString();
                    string iCostID = item["CostID"].ToString();
                    string iCustID = item["CustID"].ToString();
                    string iRoomID = item["RoomID"].ToString();
                    string iFeesID = item["FeesID"].ToString();
                    string GetFeesID = item["ID"].ToString();

                    switch (iBusinessType)
                    {
                        // Type 1 is refused when the receipt already has a record with IsRefer =
                        // 1. Otherwise the amounts of earlier non-deleted refunds on the same
                        // RecdID plus this request may not exceed the charge. Example:
                        // ChargeAmount 100, earlier refunds 60, request 50 gives 110 and is
                        // refused; a request of 40 gives exactly 100 and passes, since only a
                        // greater total fails.
                        case 1:  //退费管理
                            {
                                //退款第1步  判断所填的金额是否大于最大
                                strSQLEx = " and ReceID = " + iRecdID.ToString() + " and IsRefer = 1";
                                TbHSPRFeesReceipts HSPRFeesReceiptsInfo = new TbHSPRFeesReceipts();
                                HSPRFeesReceiptsInfo.SQLEx = strSQLEx;

                                DataTable dtsdr = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesReceipts_Base_Filter(ref HSPRFeesReceiptsInfo);

                                if (dtsdr.Rows.Count > 0)
                                {
                                    return "false|已提交作废申请，不能退款！";
                                }

                                //累计申请退款金额不能大于对应发票的金额
                                //累计申请退款金额
                                decimal dCountAmountByRef = 0;
                                decimal dCountAmountByRef1 = 0;
                                decimal dCountAmountByRef2 = 0;

                                decimal dCountAmountByRefALL2 = 0;

                                TbHSPRRefundFees HSPRRefundFeesInfo = new TbHSPRRefundFees();
                                HSPRRefundFeesInfo.SQLEx = " And isnull(RecdID,0) =" + iPrecRecdID.ToString() + " and IsDelete = 0  ";
                                DataTable dtReceipts = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_RefundFees_Base_Filter(ref HSPRRefundFeesInfo);
                                // The late fee is totalled in the same loop and checked the same
                                // way against LateFeeAmount.
                                foreach (DataRow ditem in dtReceipts.Rows)
                                {
                                    dCountAmountByRef = dCountAmountByRef + AppGlobal.StrToDec(ditem["CanRefundAmount"].ToString());
                                    dCountAmountByRef2 = dCountAmountByRef2 + AppGlobal.StrToDec(ditem["CanRefundLateFeeAmount"].ToString());
                                }
                                dtReceipts.Dispose();

                                dCountAmountByRef1 = dCountAmountByRef + AppGlobal.StrToDec(dCanRefundAllAmount);
                                dCountAmountByRefALL2 = dCountAmountByRef2 + AppGlobal.StrToDec(dCanRefundLateFeeAmount);

                                if (dCountAmountByRef1 > AppGlobal.StrToDec(dChargeAmount))
                                {
                                    return "false|输入金额大于收款金额！";
                                }
                                if (dCountAmountByRefALL2 > AppGlobal.StrToDec(dLateFeeAmount))
                                {
                                    return "false|输入合同违约金金额大于收款合同违约金金额！";
                                }
                                // Cost type "3" may not refund any late fee; any non-zero late-fee
                                // request is refused.
                                if (iCostType == "3")
                                {
                                    if (AppGlobal.StrToDec(dCanRefundLateFeeAmount) != Decimal.Zero)
                                    {
                                        return "false|暂收类费用不能退合同违约金！";
                                    }
                                }

                                break;
                            }
                        // Prepaid refund rows (type 2) pass this pass without checks.
                        case 2:  //预存退款审核
                            {

                                break;
                            }
                        // For type 3 the RecdID column holds the offset IID. A matching offset row
                        // with IsDelete = 1 means the offset was undone, so the refund is refused;
                        // otherwise earlier non-deleted CanRefundPrecAmount totals plus this
                        // request are checked against ChargeAmount.
                        case 3:  //退冲抵金
                            {


                                long iOffsetIIDByF = iPrecRecdID;
                                strSQLEx = " and IID = " + iOffsetIIDByF.ToString() + " and IsDelete = 1";


                                TbHSPROffsetPreDetail HSPROffsetPreDetailInfo = new TbHSPROffsetPreDetail();
                                HSPROffsetPreDetailInfo.SQLEx = strSQLEx;

                                DataTable dtrS = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_OffsetPreDetail_Base_Filter(ref HSPROffsetPreDetailInfo);

                                if (dtrS.Rows.Count > 0)
                                {
                                    return "false|已撤销冲抵，不能退款！";
                                }
                                //累计申请退款金额不能大于对应发票的金额
                                //累计申请退款金额
                                decimal dCountAmountByRef = 0;
                                decimal dCountAmountByRef1 = 0;

                                TbHSPRRefundFees HSPRRefundFeesInfo = new TbHSPRRefundFees();
                                HSPRRefundFeesInfo.SQLEx = " And isnull(OffsetIID,0) = " + iOffsetIIDByF.ToString() + " and IsDelete = 0  ";
                                DataTable dtReceipts = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_RefundFees_Base_Filter(ref HSPRRefundFeesInfo);

                                foreach (DataRow ditem in dtReceipts.Rows)
                                {
                                    dCountAmountByRef = dCountAmountByRef + AppGlobal.StrToDec(ditem["CanRefundPrecAmount"].ToString());
                                }
                                dtReceipts.Dispose();

                                dCountAmountByRef1 = dCountAmountByRef + AppGlobal.StrToDec(dCanRefundAllAmount);

                                if (dCountAmountByRef1 > AppGlobal.StrToDec(dChargeAmount))
                                {
                                    return "false|输入金额大于冲抵金额！";
                                }
                                break;
                            }
                        // Type 4 only checks the request against the row's own refundable amount;
                        // asking 30 against an isCanRefundAmount of 25 is refused and the message
                        // shows 25.
                        case 4://退预存
                            {
                                decimal dCanRefundAmount = AppGlobal.StrToDec(dIsCanRefundAmount);
                                decimal dHtCurSubAmount = AppGlobal.StrToDec(dCanRefundAllAmount);
                                if (dHtCurSubAmount > dCanRefundAmount)
                                {
                                    return "false|超过最大限额(" + dIsCanRefundAmount.ToString() + ")！";
                                }
                                break;
                            }

                        default: break;
                    }

                }

                //插入数据
                foreach (DataRow item in dt.Rows)
                {
                    long iRefundID = 0;
                    long iOffsetIID = 0;
                    long iReceID = AppGlobal.StrToLong(item["ReceID"].ToString());
                    long iPrecID = AppGlobal.StrToLong(item["PrecID"].ToString());
                    long iRecdID = AppGlobal.StrToLong(item["RecdID"].ToString());

                    int iBusinessType = AppGlobal.StrToInt(item["BusinessType"].ToString());
                    // Type 2 moves a non-zero RecdID into iPrecID and clears it; type 3 moves it
                    // into iOffsetIID, so a type 3 refund record stores the offset link and RecdID
                    // 0, while type 1 keeps RecdID and OffsetIID 0.
                    if (iBusinessType == 2)
                    {
                        //预存退款审核
                        if (iRecdID != 0)
                        {
                            iPrecID = iRecdID;
                            iRecdID = 0;
                        }
                    }
                    if (iBusinessType == 3)
                    {
                        //退冲抵
                        if (iRecdID != 0)
                        {
                            iOffsetIID = iRecdID;
                            iRecdID = 0;
                        }
                    }

                    string dCanRefundAllAmount = item["CanRefundAllAmount"].ToString();
                    string dChargeAmount = item["ChargeAmount"].ToString();
                    string dIsCanRefundAmount = item["isCanRefundAmount"].ToString();
                    string dLateFeeAmount = item["LateFeeAmount"].ToString();
                    string iCostType = item["CostType"].ToString();
                    string dCanRefundLateFeeAmount = item["CanRefundLateFeeAmount"].ToString();
                    string iCostID = item["CostID"].ToString();
                    string iCustID = item["CustID"].ToString();
                    string iRoomID = item["RoomID"].ToString();
                    string iFeesID = item["FeesID"].ToString();
                    string GetFeesID = item["ID"].ToString();

                    switch (iBusinessType)
                    {
                        // Type 1 records start unaudited, not refunded and not deleted, stamped
                        // with the current time and login user; amounts go through a decimal
                        // conversion and are stored as text.
                        case 1:  //退费管理--查费用
                            {
                                TbHSPRRefundFees Info = new TbHSPRRefundFees();
                                Info.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                                Info.RecdID = iRecdID;
                                Info.CostID = AppGlobal.StrToLong(iCostID);
                                Info.CustID = AppGlobal.StrToLong(iCustID);
                                Info.RoomID = AppGlobal.StrToLong(iRoomID);
                                Info.FeesID = AppGlobal.StrToLong(iFeesID);
                                Info.OffsetIID = iOffsetIID;
                                Info.IsRefund = 0;
                                Info.IsDelete = 0;
                                Info.IsAudit = 0;
                                Info.SubDatatime = DateTime.Now.ToString();
                                Info.SubUserCode = Bp.LoginUserCode;
                                Info.RefundMemo = "";
                                Info.CanRefundAmount = AppGlobal.StrToDec(dCanRefundAllAmount).ToString();
                                Info.CanRefundLateFeeAmount = AppGlobal.StrToDec(dCanRefundLateFeeAmount).ToString();
                                iRefundID = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_RefundFees_Base_Insert(ref Info);


                                break;
                            }
                        // Type 2 takes PrecID straight from the row's PrecID column and also
                        // stores FeesID.
                        case 2:  //预存退款
                            {
                                TbHSPRPrecRefundAudit Info = new TbHSPRPrecRefundAudit();
                                Info.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                                Info.CustID = AppGlobal.StrToLong(iCustID);
                                Info.RoomID = AppGlobal.StrToLong(iRoomID);
                                Info.PrecID = AppGlobal.StrToLong(item["PrecID"].ToString());
                                Info.SubAmount = AppGlobal.StrToDec(dCanRefundAllAmount);
                                Info.SubDate = DateTime.Now.ToString();
                                Info.SubUserCode = Bp.LoginUserCode;
                                Info.SubMemo = "";
                                Info.FeesID = AppGlobal.StrToLong(iFeesID);

                                iRefundID = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_PrecRefundAudit_Insert(ref Info);


                                break;
                            }
                        // Type 3 stores the amount as CanRefundPrecAmount with a fixed late-fee
                        // value of "0", matching the earlier check that totals CanRefundPrecAmount
                        // for offsets.
                        case 3:  //退冲抵金
                            {
                                TbHSPRRefundFees Info = new TbHSPRRefundFees();
                                Info.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                                Info.RecdID = iRecdID;
                                Info.CostID = AppGlobal.StrToLong(iCostID);
                                Info.CustID = AppGlobal.StrToLong(iCustID);
                                Info.RoomID = AppGlobal.StrToLong(iRoomID);
                                Info.FeesID = AppGlobal.StrToLong(iFeesID);
                                Info.OffsetIID = iOffsetIID;
                                Info.IsRefund = 0;
                                Info.IsDelete = 0;
                                Info.IsAudit = 0;
                                Info.SubDatatime = DateTime.Now.ToString();
                                Info.SubUserCode = Bp.LoginUserCode;
                                Info.RefundMemo = "";
                                Info.CanRefundPrecAmount = AppGlobal.StrToDec(dCanRefundAllAmount).ToString();
                                Info.CanRefundLateFeeAmount = "0";
                                iRefundID = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_RefundFees_Base_Insert(ref Info);
                                break;
                            }
                        // Type 4 uses iPrecID, which for this type is the PrecID column unchanged,
                        // and stores no FeesID.
                        case 4://退预存
                            {
                                TbHSPRPrecRefundAudit Info = new TbHSPRPrecRefundAudit();
                                Info.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                                Info.CustID = AppGlobal.StrToLong(iCustID);
                                Info.RoomID = AppGlobal.StrToLong(iRoomID);
                                Info.PrecID = iPrecID;
                                Info.SubAmount = AppGlobal.StrToDec(dCanRefundAllAmount);
                                Info.SubDate = DateTime.Now.ToString();
                                Info.SubUserCode = Bp.LoginUserCode;
                                Info.SubMemo = "";
                                iRefundID = new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_PrecRefundAudit_Insert(ref Info);
                                break;
                            }
                        // Any other business type inserts nothing; iRefundID stays 0, and the
                        // detail row is still updated below with RefundID 0.
                        default: break;
                    }

                    //更新明细
                    ELBELIA.BLL.HSPR.Bll_Tb_HSPR_RefundFeesApply bll1 = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_RefundFeesApply();

                    ELBELIA.Model.HSPR.Tb_HSPR_RefundFeesApplyDetail model1 = new ELBELIA.Model.HSPR.Tb_HSPR_RefundFeesApplyDetail();

                    // The detail row to update is found by the ID column of the submitted row,
                    // which is the detail's GUID key.
                    model1.ID = GetFeesID;
                    model1.RefundID = iRefundID;
                    model1.CanRefundAllAmount = AppGlobal.StrToDec(dCanRefundAllAmount);
                    model1.CanRefundLateFeeAmount = AppGlobal.StrToDec(dCanRefundLateFeeAmount);
                    // Type 2 leaves nothing refundable on the detail. Other types subtract both
                    // requested amounts: isCanRefundAmount 100, amount 60 and late fee 5 leave 35.
                    if (iBusinessType == 2)
                    {
                        //预存退款
                        model1.isCanRefundAmount = 0;
                    }
                    else
                    {
                        model1.isCanRefundAmount = AppGlobal.StrToDec(dIsCanRefundAmount) - AppGlobal.StrToDec(dCanRefundAllAmount) - AppGlobal.StrToDec(dCanRefundLateFeeAmount);
                    }
                    //update isCanRefundAmount
                    bll1.UpdateDetail(model1, Bp.ContionString_Burst_Charge_Main);
                }
                //返回退款申请单明细 
                strSQLEx = " and RFAID='" + id.Replace("'", "''") + "'";
                int pageCount;
                int recordCount;
                string TableName = "Tb_HSPR_RefundFeesApplyDetail";
                DataSet ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, strSQLEx.ToString(), 1, 100, "CreateDate", 1, TableName, "ID");
                strJson = JSONHelper.ToEasyUiGrid(ds);

                strJson = "true|" + strJson;

            }
            catch
            {
                strJson = "false|修改失败";
            }
            return strJson;

        }

        //撤销审核
        private string CancelRefundFeesApply(DataTable Data)
        {

            // Undoes the refund records of the rows in AllData and resets their detail rows, then
            // returns the application's refreshed detail list.
            DataRow dr = Data.Rows[0];
            string strJson = "false|撤销失败";
            string strSQLEx = "";
            try
            {
                ELBELIA.BLL.HSPR.Bll_Tb_HSPR_RefundFeesApply bll = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_RefundFeesApply();
                string id = "";
                if (Data.Columns.Contains("ID") && !string.IsNullOrWhiteSpace(dr["ID"].ToString()))
                {
                    id = dr["ID"].ToString();
                }

                DataTable AllData = JSONHelper.JsonToDataTable(dr["AllData"].ToString());

                foreach (DataRow item in AllData.Rows)
                {
                    long iRefundID = AppGlobal.StrToLong(item["RefundID"].ToString());
                    int iBusinessType = AppGlobal.StrToInt(item["BusinessType"].ToString());
                    // Types 1 and 3 were stored as refund-fee records and types 2 and 4 as prepaid
                    // refund audit records, so the delete must match the type; a type outside 1 to
                    // 4 deletes nothing.
                    if (iBusinessType == 1 || iBusinessType == 3)
                    {
                        //退费管理-删除退款数据
                        new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_RefundFees_Base_Delete(iRefundID);

                    }
                    if (iBusinessType == 2 || iBusinessType == 4)
                    {
                        //预存退款审核-删除退款数据
                        new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_PrecRefundAudit_Delete(iRefundID);
                    }

                    //撤销退款申请单明细
                    bll.CancelRefundFeesApply(iRefundID.ToString(), Bp.ContionString_Burst_Charge_Main);
                }

                //返回退款申请单明细 
                strSQLEx = " and RFAID='" + id.Replace("'", "''") + "'";
                string TableName = "Tb_HSPR_RefundFeesApplyDetail";
                int pageCount;
                int recordCount;
                // This read uses Bp.LoginSQLConnStr, while the deletes above use
                // ContionString_Burst_Charge_Main.
                DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, strSQLEx.ToString(), 1, 100, "CreateDate", 1, TableName, "ID");
                strJson = JSONHelper.ToEasyUiGrid(ds);

                strJson = "true|" + strJson;




            }
            catch
            {
                strJson = "false|撤销失败";
            }
            return strJson;
        }

        //删除退库详细
        private string DeleteRefundFeesApply(DataTable Data)
        {
            // Same per-row undo as CancelRefundFeesApply, then the details of the application ID
            // are deleted, and a fixed message is returned instead of a grid.
            DataRow dr = Data.Rows[0];
            string strJson = "false|删除失败";
            try
            {
                ELBELIA.Model.HSPR.Tb_HSPR_RefundFeesApplyDetail model = new ELBELIA.Model.HSPR.Tb_HSPR_RefundFeesApplyDetail();
                ELBELIA.BLL.HSPR.Bll_Tb_HSPR_RefundFeesApply bll = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_RefundFeesApply();

                string id = "";
                if (Data.Columns.Contains("ID") && !string.IsNullOrWhiteSpace(dr["ID"].ToString()))
                {
                    id = dr["ID"].ToString();
                }

                DataTable AllData = JSONHelper.JsonToDataTable(dr["AllData"].ToString());
                foreach (DataRow item in AllData.Rows)
                {
                    long iRefundID = AppGlobal.StrToLong(item["RefundID"].ToString());
                    int iBusinessType = AppGlobal.StrToInt(item["BusinessType"].ToString());
                    if (iBusinessType == 1 || iBusinessType == 3)
                    {
                        //退费管理-删除退款数据
                        new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_RefundFees_Base_Delete(iRefundID);
                    }
                    if (iBusinessType == 2 || iBusinessType == 4)
                    {
                        //预存退款审核-删除退款数据
                        new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_PrecRefundAudit_Delete(iRefundID);
                    }
                    bll.CancelRefundFeesApply(iRefundID.ToString(), Bp.ContionString_Burst_Charge_Main);
                }
                // Runs after the loop, so all linked refund records are removed before the detail
                // rows go; a missing ID is passed as an empty string.
                bll.DeleteDetail(id, Bp.ContionString_Burst_Charge_Main);
                strJson = "true|删除成功";
            }
            catch
            {
                strJson = "false|删除失败";
            }
            return strJson;
        }

        //删除退库申请单文件
        private string DeleteRefundFile(DataTable Data)
        {
            // The result is a bare "true" or "false" with no message; a missing AdjunctCode is
            // passed on as an empty string, and the first argument is always empty.
            string rtn = "true";
            try
            {
                ELBELIA.BLL.HSPR.Bll_Tb_HSPR_RefundFeesApply bll1 = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_RefundFeesApply();
                DataRow dr = Data.Rows[0];
                string adjunctCode = "";
                if (Data.Columns.Contains("AdjunctCode") && !string.IsNullOrWhiteSpace(dr["AdjunctCode"].ToString()))
                {
                    adjunctCode = dr["AdjunctCode"].ToString();
                }
                bll1.DeleteAdjunct("", adjunctCode, Bp.ContionString_Burst_Charge_Main);

            }
            catch (Exception)
            {
                rtn = "false";
            }
            return rtn;
        }

        //删除退库申请单详细
        private string DeleteRefundFeesApplyDetail(DataTable Data)
        {
            // Deletes an application's details only when no application header row matches
            // ApplyID; if the header exists, nothing is deleted and the reply stays "false|删除失败".
            DataRow dr = Data.Rows[0];
            string strJson = "false|删除失败";
            try
            {
                ELBELIA.Model.HSPR.Tb_HSPR_RefundFeesApplyDetail model = new ELBELIA.Model.HSPR.Tb_HSPR_RefundFeesApplyDetail();
                ELBELIA.BLL.HSPR.Bll_Tb_HSPR_RefundFeesApply bll = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_RefundFeesApply();

                string ApplyID = "";
                if (Data.Columns.Contains("ApplyID") && !string.IsNullOrWhiteSpace(dr["ApplyID"].ToString()))
                {
                    ApplyID = dr["ApplyID"].ToString();
                }
                string strWhere = "ID='" + ApplyID.Replace("'", "''") + "'";
                DataTable dt = bll.GetList(strWhere, Bp.ContionString_Burst_Charge_Main).Tables[0];
                if (dt.Rows.Count == 0)
                {
                    // With details present, each linked refund record is removed by business type,
                    // then the details are deleted together; with no details the reply is still
                    // success.
                    DataTable dt2 = bll.GetDetailList("RFAID='" + ApplyID.Replace("'", "''") + "'", Bp.ContionString_Burst_Charge_Main).Tables[0];
                    if (dt2.Rows.Count > 0)
                    {
                        foreach (DataRow item in dt2.Rows)
                        {
                            long iRefundID = AppGlobal.StrToLong(item["RefundID"].ToString());
                            int iBusinessType = AppGlobal.StrToInt(item["BusinessType"].ToString());
                            if (iBusinessType == 1 || iBusinessType == 3)
                            {
                                //退费管理-删除退款数据
                                new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_RefundFees_Base_Delete(iRefundID);

                            }
                            if (iBusinessType == 2 || iBusinessType == 4)
                            {
                                //预存退款审核-删除退款数据
                                new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_PrecRefundAudit_Delete(iRefundID);
                            }


                        }
                        bll.DeleteDetail(ApplyID, Bp.ContionString_Burst_Charge_Main);
                    }

                    strJson = "true|删除成功";
                }
            }
            catch
            {
                strJson = "false|删除失败";
            }
            return strJson;
        }





        //删除退库申请单
        private string DeleRefundFeesApply(DataTable Data)
        {
            // Deletes a whole application: each row of the detail view for the ID has its detail
            // reset and its refund-fee record deleted, then a stored procedure removes the
            // application.
            DataRow dr = Data.Rows[0];
            string rtn = "false";
            try
            {

                string strWhere = "";
                if (Data.Columns.Contains("ID") && !string.IsNullOrWhiteSpace(dr["ID"].ToString()))
                {
                    strWhere = dr["ID"].ToString();
                }
                ELBELIA.BLL.HSPR.Bll_Tb_HSPR_RefundFeesApply bll = new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_RefundFeesApply();
                //依次删除(流水)业主退款管理
                DataTable dt1 = new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).Query("select * from View_HSPR_RefundFeesApply_Detail_Filter where Id='" + strWhere.Replace("'", "''") + "'").Tables[0];
                DataRow dr1;
                string IID;
                if (dt1.Rows.Count > 0)
                {
                    // Every row goes through HSPR_RefundFees_Base_Delete; no business type is read
                    // from the view here.
                    foreach (DataRow item1 in dt1.Rows)
                    {
                        dr1 = item1;
                        IID = dr1["RefundID"].ToString();
                        bll.CancelRefundFeesApply(IID.ToString(), Bp.ContionString_Burst_Charge_Main);

                        long iRefundID = AppGlobal.StrToLong(IID);
                        new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_RefundFees_Base_Delete(iRefundID);
                    }
                }
                // The ID goes in as a typed NVarChar(50) parameter; the out result is not checked,
                // so any run that throws nothing returns "true".
                SqlParameter[] lstPar = new SqlParameter[]{ new SqlParameter("@ID",SqlDbType.NVarChar,50)
                        };
                lstPar[0].Value = strWhere;
                int result;
                new DbHelperSQLP(Bp.ContionString_Burst_Charge_Main).RunProcedure("Proc_Tb_HSPR_RefundFeesApply_Delete", lstPar.ToArray(), out result);
                rtn = "true";

            }
            catch
            {
                rtn = "false";
            }
            return rtn;
        }
    }
}
