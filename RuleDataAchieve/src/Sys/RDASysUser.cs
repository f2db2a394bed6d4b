/*
 * Prepares stored-procedure parameters for a user record, keyed by UserCode and carrying many
 * personal, contact, employment and status fields. The caller fills Item, then calls SQLParamters
 * with an operation type. The method picks the procedure and its @-name list, then adds every
 * field as a parameter in one fixed order. Filter and GetMaxNum both pass condition text from
 * GetFilterFields as SQLEx. UpdateLoginInfo lists only the key and the two login fields.
 */
using RuleDataAchieve.Sys;
using System;
using KernelDev.DataAccess;
using System.Text;

namespace RuleDataAchieve.Sys
{
    /// <summary>
    ///数据表规则实现
    /// </summary>
    public class RDASysUser
    {
        /// <summary>
        /// The record both methods work on. GetFilterFields reads this field, and SQLParamters
        /// reads the same object through Item.
        /// </summary>
        private DBComTables.Sys.TbSysUser mItem;


        public RDASysUser()
        {
            // An empty record lets SQLParamters read every field immediately. A null Item would
            // make it throw NullReferenceException at the first Add.
            Item = new DBComTables.Sys.TbSysUser();
        }


        //类属性
        public DBComTables.Sys.TbSysUser Item
        {
            get { return mItem; }
            set { mItem = value; }
        }
        #region "数据库操作参数"
        public KernelDev.DataAccess.DbParamters SQLParamters(RuleDataAchieve.DbParamtersEnum Type)
        {
            StringBuilder bql = new StringBuilder("");
            KernelDev.DataAccess.DbParamters sqlPara = new DbParamters();
            string strTemp = "";

            //根据参数类型确定执行存储过程
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    sqlPara.CommandText = "Proc_Sys_User_Insert";
                    sqlPara.CommandType = System.Data.CommandType.StoredProcedure;
                    // The Insert and Update lists are identical. They name each field added after
                    // the switch, in the same order, so a field added or removed must change both
                    // lists and the Add calls together.
                    sqlPara.ProcParamters = "@UserCode,@CommID,@UserName,@DepCode,@LoginCode,@PassWord,@Sex,@MobileTel,@WorkedTel,@PersonalTel,@IDCardCode,@LinkmanName,@LinkmanTel,@Email,@IsPublicMail,@EmployeeCode,@WorkerSign,@Duty,@BankAccounts,@Qualification,@NativePlace,@Speciality,@MaritalStatus,@Stature,@Birthday,@Avoirdupois,@Nation,@Politics,@TechnicTitle,@Skills,@GuardCard,@Computer,@WorkingTime,@JoinTime,@Residence,@Address,@Post,@ArchivesAddr,@PreInsuranceCode,@InsuranceCode,@ResidenceType,@IsBuyInsurance,@IsAgreeBuy,@PayLevel,@WorkingDate,@JionDate,@ProbationDate,@FormalDate,@DimissionDate,@InureDate,@PraxisDate,@JoinPartyDate,@HealthState,@OldName,@EyeLeft,@EyeRight,@FamilyBirth,@BloodGroup,@School,@Approach,@OldUnit,@ForRegional,@ArchiveState,@Memo,@IsShow,@IsDelete,@DeleteDate,@WorkAchievement,@FamilyContext,@InterestLove,@StudySuffer,@JobSuffer,@ChangeLog,@IsLogin,@IsDimission,@IsHostelSearch,@OrganizeCode,@SearchCommID,@IsMobile,@MachineCodes,@HandSign";
                    break;

                case DbParamtersEnum.Update:
                    sqlPara.CommandText = "Proc_Sys_User_Update";
                    sqlPara.CommandType = System.Data.CommandType.StoredProcedure;
                    sqlPara.ProcParamters = "@UserCode,@CommID,@UserName,@DepCode,@LoginCode,@PassWord,@Sex,@MobileTel,@WorkedTel,@PersonalTel,@IDCardCode,@LinkmanName,@LinkmanTel,@Email,@IsPublicMail,@EmployeeCode,@WorkerSign,@Duty,@BankAccounts,@Qualification,@NativePlace,@Speciality,@MaritalStatus,@Stature,@Birthday,@Avoirdupois,@Nation,@Politics,@TechnicTitle,@Skills,@GuardCard,@Computer,@WorkingTime,@JoinTime,@Residence,@Address,@Post,@ArchivesAddr,@PreInsuranceCode,@InsuranceCode,@ResidenceType,@IsBuyInsurance,@IsAgreeBuy,@PayLevel,@WorkingDate,@JionDate,@ProbationDate,@FormalDate,@DimissionDate,@InureDate,@PraxisDate,@JoinPartyDate,@HealthState,@OldName,@EyeLeft,@EyeRight,@FamilyBirth,@BloodGroup,@School,@Approach,@OldUnit,@ForRegional,@ArchiveState,@Memo,@IsShow,@IsDelete,@DeleteDate,@WorkAchievement,@FamilyContext,@InterestLove,@StudySuffer,@JobSuffer,@ChangeLog,@IsLogin,@IsDimission,@IsHostelSearch,@OrganizeCode,@SearchCommID,@IsMobile,@MachineCodes,@HandSign";
                    break;

                case DbParamtersEnum.Delete:
                    sqlPara.CommandText = "Proc_Sys_User_Delete";
                    sqlPara.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete lists only @UserCode, although all field parameters are still added
                    // below.
                    sqlPara.ProcParamters = "@UserCode";
                    break;

                case DbParamtersEnum.Filter:
                    sqlPara.CommandText = "Proc_Sys_User_Filter";
                    sqlPara.CommandType = System.Data.CommandType.StoredProcedure;
                    sqlPara.ProcParamters = "@SQLEx";

                    // GetFilterFields runs against the current Item, and its result is added as
                    // SQLEx before the shared parameters.
                    strTemp = GetFilterFields();
                    sqlPara.Add("SQLEx", strTemp, 1000);

                    break;

                case DbParamtersEnum.GetMaxNum:
                    sqlPara.CommandText = "Proc_Sys_User_GetMaxNum";
                    sqlPara.CommandType = System.Data.CommandType.StoredProcedure;
                    sqlPara.ProcParamters = "@SQLEx";

                    // GetMaxNum builds the same condition text as Filter and passes it to a
                    // different procedure.
                    strTemp = GetFilterFields();
                    sqlPara.Add("SQLEx", strTemp, 1000);

                    break;

                case DbParamtersEnum.UpdateLoginInfo:
                    sqlPara.CommandText = "Proc_Sys_User_UpdateLoginInfo";
                    sqlPara.CommandType = System.Data.CommandType.StoredProcedure;
                    // Lists just the key plus LoginCode and PassWord. These three are among the
                    // parameters added below.
                    sqlPara.ProcParamters = "@UserCode,@LoginCode,@PassWord";

                    break;
            }

