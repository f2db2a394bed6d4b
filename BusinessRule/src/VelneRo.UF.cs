/*
 * Builds requests for named stored procedures and paged view queries and hands them to DAccess.
 * Some methods fill a DbParamters by hand with a command name, an @-prefixed name list and typed
 * values. Others give an entity to an RDA-prefixed helper, whose SQLParamters call, with a
 * DbParamtersEnum action, returns the finished DbParamters. The CutPage methods pass a view name,
 * sort field, key field and filter text to GetProcCutPages. Writes go through DAccess.Excute and
 * reads through DAccess.DataTable. Every method except the CutPage ones then calls Dispose on this
 * instance.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using KernelDev;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.Charges;
using RuleDataAchieve.Sys;
using DBComTables.Charges;
using DBComTables.Sys;
namespace BusinessRule
{
    public partial class VelneRo
    {
        #region proc_HSPR_FeesCorpDueStatist_InsUpdate
        /// <summary>
        /// proc_HSPR_FeesCorpDueStatist_InsUpdate
        /// </summary>
        /// <param name="CommID">CommID</param>
        /// <param name="ChargeDate1">ChargeDate1</param>
        /// <param name="ChargeDate2">ChargeDate2</param>
        /// <param name="UserCode">UserCode</param>
        /// <param name="OptCode">OptCode</param>
        public void HSPR_FeesCorpDueStatist_InsUpdate(Int32 CommID, String ChargeDate1, String ChargeDate2, String UserCode, String OptCode)
        {
            // Five inputs reach the procedure: CommID as Int, two charge dates, the operator code
            // and OptCode. The dates arrive as strings but are added as SqlDbType.DateTime, and
            // OptCode is a string added as UniqueIdentifier. This method does not parse or check
            // any of these strings, so whatever text the caller passes goes straight into the
            // typed parameters.
            DbParamters SQLParameter = new DbParamters();
            SQLParameter.CommandText = "Proc_HSPR_FeesCorpDueStatist_InsUpdate";
            SQLParameter.CommandType = CommandType.StoredProcedure;
            // ProcParamters names the same parameters, with @ prefixes, in the same order as the
            // Add calls that follow. When a parameter is added, removed or renamed, keep this
            // string and the Add calls in step.
            SQLParameter.ProcParamters = "@CommID,@ChargeDate1,@ChargeDate2,@UserCode,@OptCode";
            SQLParameter.Add("CommID", CommID, SqlDbType.Int);
            SQLParameter.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            SQLParameter.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            // UserCode goes through the Add overload that takes an integer, here 20, in place of a
            // SqlDbType. Every UserCode parameter in these methods is added with that same 20.
            SQLParameter.Add("UserCode", UserCode, 20);
            SQLParameter.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            // Excute is used because nothing is read back. The method is void, so the caller gets
            // no row count or status from this call.
            DAccess.Excute(SQLParameter);
            // Dispose runs only after Excute has returned. There is no try/finally, so if the
            // database call throws, this line is not reached.
            Dispose();
        }
        #endregion
        #region proc_HSPR_FeesCorpDueStatist_UpdateStat
        /// <summary>
        /// proc_HSPR_FeesCorpDueStatist_UpdateStat
        /// </summary>
        /// <param name="UserCode">UserCode</param>
        public void HSPR_FeesCorpDueStatist_UpdateStat(String UserCode)
        {
            // Only the operator code is sent, with no CommID, date range or OptCode. Any narrowing
            // of what the procedure updates rests on that one value.
            DbParamters SQLParameter = new DbParamters();
            SQLParameter.CommandText = "Proc_HSPR_FeesCorpDueStatist_UpdateStat";
            SQLParameter.CommandType = CommandType.StoredProcedure;
            SQLParameter.ProcParamters = "@UserCode";
            SQLParameter.Add("UserCode", UserCode, 20);
            DAccess.Excute(SQLParameter);
            Dispose();
        }
        #endregion
        #region proc_HSPR_FeesCorpDueStatist_UpdateNum
        /// <summary>
        /// 更新数量
        /// </summary>
        /// <param name="UserCode">UserCode</param>
        /// <param name="OptCode">OptCode</param>
        /// <param name="OptNum">OptNum</param>
        public void HSPR_FeesCorpDueStatist_UpdateNum(String UserCode, String OptCode, int OptNum)
        {
            // Same parameter set as UpdateStat plus OptCode. The method's third argument does not
            // become a parameter; it changes which procedure is called.
            DbParamters SQLParameter = new DbParamters();
            // The procedure name is the fixed prefix with OptNum's text appended. OptNum 2 calls
            // Proc_HSPR_FeesCorpDueStatist_UpdateNum2, and -1 gives
            // Proc_HSPR_FeesCorpDueStatist_UpdateNum-1. No range check is made here, so a number
            // with no matching procedure is not caught in this method.
            SQLParameter.CommandText = "Proc_HSPR_FeesCorpDueStatist_UpdateNum" + OptNum.ToString();
            SQLParameter.CommandType = CommandType.StoredProcedure;
            SQLParameter.ProcParamters = "@UserCode,@OptCode";
            SQLParameter.Add("UserCode", UserCode, 20);
            SQLParameter.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            DAccess.Excute(SQLParameter);
            Dispose();
        }
        #endregion
        #region proc_HSPR_FeesCorpDueStatist_Filter
        /// <summary>
        /// 过滤表记录
        /// </summary>
        /// <param name="SQLEx">附属SQL句</param>
        /// <returns></returns>
        public DataTable HSPR_FeesCorpDueStatist_Filter(String SQLEx)
        {
            // SQLEx is sent whole as the single procedure parameter, added with the integer 1000
            // in place of a SqlDbType. The caller composes the condition text; this method neither
            // adds to it nor checks it.
            DbParamters SQLParameter = new DbParamters();
            SQLParameter.CommandText = "Proc_HSPR_FeesCorpDueStatist_Filter";
            SQLParameter.CommandType = CommandType.StoredProcedure;
            SQLParameter.ProcParamters = "@SQLEx";
            SQLParameter.Add("SQLEx", SQLEx, 1000);
            // The table is taken into DTValue before Dispose is called and then returned
            // undisposed. The caller owns the DataTable from here on.
            DataTable DTValue = DAccess.DataTable(SQLParameter);
            Dispose();
            return DTValue;
        }
        #endregion
        #region proc_HSPR_FeesCorpDueFeesRate_CutPage
        /// <summary>
        /// proc_HSPR_FeesCorpDueFeesRate_CutPage
        /// </summary>
        /// <param name="pageCount">pageCount</param>
        /// <param name="SQLEx">SQLEx</param>
        /// <param name="PageNo">PageNo</param>
        /// <param name="PageSize">PageSize</param>
        /// <returns>分页数据</returns>
        public DataTable HSPR_FeesCorpDueFeesRate_CutPage(out int pageCount, out int Counts, String SQLEx, int PageNo, int PageSize)
        {
            // Paging runs through GetProcCutPages on the view named in procName rather than
            // through a DbParamters call. All columns ("*") are requested, and StatID serves as
            // both Orderfld and Uniqfld.
            DataTable Value = null;
            String procName = @"view_HSPR_FeesCorpDueFeesRate_Filter";
            String FileNames = "*";
            String Orderfld = "StatID";
            int Orderidit = 0;
            String Findstr = "";
            String Uniqfld = "StatID";
            int Totality = 0;
            // Findstr is set to a single space and SQLEx is appended. SQLEx " and CommID=5"
            // becomes "  and CommID=5". A null SQLEx leaves just " ", because C# string
            // concatenation treats null as empty.
            Findstr = " ";
            Findstr = Findstr + SQLEx;
            // The call passes Counts before pageCount and PageSize before PageNo, the reverse of
            // this method's own parameter order. Match arguments by position to GetProcCutPages,
            // not to this signature. Orderidit and Totality go in as 0, and no Dispose follows
            // here.
            Value = this.GetProcCutPages(out Counts, out pageCount, procName, FileNames, PageSize, PageNo, Orderfld, Orderidit, Findstr, Uniqfld, Totality);
            return Value;
        }
        #endregion
        #region proc_HSPR_FeesCorpDueFeesRate_DeleteMain
        /// <summary>
        /// proc_HSPR_FeesCorpDueFeesRate_DeleteMain
        /// </summary>
        /// <param name="UserCode">UserCode</param>
        public void HSPR_FeesCorpDueFeesRate_DeleteMain(String UserCode)
        {
            // The delete procedure gets only the operator code. This method adds no CommID or
            // other key that would limit which rows it affects.
            DbParamters SQLParameter = new DbParamters();
            SQLParameter.CommandText = "Proc_HSPR_FeesCorpDueFeesRate_DeleteMain";
            SQLParameter.CommandType = CommandType.StoredProcedure;
            SQLParameter.ProcParamters = "@UserCode";
            SQLParameter.Add("UserCode", UserCode, 20);
            DAccess.Excute(SQLParameter);
            Dispose();
        }
        #endregion
        #region proc_HSPR_FeesCorpDueFeesRate_InsUpdate
        /// <summary>
        /// proc_HSPR_FeesCorpDueFeesRate_InsUpdate
        /// </summary>
        /// <param name="CommID">CommID</param>
        /// <param name="RoomState">RoomState</param>
        /// <param name="SNum">SNum</param>
        /// <param name="FeeDueDate1">FeeDueDate1</param>
        /// <param name="FeeDueDate2">FeeDueDate2</param>
        /// <param name="ChargeDate2">ChargeDate2</param>
        /// <param name="ChargeDate1">ChargeDate1</param>
        /// <param name="UserCode">UserCode</param>
        /// <param name="OptCode">OptCode</param>
        /// <param name="RegionSNums">RegionSNums</param>
        public void HSPR_FeesCorpDueFeesRate_InsUpdate(Int32 CommID, Int32 RoomState, Int32 SNum, String FeeDueDate1, String FeeDueDate2, String ChargeDate1, String ChargeDate2, String UserCode, String OptCode, String RegionSNums)
        {
            // Ten values are sent: CommID, RoomState and SNum as Int, four dates as strings typed
            // DateTime, UserCode, OptCode as UniqueIdentifier, and RegionSNums.
            DbParamters SQLParameter = new DbParamters();
            SQLParameter.CommandText = "Proc_HSPR_FeesCorpDueFeesRate_InsUpdate";
            SQLParameter.CommandType = CommandType.StoredProcedure;
            // In this list ChargeDate1 comes before ChargeDate2, as it does in the method
            // signature and the Add calls below. Callers must still pass the dates in that
            // positional order.
            SQLParameter.ProcParamters = "@CommID,@RoomState,@SNum,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@UserCode,@OptCode,@RegionSNums";
            SQLParameter.Add("CommID", CommID, SqlDbType.Int);
            SQLParameter.Add("RoomState", RoomState, SqlDbType.Int);
            SQLParameter.Add("SNum", SNum, SqlDbType.Int);
            SQLParameter.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            SQLParameter.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            SQLParameter.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            SQLParameter.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            SQLParameter.Add("UserCode", UserCode, 20);
            SQLParameter.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            // RegionSNums travels as one string, added with 2000 in place of a SqlDbType. The
            // method neither splits nor checks it, so its format is settled between the caller and
            // the procedure.
            SQLParameter.Add("RegionSNums", RegionSNums, 2000);
            DAccess.Excute(SQLParameter);
            Dispose();
        }
        #endregion
        #region proc_HSPR_FeesCorpDueFeesRate_UpdateStat
        /// <summary>
        /// proc_HSPR_FeesCorpDueFeesRate_UpdateStat
        /// </summary>
        /// <param name="UserCode">UserCode</param>
        public void HSPR_FeesCorpDueFeesRate_UpdateStat(String UserCode)
        {
            // This has the same shape as HSPR_FeesCorpDueStatist_UpdateStat but calls the FeesRate
            // procedure. Again only the operator code is passed.
            DbParamters SQLParameter = new DbParamters();
            SQLParameter.CommandText = "Proc_HSPR_FeesCorpDueFeesRate_UpdateStat";
            SQLParameter.CommandType = CommandType.StoredProcedure;
            SQLParameter.ProcParamters = "@UserCode";
            SQLParameter.Add("UserCode", UserCode, 20);
            DAccess.Excute(SQLParameter);
            Dispose();
        }
        #endregion
        #region proc_HSPR_FeesCorpDueFeesRate_Filter
        /// <summary>
        /// 过滤表记录
        /// </summary>
        /// <param name="SQLEx">附属SQL句</param>
        /// <returns></returns>
        public DataTable HSPR_FeesCorpDueFeesRate_Filter(String SQLEx)
        {
            // The FeesRate counterpart of HSPR_FeesCorpDueStatist_Filter. The caller's SQLEx is
            // passed through unchanged, and the result table is returned undisposed.
            DbParamters SQLParameter = new DbParamters();
            SQLParameter.CommandText = "Proc_HSPR_FeesCorpDueFeesRate_Filter";
            SQLParameter.CommandType = CommandType.StoredProcedure;
            SQLParameter.ProcParamters = "@SQLEx";
            SQLParameter.Add("SQLEx", SQLEx, 1000);
            DataTable DTValue = DAccess.DataTable(SQLParameter);
            Dispose();
            return DTValue;
        }
        #endregion
        #region proc_HSPR_AutoFeeSet_Base_Insert
        /// <summary>
        /// 入口函数：proc_HSPR_AutoFeeSet_Base_Insert
        /// </summary>
        /// <param name="Item">实例化的对象实体</param>
        public void HSPR_AutoFeeSet_Base_Insert(ref TbHSPRAutoFeeSet Item)
        {
            // No parameters are written in this method. RDAHSPRAutoFeeSet receives the entity and,
            // for DbParamtersEnum.Insert, returns the full DbParamters, so the command and fields
            // sent are decided inside that helper.
            RDAHSPRAutoFeeSet RDAItem = new RDAHSPRAutoFeeSet();
            // Item is taken by ref but never reassigned. The same object reference is handed to
            // RDAItem.Item, so the caller's variable still points to the same object afterwards.
            RDAItem.Item = Item;
            DbParamters SQLParameter = RDAItem.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(SQLParameter);
            Dispose();
        }
        #endregion
        #region proc_HSPR_AutoFeeSet_Base_Update
        /// <summary>
        /// 入口函数：proc_HSPR_AutoFeeSet_Base_Update
        /// </summary>
        /// <param name="Item">实例化的对象实体</param>
        public void HSPR_AutoFeeSet_Base_Update(ref TbHSPRAutoFeeSet Item)
        {
            RDAHSPRAutoFeeSet RDAItem = new RDAHSPRAutoFeeSet();
            RDAItem.Item = Item;
            // Same flow as the insert above. Only the enum value differs, and the helper uses it
            // to choose the parameter set built from the same entity.
            DbParamters SQLParameter = RDAItem.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(SQLParameter);
            Dispose();
        }
        #endregion
        #region proc_HSPR_AutoFeeSet_Base_Delete
        /// <summary>
        /// 入口函数：proc_HSPR_AutoFeeSet_Base_Delete
        /// </summary>
        /// <param name="CommID">服务器标识</param>
        public void HSPR_AutoFeeSet_Base_Delete( Int32 CommID)
        {
            RDAHSPRAutoFeeSet RDAItem = new RDAHSPRAutoFeeSet();
            // For this table the delete key is CommID, an Int32, not an IID as in the UF delete
            // methods further down.
            RDAItem.Item.CommID = CommID;
            DbParamters SQLParameter = RDAItem.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(SQLParameter);
            Dispose();
        }
        #endregion
        #region proc_HSPR_AutoFeeSet_Base_Filter
        /// <summary>
        /// 入口函数：proc_HSPR_AutoFeeSet_Base_Filter
        /// </summary>
        /// <param name="Item">对象实体</param>
        /// <returns></returns>
        public DataTable HSPR_AutoFeeSet_Base_Filter(ref TbHSPRAutoFeeSet Item)
        {
            RDAHSPRAutoFeeSet RDAItem = new RDAHSPRAutoFeeSet();
            RDAItem.Item = Item;
            // With DbParamtersEnum.Filter the helper builds a query from the entity's values, and
            // DAccess.DataTable runs it. The rows are returned to the caller before nothing else
            // is read.
            DbParamters SQLParameter = RDAItem.SQLParamters(DbParamtersEnum.Filter);
            DataTable DTValue = DAccess.DataTable(SQLParameter);
            Dispose();
            return DTValue;
        }

        #endregion
        #region proc_HSPR_FeesCorpChargeRate_Filter
        /// <summary>
        /// 过滤表记录
        /// </summary>
        /// <param name="SQLEx">附属SQL句</param>
        /// <returns></returns>
        public DataTable HSPR_FeesCorpChargeRate_Filter(String SQLEx)
        {
            // Passes the caller's condition text as SQLEx to Proc_HSPR_FeesCorpChargeRate_Filter.
            // The returned DataTable is handed back without being disposed.
            DbParamters SQLParameter = new DbParamters();
            SQLParameter.CommandText = "Proc_HSPR_FeesCorpChargeRate_Filter";
            SQLParameter.CommandType = CommandType.StoredProcedure;
            SQLParameter.ProcParamters = "@SQLEx";
            SQLParameter.Add("SQLEx", SQLEx, 1000);
            DataTable DTValue = DAccess.DataTable(SQLParameter);
            Dispose();
            return DTValue;
        }
        #endregion
        #region proc_HSPR_FeesCorpChargeRateDetail_Filter
        /// <summary>
        /// 过滤表记录
        /// </summary>
        /// <param name="SQLEx">附属SQL句</param>
        /// <returns></returns>
        public DataTable HSPR_FeesCorpChargeRateDetail_Filter(String SQLEx)
        {
            // Detail-level twin of the method above. Only the procedure name differs, so any
            // change to the SQLEx handling usually belongs in both.
            DbParamters SQLParameter = new DbParamters();
            SQLParameter.CommandText = "Proc_HSPR_FeesCorpChargeRateDetail_Filter";
            SQLParameter.CommandType = CommandType.StoredProcedure;
            SQLParameter.ProcParamters = "@SQLEx";
            SQLParameter.Add("SQLEx", SQLEx, 1000);
            DataTable DTValue = DAccess.DataTable(SQLParameter);
            Dispose();
            return DTValue;
        }
        #endregion
        #region proc_HSPR_FeesCorpColligate_Filter
        /// <summary>
        /// 过滤表记录
        /// </summary>
        /// <param name="SQLEx">附属SQL句</param>
        /// <returns></returns>
        public DataTable HSPR_FeesCorpColligate_Filter(String SQLEx)
        {
            // The same SQLEx pass-through pattern, this time for
            // Proc_HSPR_FeesCorpColligate_Filter. The caller composes the whole condition.
            DbParamters SQLParameter = new DbParamters();
            SQLParameter.CommandText = "Proc_HSPR_FeesCorpColligate_Filter";
            SQLParameter.CommandType = CommandType.StoredProcedure;
            SQLParameter.ProcParamters = "@SQLEx";
            SQLParameter.Add("SQLEx", SQLEx, 1000);
            DataTable DTValue = DAccess.DataTable(SQLParameter);
            Dispose();
            return DTValue;
        }
        #endregion
        #region proc_HSPR_FeesCorpColligateDetail_Filter
        /// <summary>
        /// 过滤表记录
        /// </summary>
        /// <param name="SQLEx">附属SQL句</param>
        /// <returns></returns>
        public DataTable HSPR_FeesCorpColligateDetail_Filter(String SQLEx)
        {
            // Detail twin of HSPR_FeesCorpColligate_Filter. Same parameter, same integer 1000, and
            // the result is returned undisposed.
            DbParamters SQLParameter = new DbParamters();
            SQLParameter.CommandText = "Proc_HSPR_FeesCorpColligateDetail_Filter";
            SQLParameter.CommandType = CommandType.StoredProcedure;
            SQLParameter.ProcParamters = "@SQLEx";
            SQLParameter.Add("SQLEx", SQLEx, 1000);
            DataTable DTValue = DAccess.DataTable(SQLParameter);
            Dispose();
            return DTValue;
        }
        #endregion
        #region proc_system_SysMaint
        /// <summary>
        /// 生成系统维护记录
        /// </summary>
        /// <param name="UserCode">操作人编码</param>
        /// <param name="MaintDate">当前系统时间</param>
        public void Sys_Maint_Create(String UserCode, String MaintDate)
        {
            // This method reads no clock. The timestamp sent is exactly the MaintDate text the
            // caller passes, added as SqlDbType.DateTime alongside UserCode.
            DbParamters SQLParameter = new DbParamters();
            SQLParameter.CommandText = "proc_system_SysMaint";
            SQLParameter.CommandType = CommandType.StoredProcedure;
            SQLParameter.ProcParamters = "@UserCode,@MaintDate";
            SQLParameter.Add("UserCode", UserCode, 20);
            SQLParameter.Add("MaintDate", MaintDate, SqlDbType.DateTime);
            DAccess.Excute(SQLParameter);
            Dispose();
        }
        #endregion
        #region proc_system_SysMaint_Filter
        /// <summary>
        /// proc_system_SysMaint_Filter
        /// </summary>
        /// <param name="Item">实体类对象</param>
        /// <returns></returns>
        public DataTable Sys_Maint_Base_Filter(ref TbSysMaint Item)
        {
            // Reads maintenance records through RDASysMaint using the Filter action. Which fields
            // of Item act as conditions is decided by that helper.
            RDASysMaint RDAItem = new RDASysMaint();
            RDAItem.Item = Item;
            DbParamters SQLParameter = RDAItem.SQLParamters(DbParamtersEnum.Filter);
            DataTable DTValue = DAccess.DataTable(SQLParameter);
            Dispose();
            return DTValue;
        }
        #endregion
        #region proc_UF_Account_Insert
        /// <summary>
        /// 入口函数：proc_UF_Account_Insert
        /// </summary>
        /// <param name="Item">实例化的对象实体</param>
        public void UF_Account_Base_Insert(ref TbUFAccount Item)
        {
            RDAUFAccount RDAItem = new RDAUFAccount();
            RDAItem.Item = Item;
            // The UF_Account writes follow the RDA pattern. RDAUFAccount builds the Insert
            // parameters from the whole entity, and this method only executes them and calls
            // Dispose.
            DbParamters SQLParameter = RDAItem.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(SQLParameter);
            Dispose();
        }
        #endregion
        #region proc_UF_Account_Update
        /// <summary>
        /// 入口函数：proc_UF_Account_Update
        /// </summary>
        /// <param name="Item">实例化的对象实体</param>
        public void UF_Account_Base_Update(ref TbUFAccount Item)
        {
            RDAUFAccount RDAItem = new RDAUFAccount();
            RDAItem.Item = Item;
            // Update takes the same entity as Insert. Any field the helper uses to pick the target
            // row must already be set on Item by the caller.
            DbParamters SQLParameter = RDAItem.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(SQLParameter);
            Dispose();
        }
        #endregion
        #region proc_UF_Account_Delete
        /// <summary>
        /// 入口函数：proc_UF_Account_Delete
        /// </summary>
        /// <param name="IID">自动索引</param>
        public void UF_Account_Base_Delete( Int64 IID)
        {
            // The delete is keyed by IID, an Int64, which is set on the helper's own Item. The
            // other fields of that item keep whatever values the helper gave them.
            RDAUFAccount RDAItem = new RDAUFAccount();
            RDAItem.Item.IID = IID;
            DbParamters SQLParameter = RDAItem.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(SQLParameter);
            Dispose();
        }
        #endregion
        #region fn_UF_Account_Filter
        /// <summary>
        /// 入口函数：proc_UF_Account_Filter
        /// </summary>
        /// <param name="Item">对象实体</param>
        /// <returns></returns>
        public DataTable UF_Account_Base_Filter(ref TbUFAccount Item)
        {
            RDAUFAccount RDAItem = new RDAUFAccount();
            RDAItem.Item = Item;
            // Returns the rows matched by the Filter parameters built from Item. As with the other
            // Filter methods, the DataTable is not disposed here.
            DbParamters SQLParameter = RDAItem.SQLParamters(DbParamtersEnum.Filter);
            DataTable DTValue = DAccess.DataTable(SQLParameter);
            Dispose();
            return DTValue;
        }

        #endregion
        #region proc_UF_Account_CutPage
        /// <summary>
        /// proc_UF_Account_CutPage
        /// </summary>
        /// <param name="pageCount">pageCount</param>
        /// <param name="SQLEx">SQLEx</param>
        /// <param name="PageNo">PageNo</param>
        /// <param name="PageSize">PageSize</param>
        /// <returns>分页数据</returns>
        public DataTable UF_Account_CutPage(out int pageCount, out int Counts, String SQLEx, int PageNo, int PageSize)
        {
            // Pages view_UF_Account_Filter ordered by AccountCode with IID as Uniqfld. SQLEx is
            // prefixed with one space exactly as in the other CutPage methods.
            DataTable Value = null;
            String procName = @"view_UF_Account_Filter";
            String FileNames = "*";
            String Orderfld = "AccountCode";
            int Orderidit = 0;
            String Findstr = "";
            String Uniqfld = "IID";
            int Totality = 0;
            Findstr = " ";
            Findstr = Findstr + SQLEx;
            // The out order is again Counts then pageCount, and PageSize then PageNo. Swapping
            // these in GetProcCutPages would silently exchange the totals or the paging values.
            Value = this.GetProcCutPages(out Counts, out pageCount, procName, FileNames, PageSize, PageNo, Orderfld, Orderidit, Findstr, Uniqfld, Totality);
            return Value;
        }
        #endregion
        #region proc_UF_Account_CheckAccountCode
        /// <summary>
        /// 核对账户编码是否可用
        /// </summary>
        /// <param name="CommID">服务器索引</param>
        /// <param name="AccountCode">账户编码</param>
        /// <returns></returns>
        public Boolean UF_Account_CheckAccountCode(Int32 CommID, String AccountCode)
        {
            // Value starts false and is set only from the row count. One or more rows from
            // Proc_UF_Account_CheckAccountCode yields true, zero rows yields false, and no column
            // is read. For example, a result of two rows for a given CommID and AccountCode still
            // returns true.
            Boolean Value = false;
            DbParamters SQLParameter = new DbParamters();
            SQLParameter.CommandText = "Proc_UF_Account_CheckAccountCode";
            SQLParameter.CommandType = CommandType.StoredProcedure;
            SQLParameter.ProcParamters = "@CommID,@AccountCode";
            SQLParameter.Add("CommID", CommID, SqlDbType.Int);
            // AccountCode uses the integer overload with 20, the same as UserCode elsewhere.
            // CommID is sent as SqlDbType.Int.
            SQLParameter.Add("AccountCode", AccountCode, 20);
            DataTable DTValue = DAccess.DataTable(SQLParameter);
            if (DTValue.Rows.Count > 0)
            {
                Value = true;
            }
            else
            {
                Value = false;
            }
            // Only the boolean leaves this method, so the DataTable is disposed before the
            // instance. This is the one method here that disposes its result table.
            DTValue.Dispose();
            Dispose();
            return Value;
        }
        #endregion
        #region proc_UF_Department_Insert
        /// <summary>
        /// 入口函数：proc_UF_Department_Insert
        /// </summary>
        /// <param name="Item">实例化的对象实体</param>
        public void UF_Department_Base_Insert(ref TbUFDepartment Item)
        {
            RDAUFDepartment RDAItem = new RDAUFDepartment();
            RDAItem.Item = Item;
            // The Department insert follows the RDA pattern through RDAUFDepartment. Field mapping
            // lives in that helper.
            DbParamters SQLParameter = RDAItem.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(SQLParameter);
            Dispose();
        }
        #endregion
        #region proc_UF_Department_Update
        /// <summary>
        /// 入口函数：proc_UF_Department_Update
        /// </summary>
        /// <param name="Item">实例化的对象实体</param>
        public void UF_Department_Base_Update(ref TbUFDepartment Item)
        {
            RDAUFDepartment RDAItem = new RDAUFDepartment();
            RDAItem.Item = Item;
            // Update for departments builds its parameters from the same entity type as the
            // insert.
            DbParamters SQLParameter = RDAItem.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(SQLParameter);
            Dispose();
        }
        #endregion
        #region proc_UF_Department_Delete
        /// <summary>
        /// 入口函数：proc_UF_Department_Delete
        /// </summary>
        /// <param name="IID">IID</param>
        public void UF_Department_Base_Delete( Int64 IID)
        {
            RDAUFDepartment RDAItem = new RDAUFDepartment();
            // Removes a single department row by its Int64 IID, which is written into the helper's
            // own Item.
            RDAItem.Item.IID = IID;
            DbParamters SQLParameter = RDAItem.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(SQLParameter);
            Dispose();
        }
        #endregion
        #region proc_UF_Department_Filter
        /// <summary>
        /// 入口函数：proc_UF_Department_Filter
        /// </summary>
        /// <param name="Item">对象实体</param>
        /// <returns></returns>
        public DataTable UF_Department_Base_Filter(ref TbUFDepartment Item)
        {
            RDAUFDepartment RDAItem = new RDAUFDepartment();
            RDAItem.Item = Item;
            // Department filter. The conditions come from the entity's fields, and the resulting
            // table is returned undisposed.
            DbParamters SQLParameter = RDAItem.SQLParamters(DbParamtersEnum.Filter);
            DataTable DTValue = DAccess.DataTable(SQLParameter);
            Dispose();
            return DTValue;
        }

        #endregion
        #region proc_UF_Department_Base_DeleteMain
        /// <summary>
        /// 入口函数：proc_UF_Department_Base_DeleteMain
        /// </summary>
        /// <param name="CommID">CommID</param>
        public void UF_Department_Base_DeleteMain( Int32 CommID)
        {
            // DeleteMain differs from Delete in two ways: it sets CommID, an Int32, instead of
            // IID, and it asks for DbParamtersEnum.DeleteMain. The key and the action both come
            // from that pair.
            RDAUFDepartment RDAItem = new RDAUFDepartment();
            RDAItem.Item.CommID = CommID;
            DbParamters SQLParameter = RDAItem.SQLParamters(DbParamtersEnum.DeleteMain);
            DAccess.Excute(SQLParameter);
            Dispose();
        }
        #endregion
        #region proc_UF_Department_CutPage
        /// <summary>
        /// proc_UF_Department_CutPage
        /// </summary>
        /// <param name="pageCount">pageCount</param>
        /// <param name="SQLEx">SQLEx</param>
        /// <param name="PageNo">PageNo</param>
        /// <param name="PageSize">PageSize</param>
        /// <returns>分页数据</returns>
        public DataTable UF_Department_CutPage(out int pageCount, out int Counts, String SQLEx, int PageNo, int PageSize)
        {
            // Pages view_UF_Department_Filter ordered by DepCode, with IID as Uniqfld and every
            // column selected.
            DataTable Value = null;
            String procName = @"view_UF_Department_Filter";
            String FileNames = "*";
            String Orderfld = "DepCode";
            int Orderidit = 0;
            String Findstr = "";
            String Uniqfld = "IID";
            int Totality = 0;
            Findstr = " ";
            Findstr = Findstr + SQLEx;
            Value = this.GetProcCutPages(out Counts, out pageCount, procName, FileNames, PageSize, PageNo, Orderfld, Orderidit, Findstr, Uniqfld, Totality);
            return Value;
        }
        #endregion
        #region proc_UF_Customer_Insert
        /// <summary>
        /// 入口函数：proc_UF_Customer_Insert
        /// </summary>
        /// <param name="Item">实例化的对象实体</param>
        public void UF_Customer_Base_Insert(ref TbUFCustomer Item)
        {
            RDAUFCustomer RDAItem = new RDAUFCustomer();
            RDAItem.Item = Item;
            // The Customer insert goes through RDAUFCustomer. Like the other RDA wrappers, it
            // sends whatever that helper derives from Item.
            DbParamters SQLParameter = RDAItem.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(SQLParameter);
            Dispose();
        }
        #endregion
        #region proc_UF_Customer_Update
        /// <summary>
        /// 入口函数：proc_UF_Customer_Update
        /// </summary>
        /// <param name="Item">实例化的对象实体</param>
        public void UF_Customer_Base_Update(ref TbUFCustomer Item)
        {
            RDAUFCustomer RDAItem = new RDAUFCustomer();
            RDAItem.Item = Item;
            // Customer update. This uses the same entity-to-parameters path as the insert, with
            // the Update action.
            DbParamters SQLParameter = RDAItem.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(SQLParameter);
            Dispose();
        }
        #endregion
        #region proc_UF_Customer_Delete
        /// <summary>
        /// 入口函数：proc_UF_Customer_Delete
        /// </summary>
        /// <param name="IID">IID</param>
        public void UF_Customer_Base_Delete( Int64 IID)
        {
            RDAUFCustomer RDAItem = new RDAUFCustomer();
            RDAItem.Item.IID = IID;
            // Removes a single customer row by its Int64 IID.
            DbParamters SQLParameter = RDAItem.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(SQLParameter);
            Dispose();
        }
        #endregion
        #region proc_UF_Customer_Filter
        /// <summary>
        /// 入口函数：proc_UF_Customer_Filter
        /// </summary>
        /// <param name="Item">对象实体</param>
        /// <returns></returns>
        public DataTable UF_Customer_Base_Filter(ref TbUFCustomer Item)
        {
            RDAUFCustomer RDAItem = new RDAUFCustomer();
            RDAItem.Item = Item;
            DbParamters SQLParameter = RDAItem.SQLParamters(DbParamtersEnum.Filter);
            DataTable DTValue = DAccess.DataTable(SQLParameter);
            // Rows matching the customer entity's filter fields are returned. The caller disposes
            // the table.
            Dispose();
            return DTValue;
        }

        #endregion
        #region proc_UF_Customer_Base_DeleteMain
        /// <summary>
        /// 入口函数：proc_UF_Customer_Base_DeleteMain
        /// </summary>
        /// <param name="CommID">CommID</param>
        public void UF_Customer_Base_DeleteMain( Int32 CommID)
        {
            RDAUFCustomer RDAItem = new RDAUFCustomer();
            RDAItem.Item.CommID = CommID;
            // The CommID-keyed DeleteMain action for customers, built the same way as the
            // department one.
            DbParamters SQLParameter = RDAItem.SQLParamters(DbParamtersEnum.DeleteMain);
            DAccess.Excute(SQLParameter);
            Dispose();
        }
        #endregion
        #region proc_UF_Customer_CutPage
        /// <summary>
        /// proc_UF_Customer_CutPage
        /// </summary>
        /// <param name="pageCount">pageCount</param>
        /// <param name="SQLEx">SQLEx</param>
        /// <param name="PageNo">PageNo</param>
        /// <param name="PageSize">PageSize</param>
        /// <returns>分页数据</returns>
        public DataTable UF_Customer_CutPage(out int pageCount, out int Counts, String SQLEx, int PageNo, int PageSize)
        {
            // Pages view_UF_Customer_Filter. Unlike the other UF lists, it is ordered by RoomID,
            // while IID stays the Uniqfld.
            DataTable Value = null;
            String procName = @"view_UF_Customer_Filter";
            String FileNames = "*";
            String Orderfld = "RoomID";
            int Orderidit = 0;
            String Findstr = "";
            String Uniqfld = "IID";
            int Totality = 0;
            Findstr = " ";
            Findstr = Findstr + SQLEx;
            Value = this.GetProcCutPages(out Counts, out pageCount, procName, FileNames, PageSize, PageNo, Orderfld, Orderidit, Findstr, Uniqfld, Totality);
            return Value;
        }
        #endregion
        #region proc_UF_Customer_InsUpdate
        /// <summary>
        /// proc_UF_Customer_InsUpdate
        /// </summary>
        /// <param name="CommID">CommID</param>
        public void UF_Customer_InsUpdate(Int32 CommID)
        {
            // Unlike UF_Customer_Base_Insert, no entity is involved. The procedure receives only
            // CommID, and what it inserts or updates is decided there.
            DbParamters SQLParameter = new DbParamters();
            SQLParameter.CommandText = "Proc_UF_Customer_InsUpdate";
            SQLParameter.CommandType = CommandType.StoredProcedure;
            SQLParameter.ProcParamters = "@CommID";
            SQLParameter.Add("CommID", CommID, SqlDbType.Int);
            DAccess.Excute(SQLParameter);
            Dispose();
        }
        #endregion
        #region proc_UF_Customer_InsertOne
        /// <summary>
        /// proc_UF_Customer_InsertOne
        /// </summary>
        /// <param name="CommID">CommID</param>
        /// <param name="CustAbbName">CustAbbName</param>
        /// <param name="CustCode">CustCode</param>
        public void UF_Customer_InsertOne(Int32 CommID, String CustCode, String CustAbbName)
        {
            // The arguments go to the procedure in signature order: CommID, CustCode, CustAbbName.
            // CustCode is added with 20 and CustAbbName with 60, both through the integer
            // overload.
            DbParamters SQLParameter = new DbParamters();
            SQLParameter.CommandText = "Proc_UF_Customer_InsertOne";
            SQLParameter.CommandType = CommandType.StoredProcedure;
            SQLParameter.ProcParamters = "@CommID,@CustCode,@CustAbbName";
            SQLParameter.Add("CommID", CommID, SqlDbType.Int);
            SQLParameter.Add("CustCode", CustCode, 20);
            SQLParameter.Add("CustAbbName", CustAbbName, 60);
            DAccess.Excute(SQLParameter);
            Dispose();
        }
        #endregion
        #region proc_UF_AccSubject_Insert
        /// <summary>
        /// 入口函数：proc_UF_AccSubject_Insert
        /// </summary>
        /// <param name="Item">实例化的对象实体</param>
        public void UF_AccSubject_Base_Insert(ref TbUFAccSubject Item)
        {
            RDAUFAccSubject RDAItem = new RDAUFAccSubject();
            RDAItem.Item = Item;
            // The AccSubject insert goes through RDAUFAccSubject with the Insert action.
            DbParamters SQLParameter = RDAItem.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(SQLParameter);
            Dispose();
        }
        #endregion
        #region proc_UF_AccSubject_Update
        /// <summary>
        /// 入口函数：proc_UF_AccSubject_Update
        /// </summary>
        /// <param name="Item">实例化的对象实体</param>
        public void UF_AccSubject_Base_Update(ref TbUFAccSubject Item)
        {
            RDAUFAccSubject RDAItem = new RDAUFAccSubject();
            RDAItem.Item = Item;
            // AccSubject update. Any key the helper needs must already be set on the passed
            // entity.
            DbParamters SQLParameter = RDAItem.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(SQLParameter);
            Dispose();
        }
        #endregion
        #region proc_UF_AccSubject_Delete
        /// <summary>
        /// 入口函数：proc_UF_AccSubject_Delete
        /// </summary>
        /// <param name="IID">IID</param>
        public void UF_AccSubject_Base_Delete( Int64 IID)
        {
            RDAUFAccSubject RDAItem = new RDAUFAccSubject();
            RDAItem.Item.IID = IID;
            // Removes a single AccSubject row by IID set on the helper's own Item.
            DbParamters SQLParameter = RDAItem.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(SQLParameter);
            Dispose();
        }
        #endregion
        #region proc_UF_AccSubject_Filter
        /// <summary>
        /// 入口函数：proc_UF_AccSubject_Filter
        /// </summary>
        /// <param name="Item">对象实体</param>
        /// <returns></returns>
        public DataTable UF_AccSubject_Base_Filter(ref TbUFAccSubject Item)
        {
            RDAUFAccSubject RDAItem = new RDAUFAccSubject();
            RDAItem.Item = Item;
            // AccSubject filter. The rows selected by the entity's fields are returned undisposed.
            DbParamters SQLParameter = RDAItem.SQLParamters(DbParamtersEnum.Filter);
            DataTable DTValue = DAccess.DataTable(SQLParameter);
            Dispose();
            return DTValue;
        }

        #endregion
        #region proc_UF_AccSubject_Base_DeleteMain
        /// <summary>
        /// 入口函数：proc_UF_AccSubject_Base_DeleteMain
        /// </summary>
        /// <param name="CommID">CommID</param>
        public void UF_AccSubject_Base_DeleteMain( Int32 CommID)
        {
            RDAUFAccSubject RDAItem = new RDAUFAccSubject();
            RDAItem.Item.CommID = CommID;
            // CommID-keyed DeleteMain for AccSubject, the same pattern as Department and Customer.
            DbParamters SQLParameter = RDAItem.SQLParamters(DbParamtersEnum.DeleteMain);
            DAccess.Excute(SQLParameter);
            Dispose();
        }
        #endregion
        #region proc_UF_AccSubject_CutPage
        /// <summary>
        /// proc_UF_AccSubject_CutPage
        /// </summary>
        /// <param name="pageCount">pageCount</param>
        /// <param name="SQLEx">SQLEx</param>
        /// <param name="PageNo">PageNo</param>
        /// <param name="PageSize">PageSize</param>
        /// <returns>分页数据</returns>
        public DataTable UF_AccSubject_CutPage(out int pageCount, out int Counts, String SQLEx, int PageNo, int PageSize)
        {
            DataTable Value = null;
            // Pages view_UF_AccSubject_Filter ordered by SubjectCode, with IID as Uniqfld.
            String procName = @"view_UF_AccSubject_Filter";
            String FileNames = "*";
            String Orderfld = "SubjectCode";
            int Orderidit = 0;
            String Findstr = "";
            String Uniqfld = "IID";
            int Totality = 0;
            Findstr = " ";
            Findstr = Findstr + SQLEx;
            Value = this.GetProcCutPages(out Counts, out pageCount, procName, FileNames, PageSize, PageNo, Orderfld, Orderidit, Findstr, Uniqfld, Totality);
            return Value;
        }
        #endregion
        #region proc_UF_Dsign_Insert
        /// <summary>
        /// 入口函数：proc_UF_Dsign_Insert
        /// </summary>
        /// <param name="Item">实例化的对象实体</param>
        public void UF_Dsign_Base_Insert(ref TbUFDsign Item)
        {
            RDAUFDsign RDAItem = new RDAUFDsign();
            RDAItem.Item = Item;
            // The Dsign insert goes through RDAUFDsign with the Insert action.
            DbParamters SQLParameter = RDAItem.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(SQLParameter);
            Dispose();
        }
        #endregion
        #region proc_UF_Dsign_Update
        /// <summary>
        /// 入口函数：proc_UF_Dsign_Update
        /// </summary>
        /// <param name="Item">实例化的对象实体</param>
        public void UF_Dsign_Base_Update(ref TbUFDsign Item)
        {
            RDAUFDsign RDAItem = new RDAUFDsign();
            RDAItem.Item = Item;
            // Dsign update. Same entity, Update action.
            DbParamters SQLParameter = RDAItem.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(SQLParameter);
            Dispose();
        }
        #endregion
        #region proc_UF_Dsign_Delete
        /// <summary>
        /// 入口函数：proc_UF_Dsign_Delete
        /// </summary>
        /// <param name="IID">IID</param>
        public void UF_Dsign_Base_Delete( Int64 IID)
        {
            RDAUFDsign RDAItem = new RDAUFDsign();
            RDAItem.Item.IID = IID;
            // Removes a single Dsign row by its Int64 IID.
            DbParamters SQLParameter = RDAItem.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(SQLParameter);
            Dispose();
        }
        #endregion
        #region proc_UF_Dsign_Filter
        /// <summary>
        /// 入口函数：proc_UF_Dsign_Filter
        /// </summary>
        /// <param name="Item">对象实体</param>
        /// <returns></returns>
        public DataTable UF_Dsign_Base_Filter(ref TbUFDsign Item)
        {
            RDAUFDsign RDAItem = new RDAUFDsign();
            RDAItem.Item = Item;
            // Dsign filter. The result table goes back to the caller to dispose.
            DbParamters SQLParameter = RDAItem.SQLParamters(DbParamtersEnum.Filter);
            DataTable DTValue = DAccess.DataTable(SQLParameter);
            Dispose();
            return DTValue;
        }

        #endregion
        #region proc_UF_Dsign_Base_DeleteMain
        /// <summary>
        /// 入口函数：proc_UF_Dsign_Base_DeleteMain
        /// </summary>
        /// <param name="CommID">CommID</param>
        public void UF_Dsign_Base_DeleteMain( Int32 CommID)
        {
            RDAUFDsign RDAItem = new RDAUFDsign();
            RDAItem.Item.CommID = CommID;
            // CommID-keyed DeleteMain for Dsign, the same pattern as the other UF tables.
            DbParamters SQLParameter = RDAItem.SQLParamters(DbParamtersEnum.DeleteMain);
            DAccess.Excute(SQLParameter);
            Dispose();
        }
        #endregion
        #region proc_UF_Dsign_CutPage
        /// <summary>
        /// proc_UF_Dsign_CutPage
        /// </summary>
        /// <param name="pageCount">pageCount</param>
        /// <param name="SQLEx">SQLEx</param>
        /// <param name="PageNo">PageNo</param>
        /// <param name="PageSize">PageSize</param>
        /// <returns>分页数据</returns>
        public DataTable UF_Dsign_CutPage(out int pageCount, out int Counts, String SQLEx, int PageNo, int PageSize)
        {
            DataTable Value = null;
            // Pages view_UF_Dsign_Filter ordered by DsignSeq rather than a code column, with IID
            // as Uniqfld.
            String procName = @"view_UF_Dsign_Filter";
            String FileNames = "*";
            String Orderfld = "DsignSeq";
            int Orderidit = 0;
            String Findstr = "";
            String Uniqfld = "IID";
            int Totality = 0;
            Findstr = " ";
            Findstr = Findstr + SQLEx;
            Value = this.GetProcCutPages(out Counts, out pageCount, procName, FileNames, PageSize, PageNo, Orderfld, Orderidit, Findstr, Uniqfld, Totality);
            return Value;
        }
        #endregion
        #region proc_UF_Fitem_Insert
        /// <summary>
        /// 入口函数：proc_UF_Fitem_Insert
        /// </summary>
        /// <param name="Item">实例化的对象实体</param>
        public void UF_Fitem_Base_Insert(ref TbUFFitem Item)
        {
            RDAUFFitem RDAItem = new RDAUFFitem();
            RDAItem.Item = Item;
            // The Fitem insert goes through RDAUFFitem with the Insert action.
            DbParamters SQLParameter = RDAItem.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(SQLParameter);
            Dispose();
        }
        #endregion
        #region proc_UF_Fitem_Update
        /// <summary>
        /// 入口函数：proc_UF_Fitem_Update
        /// </summary>
        /// <param name="Item">实例化的对象实体</param>
        public void UF_Fitem_Base_Update(ref TbUFFitem Item)
        {
            RDAUFFitem RDAItem = new RDAUFFitem();
            RDAItem.Item = Item;
            // Fitem update. The parameters are built from the same entity as the insert.
            DbParamters SQLParameter = RDAItem.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(SQLParameter);
            Dispose();
        }
        #endregion
        #region proc_UF_Fitem_Delete
        /// <summary>
        /// 入口函数：proc_UF_Fitem_Delete
        /// </summary>
        /// <param name="IID">IID</param>
        public void UF_Fitem_Base_Delete( Int64 IID)
        {
            RDAUFFitem RDAItem = new RDAUFFitem();
            RDAItem.Item.IID = IID;
            // Removes a single Fitem row by IID.
            DbParamters SQLParameter = RDAItem.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(SQLParameter);
            Dispose();
        }
        #endregion
        #region proc_UF_Fitem_Filter
        /// <summary>
        /// 入口函数：proc_UF_Fitem_Filter
        /// </summary>
        /// <param name="Item">对象实体</param>
        /// <returns></returns>
        public DataTable UF_Fitem_Base_Filter(ref TbUFFitem Item)
        {
            RDAUFFitem RDAItem = new RDAUFFitem();
            RDAItem.Item = Item;
            // Fitem filter. It returns the matching rows and does not dispose the table.
            DbParamters SQLParameter = RDAItem.SQLParamters(DbParamtersEnum.Filter);
            DataTable DTValue = DAccess.DataTable(SQLParameter);
            Dispose();
            return DTValue;
        }

        #endregion
        #region proc_UF_Fitem_Base_DeleteMain
        /// <summary>
        /// 入口函数：proc_UF_Fitem_Base_DeleteMain
        /// </summary>
        /// <param name="CommID">CommID</param>
        public void UF_Fitem_Base_DeleteMain( Int32 CommID)
        {
            RDAUFFitem RDAItem = new RDAUFFitem();
            RDAItem.Item.CommID = CommID;
            // CommID-keyed DeleteMain for Fitem.
            DbParamters SQLParameter = RDAItem.SQLParamters(DbParamtersEnum.DeleteMain);
            DAccess.Excute(SQLParameter);
            Dispose();
        }
        #endregion
        #region proc_UF_Fitem_CutPage
        /// <summary>
        /// proc_UF_Fitem_CutPage
        /// </summary>
        /// <param name="pageCount">pageCount</param>
        /// <param name="SQLEx">SQLEx</param>
        /// <param name="PageNo">PageNo</param>
        /// <param name="PageSize">PageSize</param>
        /// <returns>分页数据</returns>
        public DataTable UF_Fitem_CutPage(out int pageCount, out int Counts, String SQLEx, int PageNo, int PageSize)
        {
            DataTable Value = null;
            // Pages view_UF_Fitem_Filter ordered by FitemCode, with IID as Uniqfld.
            String procName = @"view_UF_Fitem_Filter";
            String FileNames = "*";
            String Orderfld = "FitemCode";
            int Orderidit = 0;
            String Findstr = "";
            String Uniqfld = "IID";
            int Totality = 0;
            Findstr = " ";
            Findstr = Findstr + SQLEx;
            Value = this.GetProcCutPages(out Counts, out pageCount, procName, FileNames, PageSize, PageNo, Orderfld, Orderidit, Findstr, Uniqfld, Totality);
            return Value;
        }
        #endregion
        #region proc_UF_Fitemss_Insert
        /// <summary>
        /// 入口函数：proc_UF_Fitemss_Insert
        /// </summary>
        /// <param name="Item">实例化的对象实体</param>
        public void UF_Fitemss_Base_Insert(ref TbUFFitemss Item)
        {
            RDAUFFitemss RDAItem = new RDAUFFitemss();
            RDAItem.Item = Item;
            // The Fitemss insert goes through RDAUFFitemss. This is the same wrapper shape as
            // Fitem but on its own entity and helper types.
            DbParamters SQLParameter = RDAItem.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(SQLParameter);
            Dispose();
        }
        #endregion
        #region proc_UF_Fitemss_Update
        /// <summary>
        /// 入口函数：proc_UF_Fitemss_Update
        /// </summary>
        /// <param name="Item">实例化的对象实体</param>
        public void UF_Fitemss_Base_Update(ref TbUFFitemss Item)
        {
            RDAUFFitemss RDAItem = new RDAUFFitemss();
            RDAItem.Item = Item;
            // Fitemss update. Same entity, Update action.
            DbParamters SQLParameter = RDAItem.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(SQLParameter);
            Dispose();
        }
        #endregion
        #region proc_UF_Fitemss_Delete
        /// <summary>
        /// 入口函数：proc_UF_Fitemss_Delete
        /// </summary>
        /// <param name="IID">IID</param>
        public void UF_Fitemss_Base_Delete( Int64 IID)
        {
            RDAUFFitemss RDAItem = new RDAUFFitemss();
            RDAItem.Item.IID = IID;
            // Removes a single Fitemss row by its Int64 IID.
            DbParamters SQLParameter = RDAItem.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(SQLParameter);
            Dispose();
        }
        #endregion
        #region proc_UF_Fitemss_Filter
        /// <summary>
        /// 入口函数：proc_UF_Fitemss_Filter
        /// </summary>
        /// <param name="Item">对象实体</param>
        /// <returns></returns>
        public DataTable UF_Fitemss_Base_Filter(ref TbUFFitemss Item)
        {
            RDAUFFitemss RDAItem = new RDAUFFitemss();
            RDAItem.Item = Item;
            // Fitemss filter. The caller receives and owns the DataTable.
            DbParamters SQLParameter = RDAItem.SQLParamters(DbParamtersEnum.Filter);
            DataTable DTValue = DAccess.DataTable(SQLParameter);
            Dispose();
            return DTValue;
        }

        #endregion
        #region proc_UF_Fitemss_Base_DeleteMain
        /// <summary>
        /// 入口函数：proc_UF_Fitemss_Base_DeleteMain
        /// </summary>
        /// <param name="CommID">CommID</param>
        public void UF_Fitemss_Base_DeleteMain( Int32 CommID)
        {
            RDAUFFitemss RDAItem = new RDAUFFitemss();
            RDAItem.Item.CommID = CommID;
            // CommID-keyed DeleteMain for Fitemss, the last of the five UF tables that share this
            // pattern.
            DbParamters SQLParameter = RDAItem.SQLParamters(DbParamtersEnum.DeleteMain);
            DAccess.Excute(SQLParameter);
            Dispose();
        }
        #endregion
        #region proc_UF_Fitemss_CutPage
        /// <summary>
        /// proc_UF_Fitemss_CutPage
        /// </summary>
        /// <param name="pageCount">pageCount</param>
        /// <param name="SQLEx">SQLEx</param>
        /// <param name="PageNo">PageNo</param>
        /// <param name="PageSize">PageSize</param>
        /// <returns>分页数据</returns>
        public DataTable UF_Fitemss_CutPage(out int pageCount, out int Counts, String SQLEx, int PageNo, int PageSize)
        {
            DataTable Value = null;
            // Pages view_UF_Fitemss_Filter ordered by FitemssCode, with IID as Uniqfld. The
            // leading-space Findstr and the argument order are the same as in every other CutPage
            // method here.
            String procName = @"view_UF_Fitemss_Filter";
            String FileNames = "*";
            String Orderfld = "FitemssCode";
            int Orderidit = 0;
            String Findstr = "";
            String Uniqfld = "IID";
            int Totality = 0;
            Findstr = " ";
            Findstr = Findstr + SQLEx;
            Value = this.GetProcCutPages(out Counts, out pageCount, procName, FileNames, PageSize, PageNo, Orderfld, Orderidit, Findstr, Uniqfld, Totality);
            return Value;
        }
        #endregion
    }
}
