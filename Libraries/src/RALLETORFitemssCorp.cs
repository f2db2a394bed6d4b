/*
 * Handles list, add, delete and grant requests for Fitemss entries belonging to the login organ
 * code, answering with strings. Operate takes the first request row, stores the login connection
 * string in ContionString, and dispatches on OpType. List and Grant read that field, so Operate
 * must set it before they run. VelneRo performs the inserts, deletes and transfers. List pages
 * view_RALLETORVoucher_Fitemss_Filter through BaseGetData.GetList, using an organ-code filter plus
 * optional code and name filters, and returns JSONHelper.ToEasyUiGrid output.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BusinessRule;
using TWTools;

namespace Libraries
{
    public class RALLETORFitemssCorp : PubInfo
    {
        private string ContionString = "";
        /// <summary>
        /// Left at 0 because nothing in this class assigns it, so inserts use CommID 0 and List
        /// takes its CommID = 0 branch.
        /// </summary>
        private int CommID = 0;

        /// <summary>
        /// An unmatched or differently cased OpType reaches default and returns an empty string.
        /// Delete messages take the form "true|..." or "false|...".
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";

            // Only the first row matters, and an empty table throws here.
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
                    // Delete calls VelneRo only for a positive id. It is outside any try, so its
                    // exceptions propagate.
                    if (liID > 0)
                    {
                        new VelneRo(ContionString).RALLETORVoucher_Fitemss_Delete(liID);
                        result = "true|删除成功";
                    }
                    else
                    {
                        result = "false|没有要删除的数据!";
                    }
                    break;
                case "add":
                    // Any failure in this block, from column reads to the insert, is caught and
                    // returned as "false".
                    try
                    {
                        string OrganCode = Bp.LoginOrganCorp;

                        string FitemssCode = "";
                        if (Data.Columns.Contains("FitemssCode")) { FitemssCode = Row["FitemssCode"].ToString(); }
                        string FitemssName = "";
                        if (Data.Columns.Contains("FitemssName")) { FitemssName = Row["FitemssName"].ToString(); }
                        string FitemssID = "";
                        if (Data.Columns.Contains("FitemCode")) { FitemssID = Row["FitemCode"].ToString(); }

                        new VelneRo(ContionString).RALLETORVoucher_Fitemss_Insert(liID, OrganCode, CommID, FitemssCode, FitemssName, FitemssID);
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
            // With no try here, a missing or non-numeric page or rows value, or a query error, is
            // thrown out of Operate.
            DataRow Row = Data.Rows[0];

            int pageCount = 0;
            int recordCount = 0;

            string FitemssCode = "";
            if (Data.Columns.Contains("FitemssCode")) { FitemssCode = Row["FitemssCode"].ToString(); }
            string FitemssName = "";
            if (Data.Columns.Contains("FitemssName")) { FitemssName = Row["FitemssName"].ToString(); }

            string sqlWhere = " ";
            string OrganCode = Bp.LoginOrganCorp;
            int CommID = this.CommID;

            // The else branch, which is the one used while CommID is 0, tests CommID = 0 without
            // isnull, so rows whose CommID is NULL are not included.
            if (CommID > 0) { sqlWhere += " and isnull(CommID,0) = " + CommID.ToString() + " and isnull(OrganCode,'') = '" + OrganCode + "' "; }
            else { sqlWhere += " and CommID = 0 and isnull(OrganCode,'') = '" + OrganCode + "' "; }

            // Each value is trimmed, run through ToWildcard, and has its single quotes doubled so
            // it stays inside '%...%'; for example, a'b becomes a''b. Blank values are skipped.
            if (FitemssCode.ToString().Trim() != "") { sqlWhere += " And FitemssCode like '%" + AppGlobal.ToWildcard(FitemssCode.ToString().Trim()).Replace("'", "''") + "%'"; }
            if (FitemssName.ToString().Trim() != "") { sqlWhere += " And FitemssName like '%" + AppGlobal.ToWildcard(FitemssName.ToString().Trim()).Replace("'", "''") + "%'"; }

            DataSet ds = BaseGetData.GetList(ContionString, out pageCount, out recordCount, sqlWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "IID", 0, "view_RALLETORVoucher_Fitemss_Filter", "IID");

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

                // CommIDs stays string.Empty if the column is absent, DBNull or empty, and the
                // transfer still receives it.
                if (Row.Table.Columns.Contains("CommIDs") && !string.IsNullOrEmpty(Row["CommIDs"].ToString()))
                {
                    CommIDs = Row["CommIDs"].ToString();
                }

                new VelneRo(ContionString).Proc_RALLETORVoucher_Fitemss_Transfer(CommIDs);

                return "true";
            }
            catch (Exception ex)
            {
                // Transfer errors are swallowed and reported as a bare "false".
                return "false";
            }
        }
    }
}
