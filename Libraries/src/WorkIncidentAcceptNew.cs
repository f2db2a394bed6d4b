/*
 * Saves one incident report by inserting or updating it from the public fields a caller sets
 * before calling dowork. dowork copies those fields into a TbHSPRIncidentAcceptNew and sends it to
 * VelneRo over SQLConnStr. On success it stores the model in IncidentAccept and marks State done.
 * Any exception is logged with ReqPath and recorded in ErrMsg, ErrorTime and State instead of
 * being rethrown.
 */
using DBComTables.TELTEVIA;
using System;
using System.Web;

namespace Libraries
{
    /// <summary>
    /// 報事上傳 的摘要描述
    /// </summary>
    public class WorkIncidentAcceptNew
    {
        public DateTime StartTime;
        public DateTime FinishTime;
        public DateTime ErrorTime;
        public string SQLConnStr;

        /// <summary>
        /// Serves as input for an update. After an insert it is replaced by the id the insert
        /// returns.
        /// </summary>
        public long iIncidentID;
        public int iCommID;
        public string strTypeID;
        public string strIncidentNum;
        public string strIncidentPlace;
        public long iCustID;
        public long iRoomID;
        public long iRegionalID;
        public string strIncidentMan;
        public string strIncidentMode;
        public string strIncidentDate;
        public int iDealLimit;
        public string strIncidentContent;
        public string strReserveDate;
        public string strPhone;
        public string strAdmiMan;
        public string strOPType;
        public int iDispType;
        public string strCoordinateNum;
        public int iClassID;
        public string ErrMsg;
        public string ReqPath;
        public bool IsObjectCheck;
        public string IncidentImgs;
        public string TaskEqId;
        public string iIncidentSource;

        public string strduty;
        public int IsTouSu;
        public string TypeCode;
        public string BigCorpTypeCode;
        public long BigCorpTypeID;
        public string FineCorpTypeCode;
        public long FineCorpTypeID;

        /// <summary>
        /// Set only when the save succeeds, it holds the model as it stands after the by-ref
        /// VelneRo call.
        /// </summary>
        public TbHSPRIncidentAcceptNew IncidentAccept { get; set; }

        public void dowork()
        {
            try
            {

                int n = 0;
                int M = 1;
                decimal m = Convert.ToDecimal(M);
                TbHSPRIncidentAcceptNew model = new TbHSPRIncidentAcceptNew();
                model.IncidentID = iIncidentID;
                model.CommID = iCommID;
                model.IncidentPlace = strIncidentPlace;
                model.TypeID = strTypeID;
                model.IncidentNum = strIncidentNum;
                model.CustID = iCustID;
                model.RoomID = iRoomID;
                model.RegionalID = iRegionalID;
                model.IncidentMan = strIncidentMan;
                model.IncidentDate = strIncidentDate;
                model.IncidentMode = strIncidentMode;
                model.DealLimit = iDealLimit;
                model.IncidentContent = strIncidentContent;
                model.ReserveDate = strReserveDate;
                model.Phone = strPhone;
                model.AdmiMan = strAdmiMan;
                model.IncidentImgs = IncidentImgs;
                // The model's DrClass is taken from iClassID, and its IncidentSource from
                // iIncidentSource.
                model.DrClass = iClassID;
                model.IncidentSource = iIncidentSource;
                model.Duty = strduty;
                model.IsTouSu = IsTouSu;
                model.TaskEqId = TaskEqId;

                model.TypeCode = TypeCode;
                model.BigCorpTypeCode = BigCorpTypeCode;
                model.BigCorpTypeID = BigCorpTypeID;
                model.FineCorpTypeCode = FineCorpTypeCode;
                model.FineCorpTypeID = FineCorpTypeID;

                // strOPType is compared case-insensitively, so "Insert" and "INSERT" both insert.
                // Any other value updates, and a null strOPType throws into the catch below.
                if (strOPType.ToLower() == "insert")
                {
                    iIncidentID = new BusinessRule.VelneRo(SQLConnStr).HSPR_IncidentAccept_InsertNew(ref model);
                    // This runs only after the insert returns, with the same model passed by ref.
                    // The update branch does not call it.
                    if (!string.IsNullOrEmpty(this.TaskEqId))//如果TaskEqId有值，就修改Tb_Eq_TaskEquipment的状态
                    {
                        new BusinessRule.VelneRo(SQLConnStr).HSPR_IncidentAccept_EqUpdateNew(ref model);
                    }
                }
                else
                {
                    new BusinessRule.VelneRo(SQLConnStr).HSPR_IncidentAccept_UpdateNew(ref model);
                }

                n++;
                // With one step done, n is 1 and m is 1, giving 1 / 1 * 100 = 100. Because m is
                // decimal, the division is not integer division.
                this.Percent = Convert.ToInt32(n / m * 100);
                this.State = BgWorkState.完成;
                IncidentAccept = model;

            }
            catch (Exception err)
            {
                // Nothing is rethrown, so a caller learns of a failure only through State, ErrMsg
                // and ErrorTime.
                AppGlobal.LogError(err, ReqPath);
                this.ErrMsg = err.Message;
                this.ErrorTime = System.DateTime.Now;
                this.Percent = 0;
                this.State = BgWorkState.发生错误;
            }
            finally
            {
                // Runs after both success and failure, so FinishTime is stamped either way.
                this.FinishTime = System.DateTime.Now;
                this.Percent = 0;
            }
        }
        public int State = 0;
        public int Percent = 0;
        public bool Result = false;

    }
}
