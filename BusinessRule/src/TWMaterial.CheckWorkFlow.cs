/*
 * Runs the procedures for material stock statistics, asset maintenance and inventory-sheet
 * generation, and maintains approval workflow headers and their detail rows. Procedure calls build
 * a DbParamters by hand: CommandType.StoredProcedure, an @-prefixed ProcParamters list, and one
 * Add per parameter. The workflow and workflow-detail methods instead give an item to
 * RDAClubCheckWorkFlow or RDAClubCheckWorkFlowInfo and run the statement it generates for the
 * requested operation. Paging goes through GetProcCutPages with a fixed view and key.
 */
using System.Data;
using KernelDev.DataAccess;
using RuleDataAchieve;
using DBComTables.Club;
using RuleDataAchieve.Club;

namespace BusinessRule
{
    /// <summary>
    /// 物资审核类
    /// </summary>
    public partial class TWMaterial
    {
        /// <summary>
        /// //入库统计@CommID
        /// </summary> 
        public DataTable Club_StoreStat4(string OrganCode, string CommID, string StartDate, string EndDate, string PurchaseSign)
        {
            DbParamters pas = new DbParamters();
            pas.CommandText = "Proc_Club_StoreStat4";
            pas.CommandType = CommandType.StoredProcedure;
            // The @ list fixes the procedure's parameters in call order. Each Add below supplies a
            // value under the same name without the @.
            pas.ProcParamters = "@OrganCode,@CommID,@StartDate,@EndDate,@PurchaseSign";
            // All five values are sent as VarChar, so dates and ids travel as text and any
            // conversion happens in the procedure.
            pas.Add("OrganCode", OrganCode, SqlDbType.VarChar);
            pas.Add("CommID", CommID, SqlDbType.VarChar);
            pas.Add("StartDate", StartDate, SqlDbType.VarChar);
            pas.Add("EndDate", EndDate, SqlDbType.VarChar);
            pas.Add("PurchaseSign", PurchaseSign, SqlDbType.VarChar);
            DataTable TB = DAccess.DataTable(pas);
            Dispose();

            return TB;
        }

        /// <summary>
        /// //入库统计@CommID
        /// </summary> 
        public DataTable Club_StoreStat5(string OrganCode, string CommID, string StartDate, string EndDate, string WareHouseID, string MerchName)
        {
            DbParamters pas = new DbParamters();
            pas.CommandText = "Proc_Club_StoreStat5";
            pas.CommandType = CommandType.StoredProcedure;
            // Same call as Club_StoreStat4, minus PurchaseSign, with WareHouseID and MerchName
            // added at the end of the list.
            pas.ProcParamters = "@OrganCode,@CommID,@StartDate,@EndDate,@WareHouseID,@MerchName";
            pas.Add("OrganCode", OrganCode, SqlDbType.VarChar);
            pas.Add("CommID", CommID, SqlDbType.VarChar);
            pas.Add("StartDate", StartDate, SqlDbType.VarChar);
            pas.Add("EndDate", EndDate, SqlDbType.VarChar);
            pas.Add("WareHouseID", WareHouseID, SqlDbType.VarChar);
            pas.Add("MerchName", MerchName, SqlDbType.VarChar);
            DataTable TB = DAccess.DataTable(pas);
            Dispose();

            return TB;
        }
        /// <summary>
        /// //入库统计@CommID
        /// </summary> 
        public DataTable Club_StoreStat6(string OrganCode, string CommID, string StartDate, string EndDate, string WareHouseID, string MerchName, string AssetState, string MerchCode, string IsAsset)
        {
            DbParamters pas = new DbParamters();
            pas.CommandText = "Proc_Club_StoreStat6";
            pas.CommandType = CommandType.StoredProcedure;
            // Nine VarChar parameters: the Club_StoreStat5 list extended with AssetState,
            // MerchCode and IsAsset.
            pas.ProcParamters = "@OrganCode,@CommID,@StartDate,@EndDate,@WareHouseID,@MerchName,@AssetState,@MerchCode,@IsAsset";
            pas.Add("OrganCode", OrganCode, SqlDbType.VarChar);
            pas.Add("CommID", CommID, SqlDbType.VarChar);
            pas.Add("StartDate", StartDate, SqlDbType.VarChar);
            pas.Add("EndDate", EndDate, SqlDbType.VarChar);
            pas.Add("WareHouseID", WareHouseID, SqlDbType.VarChar);
            pas.Add("MerchName", MerchName, SqlDbType.VarChar);
            pas.Add("AssetState", AssetState, SqlDbType.VarChar);
            pas.Add("MerchCode", MerchCode, SqlDbType.VarChar);
            // The new values are appended in the same order as their entries in ProcParamters,
            // keeping the two aligned.
            pas.Add("IsAsset", IsAsset, SqlDbType.VarChar);
            DataTable TB = DAccess.DataTable(pas);
            Dispose();

            return TB;
        }


