/*
 * Handles the detail records under AuditingWaiv with the same pattern as the AuditingPre detail
 * methods. A new RDAHSPRAuditingWaivDetail receives an item or an IID and builds the command for
 * the requested operation; DAccess runs it, then Dispose() is called. Paging goes through
 * GetProcCutPages over view_HSPR_AuditingWaivDetail_Filter, keyed and ordered by IID. The insert
 * here sets no key and returns nothing; the IID-returning insert/update is the procedure call in
 * the header methods.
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
        public void HSPR_AuditingWaivDetail_Base_Insert(ref TbHSPRAuditingWaivDetail Item)
        {
            RDAHSPRAuditingWaivDetail Source = new RDAHSPRAuditingWaivDetail();
            Source.Item = Item;
            DbParamters paras = Source.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(paras);
            Dispose();
        }

        /// <summary>
        /// 凭表核销预处理明细 - Base - 修改
        /// </summary>
        public void HSPR_AuditingWaivDetail_Base_Update(ref TbHSPRAuditingWaivDetail Item)
        {
            RDAHSPRAuditingWaivDetail Source = new RDAHSPRAuditingWaivDetail();
            Source.Item = Item;
            DbParamters paras = Source.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(paras);
            Dispose();
        }

        /// <summary>
        /// 凭表核销预处理明细 - Base - 删除
        /// </summary>
        public void HSPR_AuditingWaivDetail_Base_Delete(long IID)
        {
            RDAHSPRAuditingWaivDetail Source = new RDAHSPRAuditingWaivDetail();
            // Delete needs only the IID; no other field of the item is set here.
            Source.Item.IID = IID;
            DbParamters paras = Source.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(paras);
            Dispose();
        }

        /// <summary>
        /// 凭表核销预处理明细 - Base - 条件查询
        /// </summary>
        public DataTable HSPR_AuditingWaivDetail_Base_Filter(ref TbHSPRAuditingWaivDetail Item)
        {
            RDAHSPRAuditingWaivDetail Source = new RDAHSPRAuditingWaivDetail();
            Source.Item = Item;
            // The Filter command is built from the whole Item, so RDAHSPRAuditingWaivDetail
            // decides which fields narrow the result.
            DbParamters paras = Source.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(paras);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 凭表核销明细 - 分页
        /// </summary>
        public DataTable HSPR_AuditingWaivDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string strTables = "view_HSPR_AuditingWaivDetail_Filter";
            string strFields = "*";
            string strFieldReturn = "IID";
            // isAutoFieldReturn is 0 here, while the AuditingWaiv header paging passes 1.
            int isAutoFieldReturn = 0;
            string strWhere = "";
            string orderFields = "IID";
            int sortType = 0;
            // The caller's SQLEx follows one leading space unchanged: "and AuditID=3" becomes "
            // and AuditID=3", and null becomes " ".
            strWhere = " " + SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, strTables, strFields, PageSize, PageNo, strFieldReturn, isAutoFieldReturn, strWhere, orderFields, sortType);
            return dt;
        }
    }
}
