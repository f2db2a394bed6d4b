/*
 * Maps one TbPersonnelEmployee record, held in Item, onto the stored-procedure call for a chosen
 * operation. The switch sets the procedure name and the comma-separated parameter names it
 * declares, and the shared block after it adds one parameter per record field. Filter builds its
 * @SQLEx value from the record through GetFilterFields, while JoinUpdate adds an extra aliased
 * parameter before the shared block. Both methods read the same Item object, so callers fill it
 * before calling SQLParamters, and the returned collection reflects Item at that moment.
 */
using DBComTables.Personnel;
using KernelDev.DataAccess;
using System;
using System.Linq;
using System.Text;

namespace RuleDataAchieve.Personnel
{
    /// <summary>
    /// 功能概述：Personnel_人事员工辅助类  
    /// 作成日期：2015/8/2 7:38:36
    /// </summary>
    public class RDAPersonnelEmployee
    {

        #region 当前操作数据
        /// <summary>
        /// Shared by both methods: GetFilterFields reads this field directly and SQLParamters reads
        /// it through Item. A null here makes either method throw NullReferenceException.
        /// </summary>
        private TbPersonnelEmployee mItem = null;
        //构造函数
        public RDAPersonnelEmployee()
         {
            // An empty record lets SQLParamters run straight after construction without a null
            // check.
            Item = new TbPersonnelEmployee();
         }
        /// <summary>
        /// 当前操作数据
        /// </summary>
        public TbPersonnelEmployee Item
        {
            get
            {
                return mItem;
            }
            set
            {
                mItem = value;
            }
        }
        #endregion

        /// <summary>
        /// 参数集合(Add@")
        /// </summary>
        /// <returns>参数集合</returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder strSQL = new StringBuilder("");
            DbParamters paramters = new DbParamters();
            string Fields = "";
            // Each branch only sets how the call is named and declared; the values come from the
            // shared block after the switch. A Type matching no case falls through with neither
            // command text nor command type set here.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    paramters.CommandText = "Proc_Personnel_Employee_Insert";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    // The 72 names appear in the same order as the shared Add calls below. TypeID
                    // is the only added field parameter that neither the Insert list nor the
                    // Update list declares.
                    paramters.ProcParamters = "@CommID,@UserCode,@UserName,@DepCode,@LoginCode,@PassWord,@EmployeeCode,@WorkerSign,@BankAccounts,@Sex,@Qualification,@NativePlace,@Speciality,@MaritalStatus,@Stature,@Birthday,@Avoirdupois,@Nation,@Politics,@TechnicTitle,@Skills,@GuardCard,@Computer,@WorkingTime,@JoinTime,@IDCardCode,@PersonalTel,@mobileTel,@WorkedTel,@LinkmanName,@LinkmanTel,@Residence,@Address,@Post,@ArchivesAddr,@PreInsuranceCode,@InsuranceCode,@ResidenceType,@IsBuyInsurance,@IsAgreeBuy,@IsDelete,@DeleteDate,@WorkAchievement,@FamilyContext,@InterestLove,@Memo,@DutyCode,@PayLevel,@ArchiveState,@WorkingDate,@JionDate,@ProbationDate,@FormalDate,@DimissionDate,@InureDate,@IsPublicMail,@OptLevel,@PraxisDate,@JoinPartyDate,@HealthState,@OldName,@EyeLeft,@EyeRight,@FamilyBirth,@BloodGroup,@GraduateSchool,@Approach,@OldUnit,@StudySuffer,@JobSuffer,@ChangeLog,@ExercitationDate";
                    break;
                case DbParamtersEnum.Update:
                    paramters.CommandText = "Proc_Personnel_Employee_Update";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@CommID,@UserCode,@UserName,@DepCode,@LoginCode,@PassWord,@EmployeeCode,@WorkerSign,@BankAccounts,@Sex,@Qualification,@NativePlace,@Speciality,@MaritalStatus,@Stature,@Birthday,@Avoirdupois,@Nation,@Politics,@TechnicTitle,@Skills,@GuardCard,@Computer,@WorkingTime,@JoinTime,@IDCardCode,@PersonalTel,@mobileTel,@WorkedTel,@LinkmanName,@LinkmanTel,@Residence,@Address,@Post,@ArchivesAddr,@PreInsuranceCode,@InsuranceCode,@ResidenceType,@IsBuyInsurance,@IsAgreeBuy,@IsDelete,@DeleteDate,@WorkAchievement,@FamilyContext,@InterestLove,@Memo,@DutyCode,@PayLevel,@ArchiveState,@WorkingDate,@JionDate,@ProbationDate,@FormalDate,@DimissionDate,@InureDate,@IsPublicMail,@OptLevel,@PraxisDate,@JoinPartyDate,@HealthState,@OldName,@EyeLeft,@EyeRight,@FamilyBirth,@BloodGroup,@GraduateSchool,@Approach,@OldUnit,@StudySuffer,@JobSuffer,@ChangeLog,@ExercitationDate";
                    break;
                // Delete and the filter clause both key on UserCode, not on EmployeeCode or
                // CommID.
                case DbParamtersEnum.Delete:
                    paramters.CommandText = "Proc_Personnel_Employee_Delete";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@UserCode";
                    break;
                case DbParamtersEnum.Filter:
                    paramters.CommandText = "Proc_Personnel_Employee_Filter";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@SQLEx";
                    Fields = GetFilterFields();
                    // Added before the shared block, so @SQLEx comes first in the collection.
                    // ProcParamters names only @SQLEx, while the 73 field parameters are still
                    // added after it.
                    paramters.Add("SQLEx", Fields, 1000);
                    break;
                case DbParamtersEnum.JoinUpdate:
                    paramters.CommandText = "Proc_Personnel_Employee_JoinUpdate";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Declares 17 names, including @PayLevelCode and @TypeID, which no other
                    // branch declares.
                    paramters.ProcParamters = "@EmployeeCode,@WorkerSign,@UserCode,@CommID,@DepCode,@DutyCode,@PayLevelCode,@WorkingDate,@JionDate,@ProbationDate,@FormalDate,@DimissionDate,@InureDate,@PraxisDate,@ChangeLog,@ExercitationDate,@TypeID";
                    // The procedure's @PayLevelCode takes Item.PayLevel. The shared block still
                    // adds PayLevel as well, so for JoinUpdate the same value is present under
                    // both names.
                    paramters.Add("PayLevelCode", Item.PayLevel, 20);
                    break;
                    // UpdateState sets no command text or type; only the shared field parameters
                    // below are added.
                    case DbParamtersEnum.UpdateState:
                    break;
            }

