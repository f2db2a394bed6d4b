/*
 * Stores and reads convenience-information records (TbHSPRCommunityInfo) through
 * RDAHSPRCommunityInfo. That object turns the entity into the DbParamters of one DbParamtersEnum
 * action for DAccess.DataTable to run, and each public method then calls this.Dispose. Insert is
 * the one method that uses its result: it copies the first cell of the returned table into
 * Item.InfoID. Delete is keyed by the string InfoKey, while Shield targets one record by its
 * numeric InfoID. Filter and ListFilter are two query variants over the same entity, and the paged
 * list goes through GetProcCutPages.
 */
using System;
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
    /// 业务逻辑层类TbHSPRCommunityInfo
    /// </summary>
    public partial class VelneRo
    {
        /// <summary>
        /// 添加_便民信息
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_CommunityInfo_Insert(ref TbHSPRCommunityInfo Item)
        {
            RDAHSPRCommunityInfo rda = new RDAHSPRCommunityInfo();
            rda.Item = Item;
            DbParamters mParamter = rda.SQLParamters(DbParamtersEnum.Insert);
            DataTable dtResult = DAccess.DataTable(mParamter);
            // An empty result leaves Item.InfoID as it was. Otherwise the first row's first column
            // is read.
            if (dtResult.Rows.Count > 0)
            {
                try {
                    // Item is passed by ref, so the caller sees this InfoID after the call. The
                    // cell is read through ToString: a value of 37 gives InfoID 37. A DBNull gives
                    // "", Convert.ToInt64 throws, and the empty catch leaves InfoID unchanged.
                    Item.InfoID = Convert.ToInt64(dtResult.Rows[0][0].ToString());
                }
                catch (Exception) { }
            }
            this.Dispose();
        }


        /// <summary>
        /// 编辑_便民信息
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_CommunityInfo_Update(ref TbHSPRCommunityInfo Item)
        {
            RDAHSPRCommunityInfo rda = new RDAHSPRCommunityInfo();
            rda.Item = Item;
            DbParamters mParamter = rda.SQLParamters(DbParamtersEnum.Update);
            DataTable dtResult = DAccess.DataTable(mParamter);
            this.Dispose();
        }


        /// <summary>
        /// 删除_便民信息
        /// </summary>
        /// <param name="InfoKey"></param>
        public void HSPR_CommunityInfo_Delete(string InfoKey)
        {
            RDAHSPRCommunityInfo rda = new RDAHSPRCommunityInfo();
            // InfoKey is a string passed through without conversion, and it is the only Item field
            // set for the delete.
            rda.Item.InfoKey = InfoKey;
            DbParamters mParamter = rda.SQLParamters(DbParamtersEnum.Delete);
            DataTable dtResult = DAccess.DataTable(mParamter);
            this.Dispose();
        }


        /// <summary>
        /// 屏蔽或显示社区信息
        /// </summary>
        /// <param name="InfoID"></param>
        public void HSPR_CommunityInfo_Shield(string InfoID)
        {
            RDAHSPRCommunityInfo rda = new RDAHSPRCommunityInfo();
            // Convert.ToInt64 turns a null InfoID string into 0 instead of throwing, unlike
            // long.Parse in the other string-keyed deletes. Non-numeric text still throws
            // FormatException.
            rda.Item.InfoID = Convert.ToInt64(InfoID);
            DbParamters mParamter = rda.SQLParamters(DbParamtersEnum.Shield);
            DataTable dtResult = DAccess.DataTable(mParamter);
            this.Dispose();
        }


        /// <summary>
        /// 查询_便民信息
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable HSPR_CommunityInfo_Filter(ref TbHSPRCommunityInfo Item)
        {
            RDAHSPRCommunityInfo rda = new RDAHSPRCommunityInfo();
            rda.Item = Item;
            DbParamters mParamter = rda.SQLParamters(DbParamtersEnum.Filter);
            DataTable dtResult = DAccess.DataTable(mParamter);
            this.Dispose();
            return dtResult;
        }


        /// <summary>
        /// 查询_便民信息
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable HSPR_CommunityInfo_ListFilter(ref TbHSPRCommunityInfo Item)
        {
            RDAHSPRCommunityInfo rda = new RDAHSPRCommunityInfo();
            rda.Item = Item;
            // ListFilter differs from Filter only in the DbParamtersEnum value handed to the RDA
            // object.
            DbParamters mParamter = rda.SQLParamters(DbParamtersEnum.ListFilter);
            DataTable dtResult = DAccess.DataTable(mParamter);
            this.Dispose();
            return dtResult;
        }


        /// <summary>
        /// 分页查询_便民信息
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_CommunityInfo_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable retDataTable = null;
            string tableName = "view_HSPR_CommunityInfo_Filter";
            string strFldName = "*";
            // Two order columns, TypeName then IssueDate, go as one comma-separated string with
            // orderType 1. InfoID is the paging key.
            string orderfield = "TypeName,IssueDate";
            int orderType = 1;
            string strWhere = "";
            string key = "InfoID";
            int DP = 0;
            strWhere = " ";
            // SQLEx "and IsAudit=1" becomes " and IsAudit=1". A null SQLEx leaves " ".
            strWhere += SQLEx;
            retDataTable = this.GetProcCutPages(out Counts, out pageCount, tableName, strFldName, PageSize, PageNo, orderfield, orderType, strWhere, key, DP);
            return retDataTable;
        }
	}
}
