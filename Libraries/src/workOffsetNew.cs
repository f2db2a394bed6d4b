/*
 * The caller sets the public fields and then runs dowork. For each Room row, dowork takes the Prec
 * rows with the same RoomID and passes each fee to the audit-detail procedures, using a new
 * VelneRo on SQLConnStr. State, Percent, HitResult, ErrMsg and the time fields record progress and
 * outcome, so they can be polled while dowork runs. Exceptions are logged and stored there instead
 * of reaching the caller.
 */
using System;
using System.Data;

namespace Libraries
{
    /// <summary>
    /// 预交批量冲抵（PrecReceFee.OffsetPreAuto 调用）：myDataSet 的 Room 表为所选房屋，
    /// Prec 表为可自动冲抵的费用（HSPR_Fees_OffsetPreAutoFilter）。所选房屋的每笔费用记入冲抵审核明细；
    /// 不需审核时（bIsAuditing 为 false）随即按 iOffsetID 审核冲抵。
    /// </summary>
    public class workOffsetNew
    {
        public DateTime StartTime;
        public DateTime FinishTime;
        public DateTime ErrorTime;
        public int State = 0;       //0 未开始1 处理中 2 处理完 3 处理出错
        public int Percent = 0;
        public string SQLConnStr;
        public DataSet myDataSet;
        public int iCommID;
        public int iCreYear;
        public int iCreMonth;
        public long iAuditID;
        public bool bIsAuditing;
        public long iOffsetID;
        public string HitResult = "";
        public string ErrMsg;
        public string ReqPath;

        public void dowork()
        {
            try
            {
                StartTime = DateTime.Now;
                State = 1;
                DataTable dtRoom = myDataSet.Tables["Room"];
                DataTable dtPrec = myDataSet.Tables["Prec"];
                int iCount = 0;
                int iRow = 0;
                foreach (DataRow drRoom in dtRoom.Rows)
                {
                    iRow++;
                    long iRoomID = AppGlobal.StrToLong(drRoom["RoomID"].ToString());
                    // A room with no matching fee rows adds nothing to iCount but still advances
                    // the progress.
                    foreach (DataRow drPrec in dtPrec.Select("RoomID = " + iRoomID.ToString()))
                    {
                        long iFeesID = AppGlobal.StrToLong(drPrec["FeesID"].ToString());
                        long IID = new BusinessRule.VelneRo(SQLConnStr).HSPR_AuditingPreDetail_InsUpdate(iAuditID, iFeesID, iCreYear, iCreMonth);
                        // When the insert returns a zero id, the audit call is skipped, but the
                        // fee is still counted below.
                        if (!bIsAuditing && IID != 0)
                        {
                            new BusinessRule.VelneRo(SQLConnStr).HSPR_AuditingPreDetail_Audit(IID, iAuditID, iOffsetID);
                        }
                        iCount++;
                    }
                    // Rooms done over total rooms, computed in decimal so it does not truncate to
                    // zero. For 1 of 8 rooms this gives 12.5, and Convert.ToInt32 rounds that to
                    // the even value, 12.
                    Percent = Convert.ToInt32(((decimal)iRow) / dtRoom.Rows.Count * 100);
                }
                if (iCount == 0)
                {
                    HitResult = "没有可冲抵的费用！";
                }
                else
                {
                    HitResult = "预交冲抵完成，共冲抵" + iCount.ToString() + "笔费用！";
                }
                State = BgWorkState.完成;
            }
            catch (Exception ex)
            {
                AppGlobal.LogError(ex, ReqPath);
                ErrMsg = ex.Message;
                ErrorTime = DateTime.Now;
                Percent = 0; State = BgWorkState.发生错误;
            }
            finally
            {
                // Runs after both success and failure, so Percent is 0 once dowork returns either
                // way.
                FinishTime = DateTime.Now;
                Percent = 0;
            }
        }
    }
}
