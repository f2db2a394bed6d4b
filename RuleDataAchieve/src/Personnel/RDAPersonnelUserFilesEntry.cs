/*
 * Turns one employment entry record of a personnel file, held in Item, into a DbParamters object
 * for the Proc_Personnel_UserFilesEntry_* stored procedures. SQLParamters picks the procedure by
 * operation and adds every field each time. For Filter, GetFilterFields builds a condition from
 * UserFilesCode and Item's SQLEx. Update and Delete are keyed by InfoId, while the filter selects
 * by UserFilesCode.
 */
using System;
using System.Linq;
using System.Text;

using KernelDev;

using DBComTables;
using DBComTables.Personnel;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Personnel
{
    /// <summary>
    ///  传递操作类
    /// </summary>
    public class RDAPersonnelUserFilesEntry
    {
        /// <summary>
        /// Backing field for Item, which GetFilterFields reads directly.
        /// </summary>
        private TbPersonnelUserFilesEntry mItem;

        public RDAPersonnelUserFilesEntry()
        {
            Item = new TbPersonnelUserFilesEntry();
        }

        public TbPersonnelUserFilesEntry Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        ///  生成函数
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sBuilder = new StringBuilder("");
            DbParamters sDbParamters = new DbParamters();
            string sFilter = "";
            // An operation with no case leaves CommandText unset but still adds every field.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    sDbParamters.CommandText = "Proc_Personnel_UserFilesEntry_Insert";
                    sDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert's list has no @InfoId, while Update's list starts with it and Delete
                    // uses it alone. InfoId therefore identifies an existing row and is not named
                    // when creating one.
                    sDbParamters.ProcParamters = "@UserFilesCode,@WorkFormat,@EntryDate,@TrialDay,@FormalDate,@DimissionDate,@DimissionReason,@WorkerSign,@BankAccounts,@BankName,@DepName,@RoleName,@PayLevel,@IsSalary,@JobTypeCode,@InsuranceSpType,@IsInsurance,@InsuranceStruct,@IsDepreciation,@ClassRoleCode,@ChangeReason,@RegisteredTypeCode,@PaperCode";
                    break;
                case DbParamtersEnum.Update:
                    sDbParamters.CommandText = "Proc_Personnel_UserFilesEntry_Update";
                    sDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    sDbParamters.ProcParamters = "@InfoId,@UserFilesCode,@WorkFormat,@EntryDate,@TrialDay,@FormalDate,@DimissionDate,@DimissionReason,@WorkerSign,@BankAccounts,@BankName,@DepName,@RoleName,@PayLevel,@IsSalary,@JobTypeCode,@InsuranceSpType,@IsInsurance,@InsuranceStruct,@IsDepreciation,@ClassRoleCode,@ChangeReason,@RegisteredTypeCode,@PaperCode";
                    break;
                case DbParamtersEnum.Delete:
                    sDbParamters.CommandText = "Proc_Personnel_UserFilesEntry_Delete";
                    sDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    sDbParamters.ProcParamters = "@InfoId";
                    break;
                case DbParamtersEnum.Filter:
                    sDbParamters.CommandText = "Proc_Personnel_UserFilesEntry_Filter";
                    sDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    sDbParamters.ProcParamters = "@SQLEx";
                    sFilter = GetFilterFields();
                    // The condition text reflects Item as it is now; later changes to Item don't
                    // reach it.
                    sDbParamters.Add("SQLEx", sFilter, 1000);
                    break;
            }

            // InfoId is added as BigInt on every operation, including Insert, even though Insert's
            // list doesn't name it.
            sDbParamters.Add("InfoId", Item.InfoId, System.Data.SqlDbType.BigInt);
            sDbParamters.Add("UserFilesCode", Item.UserFilesCode, 20);
            sDbParamters.Add("WorkFormat", Item.WorkFormat, 20);
            sDbParamters.Add("EntryDate", Item.EntryDate, System.Data.SqlDbType.DateTime);
            sDbParamters.Add("TrialDay", Item.TrialDay, System.Data.SqlDbType.Int);
            sDbParamters.Add("FormalDate", Item.FormalDate, System.Data.SqlDbType.DateTime);
            sDbParamters.Add("DimissionDate", Item.DimissionDate, System.Data.SqlDbType.DateTime);
            sDbParamters.Add("DimissionReason", Item.DimissionReason, 50);
            sDbParamters.Add("WorkerSign", Item.WorkerSign, 50);
            sDbParamters.Add("BankAccounts", Item.BankAccounts, 50);
            sDbParamters.Add("BankName", Item.BankName, 50);
            sDbParamters.Add("DepName", Item.DepName, 50);
            sDbParamters.Add("RoleName", Item.RoleName, 50);
            // PayLevel goes as UniqueIdentifier, as it does in RDAPersonnelUserFiles.
            sDbParamters.Add("PayLevel", Item.PayLevel, System.Data.SqlDbType.UniqueIdentifier);
            sDbParamters.Add("IsSalary", Item.IsSalary, 10);
            sDbParamters.Add("JobTypeCode", Item.JobTypeCode, 20);
            sDbParamters.Add("InsuranceSpType", Item.InsuranceSpType, 20);
            sDbParamters.Add("IsInsurance", Item.IsInsurance, 20);
            sDbParamters.Add("InsuranceStruct", Item.InsuranceStruct, 20);
            sDbParamters.Add("IsDepreciation", Item.IsDepreciation, 10);
            sDbParamters.Add("ClassRoleCode", Item.ClassRoleCode, 20);
            // The ChangeReason parameter takes its value from Item.ChanageReason and is sent as
            // Text.
            sDbParamters.Add("ChangeReason", Item.ChanageReason, System.Data.SqlDbType.Text);
            sDbParamters.Add("RegisteredTypeCode", Item.RegisteredTypeCode, 20);
            // PaperCode uses 50 here, where RDAPersonnelUserFiles uses 30 for the same name.
            sDbParamters.Add("PaperCode", Item.PaperCode, 50);
            return sDbParamters;
        }
        /// <summary>
        ///  筛选字段语句
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder sBuilder = new StringBuilder("");
            //and关系
            if (mItem.UserFilesCode.ToString() != "")
            {
                // An empty code adds no clause. Otherwise quotes are doubled, so code A'1 gives "
                // And UserFilesCode='A''1'".
                sBuilder.Append(" And UserFilesCode='" + mItem.UserFilesCode.ToString().Replace("'", "''") + "'");
            }
            //sql语句过滤
            if (mItem.SQLEx != null)
            {
                // SQLEx is appended as given. With an empty code and a null SQLEx, the result is
                // an empty string.
                sBuilder.Append(mItem.SQLEx.ToString());
            }
            return sBuilder.ToString();
        }
    }
}
