/*
 * Reads desktop information rows (TbSysInfoDesktop) three ways: a filter through
 * RDASysInfoDesktop, a paged list through GetProcCutPagesPage, and a top-N query through the
 * stored procedure Proc_Sys_InfoDesktop_FilterTopNum. Each returns a DataTable. The filter and the
 * top-N query call this.Dispose before returning.
 */
using KernelDev.DataAccess;
using System.Data;
using RuleDataAchieve.Sys;
using RuleDataAchieve;
using DBComTables.Sys;
using DBComTables.TELTEVIA;
using RuleDataAchieve.HSPR;

namespace BusinessRule
{
    /// <summary>
    /// 业务逻辑层类TbSysInfoDesktop
    /// </summary>
    public partial class VelneRo
    {
        /// <summary>
        /// 查询_桌面信息
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable Sys_InfoDesktop_Base_Filter(ref TbSysInfoDesktop Item)
        {
            RDASysInfoDesktop rda = new RDASysInfoDesktop();
            rda.Item = Item;
            DbParamters mParamter = rda.SQLParamters(DbParamtersEnum.Filter);
            DataTable dtResult = DAccess.DataTable(mParamter);
            this.Dispose();
            return dtResult;
        }


        /// <summary>
        /// 分页查询_桌面信息
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable Sys_InfoDesktop_Base_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable retDataTable = null;
            string tableName = "view_Sys_InfoDesktop_Filter";
            string strFldName = "*";
            string orderfield = "IssueDate";
            int orderType = 1;
            string strWhere = "";
            string key = "InfoID";
            int DP = 0;
            strWhere = " ";
            // Here strWhere is a complete SELECT statement rather than a bare condition, and it
            // goes to GetProcCutPagesPage instead of GetProcCutPages. "WHERE 1=1" lets SQLEx start
            // with AND: " AND CommID=3" yields "SELECT * FROM view_Sys_InfoDesktop_Filter WHERE
            // 1=1  AND CommID=3". An empty SQLEx leaves only the always-true condition.
            strWhere = "SELECT * FROM view_Sys_InfoDesktop_Filter WHERE 1=1 " + SQLEx;
            // The arguments match those the other paged lists pass, with Counts and PageSize ahead
            // of pageCount and PageNo.
            retDataTable = this.GetProcCutPagesPage(out Counts, out pageCount, tableName, strFldName, PageSize, PageNo, orderfield, orderType, strWhere, key, DP);
            return retDataTable;
        }

      
        /// <summary>
        /// 查询_Top Item
        /// </summary>
        /// <param name="TopNum">前几条</param>
        /// <param name="SQLEx">理外条件</param>
        /// <returns></returns>
        public DataTable Sys_InfoDesktop_FilterTopNum( int TopNum, string SQLEx)
        {
            DbParamters mParamter = new DbParamters();
            mParamter.CommandText = "Proc_Sys_InfoDesktop_FilterTopNum";
            mParamter.CommandType = CommandType.StoredProcedure;
            mParamter.ProcParamters = "@TopNum,@SQLEx";
            // TopNum goes as SmallInt, so it must lie within -32768 to 32767. SQLEx is added with
            // the int overload, 1000 here, instead of a SqlDbType.
            mParamter.Add("TopNum", TopNum, SqlDbType.SmallInt);
            mParamter.Add("SQLEx", SQLEx, 1000);
            DataTable dtResult = DAccess.DataTable(mParamter);
            this.Dispose();
            return dtResult;

        }

    }
}
