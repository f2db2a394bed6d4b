/*
 * Answers the parking-space grid query for the SearchCarProperty operation. Operate reads the
 * operation name and hands the request table to SearchCarProperty. That method builds a WHERE
 * fragment from whichever filter columns are present and non-blank in the first row. It then
 * fetches one page from view_HSPR_Parking_Filter and returns it as EasyUI grid JSON. An empty Data
 * table throws when the first row is read, and any other operation name returns an empty string.
 */
using System;
using System.Text;
using System.Data;
using DBComTables.Charges;
using Newtonsoft.Json;
using Dapper;
using DapperExtensions;

namespace Libraries
{
    /// <summary>
    ///CarPropertyResideType 的摘要说明
    /// </summary>
    public class CarPropertyResideType : PubInfo
    {
        /// <summary>
        /// 车位产权类型操作
        /// </summary>
        /// <param name="OpType">操作类型</param>
        /// <param name="Data">Tables[0]:数据源</param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {

            string sRet = "";
            DataSet dstmp = new DataSet();
            DataRow dr = Data.Rows[0];


            // Only SearchCarProperty is handled here, so any other OpType falls through and the
            // caller receives "".
            switch (OpType)
            {
                //查询产权类型
                case "SearchCarProperty":
                    sRet = SearchCarProperty(Data);
                    break;
            }

            return sRet;
        }
        #region 表格数据加载(查询产权类型)
        private string SearchCarProperty(DataTable Data)
        {
            DataRow r = Data.Rows[0];
            StringBuilder strWhere = new StringBuilder();

            //参数校验
            string result = string.Empty;
            // CommID is required. The indexer throws if the column is absent, and a blank value
            // returns an empty grid in the total/rows shape without querying.
            if (string.IsNullOrEmpty(r["CommID"].ToString()))
            {
                result = "{\"total\":0, \"rows\":[]}"; return result;
            }
            // Every filter below is appended with a leading " and ", so this first clause starts
            // the fragment and excludes rows whose IsDelete is 1 while keeping rows where it is
            // null.
            strWhere.Append(" and isnull(IsDelete,0) = 0");
            if (Data.Columns.Contains("CommID") && (!string.IsNullOrEmpty(r["CommID"].ToString().Trim())))
            {
                long commIdValue;
                // Ids are parsed to long before they reach the SQL text, so a value such as "12a"
                // returns an empty grid instead of a malformed condition.
                if (!long.TryParse(r["CommID"].ToString().Trim(), out commIdValue))
                {
                    result = "{\"total\":0, \"rows\":[]}"; return result;
                }
                // The parsed number is appended without quotes, for example " and CommID=1001".
                strWhere.Append(" and CommID=" + commIdValue);
            }
            if (Data.Columns.Contains("CarparkID") && (!string.IsNullOrEmpty(r["CarparkID"].ToString().Trim())))
            {
                long carparkIdValue;
                if (!long.TryParse(r["CarparkID"].ToString().Trim(), out carparkIdValue))
                {
                    result = "{\"total\":0, \"rows\":[]}"; return result;
                }
                strWhere.Append(" and CarparkID=" + carparkIdValue);
            }
            if (Data.Columns.Contains("ParkName") && (!string.IsNullOrEmpty(r["ParkName"].ToString().Trim())))
            {
                // The text filters match substrings. ParkName "A1" becomes " and ParkName like
                // '%A1%'" after passing through AppGlobal.ChkStr.
                strWhere.Append(" and ParkName like '%" + AppGlobal.ChkStr(r["ParkName"].ToString().Trim()) + "%'");
            }
            if (Data.Columns.Contains("CustName") && (!string.IsNullOrEmpty(r["CustName"].ToString().Trim())))
            {
                strWhere.Append(" and CustName like '%" + AppGlobal.ChkStr(r["CustName"].ToString().Trim()) + "%'");
            }
            if (Data.Columns.Contains("RoomSign") && (!string.IsNullOrEmpty(r["RoomSign"].ToString().Trim())))
            {
                strWhere.Append(" and RoomSign like '%" + AppGlobal.ChkStr(r["RoomSign"].ToString().Trim()) + "%'");
            }
            if (Data.Columns.Contains("StanAmount") && (!string.IsNullOrEmpty(r["StanAmount"].ToString().Trim())))
            {
                strWhere.Append(" and StanAmount =" + AppGlobal.StrToDec(r["StanAmount"].ToString().Trim()));
            }
            if (Data.Columns.Contains("SelUseState") && (!string.IsNullOrEmpty(r["SelUseState"].ToString().Trim())))
            {
                // The emptiness check uses the trimmed value, but the untrimmed SelUseState text
                // is what gets compared with UseState.
                strWhere.Append(" and UseState= '" + AppGlobal.ChkStr(r["SelUseState"].ToString()) + "'");
            }
            if (Data.Columns.Contains("drUse") && (!string.IsNullOrEmpty(r["drUse"].ToString().Trim())))
            {
                strWhere.Append(" and UseName= '" + AppGlobal.ChkStr(r["drUse"].ToString()) + "'");
            }
            // The value "全部" is treated as no category filter, the same as leaving ParkCategory
            // empty.
            if (Data.Columns.Contains("ParkCategory") && (!string.IsNullOrEmpty(r["ParkCategory"].ToString().Trim()))
                && r["ParkCategory"].ToString() != "全部")
            {
                // isnull turns a null ParkCategory into 0 before the comparison, so those rows
                // match only when the filter value is 0.
                strWhere.Append(" and isnull(ParkCategory,0)= '" + AppGlobal.ChkStr(r["ParkCategory"].ToString()) + "'");
            }
            if (Data.Columns.Contains("ParkType") && (!string.IsNullOrEmpty(r["ParkType"].ToString().Trim())))
            {
                strWhere.Append(" and ParkType= '" + AppGlobal.ChkStr(r["ParkType"].ToString()) + "'");
            }
            if (Data.Columns.Contains("ResideType") && (!string.IsNullOrEmpty(r["ResideType"].ToString().Trim())))
            {
                strWhere.Append(" and ResideType= '" + AppGlobal.ChkStr(r["ResideType"].ToString()) + "'");
            }

            int pageCount;
            int total;
            string TableName = "view_HSPR_Parking_Filter";
            //获取分页记录
            DataSet dsI = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out total
                , strWhere.ToString(), AppGlobal.StrToInt(r["page"].ToString())
                , AppGlobal.StrToInt(r["rows"].ToString()), "ParkID"
                , 1, TableName, "ParkID");
            // The early returns above produce this same total/rows grid shape, so the caller
            // always receives grid JSON.
            result = JSONHelper.ToEasyUiGrid(dsI);
            return result;

        }
        #endregion
    }
}
