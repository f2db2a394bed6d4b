/*
 * Maintains account-subject settings per organisation and community. Operate resolves the
 * community and connection, then lists them, deletes one by ConfigID, or inserts one built from
 * nineteen optional request columns. CommID and ContionString are stored in fields during Operate
 * and then read by List, so List must run after that setup, as it does inside the switch. List
 * turns optional cost and subject filters, plus the organisation and community scope, into a WHERE
 * fragment and returns one page of a filter view as EasyUI grid JSON. Add reports only "true" or
 * "false"; delete reports a true| or false| prefixed message.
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
    public class RALLETORConfigAccSubj : PubInfo
    {
        /// <summary>
        /// Session helper supplying the login's community, corporation and organisation code and
        /// the main charge connection string.
        /// </summary>
        private BasePage Bp = new BasePage();
        /// <summary>
        /// Connection for every database call in this class. Operate assigns it before dispatch.
        /// </summary>
        private string ContionString = "";
        /// <summary>
        /// Resolved community. List reads this field instead of the request's CommID column.
        /// </summary>
        private int CommID = 0;
        public override string Operate(string OpType, System.Data.DataTable Data)
        {
            string strMessage = "";
            Libraries.EasyUiTree easyTree = new Libraries.EasyUiTree();
            DataSet ds = new DataSet();
            // Only row 0 of the request table is read. A table with no rows makes this throw
            // before anything else happens.
            DataRow Datarow = Data.Rows[0];

            System.Text.StringBuilder strSql = new StringBuilder();
            //获取参数值
            string commID = "";
            if (Data.Columns.Contains("CommID"))
            {
                commID = Datarow["CommID"].ToString();
            }
            // Without a CommID column the empty string is parsed. Whenever the result is 0, the
            // login community is taken instead, so a login community of "7" gives CommID 7.
            CommID = AppGlobal.StrToInt(commID);
            if (CommID == 0)
            {
                CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            }
            ContionString = Bp.ContionString_Burst_Charge_Main;
            //有社区时使用社区分库连接，否则使用主库连接
            if (CommID > 0)
            {
                ContionString = Libraries.核心.Burst.GetCommBurstConnectonStr(
                    CommID.ToString(), Bp.LoginCorpID);
            }
            // Dispatch is case-sensitive. An unmatched OpType returns the empty string set at the
            // top.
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
                        // Delete here is keyed by ConfigID, not IID. A value of 0 or less returns
                        // the false message without touching the database.
                        long iConfigID = AppGlobal.StrToLong(configID);
                        if (iConfigID > 0)
                        {
                            // Not wrapped in try, so an exception from the delete reaches the
                            // caller instead of becoming a false result.
                            new BusinessRule.VelneRo(ContionString).RALLETORVoucher_ConfigAccSubj_Delete(iConfigID);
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
                            // The organisation code comes from the login, so the request cannot
                            // choose which organisation a new setting belongs to.
                            string organCode = Bp.LoginOrganCorp;

                            string subjectSetTypeTemp = "";
                            if (Data.Columns.Contains("SubjectSetType"))
                            {
                                subjectSetTypeTemp = Datarow["SubjectSetType"].ToString();
                            }
                            // SubjectSetType becomes an int, CorpCostID a long and TaxRate a
                            // decimal. The other sixteen values pass through as raw strings and
                            // stay empty when their column is absent.
                            int subjectSetType = AppGlobal.StrToInt(subjectSetTypeTemp);
                            string corpCostIDTemp = "";
                            if (Data.Columns.Contains("CorpCostID"))
                            {
                                corpCostIDTemp = Datarow["CorpCostID"].ToString();
                            }
                            // When the CorpCostID column is absent, StrToLong receives an empty
                            // string.
                            long corpCostID = AppGlobal.StrToLong(corpCostIDTemp);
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
                            // TaxRate is passed on exactly as StrToDec returns it. No scaling
                            // happens here, so the stored value is whatever form the client sent.
                            decimal taxRate = AppGlobal.StrToDec(taxRateTemp);
                            string taxAccSubjCode = "";
                            if (Data.Columns.Contains("TaxAccSubjCode"))
                            {
                                taxAccSubjCode = Datarow["TaxAccSubjCode"].ToString();
                            }
                            string cashFlowCode = "";
                            if (Data.Columns.Contains("CashFlowCode"))
                            {
                                cashFlowCode = Datarow["CashFlowCode"].ToString();
                            }
                            string cashFlow2Code = "";
                            if (Data.Columns.Contains("CashFlow2Code"))
                            {
                                cashFlow2Code = Datarow["CashFlow2Code"].ToString();
                            }
                            string fitemssCode = "";
                            if (Data.Columns.Contains("FitemssCode"))
                            {
                                fitemssCode = Datarow["FitemssCode"].ToString();
                            }
                            string uFCustCode = "";
                            if (Data.Columns.Contains("UFCustCode"))
                            {
                                uFCustCode = Datarow["UFCustCode"].ToString();
                            }
                            string uFDepCode = "";
                            if (Data.Columns.Contains("UFDepCode"))
                            {
                                uFDepCode = Datarow["UFDepCode"].ToString();
                            }
                            string uFCorpCode = "";
                            if (Data.Columns.Contains("UFCorpCode"))
                            {
                                uFCorpCode = Datarow["UFCorpCode"].ToString();
                            }
                            string currentItemCode = "";
                            if (Data.Columns.Contains("CurrentItemCode"))
                            {
                                currentItemCode = Datarow["CurrentItemCode"].ToString();
                            }
                            string fundPropertyCode = "";
                            if (Data.Columns.Contains("FundPropertyCode"))
                            {
                                fundPropertyCode = Datarow["FundPropertyCode"].ToString();
                            }
                            string propertyIncomeCode = "";
                            if (Data.Columns.Contains("PropertyIncomeCode"))
                            {
                                propertyIncomeCode = Datarow["PropertyIncomeCode"].ToString();
                            }
                            string rollProjetCode = "";
                            if (Data.Columns.Contains("RollProjetCode"))
                            {
                                rollProjetCode = Datarow["RollProjetCode"].ToString();
                            }
                            string taxRateTypeCode = "";
                            if (Data.Columns.Contains("TaxRateTypeCode"))
                            {
                                taxRateTypeCode = Datarow["TaxRateTypeCode"].ToString();
                            }
                            string realtyProjectCode = "";
                            if (Data.Columns.Contains("RealtyProjectCode"))
                            {
                                realtyProjectCode = Datarow["RealtyProjectCode"].ToString();
                            }
                            string houseTypeCode = "";
                            if (Data.Columns.Contains("HouseTypeCode"))
                            {
                                houseTypeCode = Datarow["HouseTypeCode"].ToString();
                            }
                            string supplierCode = "";
                            if (Data.Columns.Contains("SupplierCode"))
                            {
                                supplierCode = Datarow["SupplierCode"].ToString();
                            }
                            
                            // The 21 arguments are positional, and long runs of them are strings.
                            // Reordering either this call or the Insert signature would store
                            // codes in the wrong columns without any compile error.
                            new BusinessRule.VelneRo(ContionString).RALLETORVoucher_ConfigAccSubj_Insert(organCode, CommID, subjectSetType, corpCostID, accSubjCode, taxRate, taxAccSubjCode,
                                                                                cashFlowCode, cashFlow2Code, fitemssCode, uFCustCode, uFDepCode, uFCorpCode, currentItemCode, fundPropertyCode,
                                                                                propertyIncomeCode, rollProjetCode, taxRateTypeCode, realtyProjectCode, houseTypeCode, supplierCode);
                            strMessage = "true";
                        }
                        catch
                        {
                            // Any failure in reading values or inserting, including a database
                            // error, collapses into "false" with no message.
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
            // CostName, AccSubjCode and AccSubjName are optional filters. The page and rows
            // columns are required by the paging call at the end.
            System.Data.DataRow dataRow = Data.Rows[0];

            string costName = "";
            if (Data.Columns.Contains("CostName"))
            {
                costName = dataRow["CostName"].ToString();
            }

            string accSubjCode = "";
            if (Data.Columns.Contains("AccSubjCode"))
            {
                accSubjCode = dataRow["AccSubjCode"].ToString();
            }

            string accSubjName = "";
            if (Data.Columns.Contains("AccSubjName"))
            {
                accSubjName = dataRow["AccSubjName"].ToString();
            }
            
            // The fragment grows by appending clauses that each start with "and".
            string wherestr = " ";
            string organCode = Bp.LoginOrganCorp;

            int commID = CommID;
            // For CommID 7 and organisation code X, this adds " and isnull(CommID,0) = 7 and
            // isnull(OrganCode,'') = 'X' ". A NULL CommID counts as 0 and a NULL OrganCode as an
            // empty code.
            if (commID > 0)
            {
                wherestr += " and isnull(CommID,0) = " + commID.ToString() + " and isnull(OrganCode,'') = '" + organCode + "' ";
            }
            else
            {
                // Without a community, only rows with CommID exactly 0 match. NULL CommID rows
                // drop out here, while the other branch maps them to 0.
                wherestr += " and CommID = 0 and isnull(OrganCode,'') = '" + organCode + "' ";
            }

            // Each text filter is a contains match. The trimmed value goes through ToWildcard, and
            // then apostrophes are doubled so the value stays inside the quoted literal.
            if (costName.ToString().Trim() != "")
            {
                wherestr = wherestr + " And CostName like '%" + AppGlobal.ToWildcard(costName.ToString().Trim()).Replace("'", "''") + "%'";
            }

            if (accSubjCode.ToString().Trim() != "")
            {
                wherestr = wherestr + " And AccSubjCode like '%" + AppGlobal.ToWildcard(accSubjCode.ToString().Trim()).Replace("'", "''") + "%'";
            }

            if (accSubjName.ToString().Trim() != "")
            {
                wherestr = wherestr + " And AccSubjName like '%" + AppGlobal.ToWildcard(accSubjName.ToString().Trim()).Replace("'", "''") + "%'";
            }

            int pageCount;
            int recordCount;
            // Reads one page of view_RALLETORVoucher_ConfigAccSubj_Filter. Convert.ToInt32 throws
            // if page or rows is missing, DBNull or non-numeric, and the grid is built from
            // whatever DataSet GetList returns.
            DataSet dataSet = BaseGetData.GetList(ContionString, out pageCount, out recordCount,
                                                  wherestr.ToString(),
                                                  System.Convert.ToInt32(dataRow["page"]),
                                                  System.Convert.ToInt32(dataRow["rows"].ToString()), "SubjectSetType,CorpCostID", 0,
                                                  "view_RALLETORVoucher_ConfigAccSubj_Filter", "ConfigID");
            // The DataSet becomes EasyUI grid JSON, which is returned unchanged to Operate's
            // caller.
            string strGrid = JSONHelper.ToEasyUiGrid(dataSet);
            return strGrid;
        }
    }
}
