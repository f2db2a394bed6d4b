/*
 * Adds, changes, deletes, range-deletes, filters and pages system log entries. Each record method
 * fills a fresh RDASysLog with the entity or with key fields, turns it into a DbParamters through
 * SQLParamters, runs it with DAccess, using Excute for writes and DataTable for the filter, and
 * then calls this.Dispose(). Paging goes to GetProcCutPages over view_Sys_Log_Filter and does not
 * dispose.
 */
using System.Data;
using KernelDev.DataAccess;
using DBComTables;
using RuleDataAchieve;
namespace BusinessRule
{
    public partial class VelneRo
    {
       #region 物管-基础项目-二级程序 （日志管理）
       /// <summary>
        /// 物管-基础项目-二级程序-日志添加
       /// </summary>
       /// <param name="Item">实体</param>
        public void Sys_Log_Base_Insert(ref DBComTables.Sys.TbSysLog Item)
        {
            RuleDataAchieve.Sys.RDASysLog cls = new RuleDataAchieve.Sys.RDASysLog();
            cls.Item = Item;
            DbParamters dbp = cls.SQLParamters(DbParamtersEnum.Insert);
            // Excute runs the write without reading rows; no try/finally guards the call, so
            // Dispose is skipped if it throws.
            DAccess.Excute(dbp);
            this.Dispose();
        }
          /// <summary>
        /// 物管-基础项目-二级程序-日志修改
       /// </summary>
       /// <param name="Item">实体</param>
        public void Sys_Log_Base_Update(ref DBComTables.Sys.TbSysLog Item)
        {
            RuleDataAchieve.Sys.RDASysLog cls = new RuleDataAchieve.Sys.RDASysLog();
            cls.Item = Item;
            DbParamters dbp = cls.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 物管-基础项目-二级程序-日志删除
        /// </summary>
        /// <param name="LogCode">日志编号</param>
        public void Sys_Log_Base_Delete(int LogCode)
        {
            RuleDataAchieve.Sys.RDASysLog cls = new RuleDataAchieve.Sys.RDASysLog();
            // Only LogCode is set on the fresh Item before the Delete operation is requested.
            cls.Item.LogCode = LogCode;
            DbParamters dbp = cls.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(dbp);
            this.Dispose();
        }
         /// <summary>
        /// 物管-基础项目-二级程序-日志范围删除
        /// </summary>
        /// <param name="begin">开始</param>
        /// <param name="end">结束</param>
        public void Sys_Log_BaseDate_Delete(string begin, string end)
        {
            RuleDataAchieve.Sys.RDASysLog cls = new RuleDataAchieve.Sys.RDASysLog();
            // Only begin and end are set, as plain strings with no date parsing here; LogCode
            // keeps whatever value a fresh RDASysLog gives it.
            cls.Item.begin = begin;
            cls.Item.end = end;
            // This uses the same Delete operation as the single-entry delete, so whether a range
            // or a code applies is worked out inside RDASysLog from the fields that are set.
            DbParamters dbp = cls.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 基础项目-二级程序-日志过滤
        /// </summary>
        /// <param name="Item"></param>
        public DataTable Sys_Log_Base_Filter(ref DBComTables.Sys.TbSysLog Item)
        {
            RuleDataAchieve.Sys.RDASysLog cls = new RuleDataAchieve.Sys.RDASysLog();
            cls.Item = Item;
            DbParamters dbp = cls.SQLParamters(DbParamtersEnum.Filter);
            DataTable dtbl = DAccess.DataTable(dbp);
            // The filtered log rows are read before Dispose and then returned.
            this.Dispose();
            return dtbl;
        }
        /// <summary>
        /// 物管-基础项目-二级程序-日志分页
        /// </summary>
        /// <param name="PageSize">每页显示记录数</param>
        /// <param name="PageNo">当前页码 1 2 3传</param>
        public DataTable Sys_Log_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Logs are paged with the time column LogTime as ProKey and OrderBy 1, while LogCode
            // is the RowNOKey.
            DataTable dtbl = null;
            //日志信息 按日志时间，视图
            string TabCode = "view_Sys_Log_Filter";
            string FieldsList = "*";
            //用来排序 
            string ProKey = "LogTime";
            int OrderBy = 1;
            string SQLString = "";
            string RowNOKey = "LogCode";
            //0 : 主键倒序
            int P_RowNo = 0;
            // SQLString is one space plus SQLEx, passed on unchanged.
            SQLString = " ";
            SQLString += SQLEx;

            // GetProcCutPages receives Counts before pageCount and PageSize before PageNo, the
            // reverse of this method's parameter order.
            dtbl = GetProcCutPages(out Counts, out pageCount, TabCode, FieldsList, PageSize, PageNo, ProKey, OrderBy, SQLString, RowNOKey, P_RowNo);

            return dtbl;
        }
       #endregion
    }
}
