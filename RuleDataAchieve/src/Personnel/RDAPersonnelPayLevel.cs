/*
 * Turns one pay-level record into the settings for a stored-procedure call. A caller sets Item and
 * calls SQLParamters. It picks the procedure and parameter names for the operation, then adds all
 * seven fields. For Filter, GetFilterFields supplies the condition text from the key and SQLEx.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.Personnel;

namespace RuleDataAchieve.Personnel
{
	/// <summary>
    /// 数据访问层
	/// </summary>
	public class RDAPersonnelPayLevel
	{
        /// <summary>
        /// This record is shared by both methods, and a null value makes them throw.
        /// </summary>
        private TbPersonnelPayLevel mItem;
        public RDAPersonnelPayLevel()
		{
            this.Item = new TbPersonnelPayLevel();
		}

        public TbPersonnelPayLevel Item
		{
            set { this.mItem = value; }
            get { return this.mItem; }
		}

        public DbParamters SQLParamters(DbParamtersEnum Type)
		{
			DbParamters mDbParamters = new DbParamters();
			string mFilterFields = "";
			switch (Type)
			{
				case DbParamtersEnum.Insert:
                    mDbParamters.CommandText = "Proc_Personnel_PayLevel_Insert";
					mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update name all seven fields, in the order of the Add calls
                    // below. Delete names only PayLevelCode.
                    mDbParamters.ProcParamters = "@PayLevelCode,@OrganCode,@PayLevelName,@BasicPay,@AllowancePay,@OvertimePay,@SkillPay";
				    break;
				case DbParamtersEnum.Update:
                    mDbParamters.CommandText = "Proc_Personnel_PayLevel_Update";
					mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@PayLevelCode,@OrganCode,@PayLevelName,@BasicPay,@AllowancePay,@OvertimePay,@SkillPay";
				    break;
				case DbParamtersEnum.Delete:
                    mDbParamters.CommandText = "Proc_Personnel_PayLevel_Delete";
					mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
					mDbParamters.ProcParamters = "@PayLevelCode";
				    break;
				case DbParamtersEnum.Filter:
                    mDbParamters.CommandText = "Proc_Personnel_PayLevel_Filter";
					mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
					mDbParamters.ProcParamters = "@SQLEx";
					mFilterFields = GetFilterFields();
					// This is the only operation that adds SQLEx, and it is added ahead of the
					// field parameters.
					mDbParamters.Add("SQLEx", mFilterFields, 1000);
					break;
				case DbParamtersEnum.UpdateState:
                    break;
			}
            // PayLevelCode is passed as UniqueIdentifier, and the four pay amounts are passed as
            // Decimal. Every field is added whatever the operation.
            mDbParamters.Add("PayLevelCode", mItem.PayLevelCode, System.Data.SqlDbType.UniqueIdentifier);
            mDbParamters.Add("OrganCode", mItem.OrganCode, 20);
            mDbParamters.Add("PayLevelName", mItem.PayLevelName, 20);
            mDbParamters.Add("BasicPay", mItem.BasicPay, System.Data.SqlDbType.Decimal);
            mDbParamters.Add("AllowancePay", mItem.AllowancePay, System.Data.SqlDbType.Decimal);
            mDbParamters.Add("OvertimePay", mItem.OvertimePay, System.Data.SqlDbType.Decimal);
            mDbParamters.Add("SkillPay", mItem.SkillPay, System.Data.SqlDbType.Decimal);
			return mDbParamters;
		}

		/// <summary>
		/// A null PayLevelCode adds no condition. Otherwise its ToString text is wrapped in quotes,
		/// with any quote inside doubled. Example: P'1 gives " And PayLevelCode='P''1'". SQLEx
		/// follows as given.
		/// </summary>
		private string GetFilterFields()
		{
			StringBuilder SfQuery = new StringBuilder("");
			if(mItem.PayLevelCode!=null)
			{
				SfQuery.Append(" And PayLevelCode='" + mItem.PayLevelCode.ToString().Replace("'", "''") + "'");
			}
			if (mItem.SQLEx != null)
			{
				SfQuery.Append(mItem.SQLEx.ToString());
			}
			return SfQuery.ToString();
		}
	}
}
