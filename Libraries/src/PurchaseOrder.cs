/*
 * Answers purchase-receipt detail queries. Operate routes the "PurchaseOrderList" request to a
 * paged grid query, while the static methods on PurchaseOrderCommon return the same filtered rows
 * for exports, or a summary built by a stored procedure. Every method reads its filters from the
 * first row of the incoming DataTable. All methods except the summary turn those filters into an "
 * AND ..." fragment over View_Tb_Mt_PurchaseDetailLinkPlan_Filter. Each method first points the
 * shared static DbHelperSQL.ConnectionString at the login connection string, and the list call
 * also saves the user's Attribute value against the export names.
 */
using System;
using System.Text;
using System.Data;
using ELBELIA.DBUtility;
using System.Data.SqlClient;
namespace Libraries
{
    public class PurchaseOrder : PubInfo
    {
        /// <summary>
        /// Only the "PurchaseOrderList" type is handled, and any other OpType returns an empty
        /// string. Data must hold at least one row, because Rows[0] is read before the switch and
        /// throws on an empty table.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            // DbHelperSQL.ConnectionString is static, so this shared value is reset to the current
            // login's database on every call.
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
            string ret = "";
            EasyUiTree tree = new EasyUiTree();
            DataSet ds = new DataSet();
            DataRow dr = Data.Rows[0];
            StringBuilder sb = new StringBuilder();
            switch (OpType)
            {
                case "PurchaseOrderList"://采购入库明细查询
                    {
                        // Returns the EasyUI grid JSON built by the static PurchaseOrderList
                        // below.
                        ret = PurchaseOrderCommon.PurchaseOrderList(Data);
                        break;
                    }
            }
            return ret;
        }

    }
    /// <summary>
    /// Static query builders that all read the same columns from the first row: PurchaseStartDate,
    /// PurchaseEndDate, SupplierName, PurchaseType, BuyMethod, PurchaseNum and WareHouseId. A
    /// missing column makes the DataRow indexer throw.
    /// </summary>
    public class PurchaseOrderCommon
    {
        /// <summary>
        /// 采购入库明细查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public static string PurchaseOrderList(DataTable Data)
        {
            // A fresh BasePage supplies the login connection string, role list and user code used
            // below.
            var bp = new BasePage();
            int pageCount, recordTotal;
            DataRow dr = Data.Rows[0];
            DbHelperSQL.ConnectionString = bp.LoginSQLConnStr;
            //仓库权限
            string strWhere = " AND InWareHouseId IN(SELECT WareHouseId FROM Tb_Mt_Permissions WHERE RoleCode IN (" + bp.LoginRoles + "))";//权限控制
            // Each filter is added only when its value is non-empty. Every fragment starts with "
            // AND", so it can follow a WHERE that already has a condition. bp.LoginRoles is placed
            // verbatim inside IN (...), so it must already be a comma-separated SQL value list.
            if (dr["PurchaseStartDate"].ToString() != "")
            {
                strWhere += " AND PurchaseDate >= '" + AppGlobal.ChkStr(dr["PurchaseStartDate"].ToString()) + "'";
            }
            if (dr["PurchaseEndDate"].ToString() != "")
            {
                // Appending " 23:59:59" makes the end day inclusive. With end date D, a receipt
                // timed 18:00 on D matches, whereas a bare D would compare as midnight and drop
                // it.
                strWhere += " AND PurchaseDate <= '" + AppGlobal.ChkStr(dr["PurchaseEndDate"].ToString()) + " 23:59:59'";
            }
            if (dr["SupplierName"].ToString() != "")
            {
                // CHARINDEX is reversed relative to LIKE: a row matches when its SupplierName
                // appears inside the entered text. So input "Alpha Co,Beta Co" matches both
                // supplier "Alpha Co" and supplier "Beta Co".
                strWhere += "  AND CHARINDEX(SupplierName,'" + AppGlobal.ChkStr(dr["SupplierName"].ToString()) + "')>0";
            }
            if (dr["PurchaseType"].ToString() != "")
            {
                // This is a contains match: "Office" matches any PurchaseType with that text
                // anywhere in it.
                strWhere += " AND PurchaseType  LIKE '%" + AppGlobal.ChkStr(dr["PurchaseType"].ToString()) + "%'";
            }
            if (dr["BuyMethod"].ToString() != "")
            {
                strWhere += " AND BuyMethod  LIKE '%" + AppGlobal.ChkStr(dr["BuyMethod"].ToString()) + "%'";
            }
            if (dr["PurchaseNum"].ToString() != "")
            {
                strWhere += " AND PurchaseNum  LIKE '%" + AppGlobal.ChkStr(dr["PurchaseNum"].ToString()) + "%'";
            }
            if (dr["WareHouseId"].ToString() != "")
            {
                // As with SupplierName, WareHouseId may carry several ids in one string, and a row
                // matches when its InWareHouseId occurs within that text.
                strWhere += " AND CHARINDEX(InWareHouseId,'" + AppGlobal.ChkStr(dr["WareHouseId"].ToString()) + "')>0";
            }
            // Only the exact type "计划采购" also requires PlanState "已审核". Any other value, including
            // a partial text, skips this condition.
            if (dr["PurchaseType"].ToString() == "计划采购")
            {
                strWhere += " AND PlanState='已审核'";
            }
            // Whatever the filters, only receipts whose PurchaseState is "已审核" are returned.
            strWhere += " AND PurchaseState='已审核'";
            // page and rows must convert to int, or Convert throws. Results are paged, sorted with
            // the newest PurchaseDate first, and keyed by Id.
            DataSet ds = BaseGetData.GetList(bp.LoginSQLConnStr, out pageCount, out recordTotal, strWhere.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "PurchaseDate", (int)SortEnum.DESC,"View_Tb_Mt_PurchaseDetailLinkPlan_Filter","Id");
            // The Attribute value is kept in the session and saved for the login user against the
            // names of the three exports and the summary below.
            Common.SessionManage.Set("Attribute", dr["Attribute"].ToString());
            AppGlobal.SaveAttribute(bp.LoginSQLConnStr, bp.LoginUserCode, "PurchaseOrderStat,PurchaseOrderDetail,PurchaseOrderSupplierGoods,PurchaseOrderDistribution", dr["Attribute"].ToString());
            // Serialises the DataSet into the grid JSON that EasyUI reads.
            string retStr = JSONHelper.ToEasyUiGrid(ds);
            return retStr;
        }
        /// <summary>
        /// 采购入库明细查询导出供应商商品清单
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public static DataTable PurchaseOrderSupplierGoods(DataTable Data)
        {
            var bp = new BasePage();
            DataRow dr = Data.Rows[0];
            DbHelperSQL.ConnectionString = bp.LoginSQLConnStr; ;
            //仓库权限
            string strWhere = " AND InWareHouseId IN(SELECT WareHouseId FROM Tb_Mt_Permissions WHERE RoleCode IN (" + bp.LoginRoles + "))";//权限控制
            // The filters match PurchaseOrderList, so this export returns the rows the grid
            // showed, across all pages.
            if (dr["PurchaseStartDate"].ToString() != "")
            {
                strWhere += " AND PurchaseDate >= '" + AppGlobal.ChkStr(dr["PurchaseStartDate"].ToString()) + "'";
            }
            if (dr["PurchaseEndDate"].ToString() != "")
            {
                strWhere += " AND PurchaseDate <= '" + AppGlobal.ChkStr(dr["PurchaseEndDate"].ToString()) + " 23:59:59'";
            }
            if (dr["SupplierName"].ToString() != "")
            {
                strWhere += "  AND CHARINDEX(SupplierName,'" + AppGlobal.ChkStr(dr["SupplierName"].ToString()) + "')>0";
            }
            if (dr["PurchaseType"].ToString() != "")
            {
                strWhere += " AND PurchaseType  LIKE '%" + AppGlobal.ChkStr(dr["PurchaseType"].ToString()) + "%'";
            }
            if (dr["BuyMethod"].ToString() != "")
            {
                strWhere += " AND BuyMethod  LIKE '%" + AppGlobal.ChkStr(dr["BuyMethod"].ToString()) + "%'";
            }
            if (dr["PurchaseNum"].ToString() != "")
            {
                strWhere += " AND PurchaseNum  LIKE '%" + AppGlobal.ChkStr(dr["PurchaseNum"].ToString()) + "%'";
            }
            if (dr["WareHouseId"].ToString() != "")
            {
                strWhere += " AND CHARINDEX(InWareHouseId,'" + AppGlobal.ChkStr(dr["WareHouseId"].ToString()) + "')>0";
            }
            if (dr["PurchaseType"].ToString() == "计划采购")
            {
                strWhere += " AND PlanState='已审核'";
            }
            strWhere += " AND PurchaseState='已审核'";
            // No paging is applied: every matching row comes back, ordered by SupplierName
            // descending. "WHERE 1=1 " lets the fragment's leading AND attach directly.
            DataTable ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query("SELECT * FROM View_Tb_Mt_PurchaseDetailLinkPlan_Filter WHERE 1=1 " + strWhere + " ORDER BY SupplierName DESC").Tables[0];
            return ds;
        }
        /// <summary>
        /// 采购入库明细查询导出明细
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public static DataTable PurchaseOrderDetail(DataTable Data)
        {
            var bp = new BasePage();
            DataRow dr = Data.Rows[0];
            DbHelperSQL.ConnectionString = bp.LoginSQLConnStr;
            //仓库权限
            string strWhere = " AND InWareHouseId IN(SELECT WareHouseId FROM Tb_Mt_Permissions WHERE RoleCode IN (" + bp.LoginRoles + "))";//权限控制
            // The filters match PurchaseOrderList.
            if (dr["PurchaseStartDate"].ToString() != "")
            {
                strWhere += " AND PurchaseDate >= '" + AppGlobal.ChkStr(dr["PurchaseStartDate"].ToString()) + "'";
            }
            if (dr["PurchaseEndDate"].ToString() != "")
            {
                strWhere += " AND PurchaseDate <= '" + AppGlobal.ChkStr(dr["PurchaseEndDate"].ToString()) + " 23:59:59'";
            }
            if (dr["SupplierName"].ToString() != "")
            {
                strWhere += "  AND CHARINDEX(SupplierName,'" + AppGlobal.ChkStr(dr["SupplierName"].ToString()) + "')>0";
            }
            if (dr["PurchaseType"].ToString() != "")
            {
                strWhere += " AND PurchaseType  LIKE '%" + AppGlobal.ChkStr(dr["PurchaseType"].ToString()) + "%'";
            }
            if (dr["BuyMethod"].ToString() != "")
            {
                strWhere += " AND BuyMethod  LIKE '%" + AppGlobal.ChkStr(dr["BuyMethod"].ToString()) + "%'";
            }
            if (dr["PurchaseNum"].ToString() != "")
            {
                strWhere += " AND PurchaseNum  LIKE '%" + AppGlobal.ChkStr(dr["PurchaseNum"].ToString()) + "%'";
            }
            if (dr["WareHouseId"].ToString() != "")
            {
                strWhere += " AND CHARINDEX(InWareHouseId,'" + AppGlobal.ChkStr(dr["WareHouseId"].ToString()) + "')>0";
            }
            if (dr["PurchaseType"].ToString() == "计划采购")
            {
                strWhere += " AND PlanState='已审核'";
            }
            strWhere += " AND PurchaseState='已审核'";
            // Returns all matches grouped by receiving warehouse name, then by BuyMethod.
            DataTable ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query("SELECT * FROM View_Tb_Mt_PurchaseDetailLinkPlan_Filter WHERE 1=1 " + strWhere + " ORDER BY InWareHouseName,BuyMethod ASC").Tables[0];
            return ds;
        }
        /// <summary>
        /// 采购入库明细查询--统计
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public static DataTable PurchaseOrderStat(DataTable Data)
        {
            var bp = new BasePage();
            DataRow dr = Data.Rows[0];
            DbHelperSQL.ConnectionString = bp.LoginSQLConnStr.ToString();
            // Filters go to the procedure as typed parameters instead of SQL text. Empty values
            // are passed through as empty strings, so the procedure decides how blanks are
            // treated. WareHouseId and LoginRoles are sized 3999 to hold multi-value lists, and
            // the other parameters are sized 36.
            SqlParameter[] parameter ={
                                new SqlParameter("@WareHouseId", SqlDbType.VarChar,3999),
                                new SqlParameter("@PurchaseStartDate", SqlDbType.VarChar,36),
                                new SqlParameter("@PurchaseEndDate", SqlDbType.VarChar,36),
                                new SqlParameter("@SupplierName", SqlDbType.VarChar,36),
                                new SqlParameter("@PurchaseType", SqlDbType.VarChar,36),
                                new SqlParameter("@BuyMethod", SqlDbType.VarChar,36), 
                                new SqlParameter("@PurchaseNum", SqlDbType.VarChar,36), 
                                new SqlParameter("@LoginRoles", SqlDbType.VarChar,3999)
                            };
            parameter[0].Value = dr["WareHouseId"].ToString();
            parameter[1].Value = dr["PurchaseStartDate"].ToString();
            parameter[2].Value = dr["PurchaseEndDate"].ToString();
            parameter[3].Value = dr["SupplierName"].ToString();
            parameter[4].Value = dr["PurchaseType"].ToString();
            parameter[5].Value = dr["BuyMethod"].ToString();
            parameter[6].Value = dr["PurchaseNum"].ToString();
            parameter[7].Value =bp.LoginRoles.ToString();
            DbHelperSQLP helper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            // Only the first result table of the procedure is returned.
            DataSet ds = helper.RunProcedure("Proc_Mt_GetPurchaseOrder_Stat", parameter, "RetDataSet");
            return ds.Tables[0];
        }

        /// <summary>
        /// 采购入库明细查询导出分发表，按物品/供应商
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public static DataTable PurchaseOrderDistribution(DataTable Data)
        {
            var bp = new BasePage();
            DataRow dr = Data.Rows[0];
            DbHelperSQL.ConnectionString = bp.LoginSQLConnStr;
            //仓库权限
            string strWhere = " AND InWareHouseId IN(SELECT WareHouseId FROM Tb_Mt_Permissions WHERE RoleCode IN (" + bp.LoginRoles + "))";//权限控制
            // The filters match PurchaseOrderList.
            if (dr["PurchaseStartDate"].ToString() != "")
            {
                strWhere += " AND PurchaseDate >= '" + AppGlobal.ChkStr(dr["PurchaseStartDate"].ToString()) + "'";
            }
            if (dr["PurchaseEndDate"].ToString() != "")
            {
                strWhere += " AND PurchaseDate <= '" + AppGlobal.ChkStr(dr["PurchaseEndDate"].ToString()) + " 23:59:59'";
            }
            if (dr["SupplierName"].ToString() != "")
            {
                strWhere += "  AND CHARINDEX(SupplierName,'" + AppGlobal.ChkStr(dr["SupplierName"].ToString()) + "')>0";
            }
            if (dr["PurchaseType"].ToString() != "")
            {
                strWhere += " AND PurchaseType  LIKE '%" + AppGlobal.ChkStr(dr["PurchaseType"].ToString()) + "%'";
            }
            if (dr["BuyMethod"].ToString() != "")
            {
                strWhere += " AND BuyMethod  LIKE '%" + AppGlobal.ChkStr(dr["BuyMethod"].ToString()) + "%'";
            }
            if (dr["PurchaseNum"].ToString() != "")
            {
                strWhere += " AND PurchaseNum  LIKE '%" + AppGlobal.ChkStr(dr["PurchaseNum"].ToString()) + "%'";
            }
            if (dr["WareHouseId"].ToString() != "")
            {
                strWhere += " AND CHARINDEX(InWareHouseId,'" + AppGlobal.ChkStr(dr["WareHouseId"].ToString()) + "')>0";
            }
            if (dr["PurchaseType"].ToString() == "计划采购")
            {
                strWhere += " AND PlanState='已审核'";
            }
            strWhere += " AND PurchaseState='已审核'";
            // DESC binds only to the last column, so suppliers sort ascending and, within each
            // supplier, warehouse names sort descending.
            DataTable ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query("SELECT * FROM View_Tb_Mt_PurchaseDetailLinkPlan_Filter WHERE 1=1 " + strWhere + " ORDER BY SupplierName,InWareHouseName DESC").Tables[0];
            return ds;
        }
    }
}
