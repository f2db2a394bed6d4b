/*
 * Maintains charge-mode voucher settings that map a charge mode to subject, tax, bank, cash-flow
 * and other codes for an organisation and community. Operate resolves CommID, switches to the
 * community connection when CommID is non-zero, then lists, deletes, or inserts a setting from
 * thirteen optional request columns. Delete first checks through the filter view that the record
 * belongs to the caller's organisation and community, and only then deletes it. CommID and the
 * connection are fields set in Operate and read by List, so List depends on that setup. List
 * returns one page of the filter view as EasyUI grid JSON.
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
    public class RALLETORConfigChargeMode : PubInfo
    {
        /// <summary>
        /// Session helper giving login community, corporation, organisation code and the main
        /// charge connection.
        /// </summary>
        private BasePage Bp = new BasePage();
        /// <summary>
        /// Connection for all queries and business calls in this class, including the ownership
        /// lookup in delete.
        /// </summary>
        private string ContionString = "";
        /// <summary>
        /// Resolved community, used by both the delete ownership check and List.
        /// </summary>
        private int CommID = 0;
        public override string Operate(string OpType, System.Data.DataTable Data)
        {
            string strMessage = "";
            Libraries.EasyUiTree easyTree = new Libraries.EasyUiTree();
            DataSet ds = new DataSet();
            // Only the first row is read. An empty table throws here.
            DataRow Datarow = Data.Rows[0];

            System.Text.StringBuilder strSql = new StringBuilder();
            //获取参数值
            string commID = "";
            if (Data.Columns.Contains("CommID"))
            {
                commID = Datarow["CommID"].ToString();
            }
            // A parsed 0 falls back to the login community.
            CommID = AppGlobal.StrToInt(commID);
            if (CommID == 0)
            {
                CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            }
            // The test below is CommID != 0, so a negative value also selects the community
            // connection.
            ContionString = Bp.ContionString_Burst_Charge_Main;
            if (CommID != 0)
            {
                ContionString = Libraries.核心.Burst.GetCommBurstConnectonStr(
                    CommID.ToString(), Bp.LoginCorpID);
            }
            // Case-sensitive dispatch. Other OpType values return the empty string.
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
                        // A ConfigID of 0 or less skips both the lookup and the delete.
                        long iConfigID = AppGlobal.StrToLong(configID);
                        if (iConfigID > 0)
                        {
                            int pageCount;
                            int recordCount;
                            // Looks up a one-row page restricted to this ConfigID, the resolved
                            // community and the login organisation. ConfigID 42, CommID 7 and
                            // organisation X give " and ConfigID = 42 and isnull(CommID,0) = 7 and
                            // isnull(OrganCode,'') = 'X' ". Here a CommID of 0 also matches NULL
                            // rows, unlike List's CommID 0 branch.
                            DataSet owned = BaseGetData.GetList(ContionString, out pageCount, out recordCount,
                                                  " and ConfigID = " + iConfigID.ToString() + " and isnull(CommID,0) = " + CommID.ToString() + " and isnull(OrganCode,'') = '" + Bp.LoginOrganCorp + "' ",
                                                  1, 1, "ConfigID", 0,
                                                  "view_RALLETORVoucher_ConfigChargeMode_Filter", "ConfigID");
                            // No table, or no row, means the record does not exist or belongs to
                            // another organisation or community. Either way the same message as
                            // for a bad ID is returned, so callers cannot tell these cases apart.
                            if (owned.Tables.Count == 0 || owned.Tables[0].Rows.Count == 0)
                            {
                                strMessage = "false|没有要删除的数据!";
                            }
                            else
                            {
                                // Reached only after the lookup found a matching row. The delete
                                // call itself takes just the ConfigID. No try surrounds the lookup
                                // or the delete, so their exceptions reach the caller.
                                new BusinessRule.VelneRo(ContionString).RALLETORVoucher_ConfigChargeMode_Delete(iConfigID);
                                strMessage = "true|删除成功";
                            }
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
                            // The organisation code is taken from the login, never from the
                            // request.
                            string organCode = Bp.LoginOrganCorp;
                            string chargeMode = "";
                            if (Data.Columns.Contains("ChargeMode"))
                            {
                                chargeMode = Datarow["ChargeMode"].ToString();
                            }
                            string chargeModeCode = "";
                            if (Data.Columns.Contains("ChargeModeCode"))
                            {
                                chargeModeCode = Datarow["ChargeModeCode"].ToString();
                            }
                            string accSubjCode = "";
                            if (Data.Columns.Contains("AccSubjCode"))
                            {
                                accSubjCode = Datarow["AccSubjCode"].ToString();
                            }
                            string taxRateTemp = "";
                            if (Data.Columns.Contains("TaxRate"))
                            {
                                taxRateTemp = Datarow["TaxRate"].ToString();
                            }
                            // TaxRate is the only value parsed, into a decimal. Every other field
                            // passes through as a raw string, empty when its column is absent.
                            decimal taxRate = AppGlobal.StrToDec(taxRateTemp);
                            string taxAccSubjCode = "";
                            if (Data.Columns.Contains("TaxAccSubjCode"))
                            {
                                taxAccSubjCode = Datarow["TaxAccSubjCode"].ToString();
                            }
                            string bankAccountCode = "";
                            if (Data.Columns.Contains("BankAccountCode"))
                            {
                                bankAccountCode = Datarow["BankAccountCode"].ToString();
                            }
                            string cashAccountCode = "";
                            if (Data.Columns.Contains("CashAccountCode"))
                            {
                                cashAccountCode = Datarow["CashAccountCode"].ToString();
                            }
                            string uFCorpCode = "";
                            if (Data.Columns.Contains("UFCorpCode"))
                            {
                                uFCorpCode = Datarow["UFCorpCode"].ToString();
                            }
                            string cashFlowCode = "";
                            if (Data.Columns.Contains("CashFlowCode"))
                            {
                                cashFlowCode = Datarow["CashFlowCode"].ToString();
                            }
                            string supplierCode = "";
                            if (Data.Columns.Contains("SupplierCode"))
                            {
                                supplierCode = Datarow["SupplierCode"].ToString();
                            }
                            string taxFitemssCode = "";
                            if (Data.Columns.Contains("TaxFitemssCode"))
                            {
                                taxFitemssCode = Datarow["TaxFitemssCode"].ToString();
                            }
                            string uFCustCode = "";
                            if (Data.Columns.Contains("UFCustCode"))
                            {
                                uFCustCode = Datarow["UFCustCode"].ToString();
                            }
                            string payMethodCode = "";
                            if (Data.Columns.Contains("PayMethodCode"))
                            {
                                payMethodCode = Datarow["PayMethodCode"].ToString();
                            }
                            // The fifteen arguments are positional, and all but CommID and taxRate
                            // are strings. The order must match the Insert signature exactly, or
                            // codes land in the wrong columns without a compile error.
                            new BusinessRule.VelneRo(ContionString).RALLETORVoucher_ConfigChargeMode_Insert(organCode, CommID, chargeMode, chargeModeCode, accSubjCode, taxRate, taxAccSubjCode,
                                                                                bankAccountCode, cashAccountCode, uFCorpCode, cashFlowCode, supplierCode, taxFitemssCode, uFCustCode, payMethodCode);
                            strMessage = "true";
                        }
                        catch
                        {
                            // Any failure in reading values or inserting becomes "false" with no
                            // detail.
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
            // ChargeMode and ChargeModeName are optional filters. Page and rows must be present.
            System.Data.DataRow dataRow = Data.Rows[0];

            string chargeMode = "";
            if (Data.Columns.Contains("ChargeMode"))
            {
                chargeMode = dataRow["ChargeMode"].ToString();
            }

            string chargeModeName = "";
            if (Data.Columns.Contains("ChargeModeName"))
            {
                chargeModeName = dataRow["ChargeModeName"].ToString();
            }


            // The fragment is a chain of clauses, each starting with "and".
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
                // This branch matches only rows stored with CommID exactly 0. NULL CommID rows are
                // left out here, though delete's lookup would match them.
                wherestr += " and CommID = 0 and isnull(OrganCode,'') = '" + organCode + "' ";
            }

            // Contains match on the trimmed text after ToWildcard, with apostrophes doubled to
            // keep the literal closed.
            if (chargeMode.ToString().Trim() != "")
            {
                wherestr = wherestr + " And ChargeMode like '%" + AppGlobal.ToWildcard(chargeMode.ToString().Trim()).Replace("'", "''") + "%'";
            }

            if (chargeModeName.ToString().Trim() != "")
            {
                wherestr = wherestr + " And ChargeModeName like '%" + AppGlobal.ToWildcard(chargeModeName.ToString().Trim()).Replace("'", "''") + "%'";
            }
            
            int pageCount;
            int recordCount;
            // Fetches one page of view_RALLETORVoucher_ConfigChargeMode_Filter, the same view used
            // by delete's ownership lookup. Convert.ToInt32 throws on a missing, DBNull or
            // non-numeric page or rows.
            DataSet dataSet = BaseGetData.GetList(ContionString, out pageCount, out recordCount,
                                                  wherestr.ToString(),
                                                  System.Convert.ToInt32(dataRow["page"]),
                                                  System.Convert.ToInt32(dataRow["rows"].ToString()), "ConfigID", 0,
                                                  "view_RALLETORVoucher_ConfigChargeMode_Filter", "ConfigID");
            // Returns the page as EasyUI grid JSON.
            string strGrid = JSONHelper.ToEasyUiGrid(dataSet);
            return strGrid;
        }
    }
}
