/*
 * Performance appraisal records are inserted, updated, deleted and filtered in one way. Each
 * method gives a TbPersonnelAppraise to a new RDAPersonnelAppraise and asks it for a DbParamters
 * command for the chosen DbParamtersEnum operation. DAccess then runs that command, through Excute
 * for writes and DataTable for the filter. Each method then calls Dispose on this VelneRo
 * instance.
 */
using System.Data;
using RuleDataAchieve;
using DBComTables.Personnel;
using KernelDev.DataAccess;

namespace BusinessRule {
    /// <summary>
    /// 绩效评定表
    /// </summary>
    public partial class VelneRo {
        /// <summary>
        /// 绩效评定表
        /// </summary>
        /// <param name="Item"></param>
        public void Personnel_Appraise_Base_Insert(ref TbPersonnelAppraise Item) {
            RuleDataAchieve.Personnel.RDAPersonnelAppraise RDAItem = new RuleDataAchieve.Personnel.RDAPersonnelAppraise();
            RDAItem.Item = Item;
            // The command text and its parameters come from RDAPersonnelAppraise for the Insert
            // operation, so the fields already set on Item decide what is written.
            DbParamters pm = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(pm);
            this.Dispose();
        }

        /// <summary>
        /// 绩效评定表
        /// </summary>
        /// <param name="Item"></param>
        public void Personnel_Appraise_Base_Update(ref TbPersonnelAppraise Item) {
            RuleDataAchieve.Personnel.RDAPersonnelAppraise RDAItem = new RuleDataAchieve.Personnel.RDAPersonnelAppraise();
            RDAItem.Item = Item;
            DbParamters pm = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(pm);
            this.Dispose();
        }

        /// <summary>
        /// 绩效评定表
        /// </summary>
        /// <param name="AppraiseID"></param>
        public void Personnel_Appraise_Base_Delete(string AppraiseID) {
            RuleDataAchieve.Personnel.RDAPersonnelAppraise RDAItem = new RuleDataAchieve.Personnel.RDAPersonnelAppraise();
            // Only AppraiseID is set, on the Item that the new RDA object already holds, so the
            // Delete command is built from that key alone.
            RDAItem.Item.AppraiseID = AppraiseID;
            DbParamters pm = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(pm);
            this.Dispose();
        }

        /// <summary>
        /// 绩效评定表
        /// </summary>
        /// <param name="Item"></param>
        public System.Data.DataTable Personnel_Appraise_Base_Filter(ref TbPersonnelAppraise Item) {
            RuleDataAchieve.Personnel.RDAPersonnelAppraise RDAItem = new RuleDataAchieve.Personnel.RDAPersonnelAppraise();
            RDAItem.Item = Item;
            DbParamters pm = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            System.Data.DataTable dt = DAccess.DataTable(pm);
            // Dispose runs after the table is read but before it is returned. There is no finally
            // block, so Dispose is not reached if DAccess throws.
            this.Dispose();
            return dt;
        }
    }
}
