/*
 * Provides insert, update, delete and filter for knowledge archive records through
 * RDASysKnowledge, plus a paging call over view_Sys_Knowledge_Filter. Unlike the community and
 * branch inserts, this insert assigns no id and sends Item as received. Each method ends with
 * Dispose except the pager, which returns the GetProcCutPages table directly.
 */
using System;
using DBComTables;
using DBComTables.Sys;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.Sys;
using System.Data;

namespace BusinessRule
{
    public partial class VelneRo
    {

        /// <summary>
        /// 知识档案信息管理 
        /// </summary>
        /// <param name="Item">(HA标准表)知识档案表</param>
        public void Sys_Knowledge_Base_Insert(ref DBComTables.Sys.TbSysKnowledge Item)
        {
            // KnowID is not filled in before the write, so whatever Item carries goes to the
            // Insert statement.
            RDASysKnowledge rda = new RDASysKnowledge();
            rda.Item = Item;
            KernelDev.DataAccess.DbParamters param = rda.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(param);
            Dispose();
        }

        /// <summary>
        /// 知识档案信息修改 
        /// </summary>
        /// <param name="Item">(HA标准表)知识档案表</param>
        public void Sys_Knowledge_Base_Update(ref DBComTables.Sys.TbSysKnowledge Item)
        {
            RDASysKnowledge rda = new RDASysKnowledge();
            rda.Item = Item;
            KernelDev.DataAccess.DbParamters param = rda.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(param);
            Dispose();

        }

        /// <summary>
        ///知识档案信息删除 
        /// </summary>
        /// <param name="KnowID">知识档案ID</param>
        public void Sys_Knowledge_Base_Delete(Int64 KnowID)
        {
            RDASysKnowledge rda = new RDASysKnowledge();
            // Delete keys on a 64-bit KnowID set on the RDA object's own Item. No other field is
            // filled.
            rda.Item.KnowID = KnowID;
            KernelDev.DataAccess.DbParamters param = rda.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(param);
            Dispose();
        }

        /// <summary>
        /// 知识档案信息查询 数据集
        /// </summary>
        /// <param name="Item">(HA标准表)知识档案表</param>
        public DataTable Sys_Knowledge_Base_Filter(ref DBComTables.Sys.TbSysKnowledge Item)
        {
            RDASysKnowledge rda = new RDASysKnowledge();
            rda.Item = Item;
            KernelDev.DataAccess.DbParamters param = rda.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(param);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 分页显示记录
        /// </summary>
        /// <param name="pageCount">总页数返回</param>
        /// <param name="Counts">总记录返回</param>
        /// <param name="SQLEx">查询条件</param>
        /// <param name="PageNo">页码</param>
        /// <param name="PageSize">每页显示记录数</param>
        public DataTable Sys_Knowledge_CutPage(out int pageCount, out int Counts, string SQLEx,
              int PageNo, int PageSize)
        {
            DataTable dt = null;
            string Table = "view_Sys_Knowledge_Filter";
            string ShowFields = "*";
            // The ID field passed to the pager is KnowDate while the order field is KnowID. The
            // branch and community pagers pass the same column for both.
            string IDField = "KnowDate";

            // OrderType is 1 here, where the branch and community pagers pass 0.
            int OrderType = 1;
            string strWhere = "";
            string OrderfldName = "KnowID";
            int sqlWhere = 0;
            strWhere = " ";
            strWhere = strWhere + SQLEx;
            // Counts and pageCount come back through the out parameters filled by GetProcCutPages,
            // with PageSize passed ahead of PageNo.
            dt = GetProcCutPages(out Counts, out pageCount, Table, ShowFields, PageSize, PageNo, IDField, OrderType, strWhere, OrderfldName, sqlWhere);
            return dt;

        }

    }
}
