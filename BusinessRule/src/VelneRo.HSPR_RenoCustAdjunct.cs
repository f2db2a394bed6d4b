/*
 * Adds, edits and removes renovation application detail rows and filters them. There are two
 * delete paths: one by AdjunctCode and one by the header RenoID. No ID is generated here, so
 * Insert takes its item by value and sends the key fields as the caller set them. Each method
 * builds an RDAHSPRRenoCustAdjunct parameter set for one DbParamtersEnum operation and runs it
 * through DAccess.
 */
using System.Data;
using DBComTables.TELTEVIA;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.HSPR;

namespace BusinessRule
{
    /// <summary>
    /// 装修申请明细Base业务规则（中文名）。
    /// </summary>
    public partial class VelneRo
    {
        /// <summary>
        /// 装修申请明细（新增）
        /// </summary>
        /// <param name="Item">装修申请明细数据</param>
        public void HSPR_RenoCustAdjunct_Base_Insert(TbHSPRRenoCustAdjunct Item)
        {
            // Item is not passed by ref here, and nothing is written back to it.
            RDAHSPRRenoCustAdjunct Ro = new RDAHSPRRenoCustAdjunct();
            Ro.Item = Item;
            DbParamters DP = Ro.SQLParamters(DbParamtersEnum.Insert);

            DataTable retDt = DAccess.DataTable(DP);
            Dispose();

        }

        /// <summary>
        /// 装修申请明细（修改）
        /// </summary>
        /// <param name="Item">装修申请明细数据</param>
        public void HSPR_RenoCustAdjunct_Base_Update(ref TbHSPRRenoCustAdjunct Item)
        {

            RDAHSPRRenoCustAdjunct Ro = new RDAHSPRRenoCustAdjunct();
            Ro.Item = Item;
            DbParamters DP = Ro.SQLParamters(DbParamtersEnum.Update);

            DataTable retDt = DAccess.DataTable(DP);
            Dispose();

        }

        /// <summary>
        /// 装修申请明细（删除）
        /// </summary>
        /// <param name="AdjunctCode">明细编码</param>
        public void HSPR_RenoCustAdjunct_Base_Delete(string AdjunctCode)
        {

            RDAHSPRRenoCustAdjunct Ro = new RDAHSPRRenoCustAdjunct();
            // The string AdjunctCode is the only field set, so one detail code selects what the
            // Delete set targets.
            Ro.Item.AdjunctCode = AdjunctCode;
            DbParamters DP = Ro.SQLParamters(DbParamtersEnum.Delete);

            DataTable retDt = DAccess.DataTable(DP);
            Dispose();
        }

        /// <summary>
        /// 装修申请明细（删除）--按装修主表ID
        /// </summary>
        /// <param name="RenoID">主表ID</param>
        public void HSPR_RenoCustAdjunct_Base_DeleteMain(long RenoID)
        {
            RDAHSPRRenoCustAdjunct Ro = new RDAHSPRRenoCustAdjunct();
            // Only RenoID is set for DeleteMain, so the header key, not AdjunctCode, selects what
            // is removed.
            Ro.Item.RenoID = RenoID;
            DbParamters DP = Ro.SQLParamters(DbParamtersEnum.DeleteMain);

            DataTable retDt = DAccess.DataTable(DP);
            Dispose();
        }
        /// <summary>
        /// 装修申请明细（过滤）
        /// </summary>
        /// <param name="Item">装修申请明细数据</param>
        public DataTable HSPR_RenoCustAdjunct_Base_Filter(ref TbHSPRRenoCustAdjunct Item)
        {
            RDAHSPRRenoCustAdjunct Ro = new RDAHSPRRenoCustAdjunct();
            Ro.Item = Item;
            // Filter reads whichever fields the caller set on Item; the returned table is handed
            // straight back.
            DbParamters DP = Ro.SQLParamters(DbParamtersEnum.Filter);
            DataTable retDt = DAccess.DataTable(DP);
            Dispose();
            return retDt;
        }
    }
}
