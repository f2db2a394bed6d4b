/*
 * Two single-value lookups run a stored procedure through DAccess.DataTable and read its first
 * row. One returns a contract number as text and the other a BillFlag integer. Each has a default
 * for when no row comes back.
 */
using System.Data;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using RuleDataAchieve.HSPR;
using RuleDataAchieve;
using DBComTables;


namespace BusinessRule
{
    //******合同签约---规则执行类******
    public partial class VelneRo
    {
        #region 合同签约处理

        /// <summary>
        /// 获取最新的合同编号
        /// </summary>
        /// <param name="CommID">当前合同签约项目号</param>
        /// <param name="ContSort">合同类型</param>
        /// <returns>最新或默认的合同编号</returns>
        public string HSPR_ContractSign_GetNum(int CommID, int ContSort)
        {
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_HSPR_ContractSignGetNum";
            pars.CommandType = CommandType.StoredProcedure;
            pars.ProcParamters = "@CommID,@ContSort";

            pars.Add("CommID", CommID, SqlDbType.Int);
            pars.Add("ContSort", ContSort, SqlDbType.SmallInt);

            DataTable dt = DAccess.DataTable(pars);

            string strContID = "";
            // With no row the result stays ""; otherwise the first column of the first row is
            // turned into text, and a DBNull cell also gives "".
            if (dt.Rows.Count > 0)
            {
                strContID = dt.Rows[0][0].ToString();
            }

            Dispose();
            return strContID;
        }

        /// <summary>
        /// 获取是否从打印提醒表
        /// </summary>
        /// <param name="SQLEx">筛选条件</param>
        /// <returns></returns>
        public int HSPR_ContractBillSetting_GetFlag(string SQLEx)
        {
            int BillFlag = 0;

            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_HSPR_ContractBillSetting_Filter";
            pars.CommandType = CommandType.StoredProcedure;
            pars.ProcParamters = "@SQLEx";
            pars.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(pars);
            if (dt.Rows.Count > 0)
            {
                // BillFlag is read as text and then parsed: "1" gives 1, while a DBNull cell
                // becomes "" and makes ToInt32 throw FormatException; with no row the result stays
                // 0.
                BillFlag = System.Convert.ToInt32(dt.Rows[0]["BillFlag"].ToString());
            }

            dt.Dispose();
            Dispose();
            return BillFlag;
        }

        #endregion

    }
}
