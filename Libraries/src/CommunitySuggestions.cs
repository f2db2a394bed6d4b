/*
 * Lists and deletes community suggestion records for the logged-in community, choosing the action
 * from an operation name and always answering with a string. Operate reads the first row of the
 * request table. It sends list requests either to its own GetList or to
 * GetCommunitySuggestionsList, and sends deletes to VelneRo.HSPR_CommunitySuggestions_Delete. Both
 * list paths build a WHERE fragment that starts with the login CommID, pass it with page, rows and
 * sort settings to a paging call, and turn the resulting DataSet into grid JSON through
 * JSONHelper.ToEasyUiGrid. Login context is read from the Bp field.
 */
using System;
using System.Linq;
using BusinessRule;
using DBComTables;
using TypeRule;
using System.Data.SqlClient;
using ELBELIA.Common;
using System.Data;
using ELBELIA.DBUtility;
namespace Libraries
{
    /// <summary>
    /// 社区建议管理
    /// </summary>
    public class CommunitySuggestions : PubInfo
    {
        /// <summary>
        /// 根据不同操作类型执行操作
        /// </summary>
        /// <param name="OpType">操作类型</param>
        /// <param name="Data"></param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            
            int PageCount, Counts;
            // Only the first row carries request values; an empty table throws here before any
            // operation runs.
            DataRow Dr = Data.Rows[0];
            string RuleInfo = "";

            // Every list built in Operate is scoped to the login community; the fragment starts
            // with " and" so it can follow the "WHERE 1=1" that GetList puts in front of it.
            string StrCondition = " and CommID = " + Bp.LoginCommID ;


            // An OpType that matches no case leaves RuleInfo as the empty string, which is what
            // the caller gets back.
            switch (OpType)
            {
                case "SelectCommunitySuggestionsList":
                    // Page index and size come from the "page" and "rows" columns, rows are
                    // ordered by IssueDate with sort flag 0, and SuggestionsID is passed as the
                    // key column.
                    DataSet ds = GetList(out PageCount, out Counts, StrCondition, Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString()), "IssueDate", 0, "Tb_HSPR_CommunitySuggestions", "SuggestionsID");

                    RuleInfo = JSONHelper.ToEasyUiGrid(ds);

                    break;

                case "DelCommunitySuggestionsList":
                    // The id is read from the "Id" column here, and there is no catch, so a
                    // failing delete throws out of Operate instead of returning "false" as
                    // DelCommunitySuggestions does.
                    new BusinessRule.VelneRo(Bp.LoginSQLConnStr).HSPR_CommunitySuggestions_Delete(Dr["Id"].ToString());
                    RuleInfo = "true";

                    break;

                case "getCommunitySuggestionsList":
                    RuleInfo = GetCommunitySuggestionsList(Data);
                    break;
                case "delCommunitySuggestions":

                    RuleInfo = DelCommunitySuggestions(Data);
                    break;
            }


