/*
 * Builds the stored-procedure call description for one job-candidate record held in Item.
 * SQLParamters picks the procedure name and its parameter-name list from the requested operation
 * type. It then adds every field of Item as a parameter, whatever the operation. For Filter it
 * first calls GetFilterFields, which turns Item's IID and SQLEx into a condition string sent as
 * the SQLEx parameter. Item is the only state, so callers fill it before calling SQLParamters, and
 * each call reads its current values.
 */
using KernelDev.DataAccess;
using DBComTables;
using DBComTables.Corp;
using System;
using System.Data;
using System.Text;

//RDA对象类：招贤纳士简历
namespace RuleDataAchieve.Corp
{
	/// <summary>
	/// 招贤纳士简历访问规则类
	/// </summary>
	public class RDACorpBelriliaJobCandidate
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		public RDACorpBelriliaJobCandidate()
		{
            // Seeds a default model so Item is never null until a caller assigns null;
            // SQLParamters and GetFilterFields both dereference it without a check and would throw
            // a NullReferenceException on null.
            Item = new TbCorpBelriliaJobCandidate();
		}

        /// <summary>
        /// 模型实例
        /// </summary>
        private TbCorpBelriliaJobCandidate mItem;

        /// <summary>
        /// 模型实例
        /// </summary>
        public TbCorpBelriliaJobCandidate Item
        {
            get
            {
                return mItem;
            }
            set
            {
                // Stores the reference the caller passes; GetFilterFields reads mItem directly, so
                // it sees the same object and any later changes the caller makes to it.
                mItem = value;
            }
        }

