/*
 * Lists a community's customer meter usage records with filters and deletes them through
 * BaseClass. GetList gets its condition from GetListSqlWhere, which adds to the GetSearchSql
 * fragment the login community, the soft-delete flag and optional comparisons on Used and
 * TrialCost. Operators supplied by the request pass through SafeCondition, and values pass through
 * EscapeSqlValue before being joined into the SQL text.
 */
using Common.SystemBase;
using DapperExtensions;
using ELBELIA.DBUtility;
using Libraries.SystemBase;
using Model;
using Model.SystemBase;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Libraries
{
    public class CustomerMeterUsed : BaseClass
    {
        public CustomerMeterUsed()
        {
            //目标表 与  视图
         TableName = "Tb_HSPR_Customer";
            TableView = "View_Tb_Welnetro_Hydropower";
            Key = "ID";
        }

        #region 列表数据
        public string GetList(DataRow dr)
        {
            ExportModel exportModel = GetListSqlWhere(dr);
            // The sort is fixed to UsedDate with order argument "1" rather than taken from dr.
            return GetList(dr, exportModel.SqlWhere,"","UsedDate","1");
        }

        public ExportModel GetListSqlWhere(DataRow dr)
        {
            ExportModel exportModel = new ExportModel();
            string SqlWhere = UtilsSqlHelper.GetSearchSql(dr, new string[,] {        
                {"CustID","=" },
                {"RoomID","=" },
                {"MeterNo","like" },
                {"MeterTypeName","="},
                {"GateState","=" },
                {"StartUsedDate","datetime>=" },
                {"EndUsedDate","datetime<=" },
            });
            // Rows are limited to the login user's CommID, with its quotes doubled, and to
            // IsDelete=0.
            SqlWhere += " AND CommID='" + EscapeSqlValue(LoginCommID) + @"' AND IsDelete=0";

            //设置Sql的条件
            string Used = dr["Used"].ToString();
            // A blank Used skips this comparison and leaves UsedCondition ignored; otherwise Used
            // 5 with condition >= appends AND Used >= '5'.
            if (!string.IsNullOrWhiteSpace(Used))
            {
                string UsedCondition = SafeCondition(dr["UsedCondition"].ToString());
                SqlWhere += " AND Used " + UsedCondition + " '" + EscapeSqlValue(Used) + "' ";
            }
            string TrialCost = dr["TrialCost"].ToString();
            // TrialCost follows the same rule as Used, using its own TrialCostCondition.
            if (!string.IsNullOrWhiteSpace(TrialCost))
            {
                string TrialCostCondition = SafeCondition(dr["TrialCostCondition"].ToString());
                SqlWhere += " AND TrialCost " + TrialCostCondition + " '" + EscapeSqlValue(TrialCost) + "' ";
            }

            exportModel.SqlWhere = SqlWhere;
            exportModel.View = TableView;
            exportModel.BaseConfig = BaseConfig;
            return exportModel;
        }

        /// <summary>
        /// 只允许比较运算符
        /// </summary>
        private static string SafeCondition(string condition)
        {
            // Anything outside this list, including null, empty or LIKE, falls back to =, so a bad
            // operator produces an equality test instead of an error, while " <= " is trimmed and
            // accepted.
            string[] allowed = { "=", ">", "<", ">=", "<=", "<>", "!=" };
            string trimmed = (condition ?? string.Empty).Trim();
            return allowed.Contains(trimmed) ? trimmed : "=";
        }

        private static string EscapeSqlValue(object value)
        {
            // Doubles single quotes so that a value such as it's becomes it''s inside a quoted SQL
            // literal.
            return Convert.ToString(value).Replace("'", "''");
        }
        #endregion

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public override string Del(DataRow dr)
        {
            ExecResult result = new ExecResult();
            string SqlCmd = string.Empty;

            try
            {
                // As in the other classes, deletion is left to BaseClass.Del, and an exception
                // thrown there is turned into a failed JSON result.
                return base.Del(dr);
            }
            catch (Exception ex)
            {
                result.result = false;
                result.msg = "程序异常!";
                result.data = ex.ToString();
            }
            return result.ToJson();
        }

        /// <summary>
        /// 判断当前选中的用户是否被使用
        /// </summary>
        /// <returns></returns>
        private int GetIsDel(string id, string[] tableName, string[] whereField)
        {
            // Sums, across the index-paired tableName and whereField arrays, the counts of
            // non-deleted rows whose field is in the preformatted id list.
            string strSql = @"DECLARE @Count INT=0;";

            for (int i = 0; i < tableName.Length; i++)
            {
                strSql += @"SELECT @Count+= COUNT(1) FROM " + tableName[i] + @" WHERE ISNULL(IsDelete,0)=0 AND " + whereField[i] + @" IN(" + id + ");";
            }

            strSql += "SELECT @Count;";
            //获取当前存在的关联的条数之和

            return int.Parse(new DbHelperSQLP(BaseConfig).GetSingle(strSql).ToString());
        }

    }
}
