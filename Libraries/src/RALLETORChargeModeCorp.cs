/*
 * Handles list, add, delete and grant requests for charge-mode entries of the current login organ
 * code, with string results. Operate picks the first request row, copies the login connection
 * string into the ContionString field, and switches on OpType. List and Grant read ContionString,
 * so they rely on that assignment happening first in Operate. Writes and transfers are VelneRo
 * calls. List turns optional code and name filters into a WHERE fragment for
 * view_RALLETORVoucher_ChargeMode_Filter, fetches one page through BaseGetData.GetList, and
 * returns JSONHelper.ToEasyUiGrid output.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BusinessRule;
using TWTools;

namespace Libraries
{
    public class RALLETORChargeModeCorp : PubInfo
    {
        private string ContionString = "";
        /// <summary>
        /// Never assigned in this class, so it stays 0 for every insert and for List's scope
        /// filter.
        /// </summary>
        private int CommID = 0;

        /// <summary>
        /// Results: "true"/"false" for add and Grant, a "true|" or "false|" message for delete, and
        /// grid JSON for List. Any other OpType, including a different letter case, returns an
        /// empty string.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";

            // An empty request table throws on this index, so no action runs.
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
                    // Only a positive id reaches VelneRo; otherwise the false message is returned.
                    // This branch has no try, so delete errors propagate.
                    if (liID > 0)
                    {
                        new VelneRo(ContionString).RALLETORVoucher_ChargeMode_Delete(liID);
                        result = "true|删除成功";
                    }
                    else
                    {
                        result = "false|没有要删除的数据!";
                    }
                    break;
                case "add":
                    // Every exception in add, including one from the insert, is turned into plain
                    // "false".
                    try
                    {
                        string OrganCode = Bp.LoginOrganCorp;

                        string ChargeModeCode = "";
                        if (Data.Columns.Contains("ChargeModeCode")) { ChargeModeCode = Row["ChargeModeCode"].ToString(); }
                        string ChargeModeName = "";
                        if (Data.Columns.Contains("ChargeModeName")) { ChargeModeName = Row["ChargeModeName"].ToString(); }
                        string ChargeModeID = "";
                        if (Data.Columns.Contains("ChargeModeID")) { ChargeModeID = Row["ChargeModeID"].ToString(); }

                        new VelneRo(ContionString).RALLETORVoucher_ChargeMode_Insert(liID, OrganCode, CommID, ChargeModeCode, ChargeModeName, ChargeModeID);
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
            // List catches nothing: a missing filter column just means no filter, but a missing or
            // non-numeric page or rows value throws.
            DataRow Row = Data.Rows[0];

            int pageCount = 0;
            int recordCount = 0;

            string ChargeModeCode = "";
            if (Data.Columns.Contains("ChargeModeCode")) { ChargeModeCode = Row["ChargeModeCode"].ToString(); }
            string ChargeModeName = "";
            if (Data.Columns.Contains("ChargeModeName")) { ChargeModeName = Row["ChargeModeName"].ToString(); }

            string sqlWhere = " ";
            string OrganCode = Bp.LoginOrganCorp;
            int CommID = this.CommID;

            // The first branch uses isnull(CommID,0), while the else branch compares CommID = 0
            // directly, so NULL CommID rows are not listed when CommID is 0.
            if (CommID > 0) { sqlWhere += " and isnull(CommID,0) = " + CommID.ToString() + " and isnull(OrganCode,'') = '" + OrganCode + "' "; }
            else { sqlWhere += " and CommID = 0 and isnull(OrganCode,'') = '" + OrganCode + "' "; }

            // Filters are trimmed and sent through ToWildcard, and single quotes are then doubled
            // so the text cannot end the '%...%' literal; for example, x'y becomes x''y. A blank
            // filter is skipped.
            if (ChargeModeCode.ToString().Trim() != "") { sqlWhere += " And ChargeModeCode like '%" + AppGlobal.ToWildcard(ChargeModeCode.ToString().Trim()).Replace("'", "''") + "%'"; }
            if (ChargeModeName.ToString().Trim() != "") { sqlWhere += " And ChargeModeName like '%" + AppGlobal.ToWildcard(ChargeModeName.ToString().Trim()).Replace("'", "''") + "%'"; }

            DataSet ds = BaseGetData.GetList(ContionString, out pageCount, out recordCount, sqlWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "IID", 0, "view_RALLETORVoucher_ChargeMode_Filter", "IID");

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

                // A DBNull value gives an empty ToString, just like an empty string, so CommIDs
                // stays empty and the transfer still runs with it.
                if (Row.Table.Columns.Contains("CommIDs") && !string.IsNullOrEmpty(Row["CommIDs"].ToString()))
                {
                    CommIDs = Row["CommIDs"].ToString();
                }

                new VelneRo(ContionString).Proc_RALLETORVoucher_ChargeMode_Transfer(CommIDs);

                return "true";
            }
            catch (Exception ex)
            {
                return "false";
            }
        }
    }
}
