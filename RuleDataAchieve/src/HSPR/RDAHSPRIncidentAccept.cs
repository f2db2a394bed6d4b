/*
 * Maps operations on one incident record, held in Item, to stored-procedure calls. The enum
 * overload of SQLParamters selects among more than twenty procedures for inserting, updating parts
 * of the record, deleting, filtering and counting. It then attaches the full set of 83 column
 * values from Item regardless of which case ran. Filter-style cases first call GetFilterFields to
 * turn IncidentID and the record's SQLEx into a condition string. A second overload, keyed by a
 * string, handles the close-report update and adds only the eight values that call names. Callers
 * fill Item before asking for the parameters.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Text;
using System.EnterpriseServices;
using KernelDev.DataAccess;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// RDAHSPRIncidentAccept
    /// </summary>
    public class RDAHSPRIncidentAccept
    {
        /// <summary>
        /// Shared by both SQLParamters overloads through Item and read directly by GetFilterFields.
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRIncidentAccept mItem;

        /// <summary>
        /// RDAHSPRIncidentAccept
        /// </summary>
        public RDAHSPRIncidentAccept()
        {
            // Gives Item an empty record so parameters can be built before a caller assigns one.
            Item = new DBComTables.TELTEVIA.TbHSPRIncidentAccept();
        }

        #region "Item"
        /// <summary>
        /// Item
        /// </summary>
        /// <value>Item</value>
        /// <returns>Item</returns>
        /// <remarks>Item</remarks>
        public DBComTables.TELTEVIA.TbHSPRIncidentAccept Item
        {
            set { mItem = value; }
            get { return mItem; }
        }
        #endregion

        #region "SQL"
        /// <summary>
        /// SQL
        /// </summary>
        /// <param name="Type"></param>
        /// <returns></returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sb = new StringBuilder("");
            DbParamters section = new DbParamters();
            string sql = "";

            // Each case sets only CommandText, CommandType and the @-name list, except the
            // filter-style cases, which also add @SQLEx. Enum values without a case leave
            // CommandText unset, yet still receive all column values below.
            switch (Type)
            {
                //插入
                case DbParamtersEnum.Insert:

                    section.CommandText = "Proc_HSPR_IncidentAccept_Insert";
                    section.CommandType = CommandType.StoredProcedure;
                    // Unlike the planting and vegetation inserts, this list begins with
                    // @IncidentID, so the IncidentID already on Item is sent on insert as well.
                    section.ProcParamters = "@IncidentID,@CommID,@CustID,@RoomID,@TypeID,@IncidentNum,@IncidentPlace,@IncidentMan,@IncidentDate,@IncidentMode,@DealLimit,@IncidentContent,@ReserveDate,@ReserveLimit,@Phone,@AdmiMan,@AdmiDate,@DispType,@DispMan,@DispDate,@DealMan,@CoordinateNum,@EndDate,@MainStartDate,@MainEndDate,@DealSituation,@CustComments,@ServiceQuality,@ArticlesFacilities,@DealState,@IncidentMemo,@IsDelete,@Reasons,@RegionalID,@DeleteReasons,@DeleteDate,@TypeCode,@Signatory,@IsStatistics,@FinishUser,@DueAmount,@IsTell,@DeviceID,@PrintTime,@PrintCount,@PrintUserName,@IsReceipt,@ReceiptUserName,@LocationID,@IncidentImgs,@SignDate,@CallIncidentType,@EID,@DispUserCode,@TaskEqId,@ProcessIncidentImgs,@EmergencyDegree,@IsReWork,@ReWorkDate,@ReWorkCreater,@ReWorkContent,@ReceivingDate,@ArriveData,@Warranty,@SignatoryImg,@DispLimit,@DeleteUserCode,@KPToSMReasons,@KPToSMTime,@KPToSMUserCode,@IsReply,@ReplyResult,@ReplyeValuate,@IsClose,@CloseSituation,@CloseType,@CloseTime,@CloseUserCode,@NoNormalCloseReasons,@IsTouSu,@Duty,@DrClass,@IncidentSource";
                    break;

                //更新
                case DbParamtersEnum.Update:

                    section.CommandText = "Proc_HSPR_IncidentAccept_Update";
                    section.CommandType = CommandType.StoredProcedure;
                    // Same @-name list as Insert; only the procedure name differs.
                    section.ProcParamters = "@IncidentID,@CommID,@CustID,@RoomID,@TypeID,@IncidentNum,@IncidentPlace,@IncidentMan,@IncidentDate,@IncidentMode,@DealLimit,@IncidentContent,@ReserveDate,@ReserveLimit,@Phone,@AdmiMan,@AdmiDate,@DispType,@DispMan,@DispDate,@DealMan,@CoordinateNum,@EndDate,@MainStartDate,@MainEndDate,@DealSituation,@CustComments,@ServiceQuality,@ArticlesFacilities,@DealState,@IncidentMemo,@IsDelete,@Reasons,@RegionalID,@DeleteReasons,@DeleteDate,@TypeCode,@Signatory,@IsStatistics,@FinishUser,@DueAmount,@IsTell,@DeviceID,@PrintTime,@PrintCount,@PrintUserName,@IsReceipt,@ReceiptUserName,@LocationID,@IncidentImgs,@SignDate,@CallIncidentType,@EID,@DispUserCode,@TaskEqId,@ProcessIncidentImgs,@EmergencyDegree,@IsReWork,@ReWorkDate,@ReWorkCreater,@ReWorkContent,@ReceivingDate,@ArriveData,@Warranty,@SignatoryImg,@DispLimit,@DeleteUserCode,@KPToSMReasons,@KPToSMTime,@KPToSMUserCode,@IsReply,@ReplyResult,@ReplyeValuate,@IsClose,@CloseSituation,@CloseType,@CloseTime,@CloseUserCode,@NoNormalCloseReasons,@IsTouSu,@Duty,@DrClass,@IncidentSource";
                    break;

                //更新登记信息
                case DbParamtersEnum.UpdateLoginInfo:

                    section.CommandText = "Proc_HSPR_IncidentAccept_Update_Deal1";
                    section.CommandType = CommandType.StoredProcedure;
                    // This 14-name list is identical to the one UpdatePW uses, but the two cases
                    // call different procedures, Update_Deal1 here and Update_Deal there.
                    section.ProcParamters = "@IncidentID,@TypeID,@IncidentContent,@ReserveLimit,@DealMan,@MainEndDate,@DealSituation,@CustComments,@ServiceQuality,@ArticlesFacilities,@DealState,@IncidentMemo,@Signatory,@FinishUser";
                    break;

                //删除
                case DbParamtersEnum.Delete:

                    section.CommandText = "Proc_HSPR_IncidentAccept_Delete";
                    section.CommandType = CommandType.StoredProcedure;
                    // Besides the key, Delete sends DeleteDate, DeleteReasons and DispMan read
                    // from Item, so those fields determine what the procedure receives.
                    section.ProcParamters = "@IncidentID,@DeleteDate,@DeleteReasons,@DispMan";
                    break;

                //删除
                case DbParamtersEnum.DeleteAll:

                    // Calls an IncidentDeal procedure instead of an IncidentAccept one, passing
                    // only @IncidentID.
                    section.CommandText = "Proc_HSPR_IncidentDeal_Delete";
                    section.CommandType = CommandType.StoredProcedure;
                    section.ProcParamters = "@IncidentID";
                    break;

                //自定义条件
                case DbParamtersEnum.Filter:

                    section.CommandText = "Proc_HSPR_IncidentAccept_Filter";
                    section.CommandType = CommandType.StoredProcedure;
                    section.ProcParamters = "@SQLEx";
                    // GetFilterFields is called before the column values are added, but it reads
                    // mItem directly, so the result does not depend on that order.
                    sql = GetFilterFields();
                    section.Add("SQLEx", sql, 1000);
                    break;

                //重办自定义条件
                case DbParamtersEnum.ReWorkFilter:

                    section.CommandText = "Proc_HSPR_IncidentAccept_ReWorkFilter";
                    section.CommandType = CommandType.StoredProcedure;
                    section.ProcParamters = "@SQLEx";
                    sql = GetFilterFields();
                    // Reuses exactly the same filter text as Filter; only the procedure differs.
                    section.Add("SQLEx", sql, 1000);
                    break;

                //短信联动自定义条件
                case DbParamtersEnum.LiveFilter:

                    section.CommandText = "Proc_HSPR_IncidentSeach_Filter";
                    section.CommandType = CommandType.StoredProcedure;
                    section.ProcParamters = "@SQLEx";
                    sql = GetFilterFields();
                    // LiveFilter is the only case that adds @SQLEx with 4000 instead of 1000 as
                    // the third argument.
                    section.Add("SQLEx", sql, 4000);
                    break;

                //获取最大票号
                case DbParamtersEnum.GetMaxNum:

                    section.CommandText = "Proc_HSPR_IncidentAccept_GetMaxNum";
                    section.CommandType = CommandType.StoredProcedure;
                    // Combines @CommID with the filter text. CommID itself is added after the
                    // switch like every other column.
                    section.ProcParamters = "@CommID,@SQLEx";
                    sql = GetFilterFields();
                    section.Add("SQLEx", sql, 1000);
                    break;

                //获取最大票号
                case DbParamtersEnum.GetMaxNumComm:

                    section.CommandText = "Proc_HSPR_IncidentAccept_GetMaxIncidentNum";
                    section.CommandType = CommandType.StoredProcedure;
                    // Takes only @CommID and builds no filter text.
                    section.ProcParamters = "@CommID";
                    break;

                //下派
                case DbParamtersEnum.UpdateDown:

                    section.CommandText = "Proc_HSPR_IncidentAccept_Update_Assigned";
                    section.CommandType = CommandType.StoredProcedure;
                    // UpdateDown sends the dispatch fields together with @Reasons and @Duty.
                    section.ProcParamters = "@IncidentID,@IncidentContent,@DispType,@DispMan,@DispDate,@DealMan,@CoordinateNum,@TypeID,@Reasons,@Duty";
                    break;

                //管理刷新
                case DbParamtersEnum.UpdateActiveTime:

                    section.CommandText = "Proc_HSPR_IncidentAccept_Update_AssignedBath";
                    section.CommandType = CommandType.StoredProcedure;
                    // Compared with UpdateDown, this list adds @ReserveLimit and drops @Reasons
                    // and @Duty.
                    section.ProcParamters = "@IncidentID,@IncidentContent,@ReserveLimit,@DispType,@DispMan,@DispDate,@DealMan,@CoordinateNum,@TypeID";
                    break;

                //派工详情保存
                case DbParamtersEnum.UpdatePW:

                    section.CommandText = "Proc_HSPR_IncidentAccept_Update_Deal";
                    section.CommandType = CommandType.StoredProcedure;
                    section.ProcParamters = "@IncidentID,@TypeID,@IncidentContent,@ReserveLimit,@DealMan,@MainEndDate,@DealSituation,@CustComments,@ServiceQuality,@ArticlesFacilities,@DealState,@IncidentMemo,@Signatory,@FinishUser";
                    break;

                //保存并退出
                case DbParamtersEnum.UpdateView:

                    section.CommandText = "Proc_HSPR_IncidentAccept_Update_ALL";
                    section.CommandType = CommandType.StoredProcedure;
                    // Sends 16 names covering dispatch, processing dates, results and feedback,
                    // but no customer, room or type fields.
                    section.ProcParamters = "@IncidentID,@DispType,@DispMan,@DispDate,@DealMan,@CoordinateNum,@EndDate,@MainStartDate,@MainEndDate,@DealSituation,@DealState,@CustComments,@ServiceQuality,@ArticlesFacilities,@IncidentMemo,@Signatory";
                    break;

                //更新处置图片
                case DbParamtersEnum.UpdateProcessImgs:

                    section.CommandText = "Proc_HSPR_IncidentAccept_UpdateProcessImgs";
                    section.CommandType = CommandType.StoredProcedure;
                    section.ProcParamters = "@IncidentID,@ProcessIncidentImgs";
                    break;

                //获取紧急程度+自定义条件
                case DbParamtersEnum.GetSNum:

                    section.CommandText = "Proc_HSPR_IncidentAccept_GetSNum";
                    section.CommandType = CommandType.StoredProcedure;
                    section.ProcParamters = "@SQLEx";
                    sql = GetFilterFields();
                    section.Add("SQLEx", sql, 1000);
                    break;

                //更新派工单类型
                case DbParamtersEnum.UpdateDocType:

                    section.CommandText = "Proc_HSPR_IncidentAccept_Update_AssignedConversion";
                    section.CommandType = CommandType.StoredProcedure;
                    // Takes the first 22 names of the Insert list, through @CoordinateNum,
                    // followed by @Reasons, @RegionalID and @DeviceID.
                    section.ProcParamters = "@IncidentID,@CommID,@CustID,@RoomID,@TypeID,@IncidentNum,@IncidentPlace,@IncidentMan,@IncidentDate,@IncidentMode,@DealLimit,@IncidentContent,@ReserveDate,@ReserveLimit,@Phone,@AdmiMan,@AdmiDate,@DispType,@DispMan,@DispDate,@DealMan,@CoordinateNum,@Reasons,@RegionalID,@DeviceID";
                    break;

                //更新紧急程度
                case DbParamtersEnum.UpdateEmergencyDegree:

                    section.CommandText = "Proc_HSPR_IncidentAccept_UpdateEmergencyDegree";
                    section.CommandType = CommandType.StoredProcedure;
                    // Single-field update: the key plus EmergencyDegree, sent as an Int below.
                    section.ProcParamters = "@IncidentID,@EmergencyDegree";
                    break;

                //绑定设备名称
                case DbParamtersEnum.IncidentEqUpdate:

                    section.CommandText = "Proc_HSPR_IncidentAccept_EqUpdate";
                    section.CommandType = CommandType.StoredProcedure;
                    // Pairs the key with TaskEqId, which is added below with 36 as its third
                    // argument.
                    section.ProcParamters = "@IncidentID,@TaskEqId";
                    break;

                //执行设备过滤器
                case DbParamtersEnum.IncidentEqFilter:

                    section.CommandText = "Proc_HSPR_IncidentAccept_EqFilter";
                    section.CommandType = CommandType.StoredProcedure;
                    section.ProcParamters = "@SQLEx";
                    sql = GetFilterFields();
                    section.Add("SQLEx", sql, 1000);
                    break;

                //更新重办详情
                case DbParamtersEnum.ReWorkUpdate:

                    section.CommandText = "Proc_HSPR_IncidentAccept_UpdateReWork";
                    section.CommandType = CommandType.StoredProcedure;
                    // Sends the four rework fields with the key; ReWorkContent is added below with
                    // 4000.
                    section.ProcParamters = "@IncidentID,@IsReWork,@ReWorkDate,@ReWorkCreater,@ReWorkContent";
                    break;

                //收费专用-查询联动
                case DbParamtersEnum.FeesFilter:
                    section.CommandText = "Proc_HSPR_IncidentAccept_FeesFilter";
                    section.CommandType = CommandType.StoredProcedure;
                    section.ProcParamters = "@SQLEx";
                    // FeesFilter and Count also build their @SQLEx from GetFilterFields, with
                    // 1000.
                    sql = GetFilterFields();
                    section.Add("SQLEx", sql, 1000);
                    break;

                //接报故障个数
                case DbParamtersEnum.Count:
                    section.CommandText = "Proc_HSPR_IncidentAccept_Count";
                    section.CommandType = CommandType.StoredProcedure;
                    section.ProcParamters = "@SQLEx";
                    sql = GetFilterFields();
                    section.Add("SQLEx", sql, 1000);
                    break;
            }

            // All 83 values are added on every call of this overload, including cases whose list
            // names only one or two of them.
            section.Add("IncidentID", this.Item.IncidentID, SqlDbType.BigInt);
            section.Add("CommID", this.Item.CommID, SqlDbType.Int);
            section.Add("CustID", this.Item.CustID, SqlDbType.BigInt);
            section.Add("RoomID", this.Item.RoomID, SqlDbType.BigInt);
            // TypeID and Signatory are added with SqlDbType.NVarChar rather than a number, unlike
            // the other text columns.
            section.Add("TypeID", this.Item.TypeID, SqlDbType.NVarChar);
            section.Add("IncidentNum", this.Item.IncidentNum, 20);
            section.Add("IncidentPlace", this.Item.IncidentPlace, 20);
            section.Add("IncidentMan", this.Item.IncidentMan, 20);
            section.Add("IncidentDate", this.Item.IncidentDate, SqlDbType.DateTime);
            section.Add("IncidentMode", this.Item.IncidentMode, 20);
            section.Add("DealLimit", this.Item.DealLimit, SqlDbType.Int);
            section.Add("DispLimit", this.Item.DispLimit, SqlDbType.Int);
            section.Add("IncidentContent", this.Item.IncidentContent, 1000);
            section.Add("ReserveDate", this.Item.ReserveDate, SqlDbType.DateTime);
            section.Add("ReserveLimit", this.Item.ReserveLimit, SqlDbType.Int);
            section.Add("Phone", this.Item.Phone, 50);
            section.Add("AdmiMan", this.Item.AdmiMan, 20);
            section.Add("AdmiDate", this.Item.AdmiDate, SqlDbType.DateTime);
            section.Add("DispType", this.Item.DispType, SqlDbType.SmallInt);
            section.Add("DispMan", this.Item.DispMan, 20);
            section.Add("DispDate", this.Item.DispDate, SqlDbType.DateTime);
            section.Add("DealMan", this.Item.DealMan, 200);
            section.Add("CoordinateNum", this.Item.CoordinateNum, 20);
            section.Add("EndDate", this.Item.EndDate, SqlDbType.DateTime);
            section.Add("MainStartDate", this.Item.MainStartDate, SqlDbType.DateTime);
            section.Add("MainEndDate", this.Item.MainEndDate, SqlDbType.DateTime);
            section.Add("DealSituation", this.Item.DealSituation, 500);
            section.Add("DealState", this.Item.DealState, SqlDbType.SmallInt);
            section.Add("CustComments", this.Item.CustComments, 500);
            section.Add("ServiceQuality", this.Item.ServiceQuality, 50);
            section.Add("ArticlesFacilities", this.Item.ArticlesFacilities, 50);
            section.Add("IncidentMemo", this.Item.IncidentMemo, 100);
            section.Add("IsDelete", this.Item.IsDelete, SqlDbType.SmallInt);
            section.Add("Reasons", this.Item.Reasons, 200);
            section.Add("RegionalID", this.Item.RegionalID, SqlDbType.BigInt);
            section.Add("LocationID", this.Item.LocationID, SqlDbType.BigInt);
            section.Add("Signatory", this.Item.Signatory, SqlDbType.NVarChar);
            section.Add("FinishUser", this.Item.FinishUser, 20);
            section.Add("DeviceID", this.Item.DeviceID, SqlDbType.BigInt);
            section.Add("IncidentImgs", this.Item.IncidentImgs, 4000);
            section.Add("CallIncidentType", this.Item.CallIncidentType, 50);
            section.Add("TaskEqId", this.Item.TaskEqId, 36);
            section.Add("ProcessIncidentImgs", this.Item.ProcessIncidentImgs, 4000);
            section.Add("EmergencyDegree", this.Item.EmergencyDegree, SqlDbType.Int);
            section.Add("IsReWork", this.Item.IsReWork, SqlDbType.Int);
            section.Add("ReWorkDate", this.Item.ReWorkDate, SqlDbType.DateTime);
            section.Add("ReWorkCreater", this.Item.ReWorkCreater, 50);
            section.Add("ReWorkContent", this.Item.ReWorkContent, 4000);
            section.Add("DeleteReasons", this.Item.DeleteReasons, 200);
            section.Add("DeleteDate", this.Item.DeleteDate, SqlDbType.DateTime);
            section.Add("TypeCode", this.Item.TypeCode, 4000);
            section.Add("IsStatistics", this.Item.IsStatistics, SqlDbType.SmallInt);
            // DueAmount is the only value sent as Decimal.
            section.Add("DueAmount", this.Item.DueAmount, SqlDbType.Decimal);
            section.Add("IsTell", this.Item.IsTell, SqlDbType.SmallInt);
            section.Add("PrintTime", this.Item.PrintTime, SqlDbType.DateTime);
            section.Add("PrintCount", this.Item.PrintCount, SqlDbType.Int);
            section.Add("PrintUserName", this.Item.PrintUserName, 20);
            section.Add("IsReceipt", this.Item.IsReceipt, SqlDbType.Int);
            section.Add("ReceiptUserName", this.Item.ReceiptUserName, 50);
            section.Add("SignDate", this.Item.SignDate, SqlDbType.DateTime);
            section.Add("EID", this.Item.EID, 50);
            section.Add("DispUserCode", this.Item.DispUserCode, 50);
            section.Add("ReceivingDate", this.Item.ReceivingDate, SqlDbType.DateTime);
            section.Add("ArriveData", this.Item.ArriveData, SqlDbType.DateTime);
            section.Add("Warranty", this.Item.Warranty, 30);
            section.Add("SignatoryImg", this.Item.SignatoryImg, 200);
            section.Add("DeleteUserCode", this.Item.DeleteUserCode, 50);
            section.Add("KPToSMReasons", this.Item.KPToSMReasons, 500);
            section.Add("KPToSMTime", this.Item.KPToSMTime, SqlDbType.DateTime);
            section.Add("KPToSMUserCode", this.Item.KPToSMUserCode, 50);
            section.Add("IsReply", this.Item.IsReply, SqlDbType.Int);
            section.Add("ReplyResult", this.Item.ReplyResult, 50);
            section.Add("ReplyeValuate", this.Item.ReplyeValuate, 500);
            section.Add("IsClose", this.Item.IsClose, SqlDbType.Int);
            section.Add("CloseSituation", this.Item.CloseSituation, 500);
            section.Add("CloseType", this.Item.CloseType, SqlDbType.Int);
            section.Add("CloseTime", this.Item.CloseTime, SqlDbType.DateTime);
            section.Add("CloseUserCode", this.Item.CloseUserCode, 50);
            section.Add("NoNormalCloseReasons", this.Item.NoNormalCloseReasons, 500);
            section.Add("IsTouSu", this.Item.IsTouSu, SqlDbType.Int);
            section.Add("Duty", this.Item.Duty, 30);
            section.Add("DrClass", this.Item.DrClass, SqlDbType.Int);
            section.Add("IncidentSource", this.Item.IncidentSource, 30);
    
            return section;
        }


        /// <summary>
        /// SQL
        /// </summary>
        /// <param name="Type"></param>
        /// <returns></returns>
        public DbParamters SQLParamters(string Type)
        {
            // Only the exact, case-sensitive string "UpdateClose" matches. Any other string, or
            // null, skips the switch and returns a DbParamters with no command text and no values.
            StringBuilder sb = new StringBuilder("");
            DbParamters section = new DbParamters();
            switch (Type)
            {
                //更新服务关闭上报
                case "UpdateClose":
                    section.CommandText = "Proc_HSPR_IncidentAccept_IncidentClose";
                    section.CommandType = CommandType.StoredProcedure;
                    // Unlike the enum overload, this case adds its eight values itself, including
                    // CloseUser, which the enum overload never adds. Text fields are typed
                    // NVarChar here instead of taking a number.
                    section.ProcParamters = "@CommID,@IncidentID,@CloseUserCode,@CloseUser,@CloseSituation,@CloseType,@IsClose,@NoNormalCloseReasons";
                    section.Add("CommID", this.Item.CommID, SqlDbType.Int);
                    section.Add("IncidentID", this.Item.IncidentID, SqlDbType.BigInt);
                    section.Add("CloseUserCode", this.Item.CloseUserCode, SqlDbType.NVarChar);
                    section.Add("CloseUser", this.Item.CloseUser, SqlDbType.NVarChar);
                    section.Add("CloseSituation", this.Item.CloseSituation, SqlDbType.NVarChar);
                    section.Add("CloseType", this.Item.CloseType, SqlDbType.Int);
                    section.Add("IsClose", this.Item.IsClose, SqlDbType.Int);
                    section.Add("NoNormalCloseReasons", this.Item.NoNormalCloseReasons, SqlDbType.NVarChar);
                    break;
            }
            return section;
        }

        #endregion

        #region "URL参数拼接"
        /// <summary>
        /// GetFilterFields
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder sb = new StringBuilder("");

            // Any nonzero IncidentID, negative ones included, adds a condition.
            if (mItem.IncidentID != 0)
            {
                // The ID is wrapped in single quotes; for example, 42 becomes " And
                // IncidentID='42'".
                sb.Append(" And IncidentID='" + mItem.IncidentID.ToString() + "'");
            }

            if (mItem.SQLEx != null)
            {
                sb.Append(mItem.SQLEx.ToString());
            }

            // Example: IncidentID 42 and SQLEx " And CommID=5" return " And IncidentID='42' And
            // CommID=5"; IncidentID 0 with a null SQLEx returns an empty string.
            return sb.ToString();
        }
        #endregion
    }
}
