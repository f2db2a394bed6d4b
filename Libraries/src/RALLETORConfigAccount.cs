/*
 * Maintains account settings that tie an organisation and community to an account, account code
 * and account book code. Operate resolves CommID from the request or the login and always obtains
 * the community connection before dispatching to list, delete by ConfigID, or add. The resolved
 * CommID and connection live in fields that List reads, so List relies on Operate's setup. List
 * filters on account and account name within the caller's organisation and community and returns
 * one page of the filter view as EasyUI grid JSON.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Text;
using System.Collections.Generic;
using System.Transactions;
using System.Net.Configuration;
using TWTools;
using BusinessRule;
using ELBELIA.DBUtility;
using Model;
using Libraries.核心;

namespace Libraries
{
    public class RALLETORConfigAccount : PubInfo
    {
        /// <summary>
        /// Session helper giving the login community, corporation, organisation code and main
        /// connection string.
        /// </summary>
        private BasePage Bp = new BasePage();
        /// <summary>
        /// Connection for every database call here, assigned in Operate before dispatch.
        /// </summary>
        private string ContionString = "";
        /// <summary>
        /// Resolved community, shared from Operate to List through this field.
        /// </summary>
        private int CommID = 0;
        public override string Operate(string OpType, System.Data.DataTable Data)
        {
            string strMessage = "";
            Libraries.EasyUiTree easyTree = new Libraries.EasyUiTree();
            DataSet ds = new DataSet();
            // Only the first request row is read. An empty table throws at this point.
            DataRow Datarow = Data.Rows[0];

            System.Text.StringBuilder strSql = new StringBuilder();
            //获取参数值
            string commID = "";
            if (Data.Columns.Contains("CommID"))
            {
                commID = Datarow["CommID"].ToString();
            }
            // A parsed value of 0 falls back to the login community, so a row without CommID still
            // works for a logged-in community user.
            CommID = AppGlobal.StrToInt(commID);
            if (CommID == 0)
            {
                CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            }
            // The main connection set here is replaced on the next statement. The community
            // connection is looked up on every request, even when CommID is 0, in which case "0"
            // is passed to the lookup.
            ContionString = Bp.ContionString_Burst_Charge_Main;
            ContionString = Libraries.核心.Burst.GetCommBurstConnectonStr(
                CommID.ToString(), Bp.LoginCorpID);
            // Case-sensitive dispatch. An unknown OpType returns an empty string.
            switch (OpType)
            {
                case "List":
                    strMessage = List(Data);
                    break;
                case "delete":
                    {
                        string configID = "";
                        if (Data.Columns.Contains("ConfigID"))
                        {
                            configID = Datarow["ConfigID"].ToString();
                        }
                        // ConfigID must parse to a positive number, or delete returns the false
                        // message without a database call.
                        long iConfigID = AppGlobal.StrToLong(configID);
                        if (iConfigID > 0)
                        {
                            // Not guarded by try, so a delete failure propagates to the caller.
                            new BusinessRule.VelneRo(ContionString).RALLETORVoucher_ConfigAccount_Delete(iConfigID);
                            strMessage = "true|删除成功";
                        }
                        else
                        {
                            strMessage = "false|没有要删除的数据!";
                        }
                    }
                    break;

                case "add":
                    {
                        try
                        {
                            // The organisation comes from the login, never from the request.
                            string organCode = Bp.LoginOrganCorp;
                            //科目设置编号
                            string account = "";
                            if (Data.Columns.Contains("Account"))
                            {
                                account = Datarow["Account"].ToString();
                            }
                            string accountCode = "";
                            if (Data.Columns.Contains("AccountCode"))
                            {
                                accountCode = Datarow["AccountCode"].ToString();
                            }
                            string accountBookCode = "";
                            if (Data.Columns.Contains("AccountBookCode"))
                            {
                                accountBookCode = Datarow["AccountBookCode"].ToString();
                            }
                            // Account, AccountCode and AccountBookCode pass through as raw
                            // strings, empty when absent. All three are strings, so their order
                            // against the Insert signature matters.
                            new BusinessRule.VelneRo(ContionString).RALLETORVoucher_ConfigAccount_Insert(organCode, CommID, account, accountCode, accountBookCode);
                            strMessage = "true";
                        }
                        catch
                        {
                            // Any failure is reduced to "false" without detail.
                            strMessage = "false";
                        }
                    }
                    break;
            }
            return strMessage;
        }
        //列表查询
        private string List(System.Data.DataTable Data)
        {
            // Account and AccountName are optional filters. The page and rows columns must be
            // present.
            System.Data.DataRow dataRow = Data.Rows[0];

            string account = "";
            if (Data.Columns.Contains("Account"))
            {
                account = dataRow["Account"].ToString();
            }

            string accountName = "";
            if (Data.Columns.Contains("AccountName"))
            {
                accountName = dataRow["AccountName"].ToString();
            }

            string wherestr = " ";
            string organCode = Bp.LoginOrganCorp;

            int commID = CommID;
            // With CommID 7 and organisation X, this adds " and isnull(CommID,0) = 7 and
            // isnull(OrganCode,'') = 'X' ".
            if (commID > 0)
            {
                wherestr += " and isnull(CommID,0) = " + commID.ToString() + " and isnull(OrganCode,'') = '" + organCode + "' ";
            }
            else
            {
                // The CommID 0 branch matches only rows stored with exactly 0, not NULL.
                wherestr += " and CommID = 0 and isnull(OrganCode,'') = '" + organCode + "' ";
            }

            // Contains match. After ToWildcard the value has apostrophes doubled, so an a'b left
            // unchanged by ToWildcard becomes like '%a''b%'.
            if (account.ToString().Trim() != "")
            {
                wherestr = wherestr + " And Account like '%" + AppGlobal.ToWildcard(account.ToString().Trim()).Replace("'", "''") + "%'";
            }

            if (accountName.ToString().Trim() != "")
            {
                wherestr = wherestr + " And AccountName like '%" + AppGlobal.ToWildcard(accountName.ToString().Trim()).Replace("'", "''") + "%'";
            }
            int pageCount;
            int recordCount;
            // Unlike the other classes, "OrganCode,CommID" is passed where they pass other column
            // names. Page and rows go through Convert.ToInt32, which throws on missing, DBNull or
            // non-numeric values.
            DataSet dataSet = BaseGetData.GetList(ContionString, out pageCount, out recordCount,
                                                  wherestr.ToString(),
                                                  System.Convert.ToInt32(dataRow["page"]),
                                                  System.Convert.ToInt32(dataRow["rows"].ToString()), "OrganCode,CommID", 0,
                                                  "view_RALLETORVoucher_ConfigAccount_Filter", "ConfigID");
            // Converts the page to EasyUI grid JSON for the caller.
            string strGrid = JSONHelper.ToEasyUiGrid(dataSet);
            return strGrid;
        }
    }
}
