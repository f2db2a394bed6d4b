/*
 * Turns the incident record held in Item into a DbParamters set for one of the HSPR incident
 * stored procedures. The enum overload sets the procedure name and @-name list for the chosen
 * operation. It then adds every field of Item, so each case only changes which names ProcParamters
 * lists. The string overload handles only the close operation and adds just the seven parameters
 * that call names. For Filter and GetMaxNum, GetFilterFields builds a condition string from
 * IncidentID and SQLEx, sent as SQLEx with size 1000.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using DBComTables.TELTEVIA;
using KernelDev.DataAccess;

namespace RuleDataAchieve.HSPR
{
    public class RDAHSPRIncidentAcceptNew
    {
        /// <summary>
        /// Backing field for Item. Both SQLParamters overloads and GetFilterFields read it, so it
        /// must be set before either overload is called.
        /// </summary>
        private TbHSPRIncidentAcceptNew mItem;

        public RDAHSPRIncidentAcceptNew()
        {
            // Starts with an empty record so a fresh instance can build parameters without a
            // caller assigning Item.
            Item = new TbHSPRIncidentAcceptNew();
        }

        public TbHSPRIncidentAcceptNew Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQLTxt = new StringBuilder("");
            DbParamters Parm = new DbParamters();

            String FilterFields = "";
            // Every case below only sets the command. No case adds field parameters except SQLEx,
            // which is added inside the Filter and GetMaxNum cases.
            switch (Type)
            {
                #region created
                // Insert names nearly every field of Item. IncidentID is among them, so the caller
                // supplies it in Item.
                case DbParamtersEnum.Insert:
                    Parm.CommandText = "Proc_HSPR_IncidentAccept_Insert";
                    Parm.CommandType = CommandType.StoredProcedure;
                    Parm.ProcParamters = "@IncidentID,@CommID,@CustID,@RoomID,@DrClass,@TypeID,@IncidentNum,@IncidentPlace,@IncidentMan,@IncidentDate,@IncidentMode,@DealLimit,@IncidentContent,@ReserveDate,@ReserveLimit,@Phone,@AdmiMan,@AdmiDate,@DispType,@DispMan,@DispDate,@DealMan,@CoordinateNum,@EndDate,@MainStartDate,@MainEndDate,@DealSituation,@CustComments,@ServiceQuality,@ArticlesFacilities,@DealState,@IncidentMemo,@IsDelete,@Reasons,@RegionalID,@DeleteReasons,@DeleteDate,@TypeCode,@Signatory,@IsStatistics,@FinishUser,@DueAmount,@IsTell,@DeviceID,@PrintTime,@PrintCount,@PrintUserName,@IsReceipt,@ReceiptUserName,@LocationID,@IncidentImgs,@SignDate,@CallIncidentType,@EID,@DispUserCode,@TaskEqId,@ProcessIncidentImgs,@EmergencyDegree,@IsReWork,@ReWorkDate,@ReWorkCreater,@ReWorkContent,@ReceivingDate,@ArriveData,@Warranty,@SignatoryImg,@DispLimit,@DeleteUserCode,@KPToSMReasons,@KPToSMTime,@KPToSMUserCode,@IsReply,@ReplyResult,@ReplyeValuate,@IsClose,@CloseSituation,@CloseType,@CloseTime,@CloseUserCode,@NoNormalCloseReasons,@IsTouSu,@Duty,@IncidentSource,@BigCorpTypeID,@BigCorpTypeCode,@FineCorpTypeID,@FineCorpTypeCode,@RatedWorkHour,@RatedWorkHourNumber,@KPIRatio,@DealResult,@OverdueReason,@IsFee,@IsFinish,@FinishDate,@FinishUserCode";
                    break;
                // Update changes only content, number, handler, duty and type, keyed by
                // IncidentID. The other fields are still added below but not named here.
                case DbParamtersEnum.Update:
                    Parm.CommandText = "Proc_HSPR_IncidentAccept_Update";
                    Parm.CommandType = CommandType.StoredProcedure;
                    Parm.ProcParamters = "@IncidentID,@IncidentNum,@IncidentContent,@DealMan,@Duty,@TypeID";
                    break;
                // Delete passes a date and reason with the key. DeleteMan and DeleteManCode are
                // not in this list; DispMan is.
                case DbParamtersEnum.Delete:
                    Parm.CommandText = "Proc_HSPR_IncidentAccept_Delete";
                    Parm.CommandType = CommandType.StoredProcedure;
                    Parm.ProcParamters = "@IncidentID,@DeleteDate,@DeleteReasons,@DispMan";
                    break;
                case DbParamtersEnum.Filter:
                    Parm.CommandText = "Proc_HSPR_IncidentAccept_Filter";
                    Parm.CommandType = CommandType.StoredProcedure;
                    Parm.ProcParamters = "@SQLEx";
                    FilterFields = GetFilterFields();
                    Parm.Add("SQLEx", FilterFields, 1000);
                    break;
                // Passes only the incident key and TaskEqId, the 36-character equipment reference.
                case DbParamtersEnum.IncidentEqUpdate:
                    Parm.CommandText = "Proc_HSPR_IncidentAccept_EqUpdate";
                    Parm.CommandType = CommandType.StoredProcedure;
                    Parm.ProcParamters = "@IncidentID,@TaskEqId";
                    break;
                // Unlike Filter, this call also names CommID, together with the condition string
                // from GetFilterFields.
                case DbParamtersEnum.GetMaxNum:
                    Parm.CommandText = "Proc_HSPR_IncidentAccept_GetMaxNum";
                    Parm.CommandType = CommandType.StoredProcedure;
                    Parm.ProcParamters = "@CommID,@SQLEx";
                    FilterFields = GetFilterFields();
                    Parm.Add("SQLEx", FilterFields, 1000);
                    break;
                // This enum value maps to the Update_AssignedBath procedure. The dispatch fields
                // it names match UpdateDown, minus Reasons, Duty, the corp type and the limits.
                case DbParamtersEnum.UpdateActiveTime:
                    Parm.CommandText = "Proc_HSPR_IncidentAccept_Update_AssignedBath";
                    Parm.CommandType = CommandType.StoredProcedure;
                    Parm.ProcParamters = "@IncidentID,@IncidentContent,@ReserveLimit,@DispType,@DispMan,@DispDate,@DealMan,@CoordinateNum,@TypeID";
                    break;
                // The widest dispatch update. It is the only list here naming DealManCode and
                // DispRemarks, both added at the end of the block below.
                case DbParamtersEnum.UpdateDown:
                    Parm.CommandText = "Proc_HSPR_IncidentAccept_Update_Assigned";
                    Parm.CommandType = CommandType.StoredProcedure;
                    Parm.ProcParamters = "@IncidentID,@IncidentContent,@DispType,@DispMan,@DispDate,@DealMan,@DealManCode,@CoordinateNum,@TypeID,@Reasons,@Duty,@BigCorpTypeID,@BigCorpTypeCode,@IsTouSu,@DealLimit,@DispRemarks";
                    break;
                #endregion
            }
            // From here every field of Item is added whatever Type was. The number after a string
            // field is its size, for example 20 for IncidentNum and 1000 for IncidentContent.
            Parm.Add("IncidentID", Item.IncidentID, SqlDbType.BigInt);
            Parm.Add("CommID", Item.CommID, SqlDbType.Int);
            Parm.Add("CustID", Item.CustID, SqlDbType.BigInt);
            Parm.Add("RoomID", Item.RoomID, SqlDbType.BigInt);
            // TypeID goes as NVarChar with no size, as does Signatory below.
            Parm.Add("TypeID", Item.TypeID, System.Data.SqlDbType.NVarChar);
            Parm.Add("IncidentNum", Item.IncidentNum, 20);
            Parm.Add("IncidentPlace", Item.IncidentPlace, 20);
            Parm.Add("IncidentMan", Item.IncidentMan, 20);
            Parm.Add("IncidentDate", Item.IncidentDate, SqlDbType.DateTime);
            Parm.Add("IncidentMode", Item.IncidentMode, 20);
            Parm.Add("DealLimit", Item.DealLimit, SqlDbType.Int);
            Parm.Add("DispLimit", Item.DispLimit, SqlDbType.Int);
            Parm.Add("IncidentContent", Item.IncidentContent, 1000);
            Parm.Add("ReserveDate", Item.ReserveDate, SqlDbType.DateTime);
            Parm.Add("ReserveLimit", Item.ReserveLimit, SqlDbType.Int);
            Parm.Add("Phone", Item.Phone, 50);
            Parm.Add("AdmiMan", Item.AdmiMan, 20);
            Parm.Add("AdmiDate", Item.AdmiDate, SqlDbType.DateTime);
            Parm.Add("DispType", Item.DispType, SqlDbType.SmallInt);
            Parm.Add("DispMan", Item.DispMan, 20);
            Parm.Add("DispDate", Item.DispDate, SqlDbType.DateTime);
            Parm.Add("DealMan", Item.DealMan, 200);
            Parm.Add("CoordinateNum", Item.CoordinateNum, 20);
            Parm.Add("EndDate", Item.EndDate, SqlDbType.DateTime);
            Parm.Add("MainStartDate", Item.MainStartDate, SqlDbType.DateTime);
            Parm.Add("MainEndDate", Item.MainEndDate, SqlDbType.DateTime);
            Parm.Add("DealSituation", Item.DealSituation, 500);
            Parm.Add("DealState", Item.DealState, SqlDbType.SmallInt);
            Parm.Add("CustComments", Item.CustComments, 500);
            Parm.Add("ServiceQuality", Item.ServiceQuality, 50);
            Parm.Add("ArticlesFacilities", Item.ArticlesFacilities, 50);
            Parm.Add("IncidentMemo", Item.IncidentMemo, 100);
            Parm.Add("IsDelete", Item.IsDelete, SqlDbType.SmallInt);
            Parm.Add("Reasons", Item.Reasons, 200);
            Parm.Add("RegionalID", Item.RegionalID, SqlDbType.BigInt);
            Parm.Add("LocationID", Item.LocationID, SqlDbType.BigInt);
            Parm.Add("Signatory", Item.Signatory, System.Data.SqlDbType.NVarChar);
            Parm.Add("FinishUser", Item.FinishUser, 20);
            Parm.Add("DeviceID", Item.DeviceID, SqlDbType.BigInt);
            // Image lists and rework content take the largest size used here, 4000, as does
            // TypeCode.
            Parm.Add("IncidentImgs", Item.IncidentImgs, 4000);
            Parm.Add("CallIncidentType", Item.CallIncidentType, 50);
            Parm.Add("TaskEqId", Item.TaskEqId, 36);
            Parm.Add("ProcessIncidentImgs", Item.ProcessIncidentImgs, 4000);
            Parm.Add("EmergencyDegree", Item.EmergencyDegree, SqlDbType.Int);
            Parm.Add("IsReWork", Item.IsReWork, SqlDbType.Int);
            Parm.Add("ReWorkDate", Item.ReWorkDate, SqlDbType.DateTime);
            Parm.Add("ReWorkCreater", Item.ReWorkCreater, 50);
            Parm.Add("ReWorkContent", Item.ReWorkContent, 4000);
            Parm.Add("DeleteReasons", Item.DeleteReasons, 200);
            Parm.Add("DeleteDate", Item.DeleteDate, SqlDbType.DateTime);
            Parm.Add("TypeCode", Item.TypeCode, 4000);
            Parm.Add("IsStatistics", Item.IsStatistics, SqlDbType.SmallInt);
            // Money and work-hour figures, here and in RatedWorkHour through KPIRatio, go as
            // Decimal with no precision set.
            Parm.Add("DueAmount", Item.DueAmount, SqlDbType.Decimal);
            Parm.Add("IsTell", Item.IsTell, SqlDbType.SmallInt);
            Parm.Add("PrintTime", Item.PrintTime, SqlDbType.DateTime);
            Parm.Add("PrintCount", Item.PrintCount, SqlDbType.Int);
            Parm.Add("PrintUserName", Item.PrintUserName, 20);
            Parm.Add("IsReceipt", Item.IsReceipt, SqlDbType.Int);
            Parm.Add("ReceiptUserName", Item.ReceiptUserName, 50);
            Parm.Add("SignDate", Item.SignDate, SqlDbType.DateTime);
            Parm.Add("EID", Item.EID, 50);
            Parm.Add("DispUserCode", Item.DispUserCode, 50);
            Parm.Add("ReceivingDate", Item.ReceivingDate, SqlDbType.DateTime);
            Parm.Add("ArriveData", Item.ArriveData, SqlDbType.DateTime);
            Parm.Add("Warranty", Item.Warranty, 30);
            Parm.Add("SignatoryImg", Item.SignatoryImg, 200);
            Parm.Add("DeleteUserCode", Item.DeleteUserCode, 50);
            Parm.Add("KPToSMReasons", Item.KPToSMReasons, 500);
            Parm.Add("KPToSMTime", Item.KPToSMTime, SqlDbType.DateTime);
            Parm.Add("KPToSMUserCode", Item.KPToSMUserCode, 50);
            Parm.Add("IsReply", Item.IsReply, SqlDbType.Int);
            Parm.Add("ReplyResult", Item.ReplyResult, 50);
            Parm.Add("ReplyeValuate", Item.ReplyeValuate, 500);
            Parm.Add("IsClose", Item.IsClose, SqlDbType.Int);
            Parm.Add("CloseSituation", Item.CloseSituation, 500);
            Parm.Add("CloseType", Item.CloseType, SqlDbType.Int);
            Parm.Add("CloseTime", Item.CloseTime, SqlDbType.DateTime);
            Parm.Add("CloseUserCode", Item.CloseUserCode, 50);
            Parm.Add("NoNormalCloseReasons", Item.NoNormalCloseReasons, 500);
            Parm.Add("IsTouSu", Item.IsTouSu, SqlDbType.Int);
            Parm.Add("Duty", Item.Duty, 30);
            Parm.Add("DrClass", Item.DrClass, SqlDbType.Int);
            Parm.Add("IncidentSource", Item.IncidentSource, 30);
            Parm.Add("BigCorpTypeID", Item.BigCorpTypeID, SqlDbType.BigInt);
            Parm.Add("BigCorpTypeCode", Item.BigCorpTypeCode, 50);
            Parm.Add("FineCorpTypeID", Item.FineCorpTypeID, SqlDbType.BigInt);
            Parm.Add("FineCorpTypeCode", Item.FineCorpTypeCode, 50);
            Parm.Add("RatedWorkHour", Item.RatedWorkHour, SqlDbType.Decimal);
            Parm.Add("RatedWorkHourNumber", Item.RatedWorkHourNumber, SqlDbType.Decimal);
            Parm.Add("KPIRatio", Item.KPIRatio, SqlDbType.Decimal);
            Parm.Add("DealResult", Item.DealResult, 500);
            Parm.Add("OverdueReason", Item.OverdueReason, 100);
            Parm.Add("IsFee", Item.IsFee, SqlDbType.Int);
            Parm.Add("IsFinish", Item.IsFinish, SqlDbType.Int);
            Parm.Add("FinishDate", Item.FinishDate, SqlDbType.DateTime);
            Parm.Add("FinishUserCode", Item.FinishUserCode, 50);
            Parm.Add("DealManCode", Item.DealManCode, 50);

            // DeleteMan and DeleteManCode are added with size 20 though no ProcParamters list in
            // this class names them.
            Parm.Add("DeleteMan", Item.DeleteMan, 20);
            Parm.Add("DeleteManCode", Item.DeleteManCode, 20);
            // DispRemarks is added by name and value only, with no type or size.
            Parm.Add("DispRemarks", Item.DispRemarks);

            return Parm;
        }

        /// <summary>
        /// Handles only "UpdateClose". Any other string returns a DbParamters with no command set
        /// and no parameters. Unlike the enum overload, it adds only the seven parameters it names.
        /// </summary>
        public DbParamters SQLParamters(string Type)
        {
            StringBuilder SQLTxt = new StringBuilder("");
            DbParamters Parm = new DbParamters();

            switch (Type)
            {
                // The close call uses CommID, the key, the closing user and the close outcome
                // fields, which must all be filled in Item first.
                case "UpdateClose":
                    Parm.CommandText = "Proc_HSPR_IncidentAccept_IncidentClose";
                    Parm.CommandType = CommandType.StoredProcedure;
                    Parm.ProcParamters = "@CommID,@IncidentID,@CloseUserCode,@CloseSituation,@CloseType,@IsClose,@NoNormalCloseReasons";
                    Parm.Add("CommID", Item.CommID, SqlDbType.Int);
                    Parm.Add("IncidentID", Item.IncidentID, SqlDbType.BigInt);
                    // The string close fields go as NVarChar with no size, unlike the sized
                    // strings in the enum overload.
                    Parm.Add("CloseUserCode", Item.CloseUserCode, SqlDbType.NVarChar);
                    Parm.Add("CloseSituation", Item.CloseSituation, SqlDbType.NVarChar);
                    Parm.Add("CloseType", Item.CloseType, SqlDbType.Int);
                    Parm.Add("IsClose", Item.IsClose, SqlDbType.Int);
                    Parm.Add("NoNormalCloseReasons", Item.NoNormalCloseReasons, SqlDbType.NVarChar);
                    break;
            }


            return Parm;
        }


        /// <summary>
        /// Builds the condition text for Filter and GetMaxNum from IncidentID and SQLEx.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder SQLTxt = new StringBuilder("");

            // An IncidentID of zero adds no condition. For example, 1001 gives " And
            // IncidentID='1001'".
            if (mItem.IncidentID != 0)
            {
                SQLTxt.Append(" And IncidentID='" + mItem.IncidentID.ToString() + "'");
            }
            // SQLEx is appended as given. For example, IncidentID 1001 with SQLEx " And CommID=3"
            // yields " And IncidentID='1001' And CommID=3".
            if (mItem.SQLEx != null)
            {
                SQLTxt.Append(mItem.SQLEx.ToString());
            }
            return SQLTxt.ToString();
        }

    }
}
