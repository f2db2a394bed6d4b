/*
 * Produces two warning lists for live, approved contracts that have not been terminated. One lists
 * contracts whose expiry reminder time has arrived. The other lists commission warnings computed
 * by a stored procedure. The expiry list follows the builder-plus-GetList pattern, with CommID
 * taken from the request. The commission list instead passes the community list and the finished
 * filter text to the procedure and converts the procedure's first result table to EasyUI JSON
 * itself.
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
    /// 合同预警
    /// </summary>
    public class Renting_ContractWarning : Libraries.SystemBase.BaseClass
    {
        public Renting_ContractWarning()
        {
          

        }
        #region 获取合同到期预警数据
        /// <summary>
        /// 获取合同到期预警数据
        /// </summary>
        /// <param name="dr"></param>默认含 UserCode（当前登录用户号）CommID（团体号）
        /// <returns></returns>
        public string ContractWarningList(DataRow dr)
        {
            ExportModel em = GetContractWarningListSqlWhere(dr);
            return GetList(dr, em.SqlWhere, "View_Tb_Renting_ContractFilter", dr["SortField"].ToString(), dr["SortOrder"].ToString());
        }
        /// <summary>
        /// 获取合同到期预警数据
        /// </summary>
        /// <param name="dr">需要的字段相关信息</param>
        /// <returns></returns>
        public ExportModel GetContractWarningListSqlWhere(DataRow dr)
        {          

            ExportModel em = new ExportModel();

            string strWhere = UtilsSqlHelper.GetSearchSql(dr, new string[,] { { "CommID", "stringin" }, { "TenantryCustName", "like" }, { "RoomNames", "like" }, { "TenantryConnectpeople", "like" }, { "TenantryConnectTel", "like" }, { "ContractTypeName", "like" },
            {"ContractSign","like"},{"ContractName","like"},{"StartContractBeginTime","date>="},{"EndContractBeginTime","date<="},{"StartContractEndTime","date>="},{"EndContractEndTime","date<="},{"DutyDepCode","="},{"DutyUserCode","="},{"SignUpTimeStart","date>="},{"SignUpTimeEnd","date<="},{"WorkStartUserName","like"}
            ,{"StartWorkStartDate","date>="},{"EndWorkStartDate","date<="},
            {"IsRentOut","="}
            });
            // An absent or empty CommID adds 1=0, so the expiry list comes back empty.
            if (!dr.Table.Columns.Contains("CommID") || string.IsNullOrEmpty(dr["CommID"].ToString()))
            {
                strWhere += " AND 1=0 ";
            }
            // A contract appears once ContractRemindOfExpiraTimetion is set and is not later than
            // the database server's current time. For example, a reminder time of yesterday
            // qualifies and one of tomorrow does not, and a null reminder time never does.
            strWhere += " AND ISNULL(IsDelete,0)=0 AND ISNULL(AuditStatus,'')='已审核' AND ISNULL(ContractChangeType,'')<>'退租'"
                + " AND ContractRemindOfExpiraTimetion IS NOT NULL AND ContractRemindOfExpiraTimetion<=getdate()  "
                ;

            em.Field = " *";
            em.SqlWhere = strWhere;
            em.View = "View_Tb_Renting_ContractFilter";
            em.BaseConfig = LoginSQLConnStr;
            return em;
        }
        #endregion

        #region 获取合同提成预警数据
        /// <summary>
        /// 获取合同提成预警数据
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string ContractRoyaltyWarningList(DataRow dr)
        {
            // There is no CommID pair here, because the communities reach the procedure through
            // @CommIDList instead of the filter text.
            string strWhere =UtilsSqlHelper.GetSearchSql(dr, new string[,] { { "TenantryCustName", "like" }, { "RoomNames", "like" }, { "TenantryConnectpeople", "like" }, { "TenantryConnectTel", "like" }, { "ContractTypeName", "like" },
            {"ContractSign","like"},{"ContractName","like"},{"StartContractBeginTime","date>="},{"EndContractBeginTime","date<="},{"StartContractEndTime","date>="},{"EndContractEndTime","date<="},{"DutyDepCode","="},{"DutyUserCode","="},{"SignUpTimeStart","date>="},{"SignUpTimeEnd","date<="},{"WorkStartUserName","like"}
            ,{"StartWorkStartDate","date>="},{"EndWorkStartDate","date<="},
            {"IsRentOut","="}
            });
            strWhere += " AND ISNULL(IsDelete,0)=0 AND ISNULL(AuditStatus,'')='已审核' AND ISNULL(ContractChangeType,'')<>'退租'";

            // Both VarChar parameters are declared without a size, so their lengths follow the
            // values assigned below.
            SqlParameter[] parameters = new SqlParameter[] 
                  {
                         new SqlParameter("@CommIDList", SqlDbType.VarChar),
                         new SqlParameter("@SqlWhere", SqlDbType.VarChar)
                  };

            // dr must contain a CommID column. Unlike the expiry list, a missing column throws
            // here instead of producing an empty result.
            parameters[0].Value = dr["CommID"].ToString();
            // The whole condition string, which begins with its own AND clauses, is handed to the
            // procedure as text.
            parameters[1].Value = strWhere;  
            DataSet ds = new DbHelperSQLP(LoginSQLConnStr).RunProcedure("Proc_Tb_Renting_ContractRoyaltyWarningList", parameters, "ds");
            // If the procedure returns no result table, the method returns an empty string rather
            // than JSON.
            if (ds.Tables.Count > 0)
            {
                return JSONHelper.DataTableToEasyUiJson(ds.Tables[0]);
            }
            else
            {
                return "";
            }

        }
        #endregion

      
    }
}
