/*
 * Handles collection (托收) billing requests by reading parameters from the first row of Data and
 * passing them to a handler chosen by OpType. Two handlers page through filter views with
 * BaseGetData.GetList and return EasyUI grid JSON. Their SQL filter always starts with a CommID
 * clause and adds one clause for each non-empty condition. The confirm, cancel and save handlers
 * loop over bill IDs and make one VelneRo stored-procedure call per bill. They return
 * pipe-separated "true|..." or "false|..." text, except SetPaymentMethod, which returns "True".
 */
using System;
using System.Linq;
using System.Data;
using System.Text;

using BusinessRule;
using Newtonsoft.Json;
using ELBELIA.DBUtility;
using System.Data.Common;
using DBComTables.House;

namespace Libraries
{
    /// <summary>
    /// 托收确认
    /// </summary>
    public class FeesConSign : PubInfo
    {

        /// <summary>
        /// 根据操作类型分发处理
        /// </summary>
        /// <param name="OpType"></param>
        /// <param name="Data"></param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            string strResult = "";
            EasyUiTree easyTree = new EasyUiTree();
            DataSet ds = new DataSet();
            // Data must hold at least one row, and only that first row is read.
            DataRow dr = Data.Rows[0];
            StringBuilder sbTemp = new StringBuilder();
            string strCommID = "";
            if (Data.Columns.Contains("hiCommID"))
            {
                strCommID = dr["hiCommID"].ToString();
            }
            // CommID is checked after hiCommID, so when both columns exist CommID wins: hiCommID
            // "3" with CommID "8" gives "8".
            if (Data.Columns.Contains("CommID"))
            {
                strCommID = dr["CommID"].ToString();
            }
            int iCommID = AppGlobal.StrToInt(strCommID);
            // If the parsed community ID is 0, Bp.LoginCommID is used instead.
            if (iCommID == 0)
            {
                iCommID = AppGlobal.StrToInt(Bp.LoginCommID.ToString());
            }

            TbHSPRPublicMeter entity = new TbHSPRPublicMeter();
            entity = BaseModel<TbHSPRPublicMeter>.ToModel(dr);
            entity.CommID = iCommID;

            // An OpType matched by no case falls through and returns the empty string.
            switch (OpType)
            {
                case "FeesConSignList"://加载小区下的所有客户房屋信息（模糊检索）
                    break;
                case "FeesConSignListCust"://根据客户Id，加载客户及客户下房屋信息（模糊检索）
                    strResult = FeesConSignListCust(Data);
                    break;
                case "FeesConSignSearch":
                    break;
                case "FeesConSignConfirm"://加载后点击查询，写入缓存并返回缓存信息
                    strResult = FeesConSignConfirm(Data);
                    break;
                case "FeesConSignDelete"://点击取消托收，将选择中的账单状态更改为作废
                    strResult = FeesConSignDelete(Data);
                    break;
                case "FeesConSignHis"://加载查询，显示所有托收历史记录
                    strResult = FeesConSignHis(Data);
                    break;
                case "SetPaymentMethod"://保存及发起托收
                    strResult = SetPaymentMethod(iCommID, Data);
                    break;
            }
            return strResult;
        }

        /// <summary>
        /// 保存及发起托收
        /// </summary>
        /// <param name="iCommID"></param>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SetPaymentMethod(int iCommID,DataTable Data)
        {
            // Every column is optional here; a missing column leaves its value as the empty
            // string.
            DataRow rowSel = Data.Rows[0];

            string strReceIDs = "";
            if (Data.Columns.Contains("ReceIDs"))
            {
                strReceIDs = rowSel["ReceIDs"].ToString();
            }

            string BankNameSel = "";
            if (Data.Columns.Contains("BankNameSel"))
            {
                BankNameSel = rowSel["BankNameSel"].ToString();
            }
            string BankAccountSel = "";
            if (Data.Columns.Contains("BankAccountSel"))
            {
                BankAccountSel = rowSel["BankAccountSel"].ToString();
            }
            string ReceMemo = "";
            if (Data.Columns.Contains("ReceMemo"))
            {
                ReceMemo = rowSel["ReceMemo"].ToString();
            }
            string ChargeMode = "";
            if (Data.Columns.Contains("ChargeMode"))
            {
                ChargeMode = rowSel["ChargeMode"].ToString();
            }

            long iBankSurrID;
            // An empty ReceIDs string skips all database work, yet the method still returns
            // "True".
            if (!string.IsNullOrEmpty(strReceIDs))
            {
                // Each comma-separated ID is confirmed first, and the BankSurrID that call returns
                // is passed to UpdateIntoBank, so the two calls cannot swap order. For "12,15" the
                // sequence is confirm 12, update, confirm 15, update. An empty piece, such as the
                // one in "12,", makes long.Parse throw; that exception is not caught here, and
                // calls already made for earlier IDs are not undone.
                foreach (string iReceID in strReceIDs.Split(','))
                {
                    //调用存储过程[proc_FeesConSign_Confirm]生成BankSurrID
                    iBankSurrID = new VelneRo(Bp.LoginSQLConnStr).HSPR_FeesConSign_Confirm(long.Parse(iReceID), Bp.LoginUserCode);
                    //调用存储过程[proc_UpdateIntoBank]更新银行和支付方式
                    new VelneRo(Bp.LoginSQLConnStr).UpdateIntoBank(iBankSurrID, BankNameSel, BankAccountSel, ReceMemo, ChargeMode);
                }
            }

            // The result has no message part, unlike the "true|..." text from the confirm and
            // cancel handlers.
            return "True";
        }

