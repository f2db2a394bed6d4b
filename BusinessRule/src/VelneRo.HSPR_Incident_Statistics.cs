/*
 * Wraps the database calls behind the incident reporting and statistics screens, in three shapes.
 * Paging methods name a fixed view or table, append the caller's filter text and hand everything
 * to GetProcCutPages. Item-based methods load an entity into an RDA helper, which builds a
 * DbParamters for the chosen DbParamtersEnum operation. The remaining methods build a
 * stored-procedure DbParamters by hand, setting CommandText, the comma-separated ProcParamters
 * name list and one Add per parameter. Commands run through DAccess.DataTable or DAccess.Excute,
 * and every method except the paging ones then calls this.Dispose() before returning.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.HSPR;
using DBComTables;
using DBComTables.TELTEVIA;

namespace BusinessRule
{
    /// <summary>
    /// 行政管理部规则类
    /// </summary>
    public partial class VelneRo
    {
        /// <summary>
        /// 科室安全文明生产周期考核比率表_分页数据获取
        /// </summary>
        public DataTable HSPR_IncidentCoordinate_CutPage(out int pageCount, out int Counts, String SQLEx, Int32 PageNo, Int32 PageSize)
        {
            // Pages over Tb_HSPR_IncidentCoordinate, keyed and sorted on IID. Every setting is
            // fixed except the filter text and the page numbers, so callers can only narrow rows,
            // not change the source or the sort.
            DataTable dtTemp = null;
            //查询的视图名称
            String strTableName = "Tb_HSPR_IncidentCoordinate";
            //返回的列名
            String strReturnGridList = "*";
            //主键ID，必须的“语法：PRIMARY_key&RecCount”
            String strPrimaryKey = "IID";
            //排序的ID，不用主键ID排序
            Int32 iOrderType = 1;
            //查询条件
            String strWhere = "";
            //要排序的字段
            String strSortby = "IID";
            //是否升序false倒序,true升序
            Int32 bIsAsc = 0;

            //组合查询条件
            strWhere = " ";
            // The caller's fragment goes in verbatim after one space and is not checked here. For
            // example, SQLEx "AND CommID=3" yields " AND CommID=3", and an empty SQLEx leaves
            // strWhere as a single space. The fragment must already be valid for whatever
            // GetProcCutPages does with strWhere.
            strWhere += SQLEx;


            // Counts is bound to the first out argument and pageCount to the second, the reverse
            // of this method's own parameter order. PageSize is likewise passed before PageNo, so
            // any change to GetProcCutPages's signature has to keep this mapping.
            dtTemp = this.GetProcCutPages(out Counts, out pageCount, strTableName, strReturnGridList, PageSize, PageNo, strPrimaryKey, iOrderType, strWhere, strSortby, bIsAsc);

            return dtTemp;
        }

        /// <summary>
        /// 事件查询_分页数据获取
        /// </summary>
        public DataTable HSPR_IncidentSeach_CutPage(out int pageCount, out int Counts, String SQLEx, Int32 PageNo, Int32 PageSize)
        {
            // Same paging pattern, over view_HSPR_TorroTix_Search_Filter. The value given as the
            // primary key here is IncidentDate, while the sort field is IncidentID, unlike the IID
            // key used for both elsewhere.
            DataTable dtTemp = null;
            //查询的视图名称
            String strTableName = "view_HSPR_TorroTix_Search_Filter";
            //返回的列名
            String strReturnGridList = "*";
            //主键ID，必须的“语法：PRIMARY_key&RecCount”
            String strPrimaryKey = "IncidentDate";
            //排序的ID，不用主键ID排序
            Int32 iOrderType = 1;
            //查询条件
            String strWhere = "";
            //要排序的字段
            String strSortby = "IncidentID";
            //是否升序false倒序,true升序
            Int32 bIsAsc = 0;

            //组合查询条件
            strWhere = " ";
            strWhere += SQLEx;


            // Same argument order as the other paging calls: Counts, then pageCount, then PageSize
            // before PageNo.
            dtTemp = this.GetProcCutPages(out Counts, out pageCount, strTableName, strReturnGridList, PageSize, PageNo, strPrimaryKey, iOrderType, strWhere, strSortby, bIsAsc);

            return dtTemp;
        }

        /// <summary>
        /// 安全战略快速查询_分页数据获取
        /// </summary>
        public DataTable HSPR_IncidentCoordinateSearch_CutPage(out int pageCount, out int Counts, String SQLEx, Int32 PageNo, Int32 PageSize)
        {
            // Same settings as the search paging above (key IncidentDate, sort IncidentID, order
            // type 1, bIsAsc 0), but over view_HSPR_Incident_IncidentCoordinateSearch.
            DataTable dtTemp = null;
            //查询的视图名称
            String strTableName = "view_HSPR_Incident_IncidentCoordinateSearch";
            //返回的列名
            String strReturnGridList = "*";
            //主键ID，必须的“语法：PRIMARY_key&RecCount”
            String strPrimaryKey = "IncidentDate";
            //排序的ID，不用主键ID排序
            Int32 iOrderType = 1;
            //查询条件
            String strWhere = "";
            //要排序的字段
            String strSortby = "IncidentID";
            //是否升序false倒序,true升序
            Int32 bIsAsc = 0;

            //组合查询条件
            strWhere = " ";
            strWhere += SQLEx;


            // No Dispose follows in any of the paging methods, unlike the direct command methods
            // below.
            dtTemp = this.GetProcCutPages(out Counts, out pageCount, strTableName, strReturnGridList, PageSize, PageNo, strPrimaryKey, iOrderType, strWhere, strSortby, bIsAsc);

            return dtTemp;
        }

        /// <summary>
        /// 查询接受事件查询
        /// </summary>
        public DataTable HSPR_IncidentSeach_Filter(ref TbHSPRIncidentAccept Item)
        {
            // The RDA helper turns the caller's entity into a command. Item is taken by ref but
            // never reassigned here, so the caller's variable still refers to the same object
            // afterwards.
            RDAHSPRIncidentAccept rda = new RDAHSPRIncidentAccept();
            rda.Item = Item;
            // LiveFilter selects which command the helper builds from the same
            // TbHSPRIncidentAccept entity. The fees query below uses the same entity with
            // FeesFilter instead.
            DbParamters cmd = rda.SQLParamters(DbParamtersEnum.LiveFilter);
            DataTable dt = DAccess.DataTable(cmd);
            // The result table is already held in dt when Dispose runs, and it is returned after
            // that.
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// 查询决定支付费用
        /// </summary>
        public DataTable HSPR_IncidentFeesSeach_Filter(ref TbHSPRIncidentAccept Item)
        {
            RDAHSPRIncidentAccept rda = new RDAHSPRIncidentAccept();
            rda.Item = Item;
            // Differs from HSPR_IncidentSeach_Filter(ref ...) only in asking for FeesFilter rather
            // than LiveFilter.
            DbParamters cmd = rda.SQLParamters(DbParamtersEnum.FeesFilter);
            DataTable dt = DAccess.DataTable(cmd);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// 院发生治疗单元统计（月报表）
        /// </summary>
        public DataTable HSPR_IncidentMonthHappCorpNewStatistics_Filter(String SQLEx)
        {
            // Stored-procedure pattern: the procedure name, CommandType.StoredProcedure, the
            // ProcParamters list and the Add calls must all agree.
            DbParamters cmd = new DbParamters();

            cmd.CommandText = "Proc_HSPR_IncidentMonthHappCorpNewStatistics_Filter";
            cmd.CommandType = CommandType.StoredProcedure;
            // The names listed in ProcParamters carry an @ prefix, while the matching Add call
            // uses the bare name ("SQLEx").
            cmd.ProcParamters = "@SQLEx";
            // The third argument is the number 1000 rather than a SqlDbType, so this binds to a
            // different Add overload than the NVarChar form used further down.
            cmd.Add("SQLEx", SQLEx, 1000);

            DataTable dt = DAccess.DataTable(cmd);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// 院发生治疗单元统计（月报表）
        /// </summary>
        public DataTable HSPR_IncidentMonthHappCorpNewStatistics_Filter_NEW(String SQLEx)
        {
            DbParamters cmd = new DbParamters();

            // Same single SQLEx parameter and overload as the previous method; only the procedure
            // name differs, so callers choose between the two report versions by method.
            cmd.CommandText = "Proc_HSPR_IncidentMonthHappCorpNewStatistics_Filter_NEW";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@SQLEx";
            cmd.Add("SQLEx", SQLEx, 1000);

            DataTable dt = DAccess.DataTable(cmd);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// 发生未遂统计（日报表）
        /// </summary>
        public DataTable HSPR_IncidentDayToNewStatistics_Filter(String SQLEx)
        {
            DbParamters cmd = new DbParamters();

            // Same one-parameter shape as the monthly reports, pointed at the daily procedure.
            cmd.CommandText = "Proc_HSPR_IncidentDayToNewStatistics_Filter";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@SQLEx";
            cmd.Add("SQLEx", SQLEx, 1000);

            DataTable dt = DAccess.DataTable(cmd);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// 发生未遂细分统计（日报表）
        /// </summary>
        public DataTable HSPR_IncidentDayToNewStatisticsToSubdivide_Filter(String SQLEx)
        {
            DbParamters cmd = new DbParamters();

            // Same one-parameter shape again, pointed at the subdivided daily procedure.
            cmd.CommandText = "Proc_HSPR_IncidentDayToNewStatisticsToSubdivide_Filter";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@SQLEx";
            cmd.Add("SQLEx", SQLEx, 1000);

            DataTable dt = DAccess.DataTable(cmd);
            this.Dispose();
            return dt;
        }

        #region 事件报告--报告单（院）
        public void HSPR_IncidentSettingUserFileds_Insert(ref TbHSPRIncidentSettingUserFileds Item)
        {
            // Inserts run through Excute, so no result table is produced or returned.
            RDAHSPRIncidentSettingUserFileds rda = new RDAHSPRIncidentSettingUserFileds();
            rda.Item = Item;
            DbParamters cmd = rda.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(cmd);
            this.Dispose();
        }

        public void HSPR_IncidentSettingUserFileds_Update(ref TbHSPRIncidentSettingUserFileds Item)
        {
            RDAHSPRIncidentSettingUserFileds rda = new RDAHSPRIncidentSettingUserFileds();
            rda.Item = Item;
            // Unlike the insert, the update runs through DAccess.DataTable. Its table is held in
            // dt but never returned, so callers get no feedback from it.
            DbParamters cmd = rda.SQLParamters(DbParamtersEnum.Update);

            DataTable dt = DAccess.DataTable(cmd);
            this.Dispose();
        }

        public void HSPR_IncidentSettingUserFileds_Delete(Int64 SettingUserFiledsID)
        {
            RDAHSPRIncidentSettingUserFileds rda = new RDAHSPRIncidentSettingUserFileds();
            // Only the ID is set on the helper's own Item, which must therefore already be
            // non-null after construction or this line throws NullReferenceException. The Delete
            // command is then built from that ID.
            rda.Item.SettingUserFiledsID = SettingUserFiledsID;
            DbParamters cmd = rda.SQLParamters(DbParamtersEnum.Delete);

            DataTable dt = DAccess.DataTable(cmd);
            this.Dispose();
        }

        public void HSPR_IncidentSettingUserFileds_DeleteALL(String UserCode)
        {
            DbParamters cmd = new DbParamters();

            // Removes settings by user code rather than by row ID. It bypasses the RDA helper and
            // calls the procedure directly.
            cmd.CommandText = "Proc_HSPR_IncidentSettingUserFileds_DeleteALL";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@UserCode";
            // Uses the numeric overload with 50, the same form the UserCode parameters below use.
            cmd.Add("UserCode", UserCode, 50);

            DAccess.Excute(cmd);
            this.Dispose();
        }

        public DataTable HSPR_IncidentSettingUserFileds_Filter(ref TbHSPRIncidentSettingUserFileds Item)
        {
            RDAHSPRIncidentSettingUserFileds rda = new RDAHSPRIncidentSettingUserFileds();
            rda.Item = Item;
            // Filter returns whatever rows the helper's filter command selects for the given
            // entity.
            DbParamters cmd = rda.SQLParamters(DbParamtersEnum.Filter);

            DataTable dt = DAccess.DataTable(cmd);
            this.Dispose();
            return dt;
        }
        #endregion
        /// <summary>
        /// 综合查询--报告单（院）
        /// </summary>
        public DataTable HSPR_IncidentSeach_Filter(String SQLEx)
        {
            // This is an overload of HSPR_IncidentSeach_Filter. A String argument binds here and a
            // ref TbHSPRIncidentAccept binds to the entity version above.
            DbParamters cmd = new DbParamters();

            cmd.CommandText = "Proc_HSPR_IncidentSeach_Filter";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@SQLEx";
            // Here SQLEx is typed as SqlDbType.NVarChar instead of using the numeric overload seen
            // in the monthly and daily reports.
            cmd.Add("SQLEx", SQLEx, SqlDbType.NVarChar);

            DataTable dt = DAccess.DataTable(cmd);
            this.Dispose();
            return dt;
        }

        #region 护理风险评估对象
        public DataTable HSPR_IncidentReserve_Filter(int CommID)
        {
            DbParamters cmd = new DbParamters();

            // Takes a single integer CommID, bound as SqlDbType.Int.
            cmd.CommandText = "Proc_HSPR_IncidentReserve_Filter";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@CommID";
            cmd.Add("CommID", CommID, SqlDbType.Int);

            DataTable dt = DAccess.DataTable(cmd);
            this.Dispose();
            return dt;
        }

        #endregion
        #region 费用统计

        public DataTable HSPR_CorpBCostItem_GetCommNodes(int CommID)
        {
            DbParamters cmd = new DbParamters();

            // Same single CommID shape as the reserve filter above, against the cost-item node
            // procedure.
            cmd.CommandText = "Proc_HSPR_CorpBCostItem_GetCommNodes";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@CommID";

            cmd.Add("CommID", CommID, SqlDbType.Int);

            DataTable dt = DAccess.DataTable(cmd);
            this.Dispose();
            return dt;
        }
        #endregion

        #region 护理事件统计
        /// <summary>
        /// 护理事件统计
        /// </summary>
        public void HSPR_IncidentStatistics_Insert(ref TbHSPRIncidentStatistics Item)
        {
            RDAHSPRIncidentStatistics rda = new RDAHSPRIncidentStatistics();
            rda.Item = Item;
            DbParamters cmd = rda.SQLParamters(DbParamtersEnum.Insert);
            // Insert here runs through DAccess.DataTable rather than Excute, and the resulting
            // table is discarded.
            DataTable dt = DAccess.DataTable(cmd);
            this.Dispose();
        }

        public void HSPR_IncidentStatistics_Update(ref TbHSPRIncidentStatistics Item)
        {
            RDAHSPRIncidentStatistics rda = new RDAHSPRIncidentStatistics();
            rda.Item = Item;
            DbParamters cmd = rda.SQLParamters(DbParamtersEnum.Update);

            DataTable dt = DAccess.DataTable(cmd);
            this.Dispose();
        }

        public void HSPR_IncidentStatistics_Delete(int CommID)
        {
            RDAHSPRIncidentStatistics rda = new RDAHSPRIncidentStatistics();
            // Deletes keyed by CommID, set on the helper's own Item, so that Item must exist after
            // construction.
            rda.Item.CommID = CommID;
            DbParamters cmd = rda.SQLParamters(DbParamtersEnum.Delete);

            DataTable dt = DAccess.DataTable(cmd);
            this.Dispose();
        }

        public DataTable HSPR_IncidentStatistics_Filter(ref TbHSPRIncidentStatistics Item)
        {
            RDAHSPRIncidentStatistics rda = new RDAHSPRIncidentStatistics();
            rda.Item = Item;
            // Returns the rows the helper's Filter command selects for the given statistics
            // entity.
            DbParamters cmd = rda.SQLParamters(DbParamtersEnum.Filter);

            DataTable dt = DAccess.DataTable(cmd);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// 护理事件统计二
        /// </summary>
        public void HSPR_Incident_Statistics(int CommID,string TypeCode, DateTime IncidentBeginDate, DateTime IncidentEndDate, DateTime MainEndBeginDate, DateTime MainEndEndDate)
        {
            DbParamters cmd = new DbParamters();

            cmd.CommandText = "proc_HSPR_Incident_Statistics";
            cmd.CommandType = CommandType.StoredProcedure;
            // Six parameters in a fixed order: the community ID, the type code, then two date
            // ranges, one bounding IncidentDate and one bounding MainEndDate. The Add calls follow
            // the same order.
            cmd.ProcParamters = "@CommID,@TypeCode,@IncidentBeginDate,@IncidentEndDate,@MainEndBeginDate,@MainEndEndDate";

            cmd.Add("CommID", CommID, SqlDbType.Int);
            cmd.Add("TypeCode", TypeCode, SqlDbType.NVarChar);
            cmd.Add("IncidentBeginDate", IncidentBeginDate, SqlDbType.DateTime);
            cmd.Add("IncidentEndDate", IncidentEndDate, SqlDbType.DateTime);
            cmd.Add("MainEndBeginDate", MainEndBeginDate, SqlDbType.DateTime);
            cmd.Add("MainEndEndDate", MainEndEndDate, SqlDbType.DateTime);
            // Runs through Excute and returns nothing. Any output is what the procedure writes,
            // which callers then read with the Filter or CutPage methods.
            DAccess.Excute(cmd);
            this.Dispose();
        }

        /// <summary>
        /// 护理事件统计二
        /// </summary>
        public void HSPR_Incident_StatisticsToo(int CommID, string typeCode)
        {
            DbParamters cmd = new DbParamters();

            cmd.CommandText = "Proc_HSPR_Incident_StatisticsToo";
            cmd.CommandType = CommandType.StoredProcedure;
            // The parameter is spelled typeCode here, not TypeCode as in the six-parameter
            // version. Names must match the procedure's declared parameters.
            cmd.ProcParamters = "@CommID,@typeCode";

            cmd.Add("CommID", CommID, SqlDbType.Int);
            cmd.Add("typeCode", typeCode, SqlDbType.NVarChar);
            DAccess.Excute(cmd);
            this.Dispose();
        }

        /// <summary>
        /// 护理事件统计综合分析
        /// </summary>
        public DataTable HSPR_Incident_Statistics_CutPage(out int pageCount, out int Counts, String SQLEx, Int32 PageNo, Int32 PageSize)
        {
            // Same paging shape as the incident pages but with iOrderType 0 instead of 1, keyed
            // and sorted on IID over view_HSPR_IncidentStatistics_Filter.
            DataTable dtTemp = null;
            //查询的视图名称
            String strTableName = "view_HSPR_IncidentStatistics_Filter";
            //返回的列名
            String strReturnGridList = "*";
            //主键ID，必须的“语法：PRIMARY_key&RecCount”
            String strPrimaryKey = "IID";
            //排序的ID，不用主键ID排序
            Int32 iOrderType = 0;
            //查询条件
            String strWhere = "";
            //要排序的字段
            String strSortby = "IID";
            //是否升序false倒序,true升序
            Int32 bIsAsc = 0;

            //组合查询条件
            strWhere = " ";
            // As in the other paging methods, the caller's fragment is appended after a single
            // space with no checks.
            strWhere += SQLEx;


            // Out and page arguments follow the same swapped order as the earlier paging calls.
            dtTemp = this.GetProcCutPages(out Counts, out pageCount, strTableName, strReturnGridList, PageSize, PageNo, strPrimaryKey, iOrderType, strWhere, strSortby, bIsAsc);

            return dtTemp;
        }

        public DataTable HSPR_Incident_Statistics_Filter(String SQLEx)
        {
            DbParamters cmd = new DbParamters();

            // Unpaged counterpart that sends the raw SQLEx to Proc_HSPR_IncidentStatistics_Filter.
            cmd.CommandText = "Proc_HSPR_IncidentStatistics_Filter";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@SQLEx";
            cmd.Add("SQLEx", SQLEx, SqlDbType.NVarChar);

            DataTable dt = DAccess.DataTable(cmd);
            this.Dispose();
            return dt;
        }
        #endregion

        #region 护理事件统计(科室)
        /// <summary>
        /// 护理事件统计(科室)
        /// </summary>
        public void HSPR_CorpIncidentStatistics_Insert(ref TbHSPRCorpIncidentStatistics Item)
        {
            RDAHSPRCorpIncidentStatistics rda = new RDAHSPRCorpIncidentStatistics();
            rda.Item = Item;
            DbParamters cmd = rda.SQLParamters(DbParamtersEnum.Insert);
            // Mirrors the insert for the non-department statistics, including the discarded
            // DataTable.
            DataTable dt = DAccess.DataTable(cmd);
            this.Dispose();
        }

        public void HSPR_CorpIncidentStatistics_Update(ref TbHSPRCorpIncidentStatistics Item)
        {
            RDAHSPRCorpIncidentStatistics rda = new RDAHSPRCorpIncidentStatistics();
            rda.Item = Item;
            // Update also goes through DAccess.DataTable and discards the result.
            DbParamters cmd = rda.SQLParamters(DbParamtersEnum.Update);

            DataTable dt = DAccess.DataTable(cmd);
            this.Dispose();
        }

        public DataTable HSPR_CorpIncidentStatistics_Filter(ref TbHSPRCorpIncidentStatistics Item)
        {
            RDAHSPRCorpIncidentStatistics rda = new RDAHSPRCorpIncidentStatistics();
            rda.Item = Item;
            // Returns the rows the helper's Filter command selects for the given department
            // statistics entity.
            DbParamters cmd = rda.SQLParamters(DbParamtersEnum.Filter);

            DataTable dt = DAccess.DataTable(cmd);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// 护理事件统计二(科室)
        /// </summary>
        public void HSPR_Incident_CorpStatisticsDel()
        {
            DbParamters cmd = new DbParamters();

            // Takes no parameters. ProcParamters is the empty string and no Add calls follow, so
            // the procedure runs with no filtering input from this side.
            cmd.CommandText = "Proc_HSPR_Incident_CorpStatistics_Delete";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "";

            DAccess.Excute(cmd);
            this.Dispose();
        }

        /// <summary>
        /// 护理事件统计二(科室)
        /// </summary>
        public void HSPR_Incident_CorpStatistics(int CommID, string TypeCode, DateTime IncidentBeginDate, DateTime IncidentEndDate, DateTime MainEndBeginDate, DateTime MainEndEndDate)
        {
            DbParamters cmd = new DbParamters();

            cmd.CommandText = "Proc_HSPR_Incident_CorpStatistics";
            cmd.CommandType = CommandType.StoredProcedure;
            // Same six-parameter order and types as HSPR_Incident_Statistics, against the
            // department procedure.
            cmd.ProcParamters = "@CommID,@TypeCode,@IncidentBeginDate,@IncidentEndDate,@MainEndBeginDate,@MainEndEndDate";

            cmd.Add("CommID", CommID, SqlDbType.Int);
            cmd.Add("TypeCode", TypeCode, SqlDbType.NVarChar);
            cmd.Add("IncidentBeginDate", IncidentBeginDate, SqlDbType.DateTime);
            cmd.Add("IncidentEndDate", IncidentEndDate, SqlDbType.DateTime);
            cmd.Add("MainEndBeginDate", MainEndBeginDate, SqlDbType.DateTime);
            cmd.Add("MainEndEndDate", MainEndEndDate, SqlDbType.DateTime);
            DAccess.Excute(cmd);
            this.Dispose();
        }

        /// <summary>
        /// 护理事件统计二(科室)
        /// </summary>
        public void HSPR_Incident_CorpStatisticsToo(string typeCode)
        {
            DbParamters cmd = new DbParamters();

            cmd.CommandText = "Proc_HSPR_Incident_CorpStatisticsToo";
            cmd.CommandType = CommandType.StoredProcedure;
            // Only the type code is sent; unlike HSPR_Incident_StatisticsToo, no CommID is passed.
            cmd.ProcParamters = "@typeCode";

            cmd.Add("typeCode", typeCode, SqlDbType.NVarChar);
            DAccess.Excute(cmd);
            this.Dispose();
        }
        /// <summary>
        /// 护理事件统计三-科室总体护理安全评价(科室)
        /// </summary>
        public void HSPR_Incident_CorpSummaryStatistics(decimal DDispatchingNum, decimal DConformityNum)
        {
            DbParamters cmd = new DbParamters();

            cmd.CommandText = "Proc_HSPR_Incident_CorpSummaryStatistics";
            cmd.CommandType = CommandType.StoredProcedure;
            // Both values are bound as SqlDbType.Decimal. The method returns nothing, so any
            // result stays on the database side.
            cmd.ProcParamters = "@DDispatchingNum,@DConformityNum";

            cmd.Add("DDispatchingNum", DDispatchingNum, SqlDbType.Decimal);
            cmd.Add("DConformityNum", DConformityNum, SqlDbType.Decimal);
            DAccess.Excute(cmd);
            this.Dispose();
        }

        /// <summary>
        /// 护理事件统计综合分析(科室)
        /// </summary>
        public DataTable HSPR_Incident_CorpStatistics_CutPage(out int pageCount, out int Counts, String SQLEx, Int32 PageNo, Int32 PageSize)
        {
            // Department paging view with iOrderType 0, keyed and sorted on IID, otherwise built
            // like the other paging methods.
            DataTable dtTemp = null;
            //查询的视图名称
            String strTableName = "view_HSPR_CorpIncidentStatistics_Filter";
            //返回的列名
            String strReturnGridList = "*";
            //主键ID，必须的“语法：PRIMARY_key&RecCount”
            String strPrimaryKey = "IID";
            //排序的ID，不用主键ID排序
            Int32 iOrderType = 0;
            //查询条件
            String strWhere = "";
            //要排序的字段
            String strSortby = "IID";
            //是否升序false倒序,true升序
            Int32 bIsAsc = 0;

            //组合查询条件
            strWhere = " ";
            strWhere += SQLEx;


            // Same swapped out and page argument order as every other GetProcCutPages call here.
            dtTemp = this.GetProcCutPages(out Counts, out pageCount, strTableName, strReturnGridList, PageSize, PageNo, strPrimaryKey, iOrderType, strWhere, strSortby, bIsAsc);

            return dtTemp;
        }

        public DataTable HSPR_CorpIncident_Statistics_Filter(String SQLEx)
        {
            DbParamters cmd = new DbParamters();

            // Unpaged counterpart that sends the raw SQLEx to the department statistics filter
            // procedure.
            cmd.CommandText = "Proc_HSPR_CorpIncidentStatistics_Filter";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@SQLEx";
            cmd.Add("SQLEx", SQLEx, SqlDbType.NVarChar);

            DataTable dt = DAccess.DataTable(cmd);
            this.Dispose();
            return dt;
        }
        #endregion
        #region 护理事件统计(科室)-新修改
        /// <summary>
        /// 护理不良事件跨科室汇总表
        /// </summary>
        public void HSPR_Incident_CorpNewStatistics_Delete(String UserCode)
        {

            DbParamters cmd = new DbParamters();

            // Clears summary data per user code, sent through the numeric Add overload with 50.
            cmd.CommandText = "Proc_HSPR_Incident_CorpNewStatistics_Delete";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@UserCode";
            cmd.Add("UserCode", UserCode, 50);

            DAccess.Excute(cmd);
            this.Dispose();
        }
        /// <summary>
        /// 护理不良事件跨科室汇总表
        /// </summary>
        public void HSPR_Incident_CorpNewStatistics_Ins(String strCommIDs, DateTime strIncidentDate1, DateTime strIncidentDate2, DateTime strMainEndDate1, DateTime strMainEndDate2, String strTypeCode, int iClassID, String UserCode)
        {
            DbParamters cmd = new DbParamters();

            cmd.CommandText = "Proc_HSPR_Incident_CorpNewStatistics_Ins";
            cmd.CommandType = CommandType.StoredProcedure;
            // Eight parameters. CommIDs is a single NVarChar string, two date ranges follow, then
            // the type code, ClassID and UserCode, and the Add calls match this order.
            cmd.ProcParamters = "@CommIDs,@IncidentDate1,@IncidentDate2,@MainEndDate1,@MainEndDate2,@TypeCode,@ClassID,@UserCode";

            cmd.Add("CommIDs", strCommIDs, SqlDbType.NVarChar);
            cmd.Add("IncidentDate1", strIncidentDate1, SqlDbType.DateTime);
            cmd.Add("IncidentDate2", strIncidentDate2, SqlDbType.DateTime);
            cmd.Add("MainEndDate1", strMainEndDate1, SqlDbType.DateTime);
            cmd.Add("MainEndDate2", strMainEndDate2, SqlDbType.DateTime);
            cmd.Add("TypeCode", strTypeCode, SqlDbType.NVarChar);
            cmd.Add("ClassID", iClassID, SqlDbType.Int);
            // UserCode uses the same numeric overload and value, 50, as the delete above, so both
            // calls send it the same way.
            cmd.Add("UserCode", UserCode, 50);
            DAccess.Excute(cmd);
            this.Dispose();
        }
        #endregion

        #region  护理事件统计信息（百子图分流）
        /// <summary>
        ///  护理事件统计信息（百子图分流）
        /// 输入院区班标识ID（多个ID用逗号分隔）
        /// </summary>
        public DataTable HSPR_Incident_Statistics_Reports(DateTime? dt1, DateTime? dt2, String CommIDList, int ClassID)
        {
            DbParamters cmd = new DbParamters();
            // Dates are DateTime? and are passed to Add as they are, so a null start or end
            // reaches Add without conversion here.
            cmd.CommandText = "PROC_HSPR_IncidentReport2";
            cmd.CommandType = CommandType.StoredProcedure;
            // CommIDList is one NVarChar string; per the summary, several IDs are joined with
            // commas.
            cmd.ProcParamters = "@StartDate,@EndDate,@CommIDList,@ClassID";
            cmd.Add("StartDate", dt1, SqlDbType.DateTime);
            cmd.Add("EndDate", dt2, SqlDbType.DateTime);
            cmd.Add("CommIDList", CommIDList, SqlDbType.NVarChar);
            cmd.Add("ClassID", ClassID, SqlDbType.Int);
            DataTable dt = DAccess.DataTable(cmd);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// 全年的护理事件统计信息（百子图分流）
        /// 输入院区班标识ID（多个ID用逗号分隔）
        /// </summary>
        public DataTable HSPR_Incident_Statistics_All_ReportsInfo(DateTime? dt1, DateTime? dt2, String CommIDList, int ClassID)
        {
            DbParamters cmd = new DbParamters();
            // Same four parameters and types as HSPR_Incident_Statistics_Reports; only the
            // procedure name differs.
            cmd.CommandText = "PROC_HSPR_IncidentReportInfo_All";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@StartDate,@EndDate,@CommIDList,@ClassID";
            cmd.Add("StartDate", dt1, SqlDbType.DateTime);
            cmd.Add("EndDate", dt2, SqlDbType.DateTime);
            cmd.Add("CommIDList", CommIDList, SqlDbType.NVarChar);
            cmd.Add("ClassID", ClassID, SqlDbType.Int);
            DataTable dt = DAccess.DataTable(cmd);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// 护理事件统计信息（护理管理百子图分流）
        /// 输入院区班标识ID（多个ID用逗号分隔）
        /// </summary>
        public DataTable HSPR_Incident_Statistics_ReportsInfo(string UserCode,DateTime? dt1, DateTime? dt2, String CommIDList, int ClassID)
        {
            DbParamters cmd = new DbParamters();
            cmd.CommandText = "PROC_HSPR_IncidentReportInfo";
            cmd.CommandType = CommandType.StoredProcedure;
            // This variant puts UserCode first, as NVarChar, ahead of the same date, CommIDList
            // and ClassID parameters.
            cmd.ProcParamters = "@UserCode,@StartDate,@EndDate,@CommIDList,@ClassID";
            cmd.Add("UserCode", UserCode, SqlDbType.NVarChar);
            cmd.Add("StartDate", dt1, SqlDbType.DateTime);
            cmd.Add("EndDate", dt2, SqlDbType.DateTime);
            cmd.Add("CommIDList", CommIDList, SqlDbType.NVarChar);
            cmd.Add("ClassID", ClassID, SqlDbType.Int);
            DataTable dt = DAccess.DataTable(cmd);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// 护理事故分级统计表
        /// </summary>
        public DataTable HSPR_Incident_Statistics_ReportsInfoTs(DateTime? dt1, DateTime? dt2, String CommIDList, int ClassID)
        {
            DbParamters cmd = new DbParamters();
            // Same four-parameter shape as the other report calls, against the grading report
            // procedure.
            cmd.CommandText = "PROC_HSPR_IncidentReportInfoTs";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@StartDate,@EndDate,@CommIDList,@ClassID";
            cmd.Add("StartDate", dt1, SqlDbType.DateTime);
            cmd.Add("EndDate", dt2, SqlDbType.DateTime);
            cmd.Add("CommIDList", CommIDList, SqlDbType.NVarChar);
            cmd.Add("ClassID", ClassID, SqlDbType.Int);
            DataTable dt = DAccess.DataTable(cmd);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// 护理事故损失费用报表(护理管理百子图分流)
        /// </summary>
        public DataTable HSPR_Incident_Statistics_ReportsInfoFees(string sql, int feesType)
        {
            DbParamters cmd = new DbParamters();
            cmd.CommandText = "Proc_IncidentFees_Statistics";
            cmd.CommandType = CommandType.StoredProcedure;
            // Takes a raw SQL fragment plus an integer fees type rather than dates and IDs. The
            // fragment is passed to the procedure unchanged.
            cmd.ProcParamters = "@SQLEx,@feesType";
            cmd.Add("SQLEx", sql, SqlDbType.NVarChar);
            cmd.Add("feesType", feesType, SqlDbType.Int);
            DataTable dt = DAccess.DataTable(cmd);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// 护理事件统计流程类（护理管理百子图分流）
        /// 输入院区班标识ID（多个ID用逗号分隔）
        /// </summary>
        public DataTable HSPR_Incident_Statistics_ReportsInfoProcess(DateTime? dt1, DateTime? dt2, String CommIDList, int ClassID)
        {
            DbParamters cmd = new DbParamters();
            cmd.CommandText = "PROC_HSPR_IncidentReportInfoProcess";
            cmd.CommandType = CommandType.StoredProcedure;
            // Sends ClassID along with the dates and CommIDList.
            cmd.ProcParamters = "@StartDate,@EndDate,@CommIDList,@ClassID";
            cmd.Add("StartDate", dt1, SqlDbType.DateTime);
            cmd.Add("EndDate", dt2, SqlDbType.DateTime);
            cmd.Add("CommIDList", CommIDList, SqlDbType.NVarChar);
            cmd.Add("ClassID", ClassID, SqlDbType.Int);
            DataTable dt = DAccess.DataTable(cmd);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// 护理事件统计流程类（护理管理百子图分流）
        /// 输入院区班标识ID（多个ID用逗号分隔）
        /// </summary>
        public DataTable HSPR_Incident_Statistics_ReportsInfoProcess(DateTime? dt1, DateTime? dt2, String CommIDList)
        {
            DbParamters cmd = new DbParamters();
            cmd.CommandText = "PROC_HSPR_IncidentReportInfoProcess";
            cmd.CommandType = CommandType.StoredProcedure;
            // Overload calling the same procedure without ClassID. ProcParamters lists only three
            // names and no ClassID is added, so the two overloads send different parameter sets to
            // one procedure.
            cmd.ProcParamters = "@StartDate,@EndDate,@CommIDList";
            cmd.Add("StartDate", dt1, SqlDbType.DateTime);
            cmd.Add("EndDate", dt2, SqlDbType.DateTime);
            cmd.Add("CommIDList", CommIDList, SqlDbType.NVarChar);
            DataTable dt = DAccess.DataTable(cmd);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// 护理事件统计流程类（护理管理百子图分流）
        /// 输入院区班标识ID（多个ID用逗号分隔）
        /// </summary>
        public DataTable HSPR_Incident_Statistics_ReportsInfoType(DateTime? dt1, DateTime? dt2, String CommIDList, int ClassID)
        {
            DbParamters cmd = new DbParamters();
            // Same four-parameter shape, against the type breakdown procedure.
            cmd.CommandText = "PROC_HSPR_IncidentReportInfoType";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@StartDate,@EndDate,@CommIDList,@ClassID";
            cmd.Add("StartDate", dt1, SqlDbType.DateTime);
            cmd.Add("EndDate", dt2, SqlDbType.DateTime);
            cmd.Add("CommIDList", CommIDList, SqlDbType.NVarChar);
            cmd.Add("ClassID", ClassID, SqlDbType.Int);
            DataTable dt = DAccess.DataTable(cmd);
            this.Dispose();
            return dt;
        }
        #endregion
        #region 护理事件统计(科室)-5-22修改(院发生护理不良事件统计表（如图）,护理不良事件科室汇总表）
        /// <summary>
        /// 院发生护理不良事件统计表（如图）,
        /// 护理不良事件科室汇总表
        /// </summary>
        public void HSPR_Incident_CorpNewStatistics_InsUpdateDispatchingHappen(String strCommIDs, DateTime strIncidentDate1, DateTime strIncidentDate2, DateTime strMainEndDate1, DateTime strMainEndDate2, String strTypeCode, int iClassID, String UserCode)
        {
            DbParamters cmd = new DbParamters();

            cmd.CommandText = "Proc_HSPR_Incident_CorpNewStatistics_InsUpdateDispatchingHappen";
            cmd.CommandType = CommandType.StoredProcedure;
            // Parameter list, order and types match HSPR_Incident_CorpNewStatistics_Ins exactly;
            // only the procedure name differs.
            cmd.ProcParamters = "@CommIDs,@IncidentDate1,@IncidentDate2,@MainEndDate1,@MainEndDate2,@TypeCode,@ClassID,@UserCode";

            cmd.Add("CommIDs", strCommIDs, SqlDbType.NVarChar);
            cmd.Add("IncidentDate1", strIncidentDate1, SqlDbType.DateTime);
            cmd.Add("IncidentDate2", strIncidentDate2, SqlDbType.DateTime);
            cmd.Add("MainEndDate1", strMainEndDate1, SqlDbType.DateTime);
            cmd.Add("MainEndDate2", strMainEndDate2, SqlDbType.DateTime);
            cmd.Add("TypeCode", strTypeCode, SqlDbType.NVarChar);
            cmd.Add("ClassID", iClassID, SqlDbType.Int);
            cmd.Add("UserCode", UserCode, 50);
            // Runs through Excute with no return value, like the other summary-building methods.
            DAccess.Excute(cmd);
            this.Dispose();
        }

        #endregion

    }
}
