/*
 * Builds stored-procedure calls for work-log rows from Item. SQLParamters chooses the procedure by
 * operation kind, including JoinUpdate and ListFilter, which the other classes here lack. It then
 * adds the six Item fields for every kind. Filter and ListFilter both take their @SQLEx text from
 * GetFilterFields, which builds it from WorkLogCode and SQLEx.
 */
using System;
using System.Text;
using DBComTables.Personnel;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Personnel
{
    /// <summary>
    /// 工作日志类
    /// </summary>
    public class RDAPersonnelWorkLog
    {
         TbPersonnelWorkLog mItem;
         public RDAPersonnelWorkLog()
        {
            // Gives the methods a non-null row to read; a null Item makes them throw.
            Item = new TbPersonnelWorkLog();
        }
       
         /// <summary>
        /// 工作日志数据
        /// </summary>
        public TbPersonnelWorkLog Item
        {
            get { return this.mItem; }
            set { this.mItem = value; }
        }

         /// <summary>
        /// 获得对应数据集
        /// </summary>
        /// <param name="Type">参数类别</param>
        /// <returns>对应数据集</returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SBFields = new StringBuilder("");//SQL输入数据串

            DbParamters Paramters = new DbParamters();
            string mFilterFields = "";

            // Insert and Update use the same six-name list and differ only in the procedure
            // called.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Paramters.CommandText = "Proc_Personnel_WorkLog_Insert";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@WorkLogCode,@IsPlan,@UserCode,@LogDate,@IsAffirm,@LogContent";
                    break;
                case DbParamtersEnum.Update:
                     Paramters.CommandText = "Proc_Personnel_WorkLog_Update";
                     Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                     Paramters.ProcParamters = "@WorkLogCode,@IsPlan,@UserCode,@LogDate,@IsAffirm,@LogContent";
                    break;
                // JoinUpdate names @WorkLogCode and @IsAffirm out of the six fields added below.
                case DbParamtersEnum.JoinUpdate:
                     Paramters.CommandText = "Proc_Personnel_WorkLog_JoinUpdate";
                     Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                     Paramters.ProcParamters = "@WorkLogCode,@IsAffirm,";
                    break;
                case DbParamtersEnum.Delete:
                      Paramters.CommandText = "Proc_Personnel_WorkLog_Delete";
                      Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                      Paramters.ProcParamters = "@WorkLogCode";
                    break;
                // Filter adds SQLEx before the field parameters.
                case DbParamtersEnum.Filter:
                     Paramters.CommandText = "Proc_Personnel_WorkLog_Filter";
                     Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                     Paramters.ProcParamters = "@SQLEx";
                     mFilterFields = GetFilterFields();
                     Paramters.Add("SQLEx", mFilterFields, 1000);
                    break;
                // ListFilter uses the same filter text as Filter, but its list also names @LogDate
                // and @IsPlan, which are added from Item after the switch.
                case DbParamtersEnum.ListFilter:
                    Paramters.CommandText = "Proc_Personnel_WorkLog_ListFilter";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@SQLEx,@LogDate,@IsPlan";
                    mFilterFields = GetFilterFields();
                    Paramters.Add("SQLEx", mFilterFields, 1000);
                    break;

            }

            
            // WorkLogCode goes as UniqueIdentifier, IsPlan and IsAffirm as SmallInt, LogDate as
            // SmallDateTime and LogContent as NText, so only UserCode uses the numeric form.
            Paramters.Add("WorkLogCode", Item.WorkLogCode, System.Data.SqlDbType.UniqueIdentifier);
            Paramters.Add("IsPlan", Item.IsPlan, System.Data.SqlDbType.SmallInt);
            Paramters.Add("UserCode", Item.UserCode, 20);
            Paramters.Add("LogDate", Item.LogDate, System.Data.SqlDbType.SmallDateTime);
            Paramters.Add("IsAffirm", Item.IsAffirm, System.Data.SqlDbType.SmallInt);
            Paramters.Add("LogContent", Item.LogContent, System.Data.SqlDbType.NText);

            return Paramters;
        }

        /// <summary>
        /// 获得过滤串
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder SBFields = new StringBuilder("");//SQL输入数据串

            // A non-null WorkLogCode becomes " And WorkLogCode='...'" from its ToString text, with
            // single quotes doubled; a null one adds nothing.
            if (mItem.WorkLogCode != null)
            {
                SBFields.Append(" And WorkLogCode='" + this.mItem.WorkLogCode.ToString().Replace("'", "''") + "'");
            }

            // SQLEx follows the WorkLogCode condition; with both null the result is the empty
            // string.
            if (mItem.SQLEx != null)
            {
                SBFields.Append(this.mItem.SQLEx.ToString());
            }
            return SBFields.ToString();
        }

    }
}
