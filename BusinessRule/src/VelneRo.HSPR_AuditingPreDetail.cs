/*
 * Handles the detail records under AuditingPre with the same pattern as the other Base wrappers. A
 * new RDAHSPRAuditingPreDetail is given an item or an IID and builds the command for the requested
 * operation; DAccess runs it, then Dispose() is called. Paging goes through GetProcCutPages over
 * view_HSPR_AuditingPreDetail_Filter, keyed and ordered by IID. Unlike the header insert, this
 * insert sets no key before writing and returns nothing.
 */
using System.Data;
using DBComTables;
using DBComTables.Charges;
using RuleDataAchieve;
using RuleDataAchieve.Charges;
using KernelDev.DataAccess;
using BusinessRule;


namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// 凭表核销预处理明细 - Base - 增加
        /// </summary>
        public void HSPR_AuditingPreDetail_Base_Insert(ref TbHSPRAuditingPreDetail Item)
        {
            RDAHSPRAuditingPreDetail Source = new RDAHSPRAuditingPreDetail();
            Source.Item = Item;
            DbParamters paras = Source.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(paras);
            Dispose();
        }

        /// <summary>
        /// 凭表核销预处理明细 - Base - 修改
        /// </summary>
        public void HSPR_AuditingPreDetail_Base_Update(ref TbHSPRAuditingPreDetail Item)
        {
            RDAHSPRAuditingPreDetail Source = new RDAHSPRAuditingPreDetail();
            Source.Item = Item;
            DbParamters paras = Source.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(paras);
            Dispose();
        }

        /// <summary>
        /// 凭表核销预处理明细 - Base - 删除
        /// </summary>
        public void HSPR_AuditingPreDetail_Base_Delete(long IID)
        {
            RDAHSPRAuditingPreDetail Source = new RDAHSPRAuditingPreDetail();
            // Delete needs only the IID; no other field of the item is set here.
            Source.Item.IID = IID;
            DbParamters paras = Source.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(paras);
            Dispose();
        }

        /// <summary>
        /// 凭表核销预处理明细 - Base - 条件查询
        /// </summary>
        public DataTable HSPR_AuditingPreDetail_Base_Filter(ref TbHSPRAuditingPreDetail Item)
        {
            RDAHSPRAuditingPreDetail Source = new RDAHSPRAuditingPreDetail();
            Source.Item = Item;
            DbParamters paras = Source.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(paras);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 凭表核销明细 - 分页
        /// </summary>
        public DataTable HSPR_AuditingPreDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string strTables = "view_HSPR_AuditingPreDetail_Filter";
            string strFields = "*";
            string strFieldReturn = "IID";
            // isAutoFieldReturn is 0 here, while the header paging for AuditingPre passes 1.
            int isAutoFieldReturn = 0;
            string strWhere = "";
            string orderFields = "IID";
            int sortType = 0;
            // The caller's SQLEx becomes the condition after one leading space: "and AuditID=3"
            // becomes " and AuditID=3", and null becomes " ".
            strWhere = " " + SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, strTables, strFields, PageSize, PageNo, strFieldReturn, isAutoFieldReturn, strWhere, orderFields, sortType);
            return dt;
        }
    }
}
