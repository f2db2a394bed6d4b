/*
 * Builds the stored-procedure call for one company invite record. The record has job, requirement,
 * treatment, contact and date fields keyed by InviID. A caller sets Item and calls SQLParamters
 * with a command type. The switch chooses the procedure and the parameter-name list, and all
 * nineteen fields are then added as parameters. Filter additionally passes a condition string that
 * GetFilterFields builds from InviID and the record's SQLEx text.
 */
using System;
using System.Data;
using System.Text;
using KernelDev.DataAccess;
using TbCorpInvite = DBComTables.Corp.TbCorpInvite;
namespace RuleDataAchieve.Corp
{
    /// <summary>
    /// Tb_Corp_Invite,公司营销日志表数据访问管理类。
    /// </summary>
    public class RDACorpInvite
    {
        #region Public Property
        /// <summary>
        /// Backing field for Item, read directly by GetFilterFields. It must be non-null before
        /// SQLParamters.
        /// </summary>
        private TbCorpInvite mItem;
        public RDACorpInvite()
        {
            // Starts with an empty record, so a Filter call works before any Item is assigned.
            this.Item = new TbCorpInvite();
        }
        public TbCorpInvite Item
        {
            get { return mItem; }
            set { mItem = value; }
        }
        #endregion  增加属性
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            DbParamters dbParamters = new DbParamters();
            string SQLEx = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    dbParamters.CommandText = "Proc_Corp_Invite_Insert";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    // Insert names eighteen parameters and leaves out @InviID. Update and Delete
                    // both name it.
                    dbParamters.ProcParamters = "@CorpSID,@JobsName,@WorkNature,@WorkPlace,@InviteNumber,@ReqDegree,@ReqLanguage,@ReqAge,@ReqSex,@ReqOther,@TreatmentMon,@TreatmentOther,@InviteWay,@Contact,@IssueDate,@EffectDate,@Memo,@KnockCount";
                    break;
                case DbParamtersEnum.Update:
                    dbParamters.CommandText = "Proc_Corp_Invite_Update";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    // Same list as Insert with @InviID added at the front, to identify the row
                    // being updated.
                    dbParamters.ProcParamters = "@InviID,@CorpSID,@JobsName,@WorkNature,@WorkPlace,@InviteNumber,@ReqDegree,@ReqLanguage,@ReqAge,@ReqSex,@ReqOther,@TreatmentMon,@TreatmentOther,@InviteWay,@Contact,@IssueDate,@EffectDate,@Memo,@KnockCount";
                    break;
                case DbParamtersEnum.Delete:
                    dbParamters.CommandText = "Proc_Corp_Invite_Delete";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@InviID";
                    break;
                case DbParamtersEnum.Filter:
                    dbParamters.CommandText = "Proc_Corp_Invite_Filter";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@SQLEx";
                    SQLEx = GetFilterFields();
                    // Added before the field parameters, with 1000 passed where other fields pass
                    // a SqlDbType.
                    dbParamters.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // Both InviID and CorpSID are added as BigInt. All nineteen fields are added whatever
            // the command type.
            dbParamters.Add("InviID", Item.InviID, SqlDbType.BigInt);
            dbParamters.Add("CorpSID", Item.CorpSID, SqlDbType.BigInt);
            dbParamters.Add("JobsName", Item.JobsName, 50);
            dbParamters.Add("WorkNature", Item.WorkNature, 50);
            dbParamters.Add("WorkPlace", Item.WorkPlace, 50);
            dbParamters.Add("InviteNumber", Item.InviteNumber, SqlDbType.Int);
            dbParamters.Add("ReqDegree", Item.ReqDegree, 50);
            dbParamters.Add("ReqLanguage", Item.ReqLanguage, 50);
            dbParamters.Add("ReqAge", Item.ReqAge, 50);
            dbParamters.Add("ReqSex", Item.ReqSex, 10);
            dbParamters.Add("ReqOther", Item.ReqOther, 200);
            dbParamters.Add("TreatmentMon", Item.TreatmentMon, 50);
            dbParamters.Add("TreatmentOther", Item.TreatmentOther, 200);
            dbParamters.Add("InviteWay", Item.InviteWay, 50);
            // Contact is passed with 400, the largest number among these text fields. ReqOther and
            // TreatmentOther are passed with 200.
            dbParamters.Add("Contact", Item.Contact, 400);
            dbParamters.Add("IssueDate", Item.IssueDate, SqlDbType.DateTime);
            // IssueDate and EffectDate are the only DateTime parameters. InviteNumber and
            // KnockCount are the only Int parameters besides the ids.
            dbParamters.Add("EffectDate", Item.EffectDate, SqlDbType.DateTime);
            dbParamters.Add("Memo", Item.Memo, 100);
            dbParamters.Add("KnockCount", Item.KnockCount, SqlDbType.Int);
            return dbParamters;

        }
        ///<summary>
        ///过滤字段
        ///</summary>
        private string GetFilterFields()
        {
            StringBuilder SQLEx = new StringBuilder("");
            // A non-zero InviID adds one quoted condition. For example, InviID 301 gives " And
            // InviID='301'".
            if (mItem.InviID != 0)
            {
                SQLEx.Append(" And InviID='" + mItem.InviID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                // The caller's text is appended after any id condition, with nothing added between
                // them.
                SQLEx.Append(mItem.SQLEx.ToString());
            }
            return SQLEx.ToString();
        }
    }
}