        	/// <summary>
		/// SQL参数
		/// </summary>
		/// <param name="Type">操作类型</param>
		/// <returns></returns>
		public KernelDev.DataAccess.DbParamters SQLParamters(DbParamtersEnum Type)
		{
            StringBuilder WhereSql = new StringBuilder("");
			// A fresh parameter collection is built on every call, so nothing carries over between
			// operations on the same instance.
			DbParamters DbParamters = new DbParamters();
            // Stays empty for every operation except Filter, where it receives the condition
            // string built from Item.
            string filterFields = "";
			//switch 区分 commandtext procparamtersvalues等
			switch(Type)
            {
                // The Insert list names all 81 fields, in the same order as the Add calls below,
                // starting with @IID.
                case DbParamtersEnum.Insert:
                    DbParamters.CommandText = "Proc_Corp_BelriliaJobCandidate_Insert";
                    DbParamters.CommandType = CommandType.StoredProcedure;
                    DbParamters.ProcParamters = "@IID,@CorpID,@JobIID,@UserName,@Salary,@Sex,@BirthDay,@Nation,@Height,@BodyWeight,@Political,@Marriage,@Hometown,@Account,@Academic,@Graduation,@IDCardNum,@JobTitle,@Address,@AddressType,@MedicalHistory,@TelNum,@EMail,@EducationTime1,@EducationSchool1,@EducationSpecialty1,@EducationAcademic1,@EducationTime2,@EducationSchool2,@EducationSpecialty2,@EducationAcademic2,@EducationTime3,@EducationSchool3,@EducationSpecialty3,@EducationAcademic3,@TrainTime1,@TrainOrgan1,@TrainContent1,@TrainCertificate1,@TrainTime2,@TrainOrgan2,@TrainContent2,@TrainCertificate2,@TrainTime3,@TrainOrgan3,@TrainContent3,@TrainCertificate3,@FamilyName1,@FamilyConnection1,@FamilyUnit1,@FamilyAddress1,@FamilyContact1,@FamilyName2,@FamilyConnection2,@FamilyUnit2,@FamilyAddress2,@FamilyContact2,@FamilyName3,@FamilyConnection3,@FamilyUnit3,@FamilyAddress3,@FamilyContact3,@WorkTime1,@WorkUnit1,@WorkPost1,@WorkWitnesses1,@WorkTime2,@WorkUnit2,@WorkPost2,@WorkWitnesses2,@WorkTime3,@WorkUnit3,@WorkPost3,@WorkWitnesses3,@RecentlyCompanyName,@BeginEndTime,@JobsPost,@AnnualSalary,@Responsibilities,@Specialty,@Hobby";
					break;
			// Update uses the same 81-name list as Insert; only the procedure name differs.
			case DbParamtersEnum.Update:
                    DbParamters.CommandText = "Proc_Corp_BelriliaJobCandidate_Update";
                    DbParamters.CommandType = CommandType.StoredProcedure;
                    DbParamters.ProcParamters = "@IID,@CorpID,@JobIID,@UserName,@Salary,@Sex,@BirthDay,@Nation,@Height,@BodyWeight,@Political,@Marriage,@Hometown,@Account,@Academic,@Graduation,@IDCardNum,@JobTitle,@Address,@AddressType,@MedicalHistory,@TelNum,@EMail,@EducationTime1,@EducationSchool1,@EducationSpecialty1,@EducationAcademic1,@EducationTime2,@EducationSchool2,@EducationSpecialty2,@EducationAcademic2,@EducationTime3,@EducationSchool3,@EducationSpecialty3,@EducationAcademic3,@TrainTime1,@TrainOrgan1,@TrainContent1,@TrainCertificate1,@TrainTime2,@TrainOrgan2,@TrainContent2,@TrainCertificate2,@TrainTime3,@TrainOrgan3,@TrainContent3,@TrainCertificate3,@FamilyName1,@FamilyConnection1,@FamilyUnit1,@FamilyAddress1,@FamilyContact1,@FamilyName2,@FamilyConnection2,@FamilyUnit2,@FamilyAddress2,@FamilyContact2,@FamilyName3,@FamilyConnection3,@FamilyUnit3,@FamilyAddress3,@FamilyContact3,@WorkTime1,@WorkUnit1,@WorkPost1,@WorkWitnesses1,@WorkTime2,@WorkUnit2,@WorkPost2,@WorkWitnesses2,@WorkTime3,@WorkUnit3,@WorkPost3,@WorkWitnesses3,@RecentlyCompanyName,@BeginEndTime,@JobsPost,@AnnualSalary,@Responsibilities,@Specialty,@Hobby";
					break;
				// Delete names only @IID, but the Add calls below still attach every field of Item
				// to the collection.
				case DbParamtersEnum.Delete:
                    DbParamters.CommandText = "Proc_Corp_BelriliaJobCandidate_Delete";
                    DbParamters.CommandType = CommandType.StoredProcedure;
                    DbParamters.ProcParamters = "@IID";
					break;
                // For Filter the SQLEx parameter is added here, before the field parameters, so it
                // is the first entry in the collection; the condition text is passed with 1000 as
                // the third argument.
                case DbParamtersEnum.Filter:
                    DbParamters.CommandText = "Proc_Corp_BelriliaJobCandidate_Filter";
                    DbParamters.CommandType = CommandType.StoredProcedure;
                    DbParamters.ProcParamters = "@SQLEx";

                    // GetFilterFields reads Item at this moment, so IID and SQLEx must already
                    // hold the wanted filter values.
                    filterFields = GetFilterFields();
                    DbParamters.Add("SQLEx", filterFields, 1000);
					break;
			// UpdateState sets no procedure, type or name list, so the returned object carries
			// only the field parameters added below; any other enum value behaves the same way.
			case DbParamtersEnum.UpdateState:
					break;
			}

            // Every field is added for all operation types. IID and JobIID go as BigInt and CorpID
            // as Int; text fields use the overload that takes a number, mostly 50, with Address at
            // 100 and Responsibilities at 500.
            DbParamters.Add("IID", Item.IID, SqlDbType.BigInt);
            DbParamters.Add("CorpID", Item.CorpID, SqlDbType.Int);
            DbParamters.Add("JobIID", Item.JobIID, SqlDbType.BigInt);
            DbParamters.Add("UserName", Item.UserName, 50);
            DbParamters.Add("Salary", Item.Salary, 50);
            DbParamters.Add("Sex", Item.Sex, 50);
            DbParamters.Add("BirthDay", Item.BirthDay, 50);
            DbParamters.Add("Nation", Item.Nation, 50);
            DbParamters.Add("Height", Item.Height, 50);
            DbParamters.Add("BodyWeight", Item.BodyWeight, 50);
            DbParamters.Add("Political", Item.Political, 50);
            DbParamters.Add("Marriage", Item.Marriage, 50);
            DbParamters.Add("Hometown", Item.Hometown, 50);
            DbParamters.Add("Account", Item.Account, 50);
            DbParamters.Add("Academic", Item.Academic, 50);
            DbParamters.Add("Graduation", Item.Graduation, 50);
            DbParamters.Add("IDCardNum", Item.IDCardNum, 50);
            DbParamters.Add("JobTitle", Item.JobTitle, 50);
            DbParamters.Add("Address", Item.Address, 100);
            DbParamters.Add("AddressType", Item.AddressType, 50);
            DbParamters.Add("MedicalHistory", Item.MedicalHistory, 50);
            DbParamters.Add("TelNum", Item.TelNum, 50);
            DbParamters.Add("EMail", Item.EMail, 50);
            DbParamters.Add("EducationTime1", Item.EducationTime1, 50);
            DbParamters.Add("EducationSchool1", Item.EducationSchool1, 50);
            DbParamters.Add("EducationSpecialty1", Item.EducationSpecialty1, 50);
            DbParamters.Add("EducationAcademic1", Item.EducationAcademic1, 50);
            DbParamters.Add("EducationTime2", Item.EducationTime2, 50);
            DbParamters.Add("EducationSchool2", Item.EducationSchool2, 50);
            DbParamters.Add("EducationSpecialty2", Item.EducationSpecialty2, 50);
            DbParamters.Add("EducationAcademic2", Item.EducationAcademic2, 50);
            DbParamters.Add("EducationTime3", Item.EducationTime3, 50);
            DbParamters.Add("EducationSchool3", Item.EducationSchool3, 50);
            DbParamters.Add("EducationSpecialty3", Item.EducationSpecialty3, 50);
            DbParamters.Add("EducationAcademic3", Item.EducationAcademic3, 50);
            DbParamters.Add("TrainTime1", Item.TrainTime1, 50);
            DbParamters.Add("TrainOrgan1", Item.TrainOrgan1, 50);
            DbParamters.Add("TrainContent1", Item.TrainContent1, 50);
            DbParamters.Add("TrainCertificate1", Item.TrainCertificate1, 50);
            DbParamters.Add("TrainTime2", Item.TrainTime2, 50);
            DbParamters.Add("TrainOrgan2", Item.TrainOrgan2, 50);
            DbParamters.Add("TrainContent2", Item.TrainContent2, 50);
            DbParamters.Add("TrainCertificate2", Item.TrainCertificate2, 50);
            DbParamters.Add("TrainTime3", Item.TrainTime3, 50);
            DbParamters.Add("TrainOrgan3", Item.TrainOrgan3, 50);
            DbParamters.Add("TrainContent3", Item.TrainContent3, 50);
            DbParamters.Add("TrainCertificate3", Item.TrainCertificate3, 50);
            DbParamters.Add("FamilyName1", Item.FamilyName1, 50);
            DbParamters.Add("FamilyConnection1", Item.FamilyConnection1, 50);
            DbParamters.Add("FamilyUnit1", Item.FamilyUnit1, 50);
            DbParamters.Add("FamilyAddress1", Item.FamilyAddress1, 50);
            DbParamters.Add("FamilyContact1", Item.FamilyContact1, 50);
            DbParamters.Add("FamilyName2", Item.FamilyName2, 50);
            DbParamters.Add("FamilyConnection2", Item.FamilyConnection2, 50);
            DbParamters.Add("FamilyUnit2", Item.FamilyUnit2, 50);
            DbParamters.Add("FamilyAddress2", Item.FamilyAddress2, 50);
            DbParamters.Add("FamilyContact2", Item.FamilyContact2, 50);
            DbParamters.Add("FamilyName3", Item.FamilyName3, 50);
            DbParamters.Add("FamilyConnection3", Item.FamilyConnection3, 50);
            DbParamters.Add("FamilyUnit3", Item.FamilyUnit3, 50);
            DbParamters.Add("FamilyAddress3", Item.FamilyAddress3, 50);
            DbParamters.Add("FamilyContact3", Item.FamilyContact3, 50);
            DbParamters.Add("WorkTime1", Item.WorkTime1, 50);
            DbParamters.Add("WorkUnit1", Item.WorkUnit1, 50);
            DbParamters.Add("WorkPost1", Item.WorkPost1, 50);
            DbParamters.Add("WorkWitnesses1", Item.WorkWitnesses1, 50);
            DbParamters.Add("WorkTime2", Item.WorkTime2, 50);
            DbParamters.Add("WorkUnit2", Item.WorkUnit2, 50);
            DbParamters.Add("WorkPost2", Item.WorkPost2, 50);
            DbParamters.Add("WorkWitnesses2", Item.WorkWitnesses2, 50);
            DbParamters.Add("WorkTime3", Item.WorkTime3, 50);
            DbParamters.Add("WorkUnit3", Item.WorkUnit3, 50);
            DbParamters.Add("WorkPost3", Item.WorkPost3, 50);
            DbParamters.Add("WorkWitnesses3", Item.WorkWitnesses3, 50);
            DbParamters.Add("RecentlyCompanyName", Item.RecentlyCompanyName, 50);
            DbParamters.Add("BeginEndTime", Item.BeginEndTime, 50);
            DbParamters.Add("JobsPost", Item.JobsPost, 50);
            DbParamters.Add("AnnualSalary", Item.AnnualSalary, 50);
            DbParamters.Add("Responsibilities", Item.Responsibilities, 500);
            DbParamters.Add("Specialty", Item.Specialty, 50);
            DbParamters.Add("Hobby", Item.Hobby, 50);
            // The caller gets back the procedure settings from the switch together with all field
            // parameters.
            return DbParamters;
		}

        	/// <summary>
		/// 过滤字段
		/// </summary>
		/// <returns></returns>
		private string GetFilterFields()
		{
			StringBuilder WhereSql = new StringBuilder("");
            // An IID of 0 adds no id condition, so 0 means no specific record; for IID 42 this
            // appends " And IID='42'".
            if (mItem.IID != 0)
            {
                WhereSql.Append(" And IID='" + mItem.IID.ToString() + "'");
            }
			// SQLEx text is appended as given, after the id condition; with IID 42 and SQLEx " And
			// CorpID=5" the result is " And IID='42' And CorpID=5".
			if(mItem.SQLEx != null) 
			{
				WhereSql.Append(mItem.SQLEx.ToString());
			}
            // Returns an empty string when IID is 0 and SQLEx is null.
            return WhereSql.ToString();
		}
	}
}
