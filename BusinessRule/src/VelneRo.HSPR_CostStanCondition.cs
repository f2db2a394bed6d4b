/*
 * Adds, updates, deletes and filters billing-condition rows linked to rooms. Each method loads an
 * RDAHSPRCostStanCondition builder with the record and takes the command for the chosen
 * DbParamtersEnum value. It runs that command through DAccess and then calls this.Dispose.
 */
using System.Data;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using DBComTables.Charges;

namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// 房屋关联下的计费条件的基本添加
        /// </summary>
        public void HSPR_CostStanCondition_Base_Insert(TbHSPRCostStanCondition Item)
        {
            // Insert takes Item by value, and no key is fetched or written onto Item before the
            // insert. This differs from the collection-unit and cost-standard inserts, which get a
            // key from GetMaxNum first.
            RuleDataAchieve.Charges.RDAHSPRCostStanCondition achiCostStanCondition = new RuleDataAchieve.Charges.RDAHSPRCostStanCondition();
            achiCostStanCondition.Item = Item;
            KernelDev.DataAccess.DbParamters dbp = achiCostStanCondition.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            this.DAccess.Excute(dbp);
            this.Dispose();
        }

        public void HSPR_CostStanCondition_Base_Update(ref TbHSPRCostStanCondition Item)
        {
            RuleDataAchieve.Charges.RDAHSPRCostStanCondition achiCostStanCondition = new RuleDataAchieve.Charges.RDAHSPRCostStanCondition();
            achiCostStanCondition.Item = Item;
            KernelDev.DataAccess.DbParamters dbp = achiCostStanCondition.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            this.DAccess.Excute(dbp);
            this.Dispose();
        }

        public void HSPR_CostStanCondition_Base_Delete(long IID)
        {
            RuleDataAchieve.Charges.RDAHSPRCostStanCondition achiCostStanCondition = new RuleDataAchieve.Charges.RDAHSPRCostStanCondition();
            // Delete sets only IID on the builder's Item; nothing else on that Item is filled in
            // here.
            achiCostStanCondition.Item.IID = IID;
            KernelDev.DataAccess.DbParamters dbp = achiCostStanCondition.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            this.DAccess.Excute(dbp);
            this.Dispose();
        }

        /// <summary>
        /// 根据查询条件获取数据
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable HSPR_CostStanCondition_Base_Filter(ref TbHSPRCostStanCondition Item)
        {
            RuleDataAchieve.Charges.RDAHSPRCostStanCondition achiCostStanCondition = new RuleDataAchieve.Charges.RDAHSPRCostStanCondition();
            achiCostStanCondition.Item = Item;
            KernelDev.DataAccess.DbParamters dbp = achiCostStanCondition.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            // Filter uses the caller's Item as the search criteria and returns the resulting table
            // unchanged.
            DataTable Reval = this.DAccess.DataTable(dbp);
            this.Dispose();
            return Reval;
        }
    }
}
