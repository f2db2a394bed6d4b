/*
 * Inserts, updates, deletes, filters and lists community news items. Insert, Update, Delete and
 * Filter each go through a new RDASysCommNews, which turns the item or InfoID into DbParamters for
 * one operation. DAccess.DataTable runs them, and Dispose follows. The paged listing reads
 * view_Sys_CommNews_Filter via GetProcCutPages. The top-N query calls the stored procedure
 * Proc_Sys_CommNews_FilterTopNum with a parameter list built by hand.
 */
using System.Data;
using KernelDev.DataAccess;
using DBComTables;
using RuleDataAchieve;

namespace BusinessRule
{
    /// <summary>
    /// 社区资讯信息表
    /// </summary>
    public partial class VelneRo
    {
        /// <summary>
        /// 新增社区资讯信息
        /// </summary>
        /// <param name="Item"></param>
        public void Sys_CommNews_Base_Insert(ref DBComTables.Sys.TbSysCommNews Item)
        {
            // Insert and Update pass the caller's whole item and differ only in the enum.
            RuleDataAchieve.Sys.RDASysCommNews Data = new RuleDataAchieve.Sys.RDASysCommNews();
            Data.Item = Item;
            DbParamters DbParams = Data.SQLParamters(DbParamtersEnum.Insert);
            DataTable DT = DAccess.DataTable(DbParams);
            //---
            Dispose();
        }
        /// <summary>
        /// 更新社区资讯信息
        /// </summary>
        /// <param name="Item"></param>
        public void Sys_CommNews_Base_Update(ref DBComTables.Sys.TbSysCommNews Item)
        {
            RuleDataAchieve.Sys.RDASysCommNews Data = new RuleDataAchieve.Sys.RDASysCommNews();
            Data.Item = Item;
            DbParamters DbParams = Data.SQLParamters(DbParamtersEnum.Update);
            DataTable DT = DAccess.DataTable(DbParams);
            //---
            Dispose();
        }
        /// <summary>
        /// 删除社区资讯信息
        /// </summary>
        /// <param name="InfoID"></param>
        public void Sys_CommNews_Base_Delete(long InfoID)
        {
            RuleDataAchieve.Sys.RDASysCommNews Data = new RuleDataAchieve.Sys.RDASysCommNews();
            // The key here is a long InfoID, unlike the string keys used for the community
            // records.
            Data.Item.InfoID = InfoID;
            DbParamters DbParams = Data.SQLParamters(DbParamtersEnum.Delete);
            DataTable DT = DAccess.DataTable(DbParams);
            //---
            Dispose();
        }
        /// <summary>
        /// 筛选社区资讯信息
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable Sys_CommNews_Base_Filter(ref DBComTables.Sys.TbSysCommNews Item)
        {
            RuleDataAchieve.Sys.RDASysCommNews Data = new RuleDataAchieve.Sys.RDASysCommNews();
            Data.Item = Item;
            DbParamters DbParams = Data.SQLParamters(DbParamtersEnum.Filter);
            // Criteria come from the caller's item, and the rows are returned after Dispose.
            DataTable DT = DAccess.DataTable(DbParams);
            //---
            Dispose();
            return DT;
        }
        /// <summary>
        /// 分页筛选社区资讯信息
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageSize"></param>
        /// <param name="PageNo"></param>
        /// <returns></returns>
        public DataTable Sys_CommNews_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Rows are sorted by IssueDate with hasDesc 1 and keyed by InfoID; p_biCountFlag 0
            // requests the page itself.
            DataTable DT = null;
            //分页表名
            string strTableName = "view_Sys_CommNews_Filter";
            //查询字段
            string strFields = "*";
            //排序字段
            string strSortField = "IssueDate";
            //降序
            int hasDesc = 1;
            //过滤条件
            string strWhere = "";
            //分页查询的字段
            string p_vcSearchFields = "InfoID";
            //1:只统计记录集行总数 0:分页查询
            int p_biCountFlag = 0;
            //---
            strWhere = " ";
            // For example, SQLEx "AND InfoID>100" gives " AND InfoID>100", while a null SQLEx
            // leaves a single space.
            strWhere += SQLEx;
            //---
            DT = GetProcCutPages(out Counts, out pageCount, strTableName, strFields, PageSize, PageNo, strSortField, hasDesc, strWhere, p_vcSearchFields, p_biCountFlag);
            return DT;
        }
        /// <summary>
        /// 社区资讯TOP排序并筛选
        /// </summary>
        /// <param name="TopNum"></param>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable Sys_CommNews_FilterTopNum(int TopNum, string SQLEx)
        {
            // The order in ProcParamters, @TopNum then @SQLEx, matches the order of the Add calls
            // below.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_Sys_CommNews_FilterTopNum";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@TopNum,@SQLEx";
            // TopNum is an int sent as SmallInt, whose range is -32768 to 32767.
            Paramters.Add("TopNum", TopNum, SqlDbType.SmallInt);
            // This Add passes 1000 as its third argument, where the TopNum call above passes a
            // SqlDbType.
            Paramters.Add("SQLEx", SQLEx, 1000);
            DataTable DataResult = DAccess.DataTable(Paramters);
            Dispose();
            return DataResult;
        }
    }
}
