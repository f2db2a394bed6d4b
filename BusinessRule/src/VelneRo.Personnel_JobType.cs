/*
 * Job types are maintained through RDAPersonnelJobType like the other personnel tables, with one
 * extra step on insert. Base_Insert first gets a JobTypeCode from GetMaxNum, which runs the RDA
 * object's GetMaxNum command, and writes it onto the caller's item before building the Insert
 * command. Because Item is passed by ref, the caller sees the assigned code after the call. The
 * paging method lists Tb_Personnel_JobType through GetProcCutPages.
 */
using System.Data;
using RuleDataAchieve;
using DBComTables.Personnel;
using KernelDev.DataAccess;

namespace BusinessRule {
    /// <summary>
    /// 职务类型表业务逻辑类
    /// </summary>
    public partial class VelneRo {
        /// <summary>
        /// 职务类型表
        /// </summary>
        /// <param name="Item"></param>
        public void Personnel_JobType_Base_Insert(ref TbPersonnelJobType Item) {

            // The code is the first cell returned by the GetMaxNum command, used exactly as
            // returned. When that command yields no rows, the code is the empty string.
            string strMaxID = Personnel_JobType_GetMaxNum();
            // The code is set on Item before the RDA object takes it, so the Insert command
            // carries this value rather than any code the caller supplied.
            Item.JobTypeCode = strMaxID;
            RuleDataAchieve.Personnel.RDAPersonnelJobType RDAItem = new RuleDataAchieve.Personnel.RDAPersonnelJobType();
            RDAItem.Item = Item;
            DbParamters pm = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(pm);
            this.Dispose();
        }

        /// <summary>
        /// 职务类型表
        /// </summary>
        /// <param name="Item"></param>
        public void Personnel_JobType_Base_Update(ref TbPersonnelJobType Item) {
            RuleDataAchieve.Personnel.RDAPersonnelJobType RDAItem = new RuleDataAchieve.Personnel.RDAPersonnelJobType();
            RDAItem.Item = Item;
            DbParamters pm = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(pm);
            this.Dispose();
        }

        /// <summary>
        /// 职务类型表
        /// </summary>
        /// <param name="JobTypeCode"></param>
        public void Personnel_JobType_Base_Delete(string JobTypeCode) {
            RuleDataAchieve.Personnel.RDAPersonnelJobType RDAItem = new RuleDataAchieve.Personnel.RDAPersonnelJobType();
            // Only JobTypeCode is set before the Delete command is built, so that string key alone
            // selects the row.
            RDAItem.Item.JobTypeCode = JobTypeCode;
            DbParamters pm = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(pm);
            this.Dispose();
        }

        /// <summary>
        /// 职务类型表
        /// </summary>
        /// <param name="Item"></param>
        public System.Data.DataTable Personnel_JobType_Base_Filter(ref TbPersonnelJobType Item) {
            RuleDataAchieve.Personnel.RDAPersonnelJobType RDAItem = new RuleDataAchieve.Personnel.RDAPersonnelJobType();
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
        /// <param name="SQLEx">主表条件</param>
        /// <param name="PageNo">页码</param>
        /// <param name="PageSize">每页记录数</param>
        /// <returns></returns>
        public DataTable Personnel_JobType_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize) {
            DataTable dt = null;
            //视图名
            string sqlFromView = "Tb_Personnel_JobType";
            //单表的字段
            string sqlSelectField = "*";
            //单表的主键
            string sqlInParames = "JobTypeNo";
            //用呼叫方式0或子查询方式1
            int useMethod = 0;
            //////视图的条件
            string sqlWhere = "";
            //视图的排序
            string sqlOrder = "IID";
            int IsDesc = 0;
            //choice top
            sqlWhere = " ";
            // SQLEx is appended after one space and becomes the whole condition.
            sqlWhere += SQLEx;
            // Rows are keyed on JobTypeNo but sorted on IID. The helper takes Counts before
            // pageCount and PageSize before PageNo.
            dt = GetProcCutPages(out Counts, out pageCount, sqlFromView, sqlSelectField, PageSize, PageNo, sqlInParames, useMethod, sqlWhere, sqlOrder, IsDesc);
            return dt;
        }

        /// <summary>
        /// 取得MAX(JobTypeCode)值
        /// </summary>
        /// <returns></returns>
        public string Personnel_JobType_GetMaxNum() {
            // No item is assigned, because the GetMaxNum command is built without field values.
            // This method does not call Dispose, so when Base_Insert calls it, only the insert's
            // own Dispose runs.
            RuleDataAchieve.Personnel.RDAPersonnelJobType RDAItem = new RuleDataAchieve.Personnel.RDAPersonnelJobType();
            DbParamters pm = RDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);
            System.Data.DataTable dt = DAccess.DataTable(pm);
            if (dt.Rows.Count > 0) {
                // The first column of the first row is turned into a string, so a DBNull value
                // comes back as an empty string.
                return dt.Rows[0][0].ToString();
            }
            else {
                return "";
            }
        }
    }
}