            // ======== 列出字典对象所有字段（Item.)
            paramters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            // Every operation type reaches this block. A number as the third argument (20 for
            // UserCode, 50 for UserName) stands where typed fields pass a SqlDbType such as
            // DateTime or NText.
            paramters.Add("UserCode", Item.UserCode, 20);
            paramters.Add("UserName", Item.UserName, 50);
            paramters.Add("DepCode", Item.DepCode, 20);
            paramters.Add("LoginCode", Item.LoginCode, 20);
            paramters.Add("PassWord", Item.PassWord, 50);
            paramters.Add("EmployeeCode", Item.EmployeeCode, 20);
            paramters.Add("WorkerSign", Item.WorkerSign, 20);
            paramters.Add("BankAccounts", Item.BankAccounts, 20);
            paramters.Add("Sex", Item.Sex, 10);
            paramters.Add("Qualification", Item.Qualification, 20);
            paramters.Add("NativePlace", Item.NativePlace, 30);
            paramters.Add("Speciality", Item.Speciality, 30);
            paramters.Add("MaritalStatus", Item.MaritalStatus, 20);
            paramters.Add("Stature", Item.Stature, 20);
            paramters.Add("Birthday", Item.Birthday, System.Data.SqlDbType.DateTime);
            paramters.Add("Avoirdupois", Item.Avoirdupois, 20);
            paramters.Add("Nation", Item.Nation, 20);
            paramters.Add("Politics", Item.Politics, 20);
            paramters.Add("TechnicTitle", Item.TechnicTitle, 80);
            paramters.Add("Skills", Item.Skills, 80);
            paramters.Add("GuardCard", Item.GuardCard, 20);
            paramters.Add("Computer", Item.Computer, 20);
            paramters.Add("WorkingTime", Item.WorkingTime, System.Data.SqlDbType.DateTime);
            paramters.Add("JoinTime", Item.JoinTime, System.Data.SqlDbType.DateTime);
            paramters.Add("IDCardCode", Item.IDCardCode, 25);
            paramters.Add("PersonalTel", Item.PersonalTel, 50);
            paramters.Add("mobileTel", Item.mobileTel, 50);
            paramters.Add("WorkedTel", Item.WorkedTel, 50);
            paramters.Add("LinkmanName", Item.LinkmanName, 20);
            paramters.Add("LinkmanTel", Item.LinkmanTel, 50);
            paramters.Add("Residence", Item.Residence, 80);
            paramters.Add("Address", Item.Address, 80);
            paramters.Add("Post", Item.Post, 6);
            paramters.Add("ArchivesAddr", Item.ArchivesAddr, 20);
            paramters.Add("PreInsuranceCode", Item.PreInsuranceCode, 20);
            paramters.Add("InsuranceCode", Item.InsuranceCode, 20);
            paramters.Add("ResidenceType", Item.ResidenceType, 20);
            // IsBuyInsurance, IsAgreeBuy, IsDelete, ArchiveState and IsPublicMail go as SmallInt.
            // WorkAchievement, FamilyContext, InterestLove, Memo, StudySuffer, JobSuffer and
            // ChangeLog go as NText with no length.
            paramters.Add("IsBuyInsurance", Item.IsBuyInsurance, System.Data.SqlDbType.SmallInt);
            paramters.Add("IsAgreeBuy", Item.IsAgreeBuy, System.Data.SqlDbType.SmallInt);
            paramters.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.SmallInt);
            paramters.Add("DeleteDate", Item.DeleteDate, System.Data.SqlDbType.DateTime);
            paramters.Add("WorkAchievement", Item.WorkAchievement, System.Data.SqlDbType.NText);
            paramters.Add("FamilyContext", Item.FamilyContext, System.Data.SqlDbType.NText);
            paramters.Add("InterestLove", Item.InterestLove, System.Data.SqlDbType.NText);
            paramters.Add("Memo", Item.Memo, System.Data.SqlDbType.NText);
            paramters.Add("DutyCode", Item.DutyCode, 20);
            paramters.Add("PayLevel", Item.PayLevel, 20);
            paramters.Add("ArchiveState", Item.ArchiveState, System.Data.SqlDbType.SmallInt);
            paramters.Add("WorkingDate", Item.WorkingDate, System.Data.SqlDbType.DateTime);
            paramters.Add("JionDate", Item.JionDate, System.Data.SqlDbType.DateTime);
            paramters.Add("ProbationDate", Item.ProbationDate, System.Data.SqlDbType.DateTime);
            paramters.Add("FormalDate", Item.FormalDate, System.Data.SqlDbType.DateTime);
            paramters.Add("DimissionDate", Item.DimissionDate, System.Data.SqlDbType.DateTime);
            paramters.Add("InureDate", Item.InureDate, System.Data.SqlDbType.DateTime);
            paramters.Add("IsPublicMail", Item.IsPublicMail, System.Data.SqlDbType.SmallInt);
            paramters.Add("OptLevel", Item.OptLevel, 20);
            paramters.Add("PraxisDate", Item.PraxisDate, System.Data.SqlDbType.DateTime);
            paramters.Add("JoinPartyDate", Item.JoinPartyDate, System.Data.SqlDbType.DateTime);
            paramters.Add("HealthState", Item.HealthState, 200);
            paramters.Add("OldName", Item.OldName, 50);
            paramters.Add("EyeLeft", Item.EyeLeft, 50);
            paramters.Add("EyeRight", Item.EyeRight, 50);
            paramters.Add("FamilyBirth", Item.FamilyBirth, 50);
            paramters.Add("BloodGroup", Item.BloodGroup, 50);
            paramters.Add("GraduateSchool", Item.GraduateSchool, 50);
            paramters.Add("Approach", Item.Approach, 50);
            paramters.Add("OldUnit", Item.OldUnit, 50);
            paramters.Add("StudySuffer", Item.StudySuffer, System.Data.SqlDbType.NText);
            paramters.Add("JobSuffer", Item.JobSuffer, System.Data.SqlDbType.NText);
            paramters.Add("ChangeLog", Item.ChangeLog, System.Data.SqlDbType.NText);
            paramters.Add("ExercitationDate", Item.ExercitationDate, System.Data.SqlDbType.DateTime);
            // TypeID is added for every operation, though only the JoinUpdate list declares
            // @TypeID.
            paramters.Add("TypeID", Item.TypeID, System.Data.SqlDbType.BigInt);
            return paramters;
        }


        /// <summary>
        /// 返回过滤条件语句
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strSQL = new StringBuilder("");
            // A null UserCode adds no key clause. Quotes are doubled, so a code O'K becomes
            // UserCode='O''K'.
            if (mItem.UserCode != null)
            {
                strSQL.Append(" And UserCode='" + mItem.UserCode.ToString().Replace("'", "''") + "'");
            }
            if (mItem.SQLEx != null )
            {
                // SQLEx is appended verbatim after the key clause with nothing between them:
                // UserCode E1 and SQLEx " And IsDelete=0" give " And UserCode='E1' And
                // IsDelete=0". With neither value set, the result is an empty string.
                strSQL.Append(mItem.SQLEx.ToString());
            }
            return strSQL.ToString();
        }


    }
}
