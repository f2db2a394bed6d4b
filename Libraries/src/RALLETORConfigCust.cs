/*
 * Maintains customer mapping rows for voucher configuration. It can list them as a paged EasyUI
 * grid, run an initialisation routine, insert one mapping or delete one by ConfigID. Operate is
 * the entry point. It reads the first row of the incoming DataTable, works out the community ID
 * and the database connection, stores both in instance fields, and then dispatches on OpType. List
 * reads those fields, so it depends on Operate having set them earlier in the same call. Writes go
 * through a VelneRo object built on the chosen connection, and reads go through
 * BaseGetData.GetList on view_RALLETORVoucher_ConfigCust_Filter.
 */
using Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Text;
using System.Data.SqlClient;
using Newtonsoft.Json;
using System.Security.Cryptography;
using System.Web.Security;
using KernelDev;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.HPSF;
using NPOI.POIFS.FileSystem;
using NPOI.Util;
using System.Security.Principal;
using System.Web.Script.Serialization;
using TWTools;
using Libraries.核心;
using BusinessRule;

namespace Libraries
{
    /// <summary>
    /// 用友凭证配置-客户
    /// </summary>
    public class RALLETORConfigCust : PubInfo
    {
        /// <summary>
        /// Source of the login context (community, corp and organ code) and of the main charge
        /// connection string, read by both Operate and List.
        /// </summary>
        BasePage Bp = new BasePage();
        /// <summary>
        /// Connection chosen by Operate for the current call and reused by List and by every
        /// VelneRo write. It stays empty until Operate runs.
        /// </summary>
        string ContionString = "";
        /// <summary>
        /// Community ID worked out by Operate. List uses it to choose which filter branch to build.
        /// </summary>
        int CommID = 0;

        #region 方法


        /// <summary>
        /// Only Data.Rows[0] is read, so an empty table throws before any work is done. OpType is
        /// matched exactly against "List", "Init", "delete" and "add", and any other value returns
        /// an empty string. Replies take the form 'true|message' or 'false|message', except add,
        /// which returns a bare 'true' or 'false'.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string JsonDataStr = "";
            EasyUiTree tree = new EasyUiTree();
            DataSet ds = new DataSet();
            DataRow Dr = Data.Rows[0];
            StringBuilder SbSql = new StringBuilder();


            string CommIDStr = "";
            if (Data.Columns.Contains("CommID"))
            {
                CommIDStr = Dr["CommID"].ToString();
            }

            // A parsed request value of 0 falls back to the login community. For example, a
            // request CommID of 0 with login community 12 gives CommID 12.
            CommID = AppGlobal.StrToInt(CommIDStr);
            if (CommID == 0)
            {
                CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            }


            // The main charge connection is the default. Any nonzero CommID replaces it with that
            // community's burst connection, looked up together with the login corp ID, so reads
            // and writes go to the community's own database.
            ContionString = Bp.ContionString_Burst_Charge_Main;

            if (CommID != 0)
            {
                ContionString = Libraries.核心.Burst.GetCommBurstConnectonStr(CommID.ToString(), Bp.LoginCorpID);
            }



            switch (OpType)
            {
                case "List":
                    JsonDataStr = List(Data);
                    break;
                case "Init":
                    try
                    {
                        string LoginOrganCorpStr = Bp.LoginOrganCorp;

                        //初始化设置
                        VelneRo TwBll = new VelneRo(ContionString);

                        // Initialises configuration rows for the login organ code and the chosen
                        // community. Any exception is caught, and its message is returned after
                        // 'false|'.
                        TwBll.RALLETORVoucher_ConfigCust_Init(LoginOrganCorpStr, CommID);

                        JsonDataStr = "true|初始化成功";
                    }
                    catch (Exception ex)
                    {
                        JsonDataStr = "false|" + ex.Message.ToString();
                    }
                    break;
                case "delete":
                    string ConfigIDStr = "";
                    if (Data.Columns.Contains("ConfigID"))
                    {
                        ConfigIDStr = Dr["ConfigID"].ToString();
                    }
                    // Only a positive ConfigID leads to a delete. A value of 0 or less returns the
                    // 'no data to delete' message without touching the database. The delete call
                    // is not wrapped in try, so its exceptions reach the caller.
                    long ConfigID = AppGlobal.StrToLong(ConfigIDStr);


                    if (ConfigID > 0)
                    {

                        VelneRo TwBll = new VelneRo(ContionString);
                        TwBll.RALLETORVoucher_ConfigCust_Delete(ConfigID);

                        JsonDataStr = "true|删除成功";
                    }
                    else
                    {
                        JsonDataStr = "false|没有要删除的数据!";
                    }
                    break;
                case "add":

                    try
                    {
                        string LoginOrganCorpStr = Bp.LoginOrganCorp;
                        // Starts as "0" so that a request without a CustID column still gives
                        // StrToLong a numeric string.
                        string CustIDStr = "0";
                        if (Data.Columns.Contains("CustID"))
                        {
                            CustIDStr = Dr["CustID"].ToString();
                        }
                        long CustID = AppGlobal.StrToLong(CustIDStr);

                        string UFCustCodeStr = "";
                        if (Data.Columns.Contains("UFCustCode"))
                        {
                            UFCustCodeStr = Dr["UFCustCode"].ToString();
                        }

                        string CustTypeCodeStr = "";
                        if (Data.Columns.Contains("CustTypeCode"))
                        {
                            CustTypeCodeStr = Dr["CustTypeCode"].ToString();
                        }

                        string UFCorpCodeStr = "";
                        if (Data.Columns.Contains("UFCorpCode"))
                        {
                            UFCorpCodeStr = Dr["UFCorpCode"].ToString();
                        }

                        VelneRo TwBll = new VelneRo(ContionString);
                        // Code values that are missing from the request are passed to the insert
                        // as empty strings. Any exception is swallowed and only 'false' is
                        // returned, so the caller never sees the cause.
                        TwBll.RALLETORVoucher_ConfigCust_Insert(LoginOrganCorpStr, CommID, CustID, UFCustCodeStr, CustTypeCodeStr, UFCorpCodeStr);

                        JsonDataStr = "true";
                    }
                    catch
                    {
                        JsonDataStr = "false";
                    }


                    break;


            }



