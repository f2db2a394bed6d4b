/*
 * Sends incident, attachment, reply-visit and notified-department operations to the database
 * through DAccess. Commands are built in one of two ways: a DbParamters filled here for a named
 * stored procedure, or one produced by an RDA helper from an item object plus a DbParamtersEnum
 * value (or a statement name) that selects the statement. Queries hand back a DataTable, and
 * writes either discard the table or use Excute. The three paging methods go through
 * GetProcCutPages, and two text queries wrap a caller-supplied condition. Every method that calls
 * DAccess calls Dispose afterwards, so any result is held in a local first and returned after
 * Dispose.
 */
using KernelDev.DataAccess;
using System;
using System.Data;
using DBComTables.TELTEVIA;
using RuleDataAchieve.HSPR;
using RuleDataAchieve;
using DBComTables;

namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// 领导接单功能
        /// </summary>
        public DataTable HSPR_IncidentAcceptDeal_Update(int CommID, long IncidentID)
        {
            // The procedure gets only the community and incident keys. ProcParamters lists the
            // @-names in the same order as the Add calls that follow, as in the other hand-built
            // commands here, so an added parameter must go into both places in matching position.
            DbParamters dbSP1 = new DbParamters();
            dbSP1.CommandText = "Proc_HSPR_IncidentAcceptDeal_Update";
            dbSP1.CommandType = CommandType.StoredProcedure;
            dbSP1.ProcParamters = "@CommID,@IncidentID";
            dbSP1.Add("CommID", CommID, SqlDbType.Int);
            dbSP1.Add("IncidentID", IncidentID, SqlDbType.BigInt);
            // The table the procedure returns goes to the caller unchanged. It is read into a
            // local before Dispose runs and returned after it.
            DataTable daReslut = DAccess.DataTable(dbSP1);
            Dispose();
            return daReslut;
        }

        /// <summary>
        /// 投诉案件处理状态分页
        /// </summary>
        public DataTable HSPR_IncidentProcessing_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Pages the incident-processing view, sorted on IncidentDate with IncidentID as the
            // key column. The order flag 1 and MaxKey 0 are passed through unchanged.
            string TableNames = "view_HSPR_IncidentProcessing_Filter";
            string strFields = "*";
            string strOrderFields = "IncidentDate";
            int strOrder = 1;
            string sqlWhere = "";
            string MaxKeyName = "IncidentID";
            int MaxKey = 0;
            // sqlWhere becomes a single space followed by SQLEx exactly as the caller wrote it.
            // With SQLEx = "" the filter handed on is just " ".
            sqlWhere = " ";
            sqlWhere += SQLEx;
            // GetProcCutPages takes the total row count first and the page count second, the
            // reverse of this method's out parameters. It also takes PageSize before PageNo, so
            // swapping any of these arguments here would silently exchange the values callers see.
            dt = GetProcCutPages(out Counts, out pageCount, TableNames, strFields, PageSize, PageNo, strOrderFields, strOrder, sqlWhere, MaxKeyName, MaxKey);
            return dt;
        }




        /// <summary>
        /// 保存受理登记待完善信息
        /// </summary>
        public void HSPR_IncidentDeal_Update(ref TbHSPRIncidentAccept Item)
        {
            // Item is taken by ref but is never reassigned. The helper builds the UpdatePW
            // statement from the whole object, and the returned table is discarded.
            RDAHSPRIncidentAccept RD = new RDAHSPRIncidentAccept();
            RD.Item = Item;
            DbParamters dbsp = RD.SQLParamters(DbParamtersEnum.UpdatePW);
            DataTable da = DAccess.DataTable(dbsp);
            Dispose();
        }

        
        /// <summary>
        /// 保存受理登记待完善信息，不拿取插入时长
        /// </summary>
        public void HSPR_IncidentDeal_Update1(ref TbHSPRIncidentAccept Item)
        {
            // Same flow as HSPR_IncidentDeal_Update, but with the UpdateLoginInfo statement. The
            // two methods differ only in what the helper generates for that enum value.
            RDAHSPRIncidentAccept RD = new RDAHSPRIncidentAccept();
            RD.Item = Item;
            DbParamters dbsp = RD.SQLParamters(DbParamtersEnum.UpdateLoginInfo);
            DataTable da = DAccess.DataTable(dbsp);
            Dispose();
        }

        /// <summary>
        /// 更改受理图片类型
        /// </summary>
        public void HSPR_IncidentDealImgs_Update(ref TbHSPRIncidentAccept Item)
        {
            // Again the whole Item goes to the helper, this time with the UpdateProcessImgs
            // statement. Nothing is read back.
            RDAHSPRIncidentAccept RD = new RDAHSPRIncidentAccept();
            RD.Item = Item;
            DbParamters dbsp = RD.SQLParamters(DbParamtersEnum.UpdateProcessImgs);
            DataTable da = DAccess.DataTable(dbsp);
            Dispose();
        }

        /// <summary>
        /// 删除一条投诉受理登记待完善信息
        /// </summary>
        public void HSPR_IncidentDeal_Delete(Int64 IncidentID)
        {
            // Only IncidentID is written onto the helper's own Item, so the DeleteAll statement is
            // built from that one key. This line needs the helper constructor to have created Item
            // already; otherwise it throws NullReferenceException.
            RDAHSPRIncidentAccept RD = new RDAHSPRIncidentAccept();
            RD.Item.IncidentID = IncidentID;
            DbParamters dbsp = RD.SQLParamters(DbParamtersEnum.DeleteAll);
            DataTable da = DAccess.DataTable(dbsp);
            Dispose();
        }

        /// <summary>
        /// 上传投诉附件及图片
        /// </summary>
        public void HSPR_IncidentAdjunct_Insert(TbHSPRIncidentAdjunct Item)
        {
            // Excute is used rather than DataTable, so nothing comes back from the insert. The
            // caller learns nothing about the new row from this method.
            RDAHSPRIncidentAdjunct RD = new RDAHSPRIncidentAdjunct();
            RD.Item = Item;
            DbParamters dbsp = RD.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(dbsp);
            Dispose();
        }

        /// <summary>
        /// 更新上传投诉附件及图片
        /// </summary>
        public void HSPR_IncidentAdjunct_Update(ref TbHSPRIncidentAdjunct Item)
        {
            // The update statement is built from every field of Item, so the caller must pass a
            // fully populated object, not just the changed fields.
            RDAHSPRIncidentAdjunct RD = new RDAHSPRIncidentAdjunct();
            RD.Item = Item;
            DbParamters dbsp = RD.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(dbsp);
            Dispose();
        }

        /// <summary>
        /// 根据编码删除附件或图片
        /// </summary>
        public void HSPR_IncidentAdjunct_Delete(string AdjunctCode)
        {
            // The delete is keyed by AdjunctCode alone, set on a fresh helper item, so every other
            // field stays at the value the helper's constructor gave it.
            RDAHSPRIncidentAdjunct RD = new RDAHSPRIncidentAdjunct();
            RD.Item.AdjunctCode = AdjunctCode;
            DbParamters dbsp = RD.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(dbsp);
            Dispose();
        }

        /// <summary>
        /// Builds the UpdateActiveTime statement from just two values set on a fresh helper item,
        /// the incident key and the image GUID. All other fields keep their constructor values, and
        /// nothing is returned.
        /// </summary>
        public void HSPR_IncidentAdjunct_UPdateIncidentID(Int64 IncidentID, string strImgGUID)
        {
            RDAHSPRIncidentAdjunct RD = new RDAHSPRIncidentAdjunct();
            RD.Item.IncidentID = IncidentID;
            RD.Item.ImgGUID = strImgGUID;
            DbParamters dbsp = RD.SQLParamters(DbParamtersEnum.UpdateActiveTime);
            DAccess.Excute(dbsp);
            Dispose();
        }

        /// <summary>
        /// 条件查询投诉附件及图片
        /// </summary>
        public DataTable HSPR_IncidentAdjunct_Filter(ref TbHSPRIncidentAdjunct Item)
        {
            // Item acts as the filter template for the Filter statement. The matching rows are
            // captured before Dispose and returned after it.
            RDAHSPRIncidentAdjunct RD = new RDAHSPRIncidentAdjunct();
            RD.Item = Item;
            DbParamters dbsp = RD.SQLParamters(DbParamtersEnum.Filter);
            DataTable da = DAccess.DataTable(dbsp);
            Dispose();
            return da;
        }

        /// <summary>
        /// 投诉转发
        /// </summary>
        public void HSPR_IncidentAccept_Forward(int CommID, Int64 IncidentID, string ForwardReasons, string ForwardType, string OverdueReason, string ForwardUserCode, string ForwardUser)
        {
            // The text parameters carry declared sizes: 1000 for the reasons, 100 for the forward
            // type and 50 for the overdue reason and the forwarding user's code and name.
            DbParamters dbSP1 = new DbParamters();
            dbSP1.CommandText = "Proc_HSPR_IncidentAccept_Forward";
            dbSP1.CommandType = CommandType.StoredProcedure;
            dbSP1.ProcParamters = "@CommID,@IncidentID,@ForwardReasons,@ForwardType,@OverdueReason,@ForwardUserCode,@ForwardUser";
            dbSP1.Add("CommID", CommID, SqlDbType.Int);
            dbSP1.Add("IncidentID", IncidentID, SqlDbType.BigInt);
            dbSP1.Add("ForwardReasons", ForwardReasons, 1000);
            dbSP1.Add("ForwardType", ForwardType, 100);
            dbSP1.Add("OverdueReason", OverdueReason, 50);
            dbSP1.Add("ForwardUserCode", ForwardUserCode, 50);
            dbSP1.Add("ForwardUser", ForwardUser, 50);
            DAccess.Excute(dbSP1);
            Dispose();
        }

        /// <summary>
        /// 责任分析
        /// </summary>
        public void HSPR_IncidentAccept_IncidentDeal(int CommID, Int64 IncidentID, string IncidentContent, string BigCorpTypeID, string BigCorpTypeCode, string FineTypeID, string FineTypeCode, string IncidentDuty, string DealSituation, string OverdueReason, int IsFinish, string FinishMan, string FinishUserCode, int IsTouSu, decimal DealLimit, string DueAmount, string RatedWorkHour, string KPIRatio, string RatedWorkHourNumber, string EqId)
        {
            // Twenty parameters go to the procedure in the listed order. IsFinish and IsTouSu are
            // ints, DealLimit is a decimal and the type and duty fields are strings of size 50.
            DbParamters dbSP1 = new DbParamters();
            dbSP1.CommandText = "Proc_HSPR_IncidentAccept_IncidentDeal";
            dbSP1.CommandType = CommandType.StoredProcedure;
            dbSP1.ProcParamters = "@CommID,@IncidentID,@IncidentContent,@BigCorpTypeID,@BigCorpTypeCode,@FineTypeID,@FineTypeCode,@IncidentDuty,@DealSituation,@OverdueReason,@IsFinish,@FinishMan,@FinishUserCode,@IsTouSu,@DealLimit,@DueAmount,@RatedWorkHour,@KPIRatio,@RatedWorkHourNumber,@EqId";
            dbSP1.Add("CommID", CommID, SqlDbType.Int);
            dbSP1.Add("IncidentID", IncidentID, SqlDbType.BigInt);
            dbSP1.Add("IncidentContent", IncidentContent, 1000);
            dbSP1.Add("BigCorpTypeID", BigCorpTypeID, 50);
            dbSP1.Add("BigCorpTypeCode", BigCorpTypeCode, 50);
            dbSP1.Add("FineTypeID", FineTypeID, 50);
            dbSP1.Add("FineTypeCode", FineTypeCode, 50);
            dbSP1.Add("IncidentDuty", IncidentDuty, 50);
            dbSP1.Add("DealSituation", DealSituation, 500);
            dbSP1.Add("OverdueReason", OverdueReason, 50);
            dbSP1.Add("IsFinish", IsFinish, SqlDbType.Int);
            dbSP1.Add("FinishMan", FinishMan, 50);
            dbSP1.Add("FinishUserCode", FinishUserCode, 50);
            dbSP1.Add("IsTouSu", IsTouSu, SqlDbType.Int);
            dbSP1.Add("DealLimit", DealLimit, SqlDbType.Decimal);
            // DueAmount, RatedWorkHour, KPIRatio and RatedWorkHourNumber arrive as strings but are
            // declared Decimal, so the text given must be readable as a decimal. The two finish
            // methods below pass these four the same way.
            dbSP1.Add("DueAmount", DueAmount, SqlDbType.Decimal);
            dbSP1.Add("RatedWorkHour", RatedWorkHour, SqlDbType.Decimal);
            dbSP1.Add("KPIRatio", KPIRatio, SqlDbType.Decimal);
            dbSP1.Add("RatedWorkHourNumber", RatedWorkHourNumber, SqlDbType.Decimal);
            dbSP1.Add("EqId", EqId, 50);
            DAccess.Excute(dbSP1);
            Dispose();
        }

        /// <summary>
        /// 办结
        /// </summary>
        public void HSPR_IncidentAccept_IncidentFinish(int CommID, Int64 IncidentID, string FineTypeID, string FineTypeCode, string DealSituation, string OverdueReason, string FinishMan, string FinishUserCode, string DueAmount, string RatedWorkHour, string KPIRatio, string RatedWorkHourNumber, string EqId, decimal DealLimit, int IsFrees)
        {
            DbParamters dbSP1 = new DbParamters();
            // Takes the responsibility-analysis parameters minus the content, big-type, duty,
            // finish-flag and complaint-flag fields, and adds IsFrees. DealSituation and
            // OverdueReason are added without a size, unlike in the analysis call.
            dbSP1.CommandText = "Proc_HSPR_IncidentAccept_IncidentFinish";
            dbSP1.CommandType = CommandType.StoredProcedure;
            dbSP1.ProcParamters = "@CommID,@IncidentID,@FineTypeID,@FineTypeCode,@DealSituation,@OverdueReason,@FinishMan,@FinishUserCode,@DueAmount,@RatedWorkHour,@KPIRatio,@RatedWorkHourNumber,@EqId,@DealLimit,@IsFrees";
            dbSP1.Add("CommID", CommID, SqlDbType.Int);
            dbSP1.Add("IncidentID", IncidentID, SqlDbType.BigInt);
            dbSP1.Add("FineTypeID", FineTypeID, 50);
            dbSP1.Add("FineTypeCode", FineTypeCode, 50);
            dbSP1.Add("DealSituation", DealSituation);
            dbSP1.Add("OverdueReason", OverdueReason);
            dbSP1.Add("FinishMan", FinishMan, 50);
            dbSP1.Add("FinishUserCode", FinishUserCode, 50);
            dbSP1.Add("DueAmount", DueAmount, SqlDbType.Decimal);
            dbSP1.Add("RatedWorkHour", RatedWorkHour, SqlDbType.Decimal);
            dbSP1.Add("KPIRatio", KPIRatio, SqlDbType.Decimal);
            dbSP1.Add("RatedWorkHourNumber", RatedWorkHourNumber, SqlDbType.Decimal);
            dbSP1.Add("EqId", EqId, 50);
            dbSP1.Add("DealLimit", DealLimit, SqlDbType.Decimal);
            dbSP1.Add("IsFrees", IsFrees, SqlDbType.Int);
            DAccess.Excute(dbSP1);
            Dispose();
        }

        /// <summary>
        /// 办结，并且填入报告日期
        /// （功能：新装报表使用）
        /// </summary>
        public void HSPR_IncidentAccept_IncidentFinishBL(int CommID, Int64 IncidentID, string FineTypeID, string FineTypeCode, string DealSituation, string OverdueReason, string FinishMan, string FinishUserCode, string DueAmount, string RatedWorkHour, string KPIRatio, string RatedWorkHourNumber, string EqId, decimal DealLimit, int IsFrees, string MainEndDate)
        {
            DbParamters dbSP1 = new DbParamters();
            // Identical to HSPR_IncidentAccept_IncidentFinish except for the procedure name and
            // the extra MainEndDate. That value travels as text of size 100, not as a DateTime, so
            // its format is whatever the caller supplies.
            dbSP1.CommandText = "Proc_HSPR_IncidentAccept_IncidentFinish_BL";
            dbSP1.CommandType = CommandType.StoredProcedure;
            dbSP1.ProcParamters = "@CommID,@IncidentID,@FineTypeID,@FineTypeCode,@DealSituation,@OverdueReason,@FinishMan,@FinishUserCode,@DueAmount,@RatedWorkHour,@KPIRatio,@RatedWorkHourNumber,@EqId,@DealLimit,@IsFrees,@MainEndDate";
            dbSP1.Add("CommID", CommID, SqlDbType.Int);
            dbSP1.Add("IncidentID", IncidentID, SqlDbType.BigInt);
            dbSP1.Add("FineTypeID", FineTypeID, 50);
            dbSP1.Add("FineTypeCode", FineTypeCode, 50);
            dbSP1.Add("DealSituation", DealSituation);
            dbSP1.Add("OverdueReason", OverdueReason);
            dbSP1.Add("FinishMan", FinishMan, 50);
            dbSP1.Add("FinishUserCode", FinishUserCode, 50);
            dbSP1.Add("DueAmount", DueAmount, SqlDbType.Decimal);
            dbSP1.Add("RatedWorkHour", RatedWorkHour, SqlDbType.Decimal);
            dbSP1.Add("KPIRatio", KPIRatio, SqlDbType.Decimal);
            dbSP1.Add("RatedWorkHourNumber", RatedWorkHourNumber, SqlDbType.Decimal);
            dbSP1.Add("EqId", EqId, 50);
            dbSP1.Add("DealLimit", DealLimit, SqlDbType.Decimal);
            dbSP1.Add("IsFrees", IsFrees, SqlDbType.Int);
            dbSP1.Add("MainEndDate", MainEndDate, 100);
            DAccess.Excute(dbSP1);
            Dispose();
        }



        /// <summary>
        /// 关闭
        /// </summary>
        public void HSPR_IncidentCloseDeal_Update(ref TbHSPRIncidentAccept Item)
        {
            // The helper is called here with the statement name "UpdateClose" as a string rather
            // than a DbParamtersEnum value. The returned table is discarded.
            RDAHSPRIncidentAccept RD = new RDAHSPRIncidentAccept();
            RD.Item = Item;
            DbParamters dbsp = RD.SQLParamters("UpdateClose");
            DataTable da = DAccess.DataTable(dbsp);
            Dispose();
        }


        /// <summary>
        /// 取消办结
        /// </summary>
        public void HSPR_IncidentCancleFinish_Update(Int64 IncidentID, int CommID, string FinishGoBackReasons, string FinishGoBackUserCode, string FinishGoBackUser,
             DateTime LastFinishTime, string LastFinishUserCode, string LastFinishUser, string DealSituation)
        {
            // Sends who reversed the finish and why, together with the previous finish time and
            // finishing user. DealSituation is sized 3999, far larger than the other text fields,
            // and the table the procedure returns is not used.
            DbParamters dbSP1 = new DbParamters();
            dbSP1.CommandText = "Proc_HSPR_Incident_CancleFinish";
            dbSP1.CommandType = CommandType.StoredProcedure;
            dbSP1.ProcParamters = "@IncidentID,@CommID,@FinishGoBackReasons,@FinishGoBackUserCode,@FinishGoBackUser,@LastFinishTime,@LastFinishUserCode,@LastFinishUser,@DealSituation";
            dbSP1.Add("IncidentID", IncidentID, SqlDbType.BigInt);
            dbSP1.Add("CommID", CommID, SqlDbType.Int);
            dbSP1.Add("FinishGoBackReasons", FinishGoBackReasons, 1000);
            dbSP1.Add("FinishGoBackUserCode", FinishGoBackUserCode, 50);
            dbSP1.Add("FinishGoBackUser", FinishGoBackUser, 50);
            dbSP1.Add("LastFinishTime", LastFinishTime, SqlDbType.DateTime);
            dbSP1.Add("LastFinishUserCode", LastFinishUserCode, 50);
            dbSP1.Add("LastFinishUser", LastFinishUser, 50);
            dbSP1.Add("DealSituation", DealSituation, 3999);
            DataTable daReslut = DAccess.DataTable(dbSP1);
            Dispose();
        }

        /// <summary>
        /// 投诉一次登记(有回访成功)
        /// </summary>
        /// <param name="CommID">园区ID</param>
        /// <param name="CustID">客户编码</param>
        /// <param name="RoomID">房号编码</param>
        /// <param name="IncidentMan">联系人(投诉人)</param>
        /// <param name="IncidentContent">投诉内容</param>
        /// <param name="Phone">联系人电话</param>
        /// <param name="AdmiMan">经办人</param>
        public void HSPR_IncidentNewAccept_Insert(int CommID, string IncidentPlace, string CustID, string RoomID,
            string IncidentMan, string IncidentContent, string Phone, string AdmiMan, Int64 RegionalID)
        {
            // The Add calls follow the ProcParamters order. RegionalID is added without an
            // explicit type or size, unlike the other parameters, and Excute is used, so nothing
            // is read back.
            DbParamters dbSP1 = new DbParamters();
            dbSP1.CommandText = "Proc_HSPR_IncidentNewAccept_Insert";
            dbSP1.CommandType = CommandType.StoredProcedure;
            dbSP1.ProcParamters = "@CommID,@CustID,@RoomID,@IncidentMan,@IncidentContent,@Phone,@AdmiMan,@RegionalID";
            dbSP1.Add("CommID", CommID, 50);
            dbSP1.Add("CustID", CustID, 50);
            dbSP1.Add("RoomID", RoomID, 50);
            dbSP1.Add("IncidentMan", IncidentMan, 50);
            dbSP1.Add("IncidentContent", IncidentContent, 500);
            dbSP1.Add("Phone", Phone, 50);
            dbSP1.Add("AdmiMan", AdmiMan, 50);
            dbSP1.Add("RegionalID", RegionalID);
            DAccess.Excute(dbSP1);
            Dispose();
        }

        /// <summary>
        /// 投诉一次登记(无回访直接办结)
        /// </summary>
        public void HSPR_IncidentNewAccept_Insert(TbHSPRIncidentAcceptNew Item)
        {
            // Thirty-four of the thirty-five parameters come straight from the matching field of
            // Item, in the listed order. Adding a field needs a new name in the list and an Add at
            // the same position.
            DbParamters dbSP1 = new DbParamters();
            dbSP1.CommandText = "proc_hspr_IncidentAccept_InsertJH";
            dbSP1.CommandType = CommandType.StoredProcedure;
            dbSP1.ProcParamters = "@IncidentID,@DrClass,@CommID,@CustID,@RoomID,@TypeID,@IncidentNum,@IncidentPlace,@IncidentMan,@IncidentDate,@IncidentMode,@IncidentContent,@DealLimit,@DispLimit,@ReserveDate,@ReserveLimit,@Phone,@AdmiMan,@AdmiDate,@IsDelete,@RegionalID,@DispType,@IncidentImgs,@Duty,@IncidentSource,@BigCorpTypeID,@BigCorpTypeCode,@FineCorpTypeID,@FineCorpTypeCode,@RatedWorkHour,@RatedWorkHourNumber,@KPIRatio,@EqId,@IsTouSu,@TaskEqId";
            dbSP1.Add("IncidentID", Item.IncidentID);
            dbSP1.Add("DrClass", Item.DrClass);
            dbSP1.Add("CommID", Item.CommID);
            dbSP1.Add("CustID", Item.CustID, 50);
            dbSP1.Add("RoomID", Item.RoomID);
            dbSP1.Add("TypeID", Item.TypeID, 50);
            dbSP1.Add("IncidentNum", Item.IncidentNum, 50);
            dbSP1.Add("IncidentPlace", Item.IncidentPlace, 50);
            dbSP1.Add("IncidentMan", Item.IncidentMan, 50);
            dbSP1.Add("IncidentDate", Item.IncidentDate, 50);
            dbSP1.Add("IncidentMode", Item.IncidentMode, 50);
            dbSP1.Add("IncidentContent", Item.IncidentContent, 500);
            dbSP1.Add("DealLimit", Item.DealLimit);
            dbSP1.Add("DispLimit", Item.DispLimit);
            dbSP1.Add("ReserveDate", Item.ReserveDate);
            dbSP1.Add("ReserveLimit", Item.ReserveLimit);
            dbSP1.Add("Phone", Item.Phone);
            dbSP1.Add("AdmiMan", Item.AdmiMan);
            dbSP1.Add("AdmiDate", Item.AdmiDate);
            dbSP1.Add("IsDelete", Item.IsDelete);
            dbSP1.Add("RegionalID", Item.RegionalID);
            dbSP1.Add("DispType", Item.DispType);
            dbSP1.Add("IncidentImgs", Item.IncidentImgs);
            dbSP1.Add("Duty", Item.Duty);
            dbSP1.Add("IncidentSource", Item.IncidentSource);
            dbSP1.Add("BigCorpTypeID", Item.BigCorpTypeID);
            dbSP1.Add("BigCorpTypeCode", Item.BigCorpTypeCode);
            dbSP1.Add("FineCorpTypeID", Item.FineCorpTypeID);
            dbSP1.Add("FineCorpTypeCode", Item.FineCorpTypeCode);
            dbSP1.Add("RatedWorkHour", Item.RatedWorkHour);
            dbSP1.Add("RatedWorkHourNumber", Item.RatedWorkHourNumber);
            dbSP1.Add("KPIRatio", Item.KPIRatio);
            // EqId is always sent as an empty string and is not taken from Item. TaskEqId, two
            // lines below, does come from Item.
            dbSP1.Add("EqId", "");
            dbSP1.Add("IsTouSu", Item.IsTouSu);
            dbSP1.Add("TaskEqId", Item.TaskEqId);
            DataTable daReslut = DAccess.DataTable(dbSP1);
            Dispose();
        }

        /// <summary>
        /// 取消关闭
        /// </summary>
        public void HSPR_IncidentCancleCut_Update(Int64 IncidentID, int CommID, string CloseGoBackReasons, string CloseGoBackUserCode, string CloseGoBackUser,
           DateTime LastCutTime, string LastCutUserCode, string LastCutUser, string CloseSituation)
        {
            // Mirrors the cancel-finish call for closing. It sends the reversal reason and user
            // plus the last close time and closing user, with CloseSituation sized 3999, and the
            // returned table is not used.
            DbParamters dbSP1 = new DbParamters();
            dbSP1.CommandText = "Proc_HSPR_Incident_CancleClose";
            dbSP1.CommandType = CommandType.StoredProcedure;
            dbSP1.ProcParamters = "@IncidentID,@CommID,@CloseGoBackReasons,@CloseGoBackUserCode,@CloseGoBackUser,@LastCutTime,@LastCutUserCode,@LastCutUser,@CloseSituation";
            dbSP1.Add("IncidentID", IncidentID, SqlDbType.BigInt);
            dbSP1.Add("CommID", CommID, SqlDbType.Int);
            dbSP1.Add("CloseGoBackReasons", CloseGoBackReasons, 1000);
            dbSP1.Add("CloseGoBackUserCode", CloseGoBackUserCode, 50);
            dbSP1.Add("CloseGoBackUser", CloseGoBackUser, 50);
            dbSP1.Add("LastCutTime", LastCutTime, SqlDbType.DateTime);
            dbSP1.Add("LastCutUserCode", LastCutUserCode, 50);
            dbSP1.Add("LastCutUser", LastCutUser, 50);
            dbSP1.Add("CloseSituation", CloseSituation, 3999);
            DataTable daReslut = DAccess.DataTable(dbSP1);
            Dispose();
        }

        /// <summary>
        /// 投诉回访记录表添加
        /// </summary>
        public long HSPR_IncidentReply_Insert(ref TbHSPRIncidentReply Item)
        {
            // The insert statement's result table is expected to hold the new reply record's key
            // in its first cell, and that key becomes the return value.
            RDAHSPRIncidentReply RD = new RDAHSPRIncidentReply();
            RD.Item = Item;
            DbParamters dbsp = RD.SQLParamters(DbParamtersEnum.Insert);
            DataTable da = DAccess.DataTable(dbsp);
            Int64 jj = 0;
            // Any failure while reading the key gives 0. A null table or an empty one throws
            // inside the try, and a DBNull cell becomes "", which Convert.ToInt64 rejects. A first
            // cell holding 125 returns 125, so callers can treat 0 as "no key obtained".
            try
            {
                jj = Convert.ToInt64(da.Rows[0][0].ToString());
            }
            catch
            {
                jj = 0;
            }
            Dispose();
            return jj;
        }

        /// <summary>
        /// 投诉回访记录表修改
        /// </summary>
        public void HSPR_IncidentReply_Update(ref TbHSPRIncidentReply Item)
        {
            RDAHSPRIncidentReply RD = new RDAHSPRIncidentReply();
            RD.Item = Item;
            DbParamters dbsp = RD.SQLParamters(DbParamtersEnum.Update);
            DataTable da = DAccess.DataTable(dbsp);
            Dispose();
        }

        /// <summary>
        /// 更新客户等待回复
        /// </summary>
        public void HSPR_IncidentReply_WaitReply(ref TbHSPRIncidentReply Item)
        {
            // Only CommID and IncidentID are read from Item. None of the other reply fields reach
            // this procedure, and its result table is discarded.
            DbParamters dbSP1 = new DbParamters();
            dbSP1.CommandText = "Proc_HSPR_IncidentReply_WaitReply";
            dbSP1.CommandType = CommandType.StoredProcedure;
            dbSP1.ProcParamters = "@CommID,@IncidentID";
            dbSP1.Add("CommID", Item.CommID, SqlDbType.Int);
            dbSP1.Add("IncidentID", Item.IncidentID, SqlDbType.BigInt);
            DataTable daReslut = DAccess.DataTable(dbSP1);
            Dispose();
        }

        /// <summary>
        /// 删除回访记录表
        /// </summary>
        public void HSPR_IncidentReply_Delete(Int64 IID)
        {
            // The delete is keyed by IID alone, written onto the helper's own Item, so any other
            // values a caller might hold are ignored.
            RDAHSPRIncidentReply RD = new RDAHSPRIncidentReply();
            RD.Item.IID = IID;
            DbParamters dbsp = RD.SQLParamters(DbParamtersEnum.Delete);
            DataTable da = DAccess.DataTable(dbsp);
            Dispose();
        }

        /// <summary>
        /// 投诉回访记录表筛选
        /// </summary>
        public DataTable HSPR_IncidentReply_Filter(ref TbHSPRIncidentReply Item)
        {
            RDAHSPRIncidentReply RD = new RDAHSPRIncidentReply();
            RD.Item = Item;
            DbParamters dbsp = RD.SQLParamters(DbParamtersEnum.Filter);
            DataTable da = DAccess.DataTable(dbsp);
            Dispose();
            return da;
        }

        /// <summary>
        /// 回访记录保存内容
        /// </summary>
        public void HSPR_IncidentReply_UpdateMemo(Int64 IID, string ReplyMemo)
        {
            // Writes the memo text for one reply record by IID. ReplyMemo is sent as NVarChar with
            // no size given.
            DbParamters dbSP1 = new DbParamters();
            dbSP1.CommandText = "proc_HSPR_IncidentReply_UpdateMemo";
            dbSP1.CommandType = CommandType.StoredProcedure;
            dbSP1.ProcParamters = "@IID,@ReplyMemo";
            dbSP1.Add("IID", IID, SqlDbType.Int);
            dbSP1.Add("ReplyMemo", ReplyMemo, SqlDbType.NVarChar);
            DAccess.Excute(dbSP1);
            Dispose();
        }

        /// <summary>
        /// 用于计算投诉任务的用时
        /// </summary>
        /// <param name="sqlstr">查询语句</param>
        public DataTable GetIncidentRatedWorkHour(string sqlstr)
        {
            DbParamters dbSP1 = new DbParamters();
            // sqlstr is appended verbatim after WHERE, so it must be a complete, non-empty
            // condition. With an empty string the command would end in "WHERE " and fail at the
            // database.
            dbSP1.CommandText = "SELECT  * FROM View_HSPR_IncidentAcceptType_Filter WHERE " + sqlstr;
            dbSP1.CommandType = CommandType.Text;
            DataTable daReslut = DAccess.DataTable(dbSP1);
            Dispose();
            return daReslut;
        }



        /// <summary>
        /// 用于获取现场照片
        /// </summary>
        /// <param name="sqlstr">查询语句</param>
        public DataTable GetIncidentImage(string sqlstr)
        {
            DbParamters dbSP1 = new DbParamters();
            // Same text-query pattern against the adjunct table. The caller supplies the whole
            // condition, and all columns of the matching rows are returned.
            dbSP1.CommandText = "SELECT * FROM Tb_HSPR_IncidentAdjunct WHERE " + sqlstr;
            dbSP1.CommandType = CommandType.Text;
            DataTable daReslut = DAccess.DataTable(dbSP1);
            Dispose();
            return daReslut;
        }

        /// <summary>
        /// 回访结果修改
        /// </summary>
        public void HSPR_IncidentReply_ResultUpdate(ref TbHSPRIncidentReply Item)
        {
            RDAHSPRIncidentReply RD = new RDAHSPRIncidentReply();
            RD.Item = Item;
            // Uses the ResultUpdate statement for the whole Item. This is a separate generated
            // statement from the plain Update used by HSPR_IncidentReply_Update.
            DbParamters dbsp = RD.SQLParamters(DbParamtersEnum.ResultUpdate);
            DataTable da = DAccess.DataTable(dbsp);
            Dispose();
        }

        /// <summary>
        /// 投诉回访记录分页
        /// </summary>
        public DataTable HSPR_IncidentReply_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Pages the reply table itself, sorted and keyed by IID, with the same filter handling
            // and out-parameter order as the incident paging method.
            string TableNames = "Tb_HSPR_IncidentReply";
            string strFields = "*";
            string strOrderFields = "IID";
            int strOrder = 1;
            string sqlWhere = "";
            string MaxKeyName = "IID";
            int MaxKey = 0;
            sqlWhere = " ";
            sqlWhere += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, TableNames, strFields, PageSize, PageNo, strOrderFields, strOrder, sqlWhere, MaxKeyName, MaxKey);
            int aa = dt.Rows.Count;
            return dt;
        }

        /// <summary>
        /// 投诉回访记录分页
        /// </summary>
        public DataTable HSPR_IncidentReplyct_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Pages the reply filter view, using the "ct" column as both the sort field and the
            // key column. Filter handling and argument order are the same as the other two paging
            // methods.
            string TableNames = "view_HSPR_IncidentReply_Filter";
            string strFields = "*";
            string strOrderFields = "ct";
            int strOrder = 1;
            string sqlWhere = "";
            string MaxKeyName = "ct";
            int MaxKey = 0;
            sqlWhere = " ";
            sqlWhere += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, TableNames, strFields, PageSize, PageNo, strOrderFields, strOrder, sqlWhere, MaxKeyName, MaxKey);
            return dt;

        }

        /// <summary>
        /// 更新投诉 信息
        /// </summary>
        public void HSPR_Incident_UpdateAll(ref TbHSPRIncidentAccept Item)
        {
            // The helper builds the UpdateView statement from the whole Item, and the returned
            // table is discarded.
            RDAHSPRIncidentAccept RD = new RDAHSPRIncidentAccept();
            RD.Item = Item;
            DbParamters dbsp = RD.SQLParamters(DbParamtersEnum.UpdateView);
            DataTable da = DAccess.DataTable(dbsp);
            Dispose();
        }

        /// <summary>
        /// 重复投诉修改
        /// </summary>
        public void HSPR_IncidentAccept_ReWorkUpdate(ref TbHSPRIncidentAccept Item)
        {
            // Same flow with the ReWorkUpdate statement. The whole Item goes in and nothing is
            // read back.
            RDAHSPRIncidentAccept RD = new RDAHSPRIncidentAccept();
            RD.Item = Item;
            DbParamters dbsp = RD.SQLParamters(DbParamtersEnum.ReWorkUpdate);
            DataTable da = DAccess.DataTable(dbsp);
            Dispose();
        }


        /// <summary>
        /// 增加通知部门
        /// </summary>
        public void HSPR_IncidentCoordinate_Insert(ref TbHSPRIncidentCoordinate Item)
        {
            // Notified-department records follow the same helper flow: Insert, Update and Filter
            // take the whole item, Delete takes only its IID, and each runs through
            // DAccess.DataTable.
            RDAHSPRIncidentCoordinate RD = new RDAHSPRIncidentCoordinate();
            RD.Item = Item;
            DbParamters dbsp = RD.SQLParamters(DbParamtersEnum.Insert);
            DataTable da = DAccess.DataTable(dbsp);
            Dispose();
        }

        /// <summary>
        /// 修改通知部门
        /// </summary>
        public void HSPR_IncidentCoordinate_Update(ref TbHSPRIncidentCoordinate Item)
        {
            RDAHSPRIncidentCoordinate RD = new RDAHSPRIncidentCoordinate();
            RD.Item = Item;
            DbParamters dbsp = RD.SQLParamters(DbParamtersEnum.Update);
            DataTable da = DAccess.DataTable(dbsp);
            Dispose();
        }

        /// <summary>
        /// 删除通知部门
        /// </summary>
        public void HSPR_IncidentCoordinate_Delete(Int64 IID)
        {
            RDAHSPRIncidentCoordinate RD = new RDAHSPRIncidentCoordinate();
            RD.Item.IID = IID;
            // IID is the only field set before the Delete statement is built, so it alone decides
            // which record goes.
            DbParamters dbsp = RD.SQLParamters(DbParamtersEnum.Delete);
            DataTable da = DAccess.DataTable(dbsp);
            Dispose();
        }

        /// <summary>
        /// 查询通知部门
        /// </summary>
        public DataTable HSPR_IncidentCoordinate_Filter(ref TbHSPRIncidentCoordinate Item)
        {
            RDAHSPRIncidentCoordinate RD = new RDAHSPRIncidentCoordinate();
            RD.Item = Item;
            // Item serves as the filter template, and the matching rows are returned after
            // Dispose.
            DbParamters dbsp = RD.SQLParamters(DbParamtersEnum.Filter);
            DataTable da = DAccess.DataTable(dbsp);
            Dispose();
            return da;
        }

    }

}
