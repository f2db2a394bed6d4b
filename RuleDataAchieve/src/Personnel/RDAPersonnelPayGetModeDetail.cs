/*
 * Turns one pay-mode detail row into the settings for a stored-procedure call. Insert and Update
 * take different parameter lists: Insert sends CorpCode and GetModeCode, and Update sends IID and
 * the pay amounts. SQLParamters still adds all ten fields of Item for every operation. Filter gets
 * its condition text from GetFilterFields.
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
	public class RDAPersonnelPayGetModeDetail
	{
        /// <summary>
        /// This record is read by both methods, so it must not be null when SQLParamters runs.
        /// </summary>
        private TbPersonnelPayGetModeDetail mItem;
        public RDAPersonnelPayGetModeDetail()
		{
            this.Item = new TbPersonnelPayGetModeDetail();
		}

        public TbPersonnelPayGetModeDetail Item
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
                    mDbParamters.CommandText = "Proc_Personnel_PayGetModeDetail_Insert";
					mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert identifies the row by the code pair only. Update and Delete below use
                    // IID instead.
                    mDbParamters.ProcParamters = "@CorpCode,@GetModeCode";
				    break;
				case DbParamtersEnum.Update:
                    mDbParamters.CommandText = "Proc_Personnel_PayGetModeDetail_Update";
					mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Update is keyed by IID and carries the standard amount, the consult text,
                    // the result and the add and minus amounts.
                    mDbParamters.ProcParamters = "@IID,@PayStandard,@PayCalConsult,@PayCalResult,@PayAdd,@PayMinus";
				    break;
				case DbParamtersEnum.Delete:
                    mDbParamters.CommandText = "Proc_Personnel_PayGetModeDetail_Delete";
					mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
					mDbParamters.ProcParamters = "@IID";
				    break;
				case DbParamtersEnum.Filter:
                    mDbParamters.CommandText = "Proc_Personnel_PayGetModeDetail_Filter";
					mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
					mDbParamters.ProcParamters = "@SQLEx";
					mFilterFields = GetFilterFields();
					mDbParamters.Add("SQLEx", mFilterFields, 1000);
					break;
				case DbParamtersEnum.UpdateState:
                    break;
			}
			// IID is passed as BigInt and CorpCode as Int. The amounts are passed as Decimal, and
			// the code fields carry a numeric size of 20.
			mDbParamters.Add("IID", mItem.IID, System.Data.SqlDbType.BigInt);
			mDbParamters.Add("CorpCode", mItem.CorpCode, System.Data.SqlDbType.Int);
			mDbParamters.Add("GetModeCode", mItem.GetModeCode, 20);
			mDbParamters.Add("UserCode", mItem.UserCode, 20);
			mDbParamters.Add("PayStandard", mItem.PayStandard, System.Data.SqlDbType.Decimal);
			mDbParamters.Add("PayCalConsult", mItem.PayCalConsult, 50);
			mDbParamters.Add("PayCalResult", mItem.PayCalResult, System.Data.SqlDbType.Decimal);
			mDbParamters.Add("PayAdd", mItem.PayAdd, System.Data.SqlDbType.Decimal);
			mDbParamters.Add("PayMinus", mItem.PayMinus, System.Data.SqlDbType.Decimal);
			mDbParamters.Add("PayTotalResult", mItem.PayTotalResult, System.Data.SqlDbType.Decimal);
			return mDbParamters;
		}

		/// <summary>
		/// An IID of 0 counts as unset and adds no condition. Example: IID 42 gives " And
		/// IID='42'", with the number written inside quotes. SQLEx, if present, follows unchanged.
		/// </summary>
		private string GetFilterFields()
		{
			StringBuilder SfQuery = new StringBuilder("");
			if(mItem.IID!=0)
			{
				SfQuery.Append(" And IID='" + mItem.IID.ToString() + "'");
			}
			if (mItem.SQLEx != null)
			{
				SfQuery.Append(mItem.SQLEx.ToString());
			}
			return SfQuery.ToString();
		}
	}
}
