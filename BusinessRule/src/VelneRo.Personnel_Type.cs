/*
 * Employee types are inserted, updated, deleted and filtered through RDAPersonnelType. It builds
 * the DbParamters command for each DbParamtersEnum operation, DAccess runs it, and every method
 * then calls Dispose on this instance.
 */
using System.Data;
using RuleDataAchieve;
using DBComTables.Personnel;
using KernelDev.DataAccess;

namespace BusinessRule {
    /// <summary>
    /// 员工类型表业务逻辑类
    /// </summary>
    public partial class VelneRo {
        /// <summary>
        /// 员工类型表
        /// </summary>
        /// <param name="Item"></param>
        public void Personnel_Type_Base_Insert(ref TbPersonnelType Item) {
            RuleDataAchieve.Personnel.RDAPersonnelType RDAItem = new RuleDataAchieve.Personnel.RDAPersonnelType();
            RDAItem.Item = Item;
            DbParamters pm = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(pm);
            this.Dispose();
        }

        /// <summary>
        /// 员工类型表
        /// </summary>
        /// <param name="Item"></param>
        public void Personnel_Type_Base_Update(ref TbPersonnelType Item) {
            RuleDataAchieve.Personnel.RDAPersonnelType RDAItem = new RuleDataAchieve.Personnel.RDAPersonnelType();
            RDAItem.Item = Item;
            DbParamters pm = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(pm);
            this.Dispose();
        }

        /// <summary>
        /// 员工类型表
        /// </summary>
        /// <param name="TypeID"></param>
        public void Personnel_Type_Base_Delete(long TypeID) {
            RuleDataAchieve.Personnel.RDAPersonnelType RDAItem = new RuleDataAchieve.Personnel.RDAPersonnelType();
            // TypeID is the long key of the employee type, and it is the only field set before the
            // Delete command is built.
            RDAItem.Item.TypeID = TypeID;
            DbParamters pm = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(pm);
            this.Dispose();
        }

        /// <summary>
        /// 员工类型表
        /// </summary>
        /// <param name="Item"></param>
        public System.Data.DataTable Personnel_Type_Base_Filter(ref TbPersonnelType Item) {
            RuleDataAchieve.Personnel.RDAPersonnelType RDAItem = new RuleDataAchieve.Personnel.RDAPersonnelType();
            RDAItem.Item = Item;
            DbParamters pm = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            System.Data.DataTable dt = DAccess.DataTable(pm);
            this.Dispose();
            // The table comes back after Dispose has run. If the query throws, Dispose is skipped.
            return dt;
        }
    }
}
