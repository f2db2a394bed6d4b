/*
 * Handles complaint and report records (TbHSPRCommunityRefer): insert, update, delete, filter and
 * a paged list, plus reading a maximum sequence number per community. The record methods each wrap
 * Item in a new RDAHSPRCommunityRefer. They get the DbParamters of one DbParamtersEnum action and
 * run them through DAccess.DataTable before calling this.Dispose. The private and public GetMaxNum
 * methods run the same CommID-keyed command and convert its first cell the same way; only the
 * public one calls this.Dispose.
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
    /// 业务逻辑层类TbHSPRCommunityRefer
    /// </summary>
    public partial class VelneRo
    {
        /// <summary>
        /// 添加_投诉举报
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_CommunityRefer_Insert(ref TbHSPRCommunityRefer Item)
        {
            RDAHSPRCommunityRefer rda = new RDAHSPRCommunityRefer();
            rda.Item = Item;
            DbParamters mParamter = rda.SQLParamters(DbParamtersEnum.Insert);
            DataTable dtResult = DAccess.DataTable(mParamter);
            this.Dispose();
        }


        /// <summary>
        /// 编辑_投诉举报
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_CommunityRefer_Update(ref TbHSPRCommunityRefer Item)
        {
            RDAHSPRCommunityRefer rda = new RDAHSPRCommunityRefer();
            rda.Item = Item;
            DbParamters mParamter = rda.SQLParamters(DbParamtersEnum.Update);
            DataTable dtResult = DAccess.DataTable(mParamter);
            this.Dispose();
        }


        /// <summary>
        /// 删除_投诉举报
        /// </summary>
        /// <param name="ReferID"></param>
        public void HSPR_CommunityRefer_Delete(string ReferID)
        {
            RDAHSPRCommunityRefer rda = new RDAHSPRCommunityRefer();
            // ReferID arrives as a string and is the only Item field set. long.Parse throws on
            // null, non-numeric or out-of-range text before any command is built.
            rda.Item.ReferID =long.Parse(ReferID);
            DbParamters mParamter = rda.SQLParamters(DbParamtersEnum.Delete);
            DataTable dtResult = DAccess.DataTable(mParamter);
            this.Dispose();
        }


        /// <summary>
        /// 查询_投诉举报
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable HSPR_CommunityRefer_Filter(ref TbHSPRCommunityRefer Item)
        {
            RDAHSPRCommunityRefer rda = new RDAHSPRCommunityRefer();
            rda.Item = Item;
            DbParamters mParamter = rda.SQLParamters(DbParamtersEnum.Filter);
            DataTable dtResult = DAccess.DataTable(mParamter);
            this.Dispose();
            return dtResult;
        }


        /// <summary>
        /// 分页查询_投诉举报
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_CommunityRefer_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable retDataTable = null;
            // view_HSPR_CommunityRefer_Filter is paged by ReferID and ordered by ReferDate, with
            // orderType 1 and DP 0.
            string tableName = "view_HSPR_CommunityRefer_Filter";
            string strFldName = "*";
            string orderfield = "ReferDate";
            int orderType = 1;
            string strWhere = "";
            string key = "ReferID";
            int DP = 0;
            strWhere = " ";
            // SQLEx "and CommID=7" becomes " and CommID=7". A null SQLEx leaves " ".
            strWhere += SQLEx;
            // Counts and PageSize precede pageCount and PageNo in this call, opposite to this
            // method's parameter list.
            retDataTable = this.GetProcCutPages(out Counts, out pageCount, tableName, strFldName, PageSize, PageNo, orderfield, orderType, strWhere, key, DP);
            return retDataTable;
        }


        /// <summary>
        /// 取最大序列号
        /// </summary>
        /// <param name="CommID"></param>
        /// <returns></returns>
        private long m_HSPR_CommunityRefer_GetMaxNum(int CommID)
        {
            long ReturnID = 0;
            RDAHSPRCommunityRefer mRefer = new RDAHSPRCommunityRefer();
            mRefer.Item.CommID = CommID;
            DbParamters mParamter = mRefer.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dtTemp = DAccess.DataTable(mParamter);
            if (dtTemp.Rows.Count > 0)
            {
                try
                {
                    ReturnID = Convert.ToInt64(dtTemp.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            dtTemp.Dispose();
            return ReturnID;
        }

        /// <summary>
        /// 取最大序列号
        /// </summary>
        /// <param name="CommID"></param>
        /// <returns></returns>
        public long HSPR_CommunityRefer_GetMaxNum(int CommID)
        {
            long ReturnID = 0;
            RDAHSPRCommunityRefer mRefer = new RDAHSPRCommunityRefer();
            // Only CommID is set on the fresh Item, so the GetMaxNum command depends on the
            // community alone.
            mRefer.Item.CommID = CommID;
            DbParamters mParamter = mRefer.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dtTemp = DAccess.DataTable(mParamter);
            // An empty table returns 0. Otherwise the first cell of the first row is read.
            if (dtTemp.Rows.Count > 0)
            {
                try
                {
                    // The cell goes through ToString first, so a value of 15 returns 15. A DBNull
                    // becomes "", Convert.ToInt64 throws, and the empty catch keeps 0.
                    ReturnID = Convert.ToInt64(dtTemp.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            dtTemp.Dispose();

            // Unlike the private variant, this one calls this.Dispose before returning.
            this.Dispose();

            return ReturnID;
        }


    }
}
