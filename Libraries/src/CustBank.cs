/*
 * Handles a set of bank-related requests for customer, parking and charge records. Operate takes
 * an operation name and a DataTable whose first row carries the request fields, then hands the
 * table to one private handler and returns that handler's string. Each list handler reads optional
 * columns from row 0 and builds a filter of "and …" conditions, most of them tied to
 * Bp.LoginCommID. It passes that filter, with the required page and rows values, to
 * BaseGetData.GetList against a named view and returns the result through JSONHelper.ToEasyUiGrid.
 * Write handlers take IDs from a JSON array in AllData, a comma list or a single column, and call
 * BusinessRule.VelneRo once for each entry. Most of them reply "true|message" or "false|message",
 * while the BankFeesSearch and IsPay handlers reply a bare "true" or "false".
 */
using ELBELIA.Model;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace Libraries
{
    /// <summary>
    /// Each request goes through Operate to one private method chosen by name. The handlers read no
    /// fields of this class, so they can be called in any order and keep nothing between calls.
    /// </summary>
    public class CustBank : PubInfo
    {
        private int[] IsFormat = new int[10];

        /// <summary>
        /// OpType is matched exactly and case-sensitively against the case labels. A name that
        /// matches no label falls through every case and returns an empty string, not an error
        /// text. Data must hold at least one row, because row 0 is read here before the switch and
        /// again inside every handler.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string strResult = "";
            EasyUiTree EsyTree = new EasyUiTree();
            DataSet ds = new DataSet();
            DataRow row = Data.Rows[0];
            StringBuilder sql = new StringBuilder();
            DBComTables.House.TbHSPRPublicMeter newMeter = new DBComTables.House.TbHSPRPublicMeter();
            newMeter = BaseModel<DBComTables.House.TbHSPRPublicMeter>.ToModel(row);
            newMeter.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            switch (OpType)
            {
                case "BankNoPayList":
                    strResult = BankNoPayList(Data);
                    break;
                case "BankNoPayInsert":
                    strResult = BankNoPayInsert(Data);
                    break;
                case "BankNoPayDelete":
                    strResult = BankNoPayDelete(Data);
                    break;
                case "BankSurrList":
                    strResult = BankSurrList(Data);
                    break;
                case "BankSurrDelete":
                    strResult = BankSurrDelete(Data);
                    break;
                case "CustomerBankList":
                    strResult = CustomerBankList(Data);
                    break;
                case "CustBankList":
                    strResult = CustBankList(Data);
                    break;
                case "CustomerLiveBankList":
                    strResult = CustomerLiveBankList(Data);
                    break;
                case "CustomerParkBankList":
                    strResult = CustomerParkBankList(Data);
                    break;
                case "GetCommbox":
                    // GetCommbox returns three JSON arrays in a fixed order: bank names, bank
                    // codes, then paper codes, joined by "|". For example, with one bank row in
                    // each source, the result looks like
                    // "[blank,bankName]|[blank,codeEntry]|[blank,paperEntry]". A caller must keep
                    // that order when taking it apart.
                    strResult = this.FillBankName() + "|" + this.FillBankCode() + "|" + FillPaperCode();
                    break;
                case "CustLiveBankUpdate":
                    strResult = CustLiveBankUpdate(Data);
                    break;
                case "CustParkBankUpdate":
                    strResult = CustParkBankUpdate(Data);
                    break;
                case "BankContractList":
                    strResult = BankContractList(Data);
                    break;
                case "BankFeesSearchInsUpdate":
                    strResult = BankFeesSearchInsUpdate(Data);
                    break;
                case "BankFeesSearchList":
                    strResult = BankFeesSearchList(Data);
                    break;
                case "UpdateAllIsPay":
                    strResult = UpdateAllIsPay(Data);
                    break;
                case "UpdateIsPay":
                    strResult = UpdateIsPay(Data);
                    break;
                case "BankRecordBatchList":
                    strResult = BankRecordBatchList(Data);
                    break;
                case "BankRecordDetailList":
                    strResult = BankRecordDetailList(Data);
                    break;
            }
            return strResult;
        }

        /// <summary>
        /// Pages through view_HSPR_BankNoPay_Filter. The list is narrowed by exact CostID, CustID
        /// and RoomID, each only when its column exists and is non-empty. Each ID is converted with
        /// AppGlobal.StrToLong and written back as the number's text, so only numeric text from
        /// these fields reaches the filter.
        /// </summary>
        private string BankNoPayList(DataTable Data)
        {
            int PageCount;
            int RecordCount;
            //图表-查询功能
            DataRow row = Data.Rows[0];
            String CustID = "";
            if (Data.Columns.Contains("CustID"))
            {
                CustID = row["CustID"].ToString();
            }
            String RoomID = "";
            if (Data.Columns.Contains("RoomID"))
            {
                RoomID = row["RoomID"].ToString();
            }
            String CostID = "";
            if (Data.Columns.Contains("CostID"))
            {
                CostID = row["CostID"].ToString();
            }
            // The CommID condition is always the first one added. Every later condition is
            // appended after it, so the list stays within the login community even when the
            // request sends no other field.
            string strWhere = " and CommID = " + AppGlobal.ChkStr(Bp.LoginCommID) + " ";
            if (CostID.ToString() != "")
            {
                strWhere += " And CostID = " + AppGlobal.StrToLong(CostID.ToString()).ToString() + " ";
            }
            if (CustID.ToString() != "")
            {
                strWhere += " And CustID = " + AppGlobal.StrToLong(CustID.ToString()).ToString() + " ";
            }
            if (RoomID.ToString() != "")
            {
                strWhere += " And RoomID = " + AppGlobal.StrToLong(RoomID.ToString()).ToString() + " ";
            }
            string viewName = "view_HSPR_BankNoPay_Filter";
            // page and rows are required. They are read without a column check, and
            // Convert.ToInt32 throws if either is missing or not numeric; nothing in this method
            // catches that. The list is sorted and keyed on IID.
            DataSet list = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Read, out PageCount, out RecordCount, strWhere.ToString(), Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), @"IID", 1, viewName, @"IID");
            return JSONHelper.ToEasyUiGrid(list);
        }

        /// <summary>
        /// Deletes the no-pay entries listed in the AllData JSON array, with one
        /// HSPR_BankNoPay_Base_Delete call for each array row. A row whose IID converts to 0 is
        /// skipped silently rather than counted as a failure.
        /// </summary>
        private string BankNoPayDelete(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            // AllData must be present. It is read without a column check and before the try block,
            // so a request without it raises an exception to the caller instead of getting the
            // "false|…" reply.
            DataTable JsonTable = JSONHelper.JsonToDataTable(row["AllData"].ToString());
            if (JsonTable.Rows.Count > 0)
            {
                try
                {
                    // The array rows are deleted one call at a time. An exception on any row ends
                    // the loop and returns the failure text, and nothing here restores entries
                    // already removed by earlier iterations.
                    foreach (DataRow info in JsonTable.Rows)
                    {

                        long IID = AppGlobal.StrToLong(info["IID"].ToString());
                        if (IID != 0)
                        {
                            new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_BankNoPay_Base_Delete(IID);
                        }
                    }
                    return "true|删除成功";
                }
                catch
                {
                    return "false|删除失败";
                }
            }
            else
            {
                // An array that parses to zero rows gets its own failure message, so the caller
                // can tell "nothing sent" apart from a failed delete.
                return "false|没有要确认删除的数据";

            }
        }

        /// <summary>
        /// Creates one no-pay entry for every pair of customer and cost taken from the comma lists
        /// CustIDs and CostIDs. For example, CustIDs "1,2" and CostIDs "7,8" give four inserts:
        /// (1,7), (1,8), (2,7) and (2,8). If either list is absent or empty, no insert runs, and
        /// the method still returns the success text.
        /// </summary>
        private string BankNoPayInsert(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            string custIDs = "";
            if (Data.Columns.Contains("CustIDs"))
            {
                custIDs = row["CustIDs"].ToString();
            }
            string costIDs = "";
            if (Data.Columns.Contains("CostIDs"))
            {
                costIDs = row["CostIDs"].ToString();
            }
            string potIDs = custIDs.ToString();
            string pcostIDs = costIDs.ToString();
            // Split keeps empty pieces. A trailing comma, as in "1,2,", therefore yields an extra
            // "" entry, which the two empty checks in the loop skip.
            string[] potIDsArray = potIDs.Split(',');
            string[] pcostIDsArray = pcostIDs.Split(',');
            try
            {
                foreach (string custID in potIDsArray)
                {
                    if (custID != "")
                    {
                        foreach (string costID in pcostIDsArray)
                        {
                            if (costID != "")
                            {
                                DBComTables.Charges.TbHSPRBankNoPay newNoPay = new DBComTables.Charges.TbHSPRBankNoPay();
                                // IID starts at 0 for a new entry, and CommID comes from the login
                                // rather than the request. The model is passed by ref, so
                                // HSPR_BankNoPay_Base_Insert may change it, but nothing here reads
                                // it afterwards.
                                newNoPay.IID = 0;
                                newNoPay.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                                newNoPay.CostID = AppGlobal.StrToLong(costID);
                                newNoPay.CustID = AppGlobal.StrToLong(custID);
                                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_BankNoPay_Base_Insert(ref newNoPay);
                            }
                        }
                    }
                }
                // Success is reported only after every pair has been inserted without an
                // exception.
                return "true|保存成功!";
            }
            catch
            {
                // An exception on any pair stops the loop and returns this failure text. Pairs
                // inserted by earlier calls in the loop are not removed here.
                return "false|保存失败!";

            }
        }

        /// <summary>
        /// Pages through view_HSPR_BankSurr_Filter for the login community. The list can be bounded
        /// on BeginDate by the optional BeginDate1 (lower) and BeginDate2 (upper) fields.
        /// </summary>
        private string BankSurrList(DataTable Data)
        {
            int PageCount;
            int RecordCount;
            //图表-查询功能
            DataRow row = Data.Rows[0];
            String BeginDate1 = "";
            if (Data.Columns.Contains("BeginDate1"))
            {
                BeginDate1 = row["BeginDate1"].ToString();
            }
            String BeginDate2 = "";
            if (Data.Columns.Contains("BeginDate2"))
            {
                BeginDate2 = row["BeginDate2"].ToString();
            }

            string strWhere = "  and CommID = " + AppGlobal.ChkStr(Bp.LoginCommID) + " ";
            // Each bound is applied only when AppGlobal.StrDateToDate returns non-empty text. An
            // absent column, or a value that conversion turns into "", leaves that side of the
            // range open.
            string p_beginDate1 = AppGlobal.StrDateToDate(BeginDate1.ToString());
            string p_beginDate2 = AppGlobal.StrDateToDate(BeginDate2.ToString());
            // datediff(day, bound, BeginDate) >= 0 keeps rows whose BeginDate falls on or after
            // the bound's day, and <= 0 keeps rows on or before it. Because whole days are
            // counted, a time of day on either side does not matter. Setting both bounds to the
            // same day keeps only the rows of that day.
            if (p_beginDate1 != "") strWhere += " and datediff(day,'" + AppGlobal.ChkStr(p_beginDate1) + "',BeginDate) >= 0 ";
            if (p_beginDate2 != "") strWhere += " and datediff(day,'" + AppGlobal.ChkStr(p_beginDate2) + "',BeginDate) <= 0 ";

            string viewName = "view_HSPR_BankSurr_Filter";
            // Sorted and keyed on SurrID. page and rows are required here in the same way as in
            // the other lists.
            DataSet list = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Read, out PageCount, out RecordCount, strWhere.ToString(), Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), @"SurrID", 1, viewName, @"SurrID");
            return JSONHelper.ToEasyUiGrid(list);
        }

        /// <summary>
        /// Deletes one record by SurrID, but only after HSPR_BankSurr_CheckDelete returns no reason
        /// to refuse.
        /// </summary>
        private string BankSurrDelete(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            try
            {
                String SurrID = "";
                if (Data.Columns.Contains("SurrID"))
                {
                    SurrID = row["SurrID"].ToString();
                }
                //验证项是否可以删除
                string flag = new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_BankSurr_CheckDelete(AppGlobal.StrToLong(SurrID));
                // A non-empty result from the check is a reason for refusing. It is sent back
                // inside the failure text, and no delete call is made.
                if (flag != "")
                {
                    return "false|" + flag + ",不能删除！";
                }
                else
                {
                    // Two deletes run in order for the same SurrID: first
                    // HSPR_BankSurr_Base_Delete, then System_BankRecord_Base_Delete. If the second
                    // throws, the first has already run; the catch only changes the reply.
                    new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_BankSurr_Base_Delete(AppGlobal.StrToLong(SurrID));
                    new BusinessRule.VelneRo().System_BankRecord_Base_Delete(AppGlobal.StrToLong(SurrID));
                    return "true|删除成功！";
                }

            }
            catch
            {
                return "false|删除失败！";
            }
        }

        /// <summary>
        /// Pages through view_HSPR_Customer_Filter for undeleted customers of the login community.
        /// Each field present and non-empty adds one condition. Name, paper code, phones and bank
        /// fields use substring "like '%…%'" matching, CustTypeID is matched exactly as a number,
        /// and RoomSign is matched against RoomSigns.
        /// </summary>
        private string CustomerBankList(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            int PageCount;
            int RecordCount;
            //图表-查询功能

            String LiveType = "";
            if (Data.Columns.Contains("LiveType"))
            {
                LiveType = row["LiveType"].ToString();
            }
            String CustTypeID = "";
            if (Data.Columns.Contains("CustTypeID"))
            {
                CustTypeID = row["CustTypeID"].ToString();
            }
            String CustName = "";
            if (Data.Columns.Contains("CustName"))
            {
                CustName = row["CustName"].ToString();
            }
            String RoomSign = "";
            if (Data.Columns.Contains("RoomSign"))
            {
                RoomSign = row["RoomSign"].ToString();
            }
            String PaperCode = "";
            if (Data.Columns.Contains("PaperCode"))
            {
                PaperCode = row["PaperCode"].ToString();
            }
            String FixedTel = "";
            if (Data.Columns.Contains("FixedTel"))
            {
                FixedTel = row["FixedTel"].ToString();
            }
            String MobilePhone = "";
            if (Data.Columns.Contains("MobilePhone"))
            {
                MobilePhone = row["MobilePhone"].ToString();
            }
            String BankName = "";
            if (Data.Columns.Contains("BankName"))
            {
                BankName = row["BankName"].ToString();
            }

            String BankAccount = "";
            if (Data.Columns.Contains("BankAccount"))
            {
                BankAccount = row["BankAccount"].ToString();
            }
            String BankIDs = "";
            if (Data.Columns.Contains("BankIDs"))
            {
                BankIDs = row["BankIDs"].ToString();
            }

            ////模糊查询字段
            string strWhere = "  and IsDelete = 0 and CommID = " + Bp.LoginCommID + " ";
            //户主/客户/其他
            switch (LiveType)
            {
                // LiveType "1", "2" or "3" each add one condition, on LiveType1, LiveType2 or
                // LiveType3 respectively, compared with the text of the matching
                // TypeRule.TWLiveType member. Any other value, including the empty default, adds
                // no condition, so all types are listed.
                case "1": strWhere += " and LiveType1 = " + TypeRule.TWLiveType.Owner.ToString() + " "; break;
                case "2": strWhere += " and LiveType2 = " + TypeRule.TWLiveType.Client.ToString() + " "; break;
                case "3": strWhere += " and LiveType3 = " + TypeRule.TWLiveType.OTher.ToString() + " "; break;
            }
            //客户类型            
            if (CustTypeID != "") strWhere += " and CustTypeID = " + AppGlobal.StrToLong(CustTypeID).ToString() + " ";
            //客户名称
            if (CustName != "") strWhere += " and CustName like '%" + AppGlobal.ChkStr(CustName) + "%' ";
            //房间编号
            if (RoomSign != "") strWhere += " and RoomSigns like '%" + AppGlobal.ToWildcard(AppGlobal.ChkStr(RoomSign)) + "%' ";
            //证件号码
            if (PaperCode != "") strWhere += " and PaperCode like '%" + AppGlobal.ChkStr(PaperCode) + "%' ";
            //固定电话号码
            if (FixedTel != "") strWhere += " and FixedTel like '%" + AppGlobal.ChkStr(FixedTel) + "%' ";
            //手机号码
            if (MobilePhone != "") strWhere += " and MobilePhone like '%" + AppGlobal.ChkStr(MobilePhone) + "%' ";
            //客户银行
            if (BankName != "") strWhere += " and BankName like '%" + AppGlobal.ChkStr(BankName) + "%' ";
            //客户账号
            if (BankAccount != "") strWhere += " and BankAccount like '%" + AppGlobal.ChkStr(BankAccount) + "%' ";
            //银行名称
            if (BankIDs != "") strWhere += " and BankIDs like '%" + AppGlobal.ChkStr(BankIDs) + "%' ";
            // SignStart and SignEnd are each optional and inclusive. They are compared with
            // SignDate as quoted text passed through ChkStr, with no StrDateToDate conversion as
            // in BankSurrList.
            if (Data.Columns.Contains("SignStart") && row["SignStart"].ToString() != "")
            {
                strWhere += " and SignDate >='" + AppGlobal.ChkStr(row["SignStart"].ToString()) + "' ";
            }
            //签约日期至
            if (Data.Columns.Contains("SignEnd") && row["SignEnd"].ToString() != "")
            {
                strWhere += " and SignDate <='" + AppGlobal.ChkStr(row["SignEnd"].ToString()) + "' ";
            }
            // SearchIsLock "0" matches rows where IsLockBank is null or 0, and "1" matches rows
            // where it is 1. Any other non-empty value adds no condition.
            if (Data.Columns.Contains("SearchIsLock") && row["SearchIsLock"] != null && row["SearchIsLock"].ToString() != "")
            {
                if (row["SearchIsLock"].ToString() == "0")
                {
                    strWhere += " and ( isnull(IsLockBank,0)=0) ";
                }
                else if (row["SearchIsLock"].ToString() == "1")
                {
                    strWhere += " and IsLockBank=1 ";
                }
            }
            // The finished filter is also stored in Bp.LoginExcelSQL, so later code that reads
            // that property sees the conditions of the most recent list call that set it.
            Bp.LoginExcelSQL = strWhere;
            string viewName = "view_HSPR_Customer_Filter";
            // This list reads through Bp.LoginSQLConnStr rather than the Burst_Charge read
            // connection used by the no-pay and surrender lists. It is sorted and keyed on CustID.
            DataSet list = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out RecordCount, strWhere.ToString(), Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), @"CustID", 0, viewName, @"CustID");
            return JSONHelper.ToEasyUiGrid(list);
        }

        /// <summary>
        /// Pages through view_HSPR_CustomerLive_Filter, one row per live record, for rows not
        /// marked deleted (IsDelLive = 0). The fields are the same as in CustomerBankList, but the
        /// bank name, account and IDs filters use the vBankName, vBankAccount and vBankIDs columns,
        /// and RoomSign is matched against RoomSign.
        /// </summary>
        private string CustomerLiveBankList(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            int PageCount;
            int RecordCount;
            //图表-查询功能

            String LiveType = "1";
            // LiveType defaults to "1" here, so a request without the column lists only owner
            // records. Sending the column with an empty value is what removes the type condition.
            if (Data.Columns.Contains("LiveType"))
            {
                LiveType = row["LiveType"].ToString();
            }
            String CustTypeID = "";
            if (Data.Columns.Contains("CustTypeID"))
            {
                CustTypeID = row["CustTypeID"].ToString();
            }
            String CustName = "";
            if (Data.Columns.Contains("CustName"))
            {
                CustName = row["CustName"].ToString();
            }
            String RoomSign = "";
            if (Data.Columns.Contains("RoomSign"))
            {
                RoomSign = row["RoomSign"].ToString();
            }
            String PaperCode = "";
            if (Data.Columns.Contains("PaperCode"))
            {
                PaperCode = row["PaperCode"].ToString();
            }
            String FixedTel = "";
            if (Data.Columns.Contains("FixedTel"))
            {
                FixedTel = row["FixedTel"].ToString();
            }
            String MobilePhone = "";
            if (Data.Columns.Contains("MobilePhone"))
            {
                MobilePhone = row["MobilePhone"].ToString();
            }
            String BankName = "";
            if (Data.Columns.Contains("BankName"))
            {
                BankName = row["BankName"].ToString();
            }

            String BankAccount = "";
            if (Data.Columns.Contains("BankAccount"))
            {
                BankAccount = row["BankAccount"].ToString();
            }
            String BankIDs = "";
            if (Data.Columns.Contains("BankIDs"))
            {
                BankIDs = row["BankIDs"].ToString();
            }
            ////模糊查询字段
            string strWhere = "   and IsDelLive = 0 and CommID = " + Bp.LoginCommID;
            //户主/客户/其他
            switch (LiveType)
            {
                // Unlike CustomerBankList, all three choices test the single LiveType column, each
                // against a different TypeRule.TWLiveType member.
                case "1": strWhere += " and LiveType = " + TypeRule.TWLiveType.Owner.ToString() + " "; break;
                case "2": strWhere += " and LiveType = " + TypeRule.TWLiveType.Client.ToString() + " "; break;
                case "3": strWhere += " and LiveType = " + TypeRule.TWLiveType.OTher.ToString() + " "; break;
            }
            //客户类型            
            if (CustTypeID != "") strWhere += " and CustTypeID = " + AppGlobal.StrToLong(CustTypeID).ToString() + " ";
            //客户名称
            if (CustName != "") strWhere += " and CustName like '%" + AppGlobal.ChkStr(CustName) + "%' ";
            //房间编号
            if (RoomSign != "") strWhere += " and RoomSign like '%" + AppGlobal.ToWildcard(AppGlobal.ChkStr(RoomSign)) + "%' ";
            //证件号码
            if (PaperCode != "") strWhere += " and PaperCode like '%" + AppGlobal.ChkStr(PaperCode) + "%' ";
            //固定电话号码
            if (FixedTel != "") strWhere += " and FixedTel like '%" + AppGlobal.ChkStr(FixedTel) + "%' ";
            //手机号码
            if (MobilePhone != "") strWhere += " and MobilePhone like '%" + AppGlobal.ChkStr(MobilePhone) + "%' ";
            //客户银行
            if (BankName != "") strWhere += " and vBankName like '%" + AppGlobal.ChkStr(BankName) + "%' ";
            //客户账号
            if (BankAccount != "") strWhere += " and vBankAccount like '%" + AppGlobal.ChkStr(BankAccount) + "%' ";
            //银行名称
            if (BankIDs != "") strWhere += " and vBankIDs like '%" + AppGlobal.ChkStr(BankIDs) + "%' ";
            if (Data.Columns.Contains("SignStart") && row["SignStart"].ToString() != "")
            {
                strWhere += " and SignDate >='" + AppGlobal.ChkStr(row["SignStart"].ToString()) + "' ";
            }
            //签约日期至
            if (Data.Columns.Contains("SignEnd") && row["SignEnd"].ToString() != "")
            {
                strWhere += " and SignDate <='" + AppGlobal.ChkStr(row["SignEnd"].ToString()) + "' ";
            }
            if (Data.Columns.Contains("SearchIsLock") && row["SearchIsLock"] != null && row["SearchIsLock"].ToString() != "")
            {
                if (row["SearchIsLock"].ToString() == "0")
                {
                    strWhere += " and ( isnull(IsLockBank,0)=0) ";
                }
                else if (row["SearchIsLock"].ToString() == "1")
                {
                    strWhere += " and IsLockBank=1 ";
                }
            }
            // The filter is kept in Bp.LoginExcelSQL, replacing whatever an earlier list stored
            // there.
            Bp.LoginExcelSQL = strWhere;
            string viewName = "view_HSPR_CustomerLive_Filter";
            // The sort is "CustID,RoomID", which groups a customer's rooms together. The key is
            // LiveID, because one customer can appear once per room.
            DataSet list = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out RecordCount, strWhere.ToString(), Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), @"CustID,RoomID", 0, viewName, @"LiveID");
            return JSONHelper.ToEasyUiGrid(list);
        }

        /// <summary>
        /// Pages through view_HSPR_ParkingHand_Filter for the login community, treating a null
        /// IsDelete as 0. It filters by customer name, room, parking name and bank fields, and has
        /// no live-type or lock conditions. RoomSign and ParkName both pass through
        /// AppGlobal.ToWildcard before being placed in the like pattern.
        /// </summary>
        private string CustomerParkBankList(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            int PageCount;
            int RecordCount;
            //图表-查询功能
            String CustName = "";
            if (Data.Columns.Contains("CustName"))
            {
                CustName = row["CustName"].ToString();
            }
            String RoomSign = "";
            if (Data.Columns.Contains("RoomSign"))
            {
                RoomSign = row["RoomSign"].ToString();
            }
            String ParkName = "";
            if (Data.Columns.Contains("ParkName"))
            {
                ParkName = row["ParkName"].ToString();
            }
            String BankName = "";
            if (Data.Columns.Contains("BankName"))
            {
                BankName = row["BankName"].ToString();
            }

            String BankAccount = "";
            if (Data.Columns.Contains("BankAccount"))
            {
                BankAccount = row["BankAccount"].ToString();
            }
            String BankIDs = "";
            if (Data.Columns.Contains("BankIDs"))
            {
                BankIDs = row["BankIDs"].ToString();
            }
            ////模糊查询字段
            string strWhere = "   and CommID = " + Bp.LoginCommID + " and isnull(IsDelete,0) = 0 ";
            //客户名称
            if (CustName != "") strWhere += " and CustName like '%" + AppGlobal.ChkStr(CustName) + "%' ";
            //房间编号
            if (RoomSign != "") strWhere += " and RoomSign like '%" + AppGlobal.ToWildcard(AppGlobal.ChkStr(RoomSign)) + "%' ";
            //车位编号
            if (ParkName != "") strWhere += " and ParkName like '%" + AppGlobal.ToWildcard(AppGlobal.ChkStr(ParkName)) + "%' ";
            //客户银行
            if (BankName != "") strWhere += " and BankName like '%" + AppGlobal.ChkStr(BankName) + "%' ";
            //客户账号
            if (BankAccount != "") strWhere += " and BankAccount like '%" + AppGlobal.ChkStr(BankAccount) + "%' ";
            //银行名称
            if (BankIDs != "") strWhere += " and BankIDs like '%" + AppGlobal.ChkStr(BankIDs) + "%' ";
            // The sign date bounds work as in the customer lists: inclusive, optional, and
            // compared as quoted text.
            if (Data.Columns.Contains("SignStart") && row["SignStart"].ToString() != "")
            {
                strWhere += " and SignDate >='" + AppGlobal.ChkStr(row["SignStart"].ToString()) + "' ";
            }
            //签约日期至
            if (Data.Columns.Contains("SignEnd") && row["SignEnd"].ToString() != "")
            {
                strWhere += " and SignDate <='" + AppGlobal.ChkStr(row["SignEnd"].ToString()) + "' ";
            }
            // This list also overwrites Bp.LoginExcelSQL with its own filter.
            Bp.LoginExcelSQL = strWhere;
            string viewName = "view_HSPR_ParkingHand_Filter";
            // The sort is "CustID,RoomID" and the key is LiveID, the same as the live-record list.
            DataSet list = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out RecordCount, strWhere.ToString(), Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), @"CustID,RoomID", 0, viewName, @"LiveID");
            return JSONHelper.ToEasyUiGrid(list);
        }

        /// <summary>
        /// Lists the owner live records of a single customer, so a caller can show every room that
        /// customer owns. No CommID condition is added; the customer ID alone selects the rows.
        /// </summary>
        private string CustBankList(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            int PageCount;
            int RecordCount;
            //图表-查询功能

            String CustID = "";
            if (Data.Columns.Contains("CustID"))
            {
                CustID = row["CustID"].ToString();
            }

            ////模糊查询字段
            string strWhere = " and IsDelLive = 0 and CustID = " + AppGlobal.StrToLong(CustID.ToString()).ToString() + " and LiveType = " + TypeRule.TWLiveType.Owner.ToString() + " ";

            // This uses the same view, sort and key as CustomerLiveBankList, so both grids return
            // the same row shape.
            string viewName = "view_HSPR_CustomerLive_Filter";
            DataSet list = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out RecordCount, strWhere.ToString(), Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), @"CustID,RoomID", 0, viewName, @"LiveID");
            return JSONHelper.ToEasyUiGrid(list);
        }

        /// <summary>
        /// Builds a JSON option array of bank names from System_BankData_Base_Filter. Each entry's
        /// value and text are both the BankName.
        /// </summary>
        private string FillBankName()
        {
            // The array always begins with an entry whose value and text are empty, which gives
            // the drop-down a blank choice. Each row then adds one object followed by a comma.
            string strResult = "{\"value\": \"\", \"text\": \"\" },";
            DBComTables.BackSys.TbSystemBankData p = new DBComTables.BackSys.TbSystemBankData();
            // SQLEx adds " and BankType = 1" to the filter, so only banks of that type are
            // offered.
            p.SQLEx = " and BankType = 1 ";
            DataTable Table = new BusinessRule.VelneRo().System_BankData_Base_Filter(ref p);
            foreach (DataRow Data in Table.Rows)
            {
                string value = Data["BankName"].ToString();
                string text = Data["BankName"].ToString();
                strResult += "{\"value\": \"" + value + "\", \"text\": \"" + text + "\" },";
            }
            if (strResult == "")
            {
                strResult = ",";
            }
            // Substring drops the one trailing comma before the text is wrapped in brackets. For
            // example, a single bank "A" turns "{blank},{A}," into "[{blank},{A}]". With no rows,
            // only the blank entry remains.
            strResult = "[" + strResult.Substring(0, strResult.Length - 1) + "]";
            Table.Dispose();

            return strResult;
        }

        /// <summary>
        /// Builds a JSON option array from System_BankInfo_Base_Filter. Each entry's value is the
        /// BankCode and its text is the code and the bank name separated by a space, so a code "C"
        /// with name "N" shows "C N".
        /// </summary>
        public string FillBankCode()
        {
            string strResult = "{\"value\": \"\", \"text\": \"\" },";
            DBComTables.BackSys.TbSystemBankInfo p = new DBComTables.BackSys.TbSystemBankInfo();
            // The filter text is a single space, so this query adds no extra condition.
            p.SQLEx = " ";
            DataTable Table = new BusinessRule.VelneRo().System_BankInfo_Base_Filter(ref p);
            foreach (DataRow Data in Table.Rows)
            {
                string value = Data["BankCode"].ToString();
                string text = Data["BankCode"].ToString() + " " + Data["BankName"].ToString();
                strResult += "{\"value\": \"" + value + "\", \"text\": \"" + text + "\" },";
            }
            if (strResult == "")
            {
                strResult = ",";
            }
            // The trailing-comma removal and the bracket wrapping work the same way as in
            // FillBankName.
            strResult = "[" + strResult.Substring(0, strResult.Length - 1) + "]";
            Table.Dispose();

            return strResult;
        }

        /// <summary>
        /// Builds a JSON option array from the PaperName dictionary sort through
        /// Bp.LoginSQLConnStr. Each entry's value is the DictionaryCode and its text is the
        /// DictionaryName.
        /// </summary>
        public string FillPaperCode()
        {
            string strResult = "{\"value\": \"\", \"text\": \"\" },";

            DBComTables.Sys.TbDictionarySort p = new DBComTables.Sys.TbDictionarySort();

            p.DictionarySort = @"PaperName";

            p.SQLEx = "";
            DataTable Table = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Dictionary_Sort_Base_Filter(ref p);

            foreach (DataRow Data in Table.Rows)
            {
                string value = Data["DictionaryCode"].ToString();
                string text = Data["DictionaryName"].ToString();
                string DictionarySign = Data["DictionarySign"].ToString();
                // When a row has a DictionarySign, it is put in front of the name with "|" between
                // them. For example, sign "S" and name "N" give text "S|N"; without a sign, the
                // text is just "N".
                if (DictionarySign != "")
                {
                    text = DictionarySign + "|" + text;
                }
                strResult += "{\"value\": \"" + value + "\", \"text\": \"" + text + "\" },";
            }
            if (strResult == "")
            {
                strResult = ",";
            }
            strResult = "[" + strResult.Substring(0, strResult.Length - 1) + "]";
            return strResult;
        }
        /// <summary>
        /// Saves bank and property details for each live record listed in AllData. For each record
        /// it calls HSPR_CustomerLive_Base_Update and then runs Proc_HSPR_BankLiveSignDate for that
        /// record's LiveID.
        /// </summary>
        private string CustLiveBankUpdate(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            string AllData = "";

            if (Data.Columns.Contains("AllData"))
            {
                AllData = row["AllData"].ToString();
            }
            // A missing or empty AllData returns the same "nothing to update" text as an array
            // with no rows.
            if (AllData == "")
            {
                return "false|没有更新的信息";
            }
            else
            {

                DataTable JsonTable = JSONHelper.JsonToDataTable(AllData);
                if (JsonTable.Rows.Count > 0)
                {
                    try
                    {

                        foreach (DataRow info in JsonTable.Rows)
                        {
                            DBComTables.House.TbHSPRCustomerLive bank = new DBComTables.House.TbHSPRCustomerLive();
                            // Every column named below must exist in each JSON row. A missing key
                            // makes the DataRow indexer throw, which the catch turns into the
                            // update failure text. The three time fields pass through
                            // StrDateToDate, and the two area fields pass through StrToDec.
                            bank.LiveID = AppGlobal.StrToLong(info["LiveID"].ToString());
                            bank.SubmitTime = AppGlobal.StrDateToDate(info["SubmitTime"].ToString());
                            bank.FittingTime = AppGlobal.StrDateToDate(info["FittingTime"].ToString());
                            bank.StayTime = AppGlobal.StrDateToDate(info["StayTime"].ToString());
                            bank.ContractSign = info["ContractSign"].ToString();
                            bank.PurchaseArea = AppGlobal.StrToDec((info["PurchaseArea"].ToString()));
                            bank.PropertyArea = AppGlobal.StrToDec(info["PropertyArea"].ToString());
                            bank.RightsSign = info["RightsSign"].ToString();
                            bank.BankName = info["BankName"].ToString();
                            bank.BankIDs = info["BankIDs"].ToString();
                            bank.BankAccount = info["BankAccount"].ToString();
                            bank.BankAgreement = info["BankAgreement"].ToString();
                            bank.BankCode = info["BankCode"].ToString();
                            bank.BankNo = info["BankNo"].ToString();
                            bank.BankProvince = info["BankProvince"].ToString();
                            bank.BankCity = info["BankCity"].ToString();
                            bank.BankInfo = info["BankInfo"].ToString();
                            bank.BankPaperName = info["BankPaperName"].ToString();
                            bank.BankPaperCode = info["BankPaperCode"].ToString();
                            bank.BankMobilePhone = info["BankMobilePhone"].ToString();
                            bank.BankCustCode = info["BankCustCode"].ToString();
                            // The sign-date procedure runs for each row right after that row's
                            // update, using bank.LiveID. Because LiveID is a long, the command
                            // text carries only a number. An exception in either step stops the
                            // loop, and rows saved earlier in the loop stay saved.
                            new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_CustomerLive_Base_Update(ref bank);
                            //银行签约日期生成
                            new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql("exec Proc_HSPR_BankLiveSignDate @LiveID=" + bank.LiveID);
                        }
                        // Success is returned only after every row has been updated and its
                        // procedure has run.
                        return "true|更新成功";
                    }
                    catch
                    {
                        return "false|更新失败";
                    }
                }
                else
                {
                    return "false|没有更新的信息";

                }
            }
        }

        /// <summary>
        /// Saves bank fields for each parking record listed in AllData, with one
        /// HSPR_ParkingHand_UpdateBank call per row. The missing-or-empty AllData handling is the
        /// same as in CustLiveBankUpdate.
        /// </summary>
        private string CustParkBankUpdate(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            string AllData = "";

            if (Data.Columns.Contains("AllData"))
            {
                AllData = row["AllData"].ToString();
            }
            if (AllData == "")
            {
                return "false|没有更新的信息";
            }
            else
            {

                DataTable JsonTable = JSONHelper.JsonToDataTable(AllData);
                if (JsonTable.Rows.Count > 0)
                {
                    try
                    {

                        foreach (DataRow info in JsonTable.Rows)
                        {
                            // The seventeen values are passed by position, so their order must
                            // match the parameter list of HSPR_ParkingHand_UpdateBank. Every key
                            // must exist in each row. HandID is converted with StrToLong, and
                            // DateSigning is passed as raw text without StrDateToDate.
                            new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_ParkingHand_UpdateBank(AppGlobal.StrToLong(info["HandID"].ToString()), info["BankName"].ToString(), info["BankCode"].ToString(), info["BankProvince"].ToString(), info["BankCity"].ToString(), info["DelegateUnitCode"].ToString(), info["DateSigning"].ToString(), info["BusinessTypes"].ToString(), info["BankNo"].ToString(), info["BankInfo"].ToString(), info["BankIDs"].ToString(), info["BankAgreement"].ToString(), info["BankAccount"].ToString(), info["BankPaperName"].ToString(), info["BankPaperCode"].ToString(), info["BankMobilePhone"].ToString(), info["BankCustCode"].ToString());
                        }

                        return "true|更新成功";
                    }
                    catch
                    {
                        return "false|更新失败";
                    }
                }
                else
                {
                    return "false|没有更新的信息";

                }

            }
        }

        /// <summary>
        /// Pages through view_HSPR_BankContract_Filter for the login community, using substring
        /// matching on customer name, room, cert number, account name, bank account and contact
        /// phone.
        /// </summary>
        private string BankContractList(DataTable Data)
        {
            int PageCount;
            int RecordCount;
            //图表-查询功能
            DataRow row = Data.Rows[0];
            String CustName = "";
            if (Data.Columns.Contains("CustName"))
            {
                CustName = row["CustName"].ToString();
            }
            String RoomSign = "";
            if (Data.Columns.Contains("RoomSign"))
            {
                RoomSign = row["RoomSign"].ToString();
            }
            String CertNo = "";
            if (Data.Columns.Contains("CertNo"))
            {
                CertNo = row["CertNo"].ToString();
            }
            String AccName = "";
            if (Data.Columns.Contains("AccName"))
            {
                AccName = row["AccName"].ToString();
            }
            String BankAcct = "";
            if (Data.Columns.Contains("BankAcct"))
            {
                BankAcct = row["BankAcct"].ToString();
            }
            String ContactPhone = "";
            if (Data.Columns.Contains("ContactPhone"))
            {
                ContactPhone = row["ContactPhone"].ToString();
            }
            // Only conditions for non-empty fields are appended. With none of them set, every
            // contract of the community is listed.
            string strWhere = " and CommID = " + Bp.LoginCommID + " ";
            if (CustName != "")
            {
                strWhere += " and CustName like '%" + AppGlobal.ChkStr(CustName) + "%' ";
            }
            if (RoomSign != "")
            {
                strWhere += " and RoomSigns like '%" + AppGlobal.ToWildcard(AppGlobal.ChkStr(RoomSign)) + "%' ";
            }
            if (CertNo != "")
            {
                strWhere += " and CertNo like '%" + AppGlobal.ChkStr(CertNo) + "%' ";
            }
            if (AccName != "")
            {
                strWhere += " and AccName like '%" + AppGlobal.ChkStr(AccName) + "%' ";
            }
            if (BankAcct != "")
            {
                strWhere += " and BankAcct like '%" + AppGlobal.ChkStr(BankAcct) + "%' ";
            }
            if (ContactPhone != "")
            {
                strWhere += " and ContactPhone like '%" + AppGlobal.ChkStr(ContactPhone) + "%' ";
            }
            string viewName = "view_HSPR_BankContract_Filter";
            // The list is sorted and keyed on OrderSeq.
            DataSet list = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out RecordCount, strWhere.ToString(), Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), @"OrderSeq", 0, viewName, @"OrderSeq");
            return JSONHelper.ToEasyUiGrid(list);
        }

        /// <summary>
        /// Passes the bank name, three dates and a late-fee flag, together with the login CommID
        /// and Bp.LoginUserCode, to HSPR_BankFeesSearch_InsUpdate. Any exception, including a bad
        /// row read, returns "false".
        /// </summary>
        private string BankFeesSearchInsUpdate(DataTable Data)
        {
            try
            {
                DataRow row = Data.Rows[0];
                string BankName = "";
                if (Data.Columns.Contains("BankName"))
                {
                    BankName = row["BankName"].ToString();
                }
                string FeesStateDate = "";
                if (Data.Columns.Contains("FeesStateDate"))
                {
                    FeesStateDate = row["FeesStateDate"].ToString();
                }
                string FeesEndDate = "";
                if (Data.Columns.Contains("FeesEndDate"))
                {
                    FeesEndDate = row["FeesEndDate"].ToString();
                }
                string BankBeginDate = "";
                if (Data.Columns.Contains("BankBeginDate"))
                {
                    BankBeginDate = row["BankBeginDate"].ToString();
                }

                // The bank name is trimmed of surrounding whitespace. The bank code is always sent
                // as an empty string and p_IsLateFee as 0. The request's late-fee value travels
                // instead in the later hiIsLateFee argument.
                string p_BankName = BankName.ToString().Trim();
                string p_BankCode = "";
                int p_IsLateFee = 0;
                string p_FeesStateDate = AppGlobal.StrDateToDate(FeesStateDate.ToString());
                string p_FeesEndDate = AppGlobal.StrDateToDate(FeesEndDate.ToString());
                string p_BankBeginDate = AppGlobal.StrDateToDate(BankBeginDate.ToString());
                int hiIsLateFee = 0;
                // hiIsLateFee stays 0 when the column is absent. Otherwise it is whatever
                // AppGlobal.StrToInt returns for the value.
                if (Data.Columns.Contains("hiIsLateFee")) hiIsLateFee = AppGlobal.StrToInt(row["hiIsLateFee"].ToString());
                new BusinessRule.VelneRo(Bp.ContionString_Burst_Charge_Main).HSPR_BankFeesSearch_InsUpdate(AppGlobal.StrToInt(Bp.LoginCommID), Bp.LoginUserCode, p_BankName, p_BankCode, p_IsLateFee, p_FeesStateDate, p_FeesEndDate, hiIsLateFee, p_BankBeginDate);
                return "true";
            }
            catch
            {
                return "false";
            }
        }

        /// <summary>
        /// Pages through view_HSPR_BankFeesSearch_Filter. The rows are limited to the login CommID
        /// and Bp.LoginUserCode, the same two values BankFeesSearchInsUpdate passes to
        /// HSPR_BankFeesSearch_InsUpdate. On top of that come optional building, customer, room,
        /// parking, cost, charge type, pay state and due-date filters.
        /// </summary>
        private string BankFeesSearchList(DataTable Data)
        {
            int PageCount;
            int RecordCount;
            //图表-查询功能
            DataRow row = Data.Rows[0];
            String hiIsSelectSQL = "";
            if (Data.Columns.Contains("hiIsSelectSQL"))
            {
                hiIsSelectSQL = row["hiIsSelectSQL"].ToString();
            }
            String CustID = "";
            if (Data.Columns.Contains("CustID"))
            {
                CustID = row["CustID"].ToString();
            }
            String RoomID = "";
            if (Data.Columns.Contains("RoomID"))
            {
                RoomID = row["RoomID"].ToString();
            }
            String ParkIDs = "";
            if (Data.Columns.Contains("ParkIDs"))
            {
                ParkIDs = row["ParkIDs"].ToString();
            }
            String CostID = "";
            if (Data.Columns.Contains("CostID"))
            {
                CostID = row["CostID"].ToString();
            }
            String BuildSNum = "";
            if (Data.Columns.Contains("BuildSNum"))
            {
                BuildSNum = row["BuildSNum"].ToString();
            }
            String CustTypeID = "";
            if (Data.Columns.Contains("CustTypeID"))
            {
                CustTypeID = row["CustTypeID"].ToString();
            }

            String ChargeTypeID = "";
            if (Data.Columns.Contains("ChargeTypeID"))
            {
                ChargeTypeID = row["ChargeTypeID"].ToString();
            }
            String IsPay = "";
            if (Data.Columns.Contains("IsPay"))
            {
                IsPay = row["IsPay"].ToString();
            }
            String StartDate = "";
            if (Data.Columns.Contains("StartDate"))
            {
                StartDate = row["StartDate"].ToString();
            }
            String EndDate = "";
            if (Data.Columns.Contains("EndDate"))
            {
                EndDate = row["EndDate"].ToString();
            }
            String FeesDueDateStart = "";
            if (Data.Columns.Contains("FeesDueDateStart"))
            {
                FeesDueDateStart = row["FeesDueDateStart"].ToString();
            }
            String FeesDueDateEnd = "";
            if (Data.Columns.Contains("FeesDueDateEnd"))
            {
                FeesDueDateEnd = row["FeesDueDateEnd"].ToString();
            }

            // IsNoPay = 0 is always included, so entries marked as no-pay never appear in this
            // list.
            string strWhere = " and CommID = " + AppGlobal.StrToInt(Bp.LoginCommID).ToString() + " and IsNoPay = 0 ";
            strWhere += " and UserCode = '" + AppGlobal.ChkStr(Bp.LoginUserCode) + "' ";
            // AppGlobal.KeyAll acts as an "all" choice for BuildSNum, CustTypeID and ChargeTypeID.
            // Sending it, or an empty value, adds no condition for that field.
            if (BuildSNum.ToString() != "" && BuildSNum != AppGlobal.KeyAll)
            {
                strWhere += " And BuildSNum = " + AppGlobal.StrToLong(BuildSNum.ToString()).ToString() + " ";
            }

            if (CustID.ToString() != "")
            {
                strWhere += " and CustID = " + AppGlobal.StrToLong(CustID.ToString()).ToString() + " ";
            }
            if (RoomID.ToString() != "")
            {
                strWhere += " and RoomID = " + AppGlobal.StrToLong(RoomID.ToString()).ToString() + " ";
            }
            if (ParkIDs.ToString() != "")
            {
                // ParkIDs and CostID may hold several IDs. ToIdList turns them into a numeric
                // comma list for an "in (…)" test.
                strWhere += " and ParkID in(" + ToIdList(ParkIDs.ToString()) + ") ";
            }
            if (CustTypeID.ToString() != "" && CustTypeID != AppGlobal.KeyAll)
            {
                strWhere += " And CustTypeID = " + AppGlobal.StrToLong(CustTypeID.ToString()).ToString() + " ";
            }
            if (ChargeTypeID.ToString() != "" && ChargeTypeID != AppGlobal.KeyAll)
            {
                strWhere += " And ChargeTypeID = " + AppGlobal.StrToLong(ChargeTypeID.ToString()).ToString() + " ";
            }
            if (CostID.ToString() != "")
            {
                strWhere += " and CostID in ( " + ToIdList(CostID.ToString()) + " )";
            }
            if (IsPay.ToString() != "")
            {
                strWhere += " and IsPay = " + AppGlobal.StrToInt(AppGlobal.ChkStr(IsPay.ToString())).ToString() + " ";
            }
            // StartDate and EndDate bound AccountsDueDate by whole days, in the same way
            // BankSurrList bounds BeginDate.
            string p_beginDate1 = AppGlobal.StrDateToDate(AppGlobal.ChkStr(StartDate.ToString()));
            string p_beginDate2 = AppGlobal.StrDateToDate(AppGlobal.ChkStr(EndDate.ToString()));
            if (p_beginDate1 != "")
            {
                strWhere += " and datediff(day,'" + AppGlobal.ChkStr(p_beginDate1) + "',AccountsDueDate) >= 0 ";
            }
            if (p_beginDate2 != "")
            {
                strWhere += " and datediff(day,'" + AppGlobal.ChkStr(p_beginDate2) + "',AccountsDueDate) <= 0 ";
            }
            // The FeesDueDate range is applied only when both ends are given. With only one end,
            // no FeesDueDate condition is added at all.
            if (FeesDueDateStart != "" && FeesDueDateEnd != "")
            {
                strWhere += " and FeesDueDate between '" + AppGlobal.StrDateToDate(FeesDueDateStart) + "' and '" + AppGlobal.StrDateToDate(FeesDueDateEnd) + "'";
            }
            // These two conditions are always appended: only rows with an outstanding DebtsAmount
            // above 0, with a null treated as 0, and with IsLockBank = 1 are listed.
            strWhere += " and isnull(DebtsAmount,0) > 0 and IsLockBank= 1";
            // hiIsSelectSQL "-1" replaces the whole filter with the always-false "1<0". The grid
            // then comes back empty, and Bp.LoginExcelSQL receives that same empty filter.
            if (hiIsSelectSQL == "-1") strWhere = " and 1<0 ";
            Bp.LoginExcelSQL = strWhere;
            string viewName = "view_HSPR_BankFeesSearch_Filter";
            // This list reads through the Burst_Charge read connection and is keyed and sorted on
            // IID.
            DataSet list = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Read, out PageCount, out RecordCount, strWhere.ToString(), Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), @"IID", 0, viewName, @"IID");
            return JSONHelper.ToEasyUiGrid(list);
        }

        /// <summary>
        /// Turns a comma-separated ID string into a numeric list. Each piece is trimmed of spaces
        /// and single quotes, empty pieces are dropped, and the rest are converted with
        /// AppGlobal.StrToLong. For example, " 12,'34',," becomes "12,34".
        /// </summary>
        private static string ToIdList(string ids)
        {
            return string.Join(",", ids.Split(',')
                .Select(s => s.Trim(' ', '\''))
                .Where(s => s != "")
                .Select(s => AppGlobal.StrToLong(s).ToString()));
        }

        /// <summary>
        /// Sets the pay flag on every fee row that matches the request's filters, through one
        /// HSPR_BankFeesSearch_UpdateAllIsPay call. The filters mirror those of BankFeesSearchList,
        /// except for the parking, fee-due-date and lock conditions.
        /// </summary>
        private string UpdateAllIsPay(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            try
            {
                string hiIsSelectSQL = "";
                if (Data.Columns.Contains("hiIsSelectSQL"))
                {
                    hiIsSelectSQL = row["hiIsSelectSQL"].ToString();
                }
                String CustID = "";
                if (Data.Columns.Contains("CustID"))
                {
                    CustID = row["CustID"].ToString();
                }
                String RoomID = "";
                if (Data.Columns.Contains("RoomID"))
                {
                    RoomID = row["RoomID"].ToString();
                }
                String CostID = "";
                if (Data.Columns.Contains("CostID"))
                {
                    CostID = row["CostID"].ToString();
                }
                String BuildSNum = "";
                if (Data.Columns.Contains("BuildSNum"))
                {
                    BuildSNum = row["BuildSNum"].ToString();
                }
                String CustTypeID = "";
                if (Data.Columns.Contains("CustTypeID"))
                {
                    CustTypeID = row["CustTypeID"].ToString();
                }

                String ChargeTypeID = "";
                if (Data.Columns.Contains("ChargeTypeID"))
                {
                    ChargeTypeID = row["ChargeTypeID"].ToString();
                }
                String IsPay = "";
                if (Data.Columns.Contains("IsPay"))
                {
                    IsPay = row["IsPay"].ToString();
                }
                String StartDate = "";
                if (Data.Columns.Contains("StartDate"))
                {
                    StartDate = row["StartDate"].ToString();
                }
                String EndDate = "";
                if (Data.Columns.Contains("EndDate"))
                {
                    EndDate = row["EndDate"].ToString();
                }


                // This filter qualifies its columns with the aliases a, d, e and m, unlike the
                // view-based list. The statement built by HSPR_BankFeesSearch_UpdateAllIsPay must
                // define those aliases, so new conditions must use them too.
                string strWhere = " and a.CommID = " + AppGlobal.StrToInt(Bp.LoginCommID).ToString() + " and IsNoPay = 0 ";
                strWhere += " and a.UserCode = '" + AppGlobal.ChkStr(Bp.LoginUserCode) + "' ";
                if (BuildSNum.ToString() != "")
                {
                    if (BuildSNum.ToString() != AppGlobal.KeyAll)
                    {
                        strWhere += " And e.BuildSNum = " + AppGlobal.StrToLong(BuildSNum.ToString()).ToString() + " ";
                    }
                }
                if (CustID.ToString() != "")
                {
                    strWhere += " and a.CustID = " + AppGlobal.StrToLong(CustID.ToString()).ToString() + " ";
                }
                if (RoomID.ToString() != "")
                {
                    strWhere += " and a.RoomID = " + AppGlobal.StrToLong(RoomID.ToString()).ToString() + " ";
                }
                if (CustTypeID.ToString() != "")
                {
                    if (CustTypeID.ToString() != AppGlobal.KeyAll)
                    {
                        strWhere += " And d.CustTypeID = " + AppGlobal.StrToLong(CustTypeID.ToString()).ToString() + " ";
                    }
                }
                if (ChargeTypeID.ToString() != "")
                {
                    if (ChargeTypeID.ToString() != AppGlobal.KeyAll)
                    {
                        strWhere += " And e.ChargeTypeID = " + AppGlobal.StrToLong(ChargeTypeID.ToString()).ToString() + " ";
                    }

                }
                if (CostID.ToString() != "")
                {
                    strWhere += " and a.CostID in (" + ToIdList(CostID.ToString()) + ") ";
                }
                string p_beginDate1 = AppGlobal.StrDateToDate(StartDate.ToString());
                string p_beginDate2 = AppGlobal.StrDateToDate(EndDate.ToString());
                if (p_beginDate1 != "")
                {
                    strWhere += " and datediff(day,'" + AppGlobal.ChkStr(p_beginDate1) + "',m.AccountsDueDate) >= 0 ";
                }
                if (p_beginDate2 != "")
                {
                    strWhere += " and datediff(day,'" + AppGlobal.ChkStr(p_beginDate2) + "',m.AccountsDueDate) <= 0 ";
                }
                // The positive-debt condition is always included, so rows with no outstanding
                // amount are never changed here.
                strWhere += " and isnull(m.DebtsAmount,0) > 0 ";
                if (IsPay.ToString() != "")
                {
                    strWhere += " and a.IsPay = " + AppGlobal.StrToInt(AppGlobal.ChkStr(IsPay.ToString())).ToString() + " ";
                }
                int p_IsNoPay = 0;
                // p_IsNoPay is the value written to the matching rows. It stays 0 when the column
                // is absent.
                if (Data.Columns.Contains("IsNoPay")) p_IsNoPay = AppGlobal.StrToInt(row["IsNoPay"].ToString());
                // All matching rows are changed in one call. Any exception while reading fields or
                // updating returns "false".
                new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_BankFeesSearch_UpdateAllIsPay(strWhere, p_IsNoPay);
                return "true";
            }
            catch
            {
                return "false";
            }

        }


        /// <summary>
        /// Sets the pay flag to IsNoPay for each fee row whose IID is listed in the AllData JSON
        /// array, with one HSPR_BankFeesSearch_UpdateIsPay call per row.
        /// </summary>
        private string UpdateIsPay(DataTable Data)
        {
            DataRow row = Data.Rows[0];
            String AllData = "";
            if (Data.Columns.Contains("AllData"))
            {
                AllData = row["AllData"].ToString();
            }

            // IsNoPay defaults to 0 when the column is absent, so such a request writes 0 to every
            // listed row.
            int p_IsNoPay = 0;
            if (Data.Columns.Contains("IsNoPay"))
            {
                p_IsNoPay = AppGlobal.StrToInt(row["IsNoPay"].ToString());
            }
            DataTable JsonTable = JSONHelper.JsonToDataTable(AllData);
            if (JsonTable.Rows.Count > 0)
            {
                try
                {

                    foreach (DataRow info in JsonTable.Rows)
                    {
                        // Unlike BankNoPayDelete, an IID that converts to 0 is not skipped; it is
                        // still passed to the update.
                        long IID = AppGlobal.StrToLong(info["IID"].ToString());
                        new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_BankFeesSearch_UpdateIsPay(IID, p_IsNoPay);
                    }
                    return "true";
                }
                catch
                {
                    return "false";
                }
            }
            else
            {
                // An array with no rows returns "true" here, whereas the other AllData handlers
                // return a failure text for the same case.
                return "true";

            }
        }

        /// <summary>
        /// 购房扣款通知批量表（银行划扣日志表）
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string BankRecordBatchList(DataTable Data)
        {
            int PageCount;
            int RecordCount;
            //图表-查询功能
            DataRow row = Data.Rows[0];
            // SurrID is read from the optional column and always applied as a condition, so the
            // list covers one batch at a time within the login community.
            String SurrID = "";
            if (Data.Columns.Contains("SurrID"))
            {
                SurrID = row["SurrID"].ToString();
            }
            String IsSucc = "";
            if (Data.Columns.Contains("IsSucc"))
            {
                IsSucc = row["IsSucc"].ToString();
            }

            string strWhere = " and CommID = " + AppGlobal.StrToInt(Bp.LoginCommID).ToString() + " ";
            strWhere += " and SurrID = " + AppGlobal.StrToLong(SurrID.ToString()).ToString() + " ";
            if (IsSucc != "")
            {
                // isnull(IsSucc,0) counts a null as 0. A filter of "0" therefore returns rows with
                // no result recorded as well as rows marked 0.
                strWhere += " and isnull(IsSucc,0) = " + AppGlobal.StrToInt(IsSucc.ToString()).ToString() + " ";
            }
            string viewName = "view_HSPR_BankRecordBatch_Filter";
            // page and rows are required, and the list is keyed and sorted on IID through the
            // Burst_Charge read connection.
            DataSet list = BaseGetData.GetList(Bp.ContionString_Burst_Charge_Read, out PageCount, out RecordCount, strWhere.ToString(), Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), @"IID", 0, viewName, @"IID");
            return JSONHelper.ToEasyUiGrid(list);
        }

        /// <summary>
        /// 购房扣款通明细
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string BankRecordDetailList(DataTable Data)
        {
            int PageCount;
            int RecordCount;
            //图表-查询功能
            DataRow row = Data.Rows[0];
            String SurrID = "";
            if (Data.Columns.Contains("SurrID"))
            {
                SurrID = row["SurrID"].ToString();
            }
            String CustID = "";
            if (Data.Columns.Contains("CustID"))
            {
                CustID = row["CustID"].ToString();
            }
            String BankAccount = "";
            if (Data.Columns.Contains("BankAccount"))
            {
                BankAccount = row["BankAccount"].ToString();
            }
            String BankIDs = "";
            if (Data.Columns.Contains("BankIDs"))
            {
                BankIDs = row["BankIDs"].ToString();
            }
            // The two IDs are converted before the filter is built. SurrID is always applied,
            // while CustID is added only when it converts to a value above 0.
            long p_SurrID = AppGlobal.StrToLong(SurrID.ToString());
            long p_CustID = AppGlobal.StrToLong(CustID.ToString());
            string strWhere = " ";
            strWhere += " and SurrID = " + p_SurrID.ToString();
            if (p_CustID > 0L)
            {
                strWhere += " and CustID = " + p_CustID.ToString();
            }
            // BankAccount and BankIDs are matched exactly, not with the substring patterns used by
            // the customer lists. A partial account number therefore finds nothing here.
            if (BankAccount != "")
            {
                strWhere += " and BankAccount = '" + AppGlobal.ChkStr(BankAccount) + "' ";
            }
            if (BankIDs != "")
            {
                strWhere += " and BankIDs = '" + AppGlobal.ChkStr(BankIDs) + "' ";
            }
            string viewName = "view_HSPR_BankRecordDetail_Filter";
            // This detail list reads through Bp.LoginSQLConnStr, unlike the batch list, and is
            // keyed and sorted on IID.
            DataSet list = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out RecordCount, strWhere.ToString(), Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), @"IID", 0, viewName, @"IID");
            return JSONHelper.ToEasyUiGrid(list);
        }

    }
}
