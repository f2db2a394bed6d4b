/*
 * Data-access methods on the partial VelneRo class, each making a single database call. Each
 * method builds a DbParamters in one of two ways. Either an RDA helper gets its Item set and
 * SQLParamters is called with a DbParamtersEnum operation, or the code names a stored procedure
 * and adds typed parameters by hand. The command then runs through DAccess.Excute for writes or
 * DAccess.DataTable for reads. Most methods call this.Dispose() right after the call, before
 * returning any table. Paged reads hand a fixed view, key, sort flag and a where fragment built
 * from the caller's SQLEx to GetProcCutPages or GetProcCutPagesPage. Only
 * Common_CommunityService_Insert and Personnel_PayGetMode_Base_Insert write a value back into the
 * caller's Item.
 */
using System;
using RuleDataAchieve;
using KernelDev.DataAccess;
using DBComTables;
using System.Data;
using RuleDataAchieve.Common;
using DBComTables.Common;
using DBComTables.Evaluation;
using RuleDataAchieve.Evaluation;
using RuleDataAchieve.Personnel;
using DBComTables.Personnel;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 卡证类型

        /// <summary>
        /// 添加修改卡证类型
        /// </summary>
        public void Common_PaperType_Base_Update(ref TbCommonPaperType Item)
        {
            // The caller's object becomes the helper's Item, and SQLParamters(Update) turns it
            // into a command. DAccess.Excute reads no rows back, so despite the ref parameter
            // nothing in Item changes here.
            RDACommonPaperType PTBase = new RDACommonPaperType();
            PTBase.Item = Item;
            DbParamters myParamters = PTBase.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(myParamters);
            this.Dispose();
        }

        /// <summary>
        /// 删除卡证类型
        /// </summary>
        /// <param name="TypeCode">类型编码</param>
        public void Common_PaperType_Base_Delete(string TypeCode)
        {
            // Only TypeCode is set, and it is set on the helper's own Item. This relies on the
            // RDACommonPaperType constructor supplying a non-null Item; every other field keeps
            // whatever value that constructor gives it.
            RDACommonPaperType PTBase = new RDACommonPaperType();
            PTBase.Item.TypeCode = TypeCode;
            DbParamters myParamters = PTBase.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(myParamters);
            this.Dispose();
        }

        /// <summary>
        /// 获取类型表
        /// </summary>
        public System.Data.DataTable Common_PaperType_Base_Filter(ref TbCommonPaperType Item)
        {
            // Item acts as the filter template for the Filter operation. The rows are captured in
            // myTable before Dispose runs and returned afterwards.
            RDACommonPaperType PTBase = new RDACommonPaperType();
            PTBase.Item = Item;
            DbParamters myParamters = PTBase.SQLParamters(DbParamtersEnum.Filter);
            DataTable myTable = DAccess.DataTable(myParamters);
            this.Dispose();
            return myTable;
        }

        /// <summary>
        /// 取得类型的最大编号
        /// </summary>
        /// <param name="TypeCode">类型</param>
        /// <returns></returns>
        public string Common_PaperTypeGetMaxNum(string TypeCode)
        {
            // Same single-field setup as the delete, but with the GetMaxNum operation and a read
            // through DAccess.DataTable instead of Excute.
            RDACommonPaperType PTBase = new RDACommonPaperType();
            PTBase.Item.TypeCode = TypeCode;
            DbParamters myParamters = PTBase.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable myTable = DAccess.DataTable(myParamters);
            // The result is the first cell of the first row as text; a first cell of 12 gives
            // "12". A DBNull first cell also gives "", because DBNull.ToString() is empty, so
            // callers cannot tell it apart from having no rows.
            if (myTable.Rows.Count > 0)
            {
                return myTable.Rows[0][0].ToString();
            }
            return ""; //如果找不到，返回""
        }
        #endregion 卡证类型

        #region 通信地址表

        /// <summary>
        /// 添加通信地址表
        /// </summary>
        public void Common_CommunityService_Insert(ref TbCommonCommunityService Item)
        {
            // The insert reads a result table rather than calling Excute, because the new key
            // comes back as a row.
            RDACommonCommunityService RDABase = new RDACommonCommunityService();
            RDABase.Item = Item;
            DbParamters myParamters = RDABase.SQLParamters(DbParamtersEnum.Insert);
            DataTable myTable = DAccess.DataTable(myParamters);
            // The IDENTITY column of the first row is turned into text and then into an int and
            // stored in Item.InfoId, so the caller's object carries the new key; an IDENTITY of 42
            // gives InfoId 42. An empty result throws at Rows[0], and a value above Int32.MaxValue
            // makes Convert.ToInt32 throw OverflowException; either way Dispose is not reached.
            Item.InfoId = Convert.ToInt32(myTable.Rows[0]["IDENTITY"].ToString());
            this.Dispose();
        }

        /// <summary>
        /// 修改通信地址表
        /// </summary>
        public void Common_CommunityService_Update(ref TbCommonCommunityService Item)
        {
            // Update only. Nothing is read back, so Item.InfoId must already hold the row's key
            // from an earlier insert or filter.
            RDACommonCommunityService RDABase = new RDACommonCommunityService();
            RDABase.Item = Item;
            DbParamters myParamters = RDABase.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(myParamters);
            this.Dispose();
        }

        /// <summary>
        /// 删除通信地址表
        /// </summary>
        public void Common_CommunityService_Delete(long InfoId)
        {
            // InfoId is the only value set before the delete. Like the paper-type delete, this
            // depends on the helper's constructor providing an Item.
            RDACommonCommunityService RDABase = new RDACommonCommunityService();
            RDABase.Item.InfoId = InfoId;
            DbParamters myParamters = RDABase.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(myParamters);
            this.Dispose();
        }

        /// <summary>
        /// 读取通信地址表
        /// </summary>
        public System.Data.DataTable Common_CommunityService_Filter(ref TbCommonCommunityService Item)
        {
            // Item serves as the filter template. The table is taken before Dispose and returned
            // after it.
            RDACommonCommunityService RDABase = new RDACommonCommunityService();
            RDABase.Item = Item;
            DbParamters myParamters = RDABase.SQLParamters(DbParamtersEnum.Filter);
            DataTable myTable = DAccess.DataTable(myParamters);
            this.Dispose();
            return myTable;
        }

        /// <summary>
        /// 获取一页数据库的数据
        /// </summary>
        public DataTable Common_CommunityService_CutPageFilter(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Everything here is fixed except the where fragment, the page number and the page
            // size: the view, all columns, InfoId as key and order column, the sort flag and Opt
            // 0.
            DataTable DT = null;
            String strTable = "view_Common_CommunityService_Filter";
            String strFileds = "*";
            String strKey = "InfoId";//主键
            int Sort = 1;//0为降序；1为升序    
            String strWhere = "";
            String strOrder = "InfoId";
            int Opt = 0;
            // strWhere is reset to a single space and SQLEx is appended verbatim, so SQLEx must
            // already be a complete fragment in the form the paging helper expects. An empty SQLEx
            // leaves just " ".
            strWhere = " ";
            strWhere += SQLEx;
            // The out arguments go to the helper as Counts then pageCount, the reverse of this
            // method's own signature. The helper's first out value therefore lands in Counts; keep
            // that pairing when editing any of these paging methods.
            DT = this.GetProcCutPages(out Counts, out pageCount,
                        strTable,
                        strFileds,
                        PageSize,
                        PageNo,
                        strKey,
                        Sort,
                        strWhere,
                        strOrder,
                        Opt);
            return DT;
        }

        /// <summary>
        /// 根据任意模块读取TOP数据
        /// </summary>
        public System.Data.DataTable Common_CommunityService_TopFilter(string TopNum, string Sql)
        {
            // TopNum arrives as a string and is sent as VarChar, so the caller supplies the row
            // count as text, such as "10". The table goes back straight from DAccess.DataTable.
            DbParamters DPara = new DbParamters();
            DPara.CommandText = "Proc_Common_CommunityService_TopFilter";
            DPara.CommandType = CommandType.StoredProcedure;
            // The names in ProcParamters match the Add calls one for one and in the same order.
            // Adding or reordering a parameter means changing both.
            DPara.ProcParamters = "@TopNum,@SQLEx";
            DPara.Add("TopNum", TopNum, SqlDbType.VarChar);
            DPara.Add("SQLEx", Sql, SqlDbType.VarChar);
            return DAccess.DataTable(DPara);
        }

        /// <summary>
        /// 按条件读取前若干条通信地址数据
        /// </summary>
        public System.Data.DataTable Common_CommunityService_TopNum(int TopNum, string SQLEx)
        {
            // This variant takes TopNum as an int and sends it as SmallInt, so the count must fit
            // the SQL smallint range of -32768 to 32767. SQLEx uses the overload with the number
            // 1000 in place of an SqlDbType.
            DbParamters DPara = new DbParamters();
            DPara.CommandText = "Proc_Common_CommunityService_TopNum";
            DPara.CommandType = CommandType.StoredProcedure;
            DPara.ProcParamters = "@TopNum,@SQLEx";
            DPara.Add("TopNum", TopNum, SqlDbType.SmallInt);
            DPara.Add("SQLEx", SQLEx, 1000);
            return DAccess.DataTable(DPara);
        }

        #endregion 通信地址表

        #region 电话表
        /// <summary>
        /// 添加电话表
        /// </summary>
        public void Common_TelList_Insert(ref TbCommonTelList Item)
        {
            // Unlike Common_CommunityService_Insert, this insert runs through Excute and reads
            // nothing back, so Item.InfoId is not filled in for the caller.
            RDACommonTelList RDABase = new RDACommonTelList();
            RDABase.Item = Item;
            DbParamters myParamters = RDABase.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(myParamters);
            this.Dispose();
        }

        /// <summary>
        /// 修改电话表
        /// </summary>
        public void Common_TelList_Update(ref TbCommonTelList Item)
        {
            // Plain update through the helper. The caller's Item must already carry the key that
            // identifies the row.
            RDACommonTelList RDABase = new RDACommonTelList();
            RDABase.Item = Item;
            DbParamters myParamters = RDABase.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(myParamters);
            this.Dispose();
        }

        /// <summary>
        /// 删除电话表
        /// </summary>
        public void Common_TelList_Delete(long InfoId)
        {
            // The delete is keyed on InfoId alone, set on the helper's constructor-supplied Item.
            RDACommonTelList RDABase = new RDACommonTelList();
            RDABase.Item.InfoId = InfoId;
            DbParamters myParamters = RDABase.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(myParamters);
            this.Dispose();
        }

        /// <summary>
        /// 读取电话表
        /// </summary>
        public System.Data.DataTable Common_TelList_Filter(ref TbCommonTelList Item)
        {
            // Filter by template object; the table is captured before Dispose.
            RDACommonTelList RDABase = new RDACommonTelList();
            RDABase.Item = Item;
            DbParamters myParamters = RDABase.SQLParamters(DbParamtersEnum.Filter);
            DataTable myTable = DAccess.DataTable(myParamters);
            this.Dispose();
            return myTable;
        }

        /// <summary>
        /// 获取分组查询
        /// </summary>
        public DataTable Common_TelList_CutPageGroupFilter(string Sql)
        {
            // The whole Sql string goes to the procedure as its only parameter, through the
            // overload with the number 2000. The grouping and selection are written inside that
            // text, not built here.
            DbParamters DPara = new DbParamters();
            DPara.CommandText = "Proc_Common_TelList_CutPageGroupFilter";
            DPara.CommandType = CommandType.StoredProcedure;
            DPara.ProcParamters = "@Sql";
            DPara.Add("Sql", Sql, 2000);
            DataTable DT = DAccess.DataTable(DPara);
            this.Dispose();
            return DT;
        }

        /// <summary>
        /// 获取一页数据库的数据
        /// </summary>
        public DataTable Common_TelList_CutPageFilter(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // strKey here holds a four-part ordering list rather than a single key column, and
            // strOrder names iid. The call goes through GetProcCutPagesPage instead of
            // GetProcCutPages.
            DataTable DT = null;
            String strTable = "view_Common_TelList_Filter";
            String strFileds = "*";
            String strKey = "CompanyNameSort ASC,CommNameSort ASC,Sort ASC,DutySort";
            int Sort = 0;//0为降序；1为升序    
            String strWhere = "";
            String strOrder = "iid";
            int Opt = 0;
            strWhere = " ";
            strWhere += SQLEx;
            // The same Counts-then-pageCount order is used, with Sort 0 and the multi-column
            // strKey passed in the key position.
            DT = this.GetProcCutPagesPage(out Counts, out pageCount,
                        strTable,
                        strFileds,
                        PageSize,
                        PageNo,
                        strKey,
                        Sort,
                        strWhere,
                        strOrder,
                        Opt);
            return DT;
        }

        #endregion
        #region 小区分组设置
        /// <summary>
        /// 获取一页数据库的数据
        /// </summary>
        public DataTable Sys_GroupSet_CutPageFilter(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Same shape as the community paging, but through GetProcCutPagesPage, with IID as
            // both key and order column and Sort 1.
            DataTable DT = null;
            String strTable = "view_Sys_GroupSet_Filter";
            String strFileds = "*";
            String strKey = "IID";//主键
            int Sort = 1;//0为降序；1为升序    
            String strWhere = "";
            String strOrder = "IID";
            int Opt = 0;
            strWhere = " ";
            strWhere += SQLEx;
            DT = this.GetProcCutPagesPage(out Counts, out pageCount,
                        strTable,
                        strFileds,
                        PageSize,
                        PageNo,
                        strKey,
                        Sort,
                        strWhere,
                        strOrder,
                        Opt);
            return DT;
        }

        #endregion

        #region 小区统计
        #region 小区拍照统计与入住率
        /// <summary>
        /// 往小区拍照统计表中插入或更新数据
        /// </summary>
        public void Sys_TakePicSec_InsUpdate(int StatType, int CommID, string OrganCode, DateTime StatDate, string FieldName, decimal Amount)
        {
            // One decimal Amount is sent for a single combination of StatType, CommID, OrganCode,
            // StatDate and FieldName. Whether that becomes an insert or an update is decided
            // inside the procedure; this method only forwards the values.
            DbParamters DPara = new DbParamters();
            DPara.CommandText = "Proc_Sys_TakePicSec_InsUpdate";
            DPara.CommandType = CommandType.StoredProcedure;
            DPara.ProcParamters = "@StatType,@CommID,@OrganCode,@StatDate,@FieldName,@Amount";
            // StatType is sent as SmallInt while CommID goes as Int, so StatType values must fit
            // the smallint range.
            DPara.Add("StatType", StatType, SqlDbType.SmallInt);
            DPara.Add("CommID", CommID, SqlDbType.Int);
            DPara.Add("OrganCode", OrganCode, 20);
            DPara.Add("StatDate", StatDate, SqlDbType.DateTime);
            DPara.Add("FieldName", FieldName, 50);
            DPara.Add("Amount", Amount, SqlDbType.Decimal);
            DAccess.Excute(DPara);
            this.Dispose();
        }

        /// <summary>
        /// 删除拍照任务统计
        /// </summary>
        /// <param name="StatDate">统计日期</param>
        public void Sys_TakePicSec_DeleteMain(DateTime StatDate)
        {
            // Only the date is sent, so no community or type narrows the call. The scope of the
            // delete for that date is set entirely inside the procedure.
            DbParamters DPara = new DbParamters();
            DPara.CommandText = "Proc_Sys_TakePicSec_DeleteMain";
            DPara.CommandType = CommandType.StoredProcedure;
            DPara.ProcParamters = "@StatDate";
            DPara.Add("StatDate", StatDate, SqlDbType.DateTime);
            DAccess.Excute(DPara);
            this.Dispose();
        }

        /// <summary>
        /// 从小区拍照统计表中读取数据
        /// </summary>
        public System.Data.DataTable Sys_TakePicSec_Filter(string SQLEx)
        {
            // SQLEx is passed whole to the procedure as its filter text, with the 1000 overload.
            // The table is captured before Dispose.
            DbParamters DPara = new DbParamters();
            DPara.CommandText = "Proc_Sys_TakePicSec_Filter";
            DPara.CommandType = CommandType.StoredProcedure;
            DPara.ProcParamters = "@SQLEx";
            DPara.Add("SQLEx", SQLEx, 1000);
            DataTable DT = DAccess.DataTable(DPara);
            this.Dispose();
            return DT;
        }

        /// <summary>
        /// 删除拍照任务统计
        /// </summary>
        /// <param name="StatDate">统计日期</param>
        public void Sys_TakePicSecRoomState_DeleteMain(DateTime StatDate)
        {
            // Same single-date pattern as Sys_TakePicSec_DeleteMain, aimed at the room-state
            // procedure.
            DbParamters DPara = new DbParamters();
            DPara.CommandText = "Proc_Sys_TakePicSecRoomState_DeleteMain";
            DPara.CommandType = CommandType.StoredProcedure;
            DPara.ProcParamters = "@StatDate";
            DPara.Add("StatDate", StatDate, SqlDbType.DateTime);
            DAccess.Excute(DPara);
            this.Dispose();
        }

        /// <summary>
        /// 往房屋拍照统计状态表中插入或更新数据
        /// </summary>
        public void Sys_TakePicSecRoomState_InsUpdate(int CommID, int StatType, DateTime StatDate)
        {
            // CommID is added before StatType here, the reverse of Sys_TakePicSec_InsUpdate. The
            // ProcParamters list matches that order, so the two must stay aligned.
            DbParamters DPara = new DbParamters();
            DPara.CommandText = "Proc_Sys_TakePicSecRoomState_InsUpdate";
            DPara.CommandType = CommandType.StoredProcedure;
            DPara.ProcParamters = "@CommID,@StatType,@StatDate";
            DPara.Add("CommID", CommID, SqlDbType.Int);
            DPara.Add("StatType", StatType, SqlDbType.SmallInt);
            DPara.Add("StatDate", StatDate, SqlDbType.DateTime);
            DAccess.Excute(DPara);
            this.Dispose();
        }

        /// <summary>
        /// 从房屋拍照统计状态表中读取数据
        /// </summary>
        public System.Data.DataTable Sys_TakePicSecRoomState_Filter(string SQLEx)
        {
            // Reads room-state rows using the caller's SQLEx as the filter text.
            DbParamters DPara = new DbParamters();
            DPara.CommandText = "Proc_Sys_TakePicSecRoomState_Filter";
            DPara.CommandType = CommandType.StoredProcedure;
            DPara.ProcParamters = "@SQLEx";
            DPara.Add("SQLEx", SQLEx, 1000);
            DataTable DT = DAccess.DataTable(DPara);
            this.Dispose();
            return DT;
        }

        /// <summary>
        /// 获取小区拍照统计表
        /// </summary>
        public System.Data.DataTable Sys_TakePicSec_CommFilter(int CommID, DateTime StatDate)
        {
            // A community id and a date are the only inputs. The shape of the returned table is
            // fixed by the procedure.
            DbParamters DPara = new DbParamters();
            DPara.CommandText = "Proc_Sys_TakePicSec_CommFilter";
            DPara.CommandType = CommandType.StoredProcedure;
            DPara.ProcParamters = "@CommID,@StatDate";
            DPara.Add("CommID", CommID, SqlDbType.Int);
            DPara.Add("StatDate", StatDate, SqlDbType.DateTime);
            DataTable DT = DAccess.DataTable(DPara);
            this.Dispose();
            return DT;
        }

        /// <summary>
        ///获取小区房屋建筑面积统计表
        /// </summary>
        public System.Data.DataTable Sys_TakePicSec_BuildAreaFilter(int CommID, DateTime StatDate, string PropertyUses)
        {
            // Adds PropertyUses as a text parameter, through the 20 overload, on top of community
            // and date, so the procedure can narrow the area figures by that value.
            DbParamters DPara = new DbParamters();
            DPara.CommandText = "Proc_Sys_TakePicSec_BuildAreaFilter";
            DPara.CommandType = CommandType.StoredProcedure;
            DPara.ProcParamters = "@CommID,@StatDate,@PropertyUses";
            DPara.Add("CommID", CommID, SqlDbType.Int);
            DPara.Add("StatDate", StatDate, SqlDbType.DateTime);
            DPara.Add("PropertyUses", PropertyUses,20);
            DataTable DT = DAccess.DataTable(DPara);
            this.Dispose();
            return DT;
        }

        /// <summary>
        /// 获取小区车位拍照统计表
        /// </summary>
        public System.Data.DataTable Sys_TakePicSec_ParkingFilter(int CommID, DateTime StatDate)
        {
            // Same community-and-date pattern as the other per-community reads, against the
            // parking procedure.
            DbParamters DPara = new DbParamters();
            DPara.CommandText = "Proc_Sys_TakePicSec_ParkingFilter";
            DPara.CommandType = CommandType.StoredProcedure;
            DPara.ProcParamters = "@CommID,@StatDate";
            DPara.Add("CommID", CommID, SqlDbType.Int);
            DPara.Add("StatDate", StatDate, SqlDbType.DateTime);
            DataTable DT = DAccess.DataTable(DPara);
            this.Dispose();
            return DT;
        }

        /// <summary>
        /// 获取小区入住率统计表
        /// </summary>
        public System.Data.DataTable Sys_TakePicSec_IncidentFilter(int CommID, DateTime StatDate)
        {
            // Same community-and-date pattern, against the occupancy procedure.
            DbParamters DPara = new DbParamters();
            DPara.CommandText = "Proc_Sys_TakePicSec_IncidentFilter";
            DPara.CommandType = CommandType.StoredProcedure;
            DPara.ProcParamters = "@CommID,@StatDate";
            DPara.Add("CommID", CommID, SqlDbType.Int);
            DPara.Add("StatDate", StatDate, SqlDbType.DateTime);
            DataTable DT = DAccess.DataTable(DPara);
            this.Dispose();
            return DT;
        }

        /// <summary>
        /// 入住率统计日期段
        /// </summary>
        public System.Data.DataTable Sys_TakePicSec_IncidentRateFilter(int CommID, string BeginDate, string EndDate)
        {
            // BeginDate and EndDate come in as strings but are added with SqlDbType.DateTime, so
            // callers must format them as date text.
            DbParamters DPara = new DbParamters();
            DPara.CommandText = "Proc_Sys_TakePicSec_IncidentRateFilter";
            DPara.CommandType = CommandType.StoredProcedure;
            DPara.ProcParamters = "@CommID,@BeginDate,@EndDate";
            DPara.Add("CommID", CommID, SqlDbType.Int);
            DPara.Add("BeginDate", BeginDate, SqlDbType.DateTime);
            DPara.Add("EndDate", EndDate, SqlDbType.DateTime);
            DataTable DT = DAccess.DataTable(DPara);
            this.Dispose();
            return DT;
        }

        /// <summary>
        /// 根据统计日期更新小区拍照统计和房屋状态统计
        /// </summary>
        public void Sys_TakePicSec_UpdateStat(DateTime StatDate)
        {
            // A single call with only StatDate. Per the summary, it refreshes both the community
            // statistics and the room-state statistics for that date, all inside the procedure.
            DbParamters DPara = new DbParamters();
            DPara.CommandText = "Proc_Sys_TakePicSec_UpdateStat";
            DPara.CommandType = CommandType.StoredProcedure;
            DPara.ProcParamters = "@StatDate";
            DPara.Add("StatDate", StatDate, SqlDbType.DateTime);
            DAccess.Excute(DPara);
            this.Dispose();
        }

        #endregion
        #endregion
        #region 抄表数据
        /// <summary>
        /// 自动抄表模块(写出费通知表)
        /// </summary>
        public void HSPR_FeesMeterAdd_Cre(int CommID, string UserCode, int MeterType, decimal MeterPrice, long CostID, int CreYear, int CreMonth, int RegionSNum, long CustTypeID, long ChargeTypeID, long CustID, long RoomID, string OptUserCode, string OptCode)
        {
            // Fourteen values are forwarded unchanged, in the order the ProcParamters list gives.
            // No calculation happens here; the fee rows are produced by the procedure.
            DbParamters DPara = new DbParamters();
            DPara.CommandText = "Proc_HSPR_FeesMeterAdd_Cre";
            DPara.CommandType = CommandType.StoredProcedure;
            DPara.ProcParamters = "@CommID,@UserCode,@MeterType,@MeterPrice,@CostID,@CreYear,@CreMonth,@RegionSNum,@CustTypeID,@ChargeTypeID,@CustID,@RoomID,@OptUserCode,@OptCode";
            DPara.Add("CommID", CommID, SqlDbType.Int);
            // UserCode, and OptUserCode further down, use the overload with the number 20 rather
            // than an SqlDbType.
            DPara.Add("UserCode", UserCode, 20);
            DPara.Add("MeterType", MeterType, SqlDbType.SmallInt);
            DPara.Add("MeterPrice", MeterPrice, SqlDbType.Decimal);
            DPara.Add("CostID", CostID, SqlDbType.BigInt);
            // CreYear and CreMonth travel as separate ints. Nothing here checks that the month
            // lies between 1 and 12.
            DPara.Add("CreYear", CreYear, SqlDbType.Int);
            DPara.Add("CreMonth", CreMonth, SqlDbType.Int);
            DPara.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            DPara.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            DPara.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            DPara.Add("CustID", CustID, SqlDbType.BigInt);
            DPara.Add("RoomID", RoomID, SqlDbType.BigInt);
            DPara.Add("OptUserCode", OptUserCode, 20);
            // OptCode is a string sent as UniqueIdentifier, so it must contain GUID-formatted
            // text.
            DPara.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            DAccess.Excute(DPara);
            this.Dispose();
        }

        /// <summary>
        /// 自动抄表查询
        /// </summary>
        public System.Data.DataTable HSPR_FeesMeterAdd_Filter(string SQLEx)
        {
            // Passes the caller's SQLEx to the meter filter procedure; the table is captured
            // before Dispose.
            DbParamters DPara = new DbParamters();
            DPara.CommandText = "Proc_HSPR_FeesMeterAdd_Filter";
            DPara.CommandType = CommandType.StoredProcedure;
            DPara.ProcParamters = "@SQLEx";
            DPara.Add("SQLEx", SQLEx, 1000);
            DataTable DT = DAccess.DataTable(DPara);
            this.Dispose();
            return DT;
        }

        /// <summary>
        /// 获取一页数据库的数据
        /// </summary>
        public DataTable HSPR_FeesMeterAdd_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Fixed on the meter view, with IID as key and order column and Sort 0.
            DataTable DT = null;
            String strTable = "view_HSPR_FeesMeterAdd_Filter";
            String strFileds = "*";
            String strKey = "IID";//主键
            int Sort = 0;//0为降序；1为升序    
            String strWhere = "";
            String strOrder = "IID";
            int Opt = 0;
            strWhere = " ";
            strWhere += SQLEx;
            DT = this.GetProcCutPages(out Counts, out pageCount,
                        strTable,
                        strFileds,
                        PageSize,
                        PageNo,
                        strKey,
                        Sort,
                        strWhere,
                        strOrder,
                        Opt);
            return DT;
        }
        #endregion 抄表数据
        #region 评估设置业务逻辑执行
        /// <summary>
        /// The insert runs through DAccess.DataTable, but nothing from the returned table is copied
        /// into Item. So unlike Common_CommunityService_Insert, the caller receives no generated
        /// value.
        /// </summary>
        public void Evaluation_EvaluationSetting_Insert(ref TbEvaluationSetting Item)
        {
            RDAEvaluationSetting rda = new RDAEvaluationSetting();
            rda.Item = Item;
            DataTable myTable = DAccess.DataTable(rda.SQLParamters(DbParamtersEnum.Insert));
            this.Dispose();
        }

        /// <summary>
        /// Same route as the insert, using the Update operation; Item is not changed.
        /// </summary>
        public void Evaluation_EvaluationSetting_Update(ref TbEvaluationSetting Item)
        {
            RDAEvaluationSetting rda = new RDAEvaluationSetting();
            rda.Item = Item;
            DataTable myTable = DAccess.DataTable(rda.SQLParamters(DbParamtersEnum.Update));
            this.Dispose();
        }

        /// <summary>
        /// The row is identified by the pair of department code and role code, and both are set on
        /// the helper's constructor-supplied Item. Setting only one of them would leave the other
        /// at its default.
        /// </summary>
        public void Evaluation_EvaluationSetting_Delete(string EvaluationDepCode, string EvaluationRoleCode)
        {
            RDAEvaluationSetting rda = new RDAEvaluationSetting();
            rda.Item.EvaluationDepCode = EvaluationDepCode;
            rda.Item.EvaluationRoleCode = EvaluationRoleCode;
            DataTable myTable = DAccess.DataTable(rda.SQLParamters(DbParamtersEnum.Delete));
            this.Dispose();
        }
        /// <summary>
        /// Filter by template object. The table comes from the same DataTable call and is returned
        /// after Dispose.
        /// </summary>
        public System.Data.DataTable Evaluation_EvaluationSetting_Filter(ref TbEvaluationSetting Item)
        {
            RDAEvaluationSetting rda = new RDAEvaluationSetting();
            rda.Item = Item;
            DataTable myTable = DAccess.DataTable(rda.SQLParamters(DbParamtersEnum.Filter));
            this.Dispose();
            return myTable;
        }
        /// <summary>
        /// 评估设置分页查询
        /// </summary>
        public DataTable Evaluation_EvaluationSetting_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // strKey names both parts of the composite key used by the delete, while ordering uses
            // EvaluationDepCode alone, with Sort 1.
            DataTable DT = null;
            String strTable = "view_Evaluation_Setting_Filter";
            String strFileds = "*";
            String strKey = "EvaluationDepCode,EvaluationRoleCode";//主键
            int Sort = 1;//0为降序；1为升序    
            String strWhere = "";
            String strOrder = "EvaluationDepCode";
            int Opt = 0;
            strWhere = " ";
            strWhere += SQLEx;
            DT = this.GetProcCutPages(out Counts, out pageCount,
                        strTable,
                        strFileds,
                        PageSize,
                        PageNo,
                        strKey,
                        Sort,
                        strWhere,
                        strOrder,
                        Opt);
            return DT;
        }
        #endregion
        #region 评估评估业务逻辑执行
        /// <summary>
        /// Insert through RDAEvaluationEvaluation using DAccess.DataTable. Item.IID is not filled
        /// in from the result.
        /// </summary>
        public void Evaluation_Evaluation_Insert(ref TbEvaluationEvaluation Item)
        {
            RDAEvaluationEvaluation rda = new RDAEvaluationEvaluation();
            rda.Item = Item;
            DataTable myTable = DAccess.DataTable(rda.SQLParamters(DbParamtersEnum.Insert));
            this.Dispose();
        }
        /// <summary>
        /// Update through the helper, keyed by whatever Item already holds.
        /// </summary>
        public void Evaluation_Evaluation_Update(ref TbEvaluationEvaluation Item)
        {
            RDAEvaluationEvaluation rda = new RDAEvaluationEvaluation();
            rda.Item = Item;
            DataTable myTable = DAccess.DataTable(rda.SQLParamters(DbParamtersEnum.Update));
            this.Dispose();
        }
        /// <summary>
        /// The delete sets only IID on the helper's constructor-supplied Item.
        /// </summary>
        public void Evaluation_Evaluation_Delete(long IID)
        {
            RDAEvaluationEvaluation rda = new RDAEvaluationEvaluation();
            rda.Item.IID = IID;
            DataTable myTable = DAccess.DataTable(rda.SQLParamters(DbParamtersEnum.Delete));
            this.Dispose();
        }
        /// <summary>
        /// Filter by template object; the table is returned after Dispose.
        /// </summary>
        public System.Data.DataTable Evaluation_Evaluation_Filter(ref TbEvaluationEvaluation Item)
        {
            RDAEvaluationEvaluation rda = new RDAEvaluationEvaluation();
            rda.Item = Item;
            DataTable myTable = DAccess.DataTable(rda.SQLParamters(DbParamtersEnum.Filter));
            this.Dispose();
            return myTable;
        }
        /// <summary>
        /// 评估评估分页查询
        /// </summary>
        public DataTable Evaluation_Evaluation_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Paged read over view_Evaluation_Evaluation_Filter, keyed and ordered by IID, with
            // Sort 0.
            DataTable DT = null;
            String strTable = "view_Evaluation_Evaluation_Filter";
            String strFileds = "*";
            String strKey = "IID";//主键
            int Sort = 0;//0为降序；1为升序    
            String strWhere = "";
            String strOrder = "IID";
            int Opt = 0;
            strWhere = " ";
            strWhere += SQLEx;
            DT = this.GetProcCutPages(out Counts, out pageCount,
                        strTable,
                        strFileds,
                        PageSize,
                        PageNo,
                        strKey,
                        Sort,
                        strWhere,
                        strOrder,
                        Opt);
            return DT;
        }
        /// <summary>
        /// 更新总分
        /// </summary>
        /// <param name="Item"></param>
        public void Evaluation_Evaluation_UpdateScore(ref TbEvaluationEvaluation Item)
        {
            // Uses the UpdateDown operation rather than Update and runs it through Excute. The
            // columns it writes are chosen by RDAEvaluationEvaluation.
            RDAEvaluationEvaluation rda = new RDAEvaluationEvaluation();
            rda.Item = Item;
            DbParamters myParamters = rda.SQLParamters(DbParamtersEnum.UpdateDown);
            DAccess.Excute(myParamters);
            this.Dispose();
        }
        #endregion

        #region 评估查询
        /// <summary>
        /// 评估查询分页查询
        /// </summary>
        public DataTable Evaluation_Evaluation_Seach_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Search paging over view_Evaluation_Evaluation_Seach through GetProcCutPages, with
            // IID as key and order column and Sort 1.
            DataTable DT = null;
            String strTable = "view_Evaluation_Evaluation_Seach";
            String strFileds = "*";
            String strKey = "IID";//主键
            int Sort = 1;//0为降序；1为升序    
            String strWhere = "";
            String strOrder = "IID";
            int Opt = 0;
            strWhere = " ";
            strWhere += SQLEx;
            DT = this.GetProcCutPages(out Counts, out pageCount,
                        strTable,
                        strFileds,
                        PageSize,
                        PageNo,
                        strKey,
                        Sort,
                        strWhere,
                        strOrder,
                        Opt);
            return DT;
        }
        #endregion

        #region 评估查询自定义
        //自定义查询通过SQLEX
        /// <summary>
        /// 评估查询自定义
        /// </summary>
        public System.Data.DataTable Evaluation_Evaluation_Seach_Filter(string SQLEx)
        {
            // SQLEx is added with SqlDbType.NVarChar and no number, unlike the other filter
            // methods, which pass 1000.
            DbParamters DPara = new DbParamters();
            DPara.CommandText = "Proc_Evaluation_Evaluation_Seach_Filter";
            DPara.CommandType = CommandType.StoredProcedure;
            DPara.ProcParamters = "@SQLEx";
            DPara.Add("SQLEx", SQLEx, SqlDbType.NVarChar);
            DataTable DT = DAccess.DataTable(DPara);
            this.Dispose();
            return DT;
        }
        #endregion
        #region 问卷回收
        /// <summary>
        /// 问卷回收
        /// </summary>
        /// <param name="IID"></param>
        /// <param name="IsSub">是否回收 0:未回收 1:已回收</param>
        public void Evaluation_Evaluation_UpdateSub(Int64 IID, Int32 IsSub)
        {
            // IID and IsSub are both sent as BigInt; IsSub is an Int32 widened into that
            // parameter.
            DbParamters DPara = new DbParamters();
            DPara.CommandText = "Proc_Evaluation_Evaluation_UpdateSub";
            DPara.CommandType = CommandType.StoredProcedure;
            DPara.ProcParamters = "@IID,@IsSub";
            DPara.Add("IID", IID, SqlDbType.BigInt);
            DPara.Add("IsSub",IsSub, SqlDbType.BigInt);
            DAccess.Excute(DPara);
            this.Dispose();
        }
        #endregion

        #region 员工档案业务逻辑执行
        /// <summary>
        /// 读取发薪统计
        /// </summary>
        public System.Data.DataTable Personnel_UserFiles_FilterPayCount(string SQLEx)
        {
            // Forwards SQLEx as the filter text for the pay statistics procedure; the table is
            // captured before Dispose.
            DbParamters DPara = new DbParamters();
            DPara.CommandText = "Proc_Personnel_UserFiles_FilterPayCount";
            DPara.CommandType = CommandType.StoredProcedure;
            DPara.ProcParamters = "@SQLEx";
            DPara.Add("SQLEx", SQLEx, 1000);
            DataTable DT = DAccess.DataTable(DPara);
            this.Dispose();
            return DT;
        }

        /// <summary>
        /// 修改/添加发薪时间
        /// </summary>
        /// <param name="UserFilesCode">员工编码</param>
        /// <param name="PayTimeType">发薪时间</param>
        public void Personnel_UserFiles_InsUpdateTime(string UserFilesCode, int PayTimeType)
        {
            // The employee code goes with the 20 overload and PayTimeType as SmallInt. Per the
            // summary, the procedure either adds or modifies the row.
            DbParamters DPara = new DbParamters();
            DPara.CommandText = "Proc_Personnel_UserFiles_InsUpdateTime";
            DPara.CommandType = CommandType.StoredProcedure;
            DPara.ProcParamters = "@UserFilesCode,@PayTimeType";
            DPara.Add("UserFilesCode", UserFilesCode, 20);
            DPara.Add("PayTimeType", PayTimeType, SqlDbType.SmallInt);
            DAccess.Excute(DPara);
            this.Dispose();
        }

        /// <summary>
        /// 修改/添加发薪计价方式
        /// </summary>
        /// <param name="UserFilesCode">员工编码</param>
        /// <param name="PayByJobType">发薪计价方式</param>
        public void Personnel_UserFiles_InsUpdateByJob(string UserFilesCode, int PayByJobType)
        {
            // Same pattern as the pay-time method, carrying PayByJobType instead.
            DbParamters DPara = new DbParamters();
            DPara.CommandText = "Proc_Personnel_UserFiles_InsUpdateByJob";
            DPara.CommandType = CommandType.StoredProcedure;
            DPara.ProcParamters = "@UserFilesCode,@PayByJobType";
            DPara.Add("UserFilesCode", UserFilesCode, 20);
            DPara.Add("PayByJobType", PayByJobType, SqlDbType.SmallInt);
            DAccess.Excute(DPara);
            this.Dispose();
        }
        #endregion

        #region 员工工资发放方式
        /// <summary>
        /// 增加员工工资发放方式
        /// </summary>
        public void Personnel_PayGetMode_Base_Insert(ref TbPersonnelPayGetMode Item)
        {
            //先取最大的code值
            string MaxNum = Personnel_PayGetMode_GetMaxNum("");
            // The value from Personnel_PayGetMode_GetMaxNum("") replaces any GetModeCode the
            // caller set. Because Item is passed by ref, the caller sees the assigned code after
            // return.
            Item.GetModeCode = MaxNum;
            RDAPersonnelPayGetMode rda = new RDAPersonnelPayGetMode();
            rda.Item = Item;
            // The insert runs through Excute with the code already assigned; nothing else is read
            // back.
            DbParamters myParamter = rda.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(myParamter);
            this.Dispose();
        }

        /// <summary>
        /// 修改员工工资发放方式
        /// </summary>
        public void Personnel_PayGetMode_Base_Update(ref TbPersonnelPayGetMode Item)
        {
            // Update through the helper. GetModeCode in Item must already identify the row.
            RDAPersonnelPayGetMode rda = new RDAPersonnelPayGetMode();
            rda.Item = Item;
            DbParamters myParamter = rda.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(myParamter);
            this.Dispose();
        }

        /// <summary>
        /// 删除员工工资发放方式
        /// </summary>
        public void Personnel_PayGetMode_Base_Delete(string GetModeCode)
        {
            // The delete is keyed on GetModeCode alone, set on the helper's constructor-supplied
            // Item.
            RDAPersonnelPayGetMode rda = new RDAPersonnelPayGetMode();
            rda.Item.GetModeCode = GetModeCode;
            DbParamters myParamter = rda.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(myParamter);
            this.Dispose();
        }
        /// <summary>
        /// 获取员工工资发放方式
        /// </summary>
        public System.Data.DataTable Personnel_PayGetMode_Base_Filter(ref TbPersonnelPayGetMode Item)
        {
            // Filter by template object; the table is captured before Dispose and returned.
            RDAPersonnelPayGetMode rda = new RDAPersonnelPayGetMode();
            rda.Item = Item;
            DbParamters myParamter = rda.SQLParamters(DbParamtersEnum.Filter);
            DataTable DT = DAccess.DataTable(myParamter);
            this.Dispose();
            return DT;
        }
        #endregion
    }
}
