/*
 * Inserts, edits, deletes and filters community homepage settings (TbHSPRCommunityHomepage). Each
 * method creates a fresh RDAHSPRCommunityHomepage, asks it for the DbParamters of one
 * DbParamtersEnum action, runs them through DAccess.DataTable and then calls this.Dispose. Only
 * Filter returns the table.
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
    /// 业务逻辑层类TbHSPRCommunityHomepage
    /// </summary>
    public partial class VelneRo
    {
        /// <summary>
        /// 添加_社区主页配置信息
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_CommunityHomepage_Base_Insert(ref TbHSPRCommunityHomepage Item)
        {
            RDAHSPRCommunityHomepage rda = new RDAHSPRCommunityHomepage();
            rda.Item = Item;
            // Insert and Update pass the caller's Item to the RDA object and differ only in this
            // DbParamtersEnum value.
            DbParamters mParamter = rda.SQLParamters(DbParamtersEnum.Insert);
            DataTable dtResult = DAccess.DataTable(mParamter);
            this.Dispose();
        }


        /// <summary>
        /// 编辑_社区主页配置信息
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_CommunityHomepage_Base_Update(ref TbHSPRCommunityHomepage Item)
        {
            RDAHSPRCommunityHomepage rda = new RDAHSPRCommunityHomepage();
            rda.Item = Item;
            DbParamters mParamter = rda.SQLParamters(DbParamtersEnum.Update);
            DataTable dtResult = DAccess.DataTable(mParamter);
            this.Dispose();
        }


        /// <summary>
        /// 删除_社区主页配置信息
        /// </summary>
        /// <param name="IID"></param>
        public void HSPR_CommunityHomepage_Base_Delete(int IID)
        {
            RDAHSPRCommunityHomepage rda = new RDAHSPRCommunityHomepage();
            // IID arrives as an int, so no parsing step can fail here. It is the only Item field
            // set for the delete.
            rda.Item.IID = IID;
            DbParamters mParamter = rda.SQLParamters(DbParamtersEnum.Delete);
            DataTable dtResult = DAccess.DataTable(mParamter);
            this.Dispose();
        }


        /// <summary>
        /// 查询_社区主页配置信息
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable HSPR_CommunityHomepage_Base_Filter(ref TbHSPRCommunityHomepage Item)
        {
            RDAHSPRCommunityHomepage rda = new RDAHSPRCommunityHomepage();
            rda.Item = Item;
            // The filter criteria come from the Item given to the RDA object, and the table goes
            // back to the caller as DAccess returned it.
            DbParamters mParamter = rda.SQLParamters(DbParamtersEnum.Filter);
            DataTable dtResult = DAccess.DataTable(mParamter);
            this.Dispose();
            return dtResult;
        }
    }
}
