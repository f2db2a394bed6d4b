/*
 * Creates and releases the DataAccess held in DAccess, and wraps the paging and tree-numbering
 * helpers that live elsewhere. The string constructor builds its own DataAccess and Dispose
 * releases it. GetProcCutPages calls Dispose itself right after ProcCutPages.Run, so one instance
 * serves one paged query.
 */
using System.Data;
using KernelDev.DataAccess;

namespace BusinessRule
{
    /// <summary>
    /// 物管业务处理：构造、释放与分页
    /// </summary>
    public partial class VelneRo
    {
        /// <summary>
        /// 使用程序集设置中的连接(CooperPublicSQLString)
        /// </summary>
        public VelneRo()
        {
        }

        /// <summary>
        /// 使用指定的数据库连接
        /// </summary>
        public VelneRo(string connection)
        {
            DAccess = new DataAccess(connection);
        }

        public void Dispose()
        {
            DAccess.Dispose();
        }

        /// <summary>
        /// 分页查询，SQLWhere 为条件（不含 WHERE）
        /// </summary>
        public DataTable GetProcCutPages(out int Counts, out int pageCount, string TableName, string FldName, int PageSize, int PageNo,
            string FldSort, int Sort, string SQLWhere, string Id, int Flag)
        {
            // Counts and pageCount are filled through ProcCutPages.Run's out parameters on the
            // same DAccess.
            DataTable mTable = ProcCutPages.Run(DAccess, out Counts, out pageCount, TableName, FldName, PageSize, PageNo, FldSort, Sort, SQLWhere, Id);
            // DAccess is released before the return; the DataTable is an in-memory ADO.NET object
            // that is already filled, so the caller can still read it.
            this.Dispose();
            return mTable;
        }

        /// <summary>
        /// 分页查询，SQLSelect 为完整的 SELECT 语句
        /// </summary>
        public DataTable GetProcCutPagesPage(out int Counts, out int pageCount, string TableName, string FldName, int PageSize, int PageNo,
            string FldSort, int Sort, string SQLSelect, string Id, int Flag)
        {
            // Forwards every argument unchanged, with SQLSelect going into the slot
            // GetProcCutPages names SQLWhere, so it also disposes after the query.
            return GetProcCutPages(out Counts, out pageCount, TableName, FldName, PageSize, PageNo, FldSort, Sort, SQLSelect, Id, Flag);
        }

        /// <summary>
        /// 树形编码：父编码下一个子节点的编码
        /// </summary>
        /// <param name="MaxChildNum">当前最大的子节点编码，无子节点时为空</param>
        /// <param name="ParentNum">父节点编码</param>
        /// <param name="NumLen">每级编码位数</param>
        public string BulidTreeNumNext(string MaxChildNum, string ParentNum, int NumLen = 2)
        {
            // Passes the three arguments straight to KernelDev.AppKDev; NumLen defaults to 2 here.
            return KernelDev.AppKDev.BulidTreeNumNext(MaxChildNum, ParentNum, NumLen);
        }
    }
}