            return RuleInfo;
        }


        #region 读取社区建议信息

        /// <summary>
        /// 根据具体参数获取社区建议数据
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public string GetCommunitySuggestionsList(DataTable Data)
        {
            DataRow Dr = Data.Rows[0];
            // Starts from the same community scope, and each optional filter below appends one
            // more " and" clause.
            string queryStr = " and CommID = " + Bp.LoginCommID;

            // Each optional filter first checks Columns.Contains, so callers may leave any of
            // these columns out; a DBNull value gives "" from ToString and is skipped too.
            if (Data.Columns.Contains("CustID") && Dr["CustID"] != null && Dr["CustID"].ToString() != "")
                queryStr += " and CustID " + " =" + AppGlobal.StrToLong(Dr["CustID"].ToString()).ToString();


            if (Data.Columns.Contains("RoomID") && Dr["RoomID"] != null && Dr["RoomID"].ToString() != "")
                queryStr += " AND RoomID=" + AppGlobal.StrToLong(Dr["RoomID"].ToString()).ToString();
            // Text filters are wrapped in single quotes with embedded quotes doubled, so a value
            // a'b is appended as SuggestionsType='a''b'.
            if (Data.Columns.Contains("hiSuggestionsType") && Dr["hiSuggestionsType"] != null && Dr["hiSuggestionsType"].ToString() != "")
                queryStr += " AND SuggestionsType='" + Dr["hiSuggestionsType"].ToString().Replace("'", "''") + "'";
          
            // StartDate and EndDate bound IssueDate inclusively, using >= and <= respectively.
            if (Data.Columns.Contains("StartDate") && Dr["StartDate"] != null && Dr["StartDate"].ToString() != "")
                queryStr += " and IssueDate" + ">=" + "'" + Dr["StartDate"].ToString().Replace("'", "''") + "'";
            if (Data.Columns.Contains("EndDate") && Dr["EndDate"] != null && Dr["EndDate"].ToString() != "")
                queryStr += " and IssueDate" + "<=" + " '" + Dr["EndDate"].ToString().Replace("'", "''") + "'";
            if (Data.Columns.Contains("ReplyStats") && Dr["ReplyStats"] != null && Dr["ReplyStats"].ToString() != "")
                queryStr += " and ReplyStats=" + "'" + Dr["ReplyStats"].ToString().Replace("'", "''") + "'";
            if (Data.Columns.Contains("CustEvaluation") && Dr["CustEvaluation"] != null && Dr["CustEvaluation"].ToString() != "")
                queryStr += " and CustEvaluation" + "=" + "'" + Dr["CustEvaluation"].ToString().Replace("'", "''") + "'";
            int pageCounts, count;
            // This path uses BaseGetData.GetList with the login connection string and sort flag 1,
            // unlike the list in Operate. Example: RoomID "15" and ReplyStats "Y" give " and
            // CommID = <comm> AND RoomID=15 and ReplyStats='Y'".
            DataSet Ds = BaseGetData.GetList(Bp.LoginSQLConnStr
                                             , out pageCounts
                                             , out count
                                             , queryStr.ToString()
                                             , Convert.ToInt32(Dr["page"])
                                             , Convert.ToInt32(Dr["rows"].ToString())
                                             , "IssueDate"
                                             , 1
                                             , "Tb_HSPR_CommunitySuggestions"
                                             , "SuggestionsID");
            string StrResult = JSONHelper.ToEasyUiGrid(Ds);
            return StrResult;
        }
        /// <summary>
        /// 根据建议id删除社区建议
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public string DelCommunitySuggestions(DataTable Data)
        {
            DataRow Dr = Data.Rows[0];
            // Any exception from the delete is caught and turned into "false", so callers only
            // ever see "true" or "false".
            string reinfo = "false";
            try
            {
                // The id comes from the "SuggestionsID" column here, not from "Id" as in Operate's
                // delete case.
                new VelneRo(Bp.LoginSQLConnStr).HSPR_CommunitySuggestions_Delete(Dr["SuggestionsID"].ToString());
                reinfo = "true";
            }
            catch (Exception)
            {
                reinfo = "false";
            }
            return reinfo;
        }


        #endregion

        #region "分页方法，用于统一设置分页数据，提取数据"

        public DataSet GetList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort, string SQLView, string SQLParaKey)
        {
            // Sets the static DbHelperSQL connection string from the login, which affects every
            // later use of that static helper.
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
            // Array positions are fixed: indexes 7 and 8 are the output parameters read back after
            // the call, so reordering the array would break those reads.
            parameter[0].Value = "*";
            parameter[1].Value = PageSize;
            parameter[2].Value = PageIndex;
            parameter[3].Value = SortField;
            parameter[4].Value = Sort;
            // The view name and condition are joined into a full SELECT; "WHERE 1=1" lets every
            // condition begin with " and", and an empty condition still forms a valid query.
            parameter[5].Value = "SELECT * FROM " + SQLView + " WHERE 1=1 " + StrCondition;
            parameter[6].Value = SQLParaKey;

            // The procedure runs through a helper built on PubConstant.PrivateConnectionString,
            // not on the login string set above.
            DbHelperSQLP helper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet ds = helper.RunProcedure("Proc_System_TurnPage", parameter, "RetDataSet");
            // The output values are only filled in once RunProcedure has returned.
            PageCount = Convert.ToInt32(parameter[7].Value);
            Counts = Convert.ToInt32(parameter[8].Value);
            return ds;
        }
        /// <summary>
        /// Holds the login context (community, connection string) that every method here reads.
        /// </summary>
        BasePage Bp = new BasePage();
        #endregion


    }
}
