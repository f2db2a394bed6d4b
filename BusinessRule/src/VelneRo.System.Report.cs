/*
 * Data access for system report records through RDASystemReport and DAccess. Insert takes a number
 * from a private GetMaxNum helper, stores it as Item.RepID, runs the insert, and returns that
 * number. The helper disposes its table but not this instance, and each public method calls
 * this.Dispose() after its database call. Paging reads view_System_Report2_Filter through
 * GetProcCutPages, ordered and keyed by RepID.
 */
using System;
using System.Data;
using KernelDev;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.Sys;
using DBComTables.Sys;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 系统报表基本功能
        /// <summary>
        /// 新增系统报表
        /// </summary>
        /// <param name="Item">系统报表集合</param>
        public long System_Report_Base_Insert(ref DBComTables.Sys.TbSystemReport Item)
        {
            // The value is used as returned by the GetMaxNum query with an empty condition. If the
            // query returns no row or an unreadable value, RepID becomes 0. The caller gets this
            // value both in its by-ref Item and as the return value.
            long _RepID = System_Report_GetMaxNum("");
            Item.RepID = _RepID;

            RDASystemReport _RDA = new RDASystemReport();
            _RDA.Item = Item;
            DbParamters _dbParamter = _RDA.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(_dbParamter);
            // Dispose follows the insert, after both database calls have run.
            this.Dispose();

            return _RepID;
        }

        /// <summary>
        /// 更新系统报表
        /// </summary>
        /// <param name="Item">系统报表集合</param>
        public void System_Report_Base_Update(ref DBComTables.Sys.TbSystemReport Item)
        {
            RDASystemReport _RDA = new RDASystemReport();
            _RDA.Item = Item;
            DbParamters _dbParamter = _RDA.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(_dbParamter);
            this.Dispose();
        }

        public void System_Report_Base_Delete(long RepID)
        {
            RDASystemReport _RDA = new RDASystemReport();
            // Only RepID is filled on the RDA's own Item before the Delete command is built.
            _RDA.Item.RepID = RepID;
            DbParamters _dbParamter = _RDA.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(_dbParamter);
            this.Dispose();
        }
        public DataTable System_Report_Base_Filter(ref DBComTables.Sys.TbSystemReport Item)
        {

            RDASystemReport _RDA = new RDASystemReport();
            _RDA.Item = Item;
            DbParamters _dbParamter = _RDA.SQLParamters(DbParamtersEnum.Filter);
            // The table is returned undisposed for the caller.
            DataTable _dt = DAccess.DataTable(_dbParamter);
            this.Dispose();
            return _dt;

        }
        #endregion
        #region 系统报表扩展功能

        /// <summary>
        /// Example: a first cell of "42" yields 42. No rows, or a cell Convert.ToInt64 rejects,
        /// leaves 0, because the exception is swallowed.
        /// </summary>
        private long System_Report_GetMaxNum(string strSQL)
        {
            long _ReturnValue = 0;
            RDASystemReport _RDA = new RDASystemReport();
            _RDA.Item.SQLEx = strSQL;
            DbParamters _dbParamter = _RDA.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable _dt = DAccess.DataTable(_dbParamter);
            if (_dt.Rows.Count > 0)
            {
                try
                {
                    _ReturnValue = Convert.ToInt64(_dt.Rows[0][0].ToString());
                }
                catch { }
            }
            _dt.Dispose();

            return _ReturnValue;
        }
        /// <summary>
        /// 分页
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="SQLEx">查询条件</param>
        /// <param name="PageSize">每页记录数</param>
        /// <param name="PageNo">页次</param>
        /// <returns>DataTable</returns>
        public DataTable System_Report_CutPage(
            out int pageCount,
            out int Counts,
            string SQLEx, int PageNo, int PageSize)
        {
            DataTable _dt = null;
            string TbName = "view_System_Report2_Filter";
            string FldName = "*";

            string strOrder = "RepID";	//排序字段 不可以带order by
            int OrderType = 1;

            string strWhere = "";  // where 后的条件
            string PkeyName = "RepID";

            #region
            //查询条件拼接
            int CheckExists = 0;
            strWhere = " ";
            // SQLEx is appended as raw SQL text after a single space, not bound as a parameter.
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
