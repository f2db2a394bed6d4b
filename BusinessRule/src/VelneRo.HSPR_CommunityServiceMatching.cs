/*
 * Manages service-matching records (TbHSPRCommunityServiceMatching): insert, update, delete,
 * filter and a paged list. Each command is built by a fresh RDAHSPRCommunityServiceMatching and
 * run through DAccess.DataTable, followed by this.Dispose. Insert first fills Item.ScID from the
 * private GetMaxNum, which runs the GetMaxNum command for the record's CommID on the same DAccess.
 * Unlike the public methods, that helper does not call this.Dispose, so on the insert path the
 * only Dispose call comes after the insert command.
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
    /// 业务逻辑层类TbHSPRCommunityServiceMatching
    /// </summary>
    public partial class VelneRo
    {
        /// <summary>
        /// 添加_服务匹配
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_CommunityServiceMatching_Insert(ref TbHSPRCommunityServiceMatching Item)
        {
            // Any ScID the caller supplied is replaced by the number read for Item.CommID. Because
            // Item is passed by ref, the caller keeps this ScID after the call. If that read finds
            // no row, or a value Convert.ToInt64 rejects, ScID becomes 0.
            Item.ScID = HSPR_CommunityServiceMatching_GetMaxNum(Item.CommID, "");

            RDAHSPRCommunityServiceMatching rda = new RDAHSPRCommunityServiceMatching();
            rda.Item = Item;
            DbParamters mParamter = rda.SQLParamters(DbParamtersEnum.Insert);
            DataTable dtResult = DAccess.DataTable(mParamter);
            this.Dispose();
        }


        /// <summary>
        /// 编辑_服务匹配
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_CommunityServiceMatching_Update(ref TbHSPRCommunityServiceMatching Item)
        {
            RDAHSPRCommunityServiceMatching rda = new RDAHSPRCommunityServiceMatching();
            rda.Item = Item;
            DbParamters mParamter = rda.SQLParamters(DbParamtersEnum.Update);
            DataTable dtResult = DAccess.DataTable(mParamter);
            this.Dispose();
        }


        /// <summary>
        /// 删除_服务匹配
        /// </summary>
        /// <param name="ScID"></param>
        public void HSPR_CommunityServiceMatching_Delete(long ScID)
        {
            RDAHSPRCommunityServiceMatching rda = new RDAHSPRCommunityServiceMatching();
            // ScID arrives as a long, so no parsing happens. It is the only Item field set for the
            // delete.
            rda.Item.ScID = ScID;
            DbParamters mParamter = rda.SQLParamters(DbParamtersEnum.Delete);
            DataTable dtResult = DAccess.DataTable(mParamter);
            this.Dispose();
        }


        /// <summary>
        /// 查询_服务匹配
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable HSPR_CommunityServiceMatching_Filter(ref TbHSPRCommunityServiceMatching Item)
        {
            RDAHSPRCommunityServiceMatching rda = new RDAHSPRCommunityServiceMatching();
            rda.Item = Item;
            DbParamters mParamter = rda.SQLParamters(DbParamtersEnum.Filter);
            DataTable dtResult = DAccess.DataTable(mParamter);
            this.Dispose();
            return dtResult;
        }


        /// <summary>
        /// 分页查询_服务匹配
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_CommunityServiceMatching_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable retDataTable = null;
            string tableName = "view_HSPR_CommunityServiceMatching_Filter";
            string strFldName = "*";
            // Rows are ordered by ScTyCode then ScNum, given as one comma-separated string with
            // orderType 1, and paged by ScID.
            string orderfield = "ScTyCode,ScNum";
            int orderType = 1;
            string strWhere = "";
            string key = "ScID";
            int DP = 0;
            strWhere = " ";
            // SQLEx "and ScType=2" becomes " and ScType=2". A null or empty SQLEx leaves " ".
            strWhere += SQLEx;
            retDataTable = this.GetProcCutPages(out Counts, out pageCount, tableName, strFldName, PageSize, PageNo, orderfield, orderType, strWhere, key, DP);
            return retDataTable;
        }


        /// <summary>
        /// 得出分配服务的流水序列
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="strSQL"></param>
        /// <returns></returns>
        private long HSPR_CommunityServiceMatching_GetMaxNum(int CommID, string strSQL)
        {
            long ReturnID = 0;
            RDAHSPRCommunityServiceMatching mServiceMatching = new RDAHSPRCommunityServiceMatching();
            mServiceMatching.Item.CommID = CommID;
            mServiceMatching.Item.SQLEx = "";
            DbParamters mParamter = mServiceMatching.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dtTemp = DAccess.DataTable(mParamter);
            // An empty table returns 0. Otherwise the first row's first cell is read.
            if (dtTemp.Rows.Count > 0)
            {
                try
                {
                    // A cell of 12 returns 12. A DBNull reads as "" through ToString,
                    // Convert.ToInt64 throws, and the empty catch leaves 0, which Insert then
                    // stores as ScID.
                    ReturnID = Convert.ToInt64(dtTemp.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            // Only the temporary table is disposed here; this object's Dispose is left to the
            // calling Insert.
            dtTemp.Dispose();
            return ReturnID;
        }

    }
}
