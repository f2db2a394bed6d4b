/*
 * Training courses are inserted, updated, deleted and filtered through RDAPersonnelTrainCourse.
 * For each DbParamtersEnum operation it builds the command that DAccess runs, and every method
 * then calls Dispose on this instance.
 */
using System.Data;
using RuleDataAchieve;
using DBComTables.Personnel;
using KernelDev.DataAccess;

namespace BusinessRule {
    /// <summary>
    /// 培训课程表业务逻辑类
    /// </summary>
    public partial class VelneRo {
        /// <summary>
        /// 培训课程表
        /// </summary>
        /// <param name="Item"></param>
        public void Personnel_TrainCourse_Base_Insert(ref TbPersonnelTrainCourse Item) {
            RuleDataAchieve.Personnel.RDAPersonnelTrainCourse RDAItem = new RuleDataAchieve.Personnel.RDAPersonnelTrainCourse();
            RDAItem.Item = Item;
            DbParamters pm = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(pm);
            this.Dispose();
        }

        /// <summary>
        /// 培训课程表
        /// </summary>
        /// <param name="Item"></param>
        public void Personnel_TrainCourse_Base_Update(ref TbPersonnelTrainCourse Item) {
            RuleDataAchieve.Personnel.RDAPersonnelTrainCourse RDAItem = new RuleDataAchieve.Personnel.RDAPersonnelTrainCourse();
            RDAItem.Item = Item;
            DbParamters pm = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(pm);
            this.Dispose();
        }

        /// <summary>
        /// 培训课程表
        /// </summary>
        /// <param name="TrainCourseCode"></param>
        public void Personnel_TrainCourse_Base_Delete(string TrainCourseCode) {
            RuleDataAchieve.Personnel.RDAPersonnelTrainCourse RDAItem = new RuleDataAchieve.Personnel.RDAPersonnelTrainCourse();
            // Only TrainCourseCode is set before the Delete command is built, so that string key
            // alone picks the course.
            RDAItem.Item.TrainCourseCode = TrainCourseCode;
            DbParamters pm = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(pm);
            this.Dispose();
        }

        /// <summary>
        /// 培训课程表
        /// </summary>
        /// <param name="Item"></param>
        public System.Data.DataTable Personnel_TrainCourse_Base_Filter(ref TbPersonnelTrainCourse Item) {
            RuleDataAchieve.Personnel.RDAPersonnelTrainCourse RDAItem = new RuleDataAchieve.Personnel.RDAPersonnelTrainCourse();
            RDAItem.Item = Item;
            DbParamters pm = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            System.Data.DataTable dt = DAccess.DataTable(pm);
            this.Dispose();
            // The filtered table is returned after Dispose has run. If DAccess.DataTable throws,
            // Dispose is not reached.
            return dt;
        }
    }
}
