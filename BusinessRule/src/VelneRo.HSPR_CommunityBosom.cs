/*
 * Handles Bosom records (TbHSPRCommunityBosom). Insert, update, delete and filter go through a
 * fresh RDAHSPRCommunityBosom and DAccess.DataTable. Submitting a record and the MostlyID-based
 * delete instead call stored procedures directly with DAccess.Excute. Each of these methods builds
 * its own DbParamters, runs one command and then calls this.Dispose. The paged list reads
 * view_HSPR_CommunityBosom_Filter through GetProcCutPages.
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
    /// 业务逻辑层类TbHSPRCommunityBosom
    /// </summary>
    public partial class VelneRo
    {
        /// <summary>
        /// 添加_表扬建议
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_CommunityBosom_Insert(ref TbHSPRCommunityBosom Item)
        {
            RDAHSPRCommunityBosom rda = new RDAHSPRCommunityBosom();
            rda.Item = Item;
            // Insert, Update and Filter hand the caller's Item to the RDA object and differ only
            // in the DbParamtersEnum value it turns into a command.
            DbParamters mParamter = rda.SQLParamters(DbParamtersEnum.Insert);
            DataTable dtResult = DAccess.DataTable(mParamter);
            this.Dispose();
        }


        /// <summary>
        /// 编辑_表扬建议
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_CommunityBosom_Update(ref TbHSPRCommunityBosom Item)
        {
            RDAHSPRCommunityBosom rda = new RDAHSPRCommunityBosom();
            rda.Item = Item;
            DbParamters mParamter = rda.SQLParamters(DbParamtersEnum.Update);
            DataTable dtResult = DAccess.DataTable(mParamter);
            this.Dispose();
        }


        /// <summary>
        /// 删除_表扬建议
        /// </summary>
        /// <param name="BosomID"></param>
        public void HSPR_CommunityBosom_Delete(string BosomID)
        {
            RDAHSPRCommunityBosom rda = new RDAHSPRCommunityBosom();
            // Only BosomID is set for the delete. long.Parse throws on null, non-numeric or
            // out-of-range text, so a bad key stops the call before any command runs.
            rda.Item.BosomID =long.Parse(BosomID);
            DbParamters mParamter = rda.SQLParamters(DbParamtersEnum.Delete);
            DataTable dtResult = DAccess.DataTable(mParamter);
            this.Dispose();
        }


        /// <summary>
        /// 提交结入库
        /// </summary>
        /// <param name="BosomID"></param>
        /// <param name="ReferTypeCode"></param>
        /// <param name="MostlyID"></param>
        public void HSPR_CommunityBosom_Submit(long BosomID, int ReferTypeCode, long MostlyID)
        {
            DbParamters mParamter = new DbParamters();
            // Submit bypasses the RDA layer and calls Proc_HSPR_CommunityBosom_Submit with three
            // plain values instead of an Item: a BosomID, a ReferTypeCode and a MostlyID.
            mParamter.CommandText = "Proc_HSPR_CommunityBosom_Submit";
            mParamter.CommandType = CommandType.StoredProcedure;
            // ProcParamters repeats the three names added below, with @ prefixes and in the same
            // order.
            mParamter.ProcParamters = "@BosomID,@ReferTypeCode,@MostlyID";
            // The SQL types follow the C# types: BosomID and MostlyID are long and go as BigInt,
            // and ReferTypeCode is int and goes as Int.
            mParamter.Add("BosomID", BosomID, SqlDbType.BigInt);
            mParamter.Add("ReferTypeCode", ReferTypeCode, SqlDbType.Int);
            mParamter.Add("MostlyID", MostlyID, SqlDbType.BigInt);

            // Excute runs the procedure in place of DataTable, and the method returns nothing to
            // the caller.
            this.DAccess.Excute(mParamter);
            this.Dispose();
        }


        /// <summary>
        /// 删除标记的表扬建议记录
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="MostlyID"></param>
        /// <param name="ReferTypeCode"></param>
        public void HSPR_CommunityBosom_DeleteMostly(int CommID, long MostlyID, int ReferTypeCode)
        {
            DbParamters mParamter = new DbParamters();
            // This delete selects records by CommID, MostlyID and ReferTypeCode through
            // Proc_HSPR_CommunityBosomMostly_Delete, not by a single BosomID.
            mParamter.CommandText = "Proc_HSPR_CommunityBosomMostly_Delete";
            mParamter.CommandType = CommandType.StoredProcedure;
            mParamter.ProcParamters = "@CommID,@MostlyID,@ReferTypeCode";
            mParamter.Add("CommID", CommID, SqlDbType.Int);
            mParamter.Add("MostlyID", MostlyID, SqlDbType.BigInt);
            // ReferTypeCode goes as SmallInt here but as Int in Submit, so a value passed to this
            // method must fit within -32768 to 32767.
            mParamter.Add("ReferTypeCode", ReferTypeCode, SqlDbType.SmallInt);

            this.DAccess.Excute(mParamter);
            this.Dispose();
        }


        /// <summary>
        /// 查询_表扬建议
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable HSPR_CommunityBosom_Filter(ref TbHSPRCommunityBosom Item)
        {
            RDAHSPRCommunityBosom rda = new RDAHSPRCommunityBosom();
            rda.Item = Item;
            DbParamters mParamter = rda.SQLParamters(DbParamtersEnum.Filter);
            DataTable dtResult = DAccess.DataTable(mParamter);
            this.Dispose();
            return dtResult;
        }


        /// <summary>
        /// 分页查询_表扬建议
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_CommunityBosom_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable retDataTable = null;
            // The paging settings are fixed: all columns of view_HSPR_CommunityBosom_Filter,
            // ordered by ReferDate with orderType 1, keyed by BosomID, with DP 0.
            string tableName = "view_HSPR_CommunityBosom_Filter";
            string strFldName = "*";
            string orderfield = "ReferDate";
            int orderType = 1;
            string strWhere = "";
            string key = "BosomID";
            int DP = 0;
            strWhere = " ";
            // SQLEx "and IsSubmit=1" becomes " and IsSubmit=1". A null or empty SQLEx leaves the
            // condition as one space.
            strWhere += SQLEx;
            // Counts and PageSize come before pageCount and PageNo here, opposite to this method's
            // parameter order.
            retDataTable = this.GetProcCutPages(out Counts, out pageCount, tableName, strFldName, PageSize, PageNo, orderfield, orderType, strWhere, key, DP);
            return retDataTable;
        }

	}
}
