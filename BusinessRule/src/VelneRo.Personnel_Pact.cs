/*
 * Contracts are maintained through RDAPersonnelPact and listed by two paging methods over two
 * different views. Personnel_Pact_CutPage gives GetProcCutPagesPage a full SELECT over
 * view_Personnel_Pact_Filter, keyed and sorted on CutID. Personnel_PactNoDetail_CutPage gives
 * GetProcCutPages only the condition text for view_Personnel_PactNoDetail_Filter, keyed and sorted
 * on OrderCode. Both paging methods set useMethod to 1, where every other paging method here
 * passes 0.
 */
using System.Data;
using RuleDataAchieve;
using DBComTables.Personnel;
using KernelDev.DataAccess;

namespace BusinessRule {
    /// <summary>
    /// 合同表业务逻辑类
    /// </summary>
    public partial class VelneRo {
        /// <summary>
        /// 合同表
        /// </summary>
        /// <param name="Item"></param>
        public void Personnel_Pact_Base_Insert(ref TbPersonnelPact Item) {
            RuleDataAchieve.Personnel.RDAPersonnelPact RDAItem = new RuleDataAchieve.Personnel.RDAPersonnelPact();
            RDAItem.Item = Item;
            DbParamters pm = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(pm);
            this.Dispose();
        }

        /// <summary>
        /// 合同表
        /// </summary>
        /// <param name="Item"></param>
        public void Personnel_Pact_Base_Update(ref TbPersonnelPact Item) {
            RuleDataAchieve.Personnel.RDAPersonnelPact RDAItem = new RuleDataAchieve.Personnel.RDAPersonnelPact();
            RDAItem.Item = Item;
            DbParamters pm = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(pm);
            this.Dispose();
        }

        /// <summary>
        /// 合同表
        /// </summary>
        /// <param name="PactID"></param>
        public void Personnel_Pact_Base_Delete(long PactID) {
            RuleDataAchieve.Personnel.RDAPersonnelPact RDAItem = new RuleDataAchieve.Personnel.RDAPersonnelPact();
            // PactID is the long key of the contract, and it is the only field set before the
            // Delete command is built.
            RDAItem.Item.PactID = PactID;
            DbParamters pm = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(pm);
            this.Dispose();
        }

        /// <summary>
        /// 合同表
        /// </summary>
        /// <param name="Item"></param>
        public System.Data.DataTable Personnel_Pact_Base_Filter(ref TbPersonnelPact Item) {
            RuleDataAchieve.Personnel.RDAPersonnelPact RDAItem = new RuleDataAchieve.Personnel.RDAPersonnelPact();
            RDAItem.Item = Item;
            DbParamters pm = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            System.Data.DataTable dt = DAccess.DataTable(pm);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// view_Personnel_Pact_Filter
        /// </summary>
        /// <param name="pageCount"> </param>
        /// <param name="Counts"> </param>
        /// <param name="SQLEx">主表的ex条件</param>
        /// <param name="PageNo">页码</param>
        /// <param name="PageSize">每页记录数</param>
        /// <returns></returns>
        public DataTable Personnel_Pact_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize) {
            // useMethod is 1 here, which the variable's own note calls the subquery mode. The key
            // column and the sort column are both CutID.
            DataTable dt = null;
            //视图名
            string sqlFromView = "view_Personnel_Pact_Filter";
            //单表的字段
            string sqlSelectField = "*";
            //单表的主键
            string sqlInParames = "CutID";
            //用呼叫方式0或子查询方式1
            int useMethod = 1;
            //////视图的条件
            string sqlWhere = "";
            //视图的排序
            string sqlOrder = "CutID";
            int IsDesc = 0;
            //choice top
            sqlWhere = " ";
            // SQLEx follows "WHERE 1=1 " directly. An empty SQLEx lists the whole view, and any
            // other value must start with AND or OR: "AND CutID>100" gives "...WHERE 1=1 AND
            // CutID>100".
            sqlWhere = "SELECT * FROM view_Personnel_Pact_Filter WHERE 1=1 "+ SQLEx;
            // The full statement goes to GetProcCutPagesPage, which fills Counts and pageCount in
            // that order.
            dt = GetProcCutPagesPage(out Counts, out pageCount, sqlFromView, sqlSelectField, PageSize, PageNo, sqlInParames, useMethod, sqlWhere, sqlOrder, IsDesc);
            return dt;
        }

        /// <summary>
        /// Returns one page of view_Personnel_PactNoDetail_Filter. The total row count goes to
        /// Counts and the page count to pageCount.
        /// </summary>
        public DataTable Personnel_PactNoDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize) {
            DataTable dt = null;
            //视图名
            string sqlFromView = "view_Personnel_PactNoDetail_Filter";
            //单表的字段
            string sqlSelectField = "*";
            //单表的主键
            string sqlInParames = "OrderCode";
            //用呼叫方式0或子查询方式1
            int useMethod = 1;
            //////视图的条件
            string sqlWhere = "";
            //视图的排序
            string sqlOrder = "OrderCode";
            int IsDesc = 0;
            //choice top
            sqlWhere = " ";
            // Only one space plus SQLEx is passed, not a full statement. This matches the
            // condition-only form that GetProcCutPages receives in the other files.
            sqlWhere += SQLEx;
            // Rows are keyed and sorted on OrderCode, with IsDesc 0 and useMethod 1.
            dt = GetProcCutPages(out Counts, out pageCount, sqlFromView, sqlSelectField, PageSize, PageNo, sqlInParames, useMethod, sqlWhere, sqlOrder, IsDesc);
            return dt;
        }
    }
}
