/*
 * Maintains customer voucher settings for an organisation and community. Operate resolves CommID
 * and the connection (the community one when CommID is non-zero), then dispatches to list, to
 * Init, to delete by ConfigID, or to add. Init asks the business rule to set up customer settings
 * for the login organisation and community and reports any exception message. Add inserts one
 * customer mapping from sixteen optional request columns. CommID and the connection are fields set
 * by Operate and read by List, which returns one page of the customer filter view as EasyUI grid
 * JSON.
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
    public class RALLETORConfig_TalvaLix_Cust : PubInfo
    {
        /// <summary>
        /// Session helper supplying login community, corporation, organisation code and the main
        /// charge connection.
        /// </summary>
        private BasePage Bp = new BasePage();
        /// <summary>
        /// Connection for every business call and query here, assigned before dispatch.
        /// </summary>
        private string ContionString = "";
        /// <summary>
        /// Resolved community, passed to Init, add and List.
        /// </summary>
        private int CommID = 0;
        public override string Operate(string OpType, System.Data.DataTable Data)
        {
            string strMessage = "";
            Libraries.EasyUiTree easyTree = new Libraries.EasyUiTree();
            DataSet ds = new DataSet();
            // Only row 0 is read. An empty table throws before any operation, including Init.
            DataRow Datarow = Data.Rows[0];

            System.Text.StringBuilder strSql = new StringBuilder();
            //获取参数值
            string commID = "";
            if (Data.Columns.Contains("CommID"))
            {
                commID = Datarow["CommID"].ToString();
            }
            // A parsed 0 falls back to the login community, so Init works from a request with no
            // CommID column.
            CommID = AppGlobal.StrToInt(commID);
            if (CommID == 0)
            {
                CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            }
            // Main connection by default. Any non-zero CommID, including a negative one, switches
            // to the community connection.
            ContionString = Bp.ContionString_Burst_Charge_Main;
            if (CommID != 0)
            {
                ContionString = Libraries.核心.Burst.GetCommBurstConnectonStr(
                    CommID.ToString(), Bp.LoginCorpID);
            }
            // Case-sensitive dispatch over "List", "Init", "delete" and "add". Anything else
            // returns the empty string.
            switch (OpType)
            {
                case "List":
                    strMessage = List(Data);
                    break;
                case "Init":
                    {
                        try
                        {
                            string organCode = Bp.LoginOrganCorp;
                            // Init takes only the login organisation and the resolved community.
                            // No request column affects it.
                            new BusinessRule.VelneRo(ContionString).RALLETORVoucher_ConfigCust_Init(organCode, CommID);
                            strMessage = "true|初始化成功";
                        }
                        catch(Exception ex)
                        {
                            // Unlike add, a failure here returns false| followed by the
                            // exception's message, so the caller sees why initialisation failed.
                            strMessage = "false|" + ex.Message.ToString();
                        }
                    }
                    break;
                case "delete":
                    {
                        string configID = "";
                        if (Data.Columns.Contains("ConfigID"))
                        {
                            configID = Datarow["ConfigID"].ToString();
                        }
                        // ConfigID must parse to a positive value, or the false message is
                        // returned without a database call.
                        long iConfigID = AppGlobal.StrToLong(configID);
                        if (iConfigID > 0)
                        {
                            // Not inside a try block, so delete failures propagate to the caller.
                            new BusinessRule.VelneRo(ContionString).RALLETORVoucher_ConfigCust_Delete(iConfigID);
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
                            string custID = "";
                            if (Data.Columns.Contains("CustID"))
                            {
                                custID = Datarow["CustID"].ToString();
                            }
                            // CustID is the only value parsed, into a long. The other fifteen
                            // fields stay raw strings, empty when absent.
                            long iCustID = AppGlobal.StrToLong(custID);
                            string uFCustCode = "";
                            if (Data.Columns.Contains("UFCustCode"))
                            {
                                uFCustCode = Datarow["UFCustCode"].ToString();
                            }
                            string custTypeCode = "";
                            if (Data.Columns.Contains("CustTypeCode"))
                            {
                                custTypeCode = Datarow["CustTypeCode"].ToString();
                            }
                            string uFCorpCode = "";
                            if (Data.Columns.Contains("UFCorpCode"))
                            {
                                uFCorpCode = Datarow["UFCorpCode"].ToString();
                            }
                            string areaclCode = "";
                            if (Data.Columns.Contains("AreaclCode"))
                            {
                                areaclCode = Datarow["AreaclCode"].ToString();
                            }
                            string uFCorp1Code = "";
                            if (Data.Columns.Contains("UFCorp1Code"))
                            {
                                uFCorp1Code = Datarow["UFCorp1Code"].ToString();
                            }
                            string custProp = "";
                            if (Data.Columns.Contains("CustProp"))
                            {
                                custProp = Datarow["CustProp"].ToString();
                            }
                            string custType = "";
                            if (Data.Columns.Contains("CustType"))
                            {
                                custType = Datarow["CustType"].ToString();
                            }
                            string orgCode = "";
                            if (Data.Columns.Contains("OrgCode"))
                            {
                                orgCode = Datarow["OrgCode"].ToString();
                            }
                            string taxPayerID = "";
                            if (Data.Columns.Contains("TaxPayerID"))
                            {
                                taxPayerID = Datarow["TaxPayerID"].ToString();
                            }
                            string legalBody = "";
                            if (Data.Columns.Contains("LegalBody"))
                            {
                                legalBody = Datarow["LegalBody"].ToString();
                            }
                            string conAddr = "";
                            if (Data.Columns.Contains("ConAddr"))
                            {
                                conAddr = Datarow["ConAddr"].ToString();
                            }
                            string phone1 = "";
                            if (Data.Columns.Contains("Phone1"))
                            {
                                phone1 = Datarow["Phone1"].ToString();
                            }
                            string fax1 = "";
                            if (Data.Columns.Contains("Fax1"))
                            {
                                fax1 = Datarow["Fax1"].ToString();
                            }
                            
                            string linkMan1 = "";
                            if (Data.Columns.Contains("LinkMan1"))
                            {
                                linkMan1 = Datarow["LinkMan1"].ToString();
                            }
                            
                            string mobilePhone1 = "";
                            if (Data.Columns.Contains("MobilePhone1"))
                            {
                                mobilePhone1 = Datarow["MobilePhone1"].ToString();
                            }
                            
                            // The eighteen arguments are positional, and most are strings. Their
                            // order must match the Insert signature, or values such as phone, fax
                            // and mobile numbers are stored in each other's columns without a
                            // compile error.
                            new BusinessRule.VelneRo(ContionString).RALLETORVoucher_ConfigCust_Insert(organCode, CommID, iCustID, uFCustCode, custTypeCode, uFCorpCode, areaclCode, uFCorp1Code,
                                                                                custProp, custType, orgCode, taxPayerID, legalBody, conAddr, phone1, fax1, linkMan1, mobilePhone1);
                            strMessage = "true";
                        }
                        catch
                        {
                            // Any failure becomes "false" with no detail, unlike Init.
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
            // CustName, UFCustName, CustTypeName and UFCorpName are optional filters. Page and
            // rows are required.
            System.Data.DataRow dataRow = Data.Rows[0];

            string custName = "";
            if (Data.Columns.Contains("CustName"))
            {
                custName = dataRow["CustName"].ToString();
            }

            string uFCustName = "";
            if (Data.Columns.Contains("UFCustName"))
            {
                uFCustName = dataRow["UFCustName"].ToString();
            }

            string custTypeName = "";
            if (Data.Columns.Contains("CustTypeName"))
            {
                custTypeName = dataRow["CustTypeName"].ToString();
            }

            string uFCorpName = "";
            if (Data.Columns.Contains("UFCorpName"))
            {
                uFCorpName = dataRow["UFCorpName"].ToString();
            }

            // Clauses are appended, each beginning with "and".
            string wherestr = " ";
            string organCode = Bp.LoginOrganCorp;

            int commID = CommID;
            // With CommID 7 and organisation X, this adds " and isnull(CommID,0) = 7 and
            // isnull(OrganCode,'') = 'X' ", counting NULL CommID rows as 0.
            if (commID > 0)
            {
                wherestr += " and isnull(CommID,0) = " + commID.ToString() + " and isnull(OrganCode,'') = '" + organCode + "' ";
            }
            else
            {
                // Here only rows stored with CommID exactly 0 match. NULL rows are excluded.
                wherestr += " and CommID = 0 and isnull(OrganCode,'') = '" + organCode + "' ";
            }

            // Each non-blank filter is a contains match. The trimmed text passes through
            // ToWildcard and then has apostrophes doubled.
            if (custName.ToString().Trim() != "")
            {
                wherestr = wherestr + " And CustName like '%" + AppGlobal.ToWildcard(custName.ToString().Trim()).Replace("'", "''") + "%'";
            }

            if (uFCustName.ToString().Trim() != "")
            {
                wherestr = wherestr + " And UFCustName like '%" + AppGlobal.ToWildcard(uFCustName.ToString().Trim()).Replace("'", "''") + "%'";
            }

            if (custTypeName.ToString().Trim() != "")
            {
                wherestr = wherestr + " And CustTypeName like '%" + AppGlobal.ToWildcard(custTypeName.ToString().Trim()).Replace("'", "''") + "%'";
            }

            if (uFCorpName.ToString().Trim() != "")
            {
                // All supplied filters combine with AND, so a row must match every non-blank
                // value.
                wherestr = wherestr + " And UFCorpName like '%" + AppGlobal.ToWildcard(uFCorpName.ToString().Trim()).Replace("'", "''") + "%'";
            }
            int pageCount;
            int recordCount;
            // Fetches one page of view_RALLETORVoucher_ConfigCust_Filter. Convert.ToInt32 throws
            // on a missing, DBNull or non-numeric page or rows.
            DataSet dataSet = BaseGetData.GetList(ContionString, out pageCount, out recordCount,
                                                  wherestr.ToString(),
                                                  System.Convert.ToInt32(dataRow["page"]),
                                                  System.Convert.ToInt32(dataRow["rows"].ToString()), "ConfigID", 0,
                                                  "view_RALLETORVoucher_ConfigCust_Filter", "ConfigID");
            // Returns the page as EasyUI grid JSON.
            string strGrid = JSONHelper.ToEasyUiGrid(dataSet);
            return strGrid;
        }
    }
}
