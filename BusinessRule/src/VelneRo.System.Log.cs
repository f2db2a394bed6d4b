/*
 * Maps log-table operations onto RDASystemLog. Each method fills the RDA's Item, asks it for a
 * DbParamters of the needed kind, runs it through DAccess, then calls this.Dispose(). Two deletes
 * share the Delete command kind: one fills LogCode, the other fills begin and end. Paging reads
 * view_System_Log_Filter, ordered by LogTime, through GetProcCutPages.
 */
using System.Data;
using KernelDev;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.BackSys;
using DBComTables.BackSys;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 系统日志表基本功能
        /// <summary>
        /// 新增系统日志表
        /// </summary>
        /// <param name="Item">系统日志表集合</param>
        public void System_Log_Base_Insert(ref DBComTables.BackSys.TbSystemLog Item)
        {
            RDASystemLog _RDA = new RDASystemLog();
            _RDA.Item = Item;
            DbParamters _dbParamter = _RDA.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(_dbParamter);
            this.Dispose();
        }

        /// <summary>
        /// 更新系统日志表
        /// </summary>
        /// <param name="Item">系统日志表集合</param>
        public void System_Log_Base_Update(ref DBComTables.BackSys.TbSystemLog Item)
        {
            RDASystemLog _RDA = new RDASystemLog();
            _RDA.Item = Item;
            DbParamters _dbParamter = _RDA.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(_dbParamter);
            this.Dispose();
        }
        public void System_Log_Base_Delete(int LogCode)
        {
            RDASystemLog _RDA = new RDASystemLog();
            // Only LogCode is set on the RDA's own Item before the Delete command is built.
            _RDA.Item.LogCode = LogCode;
            DbParamters _dbParamter = _RDA.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(_dbParamter);
            this.Dispose();
        }
        public void System_Log_BaseDate_Delete(string begin, string end)
        {
            RDASystemLog _RDA = new RDASystemLog();
            // Uses the same Delete command kind as System_Log_Base_Delete but fills begin and end
            // instead of LogCode. Both strings pass through unparsed and unchecked, so their
            // format must suit whatever SQLParamters builds from them.
            _RDA.Item.begin = begin;
            _RDA.Item.end = end;
            DbParamters _dbParamter = _RDA.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(_dbParamter);
            this.Dispose();
        }
        /// <summary>
        /// 增查系统日志表
        /// </summary>
        /// <param name="Item">系统日志表集合</param>
        public DataTable System_Log_Base_Filter(ref DBComTables.BackSys.TbSystemLog Item)
        {

            RDASystemLog _RDA = new RDASystemLog();
            _RDA.Item = Item;
            DbParamters _dbParamter = _RDA.SQLParamters(DbParamtersEnum.Filter);
            // The returned table is not disposed here; the caller owns it.
            DataTable _dt = DAccess.DataTable(_dbParamter);
            this.Dispose();
            return _dt;

        }

        /// <summary>
        /// 分页
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="SQLEx">查询条件</param>
        /// <param name="PageSize">每页记录数</param>
        /// <param name="PageNo">页次</param>
        /// <returns>DataTable</returns>
        public DataTable System_Log_CutPage(
            out int pageCount,
            out int Counts,
            string SQLEx, int PageNo, int PageSize)
        {
            DataTable _dt = null;
            string TbName = "view_System_Log_Filter";
            string FldName = "*";

            // The sort field is LogTime while PkeyName stays LogCode, so GetProcCutPages receives
            // different order and key columns.
            string strOrder = "LogTime";	//排序字段 不可以带order by
            int OrderType = 1;

            string strWhere = "";  // where 后的条件
            string PkeyName = "LogCode";

            #region
            //查询条件拼接
            int CheckExists = 0;
            strWhere = " " ;
            // SQLEx is concatenated as raw SQL text, not bound as a parameter.
            strWhere += SQLEx;

            #endregion


            // Counts is filled before pageCount, and PageSize precedes PageNo, the reverse of this
            // method's own parameter order.
            _dt = GetProcCutPages(out Counts, out pageCount,
                                 TbName, FldName, PageSize, PageNo, strOrder, OrderType, strWhere, PkeyName, CheckExists);


            return _dt;
        }
        #endregion
	}
}