        /// <summary>
        /// 基础物品资产库--资产维护
        /// </summary> 
        /// <returns>无返回值</returns> 
        public void Club_AssetUpdate(string RecordID, string UseDepCode, string UseName, string SavePlace, string IsAsset, string AssetState, string AssetNum)
        {
            DbParamters pas = new DbParamters();
            pas.CommandText = "Proc_Club_AssetUpdate";
            pas.CommandType = CommandType.StoredProcedure;
            pas.ProcParamters = "@RecordID,@UseDepCode,@UseName,@SavePlace,@IsAsset,@AssetState,@AssetNum";
            // RecordID arrives as a string but is declared BigInt, so it must hold text
            // convertible to a 64-bit integer when the command runs.
            pas.Add("RecordID", RecordID, SqlDbType.BigInt);//编号
            // Each of the six text fields below is declared with size 50.
            pas.Add("UseDepCode", UseDepCode, 50);//使用部门
            pas.Add("UseName", UseName, 50);//使用人
            pas.Add("SavePlace", SavePlace, 50);//保存地点
            pas.Add("IsAsset", IsAsset, 50);//资产类别
            pas.Add("AssetState", AssetState, 50);//资产状态
            pas.Add("AssetNum", AssetNum, 50);//资产编号

            DataTable TB = DAccess.DataTable(pas);
            Dispose();


        }
        /// <summary>
        /// 审批业务分页查询
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable Club_CheckWorkFlow_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable TB = null;

            // The view that paging reads from; AuditID serves both as the ordering column and as
            // the primary key passed to the pager.
            string SQLFind = "View_Club_CheckWorkFlow_Filter";//sql语句From后面跟的字串
            string fieldWhere = "*";//要查出来的数据集字段
            string fieldOrderBy = "AuditID";//排序字段

            // Sort flag handed to GetProcCutPages together with fieldOrderBy.
            int BolOrderAsc = 0;//0正序 1倒序

            string Swhere = "";


            string primaryKey = "AuditID"; //主键字段
            int outPageCount = 0;
            // The filter starts with a space so that a SQLEx such as "and State=1" follows a
            // separator. A null SQLEx leaves just " ", because string concatenation treats null as
            // empty.
            Swhere = " ";
            Swhere += SQLEx;
            // Counts is passed before pageCount here, the reverse of this method's own
            // out-parameter order. The trailing outPageCount is passed as 0.
            TB = GetProcCutPages(out Counts, out pageCount, SQLFind, fieldWhere, PageSize, PageNo, fieldOrderBy, BolOrderAsc, Swhere, primaryKey, outPageCount);
            return TB;
        }


        /// <summary>
        /// 审批业务添加
        /// </summary> 
        /// <returns>无返回值</returns> 
        public void CheckWorkFlowInsert(ref TbClubCheckWorkFlow Item)
        {
            RuleDataAchieve.Club.RDAClubCheckWorkFlow Rda = new RDAClubCheckWorkFlow();
            Rda.Item = Item;
            // The builder turns the item's properties into the insert; no generated key is read
            // back into Item.
            DbParamters pas = Rda.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(pas);
            Dispose();

        }
        /// <summary>
        /// 审批业务修改
        /// </summary> 
        /// <returns>无返回值</returns> 
        public void CheckWorkFlowUpdate(ref TbClubCheckWorkFlow Item)
        {
            RuleDataAchieve.Club.RDAClubCheckWorkFlow Rda = new RDAClubCheckWorkFlow();
            Rda.Item = Item;
            DbParamters pas = Rda.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(pas);
            Dispose();
        }
        /// <summary>
        /// 审批业务删除
        /// </summary> 
        /// <returns>无返回值</returns> 

        public void CheckWorkFlowDelete(long AuditID)
        {
            RuleDataAchieve.Club.RDAClubCheckWorkFlow Rda = new RDAClubCheckWorkFlow();
            // Only AuditID is set, on the Item the builder already holds, so this relies on
            // RDAClubCheckWorkFlow creating that Item itself. The Delete statement is keyed by
            // that id.
            Rda.Item.AuditID = AuditID;
            DbParamters pas = Rda.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(pas);
            Dispose();

        }

        /// <summary>
        /// 审批业务过滤
        /// </summary> 
        public DataTable CheckWorkFlowFilter(ref TbClubCheckWorkFlow Item)
        {
            RuleDataAchieve.Club.RDAClubCheckWorkFlow Rda = new RDAClubCheckWorkFlow();
            Rda.Item = Item;
            // Filter criteria come from whichever properties the caller set on Item, as
            // interpreted by the builder.
            DbParamters pas = Rda.SQLParamters(DbParamtersEnum.Filter);
            DataTable TB = DAccess.DataTable(pas);
            Dispose();
            return TB;

        }

