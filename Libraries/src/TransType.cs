/*
 * Serves the handover type list for the logged-in community. Operate reads the optional
 * HandTypeCode and HandTypeName columns of the first request row into a TbHSPRHandoverType model
 * with the login CommID, then searches, adds, updates or deletes through VelneRo. Search returns
 * EasyUI JSON, the write operations return "true" or "false", and any other OpType returns an
 * empty string.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Web.UI.HtmlControls;
using ELBELIA.Model;
using ELBELIA.DAL;
using ELBELIA.DBUtility;
using KernelDev;
using NPOI.SS.UserModel;
using BusinessRule;

namespace Libraries
{
    /// <summary>
    ///TransType 的摘要说明
    /// </summary>
    public class TransType : PubInfo
    {
        /// <summary>
        /// Missing columns leave code and name empty instead of throwing, so one model serves all
        /// four operations; the table must still hold at least one row.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string rsStr = "";
            DataRow Row = Data.Rows[0];
            StringBuilder strSql = new StringBuilder();
            string HandTypeName = "";
            string HandTypeCode = "";
            if (Data.Columns.Contains("HandTypeCode"))
            {
                HandTypeCode = Row["HandTypeCode"].ToString();
            }
            if (Data.Columns.Contains("HandTypeName"))
            {
                HandTypeName = Row["HandTypeName"].ToString();
            }
            DBComTables.ProHandover.TbHSPRHandoverType Model = new DBComTables.ProHandover.TbHSPRHandoverType();
            Model.HandTypeCode = HandTypeCode;
            Model.HandTypeName = HandTypeName;
            Model.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            switch (OpType)
            {

                case "search":
                    strSql.Append("  and CommID = " + Bp.LoginCommID + " ");
                    // A blank name adds no LIKE condition, so every type of the community is
                    // returned. A non-blank name is trimmed, processed by AppGlobal.ChkStr and
                    // matched anywhere in HandTypeName.
                    if (HandTypeName.Trim() != "")
                    {
                        strSql.Append(" And HandTypeName like '%" + AppGlobal.ChkStr(HandTypeName.ToString().Trim()) + "%'");
                    }
                    Model.SQLEx = strSql.ToString();
                    DataTable dt_Result = new VelneRo(Bp.LoginSQLConnStr).HSPR_HandoverType_Base_Filter(ref Model);
                    rsStr = JSONHelper.DataTableToEasyUiJson(dt_Result);                    
                    break;
                case "add":
                    // Any exception becomes "false", so the caller learns only that the write
                    // failed, not why.
                    try
                    {
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_HandoverType_Base_Insert(ref Model);
                        rsStr = "true";
                    }
                    catch
                    {
                        rsStr = "false";
                    }
                    break;
                case "update":
                    try
                    {
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_HandoverType_Base_Update(ref Model);
                        rsStr = "true";
                    }
                    catch
                    {
                        rsStr = "false";
                    }
                    break;
                case "delete":
                    try
                    {
                        // The delete is keyed on HandTypeCode alone and does not pass the
                        // community ID set on Model.
                        new VelneRo(Bp.LoginSQLConnStr).HSPR_HandoverType_Base_Delete(HandTypeCode);
                        rsStr = "true";
                    }
                    catch
                    {
                        rsStr = "false";
                    }
                    break;
            }

            return rsStr;

        }
    }
}
