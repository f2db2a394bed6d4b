/*
 * Turns one personnel file record, held in Item, into a DbParamters object for the
 * Proc_Personnel_UserFiles_* stored procedures. SQLParamters chooses the procedure and its @-name
 * list by operation, then adds every one of Item's fields whatever the operation. The name list is
 * therefore what differs between the procedures' inputs. Besides Insert, Update, Delete and
 * Filter, it handles Submit, which targets Proc_Personnel_UserFiles_Update2. For Filter,
 * GetFilterFields turns the record's UserFilesCode and SQLEx into one condition string sent as
 * SQLEx. Item must be filled before the call, because values are read at that point.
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
    public class RDAPersonnelUserFiles
    {
        /// <summary>
        /// Backing field for Item. GetFilterFields reads it directly, so it sees the same object
        /// that SQLParamters reads through the property.
        /// </summary>
        private TbPersonnelUserFiles mItem;

        public RDAPersonnelUserFiles()
        {
            // A fresh empty record lets a caller fill fields on Item without assigning it first.
            // Assigning null instead makes SQLParamters throw NullReferenceException on the first
            // field read.
            Item = new TbPersonnelUserFiles();
        }

        public TbPersonnelUserFiles Item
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
            // A new DbParamters is made on each call, so each operation's parameters start empty
            // and one result never carries over into another.
            DbParamters sDbParamters = new DbParamters();
            string sFilter = "";
            // Insert, Update and Submit name nearly the whole record, Delete names only its code,
            // and Filter names only @SQLEx. An operation without a case leaves CommandText unset
            // but still gets every field.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    sDbParamters.CommandText = "Proc_Personnel_UserFiles_Insert";
                    sDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert's list ends with @RecruitMethod, @RecommendUser, @NoviciateDate and
                    // @NoviciateDimmDate, the four names that Submit's list leaves out.
                    sDbParamters.ProcParamters = "@TempRandCode,@UserFilesCode,@CutID,@OrganCode,@CommID,@UserName,@OldName,@Sex,@PaperName,@PaperCode,@Birthday,@Qualification,@Nation,@Politics,@MaritalStatus,@BirthPlace,@WorkedTel,@MobileTel,@MandarinLevel,@ForeignLang,@IsDriverLic,@PracticeQualify,@Stature,@Avoirdupois,@BloodGroup,@EyeLeft,@EyeRight,@Address,@PersonalTel,@ConsortName,@ConsortWork,@ConsortJob,@IsFamily,@UrgentContactsUser,@UrgentContactsTel,@RecruitDate,@RecruitDepName,@RecruitDutyName,@IsRecruit,@WantedDepName,@WantedDutyName,@UserState,@OrderCode,@ArchiveState,@IsDelete,@DeleteDate,@DimissionReason,@FamilyContext,@StudySuffer,@WorkAchievement,@JobSuffer,@InterestLove,@ChangeLog,@Memo,@PaperDate,@BabyCheckResult,@DimissionType,@ChildBirthday,@ShoudFormDate,@WorkMoney,@ChangeReason,@CheckStopDate,@LeaveCompanyDate,@Photo,@WorkFormat,@EntryDate,@TrialDay,@FormalDate,@DimissionDate,@WorkerSign,@BankAccounts,@BankName,@DepName,@RoleName,@PayLevel,@IsSalary,@JobTypeCode,@InsuranceSpType,@IsInsurance,@InsuranceStruct,@IsDepreciation,@ClassRoleCode,@RegisteredTypeCode,@PaperCode,@PreferentialPolicyCode,@PreferentialPolicyNum,@PersonClassRoleLevel,@ShouldDimissionDate,@RecruitMethod,@RecommendUser,@NoviciateDate,@NoviciateDimmDate";
                    break;
                case DbParamtersEnum.Update:
                    sDbParamters.CommandText = "Proc_Personnel_UserFiles_Update";
                    sDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    sDbParamters.ProcParamters = "@TempRandCode,@UserFilesCode,@CutID,@OrganCode,@CommID,@UserName,@OldName,@Sex,@PaperName,@PaperCode,@Birthday,@Qualification,@Nation,@Politics,@MaritalStatus,@BirthPlace,@WorkedTel,@MobileTel,@MandarinLevel,@ForeignLang,@IsDriverLic,@PracticeQualify,@Stature,@Avoirdupois,@BloodGroup,@EyeLeft,@EyeRight,@Address,@PersonalTel,@ConsortName,@ConsortWork,@ConsortJob,@IsFamily,@UrgentContactsUser,@UrgentContactsTel,@RecruitDate,@RecruitDepName,@RecruitDutyName,@IsRecruit,@WantedDepName,@WantedDutyName,@UserState,@OrderCode,@ArchiveState,@IsDelete,@DeleteDate,@DimissionReason,@FamilyContext,@StudySuffer,@WorkAchievement,@JobSuffer,@InterestLove,@ChangeLog,@Memo,@PaperDate,@BabyCheckResult,@DimissionType,@ChildBirthday,@ShoudFormDate,@WorkMoney,@ChangeReason,@CheckStopDate,@LeaveCompanyDate,@Photo,@WorkFormat,@EntryDate,@TrialDay,@FormalDate,@DimissionDate,@WorkerSign,@BankAccounts,@BankName,@DepName,@RoleName,@PayLevel,@IsSalary,@JobTypeCode,@InsuranceSpType,@IsInsurance,@InsuranceStruct,@IsDepreciation,@ClassRoleCode,@RegisteredTypeCode,@PaperCode,@PreferentialPolicyCode,@PreferentialPolicyNum,@PersonClassRoleLevel,@ShouldDimissionDate,@TrainTeacher,@CheckMode,@CoursewareType,@RecruitMethod,@RecommendUser,@NoviciateDate,@NoviciateDimmDate";
                    break;
                case DbParamtersEnum.Delete:
                    sDbParamters.CommandText = "Proc_Personnel_UserFiles_Delete";
                    sDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete keys on UserFilesCode, the same value that GetFilterFields matches
                    // on.
                    sDbParamters.ProcParamters = "@UserFilesCode";
                    break;
                case DbParamtersEnum.Filter:
                    sDbParamters.CommandText = "Proc_Personnel_UserFiles_Filter";
                    sDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Filter names only @SQLEx, so none of the many fields added below appear in
                    // its list.
                    sDbParamters.ProcParamters = "@SQLEx";
                    sFilter = GetFilterFields();
                    // The condition text is built from Item as it is now, so later changes to Item
                    // don't alter it.
                    sDbParamters.Add("SQLEx", sFilter, 1000);
                    break;
                case DbParamtersEnum.Submit:
                    sDbParamters.CommandText = "Proc_Personnel_UserFiles_Update2";
                    sDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Submit sends the same names as Insert up to @ShouldDimissionDate and stops
                    // there. Recruit method, recommender and the two Noviciate dates are therefore
                    // not named for Update2.
                    sDbParamters.ProcParamters = "@TempRandCode,@UserFilesCode,@CutID,@OrganCode,@CommID,@UserName,@OldName,@Sex,@PaperName,@PaperCode,@Birthday,@Qualification,@Nation,@Politics,@MaritalStatus,@BirthPlace,@WorkedTel,@MobileTel,@MandarinLevel,@ForeignLang,@IsDriverLic,@PracticeQualify,@Stature,@Avoirdupois,@BloodGroup,@EyeLeft,@EyeRight,@Address,@PersonalTel,@ConsortName,@ConsortWork,@ConsortJob,@IsFamily,@UrgentContactsUser,@UrgentContactsTel,@RecruitDate,@RecruitDepName,@RecruitDutyName,@IsRecruit,@WantedDepName,@WantedDutyName,@UserState,@OrderCode,@ArchiveState,@IsDelete,@DeleteDate,@DimissionReason,@FamilyContext,@StudySuffer,@WorkAchievement,@JobSuffer,@InterestLove,@ChangeLog,@Memo,@PaperDate,@BabyCheckResult,@DimissionType,@ChildBirthday,@ShoudFormDate,@WorkMoney,@ChangeReason,@CheckStopDate,@LeaveCompanyDate,@Photo,@WorkFormat,@EntryDate,@TrialDay,@FormalDate,@DimissionDate,@WorkerSign,@BankAccounts,@BankName,@DepName,@RoleName,@PayLevel,@IsSalary,@JobTypeCode,@InsuranceSpType,@IsInsurance,@InsuranceStruct,@IsDepreciation,@ClassRoleCode,@RegisteredTypeCode,@PaperCode,@PreferentialPolicyCode,@PreferentialPolicyNum,@PersonClassRoleLevel,@ShouldDimissionDate";
                    break;
            }

            // Fields using the number overload get a per-field value, from 10 (IsSalary,
            // IsDepreciation) up to 500 (ChildBirthday, Photo). TempRandCode takes 200.
            sDbParamters.Add("TempRandCode", Item.TempRandCode, 200);
            sDbParamters.Add("UserFilesCode", Item.UserFilesCode, 20);
            // CutID goes as BigInt and CommID as Int. They are the two numeric identifiers beside
            // the text codes UserFilesCode and OrganCode.
            sDbParamters.Add("CutID", Item.CutID, System.Data.SqlDbType.BigInt);
            sDbParamters.Add("OrganCode", Item.OrganCode, 20);
            sDbParamters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            sDbParamters.Add("UserName", Item.UserName, 50);
            sDbParamters.Add("OldName", Item.OldName, 50);
            sDbParamters.Add("Sex", Item.Sex, 50);
            sDbParamters.Add("PaperName", Item.PaperName, 20);
            sDbParamters.Add("PaperCode", Item.PaperCode, 30);
            // Birthday is the first of the fields sent as DateTime. ShouldDimissionDate,
            // NoviciateDate and NoviciateDimmDate, though named as dates, go through the number
            // overload instead.
            sDbParamters.Add("Birthday", Item.Birthday, System.Data.SqlDbType.DateTime);
            sDbParamters.Add("Qualification", Item.Qualification, 50);
            sDbParamters.Add("Nation", Item.Nation, 50);
            sDbParamters.Add("Politics", Item.Politics, 50);
            sDbParamters.Add("MaritalStatus", Item.MaritalStatus, 50);
            sDbParamters.Add("BirthPlace", Item.BirthPlace, 50);
            sDbParamters.Add("WorkedTel", Item.WorkedTel, 50);
            sDbParamters.Add("MobileTel", Item.MobileTel, 50);
            sDbParamters.Add("MandarinLevel", Item.MandarinLevel, 50);
            sDbParamters.Add("ForeignLang", Item.ForeignLang, 50);
            // The Is* flags are not all sent the same way. IsDriverLic, IsRecruit and IsDelete use
            // SmallInt, while IsFamily, IsSalary, IsInsurance and IsDepreciation use the number
            // overload.
            sDbParamters.Add("IsDriverLic", Item.IsDriverLic, System.Data.SqlDbType.SmallInt);
            sDbParamters.Add("PracticeQualify", Item.PracticeQualify, 50);
            // Stature and Avoirdupois are sent as SmallInt, like the SmallInt flags around them.
            sDbParamters.Add("Stature", Item.Stature, System.Data.SqlDbType.SmallInt);
            sDbParamters.Add("Avoirdupois", Item.Avoirdupois, System.Data.SqlDbType.SmallInt);
            sDbParamters.Add("BloodGroup", Item.BloodGroup, 50);
            sDbParamters.Add("EyeLeft", Item.EyeLeft, 50);
            sDbParamters.Add("EyeRight", Item.EyeRight, 50);
            sDbParamters.Add("Address", Item.Address, 80);
            sDbParamters.Add("PersonalTel", Item.PersonalTel, 50);
            sDbParamters.Add("ConsortName", Item.ConsortName, 20);
            sDbParamters.Add("ConsortWork", Item.ConsortWork, 50);
            sDbParamters.Add("ConsortJob", Item.ConsortJob, 50);
            sDbParamters.Add("IsFamily", Item.IsFamily, 20);
            sDbParamters.Add("UrgentContactsUser", Item.UrgentContactsUser, 50);
            sDbParamters.Add("UrgentContactsTel", Item.UrgentContactsTel, 50);
            sDbParamters.Add("RecruitDate", Item.RecruitDate, System.Data.SqlDbType.DateTime);
            sDbParamters.Add("RecruitDepName", Item.RecruitDepName, 100);
            sDbParamters.Add("RecruitDutyName", Item.RecruitDutyName, 100);
            sDbParamters.Add("IsRecruit", Item.IsRecruit, System.Data.SqlDbType.SmallInt);
            sDbParamters.Add("WantedDepName", Item.WantedDepName, 100);
            sDbParamters.Add("WantedDutyName", Item.WantedDutyName, 100);
            // UserState, ArchiveState and IsDelete all go as SmallInt.
            sDbParamters.Add("UserState", Item.UserState, System.Data.SqlDbType.SmallInt);
            sDbParamters.Add("OrderCode", Item.OrderCode, 50);
            sDbParamters.Add("ArchiveState", Item.ArchiveState, System.Data.SqlDbType.SmallInt);
            sDbParamters.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.SmallInt);
            sDbParamters.Add("DeleteDate", Item.DeleteDate, System.Data.SqlDbType.DateTime);
            sDbParamters.Add("DimissionReason", Item.DimissionReason, 50);
            // The long free-text fields, from FamilyContext through Memo, use NText instead of a
            // number.
            sDbParamters.Add("FamilyContext", Item.FamilyContext, System.Data.SqlDbType.NText);
            sDbParamters.Add("StudySuffer", Item.StudySuffer, System.Data.SqlDbType.NText);
            sDbParamters.Add("WorkAchievement", Item.WorkAchievement, System.Data.SqlDbType.NText);
            sDbParamters.Add("JobSuffer", Item.JobSuffer, System.Data.SqlDbType.NText);
            sDbParamters.Add("InterestLove", Item.InterestLove, System.Data.SqlDbType.NText);
            sDbParamters.Add("ChangeLog", Item.ChangeLog, System.Data.SqlDbType.NText);
            sDbParamters.Add("Memo", Item.Memo, System.Data.SqlDbType.NText);
            sDbParamters.Add("PaperDate", Item.PaperDate, System.Data.SqlDbType.DateTime);
            sDbParamters.Add("BabyCheckResult", Item.BabyCheckResult, 20);
            sDbParamters.Add("DimissionType", Item.DimissionType, 20);
            // ChildBirthday uses the number overload with 500, not DateTime.
            sDbParamters.Add("ChildBirthday", Item.ChildBirthday, 500);
            sDbParamters.Add("ShoudFormDate", Item.ShoudFormDate, System.Data.SqlDbType.DateTime);
            sDbParamters.Add("WorkMoney", Item.WorkMoney, System.Data.SqlDbType.Decimal);
            // ChangeReason is the only field in this class sent as Text rather than NText.
            sDbParamters.Add("ChangeReason", Item.ChangeReason, System.Data.SqlDbType.Text);
            sDbParamters.Add("CheckStopDate", Item.CheckStopDate, System.Data.SqlDbType.DateTime);
            sDbParamters.Add("LeaveCompanyDate", Item.LeaveCompanyDate, System.Data.SqlDbType.DateTime);
            sDbParamters.Add("Photo", Item.Photo, 500);
            sDbParamters.Add("WorkFormat", Item.WorkFormat, 20);
            // WorkFormat through ClassRoleCode are fields that RDAPersonnelUserFilesEntry also
            // sends for its entry records.
            sDbParamters.Add("EntryDate", Item.EntryDate, System.Data.SqlDbType.DateTime);
            sDbParamters.Add("TrialDay", Item.TrialDay, System.Data.SqlDbType.Int);
            sDbParamters.Add("FormalDate", Item.FormalDate, System.Data.SqlDbType.DateTime);
            sDbParamters.Add("DimissionDate", Item.DimissionDate, System.Data.SqlDbType.DateTime);
            sDbParamters.Add("WorkerSign", Item.WorkerSign, 50);
            sDbParamters.Add("BankAccounts", Item.BankAccounts, 50);
            sDbParamters.Add("BankName", Item.BankName, 50);
            sDbParamters.Add("DepName", Item.DepName, 50);
            sDbParamters.Add("RoleName", Item.RoleName, 50);
            // PayLevel goes as UniqueIdentifier, unlike the text codes around it.
            sDbParamters.Add("PayLevel", Item.PayLevel, System.Data.SqlDbType.UniqueIdentifier);
            sDbParamters.Add("IsSalary", Item.IsSalary, 10);
            sDbParamters.Add("JobTypeCode", Item.JobTypeCode, 20);
            sDbParamters.Add("InsuranceSpType", Item.InsuranceSpType, 20);
            sDbParamters.Add("IsInsurance", Item.IsInsurance, 20);
            sDbParamters.Add("InsuranceStruct", Item.InsuranceStruct, 20);
            sDbParamters.Add("IsDepreciation", Item.IsDepreciation, 10);
            sDbParamters.Add("ClassRoleCode", Item.ClassRoleCode, 20);
            sDbParamters.Add("RegisteredTypeCode", Item.RegisteredTypeCode, 20);
            // PreferentialPolicyNum uses the number overload like the code fields, not a numeric
            // SqlDbType.
            sDbParamters.Add("PreferentialPolicyCode", Item.PreferentialPolicyCode, 20);
            sDbParamters.Add("PreferentialPolicyNum", Item.PreferentialPolicyNum, 20);
            sDbParamters.Add("PersonClassRoleLevel", Item.PersonClassRoleLevel, 20);
            sDbParamters.Add("ShouldDimissionDate", Item.ShouldDimissionDate, 20);
            // These last four fields are named in the Insert and Update lists but not in Submit's.
            sDbParamters.Add("RecruitMethod", Item.RecruitMethod, 50);
            sDbParamters.Add("RecommendUser", Item.RecommendUser, 50);
            sDbParamters.Add("NoviciateDate", Item.NoviciateDate, 50);
            sDbParamters.Add("NoviciateDimmDate", Item.NoviciateDimmDate, 50);
            // The same filled object is returned for every operation; nothing in this method runs
            // the command.
            return sDbParamters;
        }
        /// <summary>
        ///  筛选字段语句
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder sBuilder = new StringBuilder("");
            //and关系
            if (mItem.UserFilesCode != null)
            {
                // Single quotes in the code are doubled so the value stays inside the literal. For
                // example, code A'1 yields " And UserFilesCode='A''1'".
                sBuilder.Append(" And UserFilesCode='" + mItem.UserFilesCode.ToString().Replace("'", "''") + "'");
            }
            //sql语句过滤
            if (mItem.SQLEx != null)
            {
                // SQLEx text is appended as given after the code clause. When both are null, the
                // result is an empty string.
                sBuilder.Append(mItem.SQLEx.ToString());
            }
            return sBuilder.ToString();
        }
    }
}
