/*
 * Lists and deletes Tb_HSPR_CommunityCircle rows for a grid. Operate reads its inputs from the
 * first row of the request table and builds a condition string that starts with the login
 * community filter. GetList wraps that condition in a SELECT and runs the Proc_System_TurnPage
 * stored procedure to fetch one page. The page is returned as EasyUI grid JSON, while a delete is
 * passed to VelneRo and answers the literal "true".
 */
using System;
using System.Data;
using System.Web;

using System.Data.SqlClient;
using BusinessRule;
using ELBELIA.DBUtility;
using DbHelperSQL = ELBELIA.DBUtility.DbHelperSQL;

namespace Libraries
{
    public class CommunityCircle : PubInfo
    {
        #region IHttpHandler Members
        /// <summary>
        /// Only Data.Rows[0] is read, so an empty table throws before the switch. Any OpType other
        /// than the two handled cases returns an empty string.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            int Count, PageCount;
            string strRetData = "";
            DataRow dr = Data.Rows[0];
            DataSet ds;
            // Every listing is limited to the login community. Later clauses begin with AND so the
            // whole string can follow GetList's WHERE 1=1.
            string strFilter = " and CommID = " + Bp.LoginCommID;
            switch (OpType)
            {
                case "SelectCommunityCircleList":
                    // An empty CircleName adds no clause, so all circles of the community are
                    // listed. Single quotes are doubled, so O'Neil becomes the literal
                    // '%O''Neil%'.
                    if (dr["CircleName"].ToString() != "")
                    {
                        strFilter += " AND CircleName like '%" + dr["CircleName"].ToString().Replace("'", "''") + "%'";
                    }
                    // Convert.ToInt32 throws on non-numeric page or rows text. Sort 0 means
                    // descending by CircleIndex, according to the parameter notes in GetList.
                    ds = GetList(out PageCount, out Count, strFilter, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "CircleIndex", 0, "Tb_HSPR_CommunityCircle", "CircleID"); ;
                    strRetData = JSONHelper.ToEasyUiGrid(ds);
                    break;
                case "DelCommunityCircleList":
                    // No failure is caught here, so "true" is returned only when the delete call
                    // returns normally.
                    new VelneRo(Bp.LoginSQLConnStr).HSPR_CommunityCircle_Delete(dr["Id"].ToString());
                    strRetData = "true";
                    break;
            }
            return strRetData;
        }
        #endregion
        #region 数据库分页定义
        /// <summary>
        /// 数据库分页定义
        /// </summary>
        /// <param name="PageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="StrCondition"></param>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <param name="SortField"></param>
        /// <param name="Sort"></param>
        /// <param name="SQLView"></param>
        /// <param name="SQLParaKey"></param>
        /// <returns></returns>
        public System.Data.DataSet GetList(out int PageCount, out int Counts, string StrCondition,
            int PageIndex, int PageSize, string SortField, int Sort, string SQLView, string SQLParaKey)
        {
            // This sets the static DbHelperSQL connection string as a side effect. The procedure
            // itself runs through a DbHelperSQLP built on PubConstant.PrivateConnectionString.
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] parameters = {
					new SqlParameter("@FldName",SqlDbType.VarChar,255),//要显示的字段名列表"ID,UserName,RealName"
                    new SqlParameter("@PageSize",SqlDbType.Int),//页尺寸"15"
					new SqlParameter("@PageIndex",SqlDbType.Int),//页码"1"
					new SqlParameter("@FldSort",SqlDbType.VarChar,1000),//从表中要排序的字段名"" 
					new SqlParameter("@Sort",SqlDbType.Int),//排序方式,1升序,0降序"1"
					new SqlParameter("@StrCondition",SqlDbType.VarChar,8000),//查询条件"UserName=@UserName"
                    new SqlParameter("@Id",SqlDbType.VarChar,50),//用于count的要查询的字段，最好用*号标示，兼容其它不可为空的字段，否则结果不准确
					new SqlParameter("@PageCount",SqlDbType.Int,4,ParameterDirection.Output, false, 0, 0, String.Empty, DataRowVersion.Default,null),
					new SqlParameter("@Counts",SqlDbType.Int,4,ParameterDirection.Output, false, 0, 0, String.Empty, DataRowVersion.Default, null)

                    };
            parameters[0].Value = "*";
            parameters[1].Value = PageSize;
            parameters[2].Value = PageIndex;
            parameters[3].Value = SortField;
            parameters[4].Value = Sort;
            // StrCondition must be empty or begin with AND. For example, the condition " and
            // CommID = 5" produces SELECT * FROM Tb_HSPR_CommunityCircle WHERE 1=1  and CommID =
            // 5.
            parameters[5].Value = "SELECT * FROM " + SQLView + " WHERE 1=1 " + StrCondition;
            parameters[6].Value = SQLParaKey;

            DbHelperSQLP baseDB = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            string strProc = "Proc_System_TurnPage";
            System.Data.DataSet ds = baseDB.RunProcedure(strProc, parameters, "RetDataSet");
            // The two output parameters hold the page count and the total row count. They can be
            // read only after RunProcedure has returned.
            PageCount = Convert.ToInt32(parameters[7].Value);
            Counts = Convert.ToInt32(parameters[8].Value);
            return ds;
        }
        #endregion


    }
}