        /// <summary>
        /// 审批业务明细添加
        /// </summary> 
        /// <returns>无返回值</returns> 
        public void CheckWorkFlowInfoInsert(ref TbClubCheckWorkFlowInfo Item)
        {
            RuleDataAchieve.Club.RDAClubCheckWorkFlowInfo Rda = new RDAClubCheckWorkFlowInfo();
            Rda.Item = Item;
            // Detail rows use their own builder, so header and detail inserts are separate calls
            // and separate statements.
            DbParamters pas = Rda.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(pas);
            Dispose();

        }
        /// <summary>
        /// 审批业务明细修改
        /// </summary> 
        /// <returns>无返回值</returns> 
        public void CheckWorkFlowInfoUpdate(ref TbClubCheckWorkFlowInfo Item)
        {
            RuleDataAchieve.Club.RDAClubCheckWorkFlowInfo Rda = new RDAClubCheckWorkFlowInfo();
            Rda.Item = Item;
            DbParamters pas = Rda.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(pas);
            Dispose();
        }
        /// <summary>
        /// 审批业务明细删除
        /// </summary> 
        /// <returns>无返回值</returns> 

        public void CheckWorkFlowInfoDelete(string InfoId)
        {
            RuleDataAchieve.Club.RDAClubCheckWorkFlowInfo Rda = new RDAClubCheckWorkFlowInfo();
            // Detail rows are keyed by InfoId as a string, unlike the long AuditID of the header.
            Rda.Item.InfoId = InfoId;
            DbParamters pas = Rda.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(pas);
            Dispose();

        }

        /// <summary>
        /// 审批业务明细过滤
        /// </summary> 
        public DataTable CheckWorkFlowInfoFilter(ref TbClubCheckWorkFlowInfo Item)
        {
            RuleDataAchieve.Club.RDAClubCheckWorkFlowInfo Rda = new RDAClubCheckWorkFlowInfo();
            Rda.Item = Item;
            DbParamters pas = Rda.SQLParamters(DbParamtersEnum.Filter);
            DataTable TB = DAccess.DataTable(pas);
            Dispose();
            return TB;

        }
        /// <summary>
        /// 盘点-生成盘点单
        /// </summary> 
        public DataTable Club_InventoryBuildAllData(string WareHouseID, string MerchTypeCode)
        {
            DbParamters pas = new DbParamters();

            pas.CommandText = "Proc_Club_InventoryBuildAllData";
            pas.CommandType = CommandType.StoredProcedure;
            pas.ProcParamters = "@WareHouseID,@MerchTypeCode";
            // Both values are declared with size 100 and passed as given.
            pas.Add("WareHouseID", WareHouseID, 100);
            pas.Add("MerchTypeCode", MerchTypeCode, 100);

            DataTable TB = DAccess.DataTable(pas);
            Dispose();
            return TB;
        }
        /// <summary>
        /// //出库统计@WareHouseID
        /// </summary> 
        public DataTable Club_OutStoreStat(string StartDate, string EndDate, string WareHouseID)
        {
            DbParamters pas = new DbParamters();
            // The procedure name does not follow the method name, so renaming either one leaves
            // the other unchanged.
            pas.CommandText = "Proc_Club_ReceiptStoreStaticsOrgan7";
            pas.CommandType = CommandType.StoredProcedure;
            // This list puts WareHouseID before the dates, unlike the method's argument order.
            // Keep each Add's name matching an entry here.
            pas.ProcParamters = "@WareHouseID,@StartDate,@EndDate";
            pas.Add("WareHouseID", WareHouseID, SqlDbType.VarChar);
            pas.Add("StartDate", StartDate, SqlDbType.VarChar);
            pas.Add("EndDate", EndDate, SqlDbType.VarChar);
            DataTable TB = DAccess.DataTable(pas);
            Dispose();
            return TB;
        }
        /// <summary>
        /// 获取当前计划执行人
        /// </summary>
        public DataTable Club_BuyPlanUserList(string PlanId, int CommID)
        {
            DbParamters pas = new DbParamters();
            pas.CommandText = @"Proc_Club_GetWorkUser";
            pas.CommandType = CommandType.StoredProcedure;
            pas.ProcParamters = "@PlanId,@CommID";
            // PlanId is declared with size 36 and CommID as Int. The table is returned straight
            // from DAccess.
            pas.Add("PlanId", PlanId, 36);
            pas.Add("CommID", CommID, SqlDbType.Int);
            return DAccess.DataTable(pas);
        }

    }
}
