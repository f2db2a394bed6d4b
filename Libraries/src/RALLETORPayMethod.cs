/*
 * Maintains payment-method mapping rows for voucher configuration: grid listing, insert and
 * delete. Operate reads the first DataTable row and resolves the community ID and connection into
 * instance fields. It then reads the IID column into the local ConfigID and switches on OpType.
 * List reads the same fields, so it must follow that setup. Writes go through VelneRo on the
 * chosen connection, and listing goes through BaseGetData.GetList on
 * view_RALLETORVoucher_PayMethod_Filter.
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
    /// 用友凭证配置-支付方式
    /// </summary>
    public class RALLETORPayMethod : PubInfo
    {
        /// <summary>
        /// Supplies the login community, corp, organ code and main charge connection.
        /// </summary>
        BasePage Bp = new BasePage();
        /// <summary>
        /// Connection resolved by Operate and shared with List and the VelneRo writes.
        /// </summary>
        string ContionString = "";
        /// <summary>
        /// Community ID resolved by Operate and used by List to scope the query.
        /// </summary>
        int CommID = 0;

        #region 方法


        /// <summary>
        /// Only the first row is read, so an empty table throws. OpType values other than "List",
        /// "delete" and "add" produce an empty string.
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

            // A parsed request value of 0 falls back to the login community.
            CommID = AppGlobal.StrToInt(CommIDStr);
            if (CommID == 0)
            {
                CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            }


            ContionString = Bp.ContionString_Burst_Charge_Main;

            // A nonzero CommID selects the community's burst connection through the login corp ID.
            // Otherwise the main charge connection is used.
            if (CommID != 0)
            {
                ContionString = Libraries.核心.Burst.GetCommBurstConnectonStr(CommID.ToString(), Bp.LoginCorpID);
            }





            string IIDStr = "";
            if (Data.Columns.Contains("IID"))
            {
                IIDStr = Dr["IID"].ToString();
            }
            // Holds the parsed IID column. Both delete and add use this value.
            long ConfigID = AppGlobal.StrToLong(IIDStr);


            switch (OpType)
            {
                case "List":
                    JsonDataStr = List(Data);
                    break;
                case "delete":


                    // Deletes only a positive key. Zero or negative returns the 'no data to
                    // delete' message, and exceptions from the delete reach the caller.
                    if (ConfigID > 0)
                    {

                        VelneRo TwBll = new VelneRo(ContionString);
                        TwBll.RALLETORVoucher_PayMethod_Delete(ConfigID);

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
                        string PayMethodCodeStr = "";
                        if (Data.Columns.Contains("PayMethodCode"))
                        {
                            PayMethodCodeStr = Dr["PayMethodCode"].ToString();
                        }

                        string PayMethodNameStr = "";
                        if (Data.Columns.Contains("PayMethodName"))
                        {
                            PayMethodNameStr = Dr["PayMethodName"].ToString();
                        }

                        string PayMethodIDStr = "";
                        if (Data.Columns.Contains("PayMethodID"))
                        {
                            PayMethodIDStr = Dr["PayMethodID"].ToString();
                        }

                        VelneRo TwBll = new VelneRo(ContionString);
                        // PayMethodID is sent as the request string without parsing, and missing
                        // columns become empty strings. Any exception turns the reply into a bare
                        // 'false'.
                        TwBll.RALLETORVoucher_PayMethod_Insert(ConfigID, LoginOrganCorpStr, CommID, PayMethodCodeStr, PayMethodNameStr, PayMethodIDStr);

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
        /// Reads the optional code and name filters, builds the WHERE fragment and returns one page
        /// of the PayMethod filter view as EasyUI grid JSON. The page and rows columns must hold
        /// integers.
        /// </summary>
        private string List(System.Data.DataTable Data)
        {
            int pageCount;
            int recordCount;

            DataRow Dr = Data.Rows[0];


            string PayMethodCodeStr = "";
            if (Data.Columns.Contains("PayMethodCode"))
            {
                PayMethodCodeStr = Dr["PayMethodCode"].ToString();
            }

            string PayMethodNameStr = "";
            if (Data.Columns.Contains("PayMethodName"))
            {
                PayMethodNameStr = Dr["PayMethodName"].ToString();
            }


            string Where = " ";


            // Null is treated as empty, and each single quote is doubled to keep the organ code
            // inside its literal.
            string LoginOrganCorpStr = (Bp.LoginOrganCorp ?? "").Replace("'", "''");





            // For a positive community, e.g. 9, the fragment is ' and isnull(CommID,0) = 9 and
            // isnull(OrganCode,'') = '<organ>' '. The other branch compares CommID = 0 directly,
            // so NULL CommID rows do not qualify.
            if (CommID > 0)
            {
                Where = Where + " and isnull(CommID,0) = " + CommID + " and isnull(OrganCode,'') = '" + LoginOrganCorpStr + "' ";
            }
            else
            {
                Where = Where + " and CommID = 0 and isnull(OrganCode,'') = '" + LoginOrganCorpStr + "' ";
            }


            // Blank filters add nothing. A non-blank filter is trimmed, passed through
            // AppGlobal.ToWildcard, has its quotes doubled and is matched as a substring with
            // LIKE.
            if (PayMethodCodeStr.ToString().Trim() != "")
            {
                Where = Where + " And PayMethodCode like '%" + AppGlobal.ToWildcard(PayMethodCodeStr.ToString().Trim()).Replace("'", "''") + "%'";
            }

            if (PayMethodNameStr.ToString().Trim() != "")
            {
                Where = Where + " And PayMethodName like '%" + AppGlobal.ToWildcard(PayMethodNameStr.ToString().Trim()).Replace("'", "''") + "%'";
            }



            // IID serves as both column arguments for the PayMethod filter view. The page number
            // and size come from the row.
            DataSet PageDs = BaseGetData.GetList(ContionString, out pageCount, out recordCount, Where.ToString(), Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString()), "IID", 0, "view_RALLETORVoucher_PayMethod_Filter", "IID");



            string Josn = JSONHelper.ToEasyUiGrid(PageDs);


            return Josn;
        }
        #endregion
    }
}
