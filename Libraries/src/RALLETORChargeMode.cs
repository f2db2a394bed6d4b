/*
 * Handles charge-mode records for one community or organisation. Operate picks the community and
 * its database connection from the request row or the login, then dispatches on OpType to list,
 * delete or add. The resolved CommID and connection string are kept in fields, so List, which is
 * called only from Operate, filters and queries with the same community. List builds a WHERE
 * fragment from the login organisation, the community and optional code and name filters, fetches
 * one page of a database view and returns EasyUI grid JSON. Delete returns text prefixed with
 * true| or false|, and add returns only "true" or "false".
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
    public class RALLETORChargeMode : PubInfo
    {
        /// <summary>
        /// Session helper that supplies the login's community, corporation and organisation code
        /// and the main charge connection string.
        /// </summary>
        private BasePage Bp = new BasePage();
        /// <summary>
        /// Operate sets this before any database call, and List reads it afterwards.
        /// </summary>
        private string ContionString = "";
        /// <summary>
        /// Operate fills this from the request or the login. List reads the field rather than the
        /// request row, so it depends on Operate running first.
        /// </summary>
        private int CommID = 0;
        public override string Operate(string OpType, System.Data.DataTable Data)
        {
            string strMessage = "";
            Libraries.EasyUiTree easyTree = new Libraries.EasyUiTree();
            DataSet ds = new DataSet();
            // Only the first row is used. An empty table makes this indexer throw before any
            // operation runs.
            DataRow Datarow = Data.Rows[0];

            System.Text.StringBuilder strSql = new StringBuilder();
            //获取参数值
            string commID = "";
            if (Data.Columns.Contains("CommID"))
            {
                commID = Datarow["CommID"].ToString();
            }
            // A CommID of "15" in the row gives 15 here. When the parsed value is 0, the login's
            // community is used instead.
            CommID = AppGlobal.StrToInt(commID);
            if (CommID == 0)
            {
                CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            }
            // The main charge database is the default. This class tests CommID != 0, so a negative
            // ID also switches to the community's own connection.
            ContionString = Bp.ContionString_Burst_Charge_Main;
            if (CommID != 0)
            {
                ContionString = Libraries.核心.Burst.GetCommBurstConnectonStr(
                    CommID.ToString(), Bp.LoginCorpID);
            }

            string iid = "";
            if (Data.Columns.Contains("IID"))
            {
                iid = Datarow["IID"].ToString();
            }
            // IID is the key for delete and is also passed on add. For delete, a value of 0 or
            // less reports that there is nothing to delete.
            long iIID = AppGlobal.StrToLong(iid);
            // Matching is case-sensitive ("List" is capitalised; "delete" and "add" are not). An
            // unmatched OpType returns the empty string set at the top.
            switch (OpType)
            {
                case "List":
                    strMessage = List(Data);
                    break;
                case "delete":
                    if (iIID > 0)
                    {
                        // This call is outside any try block, so a database failure here
                        // propagates to the caller instead of becoming a false result.
                        new BusinessRule.VelneRo(ContionString).RALLETORVoucher_ChargeMode_Delete(iIID);
                        strMessage = "true|删除成功";
                    }
                    else
                    {
                        strMessage = "false|没有要删除的数据!";
                    }
                    break;

                case "add":
                    {
                        try
                        {
                            // The organisation always comes from the login and never from the
                            // request row, so a new record is tied to the caller's organisation.
                            string organCode = Bp.LoginOrganCorp;
                            string chargeModeCode = "";
                            if (Data.Columns.Contains("ChargeModeCode"))
                            {
                                chargeModeCode = Datarow["ChargeModeCode"].ToString();
                            }
                            string chargeModeName = "";
                            if (Data.Columns.Contains("ChargeModeName"))
                            {
                                chargeModeName = Datarow["ChargeModeName"].ToString();
                            }
                            string chargeModeID = "";
                            if (Data.Columns.Contains("ChargeModeID"))
                            {
                                chargeModeID = Datarow["ChargeModeID"].ToString();
                            }
                            // The arguments are positional and the three codes are all strings, so
                            // their order must match the Insert signature exactly. Any exception
                            // here is reported only as "false".
                            new BusinessRule.VelneRo(ContionString).RALLETORVoucher_ChargeMode_Insert(iIID, organCode, CommID, chargeModeCode, chargeModeName, chargeModeID);
                            strMessage = "true";
                        }
                        catch
                        {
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
            // Filter columns are optional, but the row must carry page and rows, which are read at
            // the end.
            System.Data.DataRow dataRow = Data.Rows[0];

            string chargeModeCode = "";
            if (Data.Columns.Contains("ChargeModeCode"))
            {
                chargeModeCode = dataRow["ChargeModeCode"].ToString();
            }

            string chargeModeName = "";
            if (Data.Columns.Contains("ChargeModeName"))
            {
                chargeModeName = dataRow["ChargeModeName"].ToString();
            }
            
            // The filter is built by appending clauses that each begin with "and".
            string wherestr = " ";
            string organCode = Bp.LoginOrganCorp;

            int commID = CommID;
            // With CommID 15 and organisation code X, the fragment becomes " and isnull(CommID,0)
            // = 15 and isnull(OrganCode,'') = 'X' ". Here a NULL CommID counts as 0.
            if (commID > 0)
            {
                wherestr += " and isnull(CommID,0) = " + commID.ToString() + " and isnull(OrganCode,'') = '" + organCode + "' ";
            }
            else
            {
                // With no community, only rows whose CommID is exactly 0 match. NULL CommID rows
                // are not mapped to 0 in this branch.
                wherestr += " and CommID = 0 and isnull(OrganCode,'') = '" + organCode + "' ";
            }

            if (chargeModeCode.ToString().Trim() != "")
            {
                // The trimmed value goes through ToWildcard, and then each apostrophe is doubled.
                // An input a'b that ToWildcard leaves unchanged ends up as like '%a''b%'.
                wherestr = wherestr + " And ChargeModeCode like '%" + AppGlobal.ToWildcard(chargeModeCode.ToString().Trim()).Replace("'", "''") + "%'";
            }

            if (chargeModeName.ToString().Trim() != "")
            {
                wherestr = wherestr + " And ChargeModeName like '%" + AppGlobal.ToWildcard(chargeModeName.ToString().Trim()).Replace("'", "''") + "%'";
            }
            int pageCount;
            int recordCount;
            // Convert.ToInt32 throws if page or rows is missing, DBNull or not numeric. GetList
            // fills pageCount and recordCount through its out parameters.
            DataSet dataSet = BaseGetData.GetList(ContionString, out pageCount, out recordCount,
                                                  wherestr.ToString(),
                                                  System.Convert.ToInt32(dataRow["page"]),
                                                  System.Convert.ToInt32(dataRow["rows"].ToString()), "IID", 0,
                                                  "view_RALLETORVoucher_ChargeMode_Filter", "IID");
            // The paged DataSet is turned into the JSON an EasyUI datagrid reads, and that string
            // is List's result.
            string strGrid = JSONHelper.ToEasyUiGrid(dataSet);
            return strGrid;
        }
    }
}
