/*
 * Handles list, add, delete and grant requests for house-type entries under the login organ code,
 * returning strings. Operate takes the first request row, stores the login connection string in
 * ContionString, and branches on OpType. List and Grant rely on that field being set first,
 * because they read it rather than take it as an argument. VelneRo performs the writes and
 * transfers. List filters view_RALLETORVoucher_HouseType_Filter, fetches a page through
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
    public class RALLETORHouseTypeCorp : PubInfo
    {
        private string ContionString = "";
        /// <summary>
        /// Not assigned anywhere in this class, so it stays 0 for inserts and for List's filter.
        /// </summary>
        private int CommID = 0;

        /// <summary>
        /// OpType is matched case-sensitively. Unmatched values return an empty string, and delete
        /// answers with "true|" or "false|" followed by a message.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";

            DataRow Row = Data.Rows[0];

            StringBuilder strSql = new StringBuilder();

            // Set on every call before dispatch, because List and Grant read this field.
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
                    // The delete is skipped with the false message unless the id is positive.
                    // Failures from VelneRo are not caught here.
                    if (liID > 0)
                    {
                        new VelneRo(ContionString).RALLETORVoucher_HouseType_Delete(liID);
                        result = "true|删除成功";
                    }
                    else
                    {
                        result = "false|没有要删除的数据!";
                    }
                    break;
                case "add":
                    // Every exception inside this block ends as a plain "false".
                    try
                    {
                        // The organ code for the insert comes from LoginOrganCorp, the same
                        // value List filters on.
                        string OrganCode = Bp.LoginOrganCorp;

                        // Only code and name are read here, in addition to IID. The insert
                        // receives five arguments: liID, OrganCode, CommID, code and name.
                        string HouseTypeCode = "";
                        if (Data.Columns.Contains("HouseTypeCode")) { HouseTypeCode = Row["HouseTypeCode"].ToString(); }
                        string HouseTypeName = "";
                        if (Data.Columns.Contains("HouseTypeName")) { HouseTypeName = Row["HouseTypeName"].ToString(); }

                        new VelneRo(ContionString).RALLETORVoucher_HouseType_Insert(liID, OrganCode, CommID, HouseTypeCode, HouseTypeName);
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
            // List has no catch. Missing or non-numeric page or rows values, or a failed query,
            // throw out of Operate.
            DataRow Row = Data.Rows[0];

            int pageCount = 0;
            int recordCount = 0;

            string HouseTypeCode = "";
            if (Data.Columns.Contains("HouseTypeCode")) { HouseTypeCode = Row["HouseTypeCode"].ToString(); }
            string HouseTypeName = "";
            if (Data.Columns.Contains("HouseTypeName")) { HouseTypeName = Row["HouseTypeName"].ToString(); }

            string sqlWhere = " ";
            string OrganCode = Bp.LoginOrganCorp;
            int CommID = this.CommID;

            // With CommID at 0 the else branch is used, and its CommID = 0 test is not true for
            // NULL, so rows with NULL CommID are not listed.
            if (CommID > 0) { sqlWhere += " and isnull(CommID,0) = " + CommID.ToString() + " and isnull(OrganCode,'') = '" + OrganCode + "' "; }
            else { sqlWhere += " and CommID = 0 and isnull(OrganCode,'') = '" + OrganCode + "' "; }

            // Trimmed text passes through ToWildcard, and single quotes are then doubled to keep
            // it inside '%...%'; for example, O'Neil becomes O''Neil. Blank text adds no clause.
            if (HouseTypeCode.ToString().Trim() != "") { sqlWhere += " And HouseTypeCode like '%" + AppGlobal.ToWildcard(HouseTypeCode.ToString().Trim()).Replace("'", "''") + "%'"; }
            if (HouseTypeName.ToString().Trim() != "") { sqlWhere += " And HouseTypeName like '%" + AppGlobal.ToWildcard(HouseTypeName.ToString().Trim()).Replace("'", "''") + "%'"; }

            DataSet ds = BaseGetData.GetList(ContionString, out pageCount, out recordCount, sqlWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "IID", 0, "view_RALLETORVoucher_HouseType_Filter", "IID");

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

                // CommIDs stays empty when the column is missing, DBNull or empty, and the
                // transfer is still called.
                if (Row.Table.Columns.Contains("CommIDs") && !string.IsNullOrEmpty(Row["CommIDs"].ToString()))
                {
                    CommIDs = Row["CommIDs"].ToString();
                }

                new VelneRo(ContionString).RALLETORVoucher_HouseType_Transfer(CommIDs);

                return "true";
            }
            catch (Exception ex)
            {
                return "false";
            }
        }
    }
}
