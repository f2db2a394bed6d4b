/*
 * Maintains survey type records (TbHSPRSurveyType) through RDAHSPRSurveyType. Insert, update and
 * delete run with DAccess.Excute, while Filter and the maximum-ID lookup read tables with
 * DAccess.DataTable; each of these calls this.Dispose. The paged list reads the table
 * Tb_HSPR_SurveyType itself through GetProcCutPages.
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
    /// 业务逻辑层类TbHSPRSurveyType
    /// </summary>
    public partial class VelneRo
    {
        /// <summary>
        /// 添加_调查问卷类型
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_SurveyType_Insert(ref TbHSPRSurveyType Item)
        {
            RDAHSPRSurveyType rda = new RDAHSPRSurveyType();
            rda.Item = Item;
            // Excute reads no result, so nothing from the database flows back into Item here.
            DbParamters mParamter = rda.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(mParamter);
            this.Dispose();
        }


        /// <summary>
        /// 编辑_调查问卷类型
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_SurveyType_Update(ref TbHSPRSurveyType Item)
        {
            RDAHSPRSurveyType rda = new RDAHSPRSurveyType();
            rda.Item = Item;
            DbParamters mParamter = rda.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(mParamter);
            this.Dispose();
        }


        /// <summary>
        /// 删除_调查问卷类型
        /// </summary>
        /// <param name="SurveyTypeID"></param>
        public void HSPR_SurveyType_Delete(long SurveyTypeID)
        {
            RDAHSPRSurveyType rda = new RDAHSPRSurveyType();
            // SurveyTypeID arrives as a long, so no parsing happens. It is the only Item field set
            // for the delete.
            rda.Item.SurveyTypeID = SurveyTypeID;
            DbParamters mParamter = rda.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(mParamter);
            this.Dispose();
        }


        /// <summary>
        /// 查询_调查问卷类型
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable HSPR_SurveyType_Filter(ref TbHSPRSurveyType Item)
        {
            RDAHSPRSurveyType rda = new RDAHSPRSurveyType();
            rda.Item = Item;
            DbParamters mParamter = rda.SQLParamters(DbParamtersEnum.Filter);
            DataTable dtResult = DAccess.DataTable(mParamter);
            this.Dispose();
            return dtResult;
        }


        /// <summary>
        /// 取得调查问卷类型最大ID
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="strSQL"></param>
        /// <returns></returns>
        public long HSPR_SurveyType_GetMaxSurveyTypeIDNum(int CommID, string strSQL)
        {
            long ReturnID = 0;
            RDAHSPRSurveyType rda = new RDAHSPRSurveyType();
            rda.Item.CommID = CommID;
            // CommID and the caller's strSQL, stored as SQLEx, are the two Item fields the
            // GetMaxNum command is built from.
            rda.Item.SQLEx = strSQL;
            DbParamters mParamter = rda.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dtTemp = DAccess.DataTable(mParamter);
            // An empty table leaves ReturnID at 0.
            if (dtTemp.Rows.Count > 0)
            {
                // No try/catch surrounds this conversion. A cell of 8 returns 8, but a DBNull
                // (ToString gives "") or non-numeric text makes Convert.ToInt64 throw
                // FormatException, and then neither dtTemp.Dispose nor this.Dispose runs.
                ReturnID = Convert.ToInt64(dtTemp.Rows[0][0].ToString());
            }
            dtTemp.Dispose();
            this.Dispose();
            return ReturnID;
        }


        /// <summary>
        /// 分页查询_调查问卷类型
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_SurveyType_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable retDataTable = null;
            // Paging reads Tb_HSPR_SurveyType directly, ordered and keyed by SurveyTypeID, with
            // orderType 1 and DP 0.
            string tableName = "Tb_HSPR_SurveyType";
            string strFldName = "*";
            string orderfield = "SurveyTypeID";
            int orderType = 1;
            string strWhere = "";
            string key = "SurveyTypeID";
            int DP = 0;
            strWhere = " ";
            // SQLEx "and CommID=2" becomes " and CommID=2". A null SQLEx leaves " ".
            strWhere += SQLEx;
            // Counts and PageSize precede pageCount and PageNo in this call, opposite to the
            // method's parameter order.
            retDataTable = this.GetProcCutPages(out Counts, out pageCount, tableName, strFldName, PageSize, PageNo, orderfield, orderType, strWhere, key, DP);
            return retDataTable;
        }

    }
}
