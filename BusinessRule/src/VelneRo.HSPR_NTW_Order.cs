/*
 * Reads business and order-registration data. Two paged queries send a view name, sort field, key
 * column and the caller's SQLEx to GetProcCutPages, and return the page with total rows and pages
 * in out parameters. The order filter instead builds its DbParamters by hand for the stored
 * procedure Proc_NTW_Comm_Filter. It passes SQLEx as the only argument and calls Dispose after the
 * read.
 */
using System.Data;
using KernelDev.DataAccess;
using DBComTables;

namespace BusinessRule
{
    /// <summary>
    /// 社区云
    /// </summary>
    public partial class VelneRo
    {
        /// <summary>
        /// 社区商户
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageSize"></param>
        /// <param name="PageNo"></param>
        /// <returns></returns>
        public DataTable HSPR_NTW_Buss_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Businesses come from view_System_BusinessCorp_Filter, sorted by BussSNum with
            // hasDesc 1 and keyed by BussId.
            DataTable DT = null;
            //分页表名
            string strTableName = "view_System_BusinessCorp_Filter";
            //查询字段
            string strFields = "*";
            //排序字段
            string strSortField = "BussSNum";
            //降序
            int hasDesc = 1;
            //过滤条件
            string strWhere = "";
            //分页查询的字段
            string p_vcSearchFields = "BussId";
            //1:只统计记录集行总数 0:分页查询
            int p_biCountFlag = 0;
            //---
            strWhere = " ";
            strWhere += SQLEx;
            //---
            DT = GetProcCutPages(out Counts, out pageCount, strTableName, strFields, PageSize, PageNo, strSortField, hasDesc, strWhere, p_vcSearchFields, p_biCountFlag);
            return DT;
        }
        /// <summary>
        /// 社区订单登记表
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageSize"></param>
        /// <param name="PageNo"></param>
        /// <returns></returns>
        public DataTable HSPR_NTW_Order_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Order registrations are sorted by IssueDate with hasDesc 1 and keyed by RegistID.
            DataTable DT = null;
            //分页表名
            string strTableName = "View_Order_Regist_Filter";
            //查询字段
            string strFields = "*";
            //排序字段
            string strSortField = "IssueDate";
            //降序
            int hasDesc = 1;
            //过滤条件
            string strWhere = "";
            //分页查询的字段
            string p_vcSearchFields = "RegistID";
            //1:只统计记录集行总数 0:分页查询
            int p_biCountFlag = 0;
            //---
            strWhere = " ";
            // SQLEx is passed on after one space, and the helper gets PageSize ahead of PageNo.
            strWhere += SQLEx;
            //---
            DT = GetProcCutPages(out Counts, out pageCount, strTableName, strFields, PageSize, PageNo, strSortField, hasDesc, strWhere, p_vcSearchFields, p_biCountFlag);
            return DT;
        }
        /// <summary>
        /// 社区订单筛选
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable HSPR_NTW_Order_Filter(string SQLEx)
        {
            // No RDA class is involved here, so the command text, type and parameter list are all
            // set on a fresh DbParamters.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_NTW_Comm_Filter";
            Paramters.CommandType = CommandType.StoredProcedure;
            // ProcParamters names the procedure argument with @, while Add below uses the bare
            // name SQLEx; both refer to the same single parameter.
            Paramters.ProcParamters = "@SQLEx";
            // SQLEx goes as an NVarChar parameter value, and this method does not alter the text.
            Paramters.Add("SQLEx", SQLEx, SqlDbType.NVarChar);
            DataTable DataResult = DAccess.DataTable(Paramters);
            // Dispose runs after the read, and the table is returned afterwards.
            Dispose();
            return DataResult;
        }
    }
}
