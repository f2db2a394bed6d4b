using System.Data;
using KernelDev.DataAccess;

namespace BusinessRule
{
    /// <summary>
    /// 分页查询：通过分页存储过程 Proc_System_TurnPage 取一页数据及其页数、行数
    /// </summary>
    internal static class ProcCutPages
    {
        /// <summary>
        /// 调用 Proc_System_TurnPage
        /// </summary>
        /// <param name="Counts">总行数</param>
        /// <param name="pageCount">总页数</param>
        /// <param name="TableName">表或视图</param>
        /// <param name="FldName">字段列表</param>
        /// <param name="PageSize">每页行数</param>
        /// <param name="PageNo">页码，从 1 起</param>
        /// <param name="FldSort">排序字段</param>
        /// <param name="Sort">排序方式</param>
        /// <param name="StrCondition">条件（不含 WHERE），或完整的 SELECT 语句</param>
        /// <param name="Id">主键</param>
        public static DataTable Run(DataAccess DAccess, out int Counts, out int pageCount, string TableName, string FldName,
            int PageSize, int PageNo, string FldSort, int Sort, string StrCondition, string Id)
        {
            string strSQL = StrCondition ?? "";
            if (!strSQL.TrimStart().StartsWith("SELECT", System.StringComparison.OrdinalIgnoreCase))
            {
                strSQL = "SELECT " + FldName + " FROM " + TableName + " WHERE 1=1 " + strSQL;
            }

            DbParamters mParameters = new DbParamters();
            mParameters.CommandText = "Proc_System_TurnPage";
            mParameters.CommandType = CommandType.StoredProcedure;
            mParameters.ProcParamters = "@FldName,@PageSize,@PageIndex,@FldSort,@Sort,@StrCondition,@Id";
            mParameters.Add("FldName", FldName, 255);
            mParameters.Add("PageSize", PageSize, SqlDbType.Int);
            mParameters.Add("PageIndex", PageNo, SqlDbType.Int);
            mParameters.Add("FldSort", FldSort, 1000);
            mParameters.Add("Sort", Sort, SqlDbType.Int);
            mParameters.Add("StrCondition", strSQL, 8000);
            mParameters.Add("Id", Id, 50);

            DAccess.PrepareCall(mParameters);
            DAccess.RegisterOutParameter("@PageCount", SqlDbType.Int, 0);
            DAccess.RegisterOutParameter("@Counts", SqlDbType.Int, 0);
            DataTable mTable = DAccess.DataTable();
            pageCount = DAccess.GetInt32("PageCount");
            Counts = DAccess.GetInt32("Counts");
            return mTable;
        }
    }
}
