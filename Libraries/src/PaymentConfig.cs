/*
 * Saves and lists payment channel settings for the logged-in community. Operate takes the first
 * row of the posted table, packs its payment fields into one JSON string and dispatches on OpType.
 * "add" inserts or updates, "update" updates, and "search" returns that community's rows as EasyUI
 * grid JSON. A nonzero Id on add or update goes through OwnsRow first, and an Id not stored under
 * the login community returns "false" before any write. An unknown OpType returns an empty string.
 */
using System;
using System.Linq;
using System.Text;
using System.Web.Script.Serialization;
using Common;
using DBComTables.TELTEVIA;
using System.Data;
using BusinessRule;
using Model;

namespace Libraries
{
    public class PaymentConfig : PubInfo
    {
        /// <summary>
        /// Bp supplies the login community ID and the payment database connection string used by
        /// every data call here.
        /// </summary>
        BasePage Bp = new BasePage();
        public override string Operate(string OpType, DataTable Data)
        {
            string strJson = "";
            DataSet DS = new DataSet();
            // Row 0 is read before any column check, so an empty table throws out of Operate. Only
            // the first row is ever used.
            DataRow rows = Data.Rows[0];

            StringBuilder strWhere = new StringBuilder();

            int int_Id = 0;

            string strorgid = string.Empty;
            string strappid = string.Empty;
            string strcustid = string.Empty;
            string strappkey = string.Empty;
            string strsubbranch = string.Empty;
            string strchannel = string.Empty;
            string strCommID = string.Empty;
            // Each column is optional. A missing column leaves Id as 0 or the string empty, and an
            // Id of 0 later means insert for "add".
            if (Data.Columns.Contains("Id"))
            {
                int_Id = AppGlobal.StrToInt(rows["Id"].ToString());
            }
            if (Data.Columns.Contains("orgid"))
            {
                strorgid = rows["orgid"].ToString();
            }
            if (Data.Columns.Contains("appid"))
            {
                strappid = rows["appid"].ToString();
            }
            if (Data.Columns.Contains("custid"))
            {
                strcustid = rows["custid"].ToString();
            }
            if (Data.Columns.Contains("appkey"))
            {
                strappkey = rows["appkey"].ToString();
            }
            if (Data.Columns.Contains("subbranch"))
            {
                strsubbranch = rows["subbranch"].ToString();
            }
            if (Data.Columns.Contains("CommID"))
            {
                strCommID = rows["CommID"].ToString();
            }
            if (Data.Columns.Contains("channel"))
            {
                strchannel = rows["channel"].ToString();
            }
            System.Web.Script.Serialization.JavaScriptSerializer jss = new JavaScriptSerializer();
            AllinConfig alc = new DBComTables.TELTEVIA.AllinConfig();
            alc.orgid = strorgid;
            alc.appid = strappid;
            alc.custid = strcustid;
            alc.appkey = strappkey;
            alc.subbranch = strsubbranch;
            // strchannel is read from Data, or stays an empty string when the column is missing.
            alc.channel = strchannel;
            // The six fields become one JSON object string stored in Config. A missing column
            // still appears, with "" as its value.
            string Conf = jss.Serialize(alc);

            TbPaymentConfig dbmodel = new TbPaymentConfig();

            dbmodel.Config = Conf;
            // The logged-in community decides which community an add or update writes
            // to.
            dbmodel.CommID = AppGlobal.StrToInt(Bp.LoginCommID.ToString());
            dbmodel.Id = int_Id;
            // This check runs only for a nonzero Id. For example, Id 7 stored under another
            // community returns "false" here. An Id of 0 skips the check.
            if ((OpType == "add" || OpType == "update") && int_Id != 0 && !OwnsRow(int_Id, dbmodel.CommID))
            {
                return "false";
            }
            switch (OpType)
            {
                case "add":
                    try
                    {
                        // "add" doubles as save: Id 0 inserts a new row, and any other Id updates
                        // the existing one.
                        if (int_Id == 0)
                        {
                            new VelneRo(Bp.SQLContionStringPay).HSPR_PaymentConfig_Base_Insert(ref dbmodel);
                        }
                        else
                        {
                            new VelneRo(Bp.SQLContionStringPay).HSPR_PaymentConfig_Base_Update(ref dbmodel);
                        }
                        strJson = "true";
                    }
                    catch
                    {
                        // Any exception from the data layer is reported only as "false", with no
                        // detail.
                        strJson = "false";
                    }
                    break;
                case "update":
                    try
                    {
                        new VelneRo(Bp.SQLContionStringPay).HSPR_PaymentConfig_Base_Update(ref dbmodel);
                        strJson = "true";
                    }
                    catch
                    {
                        strJson = "false";
                    }
                    break;
                case "search":
                    // Search filters only by the login community. The Id and payment fields read
                    // from Data are not used.
                    strWhere.Append("  and CommID = " + Bp.LoginCommID + " ");
                    dbmodel.SQLEx = strWhere.ToString();
                    DataTable dt = new VelneRo(Bp.SQLContionStringPay).HSPR_PaymentConfig_Base_Filter(ref dbmodel);
                    strJson = JSONHelper.DataTableToEasyUiJson(dt);
                    break;
            }
            return strJson;
        }

        /// <summary>
        /// Returns true when a row with this Id exists under commId, that is, when the filter
        /// returns at least one row. A null table counts as not found.
        /// </summary>
        private bool OwnsRow(int id, int commId)
        {
            TbPaymentConfig q = new TbPaymentConfig();
            q.SQLEx = "  and CommID = " + commId + " and Id = " + id + " ";
            DataTable dt = new VelneRo(Bp.SQLContionStringPay).HSPR_PaymentConfig_Base_Filter(ref q);
            return dt != null && dt.Rows.Count > 0;
        }
    }
}
