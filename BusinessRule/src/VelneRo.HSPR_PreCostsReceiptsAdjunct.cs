/*
 * Inserts, updates, deletes and filters receipt attachment rows by loading a
 * TbHSPRPreCostsReceiptsAdjunct into an RDAHSPRPreCostsReceiptsAdjunct. The RDA object supplies
 * the DbParamters that match the DbParamtersEnum action, and these run through DAccess.DataTable.
 * Only the filter returns its table.
 */
using System.Data;
using KernelDev.DataAccess;
using DBComTables.TELTEVIA;
using RuleDataAchieve;
using RuleDataAchieve.HSPR;


namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// 新增
        /// </summary>
        public void HSPR_PreCostsReceiptsAdjunct_Insert(TbHSPRPreCostsReceiptsAdjunct Item)
        {
            RDAHSPRPreCostsReceiptsAdjunct rda = new RDAHSPRPreCostsReceiptsAdjunct();
            rda.Item = Item;
            DbParamters DbParam = rda.SQLParamters(DbParamtersEnum.Insert);
            // The write actions also run through DAccess.DataTable; the table it returns is held
            // in DTMain and not used.
            DataTable DTMain = DAccess.DataTable(DbParam);
            Dispose();
        }

        /// <summary>
        /// 修改
        /// </summary>
        public void HSPR_PreCostsReceiptsAdjunct_Update(ref TbHSPRPreCostsReceiptsAdjunct Item)
        {
            // Item is taken by ref but only read, so the caller's reference is unchanged
            // afterwards.
            RDAHSPRPreCostsReceiptsAdjunct rda = new RDAHSPRPreCostsReceiptsAdjunct();
            rda.Item = Item;
            DbParamters DbParam = rda.SQLParamters(DbParamtersEnum.Update);
            DataTable DTMain = DAccess.DataTable(DbParam);
            Dispose();
        }

        /// <summary>
        /// 删除
        /// </summary>
        public void HSPR_PreCostsReceiptsAdjunct_Delete(string AdjunctCode)
        {
            RDAHSPRPreCostsReceiptsAdjunct rda = new RDAHSPRPreCostsReceiptsAdjunct();
            // Only AdjunctCode is filled in on the Item that the RDA object already holds before
            // the Delete parameters are built.
            rda.Item.AdjunctCode = AdjunctCode;
            DbParamters DbParam = rda.SQLParamters(DbParamtersEnum.Delete);
            DataTable DTMain = DAccess.DataTable(DbParam);
            Dispose();
        }

        /// <summary>
        /// 筛选
        /// </summary>
        public DataTable HSPR_PreCostsReceiptsAdjunct_Filter(ref TbHSPRPreCostsReceiptsAdjunct Item)
        {
            RDAHSPRPreCostsReceiptsAdjunct rda = new RDAHSPRPreCostsReceiptsAdjunct();
            rda.Item = Item;
            DbParamters DbParam = rda.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(DbParam);
            Dispose();
            return dt;
        }

    }
}
