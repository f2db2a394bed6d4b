/*
 * Answers notice and per-organization introduction requests by operation name, returning an EasyUI
 * grid JSON string, plain text or "true". Every branch reads its inputs from the first row of the
 * passed table and builds condition fragments that start with " and" for a paging routine. The
 * separate GetList method wraps a paging stored procedure. It switches the static
 * DbHelperSQL.ConnectionString to the public connection while it runs and sets it back to the
 * login connection before returning. The Search, GetCommIntro and SetCommIntro branches also set
 * that static value, so every caller in the process shares it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.DBUtility;

namespace Libraries
{
    public class Affiche : PubInfo
    {
        /// <summary>
        /// Dispatches on OpType, and an unrecognised value falls through the switch and returns an
        /// empty string. Data must hold at least one row, because Data.Rows[0] is read before any
        /// branch runs.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string json = "";
            DataSet ds = new DataSet();
            DataRow Dr = Data.Rows[0];
            int PageCount = 0;
            int Counts = 0;
            switch (OpType)
            {
                case "Search":
                {

                    // Pairs of input column and condition kind that BaseFun.ConvertSearchSql turns
                    // into the condition text for the notice table.
                    string[,] arrCondition = 
                    {
                      {"BeginDate","mindate"}, //信息时间
                      {"EndDate", "maxdate"}, //信息时间
                      {"Heading", "string"}, //标题
                    };

                    string strCondition = BaseFun.ConvertSearchSql(Dr, arrCondition);
                    // Page number and page size come from the page and rows columns, and
                    // Convert.ToInt32 throws if either is not numeric. Results are ordered on
                    // BeginDate and keyed on InfoID.
                    ds = BaseGetData.GetList(this.Bp.LoginSQLConnStr, out PageCount, out Counts, strCondition.ToString(), Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString()), "BeginDate", 1, "Tb_Service_Affiche", "InfoID");

                    json = JSONHelper.ToEasyUiGrid(ds);
                    // Sets the shared static connection string after the query, so later
                    // DbHelperSQL calls in the same process target the login database.
                    DbHelperSQL.ConnectionString = this.Bp.LoginSQLConnStr.ToString();
                }
                    break;
                case "GetCommIntro":
                {
                    
                    DbHelperSQL.ConnectionString = this.Bp.LoginSQLConnStr.ToString();

                    // Doubling single quotes keeps a code such as A'B as one SQL literal, 'A''B'.
                    // Only the first page of 10 rows is fetched, and only its first row is used.
                    ds = BaseGetData.GetList(this.Bp.LoginSQLConnStr, out PageCount, out Counts, " and OrganCode='" + Dr["OrganCode"].ToString().Replace("'", "''") + "' ", 1, 10, "Id", 1, "Tb_hspr_commIntro", "Id");

                    json = "";
                    // When no introduction exists for the organ code, the response stays an empty
                    // string.
                    if (ds.Tables[0].Rows.Count > 0)
                        json = ds.Tables[0].Rows[0]["Intro"].ToString();
                }
                  break;
                case "SetCommIntro":
                  {
                    DbHelperSQL.ConnectionString = this.Bp.LoginSQLConnStr.ToString();
                    // Deletes any existing introduction for the organ code before inserting the
                    // new text, replacing earlier text for that code. The delete and insert run as
                    // separate calls on the private connection string.
                    string SqlIntro = " delete Tb_hspr_commIntro where organcode='" + Dr["OrganCode"].ToString().Replace("'", "''") + "'";
                    new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(SqlIntro);
                    SqlIntro = "insert into Tb_hspr_commIntro(OrganCode,Intro) values('" + Dr["OrganCode"].ToString().Replace("'", "''") + "','" + Dr["Intro"].ToString().Replace("'", "''") + "')";
                    new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(SqlIntro);

                    // Returns "true" once both statements have run; an exception from either one
                    // propagates to the caller instead.
                    json = "true";

                  }
                  break;
            }
            return json;
        }

        /// <summary>
        /// 分页方法
        /// </summary>
        /// <param name="LoginSQLConnStr">数据库连接字符串</param>
        /// <param name="PageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="StrCondition">查询条件</param>
        /// <param name="PageIndex">显示页码</param>
        /// <param name="PageSize">每页显示记录数</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="Sort">0-升序 1-降序</param>
        /// <param name="SQLView">查询表名或视图</param>
        /// <param name="SQLParaKey">查询表名或视图的主键字段</param>
        /// <returns></returns>
        public DataSet GetList(string LoginSQLConnStr, out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort, string SQLView, string SQLParaKey)
        {
            // Switches the shared static connection string for the duration of the call, and the
            // last step sets it back to LoginSQLConnStr.
            DbHelperSQL.ConnectionString = PubConstant.PublicConnectionString.ToString();
            SqlParameter[] parameters ={
                                                          new SqlParameter("@FldName", SqlDbType.VarChar,255),
                                                  new SqlParameter("@PageSize", SqlDbType.Int),
                                                  new SqlParameter("@PageIndex", SqlDbType.Int),
                                                  new SqlParameter("@FldSort", SqlDbType.VarChar,1000),
                                                  new SqlParameter("@Sort", SqlDbType.Int),
                                                  new SqlParameter("@StrCondition", SqlDbType.VarChar, 8000),
                                                  new SqlParameter("@Id", SqlDbType.VarChar, 50),
                                                  new SqlParameter("@PageCount", SqlDbType.Int, 4, ParameterDirection.Output, false, 0, 0, string.Empty, DataRowVersion.Default, null),
                                                  new SqlParameter("@Counts", SqlDbType.Int, 4, ParameterDirection.Output, false, 0, 0, string.Empty, DataRowVersion.Default, null)};
            parameters[0].Value = "*";
            parameters[1].Value = PageSize;
            parameters[2].Value = PageIndex;
            parameters[3].Value = SortField;
            parameters[4].Value = Sort;
            // The procedure receives a complete SELECT statement. The constant WHERE 1=1 lets
            // StrCondition be empty or start with " and". For example, SQLView Tb_A with " and
            // X=1" gives SELECT * FROM Tb_A WHERE 1=1  and X=1.
            parameters[5].Value = "SELECT * FROM " + SQLView + " WHERE 1=1 " + StrCondition;
            parameters[6].Value = SQLParaKey;
            DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_System_TurnPage", parameters, "RetDataSet");
            // Output values are read only after RunProcedure returns, which is when the procedure
            // has filled them.
            PageCount = Convert.ToInt32(parameters[7].Value);
            Counts = Convert.ToInt32(parameters[8].Value);
            DbHelperSQL.ConnectionString = LoginSQLConnStr;
            return ds;
        }
    }
}