        /// <summary>
        /// 根据小区id，加载小区下的客户及房产信息（模糊检索）
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string FeesConSignListCust(DataTable Data)
        {
            DataRow rowSel = Data.Rows[0];
            int pageCount = 0, recordCount = 0;
            //客户ID
            string strCustID = "";
            if (Data.Columns.Contains("CustID"))
            {
                strCustID = rowSel["CustID"].ToString();
            }
            //房屋ID
            string strRoomID = "";
            if (Data.Columns.Contains("RoomID"))
            {
                strRoomID = rowSel["RoomID"].ToString();
            }
            //票据编号，支持模糊检索
            string strBillsSign = "";
            if (Data.Columns.Contains("BillsSign"))
            {
                strBillsSign = rowSel["BillsSign"].ToString();
            }
            //客户名称，支持模糊检索
            string strUserName = "";
            if (Data.Columns.Contains("UserName"))
            {
                strUserName = rowSel["UserName"].ToString();
            }
            // A value that parses to 0 adds no filter clause for that field.
            long lCustID = AppGlobal.StrToLong(strCustID.ToString());
            long lRoomID = AppGlobal.StrToLong(strRoomID.ToString());
            // Every clause begins with "and", so any mix of conditions can be appended. For
            // example, CustID 5 and BillsSign "A'1" give "  and CommID = <Bp.LoginCommID>  and
            // CustID = 5  and BillsSign like '%A''1%' ".
            string strSearch = "  and CommID = " + Bp.LoginCommID + " ";
            if (lCustID != 0)
            {
                //按客户筛选
                strSearch = strSearch + " and CustID = " + lCustID.ToString() + " ";
            }
            if (lRoomID != 0)
            {
                //按房屋筛选
                strSearch = strSearch + " and RoomID = " + lRoomID.ToString() + " ";
            }
            if (strBillsSign.ToString() != "")
            {
                // Doubling single quotes keeps the typed text inside the SQL string literal, and
                // the % on both sides makes this a contains match.
                strSearch =strSearch+ " and BillsSign like '%"+ strBillsSign.ToString().Replace("'", "''")+"%' ";
            }
            if (strUserName.ToString() != "")
            {
                strSearch = strSearch + " and UserName like '%" + strUserName.ToString().Replace("'", "''") + "%' ";
            }
            string strTblName = "view_HSPR_FeesConSign_Filter";
            // The page and rows columns are read without a Contains check, so both must be present
            // and numeric. This query passes RoomSign and 0 to GetList, where the history query
            // passes ReceID and 1; ReceID is the key column in both.
            DataSet ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, strSearch.ToString(), Convert.ToInt32(rowSel["page"]),
                Convert.ToInt32(rowSel["rows"].ToString()), "RoomSign", 0, strTblName, "ReceID");

