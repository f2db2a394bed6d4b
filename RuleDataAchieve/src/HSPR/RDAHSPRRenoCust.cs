/*
 * Builds the stored-procedure call for one renovation record held in Item, covering insert,
 * update, delete, filter and max-number lookup. SQLParamters sets the procedure name and
 * parameter-name list for the chosen operation. It then attaches all forty-one Item fields as
 * typed parameters, whatever the operation. Filter and GetMaxNum also carry a condition string
 * from GetFilterFields, built from RenoID and the caller's SQLEx text.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.TELTEVIA;

namespace RuleDataAchieve.HSPR
{
    public class RDAHSPRRenoCust
    {
        /// <summary>
        /// Backing field for Item. GetFilterFields reads it directly, so replacing Item also
        /// changes what the filter is built from.
        /// </summary>
        private TbHSPRRenoCust mItem;
        public RDAHSPRRenoCust()
        {
            Item = new TbHSPRRenoCust();
        }
        public TbHSPRRenoCust Item
        {
            set { mItem = value; }
            get { return mItem; }
        }


        #region Parmter SQL Object
        /// <summary>
        /// UpdateState breaks at once, and values with no case skip the switch. Both leave
        /// CommandText and ProcParamters unassigned by this method, yet still receive every field
        /// parameter. Insert and Update list the same forty-one names in the same order as the Add
        /// calls below.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQLStr = new StringBuilder("");
            DbParamters dParam = new DbParamters();
            string FilterValue = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    dParam.CommandText = "Proc_HSPR_RenoCust_Insert";
                    dParam.CommandType = System.Data.CommandType.StoredProcedure;
                    // Adding or removing a field means changing this list, the Update list and the
                    // Add calls together, because the lists are plain strings with no link to the
                    // Add calls.
                    dParam.ProcParamters = "@RenoID,@CommID,@RoomID,@CustID,@ApplyDate,@MobilePhone,@AdmiMan,@AdmiDate,@FormerReno,@ConsContent,@RenoStartDate,@ExpRenoEndDate,@ActRenoEndDate,@ConsUnit,@QuaGrades,@OfficeAddr,@LiceNumber,@UnitRespMan,@UnitRespManTel,@SceneRespMan,@SceneRespManTel,@AdmissionNum,@Islive,@IsSubmit,@RenoPermitSign,@Handling,@DrawingProg,@InfoSource,@Memo,@IsDecoration,@Engineering,@IsOrderly,@Orderly,@ExpRenoDays,@ExtensionDate,@DownTimeRecord,@ActRenoDays,@RenoStatus,@RenoChangeDate,@RenoChangeReason,@HistoryRecord";
                    break;
                case DbParamtersEnum.Update:
                    dParam.CommandText = "Proc_HSPR_RenoCust_Update";
                    dParam.CommandType = System.Data.CommandType.StoredProcedure;
                    dParam.ProcParamters = "@RenoID,@CommID,@RoomID,@CustID,@ApplyDate,@MobilePhone,@AdmiMan,@AdmiDate,@FormerReno,@ConsContent,@RenoStartDate,@ExpRenoEndDate,@ActRenoEndDate,@ConsUnit,@QuaGrades,@OfficeAddr,@LiceNumber,@UnitRespMan,@UnitRespManTel,@SceneRespMan,@SceneRespManTel,@AdmissionNum,@Islive,@IsSubmit,@RenoPermitSign,@Handling,@DrawingProg,@InfoSource,@Memo,@IsDecoration,@Engineering,@IsOrderly,@Orderly,@ExpRenoDays,@ExtensionDate,@DownTimeRecord,@ActRenoDays,@RenoStatus,@RenoChangeDate,@RenoChangeReason,@HistoryRecord";
                    break;
                case DbParamtersEnum.Delete:
                    dParam.CommandText = "Proc_HSPR_RenoCust_Delete";
                    dParam.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete lists only @RenoID; the other field parameters are still added.
                    dParam.ProcParamters = "@RenoID";
                    break;
                case DbParamtersEnum.Filter:
                    dParam.CommandText = "Proc_HSPR_RenoCust_Filter";
                    dParam.CommandType = System.Data.CommandType.StoredProcedure;
                    dParam.ProcParamters = "@SQLEx";
                    // With RenoID 0 and SQLEx null, the filter text is empty and is passed as an
                    // empty @SQLEx.
                    FilterValue = GetFilterFields();
                    dParam.Add("SQLEx", FilterValue, 1000);
                    break;
                case DbParamtersEnum.GetMaxNum:
                     dParam.CommandText = "Proc_HSPR_RenoCust_GetMaxNum";
                     dParam.CommandType = System.Data.CommandType.StoredProcedure;
                     // Uses the same condition text as Filter, alongside the CommID field
                     // parameter named in this list.
                     dParam.ProcParamters = "@CommID,@SQLEx";
                     FilterValue = GetFilterFields();
                     dParam.Add("SQLEx", FilterValue, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
         
            
            // Every field is added for every operation by reading Item, which must not be null.
            // String fields pass a length; the rest pass a SqlDbType.
            dParam.Add("RenoID", Item.RenoID, System.Data.SqlDbType.BigInt);
            dParam.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            dParam.Add("RoomID", Item.RoomID, System.Data.SqlDbType.BigInt);
            dParam.Add("CustID", Item.CustID, System.Data.SqlDbType.BigInt);
            // Date fields are passed as SqlDbType.DateTime, with values taken straight from Item
            // and no conversion here.
            dParam.Add("ApplyDate", Item.ApplyDate, System.Data.SqlDbType.DateTime);
            dParam.Add("MobilePhone", Item.MobilePhone, 20);
            dParam.Add("AdmiMan", Item.AdmiMan, 20);
            dParam.Add("AdmiDate", Item.AdmiDate, System.Data.SqlDbType.DateTime);
            dParam.Add("FormerReno", Item.FormerReno, 100);
            dParam.Add("ConsContent", Item.ConsContent, 200);
            dParam.Add("RenoStartDate", Item.RenoStartDate, System.Data.SqlDbType.DateTime);
            dParam.Add("ExpRenoEndDate", Item.ExpRenoEndDate, System.Data.SqlDbType.DateTime);
            dParam.Add("ActRenoEndDate", Item.ActRenoEndDate, System.Data.SqlDbType.DateTime);
            dParam.Add("ConsUnit", Item.ConsUnit, 30);
            dParam.Add("QuaGrades", Item.QuaGrades, 20);
            dParam.Add("OfficeAddr", Item.OfficeAddr, 30);
            dParam.Add("LiceNumber", Item.LiceNumber, 20);
            dParam.Add("UnitRespMan", Item.UnitRespMan, 20);
            dParam.Add("UnitRespManTel", Item.UnitRespManTel, 20);
            dParam.Add("SceneRespMan", Item.SceneRespMan, 20);
            dParam.Add("SceneRespManTel", Item.SceneRespManTel, 20);
            // Islive, IsSubmit, DrawingProg, IsDecoration and IsOrderly go as SmallInt, while
            // AdmissionNum and the day totals go as Int.
            dParam.Add("AdmissionNum", Item.AdmissionNum, System.Data.SqlDbType.Int);
            dParam.Add("Islive", Item.Islive, System.Data.SqlDbType.SmallInt);
            dParam.Add("IsSubmit", Item.IsSubmit, System.Data.SqlDbType.SmallInt);
            dParam.Add("RenoPermitSign", Item.RenoPermitSign, 30);
            dParam.Add("Handling", Item.Handling, 20);
            dParam.Add("DrawingProg", Item.DrawingProg, System.Data.SqlDbType.SmallInt);
            dParam.Add("InfoSource", Item.InfoSource, 20);
            dParam.Add("Memo", Item.Memo, 100);
            dParam.Add("IsDecoration", Item.IsDecoration, System.Data.SqlDbType.SmallInt);
            dParam.Add("Engineering", Item.Engineering, 200);
            dParam.Add("IsOrderly", Item.IsOrderly, System.Data.SqlDbType.SmallInt);
            // Orderly, DownTimeRecord, RenoChangeReason and HistoryRecord are the longest text
            // fields, each passed with length 2000.
            dParam.Add("Orderly", Item.Orderly, 2000);
            dParam.Add("ExpRenoDays", Item.ExpRenoDays, System.Data.SqlDbType.Int);
            dParam.Add("ExtensionDate", Item.ExtensionDate, System.Data.SqlDbType.DateTime);
            dParam.Add("DownTimeRecord", Item.DownTimeRecord, 2000);
            dParam.Add("ActRenoDays", Item.ActRenoDays, System.Data.SqlDbType.Int);
            dParam.Add("RenoStatus", Item.RenoStatus, 50);
            dParam.Add("RenoChangeDate", Item.RenoChangeDate, System.Data.SqlDbType.DateTime);
            dParam.Add("RenoChangeReason", Item.RenoChangeReason, 2000);
            dParam.Add("HistoryRecord", Item.HistoryRecord, 2000);

            return dParam;
        }

        /// <summary>
        /// Returns the RenoID clause when RenoID is non-zero, so RenoID 1001 gives " And
        /// RenoID='1001'". SQLEx follows exactly as given, with no separator. When RenoID is 0 only
        /// SQLEx remains, and when SQLEx is also null the result is an empty string.
        /// </summary>
        private  string GetFilterFields()
        {
            StringBuilder SQLStr = new StringBuilder("");

            if (mItem.RenoID != 0)
            {
                SQLStr.Append(" And RenoID='" + mItem.RenoID.ToString() + "'");
            }

            if (mItem.SQLEx != null)
            {
                SQLStr.Append(mItem.SQLEx.ToString());
            }
            return SQLStr.ToString();
        }
        #endregion
    }
}
