/*
 * Leave records are updated, deleted and filtered through RDAPersonnelHolidayRecord, and listed
 * page by page from the view_Personnel_HolidayRecord_Filter view. They are also checked through
 * two stored procedures that take a year and an employee code. GetHNum returns the procedure's
 * table unchanged. CheckHNum reduces the first cell of its result to a yes or no answer. Every
 * method except the paging one ends by calling Dispose on this instance.
 */
using System;
using System.Data;
using DBComTables.Personnel;
using KernelDev.DataAccess;
namespace BusinessRule {
    public partial class VelneRo {
        public void Personnel_HolidayRecord_Base_Update(ref TbPersonnelHolidayRecord Item) {
            RuleDataAchieve.Personnel.RDAPersonnelHolidayRecord RDAItem = new RuleDataAchieve.Personnel.RDAPersonnelHolidayRecord();
            RDAItem.Item = Item;
            DbParamters pm = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(pm);
            this.Dispose();
        }

        public void Personnel_HolidayRecord_Base_Delete(long IID) {
            RuleDataAchieve.Personnel.RDAPersonnelHolidayRecord RDAItem = new RuleDataAchieve.Personnel.RDAPersonnelHolidayRecord();
            // IID is already a long, so the conversion leaves the value unchanged. The Delete
            // command is built from this key alone.
            RDAItem.Item.IID = Convert.ToInt64(IID);
            DbParamters pm = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(pm);
            this.Dispose();
        }

        public System.Data.DataTable Personnel_HolidayRecord_Base_Filter(ref TbPersonnelHolidayRecord Item) {
            RuleDataAchieve.Personnel.RDAPersonnelHolidayRecord RDAItem = new RuleDataAchieve.Personnel.RDAPersonnelHolidayRecord();
            RDAItem.Item = Item;
            DbParamters pm = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            System.Data.DataTable dt = DAccess.DataTable(pm);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// view_Personnel_HolidayRecord_Filter
        /// </summary>
        /// <param name="pageCount"> </param>
        /// <param name="Counts"> </param>
        /// <param name="SQLEx">主表的ex条件</param>
        /// <param name="PageNo">页码</param>
        /// <param name="PageSize">每页记录数</param>
        /// <returns></returns>
        public DataTable Personnel_HolidayRecord_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize) {
            DataTable dt = null;
            //视图名
            string sqlFromView = "view_Personnel_HolidayRecord_Filter";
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
            // The effective condition is one space followed by SQLEx as given. The empty string
            // and the space assigned before it are overwritten or kept only as that leading space.
            sqlWhere += SQLEx;
            // The paging helper receives Counts before pageCount, and rows are keyed and sorted on
            // IID.
            dt = GetProcCutPages(out Counts, out pageCount, sqlFromView, sqlSelectField, PageSize, PageNo, sqlInParames, useMethod, sqlWhere, sqlOrder, IsDesc);
            return dt;
        }

        /// <summary>
        /// 统计个人已休假天数,用于请假申请时的验证
        /// </summary>
        /// <param name="HYear"></param>
        /// <param name="UserFilesCode"></param>
        /// <returns></returns>
        public DataTable Personnel_HolidayRecord_GetHNum(int HYear, string UserFilesCode) {
            // This call bypasses the RDA layer. The procedure name, its parameter list and the
            // values are set by hand, and the returned table goes to the caller without
            // inspection.
            DbParamters pm = new DbParamters();
            pm.CommandText = "Proc_Personnel_HolidayRecord_GetHNum";
            pm.CommandType = CommandType.StoredProcedure;
            pm.ProcParamters = "@HYear,@UserFilesCode";
            // The year is sent typed as BigInt here, while CheckHNum sends the same year typed as
            // Int.
            pm.Add("HYear", HYear, SqlDbType.BigInt);
            pm.Add("UserFilesCode", UserFilesCode, 20);
            DataTable dt = DAccess.DataTable(pm);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// 统计个人已休假天数,用于请假申请时的验证
        /// </summary>
        /// <param name="HYear"></param>
        /// <param name="UserFilesCode"></param>
        /// <param name="HBeginDate"></param>
        /// <param name="HEndDate"></param>
        /// <returns></returns>
        public bool Personnel_HolidayRecord_CheckHNum(int HYear, string UserFilesCode, string HBeginDate, string HEndDate) {
            bool flag = false;
            int result = 0;
            DbParamters pm = new DbParamters();
            pm.CommandText = "Proc_Personnel_HolidayRecord_CheckHNum";
            pm.CommandType = CommandType.StoredProcedure;
            pm.ProcParamters = "@HYear,@UserFilesCode,@HBeginDate,@HEndDate";
            pm.Add("HYear", HYear, SqlDbType.Int);
            pm.Add("UserFilesCode", UserFilesCode, 20);
            pm.Add("HBeginDate", HBeginDate, SqlDbType.DateTime);
            pm.Add("HEndDate", HEndDate, SqlDbType.DateTime);
            DataTable dt = DAccess.DataTable(pm);
            // An empty result leaves result at 0, so the method answers false.
            if(dt.Rows.Count > 0) {
                try {
                    // Only the first column of the first row counts. "1" gives true. "0" or "2"
                    // give false. "1.5" also gives false, because Convert.ToInt32 cannot parse it
                    // and the empty catch keeps result at 0. A DBNull cell becomes an empty string
                    // and ends the same way.
                    result = Convert.ToInt32( dt.Rows[0][0].ToString());
                }
                catch{
                }
            }
            this.Dispose();
            if(result == 1) {
                flag = true;
            }
            return flag;
        }
    }
}
