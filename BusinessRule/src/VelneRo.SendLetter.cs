/*
 * Wraps the stored procedures of a payment-reminder letter workflow, plus four paged reads. The
 * SendLetterSearch methods work on one CommID and UserCode over a due-date window of FeeDueDate1,
 * FeeDueDate2 and CutEndDate, and four of them also take an OffsetType. Most SendLetterDetail and
 * DetailCus methods act on one SendLetterID, while the selection-flag pair works on one IID or on
 * a SQLEx-chosen set. Each write builds a DbParamters, runs Excute and then calls Dispose on this
 * instance. The four CutPage readers instead hand a view name to GetProcCutPages and call no
 * Dispose.
 */
using System;
using System.Data;
using KernelDev.DataAccess;

namespace BusinessRule
{
    /// <summary>
    /// 催缴函(SendLetter)
    /// </summary>
    public partial class VelneRo
    {
        /// <summary>
        /// FeesDateType is an int in C# but is sent as SmallInt, so only values from -32768 to
        /// 32767 can be represented; the three dates are strings tagged DateTime and are not parsed
        /// here.
        /// </summary>
        public void HSPR_SendLetterSearch_PrecPaidUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string CutEndDate, int FeesDateType)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_HSPR_SendLetterSearch_PrecPaidUpdate";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType";
            // UserCode is a string added with 20, the same figure SearchUserCode gets in the
            // receipts report wrappers.
            P.Add("CommID", CommID, SqlDbType.Int);
            P.Add("UserCode", UserCode, 20);
            P.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            P.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            P.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            P.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            DAccess.Excute(P);
            this.Dispose();
        }

        /// <summary>
        /// Takes the same window and FeesDateType as PrecPaidUpdate plus OffsetType, also as
        /// SmallInt; the four Offset methods share this exact argument list and differ only in
        /// CommandText.
        /// </summary>
        public void HSPR_SendLetterSearch_OffsetPreUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string CutEndDate, int FeesDateType, int OffsetType)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_HSPR_SendLetterSearch_OffsetPreUpdate";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType,@OffsetType";
            P.Add("CommID", CommID, SqlDbType.Int);
            P.Add("UserCode", UserCode, 20);
            P.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            P.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            P.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            P.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            P.Add("OffsetType", OffsetType, SqlDbType.SmallInt);
            DAccess.Excute(P);
            this.Dispose();
        }

        /// <summary>
        /// Pre variant with Del in its procedure name; its arguments are identical to
        /// OffsetPreUpdate.
        /// </summary>
        public void HSPR_SendLetterSearch_OffsetPreDelUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string CutEndDate, int FeesDateType, int OffsetType)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_HSPR_SendLetterSearch_OffsetPreDelUpdate";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType,@OffsetType";
            P.Add("CommID", CommID, SqlDbType.Int);
            P.Add("UserCode", UserCode, 20);
            P.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            P.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            P.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            P.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            P.Add("OffsetType", OffsetType, SqlDbType.SmallInt);
            DAccess.Excute(P);
            this.Dispose();
        }

        /// <summary>
        /// Waiv counterpart of OffsetPreUpdate, with the same seven arguments.
        /// </summary>
        public void HSPR_SendLetterSearch_OffsetWaivUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string CutEndDate, int FeesDateType, int OffsetType)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_HSPR_SendLetterSearch_OffsetWaivUpdate";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType,@OffsetType";
            P.Add("CommID", CommID, SqlDbType.Int);
            P.Add("UserCode", UserCode, 20);
            P.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            P.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            P.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            P.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            P.Add("OffsetType", OffsetType, SqlDbType.SmallInt);
            DAccess.Excute(P);
            this.Dispose();
        }

        /// <summary>
        /// Waiv variant with Del in its procedure name; nothing in this code links it to
        /// OffsetWaivUpdate or sets the order they run in.
        /// </summary>
        public void HSPR_SendLetterSearch_OffsetWaivDelUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string CutEndDate, int FeesDateType, int OffsetType)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_HSPR_SendLetterSearch_OffsetWaivDelUpdate";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType,@OffsetType";
            P.Add("CommID", CommID, SqlDbType.Int);
            P.Add("UserCode", UserCode, 20);
            P.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            P.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            P.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            P.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            P.Add("OffsetType", OffsetType, SqlDbType.SmallInt);
            DAccess.Excute(P);
            this.Dispose();
        }

        /// <summary>
        /// Takes the window without FeesDateType or OffsetType, so its procedure sees only CommID,
        /// UserCode and the three dates.
        /// </summary>
        public void HSPR_SendLetterSearch_UpdateStatist(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string CutEndDate)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_HSPR_SendLetterSearch_UpdateStatist";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate";
            P.Add("CommID", CommID, SqlDbType.Int);
            P.Add("UserCode", UserCode, 20);
            P.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            P.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            P.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            DAccess.Excute(P);
            this.Dispose();
        }

        /// <summary>
        /// BuildSNums, RegionSNums, CostIDs and RoomStates each arrive as one string added with
        /// 4000, alongside a BigInt SendLetterID and an int CommID.
        /// </summary>
        public void HSPR_SendLetterDetail_DebtsCutCutInsert(long SendLetterID, int CommID, string BuildSNums, string RegionSNums, string CostIDs, string RoomStates)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_HSPR_SendLetterDetail_DebtsCutCutInsert";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@SendLetterID,@CommID,@BuildSNums,@RegionSNums,@CostIDs,@RoomStates";
            P.Add("SendLetterID", SendLetterID, SqlDbType.BigInt);
            P.Add("CommID", CommID, SqlDbType.Int);
            P.Add("BuildSNums", BuildSNums, 4000);
            P.Add("RegionSNums", RegionSNums, 4000);
            P.Add("CostIDs", CostIDs, 4000);
            P.Add("RoomStates", RoomStates, 4000);
            DAccess.Excute(P);
            this.Dispose();
        }

        /// <summary>
        /// The RoomState, Area, Telephone and Inherit updates all take SendLetterID, CommID and the
        /// same three date strings; only the procedure name differs among them.
        /// </summary>
        public void HSPR_SendLetterDetail_RoomStateUpdate(long SendLetterID, int CommID, string FeeDueDate1, string FeeDueDate2, string CutEndDate)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_HSPR_SendLetterDetail_RoomStateUpdate";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@SendLetterID,@CommID,@FeeDueDate1,@FeeDueDate2,@CutEndDate";
            P.Add("SendLetterID", SendLetterID, SqlDbType.BigInt);
            P.Add("CommID", CommID, SqlDbType.Int);
            P.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            P.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            P.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            DAccess.Excute(P);
            this.Dispose();
        }

        /// <summary>
        /// Area update, with the same five arguments as RoomStateUpdate.
        /// </summary>
        public void HSPR_SendLetterDetail_AreaUpdate(long SendLetterID, int CommID, string FeeDueDate1, string FeeDueDate2, string CutEndDate)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_HSPR_SendLetterDetail_AreaUpdate";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@SendLetterID,@CommID,@FeeDueDate1,@FeeDueDate2,@CutEndDate";
            P.Add("SendLetterID", SendLetterID, SqlDbType.BigInt);
            P.Add("CommID", CommID, SqlDbType.Int);
            P.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            P.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            P.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            DAccess.Excute(P);
            this.Dispose();
        }

        /// <summary>
        /// Telephone update, with the same argument list again.
        /// </summary>
        public void HSPR_SendLetterDetail_TelephoneUpdate(long SendLetterID, int CommID, string FeeDueDate1, string FeeDueDate2, string CutEndDate)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_HSPR_SendLetterDetail_TelephoneUpdate";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@SendLetterID,@CommID,@FeeDueDate1,@FeeDueDate2,@CutEndDate";
            P.Add("SendLetterID", SendLetterID, SqlDbType.BigInt);
            P.Add("CommID", CommID, SqlDbType.Int);
            P.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            P.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            P.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            DAccess.Excute(P);
            this.Dispose();
        }

        /// <summary>
        /// Inherit update, the last of the four same-shape detail updates.
        /// </summary>
        public void HSPR_SendLetterDetail_InheritUpdate(long SendLetterID, int CommID, string FeeDueDate1, string FeeDueDate2, string CutEndDate)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_HSPR_SendLetterDetail_InheritUpdate";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@SendLetterID,@CommID,@FeeDueDate1,@FeeDueDate2,@CutEndDate";
            P.Add("SendLetterID", SendLetterID, SqlDbType.BigInt);
            P.Add("CommID", CommID, SqlDbType.Int);
            P.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            P.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            P.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            DAccess.Excute(P);
            this.Dispose();
        }

        /// <summary>
        /// Needs only the BigInt SendLetterID; no other value is sent.
        /// </summary>
        public void HSPR_SendLetterDetailCus_Insert(long SendLetterID)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_HSPR_SendLetterDetailCus_Insert";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@SendLetterID";
            P.Add("SendLetterID", SendLetterID, SqlDbType.BigInt);
            DAccess.Excute(P);
            this.Dispose();
        }

        /// <summary>
        /// SendLetterContext is added with 4000 and ISSendLetter with 10, both as strings;
        /// ISSendLetter is not a bool here, so the caller picks its text form.
        /// </summary>
        public void HSPR_SendLetterDetailCus_Update(long SendLetterID, string SendLetterContext, string ISSendLetter)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_HSPR_SendLetterDetailCus_Update";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@SendLetterID,@SendLetterContext,@ISSendLetter";
            P.Add("SendLetterID", SendLetterID, SqlDbType.BigInt);
            P.Add("SendLetterContext", SendLetterContext, 4000);
            P.Add("ISSendLetter", ISSendLetter, 10);
            DAccess.Excute(P);
            this.Dispose();
        }

        /// <summary>
        /// Works on a single IID; IsNoPay is an int in C# sent as SmallInt, so it has to fit -32768
        /// to 32767.
        /// </summary>
        public void HSPR_SendLetterDetail_UpdateIsSel(long IID, int IsNoPay)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_HSPR_SendLetterDetail_UpdateIsSel";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@IID,@IsNoPay";
            P.Add("IID", IID, SqlDbType.BigInt);
            P.Add("IsNoPay", IsNoPay, SqlDbType.SmallInt);
            DAccess.Excute(P);
            this.Dispose();
        }

        /// <summary>
        /// Bulk form of UpdateIsSel: instead of one IID it sends a SQLEx text (4000) and a Flag
        /// string (10) with IsNoPay, and the procedure, not this method, decides how SQLEx picks
        /// rows.
        /// </summary>
        public void HSPR_SendLetterDetail_UpdateAllIsSel(string SQLEx, string Flag, int IsNoPay)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_HSPR_SendLetterDetail_UpdateAllIsSel";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@SQLEx,@Flag,@IsNoPay";
            P.Add("SQLEx", SQLEx, 4000);
            P.Add("Flag", Flag, 10);
            P.Add("IsNoPay", IsNoPay, SqlDbType.SmallInt);
            DAccess.Excute(P);
            this.Dispose();
        }

        /// <summary>
        /// Sends SendLetterID and UserCode only; the Excute result is dropped.
        /// </summary>
        public void HSPR_SendLetterDetailCusAuditing_Insert(long SendLetterID, string UserCode)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_HSPR_SendLetterDetailCusAuditing_Insert";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@SendLetterID,@UserCode";
            P.Add("SendLetterID", SendLetterID, SqlDbType.BigInt);
            P.Add("UserCode", UserCode, 20);
            DAccess.Excute(P);
            this.Dispose();
        }

        /// <summary>
        /// IsAuditing is an int sent as SmallInt, and Roles is a single string added with 4000.
        /// </summary>
        public void HSPR_SendLetter_Base_Audit(long SendLetterID, int IsAuditing, string UserCode, string Roles)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_HSPR_SendLetter_Base_Audit";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@SendLetterID,@IsAuditing,@UserCode,@Roles";
            P.Add("SendLetterID", SendLetterID, SqlDbType.BigInt);
            P.Add("IsAuditing", IsAuditing, SqlDbType.SmallInt);
            P.Add("UserCode", UserCode, 20);
            P.Add("Roles", Roles, 4000);
            DAccess.Excute(P);
            this.Dispose();
        }

        /// <summary>
        /// ISSendLetter again goes as a string added with 10, as in DetailCus_Update, and
        /// UrgeRegisterDate is a string tagged DateTime like the search dates.
        /// </summary>
        public void HSPR_SendLetterUrgeRegisterDetail(long SendLetterID, int CommID, string ISSendLetter, string UserCode, string UrgeRegisterContext, string UrgeRegisterDate)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_HSPR_SendLetterUrgeRegisterDetail";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@SendLetterID,@CommID,@ISSendLetter,@UserCode,@UrgeRegisterContext,@UrgeRegisterDate";
            P.Add("SendLetterID", SendLetterID, SqlDbType.BigInt);
            P.Add("CommID", CommID, SqlDbType.Int);
            P.Add("ISSendLetter", ISSendLetter, 10);
            P.Add("UserCode", UserCode, 20);
            P.Add("UrgeRegisterContext", UrgeRegisterContext, 4000);
            P.Add("UrgeRegisterDate", UrgeRegisterDate, SqlDbType.DateTime);
            DAccess.Excute(P);
            this.Dispose();
        }

        /// <summary>
        /// Reads one page from a view whose name is the base name plus strFlag, so strFlag "2"
        /// gives view_HSPR_SendLetterDetail_Filter2. Counts and pageCount come back through
        /// GetProcCutPages, and the call passes Counts first although the signature lists pageCount
        /// first.
        /// </summary>
        public DataTable HSPR_SendLetterDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize, string strFlag)
        {
            string strTable = "view_HSPR_SendLetterDetail_Filter" + strFlag;
            // SQLEx gets one leading space before it is passed on. The columns "*", "IID" in both
            // of its positions and the zero arguments are the same in all four CutPage methods, so
            // only the view name changes what is read.
            return GetProcCutPages(out Counts, out pageCount, strTable, "*", PageSize, PageNo, "IID", 0, " " + SQLEx, "IID", 0);
        }

        /// <summary>
        /// ref overload with no strFlag: the incoming pageCount and Counts are never read, because
        /// C# lets a ref variable be passed as out and GetProcCutPages must assign both before
        /// returning.
        /// </summary>
        public DataTable HSPR_SendLetterDetail_CutPage(ref int pageCount, ref int Counts, string SQLEx, int PageNo, int PageSize)
        {
            string strTable = "view_HSPR_SendLetterDetail_Filter";
            return GetProcCutPages(out Counts, out pageCount, strTable, "*", PageSize, PageNo, "IID", 0, " " + SQLEx, "IID", 0);
        }

        /// <summary>
        /// Reads the auditing-detail view, suffixed by strFlag the same way as the first CutPage
        /// overload.
        /// </summary>
        public DataTable HSPR_SendLetterAuditingDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize, string strFlag)
        {
            string strTable = "view_HSPR_SendLetterAuditingDetail" + strFlag;
            return GetProcCutPages(out Counts, out pageCount, strTable, "*", PageSize, PageNo, "IID", 0, " " + SQLEx, "IID", 0);
        }

        /// <summary>
        /// Uses a constant view name with no suffix; like the other paging readers, it never calls
        /// Dispose.
        /// </summary>
        public DataTable HSPR_SendLetterDetailCus_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            string strTable = "view_HSPR_SendLetterDetailCus_Filter";
            return GetProcCutPages(out Counts, out pageCount, strTable, "*", PageSize, PageNo, "IID", 0, " " + SQLEx, "IID", 0);
        }

    }
}
