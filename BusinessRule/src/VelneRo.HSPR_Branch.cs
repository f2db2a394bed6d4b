/*
 * Maps management office records onto RDAHSPRBranch using the same build-parameters-then-execute
 * pattern. It adds a max-number lookup that assigns BranchID on insert and a paging wrapper over
 * view_HSPR_Branch_Filter. The insert path calls the private lookup, copies its integer into Item
 * and then writes. The public lookup runs the same query and also calls Dispose, which the private
 * one does not.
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
        /// 管理处信息管理 
        /// </summary>
        /// <param name="Item"> 管理处信息表</param>
        public void HSPR_Branch_Base_Insert(ref DBComTables.Sys.TbHSPRBranch Item)
        {
            // The lookup is scoped by the item's CorpID with an empty condition. Its result
            // becomes the new BranchID with no arithmetic applied in this code.
            int id = m_HSPR_Branch_GetMaxNum(Item.CorpID, "");
            Item.BranchID = id;
            RDAHSPRBranch rda = new RDAHSPRBranch();
            rda.Item = Item;
            KernelDev.DataAccess.DbParamters param = rda.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(param);
            Dispose();
        }

        /// <summary>
        /// 管理处信息修改 
        /// </summary>
        /// <param name="Item">管理处信息表</param>
        public void HSPR_Branch_Base_Update(ref DBComTables.Sys.TbHSPRBranch Item)
        {
            RDAHSPRBranch rda = new RDAHSPRBranch();
            rda.Item = Item;
            KernelDev.DataAccess.DbParamters param = rda.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(param);
            Dispose();

        }

        /// <summary>
        ///管理处信息删除 
        /// </summary>
        /// <param name="BranchID">管理处编码</param>
        public void HSPR_Branch_Base_Delete(Int32 BranchID)
        {
            RDAHSPRBranch rda = new RDAHSPRBranch();
            rda.Item.BranchID = BranchID;
            KernelDev.DataAccess.DbParamters param = rda.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(param);
            Dispose();
        }

        /// <summary>
        /// 管理处信息查询 数据集
        /// </summary>
        /// <param name="Item">管理处信息表</param>
        public DataTable HSPR_Branch_Base_Filter(ref DBComTables.Sys.TbHSPRBranch Item)
        {
            RDAHSPRBranch rda = new RDAHSPRBranch();
            rda.Item = Item;
            KernelDev.DataAccess.DbParamters param = rda.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(param);
            Dispose();
            return dt;
        }

        #region 其他
  
        /// <summary>
        /// 获取最大ID
        /// </summary>
        /// <param name="CorpID">组织机构</param>
        /// <param name="strSQL">条件</param>
        private Int32 m_HSPR_Branch_GetMaxNum(Int32  CorpID, string strSQL)
        {
            // Defaults to 0, which is what comes back when the query returns no rows or its first
            // cell does not parse as an Int32.
            Int32 i = 0;
            RDAHSPRBranch rda = new RDAHSPRBranch();
            rda.Item.CorpID = CorpID;
            rda.Item.SQLEx = strSQL;
            KernelDev.DataAccess.DbParamters param = rda.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(param);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    // The cell goes through ToString before Convert.ToInt32, so a DBNull cell
                    // becomes an empty string and throws a FormatException, which the empty catch
                    // turns into 0. A number beyond the Int32 range throws OverflowException and
                    // likewise leaves 0.
                    i = Convert.ToInt32(dt.Rows[0][0].ToString());
                }
                catch
                { }
            }
            dt.Dispose();
            return i;
        }

        /// <summary>
        /// 获取最大ID
        /// </summary>
        /// <param name="CorpID">组织机构</param>
        /// <param name="strSQL">条件</param>
        public Int32 HSPR_Branch_GetMaxNum(Int32 CorpID, string strSQL)
        {
            // Same query and the same fallbacks to 0 as m_HSPR_Branch_GetMaxNum; this public
            // version also calls Dispose before returning.
            Int32 i = 0;
            RDAHSPRBranch rda = new RDAHSPRBranch();
            rda.Item.CorpID = CorpID;
            rda.Item.SQLEx = strSQL;
            KernelDev.DataAccess.DbParamters param = rda.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(param);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    i = Convert.ToInt32(dt.Rows[0][0].ToString());
                }
                catch
                { }
            }
            dt.Dispose();
            Dispose();
            return i;
        }

        /// <summary>
        /// 分页显示记录
        /// </summary>
        /// <param name="pageCount">总页数返回</param>
        /// <param name="Counts">总记录返回</param>
        /// <param name="SQLEx">查询条件</param>
        /// <param name="PageNo">页码</param>
        /// <param name="PageSize">每页显示记录数</param>
        public DataTable HSPR_Branch_CutPage(out int pageCount, out int Counts, string SQLEx,
              int PageNo, int PageSize)
        {
            DataTable dt = null;
            // The view name, field list, key field and order field are fixed. Only the condition,
            // the page number and the page size come from the caller.
            string Table = "view_HSPR_Branch_Filter";
            string ShowFields = "*";
            string IDField = "BranchID";

            int OrderType = 0;
            string strWhere = "";
            string OrderfldName = "BranchID";
            int sqlWhere = 0;
            // An empty SQLEx leaves strWhere as a single space; otherwise SQLEx follows that space
            // unchanged.
            strWhere = " ";
            strWhere = strWhere + SQLEx;
            // GetProcCutPages fills Counts and pageCount through its out parameters. It takes
            // PageSize before PageNo, the reverse of this method's own parameter order, and
            // receives fixed zeros for OrderType and sqlWhere.
            dt = GetProcCutPages(out Counts, out pageCount, Table, ShowFields, PageSize, PageNo, IDField, OrderType, strWhere, OrderfldName, sqlWhere);
            return dt;

        }


        #endregion
 
    }
}