            // Runs for every type. A type with no case above, such as UpdateState, leaves
            // CommandText and CommandType unset, and the result holds only these parameters.
            // UserCode, DepCode and LoginCode use 36 here, unlike the 20 given to UserCode in the
            // SMS and role record types.
            sqlPara.Add("UserCode", Item.UserCode, 36);
            sqlPara.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            sqlPara.Add("UserName", Item.UserName, 50);
            sqlPara.Add("DepCode", Item.DepCode, 36);
            sqlPara.Add("LoginCode", Item.LoginCode, 36);
            sqlPara.Add("PassWord", Item.PassWord, 50);
            sqlPara.Add("Sex", Item.Sex, 36);
            sqlPara.Add("MobileTel", Item.MobileTel, 50);
            sqlPara.Add("WorkedTel", Item.WorkedTel, 50);
            sqlPara.Add("PersonalTel", Item.PersonalTel, 50);
            sqlPara.Add("IDCardCode", Item.IDCardCode, 36);
            sqlPara.Add("LinkmanName", Item.LinkmanName, 36);
            sqlPara.Add("LinkmanTel", Item.LinkmanTel, 50);
            sqlPara.Add("Email", Item.Email, 50);
            // Yes/no style fields such as IsPublicMail, IsBuyInsurance, IsShow and IsDelete go as
            // SmallInt.
            sqlPara.Add("IsPublicMail", Item.IsPublicMail, System.Data.SqlDbType.SmallInt);
            sqlPara.Add("EmployeeCode", Item.EmployeeCode, 36);
            sqlPara.Add("WorkerSign", Item.WorkerSign, 36);
            sqlPara.Add("Duty", Item.Duty, 20);
            sqlPara.Add("BankAccounts", Item.BankAccounts, 36);
            sqlPara.Add("Qualification", Item.Qualification, 36);
            sqlPara.Add("NativePlace", Item.NativePlace, 36);
            sqlPara.Add("Speciality", Item.Speciality, 36);
            sqlPara.Add("MaritalStatus", Item.MaritalStatus, 36);
            sqlPara.Add("Stature", Item.Stature, 36);
            // Birthday is the first of the DateTime fields, and the rest follow from WorkingTime
            // through DeleteDate.
            sqlPara.Add("Birthday", Item.Birthday, System.Data.SqlDbType.DateTime);
            sqlPara.Add("Avoirdupois", Item.Avoirdupois, 36);
            sqlPara.Add("Nation", Item.Nation, 36);
            sqlPara.Add("Politics", Item.Politics, 36);
            sqlPara.Add("TechnicTitle", Item.TechnicTitle, 80);
            sqlPara.Add("Skills", Item.Skills, 80);
            sqlPara.Add("GuardCard", Item.GuardCard, 36);
            sqlPara.Add("Computer", Item.Computer, 36);
            sqlPara.Add("WorkingTime", Item.WorkingTime, System.Data.SqlDbType.DateTime);
            sqlPara.Add("JoinTime", Item.JoinTime, System.Data.SqlDbType.DateTime);
            sqlPara.Add("Residence", Item.Residence, 80);
            sqlPara.Add("Address", Item.Address, 80);
            // Post gets 6, the smallest numeric argument in the list.
            sqlPara.Add("Post", Item.Post, 6);
            sqlPara.Add("ArchivesAddr", Item.ArchivesAddr, 36);
            sqlPara.Add("PreInsuranceCode", Item.PreInsuranceCode, 36);
            sqlPara.Add("InsuranceCode", Item.InsuranceCode, 36);
            sqlPara.Add("ResidenceType", Item.ResidenceType, 36);
            sqlPara.Add("IsBuyInsurance", Item.IsBuyInsurance, System.Data.SqlDbType.SmallInt);
            sqlPara.Add("IsAgreeBuy", Item.IsAgreeBuy, System.Data.SqlDbType.SmallInt);
            sqlPara.Add("PayLevel", Item.PayLevel, 36);
            sqlPara.Add("WorkingDate", Item.WorkingDate, System.Data.SqlDbType.DateTime);
            // JionDate is spelled as in the record and in the @-name list. Renaming it on only one
            // side breaks the match.
            sqlPara.Add("JionDate", Item.JionDate, System.Data.SqlDbType.DateTime);
            sqlPara.Add("ProbationDate", Item.ProbationDate, System.Data.SqlDbType.DateTime);
            sqlPara.Add("FormalDate", Item.FormalDate, System.Data.SqlDbType.DateTime);
            sqlPara.Add("DimissionDate", Item.DimissionDate, System.Data.SqlDbType.DateTime);
            sqlPara.Add("InureDate", Item.InureDate, System.Data.SqlDbType.DateTime);
            sqlPara.Add("PraxisDate", Item.PraxisDate, System.Data.SqlDbType.DateTime);
            sqlPara.Add("JoinPartyDate", Item.JoinPartyDate, System.Data.SqlDbType.DateTime);
            sqlPara.Add("HealthState", Item.HealthState, 200);
            sqlPara.Add("OldName", Item.OldName, 50);
            sqlPara.Add("EyeLeft", Item.EyeLeft, 50);
            sqlPara.Add("EyeRight", Item.EyeRight, 50);
            sqlPara.Add("FamilyBirth", Item.FamilyBirth, 50);
            sqlPara.Add("BloodGroup", Item.BloodGroup, 50);
            sqlPara.Add("School", Item.School, 50);
            sqlPara.Add("Approach", Item.Approach, 50);
            sqlPara.Add("OldUnit", Item.OldUnit, 50);
            sqlPara.Add("ForRegional", Item.ForRegional, 36);
            // ArchiveState is SmallInt, and Memo gets the large numeric argument 1000.
            sqlPara.Add("ArchiveState", Item.ArchiveState, System.Data.SqlDbType.SmallInt);
            sqlPara.Add("Memo", Item.Memo, 1000);
            sqlPara.Add("IsShow", Item.IsShow, System.Data.SqlDbType.SmallInt);
            sqlPara.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.SmallInt);
            sqlPara.Add("DeleteDate", Item.DeleteDate, System.Data.SqlDbType.DateTime);
            // The long text fields from WorkAchievement through ChangeLog go as NText, with no
            // numeric argument.
            sqlPara.Add("WorkAchievement", Item.WorkAchievement, System.Data.SqlDbType.NText);
            sqlPara.Add("FamilyContext", Item.FamilyContext, System.Data.SqlDbType.NText);
            sqlPara.Add("InterestLove", Item.InterestLove, System.Data.SqlDbType.NText);
            sqlPara.Add("StudySuffer", Item.StudySuffer, System.Data.SqlDbType.NText);
            sqlPara.Add("JobSuffer", Item.JobSuffer, System.Data.SqlDbType.NText);
            sqlPara.Add("ChangeLog", Item.ChangeLog, System.Data.SqlDbType.NText);
            // IsLogin and IsDimission go as Int, whereas the other Is-fields go as SmallInt.
            sqlPara.Add("IsLogin", Item.IsLogin, System.Data.SqlDbType.Int);
            sqlPara.Add("IsDimission", Item.IsDimission, System.Data.SqlDbType.Int);
            sqlPara.Add("IsHostelSearch", Item.IsHostelSearch, System.Data.SqlDbType.SmallInt);
            // OrganizeCode, MachineCodes and HandSign take 100, 200 and 200. SearchCommID is Int
            // like CommID.
            sqlPara.Add("OrganizeCode", Item.OrganizeCode, 100);
            sqlPara.Add("SearchCommID", Item.SearchCommID, System.Data.SqlDbType.Int);
            sqlPara.Add("IsMobile", Item.IsMobile, System.Data.SqlDbType.SmallInt);
            sqlPara.Add("MachineCodes", Item.MachineCodes, 200);
            sqlPara.Add("HandSign", Item.HandSign, 200);

            return sqlPara;
        }
        #endregion
        #region "方法"
        /// <summary>
        /// Quotes UserCode after doubling each single quote inside it, then appends SQLEx
        /// unchanged. For example, UserCode "ab'c" with null SQLEx gives " And UserCode='ab''c'". A
        /// null UserCode skips that clause, and if SQLEx is also null the result is "".
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder bql = new StringBuilder("");

            //根据对象的各字段值组成SQL

            if (mItem.UserCode != null)
            {
                bql.Append(" And UserCode='" + mItem.UserCode.ToString().Replace("'", "''") + "'");
            }
            if (mItem.SQLEx != null)
            {
                bql.Append(mItem.SQLEx.ToString());
            }
            //返回条件语句
            return bql.ToString();
        }
        #endregion
    }
}
