/*
 * Calls SQL Server stored procedures for the VelneRo business class, one public method per call,
 * covering pre-cost and fee-history sync codes, top-N searches, guest messages, server address
 * tables, customer cards, incident printing, audit results and fee-share rate statistics. All
 * methods but the community paging one follow one path: fill a DbParamters object, then send it to
 * DAccess.Excute for writes or DAccess.DataTable for reads, then call this.Dispose() on the
 * VelneRo instance. The DbParamters object is filled either by hand (procedure name,
 * stored-procedure command type, a comma list of @ names, one Add per value) or by an RDA helper
 * object built from a table item and a DbParamtersEnum action. The community paging method instead
 * assembles a SELECT text and passes it with fixed table settings to GetProcCutPagesPage.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.Sys;
using RuleDataAchieve.HSPR;
using DBComTables.Sys;
using DBComTables.TELTEVIA;

namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// 更新手工抄表资料同步码
        /// </summary>
        /// <param name="RecdID" type="System.Int64">
        /// <para>
        /// 流水ID
        /// </para>
        /// </param>
        /// <param name="FeesSynchCode" type="System.String">
        /// <para>
        /// Guid产生全球唯一码，与账务协调
        /// </para>
        /// </param>
        public void HSPR_PreCostsDetail_UpdateSynchCode(System.Int64 RecdID, System.String FeesSynchCode)
        {
            // A new DbParamters is created for every call, so no parameters are carried over from
            // an earlier method on the same instance.
            DbParamters DbParam = new DbParamters();

            DbParam.CommandText = "Proc_HSPR_PreCostsDetail_UpdateSynchCode";
            DbParam.CommandType = CommandType.StoredProcedure;
            // ProcParamters lists the same @ names as the Add calls below, in the same order; a
            // parameter added to one of them has to be added to the other as well.
            DbParam.ProcParamters = "@RecdID,@FeesSynchCode";
            DbParam.Add("RecdID", RecdID, SqlDbType.BigInt);
            // FeesSynchCode is a string here but is sent as SqlDbType.UniqueIdentifier, so the
            // caller has to pass text that reads as a GUID, for example the result of
            // Guid.NewGuid().ToString().
            DbParam.Add("FeesSynchCode", FeesSynchCode, SqlDbType.UniqueIdentifier);


            // Excute is used because nothing is read back. Dispose on this VelneRo instance comes
            // after it and is reached only when Excute returns without throwing, since there is no
            // try/finally around the pair.
            DAccess.Excute(DbParam);
            this.Dispose();
        }


        /// <summary>
        /// 更新收费历史资料同步码
        /// </summary>
        /// <param name="IID" type="System.Int64">
        /// <para>
        /// 流水ID
        /// </para>
        /// </param>
        /// <param name="FeesSynchCode" type="System.String">
        /// <para>
        /// Guid产生全球唯一码，与账务协调
        /// </para>
        /// </param>
        public void HSPR_FeesHis_UpdateSynchCode(System.Int64 IID, System.String FeesSynchCode)
        {
            // Works like the pre-cost sync-code update above, but on the fee-history procedure and
            // keyed by IID rather than RecdID.
            DbParamters DbParam = new DbParamters();

            DbParam.CommandText = "Proc_HSPR_FeesHis_UpdateSynchCode";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@IID,@FeesSynchCode";
            DbParam.Add("IID", IID, SqlDbType.BigInt);
            // The same GUID rule applies: FeesSynchCode must be text that converts to a
            // UniqueIdentifier.
            DbParam.Add("FeesSynchCode", FeesSynchCode, SqlDbType.UniqueIdentifier);


            DAccess.Excute(DbParam);
            this.Dispose();
        }

        /// <summary>
        /// 客户资料表_筛选记录数
        /// </summary>
        /// <param name="Count" type="System.Int32">
        /// <para>
        /// 记录数
        /// </para>
        /// </param>
        /// <param name="SQLEx" type="System.String">
        /// <para>
        /// SQL语句的后半部分
        /// </para>
        /// </param>
        public DataTable HSPR_Customer_FilterTop(System.Int32 Count, System.String SQLEx)
        {
            // Reads the first rows of the customer table search: Count and the trailing SQL text
            // SQLEx go to Proc_HSPR_Customer_FilterTop, and that procedure decides how they limit
            // and filter the rows.
            DbParamters DbParam = new DbParamters();

            DbParam.CommandText = "Proc_HSPR_Customer_FilterTop";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@Count,@SQLEx";
            DbParam.Add("Count", Count, SqlDbType.Int);
            // The third argument 1000 is a number, not an SqlDbType, so a different Add overload
            // is used here than for Count. Every SQLEx parameter in this class is added with this
            // same 1000.
            DbParam.Add("SQLEx", SQLEx, 1000);
            // DataTable is used instead of Excute because this call returns rows; the table is
            // kept in Temp so Dispose can run before the method returns it.
            DataTable Temp = DAccess.DataTable(DbParam);

            this.Dispose();
            return Temp;
        }


        /// <summary>
        /// 住户资料表_筛选记录数
        /// </summary>
        /// <param name="Count" type="System.Int32">
        /// <para>
        /// 记录数
        /// </para>
        /// </param>
        /// <param name="SQLEx" type="System.String">
        /// <para>
        /// SQL语句的后半部分
        /// </para>
        /// </param>
        public DataTable HSPR_Household_FilterTop(System.Int32 Count, System.String SQLEx)
        {
            // Same steps as the customer FilterTop, aimed at Proc_HSPR_Household_FilterTop; only
            // the procedure name differs.
            DbParamters DbParam = new DbParamters();

            DbParam.CommandText = "Proc_HSPR_Household_FilterTop";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@Count,@SQLEx";
            DbParam.Add("Count", Count, SqlDbType.Int);
            DbParam.Add("SQLEx", SQLEx, 1000);
            DataTable Temp = DAccess.DataTable(DbParam);

            this.Dispose();
            return Temp;
        }


        /// <summary>
        /// 房间资料表_筛选记录数
        /// </summary>
        /// <param name="Count" type="System.Int32">
        /// <para>
        /// 记录数
        /// </para>
        /// </param>
        /// <param name="SQLEx" type="System.String">
        /// <para>
        /// SQL语句的后半部分
        /// </para>
        /// </param>
        public DataTable HSPR_Room_FilterTop(System.Int32 Count, System.String SQLEx)
        {
            // Same steps as the customer FilterTop, aimed at Proc_HSPR_Room_FilterTop.
            DbParamters DbParam = new DbParamters();

            DbParam.CommandText = "Proc_HSPR_Room_FilterTop";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@Count,@SQLEx";
            DbParam.Add("Count", Count, SqlDbType.Int);
            DbParam.Add("SQLEx", SQLEx, 1000);
            DataTable Temp = DAccess.DataTable(DbParam);

            this.Dispose();
            return Temp;
        }


        /// <summary>
        /// 客户租赁表_邀请检索笔数
        /// </summary>
        /// <param name="Count" type="System.Int32">
        /// <para>
        /// 记录数
        /// </para>
        /// </param>
        /// <param name="SQLEx" type="System.String">
        /// <para>
        /// SQL语句的后半部分
        /// </para>
        /// </param>
        public DataTable HSPR_CustomerLive_FilterTop(System.Int32 Count, System.String SQLEx)
        {
            // Same steps as the customer FilterTop, aimed at Proc_HSPR_CustomerLive_FilterTop.
            DbParamters DbParam = new DbParamters();

            DbParam.CommandText = "Proc_HSPR_CustomerLive_FilterTop";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@Count,@SQLEx";
            DbParam.Add("Count", Count, SqlDbType.Int);
            DbParam.Add("SQLEx", SQLEx, 1000);
            DataTable Temp = DAccess.DataTable(DbParam);

            this.Dispose();
            return Temp;
        }


        /// <summary>
        /// 客户抄表收费资料_搜索前N条记录笔数
        /// </summary>
        /// <param name="Count" type="System.Int32">
        /// <para>
        /// 记录数
        /// </para>
        /// </param>
        /// <param name="SQLEx" type="System.String">
        /// <para>
        /// SQL语句的后半部分
        /// </para>
        /// </param>
        public DataTable HSPR_CustomerMeterResult_SearchFilterTop(System.Int32 Count, System.String SQLEx)
        {
            // Same steps as the customer FilterTop, aimed at the meter-result search procedure;
            // the history variant below differs only in the procedure name.
            DbParamters DbParam = new DbParamters();

            DbParam.CommandText = "Proc_HSPR_CustomerMeterResult_SearchFilterTop";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@Count,@SQLEx";
            DbParam.Add("Count", Count, SqlDbType.Int);
            DbParam.Add("SQLEx", SQLEx, 1000);
            DataTable Temp = DAccess.DataTable(DbParam);

            this.Dispose();
            return Temp;
        }


        /// <summary>
        /// 客户抄表收费历史资料_搜索前N条记录笔数
        /// </summary>
        /// <param name="Count" type="System.Int32">
        /// <para>
        /// 记录数
        /// </para>
        /// </param>
        /// <param name="SQLEx" type="System.String">
        /// <para>
        /// SQL语句的后半部分
        /// </para>
        /// </param>
        public DataTable HSPR_CustomerMeterResultHis_SearchFilterTop(System.Int32 Count, System.String SQLEx)
        {
            // Counterpart of the meter-result search above, reading from
            // Proc_HSPR_CustomerMeterResultHis_SearchFilterTop instead.
            DbParamters DbParam = new DbParamters();

            DbParam.CommandText = "Proc_HSPR_CustomerMeterResultHis_SearchFilterTop";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@Count,@SQLEx";
            DbParam.Add("Count", Count, SqlDbType.Int);
            DbParam.Add("SQLEx", SQLEx, 1000);
            DataTable Temp = DAccess.DataTable(DbParam);

            this.Dispose();
            return Temp;
        }

        /// <summary>
        /// 收费标准_筛选记录数
        /// </summary>
        /// <param name="Count" type="System.Int32">
        /// <para>
        /// 记录数
        /// </para>
        /// </param>
        /// <param name="SQLEx" type="System.String">
        /// <para>
        /// SQL语句的后半部分
        /// </para>
        /// </param>
        public DataTable HSPR_Fees_FilterTop(System.Int32 Count, System.String SQLEx)
        {
            // Same steps as the customer FilterTop, aimed at Proc_HSPR_Fees_FilterTop.
            DbParamters DbParam = new DbParamters();

            DbParam.CommandText = "Proc_HSPR_Fees_FilterTop";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@Count,@SQLEx";
            DbParam.Add("Count", Count, SqlDbType.Int);
            DbParam.Add("SQLEx", SQLEx, 1000);
            DataTable Temp = DAccess.DataTable(DbParam);

            this.Dispose();
            return Temp;
        }


        /// <summary>
        /// 应收表_筛选记录数
        /// </summary>
        /// <param name="Count" type="System.Int32">
        /// <para>
        /// 记录数
        /// </para>
        /// </param>
        /// <param name="SQLEx" type="System.String">
        /// <para>
        /// SQL语句的后半部分
        /// </para>
        /// </param>
        public DataTable HSPR_FeesDetail_FilterTop(System.Int32 Count, System.String SQLEx)
        {
            // Same steps as the customer FilterTop, aimed at Proc_HSPR_FeesDetail_FilterTop.
            DbParamters DbParam = new DbParamters();

            DbParam.CommandText = "Proc_HSPR_FeesDetail_FilterTop";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@Count,@SQLEx";
            DbParam.Add("Count", Count, SqlDbType.Int);
            DbParam.Add("SQLEx", SQLEx, 1000);
            DataTable Temp = DAccess.DataTable(DbParam);

            this.Dispose();
            return Temp;
        }


        /// <summary>
        /// 预收入账单明细表_筛选记录数
        /// </summary>
        /// <param name="Count" type="System.Int32">
        /// <para>
        /// 记录数
        /// </para>
        /// </param>
        /// <param name="SQLEx" type="System.String">
        /// <para>
        /// SQL语句的后半部分
        /// </para>
        /// </param>
        public DataTable HSPR_PreCostsDetail_FilterTop(System.Int32 Count, System.String SQLEx)
        {
            // Same steps as the customer FilterTop, aimed at Proc_HSPR_PreCostsDetail_FilterTop;
            // the sync-code update at the top of the class writes to the same pre-cost detail
            // data.
            DbParamters DbParam = new DbParamters();

            DbParam.CommandText = "Proc_HSPR_PreCostsDetail_FilterTop";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@Count,@SQLEx";
            DbParam.Add("Count", Count, SqlDbType.Int);
            DbParam.Add("SQLEx", SQLEx, 1000);
            DataTable Temp = DAccess.DataTable(DbParam);

            this.Dispose();
            return Temp;
        }


        /// <summary>
        /// 账单收费历史_筛选记录数
        /// </summary>
        /// <param name="Count" type="System.Int32">
        /// <para>
        /// 记录数
        /// </para>
        /// </param>
        /// <param name="SQLEx" type="System.String">
        /// <para>
        /// SQL语句的后半部分
        /// </para>
        /// </param>
        public DataTable HSPR_FeesHis_FilterTop(System.Int32 Count, System.String SQLEx)
        {
            // Same steps as the customer FilterTop, aimed at Proc_HSPR_FeesHis_FilterTop.
            DbParamters DbParam = new DbParamters();

            DbParam.CommandText = "Proc_HSPR_FeesHis_FilterTop";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@Count,@SQLEx";
            DbParam.Add("Count", Count, SqlDbType.Int);
            DbParam.Add("SQLEx", SQLEx, 1000);
            DataTable Temp = DAccess.DataTable(DbParam);

            this.Dispose();
            return Temp;
        }

        /// <summary>
        /// 客户温馨留言表_新增記錄。
        /// </summary>
        /// <param name="Item" type="DBComTables.HSPR.TbHSPRElegantDemeanor&amp;">
        /// <para>
        /// 数据表{DBComTables.HSPR.TbHSPRElegantDemeanor}
        /// </para>
        /// </param>
        public void HSPR_ElegantDemeanor_Insert(ref TbHSPRElegantDemeanor Item)
        {
            // No procedure name or parameter list appears here: RDAHSPRElegantDemeanor builds the
            // command from its Item, and the DbParamtersEnum value passed to SQLParamters selects
            // which command it returns.
            RDAHSPRElegantDemeanor TempProc = new RDAHSPRElegantDemeanor();
            // Item is taken by ref but never reassigned in this method, so after the call the
            // caller's variable still refers to the same item it passed in.
            TempProc.Item = Item;

            DbParamters DbParam = TempProc.SQLParamters(DbParamtersEnum.Insert);
            // Insert, update and delete all go through Excute; only the filter method below reads
            // rows back.
            DAccess.Excute(DbParam);
            this.Dispose();
        }


        /// <summary>
        /// 客户温馨留言表_修改記錄。
        /// </summary>
        /// <param name="Item" type="DBComTables.HSPR.TbHSPRElegantDemeanor&amp;">
        /// <para>
        /// 数据表{DBComTables.HSPR.TbHSPRElegantDemeanor}
        /// </para>
        /// </param>
        public void HSPR_ElegantDemeanor_Update(ref TbHSPRElegantDemeanor Item)
        {
            // Identical to the insert apart from DbParamtersEnum.Update; which fields of Item act
            // as the key is decided inside the helper.
            RDAHSPRElegantDemeanor TempProc = new RDAHSPRElegantDemeanor();
            TempProc.Item = Item;

            DbParamters DbParam = TempProc.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(DbParam);
            this.Dispose();
        }


        /// <summary>
        /// 客户温馨留言表_删除記錄。
        /// </summary>
        /// <param name="IID" type="System.Int64">
        /// <para>
        /// 主键值
        /// </para>
        /// </param>
        public void HSPR_ElegantDemeanor_Delete(System.Int64 IID)
        {
            // Only a key is supplied here, so a fresh helper is created and its own Item is used
            // instead of one from the caller.
            RDAHSPRElegantDemeanor TempProc = new RDAHSPRElegantDemeanor();
            // Writing IID straight into TempProc.Item relies on the helper's constructor having
            // already created Item; nothing is assigned to it first in this method.
            TempProc.Item.IID = IID;

            DbParamters DbParam = TempProc.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(DbParam);
            this.Dispose();
        }


        /// <summary>
        /// 客户温馨留言表_筛选记录。
        /// </summary>
        /// <param name="Item" type="DBComTables.HSPR.TbHSPRElegantDemeanor&amp;">
        /// <para>
        /// 数据表{DBComTables.HSPR.TbHSPRElegantDemeanor}
        /// </para>
        /// </param>
        public DataTable HSPR_ElegantDemeanor_Filter(ref TbHSPRElegantDemeanor Item)
        {
            // Filter passes the whole item, so the helper may build its conditions from any of the
            // item's fields, not just the key.
            RDAHSPRElegantDemeanor TempProc = new RDAHSPRElegantDemeanor();
            TempProc.Item = Item;

            DbParamters DbParam = TempProc.SQLParamters(DbParamtersEnum.Filter);
            // Rows come back through DAccess.DataTable and are held in Temp until Dispose has run.
            DataTable Temp = DAccess.DataTable(DbParam);
            this.Dispose();

            return Temp;
        }

        /// <summary>
        /// 用户分页显示系统_小区表
        /// </summary>
        public DataTable System_CommunityList_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages through view_HSPR_Community_Filter: the view, field list, key, sort value and
            // order column are fixed here, and only the filter text, page number and page size
            // come from the caller.
            DataTable dt = null;

            string TableName = "view_HSPR_Community_Filter";
            string FieldList = "*";
            string PrimaryKey = "CommID";
            int Sort = 1;
            string SQLEx1 = "";
            string OrderKey = "CommID";
            int RecordCount = 0;


            SQLEx1 = " ";
            // WHERE 1=1 lets SQLEx begin with AND. For example, an SQLEx of " AND A.CommID=5"
            // gives "SELECT * FROM view_HSPR_Community_Filter A WHERE 1=1  AND A.CommID=5", and an
            // empty SQLEx selects the whole view. Conditions in SQLEx have to use the alias A.
            SQLEx1 = "SELECT * FROM view_HSPR_Community_Filter A WHERE 1=1 " + SQLEx;
            // Counts goes into the helper's first out slot and pageCount into the second, the
            // reverse of their order in this method's own signature. RecordCount is passed in by
            // value as 0. Unlike the other methods in this class, this one does not call Dispose.
            dt = GetProcCutPagesPage(out Counts, out pageCount, TableName, FieldList, PageSize, PageNo, PrimaryKey, Sort, SQLEx1, OrderKey, RecordCount);
            return dt;
        }


        /// <summary>
        /// 小区/公司位置更新同步码
        /// </summary>
        /// <param name="CommID" type="System.Int32">
        /// <para>
        /// Community的主键，取自Community
        /// </para>
        /// </param>
        /// <param name="Longitude" type="System.String">
        /// <para>
        /// 经度
        /// </para>
        /// </param>
        /// <param name="Latitude" type="System.String">
        /// <para>
        /// 纬度
        /// </para>
        /// </param>
        public void System_Corp_UpdateSynchCode(System.Int32 CommID, System.String Longitude, System.String Latitude)
        {
            // Stores a community's position through Proc_Community_Place_InsUpdate, keyed by
            // CommID.
            DbParamters DbParam = new DbParamters();


            DbParam.CommandText = "Proc_Community_Place_InsUpdate";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@Longitude,@Latitude";
            // CommID is an Int32 here but is sent as SqlDbType.BigInt.
            DbParam.Add("CommID", CommID, SqlDbType.BigInt);
            // Longitude and Latitude arrive as strings but are sent as SqlDbType.Decimal, so they
            // have to be numeric text such as "113.26"; any other text fails when the parameter
            // value is converted.
            DbParam.Add("Longitude", Longitude, SqlDbType.Decimal);
            DbParam.Add("Latitude", Latitude, SqlDbType.Decimal);

            DAccess.Excute(DbParam);
            this.Dispose();
        }

        /// <summary>
        /// 系统级-服务器地址表_新增記錄。
        /// </summary>
        /// <param name="Item" type="DBComTables.Sys.TbSystemServerIP&amp;">
        /// <para>
        /// 数据表{DBComTables.Sys.TbSystemServerIP}
        /// </para>
        /// </param>
        public void System_ServerIP_Insert(ref TbSystemServerIP Item)
        {
            // Same helper pattern as the guest-message methods, using RDASystemServerIP for the
            // server address table.
            RDASystemServerIP TempProc = new RDASystemServerIP();
            TempProc.Item = Item;

            DbParamters DbParam = TempProc.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(DbParam);
            this.Dispose();
        }


        /// <summary>
        /// 系统级-服务器地址表_修改記錄。
        /// </summary>
        /// <param name="Item" type="DBComTables.Sys.TbSystemServerIP&amp;">
        /// <para>
        /// 数据表{DBComTables.Sys.TbSystemServerIP}
        /// </para>
        /// </param>
        public void System_ServerIP_Update(ref TbSystemServerIP Item)
        {
            // Update counterpart of the server address insert; only the DbParamtersEnum value
            // changes.
            RDASystemServerIP TempProc = new RDASystemServerIP();
            TempProc.Item = Item;

            DbParamters DbParam = TempProc.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(DbParam);
            this.Dispose();
        }


        /// <summary>
        /// 系统级-服务器地址表_删除記錄。
        /// </summary>
        /// <param name="ServerIPID" type="System.Int64">
        /// <para>
        /// 主键值
        /// </para>
        /// </param>
        public void System_ServerIP_Delete(System.Int64 ServerIPID)
        {
            // Delete by key: only ServerIPID is set on the helper's own Item, which its
            // constructor has to have created.
            RDASystemServerIP TempProc = new RDASystemServerIP();
            TempProc.Item.ServerIPID = ServerIPID;

            DbParamters DbParam = TempProc.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(DbParam);
            this.Dispose();
        }


        /// <summary>
        /// 系统级-服务器地址表_筛选记录。
        /// </summary>
        /// <param name="Item" type="DBComTables.Sys.TbSystemServerIP&amp;">
        /// <para>
        /// 数据表{DBComTables.Sys.TbSystemServerIP}
        /// </para>
        /// </param>
        public DataTable System_ServerIP_Filter(ref TbSystemServerIP Item)
        {
            // Reads server address rows matching the caller's item and returns them after Dispose.
            RDASystemServerIP TempProc = new RDASystemServerIP();
            TempProc.Item = Item;

            DbParamters DbParam = TempProc.SQLParamters(DbParamtersEnum.Filter);
            DataTable Temp = DAccess.DataTable(DbParam);
            this.Dispose();

            return Temp;
        }


        /// <summary>
        /// 系统级-服务器地址配置表_新增記錄。
        /// </summary>
        /// <param name="Item" type="DBComTables.Sys.TbSystemServerIPSetting&amp;">
        /// <para>
        /// 数据表{DBComTables.Sys.TbSystemServerIPSetting}
        /// </para>
        /// </param>
        public void System_ServerIPSetting_Insert(ref TbSystemServerIPSetting Item)
        {
            // Same helper pattern again, using RDASystemServerIPSetting for the server address
            // setting table.
            RDASystemServerIPSetting TempProc = new RDASystemServerIPSetting();
            TempProc.Item = Item;

            DbParamters DbParam = TempProc.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(DbParam);
            this.Dispose();
        }


        /// <summary>
        /// 系统级-服务器地址配置表_修改記錄。
        /// </summary>
        /// <param name="Item" type="DBComTables.Sys.TbSystemServerIPSetting&amp;">
        /// <para>
        /// 数据表{DBComTables.Sys.TbSystemServerIPSetting}
        /// </para>
        /// </param>
        public void System_ServerIPSetting_Update(ref TbSystemServerIPSetting Item)
        {
            // Update counterpart of the setting insert; only the DbParamtersEnum value changes.
            RDASystemServerIPSetting TempProc = new RDASystemServerIPSetting();
            TempProc.Item = Item;

            DbParamters DbParam = TempProc.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(DbParam);
            this.Dispose();
        }


        /// <summary>
        /// 系统级-服务器地址配置表_删除記錄。
        /// </summary>
        /// <param name="IID" type="System.Int64">
        /// <para>
        /// 主键值
        /// </para>
        /// </param>
        public void System_ServerIPSetting_Delete(System.Int64 IID)
        {
            // Delete by key: this table's key field is IID, which is set on the helper's own Item.
            RDASystemServerIPSetting TempProc = new RDASystemServerIPSetting();
            TempProc.Item.IID = IID;

            DbParamters DbParam = TempProc.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(DbParam);
            this.Dispose();
        }


        /// <summary>
        /// 系统级-服务器地址配置表_筛选记录。
        /// </summary>
        /// <param name="Item" type="DBComTables.Sys.TbSystemServerIPSetting&amp;">
        /// <para>
        /// 数据表{DBComTables.Sys.TbSystemServerIPSetting}
        /// </para>
        /// </param>
        public DataTable System_ServerIPSetting_Filter(ref TbSystemServerIPSetting Item)
        {
            // Reads setting rows matching the caller's item and returns them after Dispose.
            RDASystemServerIPSetting TempProc = new RDASystemServerIPSetting();
            TempProc.Item = Item;

            DbParamters DbParam = TempProc.SQLParamters(DbParamtersEnum.Filter);
            DataTable Temp = DAccess.DataTable(DbParam);
            this.Dispose();

            return Temp;
        }

        /// <summary>
        /// 用户关联的卡ID
        /// </summary>
        /// <param name="CommID" type="System.Int32">
        /// <para>
        /// 字段名:小区
        /// </para>
        /// </param>
        /// <param name="CustID" type="System.Int64">
        /// <para>
        /// 字段名:客户流水ID
        /// </para>
        /// </param>
        /// <param name="RFCard" type="System.String">
        /// <para>
        /// 字段名:ID卡号
        /// </para>
        /// </param>
        public void HSPR_CustomerCard_Insert(System.Int32 CommID, System.Int64 CustID, System.String RFCard)
        {
            // Links an ID card number to a customer within a community.
            DbParamters DbParam = new DbParamters();

            DbParam.CommandText = "Proc_HSPR_CustomerCard_Insert";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@CustID,@RFCard";
            DbParam.Add("CommID", CommID, SqlDbType.Int);
            DbParam.Add("CustID", CustID, SqlDbType.BigInt);
            // RFCard is added with the number 30 instead of an SqlDbType, the same overload used
            // for SQLEx with 1000.
            DbParam.Add("RFCard", RFCard, 30);

            DAccess.Excute(DbParam);
            this.Dispose();
        }


        /// <summary>
        /// 用户关联的卡ID_删除
        /// </summary>
        /// <param name="CommID" type="System.Int32">
        /// <para>
        /// 字段名:小区
        /// </para>
        /// </param>
        /// <param name="RFCard" type="System.String">
        /// <para>
        /// 字段名:ID卡号
        /// </para>
        /// </param>
        public void HSPR_CustomerCard_Delete(System.Int32 CommID, System.String RFCard)
        {
            // Deletes a card link by community and card number, without needing the customer.
            DbParamters DbParam = new DbParamters();

            DbParam.CommandText = "Proc_HSPR_CustomerCard_Delete";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@RFCard";
            DbParam.Add("CommID", CommID, SqlDbType.Int);
            DbParam.Add("RFCard", RFCard, 30);

            DAccess.Excute(DbParam);
            this.Dispose();
        }


        /// <summary>
        /// 用户关联的卡ID_按用户删除
        /// </summary>
        /// <param name="CommID" type="System.Int32">
        /// <para>
        /// 字段名:小区
        /// </para>
        /// </param>
        /// <param name="CustID" type="System.Int64">
        /// <para>
        /// 字段名:客户流水ID
        /// </para>
        /// </param>
        public void HSPR_CustomerCard_DeleteCust(System.Int32 CommID, System.Int64 CustID)
        {
            // Deletes card links by community and customer, without needing a card number, so
            // every card the procedure finds for that customer is affected.
            DbParamters DbParam = new DbParamters();

            DbParam.CommandText = "Proc_HSPR_CustomerCard_DeleteCust";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@CustID";
            DbParam.Add("CommID", CommID, SqlDbType.Int);
            DbParam.Add("CustID", CustID, SqlDbType.BigInt);

            DAccess.Excute(DbParam);
            this.Dispose();
        }


        /// <summary>
        /// 用户关联的卡ID_筛选
        /// </summary>
        public DataTable HSPR_CustomerCard_Filter( 
            System.String SQLEx)
        {
            // Only trailing SQL text is passed; the procedure decides how SQLEx filters the card
            // links.
            DbParamters DbParam = new DbParamters();

            DbParam.CommandText = "Proc_HSPR_CustomerCard_Filter";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@SQLEx";
            DbParam.Add("SQLEx", SQLEx, 1000);

            DataTable Temp = DAccess.DataTable(DbParam);

            this.Dispose();
            return Temp;
        }

        /// <summary>
        /// 投诉内容
        /// </summary>
        /// <param name="IncidentID" type="System.Int64">
        /// <para>
        /// 标题ID
        /// </para>
        /// </param>
        /// <param name="CommID" type="System.Int32">
        /// <para>
        /// 服务站ID
        /// </para>
        /// </param>
        /// <param name="UserName" type="System.String">
        /// <para>
        /// 打印人的账户
        /// </para>
        /// </param>
        public void HSPR_Incident_UpdatePrintTime(System.Int64 IncidentID, System.Int32 CommID, System.String UserName)
        {
            // Sends the incident, community and printing user's name; no time value is sent from
            // this code, so the stored print time has to come from the database side.
            DbParamters DbParam = new DbParamters();

            DbParam.CommandText = "Proc_HSPR_Incident_UpdatePrintTime";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@IncidentID,@CommID,@UserName";
            DbParam.Add("IncidentID", IncidentID, SqlDbType.BigInt);
            DbParam.Add("CommID", CommID, SqlDbType.Int);
            // UserName is added with SqlDbType.NVarChar and no length.
            DbParam.Add("UserName", UserName, SqlDbType.NVarChar);

            DAccess.Excute(DbParam);
            this.Dispose();
        }
        #region 审核结果相关


        /// <summary>
        /// 审核结果_增加
        /// </summary>
        public void HSPR_AuditingFeesResult_Insert(System.Int32 CommID, System.String UserCode, System.String CustName, System.String RoomSign, System.String CostName, System.String StanName, System.Int32 CalcYear, System.Int32 CalcMonth, System.String CalcBeginDate, System.String CalcResults, System.Int32 IsSucc)
        {
            // Writes one audit result row through an eleven-parameter procedure call.
            DbParamters DbParam = new DbParamters();

            DbParam.CommandText = "Proc_HSPR_AuditingFeesResult_Insert";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@UserCode,@CustName,@RoomSign,@CostName,@StanName,@CalcYear,@CalcMonth,@CalcBeginDate,@CalcResults,@IsSucc";
            DbParam.Add("CommID", CommID, SqlDbType.Int);
            // The numbers 20 and 50 on the string fields use the numeric Add overload rather than
            // an SqlDbType.
            DbParam.Add("UserCode", UserCode, 20);
            DbParam.Add("CustName", CustName, 50);
            DbParam.Add("RoomSign", RoomSign, 50);
            DbParam.Add("CostName", CostName, 50);
            DbParam.Add("StanName", StanName, 50);
            DbParam.Add("CalcYear", CalcYear, SqlDbType.Int);
            DbParam.Add("CalcMonth", CalcMonth, SqlDbType.Int);
            // CalcBeginDate is a string sent as SqlDbType.DateTime, so it has to be text that
            // converts to a date.
            DbParam.Add("CalcBeginDate", CalcBeginDate, SqlDbType.DateTime);
            DbParam.Add("CalcResults", CalcResults, 50);
            // IsSucc is an Int32 in the signature but goes out as SmallInt.
            DbParam.Add("IsSucc", IsSucc, SqlDbType.SmallInt);

            DAccess.Excute(DbParam);
            this.Dispose();
        }


        /// <summary>
        /// 审核结果_删除
        /// </summary>
        public void HSPR_AuditingFeesResult_Delete(System.Int32 CommID, System.String UserCode)
        {
            // Clears audit results by community and user code, the same CommID and UserCode values
            // the insert writes.
            DbParamters DbParam = new DbParamters();

            DbParam.CommandText = "Proc_HSPR_AuditingFeesResult_Delete";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@UserCode";
            DbParam.Add("CommID", CommID, SqlDbType.Int);
            DbParam.Add("UserCode", UserCode, 20);

            DAccess.Excute(DbParam);
            this.Dispose();
        }


        /// <summary>
        /// 审核结果_筛选
        /// </summary>
        public DataTable HSPR_AuditingFeesResult_Filter(
            System.String SQLEx)
        {
            // Returns audit result rows selected by the trailing SQL text SQLEx.
            DbParamters DbParam = new DbParamters();

            DbParam.CommandText = "Proc_HSPR_AuditingFeesResult_Filter";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@SQLEx";
            DbParam.Add("SQLEx", SQLEx, 1000);

            DataTable Temp = DAccess.DataTable(DbParam);

            this.Dispose();
            return Temp;
        }
        #endregion

        #region 费用分摊费率统计

        /// <summary>
        /// 费用分摊费率统计_删除(by USERCode)
        /// </summary>
        public void HSPR_FeesShareSplitChargeRateStatist_DeleteMain(System.Int32 CommID, System.String UserCode)
        {
            // Clears the rate statistics by community and user code; here UserCode is sent as
            // NVarChar, not with the numeric 20 used by the audit methods.
            DbParamters DbParam = new DbParamters();

            DbParam.CommandText = "Proc_HSPR_FeesShareSplitChargeRateStatist_DeleteMain";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@UserCode";
            DbParam.Add("CommID", CommID, SqlDbType.Int);
            DbParam.Add("UserCode", UserCode, SqlDbType.NVarChar);

            DAccess.Excute(DbParam);
            this.Dispose();
        }

        /// <summary>
        /// 费用分摊费率统计_增加
        /// </summary>
        public void HSPR_FeesShareSplitChargeRateStatist_Insert(System.Int32 CommID, System.String UserCode, System.String FeeDueDate1, System.String FeeDueDate2, System.String BuildSNums, System.Int32 RegionSNum, System.Int64 CustTypeID, System.Int64 ChargeTypeID, System.Int32 RoomState,System.String OptUserCode,System.String OptCode)
        {
            // Passes eleven values to the statistics insert, including the due-date range,
            // building and region selectors, customer and charge types, room state and the
            // operator's codes.
            DbParamters DbParam = new DbParamters();

            DbParam.CommandText = "Proc_HSPR_FeesShareSplitChargeRateStatist_Insert";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@BuildSNums,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@OptUserCode,@OptCode";
            DbParam.Add("CommID", CommID, SqlDbType.Int);
            DbParam.Add("UserCode", UserCode, SqlDbType.NVarChar);
            // The two due dates are strings sent as SqlDbType.DateTime, so they have to be text
            // that converts to a date.
            DbParam.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            DbParam.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            DbParam.Add("BuildSNums", BuildSNums, SqlDbType.NVarChar);
            DbParam.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            DbParam.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            DbParam.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            DbParam.Add("RoomState", RoomState, SqlDbType.Int);
            DbParam.Add("OptUserCode", OptUserCode, SqlDbType.NVarChar);
            DbParam.Add("OptCode", OptCode, SqlDbType.NVarChar);

            DAccess.Excute(DbParam);
            this.Dispose();
        }

        /// <summary>
        /// 费用分摊费率统计_清除应收区间
        /// </summary>
        public void HSPR_FeesShareSplitChargeRateStatist_FeesDateHead_Insert(System.Int32 CommID, System.String UserCode, System.String FeeDueDate1, System.String FeeDueDate2)
        {
            // Takes only community, user code and the due-date range, passed to
            // Proc_HSPR_FeesShareSplitChargeRateStatist_FeesDateHead_Insert.
            DbParamters DbParam = new DbParamters();

            DbParam.CommandText = "Proc_HSPR_FeesShareSplitChargeRateStatist_FeesDateHead_Insert";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2";
            DbParam.Add("CommID", CommID, SqlDbType.Int);
            DbParam.Add("UserCode", UserCode, SqlDbType.NVarChar);
            // Here the same-named due dates go out as NVarChar, so the procedure receives the raw
            // text rather than a DateTime as in the insert above.
            DbParam.Add("FeeDueDate1", FeeDueDate1, SqlDbType.NVarChar);
            DbParam.Add("FeeDueDate2", FeeDueDate2, SqlDbType.NVarChar);
            

            DAccess.Excute(DbParam);
            this.Dispose();
        }

        /// <summary>
        /// 费用分摊费率统计_筛选
        /// </summary>
        public DataTable HSPR_FeesShareSplitChargeRateStatist_Filter(
            System.String SQLEx)
        {
            // Returns rate statistic rows selected by the trailing SQL text SQLEx.
            DbParamters DbParam = new DbParamters();

            DbParam.CommandText = "Proc_HSPR_FeesShareSplitChargeRateStatist_Filter";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@SQLEx";
            DbParam.Add("SQLEx", SQLEx, 1000);

            DataTable Temp = DAccess.DataTable(DbParam);

            this.Dispose();
            return Temp;
        }




        /// <summary>
        /// 更新应收区间的费用金额
        /// </summary>
        public void HSPR_FeesShareSplitChargeRateStatist_UpdateDueAmount(System.Int32 CommID, System.String UserCode, System.Int64 CustID, System.Int64 RoomID, System.Int64 CostID, System.String FeesStateDate, System.String FeesEndDate, System.Decimal DueAmount)
        {
            // Writes a due amount for one customer, room and cost over the period given by
            // FeesStateDate and FeesEndDate, both passed as NVarChar text.
            DbParamters DbParam = new DbParamters();

            DbParam.CommandText = "Proc_HSPR_FeesShareSplitChargeRateStatist_updateDueAmount";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@UserCode,@CustID,@RoomID,@CostID,@FeesStateDate,@FeesEndDate,@DueAmount";
            DbParam.Add("CommID", CommID, SqlDbType.Int);
            DbParam.Add("UserCode", UserCode, SqlDbType.NVarChar);
            DbParam.Add("CustID", CustID, SqlDbType.BigInt);
            DbParam.Add("RoomID", RoomID, SqlDbType.BigInt);
            DbParam.Add("CostID", CostID, SqlDbType.BigInt);
            DbParam.Add("FeesStateDate", FeesStateDate, SqlDbType.NVarChar);
            DbParam.Add("FeesEndDate", FeesEndDate, SqlDbType.NVarChar);
            // The amount goes out as SqlDbType.Decimal with no precision or scale set here.
            DbParam.Add("DueAmount", DueAmount, SqlDbType.Decimal);

            DAccess.Excute(DbParam);
            this.Dispose();
        }
        /// <summary>
        /// 更新应收区间的收费金额
        /// </summary>
        public void HSPR_FeesShareSplitChargeRateStatist_UpdateChargeAmount(System.Int32 CommID, System.String UserCode, System.Int64 CustID, System.Int64 RoomID, System.Int64 CostID, System.String FeesStateDate, System.String FeesEndDate, System.Decimal DueAmount)
        {
            // Same eight parameters as the due-amount update but a different procedure.
            DbParamters DbParam = new DbParamters();

            DbParam.CommandText = "Proc_HSPR_FeesShareSplitChargeRateStatist_updateChargeAmount";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@UserCode,@CustID,@RoomID,@CostID,@FeesStateDate,@FeesEndDate,@DueAmount";
            DbParam.Add("CommID", CommID, SqlDbType.Int);
            DbParam.Add("UserCode", UserCode, SqlDbType.NVarChar);
            DbParam.Add("CustID", CustID, SqlDbType.BigInt);
            DbParam.Add("RoomID", RoomID, SqlDbType.BigInt);
            DbParam.Add("CostID", CostID, SqlDbType.BigInt);
            DbParam.Add("FeesStateDate", FeesStateDate, SqlDbType.NVarChar);
            DbParam.Add("FeesEndDate", FeesEndDate, SqlDbType.NVarChar);
            // The amount is still named DueAmount here even though this method updates the charge
            // amount, so this procedure must declare @DueAmount.
            DbParam.Add("DueAmount", DueAmount, SqlDbType.Decimal);

            DAccess.Excute(DbParam);
            this.Dispose();
        }

        /// <summary>
        /// 更新应收区间的预收金额
        /// </summary>
        public void HSPR_FeesShareSplitChargeRateStatist_UpdatePrecAmount(System.Int32 CommID, System.String UserCode, System.Int64 CustID, System.Int64 RoomID, System.Int64 CostID, System.String FeesStateDate, System.String FeesEndDate, System.Decimal DueAmount)
        {
            // Same eight parameters, aimed at the advance-receipt amount procedure; the amount
            // again goes out as @DueAmount.
            DbParamters DbParam = new DbParamters();

            DbParam.CommandText = "Proc_HSPR_FeesShareSplitChargeRateStatist_updatePrecAmount";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@UserCode,@CustID,@RoomID,@CostID,@FeesStateDate,@FeesEndDate,@DueAmount";
            DbParam.Add("CommID", CommID, SqlDbType.Int);
            DbParam.Add("UserCode", UserCode, SqlDbType.NVarChar);
            DbParam.Add("CustID", CustID, SqlDbType.BigInt);
            DbParam.Add("RoomID", RoomID, SqlDbType.BigInt);
            DbParam.Add("CostID", CostID, SqlDbType.BigInt);
            DbParam.Add("FeesStateDate", FeesStateDate, SqlDbType.NVarChar);
            DbParam.Add("FeesEndDate", FeesEndDate, SqlDbType.NVarChar);
            DbParam.Add("DueAmount", DueAmount, SqlDbType.Decimal);

            DAccess.Excute(DbParam);
            this.Dispose();
        }


        /// <summary>
        /// 更新应收区间的优免金额
        /// </summary>
        public void HSPR_FeesShareSplitChargeRateStatist_UpdateWaivAmount(System.Int32 CommID, System.String UserCode, System.Int64 CustID, System.Int64 RoomID, System.Int64 CostID, System.String FeesStateDate, System.String FeesEndDate, System.Decimal DueAmount)
        {
            // Same eight parameters, aimed at the waiver amount procedure; the amount again goes
            // out as @DueAmount.
            DbParamters DbParam = new DbParamters();

            DbParam.CommandText = "Proc_HSPR_FeesShareSplitChargeRateStatist_updateWaivAmount";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@UserCode,@CustID,@RoomID,@CostID,@FeesStateDate,@FeesEndDate,@DueAmount";
            DbParam.Add("CommID", CommID, SqlDbType.Int);
            DbParam.Add("UserCode", UserCode, SqlDbType.NVarChar);
            DbParam.Add("CustID", CustID, SqlDbType.BigInt);
            DbParam.Add("RoomID", RoomID, SqlDbType.BigInt);
            DbParam.Add("CostID", CostID, SqlDbType.BigInt);
            DbParam.Add("FeesStateDate", FeesStateDate, SqlDbType.NVarChar);
            DbParam.Add("FeesEndDate", FeesEndDate, SqlDbType.NVarChar);
            DbParam.Add("DueAmount", DueAmount, SqlDbType.Decimal);

            DAccess.Excute(DbParam);
            this.Dispose();
        }

        /// <summary>
        /// 检索应收金额,优免，收费汇总
        /// </summary>
        /// <param name="CustID" type="System.Int64">
        /// <para>
        /// 租户 -1
        /// </para>
        /// </param>
        /// <param name="RoomID" type="System.Int64">
        /// <para>
        /// 房间 -1
        /// </para>
        /// </param>
        /// <param name="CostID" type="System.Int64">
        /// <para>
        /// 费用 -1
        /// </para>
        /// </param>
        public DataTable HSPR_FeesShareSplitChargeRateStatist_ChargeFees_Filter(System.Int32 CommID, System.Int64 CustID, System.Int64 RoomID, System.Int64 CostID, System.String FeeDueDate1, System.String FeeDueDate2, System.String ChargeDate1, System.String ChargeDate2)
        {
            // Reads the totals summary for one community, with customer, room and cost as BigInt
            // selectors.
            DbParamters DbParam = new DbParamters();

            DbParam.CommandText = "Proc_HSPR_FeesShareSplitChargeRateStatist_ChargeFees_Filter";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@CustID,@RoomID,@CostID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2";
            DbParam.Add("CommID", CommID, SqlDbType.Int);
            DbParam.Add("CustID", CustID, SqlDbType.BigInt);
            DbParam.Add("RoomID", RoomID, SqlDbType.BigInt);
            DbParam.Add("CostID", CostID, SqlDbType.BigInt);
            // Both the due-date and charge-date ranges are passed as NVarChar text, so any date
            // parsing happens inside the procedure.
            DbParam.Add("FeeDueDate1", FeeDueDate1, SqlDbType.NVarChar);
            DbParam.Add("FeeDueDate2", FeeDueDate2, SqlDbType.NVarChar);
            DbParam.Add("ChargeDate1", ChargeDate1, SqlDbType.NVarChar);
            DbParam.Add("ChargeDate2", ChargeDate2, SqlDbType.NVarChar);

            // The summary comes back as a DataTable and is kept in Temp until Dispose has run.
            DataTable Temp = DAccess.DataTable(DbParam);
            this.Dispose();
            return Temp;
        }
        #endregion





    }
}
