/*
 * Builds the stored-procedure call for one task-process record held in Item, which has a long list
 * of content, reminder, negotiation, litigation and visit fields. SQLParamters picks the procedure
 * and its parameter-name list by operation, and for Filter it gets a condition string from
 * GetFilterFields. Every field parameter is then added after the switch, so the set is the same
 * size for any operation. Callers fill Item first and read the returned DbParamters afterwards.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using System.Data;
using DBComTables.Incident;

namespace RuleDataAchieve.Incident
{
    public class RDAIncidentTaskProcess
    {
        /// <summary>
        /// The record whose fields fill every parameter below. GetFilterFields reads it directly.
        /// </summary>
        private TbIncidentTaskProcess mItem;

        public RDAIncidentTaskProcess()
        {
            // Starting with a fresh record lets SQLParamters read fields without a null check when
            // the caller has not set Item.
            Item = new TbIncidentTaskProcess();
        }

        public TbIncidentTaskProcess Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sqlstr = new StringBuilder("");
            DbParamters result = new DbParamters();
            string SQLEx = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    result.CommandText = "Proc_Incident_TaskProcess_Insert";
                    result.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update carry identical name lists. A new field needs its name in
                    // both strings and a matching Add below, spelled the same way, including forms
                    // such as RepeatIncidnetDate and VisiteExitType.
                    result.ProcParamters = "@ProcessCode,@TaskCode,@BussType,@InfoType,@ProcessContent,@ProcessDocs,@ProcessUser,@ProcessDate,@RepeatIncidnetDate,@RemindersContent,@RemindersDocs,@RemindersNoticeMethod,@RemindersNoticeUser,@RemindersUser,@RemindersDate,@LiableCompanyCode,@ThreeCompanyCode,@UpgradeType,@TaskLevelCode,@Negotiation,@CC,@NegotiationContent,@NegotiationDocs,@NegotiationNoticeSys,@NegotiationNoticeMsg,@NegotiationScope,@NegotiationNoticeUser,@NegotiationStartUser,@NegotiationStartDate,@LitigationMemo,@LitigationDocs,@LitigationNoticeUser,@LitigationNotice,@LitigationStartDate,@LitigationStartUser,@VisitUser,@VisitDate,@VisitedUser,@VisiteMemo,@VisiteIsTimely,@VisiteIsSolve,@VisiteIsCharge,@VisiteEvaluation,@VisiteSuggest,@TimeOutRemark,@NoticeRange,@ReporterMan,@ReporterDate,@NegotiationCode,@CCCode,@NegotiationNoticeUserCode,@NetAddr,@LitigationNoticeUserCode,@ReplayContent,@ReplayCount,@VisiteExitType";

                    break;
                case DbParamtersEnum.Update:
                    result.CommandText = "Proc_Incident_TaskProcess_Update";
                    result.CommandType = System.Data.CommandType.StoredProcedure;
                    result.ProcParamters = "@ProcessCode,@TaskCode,@BussType,@InfoType,@ProcessContent,@ProcessDocs,@ProcessUser,@ProcessDate,@RepeatIncidnetDate,@RemindersContent,@RemindersDocs,@RemindersNoticeMethod,@RemindersNoticeUser,@RemindersUser,@RemindersDate,@LiableCompanyCode,@ThreeCompanyCode,@UpgradeType,@TaskLevelCode,@Negotiation,@CC,@NegotiationContent,@NegotiationDocs,@NegotiationNoticeSys,@NegotiationNoticeMsg,@NegotiationScope,@NegotiationNoticeUser,@NegotiationStartUser,@NegotiationStartDate,@LitigationMemo,@LitigationDocs,@LitigationNoticeUser,@LitigationNotice,@LitigationStartDate,@LitigationStartUser,@VisitUser,@VisitDate,@VisitedUser,@VisiteMemo,@VisiteIsTimely,@VisiteIsSolve,@VisiteIsCharge,@VisiteEvaluation,@VisiteSuggest,@TimeOutRemark,@NoticeRange,@ReporterMan,@ReporterDate,@NegotiationCode,@CCCode,@NegotiationNoticeUserCode,@NetAddr,@LitigationNoticeUserCode,@ReplayContent,@ReplayCount,@VisiteExitType";
                    break;
                case DbParamtersEnum.Delete:
                    result.CommandText = "Proc_Incident_TaskProcess_Delete";
                    result.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete names only ProcessCode as the key.
                    result.ProcParamters = "@ProcessCode";
                    break;
                case DbParamtersEnum.Filter:
                    result.CommandText = "Proc_Incident_TaskProcess_Filter";
                    result.CommandType = System.Data.CommandType.StoredProcedure;
                    result.ProcParamters = "@SQLEx";
                    // The condition string comes from ProcessCode and SQLEx, as built in
                    // GetFilterFields.
                    SQLEx = GetFilterFields();
                    result.Add("SQLEx", SQLEx, 1000);

                    break;
                case DbParamtersEnum.UpdateState:

                    break;

            }

            // From here on, parameters are added for any Type, including Delete and Filter. A null
            // Item throws on this first read.
            result.Add("ProcessCode", Item.ProcessCode, 36);
            result.Add("TaskCode", Item.TaskCode, 36);
            result.Add("BussType", Item.BussType, 36);
            result.Add("InfoType", Item.InfoType, 360);
            result.Add("ProcessContent", Item.ProcessContent, 3999);
            result.Add("ProcessDocs", Item.ProcessDocs, 3999);
            result.Add("ProcessUser", Item.ProcessUser, 36);
            result.Add("ProcessDate", Item.ProcessDate, 36);
            // The date fields here and below pass SqlDbType.DateTime. The text fields pass a
            // number instead: 3999 for content, document and user-list fields, and 36 for most
            // codes and single users.
            result.Add("RepeatIncidnetDate", Item.RepeatIncidnetDate, SqlDbType.DateTime);
            result.Add("RemindersContent", Item.RemindersContent, 3999);
            result.Add("RemindersDocs", Item.RemindersDocs, 3999);
            result.Add("RemindersNoticeMethod", Item.RemindersNoticeMethod, 36);
            result.Add("RemindersNoticeUser", Item.RemindersNoticeUser, 3999);
            result.Add("RemindersUser", Item.RemindersUser, 36);
            result.Add("RemindersDate", Item.RemindersDate, SqlDbType.DateTime);
            result.Add("LiableCompanyCode", Item.LiableCompanyCode, 36);
            result.Add("ThreeCompanyCode", Item.ThreeCompanyCode, 36);
            result.Add("UpgradeType", Item.UpgradeType, 36);
            result.Add("TaskLevelCode", Item.TaskLevelCode, 36);
            result.Add("Negotiation", Item.Negotiation, 3999);
            result.Add("CC", Item.CC, 3999);
            result.Add("NegotiationContent", Item.NegotiationContent, 3999);
            result.Add("NegotiationDocs", Item.NegotiationDocs, 3999);
            result.Add("NegotiationNoticeSys", Item.NegotiationNoticeSys, 36);
            result.Add("NegotiationNoticeMsg", Item.NegotiationNoticeMsg, 36);
            result.Add("NegotiationScope", Item.NegotiationScope, 36);
            result.Add("NegotiationNoticeUser", Item.NegotiationNoticeUser, 3999);
            result.Add("NegotiationStartUser", Item.NegotiationStartUser, 36);
            result.Add("NegotiationStartDate", Item.NegotiationStartDate, SqlDbType.DateTime);
            result.Add("LitigationMemo", Item.LitigationMemo, 3999);
            result.Add("LitigationDocs", Item.LitigationDocs, 3999);
            result.Add("LitigationNoticeUser", Item.LitigationNoticeUser, 3999);
            result.Add("LitigationNotice", Item.LitigationNotice, 36);
            result.Add("LitigationStartDate", Item.LitigationStartDate, SqlDbType.DateTime);
            result.Add("LitigationStartUser", Item.LitigationStartUser, 36);
            result.Add("VisitUser", Item.VisitUser, 36);
            result.Add("VisitDate", Item.VisitDate, SqlDbType.DateTime);
            result.Add("VisitedUser", Item.VisitedUser, 36);
            result.Add("VisiteMemo", Item.VisiteMemo, 3999);
            // The three visit flags pass 2.
            result.Add("VisiteIsTimely", Item.VisiteIsTimely, 2);
            result.Add("VisiteIsSolve", Item.VisiteIsSolve, 2);
            result.Add("VisiteIsCharge", Item.VisiteIsCharge, 2);
            result.Add("VisiteEvaluation", Item.VisiteEvaluation, 3999);
            result.Add("VisiteSuggest", Item.VisiteSuggest, 3999);
            result.Add("TimeOutRemark", Item.TimeOutRemark, 3999);
            // NoticeRange and ReporterMan pass 2000 and 50, the only text fields outside the 36
            // and 3999 groups.
            result.Add("NoticeRange", Item.NoticeRange, 2000);
            result.Add("ReporterMan", Item.ReporterMan, 50);
            result.Add("ReporterDate", Item.ReporterDate, SqlDbType.DateTime);
            result.Add("NegotiationCode", Item.NegotiationCode, 3999);
            result.Add("CCCode", Item.CCCode, 3999);
            result.Add("NegotiationNoticeUserCode", Item.NegotiationNoticeUserCode, 3999);
            result.Add("NetAddr", Item.NetAddr, 3999);
            result.Add("LitigationNoticeUserCode", Item.LitigationNoticeUserCode, 3999);
            result.Add("ReplayContent", Item.ReplayContent, 3999);
            // ReplayCount is the only field added with no type or number argument, so its handling
            // is left to that Add overload.
            result.Add("ReplayCount", Item.ReplayCount);
            result.Add("VisiteExitType", Item.VisiteExitType, 3999);

            return result;
        }

        private string GetFilterFields()
        {
            StringBuilder sqlstr = new StringBuilder("");
            // A null ProcessCode adds no clause. Otherwise its single quotes are doubled: "P'1"
            // becomes " And ProcessCode='P''1'".
            if (mItem.ProcessCode != null)
            {
                sqlstr.Append(" And ProcessCode='" + mItem.ProcessCode.ToString().Replace("'", "''") + "'");
            }
            // SQLEx is appended unchanged after any ProcessCode clause, so it brings its own
            // leading " And ".
            if (mItem.SQLEx != null)
            {
                sqlstr.Append(mItem.SQLEx.ToString());
            }
            return sqlstr.ToString();
        }

    }

}
