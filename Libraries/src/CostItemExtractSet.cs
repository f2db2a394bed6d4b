/*
 * Validates a cost-item extract setting before it is saved. CheckIsSet looks up the live setting
 * for CorpCostID and returns "True" or "False" as text, depending on whether the requested
 * ExtractCorpCostID agrees with it.
 */
using System;
using System.Data;
using DBComTables.Charges;
using Newtonsoft.Json;
using Dapper;
using DapperExtensions;
using ELBELIA.DBUtility;

namespace Libraries
{
    public class CostItemExtractSet : PubInfo
    {
        public override string Operate(string OpType, DataTable Data)
        {
            string sRet = "";
            DataSet dstmp = new DataSet();
            switch (OpType)
            {
                //判断是否已配置
                case "CheckIsSet":
                    sRet = CheckIsSet(Data);
                    break;
            }
            return sRet;
        }
        private string CheckIsSet(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            string sCorpCostID = dr["CorpCostID"].ToString();//待校验的费项ID
            string sExtractCorpCostID = dr["ExtractCorpCostID"].ToString();//提取的费项ID

            // Doubling single quotes keeps the id inside its literal, so O'1 is sent as 'O''1'.
            // Only rows with IsDelete = 0 count as a setting.
            string sql = " SELECT * FROM [dbo].[Tb_HSPR_CostItemExtractSetting] WHERE CorpCostID = '" + sCorpCostID.Replace("'", "''") + "' AND IsDelete = 0 ";
            // This query runs against PubConstant.PrivateConnectionString, not the
            // Bp.LoginSQLConnStr used by the other operations.
            DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(sql).Tables[0];
            if (dt.Rows.Count > 0 && dt != null)
            {
                // Only the first matching row is compared, and the comparison is an exact ordinal
                // string match, so "12" and "12 " differ and give "False".
                if (!sExtractCorpCostID.Equals(dt.Rows[0]["ExtractCorpCostID"].ToString()))
                {
                    return "False";
                }
                else
                {
                    return "True";
                }
                
            }
            else 
            {
                // When the cost item has no setting yet, any extract item is accepted.
                return "True";
            }
        }
    }
}