            return JsonDataStr;
        }

        #endregion

        #region 列表
        /// <summary>
        /// Builds a WHERE fragment from the instance fields and the first row's filter columns,
        /// fetches one page from the filter view and turns it into EasyUI grid JSON. The row must
        /// carry page and rows columns; if either is missing or non-numeric, the call throws.
        /// </summary>
        private string List(System.Data.DataTable Data)
        {
            int pageCount;
            int recordCount;

            DataRow Dr = Data.Rows[0];


            string CustNameStr = "";
            if (Data.Columns.Contains("CustName"))
            {
                CustNameStr = Dr["CustName"].ToString();
            }

            string UFCustNameStr = "";
            if (Data.Columns.Contains("UFCustName"))
            {
                UFCustNameStr = Dr["UFCustName"].ToString();
            }

            string CustTypeNameStr = "";
            if (Data.Columns.Contains("CustTypeName"))
            {
                CustTypeNameStr = Dr["CustTypeName"].ToString();
            }

            string UFCorpNameStr = "";
            if (Data.Columns.Contains("UFCorpName"))
            {
                UFCorpNameStr = Dr["UFCorpName"].ToString();
            }



            string Where = " ";


            // Doubles single quotes in the organ code so the value stays inside its quoted SQL
            // literal. For example, A'B becomes 'A''B'.
            string LoginOrganCorpStr = (Bp.LoginOrganCorp ?? "").Replace("'", "''");


            // With a positive community the clause reads ' and isnull(CommID,0) = 105 and
            // isnull(OrganCode,'') = 'X' ' for CommID 105. Otherwise the clause compares CommID =
            // 0 directly, so rows whose CommID is NULL are left out.
            if (CommID > 0)
            {
                Where = Where + " and isnull(CommID,0) = " + CommID + " and isnull(OrganCode,'') = '" + LoginOrganCorpStr + "' ";
            }
            else
            {
                Where = Where + " and CommID = 0 and isnull(OrganCode,'') = '" + LoginOrganCorpStr + "' ";
            }


            // Each text filter is trimmed and skipped when blank. A non-blank value goes through
            // AppGlobal.ToWildcard, has its quotes doubled and is wrapped in % signs for a
            // substring LIKE match. All active filters are joined with And.
            if (CustNameStr.ToString().Trim() != "")
            {
                Where = Where + " And CustName like '%" + AppGlobal.ToWildcard(CustNameStr.ToString().Trim()).Replace("'", "''") + "%'";
            }

            if (UFCustNameStr.ToString().Trim() != "")
            {
                Where = Where + " And UFCustName like '%" + AppGlobal.ToWildcard(UFCustNameStr.ToString().Trim()).Replace("'", "''") + "%'";
            }

            if (CustTypeNameStr.ToString().Trim() != "")
            {
                Where = Where + " And CustTypeName like '%" + AppGlobal.ToWildcard(CustTypeNameStr.ToString().Trim()).Replace("'", "''") + "%'";
            }

            if (UFCorpNameStr.ToString().Trim() != "")
            {
                Where = Where + " And UFCorpName like '%" + AppGlobal.ToWildcard(UFCorpNameStr.ToString().Trim()).Replace("'", "''") + "%'";
            }


            // Page number and page size come from the page and rows columns, and ConfigID is
            // passed as both column arguments next to the filter view name.
            DataSet PageDs = BaseGetData.GetList(ContionString, out pageCount, out recordCount, Where.ToString(), Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString()), "ConfigID", 0, "view_RALLETORVoucher_ConfigCust_Filter", "ConfigID");



            // The JSON string returned is built from the page data set.
            string Josn = JSONHelper.ToEasyUiGrid(PageDs);


            return Josn;
        }
        #endregion
    }
}
