/*
 * Fetches the data for printing one lease contract with a single stored procedure call and returns
 * it as ExecResult JSON.
 */
using System;
using System.Data;
using ELBELIA.DBUtility;

using Model.SystemBase;

using Common.SystemBase;
using System.Data.SqlClient;
using Libraries.SystemBase;

namespace Libraries
{
    /// <summary>
    /// 租赁合同管理-Libraries
    /// </summary>
    public class Renting_ContractPrint : BaseClass
    {
        public Renting_ContractPrint()
        {
            TableName = "Tb_Renting_Contract";
            TableView = "View_Tb_Renting_ContractFilter";
            Key = "ID";
        }

        /// <summary>
        /// 获取合同打印数据
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string RentingContractPrint(DataRow dr)
        {
            ExecResult info = new ExecResult();
            try
            {
                string strContractID = dr["ContractID"].ToString();

                SqlParameter[] sqlParams = new SqlParameter[] {
                                                    new SqlParameter("@ContractID", SqlDbType.VarChar, 50)
                                            };
                sqlParams[0].Value = strContractID;
                DataSet ds = new ELBELIA.DBUtility.DbHelperSQLP(LoginSQLConnStr).RunProcedure("Proc_Tb_Renting_ContractPrint", sqlParams, "dt");
                // When any table comes back, four are expected, and they are named BaseData,
                // RoomData, FeesData and FeesDataTotal before serialising; fewer than four makes
                // the indexing throw into the catch. With no tables at all, result stays false and
                // no message is set.
                if (ds.Tables.Count > 0)
                {
                    ds.Tables[0].TableName = "BaseData";
                    ds.Tables[1].TableName = "RoomData";
                    ds.Tables[2].TableName = "FeesData";
                    ds.Tables[3].TableName = "FeesDataTotal";
                    info.result = true;
                    info.data = ds.ToJson();
                }
            }
            catch (Exception e)
            {
                info.msg = "程序异常!";
                info.data = e.ToString();
            }
            return info.ToJson();
        }
    }
}
