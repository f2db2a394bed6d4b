/*
 * Processes RALLETORVoucher_CashAccount records by OpType: a filtered, paged list, a delete by
 * IID, or an insert of cash account ID, code and name. Operate sets CommID from the request, or
 * from the login if the request value parses to 0. It then chooses the connection to match and
 * keeps both in fields for List. The insert receives code, name and ID in that order, which
 * differs from the order in which they are read. List searches only by code and name.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

namespace Libraries
{
    public class RALLETORCashAccount : PubInfo
    {
        /// <summary>
        /// Login details and main charge connection string come from here.
        /// </summary>
        BasePage Bp = new BasePage();
        /// <summary>
        /// Operate writes these for each request and List reads them afterwards.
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
            // An empty request table throws here; every branch uses only the first row.
            DataRow Dr = Data.Rows[0];
            StringBuilder SbQuery = new StringBuilder();
            string StrCommID = "";
            if (Data.Columns.Contains("CommID"))
            {
                StrCommID = Dr["CommID"].ToString();
            }
            CommID = AppGlobal.StrToInt(StrCommID);
            // Falls back to the login's CommID when the request's parses to 0.
            if (CommID == 0)
            {
                CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            }
            ContionString = Bp.ContionString_Burst_Charge_Main;
            // Any CommID except 0, negative included, uses its own connection from 核心.Burst.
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


            // OpType values not listed below produce an empty string.
            switch (OpType)
            {
                case "List":
                    result  = this.List(Data);
                    break;
                case "delete":
                    // A positive IID is required; otherwise the failure message returns with no
                    // database call, and delete exceptions are left uncaught.
                    if ( StrIID > 0)
                    {
                        new BusinessRule.VelneRo(ContionString).RALLETORVoucher_CashAccount_Delete(StrIID);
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
                        // Taken from the login so that List and the insert agree on the
                        // organization.
                        string OrganCode = Bp.LoginOrganCorp;

                        string CashAccountID = "";
                        if (Data.Columns.Contains("CashAccountID"))
                        {
                            CashAccountID = Dr["CashAccountID"].ToString();
                        }
                        string CashAccountCode = "";
                        if (Data.Columns.Contains("CashAccountCode"))
                        {
                            CashAccountCode = Dr["CashAccountCode"].ToString();
                        }
                        string CashAccountName = "";
                        if (Data.Columns.Contains("CashAccountName"))
                        {
                            CashAccountName = Dr["CashAccountName"].ToString();
                        }
                        // The argument order here is code, name, ID, not the ID, code, name order
                        // used to read them; StrIID is passed without a positive check.
                        new BusinessRule.VelneRo(ContionString).RALLETORVoucher_CashAccount_Insert(StrIID, OrganCode, CommID, CashAccountCode, CashAccountName, CashAccountID);
                        result = "true";
                    }
                    catch
                    {
                        // Any exception turns into "false" with no message.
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

            string CashAccountCode = "";

            if (Data.Columns.Contains("CashAccountCode"))
            {
                CashAccountCode = SvrRow["CashAccountCode"].ToString();
            }
            string CashAccountName = "";
            if (Data.Columns.Contains("CashAccountName"))
            {
                CashAccountName = SvrRow["CashAccountName"].ToString();
            }

            string SqlWhere = " ";
            string UserName = Bp.LoginOrganCorp;
            // CommID comes from Operate's stored value for this request.
            int StrCommID = CommID;
            // CommID 9 with organization F01 adds " and isnull(CommID,0) = 9 and
            // isnull(OrganCode,'') = 'F01' "; CommID 0 or less goes to the else branch.
            if (StrCommID > 0)
            {
                SqlWhere += " and isnull(CommID,0) = " + StrCommID.ToString() + " and isnull(OrganCode,'') = '" + UserName.ToString() + "' ";
            }
            else
            {
                // Rows with a NULL CommID are excluded by the = 0 test.
                SqlWhere += " and CommID = 0 and isnull(OrganCode,'') = '" + UserName.ToString() + "' ";
            }
            if (CashAccountCode.ToString().Trim() != "")
            {
                // Quotes are doubled once ToWildcard has run, so it's becomes it''s inside the
                // like pattern.
                SqlWhere += " And CashAccountCode like '%" + AppGlobal.ToWildcard(CashAccountCode.ToString().Trim()).Replace("'", "''") + "%'";
            }
            if (CashAccountName.ToString().Trim() != "")
            {
                SqlWhere += " And CashAccountName like '%" + AppGlobal.ToWildcard(CashAccountName.ToString().Trim()).Replace("'", "''") + "%'";
            }

            // page and rows must be present integers, or the exception leaves List; results come
            // from view_RALLETORVoucher_CashAccount_Filter.
            DataSet ds = BaseGetData.GetList(ContionString, out rtpagecount, out rtrecordcount, SqlWhere.ToString(), Convert.ToInt32(SvrRow["page"]), Convert.ToInt32(SvrRow["rows"].ToString()), "IID", 0, "view_RALLETORVoucher_CashAccount_Filter", "IID");
            // The DataSet is serialized to grid JSON for Operate to return.
            string toEasyUiGrid = JSONHelper.ToEasyUiGrid(ds);
            return toEasyUiGrid;
        }
    }
}
