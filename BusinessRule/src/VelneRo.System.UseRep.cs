/*
 * Data access for per-company report structures through RDASystemUseRep and DAccess. Insert takes
 * a number from a private GetMaxNum helper and stores it as Item.UseRepID before inserting. Two
 * deletes share the Delete command kind: one fills UseRepID, the other fills RepID and CommID. A
 * stored-procedure list query filters by company and report type. Each public method calls
 * this.Dispose() after its database call; the helper does not.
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
        #region 系统公司报表表结构基本功能
        /// <summary>
        /// 新增系统公司报表表结构
        /// </summary>
        /// <param name="Item">系统公司报表表结构集合</param>
        public void System_UseRep_Base_Insert(ref DBComTables.Sys.TbSystemUseRep Item)
        {
            // If the GetMaxNum query returns no row or an unreadable value, UseRepID becomes 0.
            // The caller's by-ref Item holds the value, but nothing is returned, unlike the report
            // insert.
            long _UseRepID = System_UseRep_GetMaxNum("");
            Item.UseRepID = _UseRepID;

            RDASystemUseRep _RDA = new RDASystemUseRep();
            _RDA.Item = Item;
            DbParamters _dbParamter = _RDA.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(_dbParamter);
            // Dispose follows the insert, after both database calls have run.
            this.Dispose();
        }

        /// <summary>
        /// 更新系统公司报表表结构
        /// </summary>
        /// <param name="Item">系统公司报表表结构集合</param>
        public void System_UseRep_Base_Update(ref DBComTables.Sys.TbSystemUseRep Item)
        {
            RDASystemUseRep _RDA = new RDASystemUseRep();
            _RDA.Item = Item;
            DbParamters _dbParamter = _RDA.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(_dbParamter);
            this.Dispose();
        }

        public void System_UseRep_Base_Delete(long UseRepID)
        {
            RDASystemUseRep _RDA = new RDASystemUseRep();
            // Only UseRepID is set before the Delete command is built.
            _RDA.Item.UseRepID = UseRepID;
            DbParamters _dbParamter = _RDA.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(_dbParamter);
            this.Dispose();
        }
        public DataTable System_UseRep_Base_Filter(ref DBComTables.Sys.TbSystemUseRep Item)
        {

            RDASystemUseRep _RDA = new RDASystemUseRep();
            _RDA.Item = Item;
            DbParamters _dbParamter = _RDA.SQLParamters(DbParamtersEnum.Filter);
            // The table is returned undisposed for the caller.
            DataTable _dt = DAccess.DataTable(_dbParamter);
            this.Dispose();
            return _dt;

        }
        #endregion
        #region 系统公司报表表结构扩展功能

        /// <summary>
        /// Example: a first cell of "7" yields 7. No rows, or a non-numeric cell, leaves 0, because
        /// the exception is swallowed.
        /// </summary>
        private long System_UseRep_GetMaxNum(string strSQL)
        {
            long _ReturnValue = 0;
            RDASystemUseRep _RDA = new RDASystemUseRep();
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
        public DataTable System_UseRep_CutPage(
            out int pageCount,
            out int Counts,
            string SQLEx, int PageNo, int PageSize)
        {
            DataTable _dt = null;
            string TbName = "view_System_UseRep2_Filter";
            string FldName = "*";

            // Paging orders and keys by RepID, not UseRepID, over view_System_UseRep2_Filter.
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
        /// <summary>
        /// 通过公司ID,map2所有报表模板
        /// </summary>
        /// <param name="CommID">公司ID</param>
        /// <param name="RepType">报表类型:12345</param>
        /// <returns></returns>
        public DataTable System_UseRep_ListFilter(int CommID, string RepType)
        {
            DbParamters _dbParamter = new DbParamters();
            _dbParamter.CommandText = "Proc_System_UseRep2_ListFilter";
            _dbParamter.CommandType = CommandType.StoredProcedure;
            _dbParamter.ProcParamters = "@CommID,@RepType";
            // CommID is sent as an int and RepType as a single string of length 50, passed as
            // given; the procedure decides how RepType is matched.
            _dbParamter.Add("CommID", CommID, SqlDbType.Int);
            _dbParamter.Add("RepType", RepType, 50);

            DataTable _dt = DAccess.DataTable(_dbParamter);
            this.Dispose();
            return _dt;

        }
        /// <summary>
        /// 根据公司id和rep删除
        /// </summary>
        /// <param name="RepID"></param>
        /// <param name="CommID"></param>
        public void System_UseRep_Base_Delete(long RepID, int CommID)
        {
            RDASystemUseRep _RDA = new RDASystemUseRep();
            // This overload uses the same Delete command kind as the UseRepID one, but fills RepID
            // and CommID and leaves UseRepID unset. The two overloads are told apart only by their
            // parameter lists (long versus long, int).
            _RDA.Item.RepID = RepID;
            _RDA.Item.CommID = CommID;
            DbParamters _dbParamter = _RDA.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(_dbParamter);
            this.Dispose();
        }
        #endregion
	}
}
