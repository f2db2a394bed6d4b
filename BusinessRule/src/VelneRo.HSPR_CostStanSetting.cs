/*
 * Handles unit price settings. It covers basic insert, update, delete and filter; single audit,
 * bulk audit and cancel actions; and paged lists over three views, including submitted history. It
 * also has stored-procedure lookups that select the rooms or parking spaces a bulk price change
 * applies to. Record and audit operations use an RDAHSPRCostStanSetting builder
 * (RDAHSPRCostStanSettingHis for history) keyed by a DbParamtersEnum value. The room lookups fill
 * a DbParamters by hand, with a ProcParamters list matching their Add calls. Every method except
 * the three paging methods finishes with this.Dispose.
 */
using System.Data;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using DBComTables.Charges;

namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// 单价设置的基本添加
        /// </summary>
        public void HSPR_CostStanSetting_Base_Insert(ref TbHSPRCostStanSetting Item)
        {
            // No key is fetched here; Item goes to the Insert command exactly as the caller built
            // it.
            RuleDataAchieve.Charges.RDAHSPRCostStanSetting achiCostStanSetting = new RuleDataAchieve.Charges.RDAHSPRCostStanSetting();
            achiCostStanSetting.Item = Item;
            KernelDev.DataAccess.DbParamters dbp = achiCostStanSetting.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            this.DAccess.Excute(dbp);
            this.Dispose();
        }

        public void HSPR_CostStanSetting_Base_Update(ref TbHSPRCostStanSetting Item)
        {
            RuleDataAchieve.Charges.RDAHSPRCostStanSetting achiCostStanSetting = new RuleDataAchieve.Charges.RDAHSPRCostStanSetting();
            achiCostStanSetting.Item = Item;
            KernelDev.DataAccess.DbParamters dbp = achiCostStanSetting.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            this.DAccess.Excute(dbp);
            this.Dispose();
        }

        public void HSPR_CostStanSetting_Base_Delete(long IID)
        {
            RuleDataAchieve.Charges.RDAHSPRCostStanSetting achiCostStanSetting = new RuleDataAchieve.Charges.RDAHSPRCostStanSetting();
            achiCostStanSetting.Item.IID = IID;
            KernelDev.DataAccess.DbParamters dbp = achiCostStanSetting.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            this.DAccess.Excute(dbp);
            this.Dispose();
        }

        /// <summary>
        /// 根据查询条件获取数据
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable HSPR_CostStanSetting_Base_Filter(ref TbHSPRCostStanSetting Item)
        {
            RuleDataAchieve.Charges.RDAHSPRCostStanSetting achiCostStanSetting = new RuleDataAchieve.Charges.RDAHSPRCostStanSetting();
            achiCostStanSetting.Item = Item;
            KernelDev.DataAccess.DbParamters dbp = achiCostStanSetting.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable Reval = this.DAccess.DataTable(dbp);
            this.Dispose();
            return Reval;
        }

        public void HSPR_CostStanSetting_Base_Audit(long IID)
        {
            RuleDataAchieve.Charges.RDAHSPRCostStanSetting achiCostStanSetting = new RuleDataAchieve.Charges.RDAHSPRCostStanSetting();
            // Audit needs only IID. The Auditing command is built from a fresh builder Item that
            // holds just that key.
            achiCostStanSetting.Item.IID = IID;
            KernelDev.DataAccess.DbParamters dbp = achiCostStanSetting.SQLParamters(RuleDataAchieve.DbParamtersEnum.Auditing);
            this.DAccess.Excute(dbp);
            this.Dispose();
        }

        public void HSPR_CostStanSetting_Base_AllAudit(string strSql)
        {
            RuleDataAchieve.Charges.RDAHSPRCostStanSetting achiCostStanSetting = new RuleDataAchieve.Charges.RDAHSPRCostStanSetting();
            // Instead of a key, the whole condition text strSql is placed in SQLEx, and the
            // AllAuditing command is built from it. Which rows get audited therefore depends
            // entirely on that text.
            achiCostStanSetting.Item.SQLEx = strSql;
            KernelDev.DataAccess.DbParamters dbp = achiCostStanSetting.SQLParamters(RuleDataAchieve.DbParamtersEnum.AllAuditing);
            this.DAccess.Excute(dbp);
            this.Dispose();
        }

        public void HSPR_CostStanSetting_Base_Cancel(long IID)
        {
            RuleDataAchieve.Charges.RDAHSPRCostStanSetting achiCostStanSetting = new RuleDataAchieve.Charges.RDAHSPRCostStanSetting();
            // Cancel mirrors Audit: only IID is set, and the Cancel command is run.
            achiCostStanSetting.Item.IID = IID;
            KernelDev.DataAccess.DbParamters dbp = achiCostStanSetting.SQLParamters(RuleDataAchieve.DbParamtersEnum.Cancel);
            this.DAccess.Excute(dbp);
            this.Dispose();
        }

        /// <summary>
        /// 分页获取数据
        /// </summary>
        public DataTable HSPR_CostStanSetting_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {

            DataTable Reval = null;
            string strTabName = "view_HSPR_CostStanSetting_Filter";
            string strFields = "*";
            string strIDFld = "IID";
            int sortType = 0; //0-desc 1-asc
            string strWhereEx = "";
            string strSortFld = "IID";
            int isGetRecCount = 0; //0-getData and totalCount 1-getData 2-totalCount

            // This pages view_HSPR_CostStanSetting_Filter on IID, highest IID first given sortType
            // 0. strWhereEx is one space followed by SQLEx, and Counts is passed before pageCount.
            strWhereEx = " ";
            strWhereEx += SQLEx;
            Reval = GetProcCutPages(out Counts, out pageCount, strTabName, strFields,
                PageSize, PageNo, strIDFld, sortType, strWhereEx, strSortFld, isGetRecCount);

            return Reval;
        }

        /// <summary>
        /// 分页获取数据-历史提交单价
        /// </summary>
        public DataTable HSPR_CostStanSettingHis_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {

            DataTable Reval = null;
            // Same paging setup as HSPR_CostStanSetting_CutPage, run against the history view.
            string strTabName = "view_HSPR_CostStanSettingHis_Filter";
            string strFields = "*";
            string strIDFld = "IID";
            int sortType = 0; //0-desc 1-asc
            string strWhereEx = "";
            string strSortFld = "IID";
            int isGetRecCount = 0; //0-getData and totalCount 1-getData 2-totalCount

            strWhereEx = " ";
            strWhereEx += SQLEx;
            Reval = GetProcCutPages(out Counts, out pageCount, strTabName, strFields,
                PageSize, PageNo, strIDFld, sortType, strWhereEx, strSortFld, isGetRecCount);

            return Reval;
        }

        /// <summary>
        /// 根据查询条件获取数据-历史提交单价
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable HSPR_CostStanSettingHis_Base_Filter(ref TbHSPRCostStanSettingHis Item)
        {
            // History filtering uses its own builder, RDAHSPRCostStanSettingHis, with a
            // TbHSPRCostStanSettingHis item rather than the main setting types.
            RuleDataAchieve.Charges.RDAHSPRCostStanSettingHis achiCostStanSettingHis = new RuleDataAchieve.Charges.RDAHSPRCostStanSettingHis();
            achiCostStanSettingHis.Item = Item;
            KernelDev.DataAccess.DbParamters dbp = achiCostStanSettingHis.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable Reval = this.DAccess.DataTable(dbp);
            this.Dispose();
            return Reval;
        }

        /// <summary>
        /// 分页获取单价设置模块的数据
        /// </summary>
        public DataTable HSPR_CostStanSetting_Search_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {

            DataTable Reval = null;
            // Same paging setup again, over the search view of the unit price module.
            string strTabName = "view_HSPR_CostStanSetting_SearchFilter";
            string strFields = "*";
            string strIDFld = "IID";
            int sortType = 0; //0-desc 1-asc
            string strWhereEx = "";
            string strSortFld = "IID";
            int isGetRecCount = 0; //0-getData and totalCount 1-getData 2-totalCount

            strWhereEx = " ";
            strWhereEx += SQLEx;
            Reval = GetProcCutPages(out Counts, out pageCount, strTabName, strFields,
                PageSize, PageNo, strIDFld, sortType, strWhereEx, strSortFld, isGetRecCount);

            return Reval;
        }

        /// <summary>
        /// 多条件查询单价设置模块的数据
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable HSPR_CostStanSetting_SearchFilter(string strSQL)
        {
            RuleDataAchieve.Charges.RDAHSPRCostStanSetting achiCostStanSetting = new RuleDataAchieve.Charges.RDAHSPRCostStanSetting();
            // Only SQLEx is set, so the SearchFilter command takes its whole condition from
            // strSql.
            achiCostStanSetting.Item.SQLEx = strSQL;
            KernelDev.DataAccess.DbParamters dbp = achiCostStanSetting.SQLParamters(RuleDataAchieve.DbParamtersEnum.SearchFilter);
            DataTable Reval = this.DAccess.DataTable(dbp);
            this.Dispose();
            return Reval;
        }

        /// <summary>
        /// 批量调整单价-获取房屋信息
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable HSPR_CostStanSetting_RoomFilter(int CommID,  //  小区
                                                        int BuildSNum,   // 楼宇
                                                        long CustTypeID, //客户类型
                                                        long ChargeTypeID, //缴费类型
                                                        int LiveType  //使用性质
            )
        {
            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();

            dbp.CommandText = "Proc_HSPR_CostStanSetting_RoomFilter";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@CommID,@BuildSNum,@CustTypeID,@ChargeTypeID,@LiveType";

            // The five filters go to the procedure with the two type IDs as BigInt and the rest as
            // Int. The returned table is handed back without further checks.
            dbp.Add("CommID", CommID, System.Data.SqlDbType.Int);
            dbp.Add("BuildSNum", BuildSNum, System.Data.SqlDbType.Int);
            dbp.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            dbp.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            dbp.Add("LiveType", LiveType, System.Data.SqlDbType.Int);

            DataTable dt = this.DAccess.DataTable(dbp);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// 批量调整单价-获取房屋信息（多条件）
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable HSPR_CostStanSetting_RoomFilter4(int CommID,  //  小区
                                                        int BuildSNum,   // 楼宇
                                                        long CustTypeID, //客户类型
                                                        long ChargeTypeID, //缴费类型
                                                        int LiveType,  //使用性质
                                                        string CostSNum,
                                                        string CostName,
                                                        string WaivType,
                                                        string BeginDate,
                                                        string EndDate
            )
        {
            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();

            dbp.CommandText = "Proc_HSPR_CostStanSetting_RoomFilter4";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@CommID,@BuildSNum,@CustTypeID,@ChargeTypeID,@LiveType,@CostSNum,@CostName,@WaivType,@BeginDate,@EndDate";

            dbp.Add("CommID", CommID, System.Data.SqlDbType.Int);
            dbp.Add("BuildSNum", BuildSNum, System.Data.SqlDbType.Int);
            dbp.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            dbp.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            dbp.Add("LiveType", LiveType, System.Data.SqlDbType.Int);
            // To the RoomFilter filters this adds item number, item name, waiver type and a date
            // range. All five are sent as NVarChar, so BeginDate and EndDate reach the procedure
            // as text, not DateTime values.
            dbp.Add("CostSNum", CostSNum, System.Data.SqlDbType.NVarChar);
            dbp.Add("CostName", CostName, System.Data.SqlDbType.NVarChar);
            dbp.Add("WaivType", WaivType, System.Data.SqlDbType.NVarChar);
            dbp.Add("BeginDate", BeginDate, System.Data.SqlDbType.NVarChar);
            dbp.Add("EndDate", EndDate, System.Data.SqlDbType.NVarChar);

            DataTable dt = this.DAccess.DataTable(dbp);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// 批量调整单价-获取房屋信息2
        /// MIS客户信息 
        /// 
        /// 如果本类型皆未包含任何住宅楼宇，则本项设置不生效；
        /// 如果本类型有包含住宅楼宇，但本类型同时亦有其它楼宇类型，则住宅楼宇的房屋除了按照基本的楼层范围外，
        /// 还需要符合"住宅屋巷范围"；
        /// 如果本类型有包含住宅楼宇，但本类型同时不包含其它楼宇类型，则本住宅屋巷不需要检查楼层范围，数量范围
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable HSPR_CostStanSetting_RoomFilter2(int CommID,  //  小区
                                                        int BuildSNum,   // 楼宇
                                                        long CustTypeID, //客户类型
                                                        long ChargeTypeID, //缴费类型
                                                        int LiveType,    //使用性质
                                                        int feesCheckType  //检查范围类型
            )
        {
            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();

            dbp.CommandText = "Proc_HSPR_CostStanSetting_RoomFilter2";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@CommID,@BuildSNum,@CustTypeID,@ChargeTypeID,@LiveType,@feesCheckType";

            dbp.Add("CommID", CommID, System.Data.SqlDbType.Int);
            dbp.Add("BuildSNum", BuildSNum, System.Data.SqlDbType.Int);
            dbp.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            dbp.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            dbp.Add("LiveType", LiveType, System.Data.SqlDbType.Int);
            // Nothing in this method applies the range rules described in the summary. It only
            // passes feesCheckType on as an Int along with the other filters.
            dbp.Add("feesCheckType", feesCheckType, System.Data.SqlDbType.Int);

            DataTable dt = this.DAccess.DataTable(dbp);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// 批量调整单价-获取房屋信息3
        /// MIS分期信息 
        /// 
        /// 如果本类型皆未包含任何住宅楼宇，则本项设置不生效；
        /// 如果本类型有包含住宅楼宇，但本类型同时亦有其它楼宇类型，则住宅楼宇的房屋除了按照基本的楼层范围外，
        /// 还需要符合"住宅屋巷范围"；
        /// 如果本类型有包含住宅楼宇，但本类型同时不包含其它楼宇类型，则本住宅屋巷不需要检查楼层范围，数量范围
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable HSPR_CostStanSetting_RoomFilter3(int CommID,  //  小区
                                                        string BuildSNum,   // 楼宇
                                                        string RegionSNums,   //片区
                                                        long CustTypeID, //客户类型
                                                        long ChargeTypeID, //缴费类型
                                                        int LiveType,    //使用性质
                                                        int feesCheckType  //检查范围类型
            )
        {
            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();

            dbp.CommandText = "Proc_HSPR_CostStanSetting_RoomFilter3";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@CommID,@BuildSNum,@RegionSNums,@CustTypeID,@ChargeTypeID,@LiveType,@feesCheckType";

            dbp.Add("CommID", CommID, System.Data.SqlDbType.Int);
            // Unlike RoomFilter2, BuildSNum is a string sent as NVarChar, not an Int. RegionSNums
            // adds a region filter in the same text form.
            dbp.Add("BuildSNum", BuildSNum, System.Data.SqlDbType.NVarChar);
            dbp.Add("RegionSNums", RegionSNums, System.Data.SqlDbType.NVarChar);
            dbp.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            dbp.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            dbp.Add("LiveType", LiveType, System.Data.SqlDbType.Int);
            dbp.Add("feesCheckType", feesCheckType, System.Data.SqlDbType.Int);

            DataTable dt = this.DAccess.DataTable(dbp);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// 批量调整单价-获取车位信息
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable HSPR_CostStanSetting_RoomSQlFilter(int CommID,  //  小区
                                                        long CustTypeID, //客户类型
                                                        long ChargeTypeID, //缴费类型
                                                        int LiveType,    //使用性质
                                                         int CarparkID,  //客停车场ID
                                                        string ParkType,  // 车位类别
                                                        string SQLEx
            )
        {
            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();

            dbp.CommandText = "Proc_HSPR_CostStanSetting_RoomSQlFilter";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@CommID,@CustTypeID,@ChargeTypeID,@LiveType,@CarparkID,@ParkType,@SQLEx";

            dbp.Add("CommID", CommID, System.Data.SqlDbType.Int);
            dbp.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            dbp.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            dbp.Add("LiveType", LiveType, System.Data.SqlDbType.Int);
            dbp.Add("CarparkID", CarparkID, System.Data.SqlDbType.Int);
            // ParkType and SQLEx use the Add overload that takes a number (20 and 8000) in place
            // of a SqlDbType. SQLEx reaches the procedure as a parameter value.
            dbp.Add("ParkType", ParkType, 20);
            dbp.Add("SQLEx", SQLEx, 8000);

            DataTable dt = this.DAccess.DataTable(dbp);
            this.Dispose();
            return dt;
        }
    }
}
