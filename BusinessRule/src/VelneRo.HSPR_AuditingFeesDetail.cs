/*
 * Reads and writes one kind of detail record through the shared VelneRo class. The four Base
 * methods give an item or a key to a new RDAHSPRAuditingFeesDetail, let it build the command for
 * the chosen DbParamtersEnum operation, and run that command through DAccess: Excute for insert,
 * update and delete, DataTable for the filter. The two paging methods only pick a source, return
 * field and sort column and pass them to GetProcCutPages. The last two methods call named stored
 * procedures directly. Every method except the paging ones calls Dispose() after its database
 * call.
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
        /// 凭证审核明细 - Base - 增加
        /// </summary>
        public void HSPR_AuditingFeesDetail_Base_Insert(ref TbHSPRAuditingFeesDetail Item)
        {
            // Source.SQLParamters builds the command text and parameters, so the fields of Item
            // decide what is written; nothing here checks them first.
            RDAHSPRAuditingFeesDetail Source = new RDAHSPRAuditingFeesDetail();
            Source.Item = Item;
            DbParamters paras = Source.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(paras);
            Dispose();
        }

        /// <summary>
        /// 凭证审核明细 - Base - 修改
        /// </summary>
        public void HSPR_AuditingFeesDetail_Base_Update(ref TbHSPRAuditingFeesDetail Item)
        {
            RDAHSPRAuditingFeesDetail Source = new RDAHSPRAuditingFeesDetail();
            Source.Item = Item;
            DbParamters paras = Source.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(paras);
            Dispose();
        }

        /// <summary>
        /// 凭证审核明细 - Base - 删除
        /// </summary>
        public void HSPR_AuditingFeesDetail_Base_Delete(long IID)
        {
            RDAHSPRAuditingFeesDetail Source = new RDAHSPRAuditingFeesDetail();
            // Only the key is set on the source's own Item before the Delete command is built, so
            // callers need nothing but the IID.
            Source.Item.IID = IID;
            DbParamters paras = Source.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(paras);
            Dispose();
        }

        /// <summary>
        /// 凭证审核明细 - Base - 条件查询
        /// </summary>
        public DataTable HSPR_AuditingFeesDetail_Base_Filter(ref TbHSPRAuditingFeesDetail Item)
        {
            RDAHSPRAuditingFeesDetail Source = new RDAHSPRAuditingFeesDetail();
            Source.Item = Item;
            DbParamters paras = Source.SQLParamters(DbParamtersEnum.Filter);
            // The table is filled before Dispose() runs, and it is returned to the caller after
            // that call.
            DataTable dt = DAccess.DataTable(paras);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 凭证审核明细 - 分页
        /// </summary>
        public DataTable HSPR_AuditingFeesDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;           
            string strTables = "view_HSPR_AuditingFeesDetail_Filter";
            string strFields = "*";
            string strFieldReturn = "IID,FeesHint";
            // isAutoFieldReturn is 0 here, while the header paging methods for AuditingPre and
            // AuditingWaiv pass 1.
            int isAutoFieldReturn = 0;
            string strWhere = "";
            string orderFields = "IID";
            int sortType = 0;
            // SQLEx is added after one space without checks, so the caller supplies the whole
            // condition text; a null SQLEx becomes " " because C# concatenation treats null as an
            // empty string.
            strWhere = " " + SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, strTables, strFields, PageSize, PageNo, strFieldReturn, isAutoFieldReturn, strWhere, orderFields, sortType);
            return dt;
        }

        /// <summary>
        /// 凭证明细 - 分页
        /// </summary>
        public DataTable HSPR_AuditingFeesDetail1_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Pages over the Tb_HSPR_TempExcel table rather than a view, using the 费用日期 column as
            // both the return field and the sort field.
            string strTables = "Tb_HSPR_TempExcel";
            string strFields = "*";
            string strFieldReturn = "费用日期";
            int isAutoFieldReturn = 0;
            string strWhere = "";
            string orderFields = "费用日期";
            int sortType = 0;
            strWhere = " " + SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, strTables, strFields, PageSize, PageNo, strFieldReturn, isAutoFieldReturn, strWhere, orderFields, sortType);
            return dt;
        }

        /// <summary>
        /// 凭证输入 - 条件查询
        /// </summary>
        public DataTable HSPR_AuditingInputFeesDetail_Filter(string strSQL)
        {
            DbParamters paras = new DbParamters();
            paras.CommandText = "Proc_HSPR_AuditingInputFeesDetail_Filter";
            paras.CommandType = CommandType.StoredProcedure;
            paras.ProcParamters = "@SQLEx";
            // The whole strSQL string is passed as the single @SQLEx argument, and the procedure
            // decides how to use it.
            paras.Add("SQLEx", strSQL, 2000);
            DataTable dt = DAccess.DataTable(paras);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 凭证审核明细 - Base - 条件查询
        /// </summary>
        public DataTable HSPR_AuditingFeesDetail_FilterCount(long AuditID)
        {
            DbParamters paras = new DbParamters();
            paras.CommandText = "Proc_HSPR_AuditingFeesDetail_FilterCount";
            paras.CommandType = CommandType.StoredProcedure;
            paras.ProcParamters = "@AuditID";
            paras.Add("AuditID", AuditID, SqlDbType.BigInt);
            DataTable dt = DAccess.DataTable(paras);
            Dispose();
            return dt;
        }
    }
}
