/*
 * Reads and writes contract audit records through the shared VelneRo partial class. The insert,
 * update, delete and filter methods each give an RDAHSPRContractAudit accessor the entity, or only
 * its IID key, and ask it for a DbParamters command for the chosen DbParamtersEnum operation. Each
 * runs that command through DAccess.DataTable and then calls Dispose() on this instance. The
 * paging method instead builds fixed arguments for GetProcCutPages against Tb_HSPR_ContractAudit.
 */
using System.Data;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using RuleDataAchieve.HSPR;
using RuleDataAchieve;
using DBComTables;


namespace BusinessRule
{
    //********合同基础信息---规则执行类**********
    public partial class VelneRo
    {
        #region 合同基础信息类相关方法

        /// <summary>
        /// 插入一条合同基础信息记录
        /// </summary>
        /// <param name="Item">实体类参数</param>
        public void HSPR_ContractAudit_Base_Insert(ref DBComTables.TELTEVIA.TbHSPRContractAudit Item)
        {
            RDAHSPRContractAudit DAHSPRContractAudit = new RDAHSPRContractAudit(); ;
            DAHSPRContractAudit.Item = Item;
            // The accessor, not this method, builds the SQL: the enum value picks the operation
            // and Item supplies the values, so Item must be assigned before this call.
            DbParamters pars = DAHSPRContractAudit.SQLParamters(DbParamtersEnum.Insert);
            DataTable dt = DAccess.DataTable(pars);

            // Dispose() is reached only if DAccess.DataTable returns without throwing, because no
            // try/finally guards it.
            Dispose();
        }

        /// <summary>
        /// 更新一条合同基础信息记录
        /// </summary>
        /// <param name="Item">实体类参数</param>
        public void HSPR_ContractAudit_Base_Update(ref DBComTables.TELTEVIA.TbHSPRContractAudit Item)
        {
            RDAHSPRContractAudit DAHSPRContractAudit = new RDAHSPRContractAudit();
            DAHSPRContractAudit.Item = Item;
            DbParamters pars = DAHSPRContractAudit.SQLParamters(DbParamtersEnum.Update);
            DataTable dt = DAccess.DataTable(pars);

            Dispose();
        }

        /// <summary>
        /// 删除一条合同基础信息记录
        /// </summary>
        /// <param name="IID">主键ID号</param>
        public void HSPR_ContractAudit_Base_Delete(long IID)
        {
            RDAHSPRContractAudit DAHSPRContractAudit = new RDAHSPRContractAudit();
            // Only the key is written, into the Item the new accessor already holds; that Item
            // must be non-null or this line throws NullReferenceException.
            DAHSPRContractAudit.Item.IID = IID;
            DbParamters pars = DAHSPRContractAudit.SQLParamters(DbParamtersEnum.Delete);
            DataTable dt = DAccess.DataTable(pars);

            Dispose();
        }

        /// <summary>
        /// 返回合同基础信息记录列表
        /// </summary>
        /// <param name="Item">实体类参数</param>
        /// <returns>返回DataTable</returns>
        public DataTable HSPR_ContractAudit_Base_Filter(ref DBComTables.TELTEVIA.TbHSPRContractAudit Item)
        {
            RDAHSPRContractAudit DAHSPRContractAudit = new RDAHSPRContractAudit();
            DAHSPRContractAudit.Item = Item;
            DbParamters pars = DAHSPRContractAudit.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(pars);

            Dispose();
            return dt;
        }

        /// <summary>
        /// 合同基础信息分页
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_ContractAudit_Base_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string ptbName = "Tb_HSPR_ContractAudit";
            string pfldName = "*";
            string pstrSortstr = "IID";
            int pOrderType = 1;
            string pstrWhere = "";
            string pMaxfldName = "IID";
            int IsReCount = 0;
            // The WHERE text becomes a single space followed by SQLEx as given, e.g. "IID>10"
            // gives " IID>10" and an empty SQLEx gives " ".
            pstrWhere = " ";
            pstrWhere += SQLEx;
            // Rows are sorted and keyed on IID with pOrderType 1; Counts fills the first out slot
            // and pageCount the second, the reverse of this method's own parameter order.
            dt = GetProcCutPages(out Counts, out pageCount, ptbName, pfldName, PageSize, PageNo, pstrSortstr, pOrderType, pstrWhere, pMaxfldName, IsReCount);
            int aa = dt.Rows.Count;
            return dt;
        }
        #endregion
    }
}
