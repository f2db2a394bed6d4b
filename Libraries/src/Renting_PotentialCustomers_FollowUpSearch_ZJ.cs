/*
 * Builds filter text for a set of potential-customer search screens and runs paged list queries
 * against database views. Each screen has a pair of methods: a Get...SqlWhere builder turns the
 * search fields in a DataRow into a where-clause string. It packs that string into an ExportModel
 * together with the view name, column list and connection string. The matching Get...List method
 * calls the builder and passes its SqlWhere to the inherited GetList, along with the same view and
 * the row's SortField and SortOrder. Every builder reads the base-class login values LoginCommID
 * and LoginSQLConnStr, so both must be set for the current user before any call.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Model.SystemBase;
using ELBELIA.Model.Renting;
using Common.SystemBase;
using Common;


namespace Libraries
{
    /// <summary>
    /// Renting_PotentialCustomers_FollowUpSearch 的摘要说明
    /// </summary>
    public class Renting_PotentialCustomers_FollowUpSearch_ZJ : SystemBase.BaseClass
    {

        #region 列表查询

        /// <summary>
        /// 查询列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetSearchList(DataRow dr)
        {
            // The filter comes from the matching builder, so the list and any ExportModel use the
            // same conditions. Only SqlWhere is taken from it; the view name on the next line is
            // written out again and must stay equal to m.View.
            ExportModel m = GetSearchListSqlWhere(dr);
            // Reading SortField and SortOrder by name throws if the row lacks those columns, and a
            // DBNull value becomes an empty string through ToString. If the row has a
            // DataColumnFields column, the where text passed here already ends in ORDER BY AddTime
            // DESC.
            return GetList(dr, m.SqlWhere, "View_Tb_Renting_PotentialCustomersFilter_ZJ", dr["SortField"].ToString(), dr["SortOrder"].ToString(), "", "");
        }

        /// <summary>
        /// 查询列表sql
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public ExportModel GetSearchListSqlWhere(DataRow dr)
        {
            ExportModel m = new ExportModel();
            // Each pair names a search key in the row and a mode token handed to
            // UtilsSqlHelper.GetSearchSql. Here stringin is used for type, level, brand, car type,
            // address and stage keys; like for names and phone numbers; date>= and date<= for the
            // two ends of the assignment time; and = for the contract flag.
            string SqlWhere = UtilsSqlHelper.GetSearchSql(dr, new string[,] { { "CustTypeID", "stringin" }, { "CustName", "like" }, { "PaperCode", "like" }, { "DistributorLevel_ZJ", "stringin" }, { "BusinessBrand_ZJ", "stringin" }, { "BrandAgentLevel_ZJ", "stringin" }, { "MainCarType_ZJ", "stringin" }, { "MainBussinessAddress_ZJ", "stringin" }, { "LegalRepr", "like" }, { "LegalReprTel", "like" }, { "ActualChargePeople_ZJ", "like" }, { "ActualChargePeopleTel_ZJ", "like" }, { "ConnectPeople", "like" }, { "ConnectPeopleTel", "like" }, { "FollowUpUserName", "like" }, { "AssignUserName", "like" }, { "AssignTimeStart", "date>=" }, { "AssignTimeEnd", "date<=" }, { "FollowUpStageID", "stringin" }, { "IsOnContract_ZJ", "=" } });
            // Two conditions are appended to whatever GetSearchSql returned: rows with IsDelete
            // null or 0 are kept, and CommID is compared with LoginCommID as a quoted string. For
            // example, LoginCommID 12 gives AND ISNULL(IsDelete,0)=0 AND CommID='12'.
            SqlWhere += " AND ISNULL(IsDelete,0)=0 AND CommID='" + LoginCommID + "' ";
            // Only the presence of the DataColumnFields column is tested, not its value. When
            // present, an ordering clause is added at the end, so any condition appended to
            // SqlWhere after this point would land after ORDER BY.
            if (dr.Table.Columns.Contains("DataColumnFields"))
            {
                SqlWhere += " ORDER BY AddTime DESC";
            }
            // Field, View and BaseConfig describe the query for users of the ExportModel: all
            // columns, the same view GetSearchList reads, and the login's connection string.
            m.Field = " *";
            m.SqlWhere = SqlWhere;
            m.View = "View_Tb_Renting_PotentialCustomersFilter_ZJ";
            m.BaseConfig = LoginSQLConnStr;
            return m;
        }

        /// <summary>
        /// 分配查询
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetAssignSearchList(DataRow dr)
        {
            // Same pattern as GetSearchList but against the assignment view; this literal must
            // match the m.View set in GetAssignSearchListSqlWhere.
            ExportModel m = GetAssignSearchListSqlWhere(dr);
            return GetList(dr, m.SqlWhere, "View_Tb_Renting_PotentialCustomers_AssignFilter", dr["SortField"].ToString(), dr["SortOrder"].ToString(), "", "");
        }

        /// <summary>
        /// 查询列表sql
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public ExportModel GetAssignSearchListSqlWhere(DataRow dr)
        {
            ExportModel m = new ExportModel();
            // A shorter key set than the general search: customer type, name, paper code,
            // distributor level, follow-up and assigning user names, and the assignment time
            // range.
            string SqlWhere = UtilsSqlHelper.GetSearchSql(dr, new string[,] { { "CustTypeID", "stringin" }, { "CustName", "like" }, { "PaperCode", "like" }, { "DistributorLevel_ZJ", "stringin" }, { "FollowUpUserName", "like" }, { "AssignUserName", "like" }, { "AssignTimeStart", "date>=" }, { "AssignTimeEnd", "date<=" } });
            // Same deletion and quoted CommID filter as the general search.
            SqlWhere += " AND ISNULL(IsDelete,0)=0 AND CommID='" + LoginCommID + "' ";
            if (dr.Table.Columns.Contains("DataColumnFields"))
            {
                SqlWhere += " ORDER BY AddTime DESC";
            }
            m.Field = " *";
            m.SqlWhere = SqlWhere;
            m.View = "View_Tb_Renting_PotentialCustomers_AssignFilter";
            m.BaseConfig = LoginSQLConnStr;
            return m;
        }

        #endregion

        #region 跟进登记查询
        /// <summary>
        /// 查询列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetSearchList_YX(DataRow dr)
        {
            // Follow-up record search over the follow-up view; its builder filters by
            // CurrentCommID instead of CommID.
            ExportModel m = GetSearchListSqlWhere_YX(dr);  //导出字段名
            return GetList(dr, m.SqlWhere, "View_Tb_Renting_PotentialCustomers_FollowUpFilter", dr["SortField"].ToString(), dr["SortOrder"].ToString(), "", "");
        }

        /// <summary>
        /// 查询列表sql
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public ExportModel GetSearchListSqlWhere_YX(DataRow dr)
        {
            ExportModel m = new ExportModel();
            // Keys cover follow-up stage, the follow-up time range, and the met contact's name,
            // position and phone, plus the follow-up user name.
            string SqlWhere = UtilsSqlHelper.GetSearchSql(dr, new string[,] { { "CustTypeID", "stringin" }, { "CustName", "like" }, { "FollowUpStageID", "stringin" }, { "DistributorLevel_ZJ", "stringin" }, { "FollowUpTimeStart", "date>=" }, { "FollowUpTimeEnd", "date<=" }, { "CustMeetPeople", "like" }, { "CustMeetPeoplePosition", "like" }, { "CustMeetPeopleTel", "like" }, { "FollowUpUserName", "like" } });
            // CurrentCommID is compared without quotes, so LoginCommID is spliced in as a bare
            // value: 12 gives CurrentCommID=12. This differs from the quoted CommID test in the
            // two searches above.
            SqlWhere += " AND ISNULL(IsDelete,0)=0 AND CurrentCommID=" + LoginCommID + " ";
            if (dr.Table.Columns.Contains("DataColumnFields"))
            {
                // This builder and the later follow-up builders order by FollowUpTime, newest
                // first, rather than by AddTime.
                SqlWhere += " ORDER BY FollowUpTime DESC";
            }
            m.Field = " *";
            m.SqlWhere = SqlWhere;
            m.View = "View_Tb_Renting_PotentialCustomers_FollowUpFilter";
            m.BaseConfig = LoginSQLConnStr;
            return m;
        }

        #endregion

        #region 客户跟进情况(A级跟进)
        /// <summary>
        /// 查询列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetSearchList_OnA(DataRow dr)
        {
            // A-level follow-up list; the builder's filter runs against the AOn view.
            ExportModel m = GetSearchListSqlWhere_OnA(dr);  //导出字段名
            return GetList(dr, m.SqlWhere, "View_Tb_Renting_PotentialCustomers_FollowUp_AOnFilter", dr["SortField"].ToString(), dr["SortOrder"].ToString(), "", "");
        }

        /// <summary>
        /// 查询列表sql
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public ExportModel GetSearchListSqlWhere_OnA(DataRow dr)
        {
            ExportModel m = new ExportModel();
            // Adds Year and Month keys in like mode alongside the follow-up time range. The NotOnA
            // and On builders use the same key set, so those screens accept identical inputs and
            // differ only in the view they read.
            string SqlWhere = UtilsSqlHelper.GetSearchSql(dr, new string[,] { { "CustTypeID", "stringin" }, { "CustName", "like" }, { "FollowUpStageID", "stringin" }, { "DistributorLevel_ZJ", "stringin" }, { "FollowUpTimeStart", "date>=" }, { "FollowUpTimeEnd", "date<=" }, { "Year", "like" }, { "Month", "like" }, { "FollowUpUserName", "like" } });
            SqlWhere += " AND ISNULL(IsDelete,0)=0 AND  CurrentCommID=" + LoginCommID + " ";
            if (dr.Table.Columns.Contains("DataColumnFields"))
            {
                SqlWhere += " ORDER BY FollowUpTime DESC";
            }
            m.Field = " *";
            m.SqlWhere = SqlWhere;
            m.View = "View_Tb_Renting_PotentialCustomers_FollowUp_AOnFilter";
            m.BaseConfig = LoginSQLConnStr;
            return m;
        }

        /// <summary>
        /// 查询列表非A级跟进
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetSearchList_NotOnA(DataRow dr)
        {
            // Non-A-level counterpart of GetSearchList_OnA. Its builder produces the same filter
            // text, so only the view name changes which rows come back.
            ExportModel m = GetSearchListSqlWhere_NotOnA(dr);  //导出字段名
            return GetList(dr, m.SqlWhere, "View_Tb_Renting_PotentialCustomers_FollowUp_ANotOnFilter", dr["SortField"].ToString(), dr["SortOrder"].ToString(), "", "");
        }
        /// <summary>
        /// 查询列表sql非A级跟进
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public ExportModel GetSearchListSqlWhere_NotOnA(DataRow dr)
        {
            ExportModel m = new ExportModel();
            // The key array and suffix match GetSearchListSqlWhere_OnA apart from spacing, so a
            // change to one affects only that screen unless it is repeated in the other.
            string SqlWhere = UtilsSqlHelper.GetSearchSql(dr, new string[,] { { "CustTypeID", "stringin" }, { "CustName", "like" }, { "FollowUpStageID", "stringin" }, { "DistributorLevel_ZJ", "stringin" }, { "FollowUpTimeStart", "date>=" }, { "FollowUpTimeEnd", "date<=" }, { "Year", "like" }, { "Month", "like" }, { "FollowUpUserName", "like" } });
            SqlWhere += " AND ISNULL(IsDelete,0)=0 AND  CurrentCommID=" + LoginCommID + "  ";
            if (dr.Table.Columns.Contains("DataColumnFields"))
            {
                SqlWhere += " ORDER BY FollowUpTime DESC";
            }
            m.Field = " *";
            m.SqlWhere = SqlWhere;
            m.View = "View_Tb_Renting_PotentialCustomers_FollowUp_ANotOnFilter";
            m.BaseConfig = LoginSQLConnStr;
            return m;
        }
        #endregion

        #region 客户跟进情况(所有跟进)出租中
        /// <summary>
        /// 查询列表出租中
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetSearchList_RentOut(DataRow dr)
        {
            // Rent-out follow-up list reading the RentOut view.
            ExportModel m = GetSearchListSqlWhere_RentOut(dr);  //导出字段名
            return GetList(dr, m.SqlWhere, "View_Tb_Renting_PotentialCustomers_FollowUp_RentOutFilter", dr["SortField"].ToString(), dr["SortOrder"].ToString(), "", "");
        }

        /// <summary>
        /// 查询列表sql
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public ExportModel GetSearchListSqlWhere_RentOut(DataRow dr)
        {
            ExportModel m = new ExportModel();
            // Year and Month are replaced by a rent-out time range, set next to the follow-up time
            // range: StartRentOutTime uses date>= and EndRentOutTime uses date<=.
            string SqlWhere = UtilsSqlHelper.GetSearchSql(dr, new string[,] { { "CustTypeID", "stringin" }, { "CustName", "like" }, { "FollowUpStageID", "stringin" }, { "DistributorLevel_ZJ", "stringin" }, { "FollowUpTimeStart", "date>=" }, { "FollowUpTimeEnd", "date<=" }, { "StartRentOutTime", "date>=" }, { "EndRentOutTime", "date<=" }, { "FollowUpUserName", "like" } });
            SqlWhere += " AND ISNULL(IsDelete,0)=0 AND CurrentCommID=" + LoginCommID + " ";
            if (dr.Table.Columns.Contains("DataColumnFields"))
            {
                SqlWhere += " ORDER BY FollowUpTime DESC";
            }
            m.Field = " *";
            m.SqlWhere = SqlWhere;
            m.View = "View_Tb_Renting_PotentialCustomers_FollowUp_RentOutFilter";
            m.BaseConfig = LoginSQLConnStr;
            return m;
        }
        #endregion

        #region 客户跟进列表(所有跟进)已成交
        /// <summary>
        /// 查询列表已成交
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetSearchList_On(DataRow dr)
        {
            // Closed-deal follow-up list over the On view; it shares its key set with the A-level
            // searches.
            ExportModel m = GetSearchListSqlWhere_On(dr);  //导出字段名
            return GetList(dr, m.SqlWhere, "View_Tb_Renting_PotentialCustomers_FollowUp_OnFilter", dr["SortField"].ToString(), dr["SortOrder"].ToString(), "", "");
        }

        /// <summary>
        /// 查询列表sql
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public ExportModel GetSearchListSqlWhere_On(DataRow dr)
        {
            ExportModel m = new ExportModel();
            string SqlWhere = UtilsSqlHelper.GetSearchSql(dr, new string[,] { { "CustTypeID", "stringin" }, { "CustName", "like" }, { "FollowUpStageID", "stringin" }, { "DistributorLevel_ZJ", "stringin" }, { "FollowUpTimeStart", "date>=" }, { "FollowUpTimeEnd", "date<=" }, { "Year", "like" }, { "Month", "like" }, { "FollowUpUserName", "like" } });
            SqlWhere += " AND ISNULL(IsDelete,0)=0 AND CurrentCommID=" + LoginCommID + " ";
            if (dr.Table.Columns.Contains("DataColumnFields"))
            {
                SqlWhere += " ORDER BY FollowUpTime DESC";
            }
            m.Field = " *";
            m.SqlWhere = SqlWhere;
            m.View = "View_Tb_Renting_PotentialCustomers_FollowUp_OnFilter";
            // BaseConfig carries LoginSQLConnStr as read at call time, so the returned model
            // targets the logged-in user's database.
            m.BaseConfig = LoginSQLConnStr;
            return m;
        }
        #endregion



    }
}
