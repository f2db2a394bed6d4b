/*
 * Turns one reimbursement record into the settings for a stored-procedure call. SQLParamters picks
 * the procedure and parameter names for the operation, then adds all six fields of Item. For
 * Filter, GetFilterFields builds the condition from InfoId and SQLEx. Item must be set first,
 * because both methods read it.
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
	public class RDAPersonnelReimbursement
	{
        /// <summary>
        /// This record is shared by both methods, and a null value makes them throw.
        /// </summary>
        private TbPersonnelReimbursement mItem;
        public RDAPersonnelReimbursement()
		{
            this.Item = new TbPersonnelReimbursement();
		}

        public TbPersonnelReimbursement Item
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
                    mDbParamters.CommandText = "Proc_Personnel_Reimbursement_Insert";
					mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update name all six fields, in the order of the Add calls below.
                    // Delete uses only InfoId.
                    mDbParamters.ProcParamters = "@InfoId,@UserFilesCode,@StartTime,@EndTime,@Money,@ReimbursementDate";
				    break;
				case DbParamtersEnum.Update:
                    mDbParamters.CommandText = "Proc_Personnel_Reimbursement_Update";
					mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@InfoId,@UserFilesCode,@StartTime,@EndTime,@Money,@ReimbursementDate";
				    break;
				case DbParamtersEnum.Delete:
                    mDbParamters.CommandText = "Proc_Personnel_Reimbursement_Delete";
					mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
					mDbParamters.ProcParamters = "@InfoId";
				    break;
				case DbParamtersEnum.Filter:
                    mDbParamters.CommandText = "Proc_Personnel_Reimbursement_Filter";
					mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
					mDbParamters.ProcParamters = "@SQLEx";
					mFilterFields = GetFilterFields();
					mDbParamters.Add("SQLEx", mFilterFields, 1000);
					break;
				case DbParamtersEnum.UpdateState:
                    break;
			}
			// InfoId is passed as Int and Money as Decimal. StartTime, EndTime and
			// ReimbursementDate get a numeric size of 50, not a DateTime type.
			mDbParamters.Add("InfoId", mItem.InfoId, System.Data.SqlDbType.Int);
            mDbParamters.Add("UserFilesCode", mItem.UserFilesCode, 50);
            mDbParamters.Add("StartTime", mItem.StartTime, 50);
            mDbParamters.Add("EndTime", mItem.EndTime, 50);
			mDbParamters.Add("Money", mItem.Money, System.Data.SqlDbType.Decimal);
            mDbParamters.Add("ReimbursementDate", mItem.ReimbursementDate, 50);
			return mDbParamters;
		}

		/// <summary>
		/// An InfoId of 0 adds no condition. Example: InfoId 7 gives " And
		/// Tb_Personnel_Reimbursement.InfoId='7'", with the column qualified by its table name.
		/// SQLEx follows unchanged.
		/// </summary>
		private string GetFilterFields()
		{
			StringBuilder SfQuery = new StringBuilder("");
			if(mItem.InfoId!=0)
			{
				SfQuery.Append(" And Tb_Personnel_Reimbursement.InfoId='" + mItem.InfoId.ToString() + "'");
			}
			if (mItem.SQLEx != null)
			{
				SfQuery.Append(mItem.SQLEx.ToString());
			}
			return SfQuery.ToString();
		}
	}
}
