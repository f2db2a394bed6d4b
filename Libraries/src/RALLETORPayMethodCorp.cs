/*
 * Handles list, add, delete and grant requests for payment-method entries of the login organ code,
 * returning a string for each. Operate reads the first request row, assigns ContionString from the
 * login connection string, and switches on OpType. List and Grant read ContionString, so they
 * depend on that assignment coming first. VelneRo carries out the inserts, deletes and transfers.
 * List builds a WHERE fragment for view_RALLETORVoucher_PayMethod_Filter, pages it with
 * BaseGetData.GetList, and returns JSONHelper.ToEasyUiGrid output.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BusinessRule;
using TWTools;

namespace Libraries
{
    public class RALLETORPayMethodCorp : PubInfo
    {
        private string ContionString = "";
        /// <summary>
        /// This class never assigns it, so inserts pass 0 and List always applies its CommID = 0
        /// condition.
        /// </summary>
        private int CommID = 0;

        /// <summary>
        /// Add and Grant answer "true" or "false", delete answers "true|" or "false|" with a
        /// message, and List answers grid JSON. Any other OpType, including a change of case, gets
        /// an empty string.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";

            // An empty table fails on this index before any action is chosen.
            DataRow Row = Data.Rows[0];

            StringBuilder strSql = new StringBuilder();

            ContionString = Bp.LoginSQLConnStr;

            string IID = "";
            if (Data.Columns.Contains("IID"))
            {
                IID = Row["IID"].ToString();
            }
            long liID = AppGlobal.StrToLong(IID);

            switch (OpType)
            {
                case "List":
                    result = List(Data);
                    break;
                case "Grant":
                    result = Grant(Row);
                    break;
                case "delete":
                    // Only a positive id leads to the VelneRo delete. Exceptions from it are not
                    // caught, unlike those in add.
                    if (liID > 0)
                    {
                        new VelneRo(ContionString).RALLETORVoucher_PayMethod_Delete(liID);
                        result = "true|删除成功";
                    }
                    else
                    {
                        result = "false|没有要删除的数据!";
                    }
                    break;
                case "add":
                    // Any exception in add, whether from reading the row or from the insert,
                    // becomes "false".
                    try
                    {
                        string OrganCode = Bp.LoginOrganCorp;

                        string PayMethodCode = "";
                        if (Data.Columns.Contains("PayMethodCode")) { PayMethodCode = Row["PayMethodCode"].ToString(); }
                        string PayMethodName = "";
                        if (Data.Columns.Contains("PayMethodName")) { PayMethodName = Row["PayMethodName"].ToString(); }
                        string PayMethodID = "";
                        if (Data.Columns.Contains("PayMethodID")) { PayMethodID = Row["PayMethodID"].ToString(); }

                        new VelneRo(ContionString).RALLETORVoucher_PayMethod_Insert(liID, OrganCode, CommID, PayMethodCode, PayMethodName, PayMethodID);
                        result = "true";
                    }
                    catch
                    {
                        result = "false";
                    }
                    break;
                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// 获取列表1
        /// </summary>
        private string List(DataTable Data)
        {
            // No try in List: missing or non-numeric page or rows values, or query errors,
            // propagate out of Operate.
            DataRow Row = Data.Rows[0];

            int pageCount = 0;
            int recordCount = 0;

            string PayMethodCode = "";
            if (Data.Columns.Contains("PayMethodCode")) { PayMethodCode = Row["PayMethodCode"].ToString(); }
            string PayMethodName = "";
            if (Data.Columns.Contains("PayMethodName")) { PayMethodName = Row["PayMethodName"].ToString(); }

            string sqlWhere = " ";
            string OrganCode = Bp.LoginOrganCorp;
            int CommID = this.CommID;

            // The else branch, which is in effect while CommID is 0, tests CommID = 0 without
            // isnull, so rows with NULL CommID are left out.
            if (CommID > 0) { sqlWhere += " and isnull(CommID,0) = " + CommID.ToString() + " and isnull(OrganCode,'') = '" + OrganCode + "' "; }
            else { sqlWhere += " and CommID = 0 and isnull(OrganCode,'') = '" + OrganCode + "' "; }

            // Trimmed input goes through ToWildcard, and any single quote is then doubled so the
            // value stays in the '%...%' literal; for example, x'y becomes x''y. Blank input adds
            // no condition.
            if (PayMethodCode.ToString().Trim() != "") { sqlWhere += " And PayMethodCode like '%" + AppGlobal.ToWildcard(PayMethodCode.ToString().Trim()).Replace("'", "''") + "%'"; }
            if (PayMethodName.ToString().Trim() != "") { sqlWhere += " And PayMethodName like '%" + AppGlobal.ToWildcard(PayMethodName.ToString().Trim()).Replace("'", "''") + "%'"; }

            DataSet ds = BaseGetData.GetList(ContionString, out pageCount, out recordCount, sqlWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "IID", 0, "view_RALLETORVoucher_PayMethod_Filter", "IID");

            string result = JSONHelper.ToEasyUiGrid(ds);

            return result;
        }

        /// <summary>
        /// 下发科室
        /// </summary>
        private string Grant(DataRow Row)
        {
            try
            {
                string CommIDs = string.Empty;

                // A missing column, DBNull or empty value leaves CommIDs as string.Empty, which
                // the transfer still receives.
                if (Row.Table.Columns.Contains("CommIDs") && !string.IsNullOrEmpty(Row["CommIDs"].ToString())){
                    CommIDs = Row["CommIDs"].ToString();
                }

                new VelneRo(ContionString).RALLETORVoucher_PayMethod_Transfer(CommIDs);

                return "true";
            }
            catch (Exception ex)
            {
                // Any failure in the transfer is reported only as "false".
                return "false";
            }
        }
    }
}
