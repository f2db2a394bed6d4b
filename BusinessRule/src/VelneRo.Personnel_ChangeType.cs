/*
 * Personnel change-type records follow the shared RDA round trip. An RDAPersonnelChangeType wraps
 * the item and builds a DbParamters for Insert, Update, Delete or Filter, DAccess runs it, and
 * Dispose is then called on this instance. The paging method skips the RDA layer. It passes a
 * table name, a key column, a sort column and the caller's condition text to GetProcCutPages,
 * which returns one page of rows and fills the total row and page counts.
 */
using System;
using System.Data;
using RuleDataAchieve;
using DBComTables.Personnel;
using KernelDev.DataAccess;

namespace BusinessRule {
    /// <summary>
    /// 人员变动类型表业务逻辑类
    /// </summary>
    public partial class VelneRo {
        /// <summary>
        /// 人员变动类型表
        /// </summary>
        /// <param name="Item"></param>
        public void Personnel_ChangeType_Base_Insert(ref TbPersonnelChangeType Item) {
            RuleDataAchieve.Personnel.RDAPersonnelChangeType RDAItem = new RuleDataAchieve.Personnel.RDAPersonnelChangeType();
            RDAItem.Item = Item;
            DbParamters pm = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(pm);
            this.Dispose();
        }

        /// <summary>
        /// 人员变动类型表
        /// </summary>
        /// <param name="Item"></param>
        public void Personnel_ChangeType_Base_Update(ref TbPersonnelChangeType Item) {
            RuleDataAchieve.Personnel.RDAPersonnelChangeType RDAItem = new RuleDataAchieve.Personnel.RDAPersonnelChangeType();
            RDAItem.Item = Item;
            DbParamters pm = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(pm);
            this.Dispose();
        }

        /// <summary>
        /// 人员变动类型表
        /// </summary>
        /// <param name="ID"></param>
        public void Personnel_ChangeType_Base_Delete(string ID) {
            RuleDataAchieve.Personnel.RDAPersonnelChangeType RDAItem = new RuleDataAchieve.Personnel.RDAPersonnelChangeType();
            // The string key is converted to the integer ID column. Convert.ToInt32 returns 0 for
            // null, throws FormatException for text such as "A1" and throws OverflowException
            // beyond the Int32 range, so a non-numeric key fails before any command is built.
            RDAItem.Item.ID = Convert.ToInt32(ID);
            DbParamters pm = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(pm);
            this.Dispose();
        }

        /// <summary>
        /// 人员变动类型表
        /// </summary>
        /// <param name="Item"></param>
        public System.Data.DataTable Personnel_ChangeType_Base_Filter(ref TbPersonnelChangeType Item) {
            RuleDataAchieve.Personnel.RDAPersonnelChangeType RDAItem = new RuleDataAchieve.Personnel.RDAPersonnelChangeType();
            RDAItem.Item = Item;
            DbParamters pm = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            System.Data.DataTable dt = DAccess.DataTable(pm);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="pageCount"> </param>
        /// <param name="Counts"> </param>
        /// <param name="SQLEx">主表condition</param>
        /// <param name="PageNo">页码</param>
        /// <param name="PageSize">每页记录数</param>
        /// <returns></returns>
        public DataTable Personnel_ChangeType_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize) {
            // Returns one page of Tb_Personnel_ChangeType. The paging call fills the total number
            // of matching rows into Counts and the number of pages into pageCount.
            DataTable dt = null;
            //视图名
            string sqlFromView = "Tb_Personnel_ChangeType";
            //单表的字段
            string sqlSelectField = "*";
            //单表的主键
            string sqlInParames = "ID";
            //用呼叫方式0或子查询方式1
            int useMethod = 0;
            //////视图的条件
            string sqlWhere = "";
            //视图的排序
            string sqlOrder = "ID";
            int IsDesc = 0;
            //choice top
            sqlWhere = " ";
            // The empty string assigned above is replaced, so the effective condition is one space
            // followed by SQLEx verbatim. For example, SQLEx " AND ID>5" reaches GetProcCutPages
            // as "  AND ID>5". Nothing here escapes or checks the text.
            sqlWhere += SQLEx;
            // GetProcCutPages takes Counts before pageCount and PageSize before PageNo, which is
            // the reverse of this method's own parameter order. Rows are keyed and sorted on ID,
            // with IsDesc left at 0.
            dt = GetProcCutPages(out Counts, out pageCount, sqlFromView, sqlSelectField, PageSize, PageNo, sqlInParames, useMethod, sqlWhere, sqlOrder, IsDesc);
            return dt;
        }
    }
}
