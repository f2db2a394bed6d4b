// ELBELIA paging of the BLL list calls: one page of a table with its counts, through DbHelperSQLP.QueryPage.
using System;
using System.Data;
using System.Linq;
using ELBELIA.Common;
using ELBELIA.DBUtility;

namespace ELBELIA.DAL
{
    internal static class TablePage
    {
        /// <summary>
        /// Page PageIndex (1-based) of PageSize rows where "1=1 " + strWhere holds (the callers' conditions
        /// start with AND), ordered by SortField (comma list; SortType 1: descending). Table 0 holds the rows,
        /// table 1 one row with TotalSize (the rows' count), as the grids read it. conn null: DbHelperSQL's database.
        /// </summary>
        public static DataSet PageWithTotal<T>(out int pageCount, out int counts, string strWhere, int pageIndex, int pageSize, string sortField, int sortType, string key, string conn = null)
        {
            string order = string.IsNullOrWhiteSpace(sortField) ? "[" + key + "] DESC"
                : string.Join(",", sortField.Split(',').Where(s => s.Trim().Length > 0).Select(s => s.Trim() + (sortType == 1 ? " DESC" : " ASC")));
            if (pageIndex < 1) pageIndex = 1;
            DataSet ds = new DbHelperSQLP(conn ?? DbHelperSQL.ConnectionString).QueryPage("[" + TableSql.Name(typeof(T)) + "]", " " + strWhere, order, pageIndex, pageSize);
            counts = ds.Tables.Count > 1 ? Convert.ToInt32(ds.Tables[1].Rows[0]["TotalSize"]) : 0;
            pageCount = pageSize > 0 ? (counts + pageSize - 1) / pageSize : 0;
            return ds;
        }
    }
}
