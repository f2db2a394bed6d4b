/*
 * Attendance date-category settings are inserted, updated, deleted and filtered through
 * RDAPersonnelCheckClass. That class builds the DbParamters command for each DbParamtersEnum
 * operation, DAccess executes it, and every method then calls Dispose on this instance.
 */
using System.Data;
using RuleDataAchieve;
using DBComTables.Personnel;
using KernelDev.DataAccess;

namespace BusinessRule {
    /// <summary>
    /// 考勤日期类别设置业务逻辑类
    /// </summary>
    public partial class VelneRo {
        /// <summary>
        /// 考勤日期类别设置
        /// </summary>
        /// <param name="Item"></param>
        public void Personnel_CheckClass_Base_Insert(ref TbPersonnelCheckClass Item) {
            RuleDataAchieve.Personnel.RDAPersonnelCheckClass RDAItem = new RuleDataAchieve.Personnel.RDAPersonnelCheckClass();
            RDAItem.Item = Item;
            DbParamters pm = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(pm);
            this.Dispose();
        }

        /// <summary>
        /// 考勤日期类别设置
        /// </summary>
        /// <param name="Item"></param>
        public void Personnel_CheckClass_Base_Update(ref TbPersonnelCheckClass Item) {
            RuleDataAchieve.Personnel.RDAPersonnelCheckClass RDAItem = new RuleDataAchieve.Personnel.RDAPersonnelCheckClass();
            RDAItem.Item = Item;
            DbParamters pm = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(pm);
            this.Dispose();
        }

        /// <summary>
        /// 考勤日期类别设置
        /// </summary>
        /// <param name="CheckClassCode"></param>
        public void Personnel_CheckClass_Base_Delete(string CheckClassCode) {
            RuleDataAchieve.Personnel.RDAPersonnelCheckClass RDAItem = new RuleDataAchieve.Personnel.RDAPersonnelCheckClass();
            // Only CheckClassCode is set on the RDA object's own Item before the Delete command is
            // built, so that string key alone picks the row.
            RDAItem.Item.CheckClassCode = CheckClassCode;
            DbParamters pm = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(pm);
            this.Dispose();
        }

        /// <summary>
        /// 考勤日期类别设置
        /// </summary>
        /// <param name="Item"></param>
        public System.Data.DataTable Personnel_CheckClass_Base_Filter(ref TbPersonnelCheckClass Item) {
            RuleDataAchieve.Personnel.RDAPersonnelCheckClass RDAItem = new RuleDataAchieve.Personnel.RDAPersonnelCheckClass();
            RDAItem.Item = Item;
            DbParamters pm = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            System.Data.DataTable dt = DAccess.DataTable(pm);
            this.Dispose();
            // The filtered table is returned after Dispose has run. If DAccess.DataTable throws,
            // Dispose is skipped.
            return dt;
        }
    }
}
