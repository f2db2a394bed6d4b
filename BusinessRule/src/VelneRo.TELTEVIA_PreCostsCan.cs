/*
 * Inserts one pre-stored consumption record: an RDAHSPRPreCostsCan model builds the insert command
 * from the passed item, and DAccess runs it.
 */
using DBComTables.Charges;
using RuleDataAchieve;
using RuleDataAchieve.Charges;
using KernelDev.DataAccess;

namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        ///  插入预存消耗表
        /// </summary>
        public void TELTEVIA_PreCostsCan_Base_Insert(ref TbTELTEVIAPreCostsCan Item)
        {
            RDAHSPRPreCostsCan cMod = new RDAHSPRPreCostsCan();
            cMod.Item = Item;
            // The command the model builds is chosen by the Insert enum value.
            DbParamters Dbpar = cMod.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(Dbpar);
            this.Dispose();
        }
    }
}
