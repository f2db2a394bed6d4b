/*
 * Builds contract queries that can span communities, for signing, rent changes, commissions and
 * fees. Each area has a list method and a builder for its where clause. Each list method gets its
 * filter from the matching builder and passes it, with the row's sort field and order, to the
 * inherited GetList, naming the same view the builder stores in em.View. The community filter
 * comes from a CommID value in the request, matched with stringin. Each of the four builders turns
 * an absent or empty CommID into a condition that returns nothing, and also drops soft-deleted
 * rows.
 */
using System;
using System.Linq;
using Model.SystemBase;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.Model.Renting;
using Common.SystemBase;
using ELBELIA.DBUtility;
using Newtonsoft.Json.Linq;

namespace Libraries
{
    /// <summary>
    /// 合同基本信息表
    /// </summary>
    public class Renting_ContractSearch : Libraries.SystemBase.BaseClass
    {
        /// <summary>
        /// The constructor sets no table, view or key, so every method here passes its view
        /// explicitly.
        /// </summary>
        public Renting_ContractSearch()
        {
          

        }
        #region 获取数据(挂在当前用户下的所有数据)
        /// <summary>
        /// 获取数据(挂在当前用户下的所有数据)
        /// </summary>
        /// <param name="dr"></param>默认含 UserCode（当前登录用户号）CommID（团体号）
        /// <returns></returns>
        public string GetSignList(DataRow dr)
        {
            ExportModel em = GetSignListSqlWhere(dr);

            // The view passed here must match em.View in GetSignListSqlWhere, so that the list and
            // the returned ExportModel describe the same query.
            return GetList(dr, em.SqlWhere, "View_Tb_Renting_ContractFilter", dr["SortField"].ToString(), dr["SortOrder"].ToString());
        }
        /// <summary>
        /// 获取数据(挂在当前用户下的所有数据)
        /// </summary>
        /// <param name="dr">需要的字段相关信息</param>
        /// <returns></returns>
        public ExportModel GetSignListSqlWhere(DataRow dr)
        {
          

            ExportModel em = new ExportModel();


            // CommID with stringin lets one request cover several communities. The other pairs
            // match with like, exact value, date bounds or list membership.
            string strWhere = UtilsSqlHelper.GetSearchSql(dr, new string[,] { { "CommID", "stringin" }, {"TenantryCustName", "like" }, { "RoomNames", "like" }, { "TenantryConnectpeople", "like" }, { "TenantryConnectTel", "like" }, { "ContractTypeName", "like" },
            {"ContractSign","like"},{"ContractName","like"},{"StartContractBeginTime","date>="},{"EndContractBeginTime","date<="},{"StartContractEndTime","date>="},{"EndContractEndTime","date<="},{"DutyDepCode","="},{"DutyUserCode","="},{"SignUpTimeStart","date>="},{"SignUpTimeEnd","date<="},{"WorkStartUserName","like"}
            ,{"StartWorkStartDate","date>="},{"EndWorkStartDate","date<="},{"AuditStatus","stringin"},{"ContractChangeType","stringin"},
            {"IsRentOut","="}
            });
            // Without a CommID column, or with an empty value, 1=0 makes the whole filter false,
            // so nothing is returned rather than every community's contracts. The column check
            // comes first because reading a missing column would throw, and || skips that read.
            if (!dr.Table.Columns.Contains("CommID")|| string.IsNullOrEmpty(dr["CommID"].ToString()))
            {
                strWhere += " AND 1=0 ";
            }
            strWhere += " AND ISNULL(IsDelete,0)=0 ";

            em.Field = " *";
            em.SqlWhere = strWhere;
            em.View = "View_Tb_Renting_ContractFilter";
            em.BaseConfig = LoginSQLConnStr;
            return em;
        }
        #endregion
        #region 合同改租查询
        /// <summary>
        /// 合同改租查询
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetChangeList(DataRow dr)
        {
            ExportModel em = GetChangeListSqlWhere(dr);

            return GetList(dr, em.SqlWhere, "View_Tb_Renting_ContractChangeFilter", dr["SortField"].ToString(), dr["SortOrder"].ToString());
        }

