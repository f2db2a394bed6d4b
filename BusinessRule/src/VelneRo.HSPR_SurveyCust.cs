/*
 * Maintains survey customer records (TbHSPRSurveyCust). Insert, update and delete build their
 * command through RDAHSPRSurveyCust and run it with DAccess.Excute, while Filter reads rows with
 * DAccess.DataTable; each of these ends with this.Dispose. The paged list reads
 * view_HSPR_SurveyCust_Filter through GetProcCutPages. A separate search calls the stored
 * procedure Proc_HSPR_SurveyCust_Search_Filter with the caller's condition as its only parameter.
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
    /// 业务逻辑层类TbHSPRSurveyCust
    /// </summary>
    public partial class VelneRo
    {
        /// <summary>
        /// 添加_调查问卷用户
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_SurveyCust_Insert(ref TbHSPRSurveyCust Item)
        {
            RDAHSPRSurveyCust rda = new RDAHSPRSurveyCust();
            rda.Item = Item;
            DbParamters mParamter = rda.SQLParamters(DbParamtersEnum.Insert);
            // Insert, Update and Delete use Excute, so no result table is read.
            DAccess.Excute(mParamter);
            this.Dispose();
        }


        /// <summary>
        /// 更新_调查问卷用户
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_SurveyCust_Update(ref TbHSPRSurveyCust Item)
        {
            RDAHSPRSurveyCust rda = new RDAHSPRSurveyCust();
            rda.Item = Item;
            DbParamters mParamter = rda.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(mParamter);
            this.Dispose();
        }


        /// <summary>
        /// 删除_调查问卷
        /// </summary>
        /// <param name="SCID"></param>
        public void HSPR_SurveyCust_Delete(long SCID)
        {
            RDAHSPRSurveyCust rda = new RDAHSPRSurveyCust();
            // SCID arrives as a long and is the only Item field set for the delete.
            rda.Item.SCID = SCID;
            DbParamters mParamter = rda.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(mParamter);
            this.Dispose();
        }


        /// <summary>
        /// 查询_调查问卷
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable HSPR_SurveyCust_Filter(ref TbHSPRSurveyCust Item)
        {
            RDAHSPRSurveyCust rda = new RDAHSPRSurveyCust();
            rda.Item = Item;
            DbParamters mParamter = rda.SQLParamters(DbParamtersEnum.Filter);
            DataTable dtResult = DAccess.DataTable(mParamter);
            this.Dispose();
            return dtResult;
        }


        /// <summary>
        /// 分页查询_调查问卷
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_SurveyCust_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable retDataTable = null;
            string tableName = "view_HSPR_SurveyCust_Filter";
            string strFldName = "*";
            // SCID is both the order column and the paging key, with orderType 1 and DP 0.
            string orderfield = "SCID";
            int orderType = 1;
            string strWhere = "";
            string key = "SCID";
            int DP = 0;
            strWhere = " ";
            // SQLEx "and SurveyTypeID=3" becomes " and SurveyTypeID=3". A null SQLEx leaves " ".
            strWhere += SQLEx;
            retDataTable = this.GetProcCutPages(out Counts, out pageCount, tableName, strFldName, PageSize, PageNo, orderfield, orderType, strWhere, key, DP);
            return retDataTable;
        }


        /// <summary>
        /// 查询_调查问卷用户
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable HSPR_SurveyCust_Search_Filter(string SQLEx)
        {
            DbParamters mParamter = new DbParamters();
            // The search bypasses both the RDA layer and the paging helper. "@SQLEx" is the
            // procedure's single listed parameter.
            mParamter.CommandText = "Proc_HSPR_SurveyCust_Search_Filter";
            mParamter.CommandType = CommandType.StoredProcedure;
            mParamter.ProcParamters = "@SQLEx";
            // This Add overload takes an int, 4000 here, in place of a SqlDbType. SQLEx reaches
            // the procedure as given, without the leading space the paged method adds.
            mParamter.Add("SQLEx", SQLEx,4000);
            DataTable dtResult = DAccess.DataTable(mParamter);
            this.Dispose();
            return dtResult;
        }

    }
}
