/*
 * Maintains receivable and payable item mapping rows for voucher configuration: paged listing,
 * insert and delete by IID. Operate reads the first DataTable row, sets the community ID and
 * connection as instance fields, parses IID, and switches on OpType. List reads those fields to
 * pick its database and scope its rows. Inserts and deletes go through VelneRo on the chosen
 * connection, and listing uses BaseGetData.GetList on view_RALLETORVoucher_RollProjet_Filter.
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
    /// 用友凭证配置-往来项目
    /// </summary>
    public class RALLETORRollProjet : PubInfo
    {
        /// <summary>
        /// Source of the login community, corp, organ code and main charge connection.
        /// </summary>
        BasePage Bp = new BasePage();
        /// <summary>
        /// Connection set by Operate and reused by List and the VelneRo writes.
        /// </summary>
        string ContionString = "";
        /// <summary>
        /// Community ID set by Operate and read by List for its scope filter.
        /// </summary>
        int CommID = 0;

        #region 方法


        /// <summary>
        /// Only Data.Rows[0] is read, so an empty table throws. An OpType outside "List", "delete"
        /// and "add" returns an empty string.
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

            // A parsed request value of 0 falls back to the login community ID.
            CommID = AppGlobal.StrToInt(CommIDStr);
            if (CommID == 0)
            {
                CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            }


            ContionString = Bp.ContionString_Burst_Charge_Main;

            // Only a positive CommID switches to the community's burst connection. Zero or
            // negative keeps the main charge connection, which matches List's CommID > 0 branch.
            if (CommID > 0)
            {
                ContionString = Libraries.核心.Burst.GetCommBurstConnectonStr(CommID.ToString(), Bp.LoginCorpID);
            }





            string IIDStr = "";
            if (Data.Columns.Contains("IID"))
            {
                IIDStr = Dr["IID"].ToString();
            }

            // Shared by both write branches. delete keys on it, and add passes it to the insert as
            // is.
            long IID = AppGlobal.StrToLong(IIDStr);

            switch (OpType)
            {
                case "List":
                    JsonDataStr = List(Data);
                    break;
                case "delete":


                    // Only a positive IID is deleted. Anything else returns the 'no data to
                    // delete' message, and exceptions from the delete propagate.
                    if (IID > 0)
                    {

                        VelneRo TwBll = new VelneRo(ContionString);
                        TwBll.RALLETORVoucher_RollProjet_Delete(IID);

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
                        string RollProjetCodeStr = "";
                        if (Data.Columns.Contains("RollProjetCode"))
                        {
                            RollProjetCodeStr = Dr["RollProjetCode"].ToString();
                        }

                        string RollProjetNameStr = "";
                        if (Data.Columns.Contains("RollProjetName"))
                        {
                            RollProjetNameStr = Dr["RollProjetName"].ToString();
                        }

                        string RollProjetIDStr = "";
                        if (Data.Columns.Contains("RollProjetID"))
                        {
                            RollProjetIDStr = Dr["RollProjetID"].ToString();
                        }

                        VelneRo TwBll = new VelneRo(ContionString);
                        // RollProjetID goes through as the raw request string, and missing columns
                        // yield empty strings. Any exception is caught and reported only as
                        // 'false'.
                        TwBll.RALLETORVoucher_RollProjet_Insert(IID, LoginOrganCorpStr, CommID, RollProjetCodeStr, RollProjetNameStr, RollProjetIDStr);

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
        /// Builds the WHERE fragment from scope and optional filters, reads one page of the
        /// RollProjet filter view and returns EasyUI grid JSON. The page and rows columns must be
        /// present and numeric.
        /// </summary>
        private string List(System.Data.DataTable Data)
        {
            int pageCount;
            int recordCount;

            DataRow Dr = Data.Rows[0];


            string RollProjetCodeStr = "";
            if (Data.Columns.Contains("RollProjetCode"))
            {
                RollProjetCodeStr = Dr["RollProjetCode"].ToString();
            }

            string RollProjetNameStr = "";
            if (Data.Columns.Contains("RollProjetName"))
            {
                RollProjetNameStr = Dr["RollProjetName"].ToString();
            }


            string Where = " ";


            // A null organ code is treated as empty, and single quotes are doubled so it stays
            // inside its literal.
            string LoginOrganCorpStr = (Bp.LoginOrganCorp ?? "").Replace("'", "''");





            // For CommID 15 this adds ' and isnull(CommID,0) = 15 and isnull(OrganCode,'') =
            // '<organ>' '. The else branch compares CommID = 0 directly, leaving out NULL CommID
            // rows.
            if (CommID > 0)
            {
                Where = Where + " and isnull(CommID,0) = " + CommID + " and isnull(OrganCode,'') = '" + LoginOrganCorpStr + "' ";
            }
            else
            {
                Where = Where + " and CommID = 0 and isnull(OrganCode,'') = '" + LoginOrganCorpStr + "' ";
            }


            // Blank filters are skipped. Others are trimmed, passed through AppGlobal.ToWildcard,
            // have their quotes doubled and are matched with LIKE '%...%'.
            if (RollProjetCodeStr.ToString().Trim() != "")
            {
                Where = Where + " And RollProjetCode like '%" + AppGlobal.ToWildcard(RollProjetCodeStr.ToString().Trim()).Replace("'", "''") + "%'";
            }

            if (RollProjetNameStr.ToString().Trim() != "")
            {
                Where = Where + " And RollProjetName like '%" + AppGlobal.ToWildcard(RollProjetNameStr.ToString().Trim()).Replace("'", "''") + "%'";
            }



            // IID is passed for both column arguments with the RollProjet filter view. The page
            // index and size come from the request row.
            DataSet PageDs = BaseGetData.GetList(ContionString, out pageCount, out recordCount, Where.ToString(), Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString()), "IID", 0, "view_RALLETORVoucher_RollProjet_Filter", "IID");


            string Josn = JSONHelper.ToEasyUiGrid(PageDs);


            return Josn;
        }
        #endregion
    }
}
