/*
 * A fixed asset record's use department, user, storage place, asset flag, state and number are
 * updated through one stored procedure, and nothing is read back.
 */
using System.Data;
using KernelDev.DataAccess;
using RuleDataAchieve.HSPR;
using System.Data.SqlClient;
using System.Transactions;

namespace BusinessRule
{
    public partial class VelneRo
    {



        /// <summary>
        /// 更新固定资产生产确认信息
        /// </summary> 
        public void Club_AssetUpdate(string RecordID, string UseDepCode, string UseName, string SavePlace, string IsAsset, string AssetState, string AssetNum)
        {
            DbParamters ProcPara = new DbParamters();
            ProcPara.CommandText = "Proc_Club_AssetUpdate";
            ProcPara.CommandType = CommandType.StoredProcedure;
            ProcPara.ProcParamters = "@RecordID,@UseDepCode,@UseName,@SavePlace,@IsAsset,@AssetState,@AssetNum";
            // RecordID comes in as a string but is declared BigInt, so it must be text the
            // parameter can convert to a number when the command runs.
            ProcPara.Add("RecordID", RecordID, SqlDbType.BigInt);
            // Each remaining field is text sized 50, including IsAsset and AssetNum.
            ProcPara.Add("UseDepCode", UseDepCode, 50);
            ProcPara.Add("UseName", UseName, 50);
            ProcPara.Add("SavePlace", SavePlace, 50);
            ProcPara.Add("IsAsset", IsAsset, 50);
            ProcPara.Add("AssetState", AssetState, 50);
            ProcPara.Add("AssetNum", AssetNum, 50);
            // The procedure runs through DataTable, and the returned table is not kept.
            DAccess.DataTable(ProcPara);
            Dispose();

        }
    }
}
