/*
 * Turns one pay-meanings record into the settings for a stored-procedure call. The record holds
 * four text slots and four matching IsUse values. SQLParamters picks the procedure and parameter
 * names for the operation, then adds all ten fields of Item. Filter takes its condition text from
 * GetFilterFields, which reads the same Item.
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
	public class RDAPersonnelPayMeanings
	{
        /// <summary>
        /// Both methods read this record, so it must be non-null before SQLParamters is called.
        /// </summary>
        private TbPersonnelPayMeanings mItem;
        public RDAPersonnelPayMeanings()
		{
            this.Item = new TbPersonnelPayMeanings();
		}

        public TbPersonnelPayMeanings Item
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
                    mDbParamters.CommandText = "Proc_Personnel_PayMeanings_Insert";
					mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update name all ten fields, in the order of the Add calls below.
                    // Delete uses only PayMeaningsCode.
                    mDbParamters.ProcParamters = "@PayMeaningsCode,@OrganCode,@PayMeanings1,@PayMeanings2,@PayMeanings3,@PayMeanings4,@IsUse1,@IsUse2,@IsUse3,@IsUse4";
				    break;
				case DbParamtersEnum.Update:
                    mDbParamters.CommandText = "Proc_Personnel_PayMeanings_Update";
					mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@PayMeaningsCode,@OrganCode,@PayMeanings1,@PayMeanings2,@PayMeanings3,@PayMeanings4,@IsUse1,@IsUse2,@IsUse3,@IsUse4";
				    break;
				case DbParamtersEnum.Delete:
                    mDbParamters.CommandText = "Proc_Personnel_PayMeanings_Delete";
					mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
					mDbParamters.ProcParamters = "@PayMeaningsCode";
				    break;
				case DbParamtersEnum.Filter:
                    mDbParamters.CommandText = "Proc_Personnel_PayMeanings_Filter";
					mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
					mDbParamters.ProcParamters = "@SQLEx";
					mFilterFields = GetFilterFields();
					// The fragment is the empty string when Item has neither a key nor SQLEx set.
					mDbParamters.Add("SQLEx", mFilterFields, 1000);
					break;
				case DbParamtersEnum.UpdateState:
                    break;
			}
            // PayMeaningsCode is passed as UniqueIdentifier, the four text slots with size 20, and
            // the four IsUse values as SmallInt.
            mDbParamters.Add("PayMeaningsCode", mItem.PayMeaningsCode, System.Data.SqlDbType.UniqueIdentifier);
            mDbParamters.Add("OrganCode", mItem.OrganCode, 20);
            mDbParamters.Add("PayMeanings1", mItem.PayMeanings1, 20);
            mDbParamters.Add("PayMeanings2", mItem.PayMeanings2, 20);
            mDbParamters.Add("PayMeanings3", mItem.PayMeanings3, 20);
            mDbParamters.Add("PayMeanings4", mItem.PayMeanings4, 20);
            mDbParamters.Add("IsUse1", mItem.IsUse1, System.Data.SqlDbType.SmallInt);
            mDbParamters.Add("IsUse2", mItem.IsUse2, System.Data.SqlDbType.SmallInt);
            mDbParamters.Add("IsUse3", mItem.IsUse3, System.Data.SqlDbType.SmallInt);
            mDbParamters.Add("IsUse4", mItem.IsUse4, System.Data.SqlDbType.SmallInt);
			return mDbParamters;
		}

		/// <summary>
		/// Example: PayMeaningsCode M'1 with a null SQLEx gives " And PayMeaningsCode='M''1'". A
		/// null key adds nothing, and SQLEx is appended unchanged after the key condition.
		/// </summary>
		private string GetFilterFields()
		{
			StringBuilder SfQuery = new StringBuilder("");
			if(mItem.PayMeaningsCode!=null)
			{
				SfQuery.Append(" And PayMeaningsCode='" + mItem.PayMeaningsCode.ToString().Replace("'", "''") + "'");
			}
			if (mItem.SQLEx != null)
			{
				SfQuery.Append(mItem.SQLEx.ToString());
			}
			return SfQuery.ToString();
		}
	}
}
