/*
 * Inserts, updates and filters cost-budget contract types, and inserts, updates and deletes
 * cost-change types. Each method wraps the item in its RDA class and asks it for the statement of
 * the chosen DbParamtersEnum action. It runs that statement on the instance's DataAccess and
 * disposes the DataAccess before returning.
 */
using System.Data;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.CostBudget;
using DBComTables.CostBudget;

namespace BusinessRule
{
    /// <summary>
    /// 成本预算：合同类别、费用变更类别
    /// </summary>
    public class TWCostBudget
    {
        /// <summary>
        /// Defaults to the shared connection string from Settings; the string constructor replaces
        /// it.
        /// </summary>
        private DataAccess DAccess = new DataAccess(Properties.Settings.Default.CooperPublicSQLString);

        public TWCostBudget()
        {
        }

        /// <summary>
        /// 使用指定的数据库连接
        /// </summary>
        public TWCostBudget(string connection)
        {
            DAccess = new DataAccess(connection);
        }

        /// <summary>
        /// Every operation below ends by calling this, releasing DAccess after its one statement
        /// has run.
        /// </summary>
        public void Dispose()
        {
            DAccess.Dispose();
        }

        public void ContractTypeInsert(ref TbCostBudgetContractType Item)
        {
            RDACostBudgetContractType rda = new RDACostBudgetContractType();
            rda.Item = Item;
            // Item is passed by ref but is only handed to the RDA wrapper.
            DAccess.Excute(rda.SQLParamters(DbParamtersEnum.Insert));
            this.Dispose();
        }

        public void ContractTypeUpdate(ref TbCostBudgetContractType Item)
        {
            RDACostBudgetContractType rda = new RDACostBudgetContractType();
            rda.Item = Item;
            DAccess.Excute(rda.SQLParamters(DbParamtersEnum.Update));
            this.Dispose();
        }

        /// <summary>
        /// The table is taken before Dispose, so the caller receives it filled.
        /// </summary>
        public DataTable ContractTypeFilter(ref TbCostBudgetContractType Item)
        {
            RDACostBudgetContractType rda = new RDACostBudgetContractType();
            rda.Item = Item;
            DataTable DT = DAccess.DataTable(rda.SQLParamters(DbParamtersEnum.Filter));
            this.Dispose();
            return DT;
        }

        public void CostChangeTypeInsert(ref TbCostBudgetCostChangeType Item)
        {
            RDACostBudgetCostChangeType rda = new RDACostBudgetCostChangeType();
            rda.Item = Item;
            DAccess.Excute(rda.SQLParamters(DbParamtersEnum.Insert));
            this.Dispose();
        }

        public void CostChangeTypeUpdate(ref TbCostBudgetCostChangeType Item)
        {
            RDACostBudgetCostChangeType rda = new RDACostBudgetCostChangeType();
            rda.Item = Item;
            DAccess.Excute(rda.SQLParamters(DbParamtersEnum.Update));
            this.Dispose();
        }

        /// <summary>
        /// Only Code is set on a fresh item, and the Delete statement is built from that key.
        /// </summary>
        public void CostChangeTypeDelete(string Code)
        {
            RDACostBudgetCostChangeType rda = new RDACostBudgetCostChangeType();
            rda.Item = new TbCostBudgetCostChangeType();
            rda.Item.Code = Code;
            DAccess.Excute(rda.SQLParamters(DbParamtersEnum.Delete));
            this.Dispose();
        }
    }
}