            // The DataSet from GetList is turned into EasyUI grid JSON for the caller.
            return JSONHelper.ToEasyUiGrid(ds);
        }

        /// <summary>
        /// 生成托收确认，将客户账单资料写入缓存
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string FeesConSignConfirm(DataTable Data)
        {
            DataRow rowSel = Data.Rows[0];
            // AllBills must exist and hold JSON that JSONHelper turns into a table with a ReceID
            // column, one row per bill.
            DataTable dt = JSONHelper.JsonToDataTable(rowSel["AllBills"].ToString());
            if (dt.Rows.Count > 0)
            {
                // One try block covers the whole loop. The first failing bill stops the loop and
                // returns "false|" plus the exception message, and bills confirmed before it are
                // not reverted here.
                try
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        //账单ID
                        long iReceID = AppGlobal.StrToLong(row["ReceID"].ToString());
                        // Rows whose ReceID parses to 0 are skipped without any error.
                        if (iReceID != 0)
                        {
                            //调用存储过程[proc_FeesConSign_Confirm]写入缓存
                            new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesConSign_Confirm(iReceID, Bp.LoginUserCode);
                        }
                    }
                    // Returns "true" even when every row was skipped because its ReceID was 0.
                    return "true|已确认托收";
                }
                catch (Exception ex)
                {
                    return "false|"+ ex.Message;
                }
            }
            else
            {
                // An AllBills list with no rows is reported as nothing to confirm, and no database
                // call is made.
                return "false|没有要确认托收的票据";
            }
        }

        /// <summary>
        /// 批量取消托收信息
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string FeesConSignDelete(DataTable Data)
        {
            DataRow rowSel = Data.Rows[0];
            // As in the confirm handler, AllBills is required; despite the variable name, each row
            // holds one bill's ReceID.
            DataTable dtBuilding = JSONHelper.JsonToDataTable(rowSel["AllBills"].ToString());
            if (dtBuilding.Rows.Count > 0)
            {
                // A failure on any bill stops the loop. The exception detail is dropped and a
                // fixed failure message is returned, while bills cancelled before it stay
                // cancelled as far as this method is concerned.
                try
                {
                    foreach (DataRow row in dtBuilding.Rows)
                    {
                        //账单ID
                        long iReceID = AppGlobal.StrToLong(row["ReceID"].ToString());
                        // Bills whose ReceID parses to 0 are skipped.
                        if (iReceID != 0)
                        {
                            //调用存储过程[proc_FeesConSign_Delete]，将当前选择的托收记录状态变更为-1:作废
                            new VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_FeesConSign_Delete(iReceID, Bp.LoginUserCode);
                        }
                    }
                    return "true|已取消托收";
                }
                catch 
                {
                    return "false|取消托收失败";
                }
            }
            else
            {
                // An empty bill list leads to no stored-procedure call.
                return "false|没有要取消托收的票据";
            }
        }

        /// <summary>
        /// 查询托收历史记录
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string FeesConSignHis(DataTable Data)
        {
            int pageCount = 0, recordCount = 0;
            DataRow rowSel = Data.Rows[0];
            //客户ID
            string strCustID = "";
            if (Data.Columns.Contains("CustID"))
            {
                strCustID = rowSel["CustID"].ToString();
            }
            //房屋ID
            string strRoomID = "";
            if (Data.Columns.Contains("RoomID"))
            {
                strRoomID = rowSel["RoomID"].ToString();
            }
            //票据编号，支持模糊检索
            string strBillsSign = "";
            if (Data.Columns.Contains("BillsSign"))
            {
                strBillsSign = rowSel["BillsSign"].ToString();
            }
            //托收状态
            string strIsSucc = "";
            if (Data.Columns.Contains("IsSucc"))
            {
                strIsSucc = rowSel["IsSucc"].ToString();
            }
            //房产  加载房屋条件为 栋座的值
            string strBuildSnum = "";
            if (Data.Columns.Contains("BuildSnum"))
            {
                strBuildSnum = rowSel["BuildSnum"].ToString();
            }
            long lCustID= AppGlobal.StrToLong(strCustID.ToString());
            long lRoomID= AppGlobal.StrToLong(strRoomID.ToString());
            // The history filter is built the same way as the pending-bill filter, starting from
            // the CommID clause. It adds the IsSucc and BuildSnum conditions and has no UserName
            // condition.
            string strSearch = "  and CommID = " + Bp.LoginCommID + " ";
            if (lCustID != 0)
            {
                //按客户筛选
                strSearch = strSearch + " and CustID = " + lCustID.ToString() + " ";
            }
            if (lRoomID != 0)
            {
                //按房屋筛选
                strSearch = strSearch + " and RoomID = " + lRoomID.ToString() + " ";
            }
            if (strBillsSign.ToString() != "")
            {
                strSearch = strSearch + " and BillsSign like '%" + strBillsSign.ToString().Replace("'", "''") + "%' ";
            }
            if (strIsSucc.ToString() != "")
            {
                // IsSucc goes through StrToInt before it is added, so only a number enters the
                // SQL; input "1" adds " and IsSucc = 1 ".
                strSearch = strSearch + " and IsSucc = " + AppGlobal.StrToInt(strIsSucc.ToString()).ToString() + " ";
            }
            if (strBuildSnum.ToString() != "")
            {
                // BuildSnum is a contains match with quotes doubled; "A2" matches any BuildSnum
                // containing "A2".
                strSearch = strSearch + " and BuildSnum  like '%" + strBuildSnum.ToString().Replace("'", "''") + "%' ";
            }
            string strTblName = "view_HSPR_FeesConSignHis_Filter";
            // Results come from the history view, ordered with the ReceID and 1 arguments that
            // differ from the pending-bill query. As there, page and rows are required.
            DataSet ds = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Main, out pageCount, out recordCount, strSearch.ToString(), Convert.ToInt32(rowSel["page"]),
                Convert.ToInt32(rowSel["rows"].ToString()), "ReceID", 1, strTblName, "ReceID");

            return JSONHelper.ToEasyUiGrid(ds);
        }
    }
}
