/*
 * Returns one page of stock records as EasyUI grid JSON, filtered by the values in the first row
 * of the incoming table. Operate sends the StoreList operation to StoreList. StoreList builds an
 * SQL condition fragment that starts with the warehouses granted to Bp.LoginRoles in
 * Tb_Mt_Permissions and then appends optional filters. It stores the fragment on Bp.LoginExcelSQL
 * and passes it to BaseGetData.GetList against View_Tb_Mt_Store_Filter, sorted by MaterialName.
 */
using ELBELIA.DBUtility;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text;
namespace Libraries
{
    public class Store : PubInfo
    {
        /// <summary>
        /// 具体处理方法
        /// </summary>
        /// <param name="OpType">操作类型</param>
        /// <param name="Data"></param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            string ret = "";
            EasyUiTree mt = new EasyUiTree();
            DataSet ds = new DataSet();
            // An empty Data table throws IndexOutOfRangeException here.
            DataRow dr = Data.Rows[0];

            StringBuilder sb = new StringBuilder();
            // Only "StoreList" is handled; any other OpType returns the empty string.
            switch (OpType)
            {
                case "StoreList"://查询“库存”
                    ret = StoreList(Data);
                    break;
            }
            return ret;
        }
        public string StoreList(DataTable Data)
        {
            int pageCount, recordCount;
            DataRow dr = Data.Rows[0];
            // Every search starts with this permission clause. Bp.LoginRoles is placed inside
            // IN(...) as it stands, so it must already be a valid SQL value list.
            string SearchStr = " AND WareHouseId IN(SELECT WareHouseId FROM Tb_Mt_Permissions WHERE RoleCode IN (" + Bp.LoginRoles + "))";

            // MaterialName, Num and WareHouseId are read without a column check, so the row must
            // contain all three; blank or DBNull values add no filter.
            if (!string.IsNullOrEmpty(dr["MaterialName"].ToString()))
            {
                SearchStr += " AND MaterialName  LIKE '%" + AppGlobal.ChkStr(dr["MaterialName"].ToString()) + "%'";
            }

            if (!string.IsNullOrEmpty(dr["Num"].ToString()))
            {
                SearchStr += " AND Num  LIKE '%" + AppGlobal.ChkStr(dr["Num"].ToString()) + "%'";
            }
            if (!string.IsNullOrEmpty(dr["WareHouseId"].ToString()))
            {
                // This is a substring match applied within the permitted warehouses, so "1" also
                // matches an id such as "12".
                SearchStr += " AND WareHouseId  LIKE '%" + AppGlobal.ChkStr(dr["WareHouseId"].ToString()) + "%'";
            }

            // The following optional filters apply only when the column exists and its value is
            // non-empty; MaterialType is compared against MaterialTypeName.
            if (Data.Columns.Contains("MaterialType") && !string.IsNullOrEmpty(dr["MaterialType"].ToString()))
            {
                SearchStr += " and MaterialTypeName like '%" + AppGlobal.ChkStr(dr["MaterialType"].ToString()) + "%'";
            }
            if (Data.Columns.Contains("Property") && !string.IsNullOrEmpty(dr["Property"].ToString()))
            {
                SearchStr += " and Property like '%" + AppGlobal.ChkStr(dr["Property"].ToString()) + "%'";
            }

            if (Data.Columns.Contains("Specification") && !string.IsNullOrEmpty(dr["Specification"].ToString()))
            {
                SearchStr += " and  Specification like '%" + AppGlobal.ChkStr(dr["Specification"].ToString()) + "%'";
            }

            if (Data.Columns.Contains("StoreQuantity") && !string.IsNullOrEmpty(dr["StoreQuantity"].ToString()))
            {
                // Only the exact text "0" skips the filter, so "0.0" still parses and adds
                // Quantity > 0. Text that fails to parse adds nothing, and NumberStyles.Number
                // accepts group separators, so "1,250.5" becomes " and Quantity > 1250.5".
                if (dr["StoreQuantity"].ToString() != "0")
                {
                    decimal storeQuantity;
                    if (decimal.TryParse(dr["StoreQuantity"].ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out storeQuantity))
                    {
                        // The invariant culture keeps "." as the decimal point in the SQL text
                        // regardless of server culture.
                        SearchStr += " and Quantity > " + storeQuantity.ToString(CultureInfo.InvariantCulture);
                    }
                }
            }
            if (Data.Columns.Contains("IsDanger") && !string.IsNullOrEmpty(dr["IsDanger"].ToString()))
            {


                // "是" keeps rows below their safe count; any other non-empty value keeps rows at
                // or above it. NULLs count as 0, so Quantity NULL with SafeCount 5 gives 0 < 5 and
                // the row is kept under "是".
                if (dr["IsDanger"].ToString() == "是")
                {
                    SearchStr += " and ISNULL(Quantity,0)<ISNULL(SafeCount,0) ";
                }
                else
                {
                    SearchStr += " and ISNULL(Quantity,0)>= ISNULL(SafeCount,0) ";
                }
            }

            // The finished fragment is kept on Bp.LoginExcelSQL before the query runs.
            Bp.LoginExcelSQL = SearchStr;
            // The page and rows values must convert to int; DBNull throws InvalidCastException and
            // non-numeric text throws FormatException.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, SearchStr.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "MaterialName", 1, "View_Tb_Mt_Store_Filter", "Id");
            string retJson = JSONHelper.ToEasyUiGrid(ds);
            return retJson;
        }
    }
}
