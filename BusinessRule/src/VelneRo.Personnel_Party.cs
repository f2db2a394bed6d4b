/*
 * Party-member records are inserted, updated, deleted and filtered through RDAPersonnelParty,
 * which builds each DbParamters command for DAccess to run. Each of those methods then calls
 * Dispose on this instance. The paging method builds a complete SELECT over
 * view_Personnel_Party_Filter and passes it to GetProcCutPagesPage.
 */
using System.Data;
using RuleDataAchieve;
using DBComTables.Personnel;
using KernelDev.DataAccess;

namespace BusinessRule {
    /// <summary>
    /// 党员管理业务逻辑类
    /// </summary>
    public partial class VelneRo {
        /// <summary>
        /// 党员管理表
        /// </summary>
        /// <param name="Item"></param>
        public void Personnel_Party_Base_Insert(ref TbPersonnelParty Item) {
            RuleDataAchieve.Personnel.RDAPersonnelParty RDAItem = new RuleDataAchieve.Personnel.RDAPersonnelParty();
            RDAItem.Item = Item;
            DbParamters pm = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(pm);
            this.Dispose();
        }

        /// <summary>
        /// 党员管理表
        /// </summary>
        /// <param name="Item"></param>
        public void Personnel_Party_Base_Update(ref TbPersonnelParty Item) {
            RuleDataAchieve.Personnel.RDAPersonnelParty RDAItem = new RuleDataAchieve.Personnel.RDAPersonnelParty();
            RDAItem.Item = Item;
            DbParamters pm = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(pm);
            this.Dispose();
        }

        /// <summary>
        /// 党员管理表
        /// </summary>
        /// <param name="PartyCode"></param>
        public void Personnel_Party_Base_Delete(string PartyCode) {
            RuleDataAchieve.Personnel.RDAPersonnelParty RDAItem = new RuleDataAchieve.Personnel.RDAPersonnelParty();
            // Only PartyCode is set before the Delete command is built, so that string key alone
            // picks the record.
            RDAItem.Item.PartyCode = PartyCode;
            DbParamters pm = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(pm);
            this.Dispose();
        }

        /// <summary>
        /// 党员管理表
        /// </summary>
        /// <param name="Item"></param>
        public System.Data.DataTable Personnel_Party_Base_Filter(ref TbPersonnelParty Item) {
            RuleDataAchieve.Personnel.RDAPersonnelParty RDAItem = new RuleDataAchieve.Personnel.RDAPersonnelParty();
            RDAItem.Item = Item;
            DbParamters pm = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            System.Data.DataTable dt = DAccess.DataTable(pm);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// view_Personnel_Party_Filter
        /// </summary>
        /// <param name="pageCount"> </param>
        /// <param name="Counts"> </param>
        /// <param name="SQLEx">主表的ex条件</param>
        /// <param name="PageNo">页码</param>
        /// <param name="PageSize">每页记录数</param>
        /// <returns></returns>
        public DataTable Personnel_Party_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize) {
            // Returns one page of party members. GetProcCutPagesPage fills Counts and pageCount,
            // taking them in that order.
            DataTable dt = null;
            //视图名
            string sqlFromView = "view_Personnel_Party_Filter";
            //单表的字段
            string sqlSelectField = "*";
            //单表的主键
            string sqlInParames = "LodgeCode";
            //用呼叫方式0或子查询方式1
            int useMethod = 0;
            //////视图的条件
            string sqlWhere = "";
            //视图的排序
            string sqlOrder = "PartyCode";
            int IsDesc = 0;
            //choice top
            sqlWhere = " ";
            // SQLEx follows "WHERE 1=1 " directly, so an empty value returns the whole view and
            // anything else must start with a conjunction. The space assigned just before is
            // overwritten.
            sqlWhere = "SELECT * FROM view_Personnel_Party_Filter WHERE 1=1 "+ SQLEx;
            // The key column passed is LodgeCode while rows are sorted on PartyCode, with
            // useMethod 0 and IsDesc 0.
            dt = GetProcCutPagesPage(out Counts, out pageCount, sqlFromView, sqlSelectField, PageSize, PageNo, sqlInParames, useMethod, sqlWhere, sqlOrder, IsDesc);
            return dt;
        }
    }
}
