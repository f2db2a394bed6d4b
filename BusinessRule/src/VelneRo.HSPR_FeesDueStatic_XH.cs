/*
 * Runs the stored procedures and generated statements behind the refund and withholding report,
 * the cost-item billing subject settings, the key door device settings, the screenshot summary
 * lists and the XH arrears statistics. Most methods build a DbParamters, either by hand with a
 * procedure name or through an RDA helper for a DbParamtersEnum operation, run it through DAccess,
 * then call this instance's Dispose(). Insert methods first ask a private GetMaxNum helper for the
 * new row's ID and write it into the ref item before building the insert. Paged reads hand a table
 * or view name, key, sort column and caller condition to GetProcCutPages. Every XH statistics call
 * passes SearchUserCode, which is the value shared across one statistics run.
 */
using System;
using System.Data;
using DBComTables;
using RuleDataAchieve;
using KernelDev.DataAccess;
using RuleDataAchieve.HSPR;
using DBComTables.TELTEVIA;
using RuleDataAchieve.Sys;
using DBComTables.Sys;

namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// 退款与抵扣汇总明细表--预存退款过滤
        /// </summary>
        /// <param name="CommID">项目ID</param>
        /// <param name="FeeDueDate1">滞纳金收费时间1</param>
        /// <param name="FeeDueDate2">滞纳金收费时间2</param>
        /// <param name="RegionSNums">项目分馆ID</param>
        /// <param name="CustTypeID">客户类型ID</param>
        /// <param name="ChargeTypeID">收费类型ID</param>
        /// <param name="RoomState">房间状态</param>
        /// <param name="CustID">客户ID</param>
        /// <param name="RoomID">房间ID</param>
        /// <param name="BuildSNums">楼栋分期ID</param>
        /// <param name="CarparkIDs">车位所属地块以及对应客户类别</param>
        /// <param name="ListType">列表类型0为应退汇总表,1为已退款明细表，2为抵扣汇总表，3为抵扣明细表</param>
        /// <param name="FeesDateType">检索时间类型</param>
        /// <param name="PeriodType">分期期次</param>
        /// <param name="OptUserCode">操作用户名字段 项目进入退款...使用</param>
        /// <param name="OptCode">操作保存窗口的句柄字段，项目进入退款...时使用</param>
        /// <param name="IsHis">是否历史0否1是</param>
        public DataTable HSPR_RefundCollectReport_RefundWithholdFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            // A new DbParamters is created for each call rather than shared, and it carries the
            // command text, the command type and the parameter values that DAccess runs.
            DbParamters p = new DbParamters();
            p.CommandText = "Proc_HSPR_RefundCollectReport_RefundWithholdFilter";
            p.CommandType = CommandType.StoredProcedure;
            // This list names the same seventeen parameters as the Add calls below, with the @
            // prefix, while Add uses the bare names; when a parameter is added or removed, change
            // both places together.
            p.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            //如果传入参数是字符串,注意长度大于2000用Text字段，有可能通过DataAccess.Add(paramterName, value, Sql.SqlDbType)转换会报错
            p.Add("CommID", CommID, SqlDbType.Int);
            // Both dates arrive as strings but are declared SqlDbType.DateTime, so the caller must
            // pass text that reads as a date, not free text.
            p.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            p.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            // This Add overload takes a length instead of a SqlDbType: RegionSNums, BuildSNums and
            // CarparkIDs use 2000, and PeriodType and OptUserCode further down use 20.
            p.Add("RegionSNums", RegionSNums, 2000);
            p.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            p.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            p.Add("RoomState", RoomState, SqlDbType.Int);
            p.Add("CustID", CustID, SqlDbType.BigInt);
            p.Add("RoomID", RoomID, SqlDbType.BigInt);
            p.Add("BuildSNums", BuildSNums, 2000);
            p.Add("CarparkIDs", CarparkIDs, 2000);
            // ListType and FeesDateType are int in C# but go out as SmallInt, so their values must
            // stay within -32768 to 32767.
            p.Add("ListType", ListType, SqlDbType.SmallInt);
            p.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            p.Add("PeriodType", PeriodType, 20);
            p.Add("OptUserCode", OptUserCode, 20);
            // OptCode is a string declared UniqueIdentifier, so it has to hold text in GUID form.
            p.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            p.Add("IsHis", IsHis, SqlDbType.Int);
            // The rows are read into Tab before Dispose() runs and Tab is returned afterwards; the
            // other table-returning methods that call Dispose() keep the same order of read, then
            // Dispose(), then return.
            DataTable Tab = DAccess.DataTable(p);
            // Dispose() is this VelneRo instance's own method; the paged methods and the GetMaxNum
            // helpers do not call it.
            Dispose();
            return Tab;
        }

        /// <summary>
        /// 更新单条合并费用的费用金额
        /// </summary>
        /// <param name="CommID">项目ID</param>
        /// <param name="CostID">CostID</param>
        /// <param name="Filed">需要更新的字段</param>
        /// <param name="Amount">需要更新的金额</param>
        /// <param name="UserCode">操作用户</param>
        public void HSPR_RefundCollectReport_UpdateAmount(int CommID, long CostID, string Filed, decimal Amount, string UserCode)
        {
            // Changes one amount for a single CostID within CommID; the Filed argument names which
            // amount is changed and is sent as a value, not built into SQL text here.
            DbParamters p = new DbParamters();
            p.CommandText = "Proc_HSPR_RefundCollectReport_UpdateAmount";
            p.CommandType = CommandType.StoredProcedure;
            p.ProcParamters = "@CommID,@CostID,@Filed,@Amount,@UserCode";
            p.Add("CommID", CommID, SqlDbType.Int);
            p.Add("CostID", CostID, SqlDbType.BigInt);
            // Filed and UserCode are NVarChar and Amount is Decimal, all added without a length,
            // precision or scale.
            p.Add("Filed", Filed, SqlDbType.NVarChar);
            p.Add("Amount", Amount, SqlDbType.Decimal);
            p.Add("UserCode", UserCode, SqlDbType.NVarChar);
            // Excute is used because no rows are read back; there is no try block, so an exception
            // from it reaches the caller and the Dispose() below is not reached.
            DAccess.Excute(p);
            Dispose();
        }

        /// <summary>
        /// 更新所有费用的费用金额
        /// </summary>
        /// <param name="CommID">项目ID</param>
        /// <param name="UserCode">操作人</param>
        public void HSPR_RefundCollectReport_UpdateAllAmount(int CommID, string UserCode)
        {
            // Same procedure family as UpdateAmount, but only the project and operator are sent,
            // with no CostID, field or amount, so which costs are touched is decided inside the
            // procedure.
            DbParamters p = new DbParamters();
            p.CommandText = "Proc_HSPR_RefundCollectReport_UpdateAllAmount";
            p.CommandType = CommandType.StoredProcedure;
            p.ProcParamters = "@CommID,@UserCode";
            p.Add("CommID", CommID, SqlDbType.Int);
            p.Add("UserCode", UserCode, SqlDbType.NVarChar);
            DAccess.Excute(p);
            Dispose();
        }


        #region 费用项目计费科目对应表(TbHSPRCostItemBillSetting)

        /// <summary>
        /// 添加费用项目计费科目对应表(HSPR_CostItemBillSetting)
        /// </summary>
        /// <param name="Item">费用项目计费科目对应表数据</param>
        public void HSPR_CostItemBillSetting_Insert(ref TbHSPRCostItemBillSetting Item)
        {
            // GetMaxNum runs for the item's CommID and its result becomes SetID before the insert
            // parameters are built, so the insert carries that ID; because Item is passed by ref,
            // the caller sees the assigned SetID after the call. A result of 0 means GetMaxNum
            // found no row or could not convert the value.
            long MaxNum = this.HSPR_CostItemBillSetting_GetMaxNum(Item.CommID, "");
            Item.SetID = MaxNum;
            // The RDA helper turns the Item it holds into a ready DbParamters for the chosen
            // operation; the same helper class serves Insert, Update, Delete, Filter and GetMaxNum
            // in this region.
            RDAHSPRCostItemBillSetting f = new RDAHSPRCostItemBillSetting();
            f.Item = Item;
            DbParamters p = f.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(p);
            Dispose();
        }

        /// <summary>
        /// 根据SetID修改费用项目计费科目对应表(HSPR_CostItemBillSetting)
        /// </summary>
        /// <param name="Item">费用项目计费科目对应表数据</param>
        public void HSPR_CostItemBillSetting_Update(ref TbHSPRCostItemBillSetting Item)
        {
            // No ID is generated here, so Item must already carry the SetID of an existing row.
            RDAHSPRCostItemBillSetting f = new RDAHSPRCostItemBillSetting();
            f.Item = Item;
            DbParamters p = f.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(p);
            Dispose();
        }

        /// <summary>
        /// 根据SetID删除费用项目计费科目对应表(HSPR_CostItemBillSetting)
        /// </summary>
        /// <param name="SetID">SetID编号</param>
        /// <param name="CostID">CostID</param>
        public void HSPR_CostItemBillSetting_Delete(long SetID, long CostID)
        {
            // The helper's own Item is used without being assigned, so its constructor must supply
            // one; only SetID and CostID are set and all other fields keep that Item's defaults.
            RDAHSPRCostItemBillSetting f = new RDAHSPRCostItemBillSetting();
            f.Item.SetID = SetID;
            f.Item.CostID = CostID;
            DbParamters p = f.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(p);
            Dispose();
        }

        /// <summary>
        /// 过滤费用项目计费科目对应表(HSPR_CostItemBillSetting)
        /// </summary>
        /// <param name="Item">检索对象</param>
        /// <returns>费用项目计费科目对应表</returns>
        public DataTable HSPR_CostItemBillSetting_Filter(ref TbHSPRCostItemBillSetting Item)
        {
            // Item is the search criteria, and the fields set on it shape the filter the helper
            // builds; it is taken by ref, but nothing is assigned back to it in this method.
            RDAHSPRCostItemBillSetting f = new RDAHSPRCostItemBillSetting();
            f.Item = Item;
            DbParamters p = f.SQLParamters(DbParamtersEnum.Filter);
            DataTable Tab = DAccess.DataTable(p);
            Dispose();
            return Tab;
        }

        #endregion

        /// <summary>
        /// 生成编号
        /// </summary>
        /// <param name="CommID">项目ID</param>
        /// <param name="strSQL">SQL语句</param>
        /// <returns>编号</returns>
        private long HSPR_CostItemBillSetting_GetMaxNum(int CommID, string strSQL)
        {
            // rNum stays 0 when the query returns no rows or when the first cell fails to convert;
            // for example, a DBNull cell makes Convert.ToInt64 throw, the empty catch swallows it,
            // and 0 is returned.
            long rNum = 0;
            RDAHSPRCostItemBillSetting f = new RDAHSPRCostItemBillSetting();
            // Only CommID and SQLEx are set on the helper's Item before the GetMaxNum parameters
            // are built, so the number is looked up per project.
            f.Item.CommID = CommID;
            f.Item.SQLEx = "";
            DbParamters p = f.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable Tab = DAccess.DataTable(p);
            if (Tab.Rows.Count > 0)
            {
                try
                {
                    // Only column 0 of row 0 is read, through ToString and Convert.ToInt64, so a
                    // cell holding 57 gives 57 and a cell holding 57.5 throws and leaves 0.
                    rNum = Convert.ToInt64(Tab.Rows[0][0].ToString());
                }
                catch { }
            }
            // Only the DataTable is disposed here; this helper does not call Dispose(), which
            // leaves the single Dispose() call to the Insert method that uses the number.
            Tab.Dispose();
            return rNum;
        }

        #region 分页过滤

        /// <summary>
        /// 费用项目计费科目对应表(HSPR_CostItemBillSetting)分页过滤
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">附加SQL语句</param>
        /// <param name="PageNo">当前页码</param>
        /// <param name="PageSize">页面大小</param>
        /// <returns>数据</returns>
        public DataTable HSPR_CostItemBillSetting_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;

            // Paging reads all columns of view_HSPR_CostItemBillSetting_Filter, with CostCode as
            // both key and sort column; ind and dt_ind are passed through as 0.
            string Tabname = "view_HSPR_CostItemBillSetting_Filter";
            string filed = "*";
            string pk = "CostCode";
            int ind = 0;
            string sqlwhere = "";
            string orderstring = "CostCode";
            int dt_ind = 0;

            // The condition is a single space followed by SQLEx unchanged, so SQLEx must be a
            // complete condition fragment in the form GetProcCutPages expects; a null SQLEx leaves
            // just the space, because string concatenation treats null as empty.
            sqlwhere = " ";
            sqlwhere += SQLEx;

            // The argument order differs from this method's signature: GetProcCutPages takes
            // Counts before pageCount and PageSize before PageNo, so swapping them here would
            // exchange the totals or the paging values.
            dt = GetProcCutPages(out Counts, out pageCount, Tabname, filed, PageSize, PageNo, pk, ind, sqlwhere, orderstring, dt_ind);

            return dt;
        }

        #endregion

        #region 发送截屏汇总指令

        /// <summary>
        /// 设置服务器发送文件指定时间段
        /// </summary>
        public void Sys_TakePic_IncidentTypeDeskTop(string StartDate,string EndDate)
        {
            // StartDate and EndDate are strings declared DateTime, so they must read as dates; the
            // procedure runs only for its effect and nothing is returned.
            DbParamters p = new DbParamters();
            p.CommandText = "PROC_Sys_TakePicIncidentTypeDeskTop";
            p.CommandType = CommandType.StoredProcedure;
            p.ProcParamters = "@StartDate,@EndDate,";
            p.Add("StartDate", StartDate, System.Data.SqlDbType.DateTime);
            p.Add("EndDate", EndDate, System.Data.SqlDbType.DateTime);
            DAccess.Excute(p);
            Dispose();
        }

        #endregion

        #region 汇总生成图片路径信息 分页过滤

        /// <summary>
        /// 汇总生成图片路径信息(Tb_Sys_TakePicIncidentTypeDeskTop)分页过滤
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">附加SQL语句</param>
        /// <param name="PageNo">当前页码</param>
        /// <param name="PageSize">页面大小</param>
        /// <returns>数据</returns>
        public DataTable Sys_TakePic_IncidentTypeDeskTop_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;

            // Unlike the other paged methods, this one reads Tb_Sys_TakePicIncidentTypeDeskTop
            // itself, keyed and sorted by CommID; the leading-space condition and the swapped
            // Counts/pageCount order apply as above.
            string Tabname = "Tb_Sys_TakePicIncidentTypeDeskTop";
            string filed = "*";
            string pk = "CommID";
            int ind = 0;
            string sqlwhere = "";
            string orderstring = "CommID";
            int dt_ind = 0;

            sqlwhere = " ";
            sqlwhere += SQLEx;

            dt = GetProcCutPages(out Counts, out pageCount, Tabname, filed, PageSize, PageNo, pk, ind, sqlwhere, orderstring, dt_ind);

            return dt;
        }

        #endregion

        #region 未及时处理的投诉列表

        /// <summary>
        /// 过滤
        /// </summary>
        public DataTable Sys_TakePic_IncidentTypeDeskTop_Filter(string OrganCode,int CommID)
        {
            // Returns the current rows for one organisation code and project; OrganCode is
            // NVarChar with no length.
            DbParamters p = new DbParamters();
            p.CommandText = "Proc_Sys_TakePicIncidentTypeDeskTop_Filter";
            p.CommandType = CommandType.StoredProcedure;
            p.ProcParamters = "@OrganCode,@CommID";
            p.Add("OrganCode", OrganCode, SqlDbType.NVarChar);
            p.Add("CommID", CommID, SqlDbType.Int);           
            DataTable Tab = DAccess.DataTable(p);
            Dispose();
            return Tab;
        }

        /// <summary>
        /// 过滤--历史记录
        /// </summary>
        public DataTable Sys_TakePic_IncidentTypeDeskTop_Filter_History(string OrganCode, int CommID,string StartTime)
        {
            // Adds StartTime to the current filter and sends it as VarChar text rather than a
            // date, so its format is whatever the procedure parses; the procedure name contains
            // Chinese characters and must match the database object exactly.
            DbParamters p = new DbParamters();
            p.CommandText = "Proc_Sys_TakePicIncidentTypeDeskTop_Filter_历史记录";
            p.CommandType = CommandType.StoredProcedure;
            p.ProcParamters = "@OrganCode,@CommID,@StartTime";
            p.Add("OrganCode", OrganCode, SqlDbType.NVarChar);
            p.Add("CommID", CommID, SqlDbType.Int);
            p.Add("StartTime", StartTime, SqlDbType.VarChar);
            DataTable Tab = DAccess.DataTable(p);
            Dispose();
            return Tab;
        }

        #endregion

        #region 未及时处理的维修工单列表--当前

        /// <summary>
        /// 过滤
        /// </summary>
        public DataTable Sys_TakePic_IncidentTypeDeskTop_Ts_Filter(string OrganCode, int CommID)
        {
            // Same inputs and flow as Sys_TakePic_IncidentTypeDeskTop_Filter; only the procedure
            // called differs, namely the _Ts_ one.
            DbParamters p = new DbParamters();
            p.CommandText = "Proc_Sys_TakePicIncidentTypeDeskTop_Ts_Filter";
            p.CommandType = CommandType.StoredProcedure;
            p.ProcParamters = "@OrganCode,@CommID";
            p.Add("OrganCode", OrganCode, SqlDbType.NVarChar);
            p.Add("CommID", CommID, SqlDbType.Int);
            DataTable Tab = DAccess.DataTable(p);
            Dispose();
            return Tab;
        }

        #endregion

        #region 未及时处理的维修工单列表--历史记录

        /// <summary>
        ///过滤--历史记录
        /// </summary>
        public DataTable Sys_TakePic_IncidentTypeDeskTop_Ts_Filter_History(string OrganCode, int CommID,string StartDate)
        {
            // The C# parameter is StartDate, but it is sent under the name StartTime to match the
            // ProcParamters list, and typed NVarChar where the complaint history method uses
            // VarChar.
            DbParamters p = new DbParamters();
            p.CommandText = "Proc_Sys_TakePicIncidentTypeDeskTop_Ts_Filter_历史记录";
            p.CommandType = CommandType.StoredProcedure;
            p.ProcParamters = "@OrganCode,@CommID,@StartTime";
            p.Add("OrganCode", OrganCode, SqlDbType.NVarChar);
            p.Add("CommID", CommID, SqlDbType.Int);
            p.Add("StartTime",StartDate, SqlDbType.NVarChar);
            DataTable Tab = DAccess.DataTable(p);
            Dispose();
            return Tab;
        }

        #endregion

        #region 钥匙门禁设备设置(TbHSPRKeyDoorDeviceSetting)

        /// <summary>
        /// 添加钥匙门禁设备设置(HSPR_KeyDoorDeviceSetting)
        /// </summary>
        /// <param name="Item">钥匙门禁设备设置数据</param>
        public void HSPR_KeyDoorDeviceSetting_Insert(ref TbHSPRKeyDoorDeviceSetting Item)
        {
            // Same flow as the billing-setting insert: the GetMaxNum result becomes DoorID before
            // the insert parameters are built, the caller sees it through ref, and 0 marks a
            // missing or unconvertible number.
            long MaxNum = this.HSPR_KeyDoorDeviceSetting_GetMaxNum(Item.CommID, "");
            Item.DoorID = MaxNum;
            RDAHSPRKeyDoorDeviceSetting f = new RDAHSPRKeyDoorDeviceSetting();
            f.Item = Item;
            DbParamters p = f.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(p);
            Dispose();
        }

        /// <summary>
        /// 根据DoorID修改钥匙门禁设备设置(HSPR_KeyDoorDeviceSetting)
        /// </summary>
        /// <param name="Item">钥匙门禁设备设置数据</param>
        public void HSPR_KeyDoorDeviceSetting_Update(ref TbHSPRKeyDoorDeviceSetting Item)
        {
            // The DoorID already in Item selects the row to change; nothing is generated here.
            RDAHSPRKeyDoorDeviceSetting f = new RDAHSPRKeyDoorDeviceSetting();
            f.Item = Item;
            DbParamters p = f.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(p);
            Dispose();
        }

        /// <summary>
        /// 根据DoorID删除钥匙门禁设备设置(HSPR_KeyDoorDeviceSetting)
        /// </summary>
        /// <param name="DoorID">DoorID编号</param>
        public void HSPR_KeyDoorDeviceSetting_Delete(long DoorID)
        {
            // Only DoorID is set on the helper's own Item, with no second key as in the
            // billing-setting delete, so the helper's constructor must again supply that Item.
            RDAHSPRKeyDoorDeviceSetting f = new RDAHSPRKeyDoorDeviceSetting();
            f.Item.DoorID = DoorID;
            DbParamters p = f.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(p);
            Dispose();
        }

        /// <summary>
        /// 过滤钥匙门禁设备设置(HSPR_KeyDoorDeviceSetting)
        /// </summary>
        /// <param name="Item">检索对象</param>
        /// <returns>钥匙门禁设备设置</returns>
        public DataTable HSPR_KeyDoorDeviceSetting_Filter(ref TbHSPRKeyDoorDeviceSetting Item)
        {
            // Item's fields are the search criteria; the rows are read before Dispose() and then
            // returned.
            RDAHSPRKeyDoorDeviceSetting f = new RDAHSPRKeyDoorDeviceSetting();
            f.Item = Item;
            DbParamters p = f.SQLParamters(DbParamtersEnum.Filter);
            DataTable Tab = DAccess.DataTable(p);
            Dispose();
            return Tab;
        }

        #endregion

        /// <summary>
        /// 生成编号
        /// </summary>
        /// <param name="CommID">项目ID</param>
        /// <param name="strSQL">SQL语句</param>
        /// <returns>编号</returns>
        private long HSPR_KeyDoorDeviceSetting_GetMaxNum(int CommID, string strSQL)
        {
            // Works like the billing-setting GetMaxNum, using the key door helper: first cell
            // only, 0 on no rows or a failed conversion, and no Dispose() call.
            long rNum = 0;
            RDAHSPRKeyDoorDeviceSetting f = new RDAHSPRKeyDoorDeviceSetting();
            f.Item.CommID = CommID;
            f.Item.SQLEx = "";
            DbParamters p = f.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable Tab = DAccess.DataTable(p);
            if (Tab.Rows.Count > 0)
            {
                try
                {
                    rNum = Convert.ToInt64(Tab.Rows[0][0].ToString());
                }
                catch { }
            }
            Tab.Dispose();
            return rNum;
        }

        #region  分页过滤

        /// <summary>
        /// 钥匙门禁设备设置(HSPR_KeyDoorDeviceSetting)分页过滤
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">附加SQL语句</param>
        /// <param name="PageNo">当前页码</param>
        /// <param name="PageSize">页面大小</param>
        /// <returns>数据</returns>
        public DataTable HSPR_KeyDoorDeviceSetting_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;

            // Pages over view_HSPR_KeyDoorDeviceSetting_Filter, keyed and sorted by CommID, with
            // SQLEx appended after a leading space.
            string Tabname = "view_HSPR_KeyDoorDeviceSetting_Filter";
            string filed = "*";
            string pk = "CommID";
            int ind = 0;
            string sqlwhere = "";
            string orderstring = "CommID";
            int dt_ind = 0;

            sqlwhere = " ";
            sqlwhere += SQLEx;

            // As in the other paged methods, Counts is passed before pageCount and PageSize before
            // PageNo.
            dt = GetProcCutPages(out Counts, out pageCount, Tabname, filed, PageSize, PageNo, pk, ind, sqlwhere, orderstring, dt_ind);

            return dt;
        }

        #endregion

        #region 费用日报--欠费统计数据(XH)

        /// <summary>
        /// 欠费统计(XH)--删除
        /// </summary>
        /// <param name="SearchUserCode">检索人UserCode=制单人</param>
        public void HSPR_FeesDueStatic_XH_Delete(string SearchUserCode)
        {
            // The only input is SearchUserCode; every XH method in this region takes it, and it is
            // what ties the calls of one statistics run together.
            DbParamters p = new DbParamters();
            p.CommandText = "Proc_HSPR_FeesDueStatic_XH_Delete";
            p.CommandType = CommandType.StoredProcedure;
            p.ProcParamters = "@SearchUserCode";
            p.Add("SearchUserCode", SearchUserCode, SqlDbType.NVarChar);
            DAccess.Excute(p);
            Dispose();
        }

        /// <summary>
        /// 欠费统计(XH)--过滤
        /// </summary>
        /// <param name="SQLEx">检索过滤条件</param>
        /// <returns>欠费统计(XH)数据</returns>
        public DataTable HSPR_FeesDueStatic_XH_Filter(string SQLEx)
        {
            // SQLEx is sent as an NVarChar parameter value and is not joined into SQL text here,
            // so any condition in it is applied inside the procedure.
            DbParamters p = new DbParamters();
            p.CommandText = "Proc_HSPR_FeesDueStatic_XH_Filter";
            p.CommandType = CommandType.StoredProcedure;
            p.ProcParamters = "@SQLEx";
            p.Add("SQLEx", SQLEx, SqlDbType.NVarChar);
            DataTable Tab = DAccess.DataTable(p);
            Dispose();
            return Tab;
        }

        /// <summary>
        /// 欠费统计(XH)--查询并插入
        /// </summary>
        /// <param name="CommID">项目ID</param>
        /// <param name="SearchUserCode">检索人UserCode；制单人</param>
        /// <param name="BeginDateTime">开始日期</param>
        /// <param name="EndDateTime">结束日期</param>
        /// <param name="CostID">费用项目</param>
        ///<param name="BuildSNums">楼栋公共ID字符串</param>
        ///<param name="RegionSNums">区域公共ID字符串</param>
        /// <param name="CustTypeID">客户类型</param>
        /// <param name="ChargeTypeID">收费类型</param>
        /// <param name="RoomState">房屋状态</param>
        /// <param name="CustID">客户ID</param>
        /// <param name="RoomID">房间ID</param>
        public void HSPR_FeesDueStatic_XH_Init(int CommID, string SearchUserCode, DateTime BeginDateTime, DateTime EndDateTime, long CostID, string BuildSNums, string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID)
        {
            // Init is the only XH method that takes both dates and no FeesDateType; its CostID,
            // ID-list strings and customer, charge and room filters reappear with the same names
            // and types in the UpdateBefour and UpdateThisDueAmount methods.
            DbParamters p = new DbParamters();
            p.CommandText = "Proc_HSPR_FeesDueStatic_XH_Init";
            p.CommandType = CommandType.StoredProcedure;
            p.ProcParamters = "@CommID,@SearchUserCode,@BeginDateTime,@EndDateTime,@CostID,@BuildSNums,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID";
            p.Add("CommID", CommID, SqlDbType.Int);
            p.Add("SearchUserCode", SearchUserCode, SqlDbType.NVarChar);
            p.Add("BeginDateTime", BeginDateTime, SqlDbType.DateTime);
            p.Add("EndDateTime", EndDateTime, SqlDbType.DateTime);
            p.Add("CostID", CostID, SqlDbType.BigInt);
            // The ID-list strings go as NVarChar with no length here, while the refund filter adds
            // its lists with a length of 2000.
            p.Add("BuildSNums", BuildSNums, SqlDbType.NVarChar);
            p.Add("RegionSNums", RegionSNums, SqlDbType.NVarChar);
            p.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            p.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            p.Add("RoomState", RoomState, SqlDbType.Int);
            p.Add("CustID", CustID, SqlDbType.BigInt);
            p.Add("RoomID", RoomID, SqlDbType.BigInt);
            DAccess.Excute(p);
            Dispose();
        }

        /// <summary>
        /// 欠费统计(XH)--更新上期应收
        /// </summary>
        /// <param name="CommID">项目ID</param>
        /// <param name="SearchUserCode">检索人UserCode；制单人</param>
        /// <param name="BeginDateTime">开始日期</param>
        /// <param name="CostID">费用项目</param>
        ///<param name="BuildSNums">楼栋公共ID字符串</param>
        ///<param name="RegionSNums">区域公共ID字符串</param>
        /// <param name="CustTypeID">客户类型</param>
        /// <param name="ChargeTypeID">收费类型</param>
        /// <param name="RoomState">房屋状态</param>
        /// <param name="CustID">客户ID</param>
        /// <param name="RoomID">房间ID</param>
        /// <param name="FeesDateType">日期类型：1计费日期，2应收日期，3违约金收费日期</param>
        public void HSPR_FeesDueStatic_XH_UpdateBefourDueAmount(int CommID, string SearchUserCode, DateTime BeginDateTime, long CostID, string BuildSNums, string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, int FeesDateType)
        {
            // The UpdateBefour methods send BeginDateTime with no EndDateTime, so they carry only
            // one date boundary; FeesDateType is sent as Int here, whereas the refund filter sends
            // it as SmallInt.
            DbParamters p = new DbParamters();
            p.CommandText = "Proc_HSPR_FeesDueStatic_XH_UpdateBefourDueAmount";
            p.CommandType = CommandType.StoredProcedure;
            p.ProcParamters = "@CommID,@SearchUserCode,@BeginDateTime,@CostID,@BuildSNums,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@FeesDateType";
            p.Add("CommID", CommID, SqlDbType.Int);
            p.Add("SearchUserCode", SearchUserCode, SqlDbType.NVarChar);
            p.Add("BeginDateTime", BeginDateTime, SqlDbType.DateTime);
            p.Add("CostID", CostID, SqlDbType.BigInt);
            p.Add("BuildSNums", BuildSNums, SqlDbType.NVarChar);
            p.Add("RegionSNums", RegionSNums, SqlDbType.NVarChar);
            p.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            p.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            p.Add("RoomState", RoomState, SqlDbType.Int);
            p.Add("CustID", CustID, SqlDbType.BigInt);
            p.Add("RoomID", RoomID, SqlDbType.BigInt);
            p.Add("FeesDateType", FeesDateType, SqlDbType.Int);
            DAccess.Excute(p);
            Dispose();
        }

        /// <summary>
        /// 欠费统计(XH)--更新上期实收
        /// </summary>
        /// <param name="CommID">项目ID</param>
        /// <param name="SearchUserCode">检索人UserCode；制单人</param>
        /// <param name="BeginDateTime">开始日期</param>
        /// <param name="CostID">费用项目</param>
        ///<param name="BuildSNums">楼栋公共ID字符串</param>
        ///<param name="RegionSNums">区域公共ID字符串</param>
        /// <param name="CustTypeID">客户类型</param>
        /// <param name="ChargeTypeID">收费类型</param>
        /// <param name="RoomState">房屋状态</param>
        /// <param name="CustID">客户ID</param>
        /// <param name="RoomID">房间ID</param>
        /// <param name="FeesDateType">日期类型：1计费日期，2应收日期，3违约金收费日期</param>
        public void HSPR_FeesDueStatic_XH_UpdateBefourPaidAmount(int CommID, string SearchUserCode, DateTime BeginDateTime, long CostID, string BuildSNums, string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, int FeesDateType)
        {
            // Differs from UpdateBefourDueAmount only in the procedure name; the parameter list,
            // names and types are the same.
            DbParamters p = new DbParamters();
            p.CommandText = "Proc_HSPR_FeesDueStatic_XH_UpdateBefourPaidAmount";
            p.CommandType = CommandType.StoredProcedure;
            p.ProcParamters = "@CommID,@SearchUserCode,@BeginDateTime,@CostID,@BuildSNums,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@FeesDateType";
            p.Add("CommID", CommID, SqlDbType.Int);
            p.Add("SearchUserCode", SearchUserCode, SqlDbType.NVarChar);
            p.Add("BeginDateTime", BeginDateTime, SqlDbType.DateTime);
            p.Add("CostID", CostID, SqlDbType.BigInt);
            p.Add("BuildSNums", BuildSNums, SqlDbType.NVarChar);
            p.Add("RegionSNums", RegionSNums, SqlDbType.NVarChar);
            p.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            p.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            p.Add("RoomState", RoomState, SqlDbType.Int);
            p.Add("CustID", CustID, SqlDbType.BigInt);
            p.Add("RoomID", RoomID, SqlDbType.BigInt);
            p.Add("FeesDateType", FeesDateType, SqlDbType.Int);
            DAccess.Excute(p);
            Dispose();
        }

        /// <summary>
        /// 欠费统计(XH)--更新上期减免
        /// </summary>
        /// <param name="CommID">项目ID</param>
        /// <param name="SearchUserCode">检索人UserCode；制单人</param>
        /// <param name="BeginDateTime">开始日期</param>
        /// <param name="CostID">费用项目</param>
        ///<param name="BuildSNums">楼栋公共ID字符串</param>
        ///<param name="RegionSNums">区域公共ID字符串</param>
        /// <param name="CustTypeID">客户类型</param>
        /// <param name="ChargeTypeID">收费类型</param>
        /// <param name="RoomState">房屋状态</param>
        /// <param name="CustID">客户ID</param>
        /// <param name="RoomID">房间ID</param>
        /// <param name="FeesDateType">日期类型：1计费日期，2应收日期，3违约金收费日期</param>
        public void HSPR_FeesDueStatic_XH_UpdateBefourOffsetAmount(int CommID, string SearchUserCode, DateTime BeginDateTime, long CostID, string BuildSNums, string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, int FeesDateType)
        {
            // Same parameter list and types as the other UpdateBefour methods; only the procedure
            // differs.
            DbParamters p = new DbParamters();
            p.CommandText = "Proc_HSPR_FeesDueStatic_XH_UpdateBefourOffsetAmount";
            p.CommandType = CommandType.StoredProcedure;
            p.ProcParamters = "@CommID,@SearchUserCode,@BeginDateTime,@CostID,@BuildSNums,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@FeesDateType";

            p.Add("CommID", CommID, SqlDbType.Int);
            p.Add("SearchUserCode", SearchUserCode, SqlDbType.NVarChar);
            p.Add("BeginDateTime", BeginDateTime, SqlDbType.DateTime);
            p.Add("CostID", CostID, SqlDbType.BigInt);
            p.Add("BuildSNums", BuildSNums, SqlDbType.NVarChar);
            p.Add("RegionSNums", RegionSNums, SqlDbType.NVarChar);
            p.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            p.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            p.Add("RoomState", RoomState, SqlDbType.Int);
            p.Add("CustID", CustID, SqlDbType.BigInt);
            p.Add("RoomID", RoomID, SqlDbType.BigInt);
            p.Add("FeesDateType", FeesDateType, SqlDbType.Int);
            DAccess.Excute(p);
            Dispose();
        }

        /// <summary>
        /// 欠费统计(XH)--更新上期免交
        /// </summary>
        /// <param name="CommID">项目ID</param>
        /// <param name="SearchUserCode">检索人UserCode；制单人</param>
        /// <param name="BeginDateTime">开始日期</param>
        /// <param name="CostID">费用项目</param>
        ///<param name="BuildSNums">楼栋公共ID字符串</param>
        ///<param name="RegionSNums">区域公共ID字符串</param>
        /// <param name="CustTypeID">客户类型</param>
        /// <param name="ChargeTypeID">收费类型</param>
        /// <param name="RoomState">房屋状态</param>
        /// <param name="CustID">客户ID</param>
        /// <param name="RoomID">房间ID</param>
        /// <param name="FeesDateType">日期类型：1计费日期，2应收日期，3违约金收费日期</param>
        public void HSPR_FeesDueStatic_XH_UpdateBefourWaivAmount(int CommID, string SearchUserCode, DateTime BeginDateTime, long CostID, string BuildSNums, string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, int FeesDateType)
        {
            // Same parameter list and types as the other UpdateBefour methods; only the procedure
            // differs.
            DbParamters p = new DbParamters();
            p.CommandText = "Proc_HSPR_FeesDueStatic_XH_UpdateBefourWaivAmount";
            p.CommandType = CommandType.StoredProcedure;
            p.ProcParamters = "@CommID,@SearchUserCode,@BeginDateTime,@CostID,@BuildSNums,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@FeesDateType";
            p.Add("CommID", CommID, SqlDbType.Int);
            p.Add("SearchUserCode", SearchUserCode, SqlDbType.NVarChar);
            p.Add("BeginDateTime", BeginDateTime, SqlDbType.DateTime);
            p.Add("CostID", CostID, SqlDbType.BigInt);
            p.Add("BuildSNums", BuildSNums, SqlDbType.NVarChar);
            p.Add("RegionSNums", RegionSNums, SqlDbType.NVarChar);
            p.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            p.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            p.Add("RoomState", RoomState, SqlDbType.Int);
            p.Add("CustID", CustID, SqlDbType.BigInt);
            p.Add("RoomID", RoomID, SqlDbType.BigInt);
            p.Add("FeesDateType", FeesDateType, SqlDbType.Int);
            DAccess.Excute(p);
            Dispose();
        }

        /// <summary>
        /// 欠费统计(XH)--更新截止上期欠费
        /// </summary>
        /// <param name="SearchUserCode">检索人UserCode；制单人</param>
        public void HSPR_FeesDueStatic_XH_UpdateBefourDebtsAmount(string SearchUserCode)
        {
            // This step receives no dates, filters or FeesDateType, only SearchUserCode, so the
            // data it works on is tied to the earlier calls only through that code.
            DbParamters p = new DbParamters();
            p.CommandText = "Proc_HSPR_FeesDueStatic_XH_UpdateBefourDebtsAmount";
            p.CommandType = CommandType.StoredProcedure;
            p.ProcParamters = "@SearchUserCode";
            p.Add("SearchUserCode", SearchUserCode, SqlDbType.NVarChar);
            DAccess.Excute(p);
            Dispose();
        }

        /// <summary>
        /// 欠费统计(XH)--更新本期应收
        /// </summary>
        /// <param name="CommID">项目ID</param>
        /// <param name="SearchUserCode">检索人UserCode；制单人</param>
        /// <param name="BeginDateTime">开始日期</param>
        /// <param name="EndDateTime">结束日期</param>
        /// <param name="CostID">费用项目</param>
        ///<param name="BuildSNums">楼栋公共ID字符串</param>
        ///<param name="RegionSNums">区域公共ID字符串</param>
        /// <param name="CustTypeID">客户类型</param>
        /// <param name="ChargeTypeID">收费类型</param>
        /// <param name="RoomState">房屋状态</param>
        /// <param name="CustID">客户ID</param>
        /// <param name="RoomID">房间ID</param>
        /// <param name="FeesDateType">日期类型：1计费日期，2应收日期，3违约金收费日期</param>
        public void HSPR_FeesDueStatic_XH_UpdateThisDueAmount(int CommID, string SearchUserCode, DateTime BeginDateTime, DateTime EndDateTime, long CostID, string BuildSNums, string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, int FeesDateType)
        {
            // The only update that takes both BeginDateTime and EndDateTime, matching the range
            // given to Init; it also carries the same filters and FeesDateType as the UpdateBefour
            // methods.
            DbParamters p = new DbParamters();
            p.CommandText = "Proc_HSPR_FeesDueStatic_XH_UpdateThisDueAmount";
            p.CommandType = CommandType.StoredProcedure;
            p.ProcParamters = "@CommID,@SearchUserCode,@BeginDateTime,@EndDateTime,@CostID,@BuildSNums,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@FeesDateType";
            p.Add("CommID", CommID, SqlDbType.Int);
            p.Add("SearchUserCode", SearchUserCode, SqlDbType.NVarChar);
            p.Add("BeginDateTime", BeginDateTime, SqlDbType.DateTime);
            p.Add("EndDateTime", EndDateTime, SqlDbType.DateTime);
            p.Add("CostID", CostID, SqlDbType.BigInt);
            p.Add("BuildSNums", BuildSNums, SqlDbType.NVarChar);
            p.Add("RegionSNums", RegionSNums, SqlDbType.NVarChar);
            p.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            p.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            p.Add("RoomState", RoomState, SqlDbType.Int);
            p.Add("CustID", CustID, SqlDbType.BigInt);
            p.Add("RoomID", RoomID, SqlDbType.BigInt);
            p.Add("FeesDateType", FeesDateType, SqlDbType.Int);
            DAccess.Excute(p);
            Dispose();
        }

        /// <summary>
        /// 欠费统计(XH)--更新截止当期欠费
        /// </summary>
        /// <param name="SearchUserCode">检索人UserCode；制单人</param>
        public void HSPR_FeesDueStatic_XH_UpdateAllDebtsAmount(string SearchUserCode)
        {
            // Like UpdateBefourDebtsAmount, it takes only SearchUserCode and passes no dates or
            // filters to its procedure.
            DbParamters p = new DbParamters();
            p.CommandText = "Proc_HSPR_FeesDueStatic_XH_UpdateAllDebtsAmount";
            p.CommandType = CommandType.StoredProcedure;
            p.ProcParamters = "@SearchUserCode";
            p.Add("SearchUserCode", SearchUserCode, SqlDbType.NVarChar);
            DAccess.Excute(p);
            Dispose();
        }

        #endregion
    }
}