        public ExportModel GetChangeListSqlWhere(DataRow dr)
        {
            ExportModel em = new ExportModel();


            // The change search has no department, duty user, signing date or IsRentOut filters,
            // unlike the signing search.
            string strWhere = UtilsSqlHelper.GetSearchSql(dr, new string[,] { { "CommID", "stringin" }, { "TenantryCustName", "like" }, { "RoomNames", "like" }, { "TenantryConnectpeople", "like" }, { "TenantryConnectTel", "like" }, { "ContractTypeName", "like" },
            {"ContractSign","like"},{"ContractName","like"},{"StartContractBeginTime","date>="},{"EndContractBeginTime","date<="},{"StartContractEndTime","date>="},{"EndContractEndTime","date<="},{"WorkStartUserName","like"}
            ,{"StartWorkStartDate","date>="},{"EndWorkStartDate","date<="},{"AuditStatus","stringin"},{"ContractChangeType","stringin"}
            });
            if (!dr.Table.Columns.Contains("CommID") || string.IsNullOrEmpty(dr["CommID"].ToString()))
            {
                strWhere += " AND 1=0 ";
            }
            strWhere += " AND ISNULL(IsDelete,0)=0 ";


            em.Field = " *";
            em.SqlWhere = strWhere;
            em.View = "View_Tb_Renting_ContractChangeFilter";
            em.BaseConfig = LoginSQLConnStr;
            return em;
        }
        #endregion
        #region 合同提成查询
        /// <summary>
        /// 合同提成查询
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetRoyaltyList(DataRow dr)
        {
            ExportModel em = GetRoyaltyListSqlWhere(dr);

            // This reads the commission view across the requested communities.
            // Renting_ContractRoyalty.GetRoyaltyList, by contrast, is limited to one contract of
            // the login community.
            return GetList(dr, em.SqlWhere, "View_Tb_Renting_ContractRoyaltyFilter", dr["SortField"].ToString(), dr["SortOrder"].ToString());
        }

        public ExportModel GetRoyaltyListSqlWhere(DataRow dr)
        {
            ExportModel em = new ExportModel();


            // The commission search filters on the commission's own fields: room sign, cost name,
            // and begin, end and due date ranges, rather than contract dates.
            string strWhere = UtilsSqlHelper.GetSearchSql(dr, new string[,] { { "CommID", "stringin" }, { "TenantryCustName", "like" }, { "RoomSign", "like" }, { "ContractTypeName", "like" },
            {"ContractSign","like"},{"StartBeginDate","date>="},{"EndBeginDate","date<="},{ "CostName","like"},
            {"StartEndDate","date>="},{"EndEndDate","date<="},{"StartDueDate","date>="},{"EndDueDate","date<="},{"WorkStartUserName","like"}
            ,{"StartWorkStartDate","date>="},{"EndWorkStartDate","date<="},{"AuditStatus","stringin"}
            });
            if (!dr.Table.Columns.Contains("CommID") || string.IsNullOrEmpty(dr["CommID"].ToString()))
            {
                strWhere += " AND 1=0 ";
            }
            strWhere += " AND ISNULL(IsDelete,0)=0 ";


            em.Field = " *";
            em.SqlWhere = strWhere;
            em.View = "View_Tb_Renting_ContractRoyaltyFilter";
            em.BaseConfig = LoginSQLConnStr;
            return em;
        }
        #endregion
        #region 合同费用查询
        /// <summary>
        /// 合同费用查询
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetFeesList(DataRow dr)
        {
            ExportModel em = GetFeesListSqlWhere(dr);

            return GetList(dr, em.SqlWhere, "View_Tb_Renting_ContractFeesSearchFilter", dr["SortField"].ToString(), dr["SortOrder"].ToString());
        }

        public ExportModel GetFeesListSqlWhere(DataRow dr)
        {
            ExportModel em = new ExportModel();


            // The fees search keeps the signing search's contract filters but has no AuditStatus
            // filter.
            string strWhere = UtilsSqlHelper.GetSearchSql(dr, new string[,] { { "CommID", "stringin" }, { "TenantryCustName", "like" }, { "RoomNames", "like" }, { "TenantryConnectpeople", "like" }, { "TenantryConnectTel", "like" }, { "ContractTypeName", "like" },
            {"ContractSign","like"},{"ContractName","like"},{"StartContractBeginTime","date>="},{"EndContractBeginTime","date<="},{"StartContractEndTime","date>="},{"EndContractEndTime","date<="},{"DutyDepCode","="},{"DutyUserCode","="},{"SignUpTimeStart","date>="},{"SignUpTimeEnd","date<="},{"WorkStartUserName","like"}
            ,{"StartWorkStartDate","date>="},{"EndWorkStartDate","date<="},
            {"ContractChangeType","stringin"},
            {"IsRentOut","="}
            });
            // This is the same guard as in the other builders: with no CommID, no rows are
            // returned.
            if (!dr.Table.Columns.Contains("CommID") || string.IsNullOrEmpty(dr["CommID"].ToString()))
            {
                strWhere += " AND 1=0 ";
            }
            strWhere += " AND ISNULL(IsDelete,0)=0 ";


            em.Field = " *";
            em.SqlWhere = strWhere;
            em.View = "View_Tb_Renting_ContractFeesSearchFilter";
            em.BaseConfig = LoginSQLConnStr;
            return em;
        }
        #endregion

     
      
    }
}
