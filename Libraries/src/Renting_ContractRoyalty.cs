/*
 * Supports the contract commission screens. It lists approved contracts that qualify for a
 * commission, lists the commissions of one contract, checks whether a commission may be started,
 * and computes guarantee and commission amounts through stored procedures. Each public method
 * reads its inputs from one DataRow and returns JSON, so the page can call them independently.
 * ContractRoyaltyValidate reports success only when the contract is neither terminated nor already
 * carrying an unfinished commission. The table and view set in the constructor are used by the
 * inherited GetList and Del.
 */
using System;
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
    /// 合同提成
    /// </summary>
    public class Renting_ContractRoyalty : Libraries.SystemBase.BaseClass
    {
        /// <summary>
        /// TableName is the commission table and TableView is the commission view. The listing
        /// methods below pass their own view names instead of relying on TableView.
        /// </summary>
        public Renting_ContractRoyalty()
        {
            TableName = "Tb_Renting_ContractRoyalty";
            TableView = "View_Tb_Renting_ContractRoyaltyFilter";

            Key = "ID";
        }
        #region 获取数据(挂在当前用户下的所有数据)
        /// <summary>
        /// 获取数据(挂在当前用户下的所有数据)
        /// </summary>
        /// <param name="dr"></param>默认含 UserCode（当前登录用户号）CommID（团体号）
        /// <returns></returns>
        public string GetList(DataRow dr)
        {
            ExportModel em = GetListSqlWhere(dr);

            // This lists contracts, not commissions: the view argument selects the contract view,
            // matching em.View in GetListSqlWhere.
            return GetList(dr, em.SqlWhere, "View_Tb_Renting_ContractFilter", dr["SortField"].ToString(), dr["SortOrder"].ToString());
        }
        /// <summary>
        /// 获取数据(挂在当前用户下的所有数据)
        /// </summary>
        /// <param name="dr">需要的字段相关信息</param>
        /// <returns></returns>
        public ExportModel GetListSqlWhere(DataRow dr)
        {
          

            ExportModel em = new ExportModel();


            // Each pair maps a filter field of dr to an operator. Start and End fields form date
            // ranges; for example, StartContractBeginTime with date>= and EndContractBeginTime
            // with date<= bound the begin date on both sides.
            string strWhere = UtilsSqlHelper.GetSearchSql(dr, new string[,] { { "TenantryCustName", "like" }, { "RoomNames", "like" }, { "TenantryConnectpeople", "like" }, { "TenantryConnectTel", "like" }, { "ContractTypeName", "like" },
            {"ContractSign","like"},{"ContractName","like"},{"StartContractBeginTime","date>="},{"EndContractBeginTime","date<="},{"StartContractEndTime","date>="},{"EndContractEndTime","date<="},{"DutyDepCode","="},{"DutyUserCode","="},{"SignUpTimeStart","date>="},{"SignUpTimeEnd","date<="},{"WorkStartUserName","like"}
            ,{"StartWorkStartDate","date>="},{"EndWorkStartDate","date<="},{"AuditStatus","stringin"},{"ContractChangeType","stringin"},
            {"IsRentOut","="}
            });


            // These fixed conditions apply whatever the user filtered. They keep only live
            // contracts of the logged-in CommID whose ChargeCalculation is '2' and whose
            // AuditStatus is the same value the completion callback writes as
            // ContractAuditStatus.已审核.
            strWhere += " AND ISNULL(IsDelete,0)=0 AND CommID='" + LoginCommID + "' AND ChargeCalculation='2' AND AuditStatus='已审核'  ";


            em.Field = " *";
            em.SqlWhere = strWhere;
            em.View = "View_Tb_Renting_ContractFilter";
            em.BaseConfig = LoginSQLConnStr;
            return em;
        }
 
        #endregion
        #region 获取列表
        /// <summary>
        /// 获取合同提成列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetRoyaltyList(DataRow dr)
        {
            // Quotes in ContractID are doubled so the value stays inside its string literal.
            string sqlWhere = string.Format(" AND ISNULL(IsDelete,0)=0 AND CommID='{0}' AND ContractID='{1}' ", LoginCommID, dr["ContractID"].ToString().Replace("'", "''"));

            // Unlike GetList, this reads the commission view and is limited to one contract of the
            // login community.
            return GetList(dr, sqlWhere, "View_Tb_Renting_ContractRoyaltyFilter", dr["SortField"].ToString(), dr["SortOrder"].ToString());
        }
        #endregion
        #region 合同提成校验规则
        /// <summary>
        /// 合同提成校验规则
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string ContractRoyaltyValidate(DataRow dr)
        {
            ExecResult result = new ExecResult();
            try
            {
              
                // ContractID is escaped once here and reused by both queries below.
                string ContractID = dr["ContractID"].ToString().Replace("'", "''");
                // A contract counts as terminated if its change type is '退租' or IsRentOut is '是'.
                // Any matching row stops the method with only a message set.
                string sql = "SELECT * FROM dbo.Tb_Renting_Contract WHERE ISNULL(IsDelete,0)=0 AND ID='" + ContractID + "' AND (ISNULL(ContractChangeType,'')='退租' or ISNULL(IsRentOut,'')='是') ";
                DataTable dtContract = new DbHelperSQLP(LoginSQLConnStr).Query(sql).Tables[0];
                if (dtContract.Rows.Count > 0)
                {
                    result.msg = "合同已退租，不允许操作！";
                    return result.ToJson();
                }
                // Any commission of this contract whose status is neither of the two final values
                // counts as still open, including one with a null status, which ISNULL turns into
                // an empty string. While one is open, a second cannot pass this check.
                string sql2 = "SELECT * FROM dbo.Tb_Renting_ContractRoyalty WHERE ISNULL(IsDelete,0)=0 AND ContractID='" + ContractID + "' AND ISNULL(AuditStatus,'') not in('已审核','审核不通过') ";
                DataTable dtContractRoyalty = new DbHelperSQLP(LoginSQLConnStr).Query(sql2).Tables[0];
                if (dtContractRoyalty.Rows.Count > 0)
                {
                    result.msg = "只允许同时存在一条正在做合同提成的数据！";
                    return result.ToJson();
                }
                
                // The result is set to true only after both queries find no rows.
                result.result = true;
            }
            catch(Exception ex)
            {
                // Only the exception message is reported here, while the calculation methods put
                // the full exception text in data.
                result.msg = ex.Message.ToString();
            }
            return result.ToJson();
        }
        #endregion
        #region 删除
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public override string Del(DataRow dr)
        {
            ExecResult p_Result = new ExecResult();
            string backResultStr = string.Empty;
            try
            {
                
                // As in the other classes, deletion is inherited, and this override only converts
                // an exception into a JSON failure.
                backResultStr = base.Del( dr);
            }
            catch (Exception ex)
            {
                p_Result.result = false;
                p_Result.msg = "程序异常!";
                p_Result.data = ex.ToString();
                backResultStr = p_Result.ToJson();
            }
            return backResultStr;
        }
        #endregion
        #region 计算应收保证金金额
        /// <summary>
        /// 计算应收保证金金额
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string CalcReceivableGuaranteeAmount(DataRow dr)
        {
            ExecResult result = new ExecResult();
            try
            {
                // The parameters are typed Date, Date, Decimal and Int but receive the raw strings
                // from dr. Conversion happens when the procedure runs, so a value that cannot
                // convert fails there and is reported through the catch block.
                SqlParameter[] parameters = new SqlParameter[] 
                  {
                         new SqlParameter("@BeginDate", SqlDbType.Date),
                          new SqlParameter("@EndDate",SqlDbType.Date),
                          new SqlParameter("@GuaranteeAmount", SqlDbType.Decimal),
                          new SqlParameter("@ContPeriod", SqlDbType.Int)
                  };

                parameters[0].Value = dr["BeginDate"].ToString();
                parameters[1].Value = dr["EndDate"].ToString();
                parameters[2].Value = dr["GuaranteeAmount"].ToString();
                parameters[3].Value = dr["ContPeriod"].ToString();
                // The amount is the first column of the first row of the procedure's first result
                // set.
                DataTable dsResult = new DbHelperSQLP(LoginSQLConnStr).RunProcedure("Proc_Tb_Renting_CalcReceivableGuaranteeAmount", parameters, "ds").Tables[0];
                if (dsResult.Rows.Count > 0)
                {
                    result.data = dsResult.Rows[0][0].ToString();
                }
                else
                {
                    // An empty result is reported as 0.00 with result true, so the caller cannot
                    // tell it apart from a computed zero.
                    result.data = "0.00";
                }
                result.result = true;

            }
            catch (Exception ex)
            {

                result.msg = "程序异常!";
                result.data = ex.ToString();
            }

            return result.ToJson();
        }
        #endregion

        #region 计算应收业务提成金额
        /// <summary>
        /// 计算应收业务提成金额
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string CalcReceivableRoyaltyAmount(DataRow dr)
        {
            ExecResult result = new ExecResult();
            try
            {
                SqlParameter[] parameters = new SqlParameter[] 
                  {
                         new SqlParameter("@EstimatedIncome", SqlDbType.Decimal),
                         new SqlParameter("@BusinessRoyaltyRatio",SqlDbType.Decimal),
                         new SqlParameter("@ContractID", SqlDbType.VarChar,50),
                         new SqlParameter("@CurrentID", SqlDbType.VarChar,50)
                  };

                // dr must carry EstimatedIncome, BusinessRoyaltyRatio, ContractID and the current
                // record's ID. A missing column throws before the procedure runs and is reported
                // by the catch block.
                parameters[0].Value = dr["EstimatedIncome"].ToString();
                parameters[1].Value = dr["BusinessRoyaltyRatio"].ToString();
                parameters[2].Value = dr["ContractID"].ToString();
                parameters[3].Value = dr["ID"].ToString();

                DataTable dsResult=new DbHelperSQLP(LoginSQLConnStr).RunProcedure("Proc_Tb_Renting_CalcReceivableRoyaltyAmount", parameters, "ds").Tables[0]; 
                if (dsResult.Rows.Count > 0)
                {
                    result.data = dsResult.Rows[0][0].ToString();
                }
                else
                {
                    // As in the guarantee calculation, no rows means 0.00.
                    result.data ="0.00" ;
                }
                result.result = true;

            }
            catch (Exception ex)
            {

                result.msg = "程序异常!";
                result.data = ex.ToString();
            }

            return result.ToJson();
        }

        #endregion
    }
}
