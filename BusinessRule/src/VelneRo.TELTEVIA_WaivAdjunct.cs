/*
 * Adds, updates, deletes and queries rows of the fee-waiver attachment table through an
 * RDAHSPRWaivAdjunct model. Each method fills the model's Item with either the caller's whole
 * record or a single key. It then asks the model for a command by DbParamtersEnum value, runs it
 * with DAccess and calls this.Dispose(). Delete removes one attachment by AdjunctCode, while
 * DeleteMain builds its command from WaivID alone.
 */
using System;
using System.Data;
using DBComTables.TELTEVIA;
using DBComTables.Charges;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.Charges;
using RuleDataAchieve.HSPR;

namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// 豁免费用附表_插入数据
        /// </summary>
        public void TELTEVIA_WaivAdjunct_Insert(TbTELTEVIAWaivAdjunct Item)
        {
            RDAHSPRWaivAdjunct cMod = new RDAHSPRWaivAdjunct(); ;
            cMod.Item = Item;
            DbParamters Dbpar = cMod.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(Dbpar);
            this.Dispose();
        }
        /// <summary>
        /// 豁免费用附表_更新数据
        /// </summary>
        public void TELTEVIA_WaivAdjunct_Update(ref TbTELTEVIAWaivAdjunct Item)
        {
            RDAHSPRWaivAdjunct cMod = new RDAHSPRWaivAdjunct(); ;
            cMod.Item = Item;
            DbParamters Dbpar = cMod.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(Dbpar);
            this.Dispose();
        }
        /// <summary>
        /// 豁免费用附表_删除数据
        /// </summary>
        public void TELTEVIA_WaivAdjunct_Delete(string AdjunctCode)
        {
            RDAHSPRWaivAdjunct cMod = new RDAHSPRWaivAdjunct(); ;
            // Only the AdjunctCode key is set on the model's Item before the Delete command is
            // built.
            cMod.Item.AdjunctCode = AdjunctCode;
            DbParamters Dbpar = cMod.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(Dbpar);
            this.Dispose();
        }
        /// <summary>
        /// 豁免费用附表_删除整个附表
        /// </summary>
        public void TELTEVIA_WaivAdjunct_DeleteMain(string WaivID)
        {
            RDAHSPRWaivAdjunct cMod = new RDAHSPRWaivAdjunct(); ;
            // Int64.Parse throws on null, non-numeric or out-of-range text; "42" becomes 42.
            cMod.Item.WaivID = Int64.Parse(WaivID);
            DbParamters Dbpar = cMod.SQLParamters(DbParamtersEnum.DeleteMain);
            DAccess.Excute(Dbpar);
            this.Dispose();
        }
        /// <summary>
        /// 豁免费用附表_自定义查询_返回Table
        /// </summary>
        public DataTable TELTEVIA_WaivAdjunct_Filter(ref TbTELTEVIAWaivAdjunct Item)
        {
            RDAHSPRWaivAdjunct cMod = new RDAHSPRWaivAdjunct(); ;
            cMod.Item = Item;
            DbParamters Dbpar = cMod.SQLParamters(DbParamtersEnum.Filter);
            // Filter reads rows with DAccess.DataTable rather than Excute and returns that table
            // to the caller.
            DataTable DT = DAccess.DataTable(Dbpar);
            this.Dispose();
            return DT;
        }
    }//class
}//ns
