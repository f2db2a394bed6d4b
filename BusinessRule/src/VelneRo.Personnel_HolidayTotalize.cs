/*
 * Statutory paid-leave totals are read in three ways. One is a filter through
 * RDAPersonnelHolidayTotalize. Another is paging over View_Personnel_HolidayTotalize_Filter, which
 * passes a complete SELECT statement to GetProcCutPagesPage. The third is a stored procedure that
 * generates the totals for one department and date range. The filter and the generation call end
 * with Dispose on this instance, and the paging method does not.
 */
using System;
using System.Data;
using DBComTables.Personnel;
using KernelDev.DataAccess;
namespace BusinessRule {
    public partial class VelneRo {
        public System.Data.DataTable Personnel_HolidayTotalize_Base_Filter(ref TbPersonnelHolidayTotalize Item) {
            RuleDataAchieve.Personnel.RDAPersonnelHolidayTotalize RDAItem = new RuleDataAchieve.Personnel.RDAPersonnelHolidayTotalize();
            RDAItem.Item = Item;
            DbParamters pm = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            System.Data.DataTable dt = DAccess.DataTable(pm);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// view_Personnel_HolidayTotalize_Filter
        /// </summary>
        /// <param name="pageCount"> </param>
        /// <param name="Counts"> </param>
        /// <param name="SQLEx">主表的ex条件</param>
        /// <param name="PageNo">页码</param>
        /// <param name="PageSize">每页记录数</param>
        /// <returns></returns>
        public DataTable Personnel_HolidayTotalize_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize) {
            DataTable dt = null;
            //视图名
            string sqlFromView = "view_Personnel_HolidayTotalize_Filter";
            //单表的字段
            string sqlSelectField = "*";
            //单表的主键
            string sqlInParames = "IID";
            //用呼叫方式0或子查询方式1
            int useMethod = 0;
            //////视图的条件
            string sqlWhere = "";
            //视图的排序
            string sqlOrder = "IID";
            int IsDesc = 0;
            //choice top
            sqlWhere = " ";
            // sqlWhere becomes a complete SELECT with "WHERE 1=1 " in front of SQLEx, and the
            // space assigned just above is discarded. An empty SQLEx lists the whole view. Any
            // other value must begin with a conjunction: "AND IID>10" yields "...WHERE 1=1 AND
            // IID>10".
            sqlWhere = "SELECT * FROM View_Personnel_HolidayTotalize_Filter WHERE 1=1 "+ SQLEx;
            // GetProcCutPagesPage receives that full statement as its condition argument, together
            // with the view name, key column IID and sort column IID. The plain-condition files
            // use GetProcCutPages instead.
            dt = GetProcCutPagesPage(out Counts, out pageCount, sqlFromView, sqlSelectField, PageSize, PageNo, sqlInParames, useMethod, sqlWhere, sqlOrder, IsDesc);
            return dt;
        }

        /// <summary>
        /// 按部门条件，生成法定带薪假统计数据。每年的12月启用
        /// </summary>
        /// <param name="DepCode"></param>
        /// <param name="BeginDate"></param>
        /// <param name="EndDate"></param>
        public void Personnel_HolidayTotalize_InsUpdate(string DepCode, string BeginDate, string EndDate) {
            DbParamters pm = new DbParamters();
            pm.CommandText = "Proc_Personnel_HolidayTotalize_InsUpdate";
            pm.CommandType = CommandType.StoredProcedure;
            // One procedure call handles the whole department and range. Both dates are sent as
            // strings typed DateTime, so any conversion happens below this layer, and no result is
            // read back.
            pm.ProcParamters = "@DepCode,@BeginDate,@EndDate";            
            pm.Add("DepCode", DepCode, 20);
            pm.Add("BeginDate", BeginDate, SqlDbType.DateTime);
            pm.Add("EndDate", EndDate, SqlDbType.DateTime);
            DAccess.Excute(pm);
            this.Dispose();
        }
    }
}
