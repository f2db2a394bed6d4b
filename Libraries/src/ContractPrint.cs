/*
 * Fetches one contract's print data through a stored procedure and returns it as JSON wrapped in
 * an ExecResult. The contract ID comes from the caller's DataRow and the procedure runs on the
 * login connection string. The first three returned tables are then renamed, so the JSON exposes
 * them as BaseData, FeesData and FeesDataTotal.
 */
using Common.SystemBase;
using DapperExtensions;
using ELBELIA.DBUtility;
using Libraries.SystemBase;
using Model;
using Model.SystemBase;
using System;
using System.Data;
using System.Data.SqlClient;

namespace Libraries
{
    public class ContractPrint : BaseClass
    {
        public ContractPrint() : base()
        {
            TableName = "Tb_HSPR_Contract";
            TableView = "view_HSPR_Contract_Filter"; //合同视图 
            Key = "ContID";
        }

        /// <summary>
        /// 合同打印接口
        /// </summary>
        /// <returns></returns>
        public string Contract_ContractPrint(DataRow dr)
        {
            ExecResult result = new ExecResult();

            try
            {
                // The ContractID column feeds the @ContractID parameter, which is declared as
                // VarChar of length 50.
                string CertificateID = dr["ContractID"].ToString();
                SqlParameter[] parameters = {
                                            new SqlParameter("@ContractID", SqlDbType.VarChar,50)
                                           };
                parameters[0].Value = CertificateID;

              
                var ds = new DbHelperSQLP(LoginSQLConnStr).RunProcedure("Proc_Tb_Contract_ContractPrint", parameters, "dt");


                // When the procedure returns no tables, nothing is set on result, but the
                // ExecResult is still serialized and returned.
                if (ds.Tables.Count>0)
                {
                    ds.Tables[0].TableName = "BaseData";
                    ds.Tables[1].TableName = "FeesData";
                    ds.Tables[2].TableName = "FeesDataTotal";

                    result.result = true;
                    result.data = ds.ToJson();
                }
            }
            catch (Exception ex)
            {
                result.msg = "程序异常!";
                result.data = ex.ToString();
            }

            return result.ToJson();
        }
    }
}
