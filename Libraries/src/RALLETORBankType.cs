/*
 * Handles RALLETORVoucher_BankType records: OpType picks a paged, filtered list, a delete by IID,
 * or an insert of bank type code, name and ID. Operate first fixes CommID, from the request or
 * else from the login, and selects the connection for it. It stores both in fields, and List uses
 * them to pick the database and scope its query. Writes return "true" or "false" text, and List
 * returns grid JSON.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

namespace Libraries
{
    public class RALLETORBankType : PubInfo
    {
        /// <summary>
        /// Holds the login values and the main charge connection string used as fallbacks.
        /// </summary>
        BasePage Bp = new BasePage();
        /// <summary>
        /// Set at the top of Operate and read in List, so their values belong to the current
        /// request.
        /// </summary>
        string ContionString = "";
        int CommID = 0;

        /// <summary>
        /// 操作
        /// </summary>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";
            EasyUiTree Eut = new EasyUiTree();
            DataSet Ds = new DataSet();
            // Reads only the first row; an empty table throws.
            DataRow Dr = Data.Rows[0];
            StringBuilder SbQuery = new StringBuilder();
            string StrCommID = "";
            if (Data.Columns.Contains("CommID"))
            {
                StrCommID = Dr["CommID"].ToString();
            }
            CommID = AppGlobal.StrToInt(StrCommID);
            // A CommID that parses to 0 is replaced by the login's.
            if (CommID == 0)
            {
                CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            }
            ContionString = Bp.ContionString_Burst_Charge_Main;
            // Connection choice: CommID 0 stays on the main charge connection, and any other value
            // uses the one 核心.Burst returns for it.
            if (CommID != 0)
            {
                ContionString = 核心.Burst.GetCommBurstConnectonStr(CommID.ToString(), Bp.LoginCorpID);
            }
            string IID = "";
            if (Data.Columns.Contains("IID"))
            {
                IID = Dr["IID"].ToString();
            }
            Int64 StrIID = AppGlobal.StrToLong(IID);


            // Returns the empty string when OpType is none of the three handled values.
            switch (OpType)
            {
                case "List":
                    result  = this.List(Data);
                    break;
                case "delete":
                    // Deletes only when IID is positive; otherwise the failure message comes back.
                    // Errors from the delete are not caught.
                    if ( StrIID > 0)
                    {
                        new BusinessRule.VelneRo(ContionString).RALLETORVoucher_BankType_Delete(StrIID);
                        result = "true|删除成功";
                    }
                    else
                    {
                        result = "false|没有要删除的数据!";
                    }
                    break;
                case "add":
                    //保存
                    try
                    {
                        // Organization is fixed by the login, not the request.
                        string OrganCode = Bp.LoginOrganCorp;

                        string BankTypeCode = "";
                        if (Data.Columns.Contains("BankTypeCode"))
                        {
                            BankTypeCode = Dr["BankTypeCode"].ToString();
                        }
                        string BankTypeName = "";
                        if (Data.Columns.Contains("BankTypeName"))
                        {
                            BankTypeName = Dr["BankTypeName"].ToString();
                        }
                        string BankTypeID = "";
                        if (Data.Columns.Contains("BankTypeID"))
                        {
                            BankTypeID = Dr["BankTypeID"].ToString();
                        }
                        // StrIID goes through with no positive check, and absent columns become
                        // empty strings.
                        new BusinessRule.VelneRo(ContionString).RALLETORVoucher_BankType_Insert(StrIID, OrganCode, CommID, BankTypeCode, BankTypeName, BankTypeID);
                        result = "true";
                    }
                    catch
                    {
                        // Every failure in the add branch is reported only as "false".
                        result = "false";
                    }
                    break;

            }
            return result;
        }
       
        /// <summary>
        /// 列表
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string List(DataTable Data)
        {
            int rtpagecount;
            int rtrecordcount;
            DataRow SvrRow = Data.Rows[0];

            string BankTypeCode = "";

            if (Data.Columns.Contains("BankTypeCode"))
            {
                BankTypeCode = SvrRow["BankTypeCode"].ToString();
            }
            string BankTypeName = "";
            if (Data.Columns.Contains("BankTypeName"))
            {
                BankTypeName = SvrRow["BankTypeName"].ToString();
            }

            string SqlWhere = " ";
            string UserName = Bp.LoginOrganCorp;
            // The stored CommID from Operate scopes the list.
            int StrCommID = CommID;
            // CommID 5 and organization E03 give " and isnull(CommID,0) = 5 and
            // isnull(OrganCode,'') = 'E03' "; zero or negative values use the next branch.
            if (StrCommID > 0)
            {
                SqlWhere += " and isnull(CommID,0) = " + StrCommID.ToString() + " and isnull(OrganCode,'') = '" + UserName.ToString() + "' ";
            }
            else
            {
                // Only rows stored with CommID 0 match; NULL values do not.
                SqlWhere += " and CommID = 0 and isnull(OrganCode,'') = '" + UserName.ToString() + "' ";
            }
            if (BankTypeCode.ToString().Trim() != "")
            {
                // Doubling quotes after ToWildcard keeps input like it's in the literal as it''s.
                SqlWhere += " And BankTypeCode like '%" + AppGlobal.ToWildcard(BankTypeCode.ToString().Trim()).Replace("'", "''") + "%'";
            }
            if (BankTypeName.ToString().Trim() != "")
            {
                SqlWhere += " And BankTypeName like '%" + AppGlobal.ToWildcard(BankTypeName.ToString().Trim()).Replace("'", "''") + "%'";
            }

            // A missing or non-numeric page or rows value throws here, with no catch; data is read
            // from view_RALLETORVoucher_BankType_Filter.
            DataSet ds = BaseGetData.GetList(ContionString, out rtpagecount, out rtrecordcount, SqlWhere.ToString(), Convert.ToInt32(SvrRow["page"]), Convert.ToInt32(SvrRow["rows"].ToString()), "IID", 0, "view_RALLETORVoucher_BankType_Filter", "IID");
            // The grid JSON from the DataSet is returned as is.
            string toEasyUiGrid = JSONHelper.ToEasyUiGrid(ds);
            return toEasyUiGrid;
        }
    }
}
