/*
 * Answers an easyUI grid request for settlement records: Operate passes the request table to
 * GetSquareAccounts, which reads filter values from the table's first row and builds a SQL
 * condition. It then fetches one page of rows from a database view through BaseGetData.GetList and
 * returns them as easyUI grid JSON.
 */
using System;
using System.Data;
using System.Text;
using Model;
namespace Libraries
{
    public class SquareAccounts : PubInfo
    {
        /// <summary>
        /// 操作入口
        /// </summary>
        /// <param name="OpType">操作类型</param>
        /// <param name="Data">表格(包含行列信息)</param>
        /// <returns>(easyUI Grid)</returns>
        public override string Operate(string OpType, DataTable Data)
        {
            // Any OpType other than "GetSquareAccounts" falls through the switch, so the caller
            // gets an empty string.
            string strResult = "";
            EasyUiTree bill = new EasyUiTree();
            DataSet ds = new DataSet();
            // Data must hold at least one row: an empty table throws here, before OpType is even
            // checked.
            DataRow dr = Data.Rows[0];
            StringBuilder sbCode = new StringBuilder();
            switch (OpType)
            {
                case "GetSquareAccounts"://获取委托划款信息
                    strResult = GetSquareAccounts(Data);
                    break;
            }
            return strResult;
        }
        /// <summary>
        /// 获取委托划款信息
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public string GetSquareAccounts(DataTable Data)
        {
            int PageNum;
            int RowCount;
            // Only the first row carries request values; any later rows are ignored.
            DataRow dr = Data.Rows[0];
            string sqlWhere = string.Empty;
            string strCommIds = "";
            // Each optional column is read only when present, so a missing column leaves its value
            // as an empty string rather than throwing.
            if (Data.Columns.Contains("CommIDs"))
            {
                strCommIds = dr["CommIDs"].ToString();
            }
            string strSetDate = "";
            if (Data.Columns.Contains("SetDate"))
            {
                strSetDate = dr["SetDate"].ToString();
            }
            string strNoAccountsAuditingDate = "";
            if (Data.Columns.Contains("NoAccountsAuditingDate"))
            {
                strNoAccountsAuditingDate = dr["NoAccountsAuditingDate"].ToString();
            }
            string strNoAccountsPerson = "";
            if (Data.Columns.Contains("NoAccountsPerson"))
            {
                strNoAccountsPerson = dr["NoAccountsPerson"].ToString();
            }
            string strNoAccountsAuditor = "";
            if (Data.Columns.Contains("NoAccountsAuditor"))
            {
                strNoAccountsAuditor = dr["NoAccountsAuditor"].ToString();
            }
            string strSetPerson = "";
            if (Data.Columns.Contains("SetPerson"))
            {
                strSetPerson = dr["SetPerson"].ToString();
            }
            string strServiesType = "";
            if (Data.Columns.Contains("ServiesType"))
            {
                strServiesType = dr["ServiesType"].ToString();
            }
            // Settlements are limited to the calendar month of the database server's current date,
            // checked by year and month, and to the chosen communities, each taken as a number.
            // The other filter values read above do not enter this condition.
            sqlWhere += "  and year(AccountsDate)=year(getdate()) and month(AccountsDate)=month(getdate())";
            // An empty CommIDs value adds no community filter, so the query returns the current
            // month's rows for every community.
            if (strCommIds != "")
            {
                sqlWhere += " and CommID in (" + string.Join(",", Array.ConvertAll(strCommIds.Split(','), id => AppGlobal.StrToLong(id).ToString())) + ")";
            }
            // The WITH(NOLOCK) hint makes SQL Server read without shared locks, so results may
            // include uncommitted rows.
            string strView = " View_HSPR_SquareAccounts WITH(NOLOCK) ";
            //取出还原后的数据集ds
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageNum, out RowCount, sqlWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()),
                "CommID", 0, strView, "Id");
            // The first row must also hold "page" and "rows" values convertible to int, or
            // Convert.ToInt32 throws in the GetList call above.
            return JSONHelper.ToEasyUiGrid(ds);
        }
    }
}
