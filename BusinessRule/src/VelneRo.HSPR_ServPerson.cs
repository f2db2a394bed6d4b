/*
 * Inserts, edits, deletes, filters and pages service staff records (TbHSPRServPerson). The first
 * four build their command through a fresh RDAHSPRServPerson for one DbParamtersEnum action, run
 * it with DAccess.DataTable and then call this.Dispose. The paged list passes fixed settings for
 * view_HSPR_ServPerson_Filter, plus the caller's condition, to GetProcCutPages.
 */
using KernelDev.DataAccess;
using System.Data;
using RuleDataAchieve.Sys;
using RuleDataAchieve;
using DBComTables.Sys;
using DBComTables.TELTEVIA;
using RuleDataAchieve.HSPR;

namespace BusinessRule
{
    /// <summary>
    /// 业务逻辑层类TbHSPRServPerson
    /// </summary>
    public partial class VelneRo
    {
        /// <summary>
        /// 添加_服务人员信息
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_ServPerson_Base_Insert(ref TbHSPRServPerson Item)
        {
            RDAHSPRServPerson rda = new RDAHSPRServPerson();
            rda.Item = Item;
            // Insert, Update and Filter give the caller's Item to the RDA object and differ only
            // in the DbParamtersEnum value.
            DbParamters mParamter = rda.SQLParamters(DbParamtersEnum.Insert);
            DataTable dtResult = DAccess.DataTable(mParamter);
            this.Dispose();
        }


        /// <summary>
        /// 编辑_服务人员信息
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_ServPerson_Base_Update(ref TbHSPRServPerson Item)
        {
            RDAHSPRServPerson rda = new RDAHSPRServPerson();
            rda.Item = Item;
            DbParamters mParamter = rda.SQLParamters(DbParamtersEnum.Update);
            DataTable dtResult = DAccess.DataTable(mParamter);
            this.Dispose();
        }


        /// <summary>
        /// 删除_服务人员信息
        /// </summary>
        /// <param name="PersonID"></param>
        public void HSPR_ServPerson_Base_Delete(long PersonID)
        {
            RDAHSPRServPerson rda = new RDAHSPRServPerson();
            // PersonID arrives as a long, so no parsing can fail. It is the only Item field set
            // for the delete.
            rda.Item.PersonID = PersonID;
            DbParamters mParamter = rda.SQLParamters(DbParamtersEnum.Delete);
            DataTable dtResult = DAccess.DataTable(mParamter);
            this.Dispose();
        }


        /// <summary>
        /// 查询_服务人员信息
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable HSPR_ServPerson_Base_Filter(ref TbHSPRServPerson Item)
        {
            RDAHSPRServPerson rda = new RDAHSPRServPerson();
            rda.Item = Item;
            DbParamters mParamter = rda.SQLParamters(DbParamtersEnum.Filter);
            DataTable dtResult = DAccess.DataTable(mParamter);
            this.Dispose();
            return dtResult;
        }


        /// <summary>
        /// 分页查询_服务人员
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_ServPerson_Base_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable retDataTable = null;
            string tableName = "view_HSPR_ServPerson_Filter";
            string strFldName = "*";
            // PersonID is both the order column and the paging key, with orderType 1 and DP 0.
            string orderfield = "PersonID";
            int orderType = 1;
            string strWhere = "";
            string key = "PersonID";
            int DP = 0;
            strWhere = " ";
            // SQLEx "and CommID=4" becomes " and CommID=4". A null SQLEx leaves " ".
            strWhere += SQLEx;
            // Counts and PageSize come before pageCount and PageNo in this call, opposite to the
            // method's own parameter order.
            retDataTable = this.GetProcCutPages(out Counts, out pageCount, tableName, strFldName, PageSize, PageNo, orderfield, orderType, strWhere, key, DP);
            return retDataTable;
        }

       
    }
}
