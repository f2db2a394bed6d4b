/*
 * Lists and deletes internal information records, choosing the action from an operation name read
 * with the first row of a request table. The list case builds a WHERE fragment from the
 * InfoTypeName and Title columns plus a scope picked by the login entry type. It pages that
 * fragment over view_Common_CommunityService_Filter through GetList and Proc_System_TurnPage, then
 * returns grid JSON. The delete case removes one record through VelneRo and returns "true".
 */
using System;
using DBComTables;
using TypeRule;
using ELBELIA.Common;
using BusinessRule;
using System.Data.SqlClient;
using System.Data;
using ELBELIA.DBUtility;

namespace Libraries
{
    /// <summary>
    /// 内部信息管理
    /// </summary>
    public class InternalInformation : PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
            DataRow Dr = Data.Rows[0];
            string RuleInfo = ""; 
            // Starts as a single space so the optional " and" clauses can be appended and an empty
            // filter still works after "WHERE 1=1".
            string StrCondition = " "; 
            switch (OpType)
            {

                case "SelectPersonList":
                    // InfoTypeName and Title are read without a Columns.Contains check, so both
                    // columns must be present in the request.
                    if (Dr["InfoTypeName"].ToString() != "")
                    {
                        StrCondition += " and InfoTypeName = '" + Dr["InfoTypeName"].ToString().Replace("'", "''") + "' ";
                    }
                    if (Dr["Title"].ToString() != "")
                    {
                        // Title is matched as a substring, with quotes doubled; a title x gives
                        // Title LIKE '%x%'.
                        StrCondition += " and Title LIKE '%" + Dr["Title"].ToString().Replace("'", "''") + "%' ";
                    }
                    // Parent and filiale company logins see every organisation whose code starts
                    // with their own code; other entry types add no OrganCode clause.
                    if (Bp.LoginFunType == TWEntryType.ParentCompany || Bp.LoginFunType == TWEntryType.FilialeCompany)
                    {
                        StrCondition += " and (OrganCode LIKE '" + Bp.LoginOrganCode + "%')";
                    }
                    // Management office logins are limited to rows whose DepCode equals their
                    // project id.
                    if (Bp.LoginFunType == TWEntryType.ManagementOffice)
                    {
                        StrCondition += " and (DepCode='" + Bp.LoginProjectID + "')";
                    }
                    int PageCount, Counts;
                    // Sorted on "InfoId,Title" with flag 0, and InfoId is passed as the key
                    // column.
                    DataSet ds = GetList(out PageCount, out Counts, StrCondition, Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString()), "InfoId,Title", 0, "view_Common_CommunityService_Filter", "InfoId");

                    RuleInfo = JSONHelper.ToEasyUiGrid(ds);
                    break;

                case "DelPersonList":
                    // The id is converted with AppGlobal.StrToLong; a failing delete throws,
                    // because there is no catch.
                    new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Common_CommunityService_Delete(AppGlobal.StrToLong(Dr["Id"].ToString()));
                    return "true";
            }
            // An unknown OpType returns the empty string.
            return RuleInfo;
        }

        #region "分页方法，用于统一设置分页数据，提取数据"

        public DataSet GetList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort, string SQLView, string SQLParaKey)
        {
            // Sets the static DbHelperSQL connection string even though the procedure below runs
            // on PubConstant.PrivateConnectionString.
            BusinessRule.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] parameter = new SqlParameter[]
            {
                new SqlParameter("@FldName",SqlDbType.VarChar,255),
                new SqlParameter("@PageSize",SqlDbType.Int),
                new SqlParameter("@PageIndex",SqlDbType.Int),
                new SqlParameter("@FldSort",SqlDbType.VarChar,1000),
                new SqlParameter("@Sort",SqlDbType.Int),
                new SqlParameter("@StrCondition",SqlDbType.VarChar,8000),
                new SqlParameter("@Id",SqlDbType.VarChar,50),
                new SqlParameter("@PageCount",SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null),
                new SqlParameter("@Counts",SqlDbType.Int,4,ParameterDirection.Output,false,0,0,string.Empty,DataRowVersion.Default,null)
            };
            parameter[0].Value = "*";
            parameter[1].Value = PageSize;
            parameter[2].Value = PageIndex;
            parameter[3].Value = SortField;
            parameter[4].Value = Sort;
            // The condition is appended after "WHERE 1=1", so it must either be blank or start
            // with " and".
            parameter[5].Value = "SELECT * FROM " + SQLView + " WHERE 1=1 " + StrCondition;
            parameter[6].Value = SQLParaKey;

            DbHelperSQLP helper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = helper.RunProcedure("Proc_System_TurnPage", parameter, "RetDataSet");
            // Indexes 7 and 8 are the output parameters and depend on the array order above.
            PageCount = Convert.ToInt32(parameter[7].Value);
            Counts = Convert.ToInt32(parameter[8].Value);
            return ds;
        }
        /// <summary>
        /// Provides the login entry type, organisation code, project id and connection string used
        /// to build filters.
        /// </summary>
        BasePage Bp = new BasePage();
        #endregion




    }
}
