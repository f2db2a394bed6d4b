/*
 * Builds the stored-procedure call for meeting reservation records from the single entity held in
 * Item. A caller fills Item, then asks SQLParamters for a DbParamters object for insert, update,
 * delete or filter. The method picks the procedure name and the list of procedure parameter names
 * for that operation, then adds a parameter for every entity field whichever operation was asked
 * for. For filtering, the caller's SQLEx text on the entity goes through GetFilterFields and is
 * added as one extra parameter.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;

namespace RuleDataAchieve.OAPublicWork
{
    public class RDAOAPublicMeetingReservation
    {
        /// <summary>
        /// Backing field for Item; GetFilterFields reads it directly, so both always refer to the
        /// same entity.
        /// </summary>
        DBComTables.OAPublicWork.TbOAPublicWorkMeetingReservation mItem;
        public RDAOAPublicMeetingReservation()
        {
            // Starting with an empty entity lets SQLParamters read fields without a null check;
            // assigning null to Item later makes SQLParamters throw NullReferenceException on its
            // first field read.
            Item = new DBComTables.OAPublicWork.TbOAPublicWorkMeetingReservation();
        }

        public DBComTables.OAPublicWork.TbOAPublicWorkMeetingReservation Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        /// The result depends on both Type and the current Item values, so set Item fully before
        /// calling; each call returns a new DbParamters.
        /// </summary>
        public KernelDev.DataAccess.DbParamters SQLParamters(RuleDataAchieve.DbParamtersEnum Type)
        {
            StringBuilder stb = new StringBuilder("");
            KernelDev.DataAccess.DbParamters dbP = new KernelDev.DataAccess.DbParamters();
            string CmdCondition = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    dbP.CommandText = "Proc_Tb_OAPublicWork_MeetingReservation_ADD";
                    dbP.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert omits @MeetingId, so the key is not named for this procedure even
                    // though a MeetingId parameter is still added below.
                    dbP.ProcParamters = "@Tb_WorkFlow_FlowSort_InfoId,@UserName,@MeetingName,@MeetingType,@ReservationTime,@Attendance,@DispatchUnits,@Contacts,@Telephone,@StartTime,@EendTime,@ConferenceRoom,@Other,@EquipmentRequire,@ConferenceRequire,@OtherRequire,@ConferenceLeader,@ConferencePersonnel,@ConferenceTheme,@DocumentUrl";
                    break;
                case DbParamtersEnum.Update:
                    dbP.CommandText = "Proc_Tb_OAPublicWork_MeetingReservation_Update";
                    dbP.CommandType = System.Data.CommandType.StoredProcedure;
                    // Update is the insert list with @MeetingId in front, naming which row to
                    // change.
                    dbP.ProcParamters = "@MeetingId,@Tb_WorkFlow_FlowSort_InfoId,@UserName,@MeetingName,@MeetingType,@ReservationTime,@Attendance,@DispatchUnits,@Contacts,@Telephone,@StartTime,@EendTime,@ConferenceRoom,@Other,@EquipmentRequire,@ConferenceRequire,@OtherRequire,@ConferenceLeader,@ConferencePersonnel,@ConferenceTheme,@DocumentUrl";
                    break;
                case DbParamtersEnum.Delete:
                    dbP.CommandText = "Proc_Tb_OAPublicWork_MeetingReservation_Delete";
                    dbP.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete names only the key, so only Item.MeetingId matters for this call.
                    dbP.ProcParamters = "@MeetingId";
                    break;
                case DbParamtersEnum.Filter:
                    dbP.CommandText = "Proc_Tb_OAPublicWork_MeetingReservation_Filter";
                    dbP.CommandType = System.Data.CommandType.StoredProcedure;
                    dbP.ProcParamters = "@SQLEx";
                    // SQLEx is added inside this case, so only Filter calls carry it; when
                    // Item.SQLEx is null the parameter holds an empty string.
                    CmdCondition = GetFilterFields();
                    dbP.Add("SQLEx", CmdCondition, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    // UpdateState sets no command text, command type or parameter list; the result
                    // carries only the field parameters added below.
                    break;
            }

            // Every field is added for every Type; only the names in ProcParamters differ per
            // operation. String fields pass a number as the third argument, the others a
            // SqlDbType.
            dbP.Add("MeetingId", Item.MeetingId, System.Data.SqlDbType.Int);
            dbP.Add("Tb_WorkFlow_FlowSort_InfoId", Item.Tb_WorkFlow_FlowSort_InfoId, System.Data.SqlDbType.Int);
            dbP.Add("UserName", Item.UserName, 20);
            dbP.Add("MeetingName", Item.MeetingName, 200);
            dbP.Add("MeetingType", Item.MeetingType, 100);
            dbP.Add("ReservationTime", Item.ReservationTime, System.Data.SqlDbType.DateTime);
            dbP.Add("Attendance", Item.Attendance, System.Data.SqlDbType.Int);
            dbP.Add("DispatchUnits", Item.DispatchUnits, 500);
            dbP.Add("Contacts", Item.Contacts, 50);
            dbP.Add("Telephone", Item.Telephone, 100);
            dbP.Add("StartTime", Item.StartTime, System.Data.SqlDbType.DateTime);
            dbP.Add("ConferenceRoom", Item.ConferenceRoom, 30);
            dbP.Add("EendTime", Item.EendTime, System.Data.SqlDbType.DateTime);
            dbP.Add("Other", Item.Other, 50);
            dbP.Add("EquipmentRequire", Item.EquipmentRequire, 100);
            dbP.Add("ConferenceRequire", Item.ConferenceRequire, 200);
            dbP.Add("OtherRequire", Item.OtherRequire, 100);
            dbP.Add("ConferenceLeader", Item.ConferenceLeader, 100);
            dbP.Add("ConferencePersonnel", Item.ConferencePersonnel, 100);
            dbP.Add("ConferenceTheme", Item.ConferenceTheme, 100);
            dbP.Add("DocumentUrl", Item.DocumentUrl, 2000);
            return dbP;
        }

        /// <summary>
        /// Returns Item.SQLEx as text, or an empty string when it is null; no other entity field is
        /// turned into a condition here.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder stb = new StringBuilder("");

            if (mItem.SQLEx != null)
            {
                stb.Append(mItem.SQLEx.ToString());
            }

            return stb.ToString();
        }
    }
}
