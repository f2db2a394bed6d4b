/*
 * Turns one training record into the settings for a stored-procedure call. Besides the usual
 * operations, SQLParamters also handles MultiInsert, JoinUpdate, ListFilter and Analyse, each
 * naming its own procedure and parameter subset. After the switch, all twelve fields of Item are
 * added whatever the operation. Filter and ListFilter both take the condition text from
 * GetFilterFields and differ only in the procedure they name.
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
	public class RDAPersonnelTrain
	{
        /// <summary>
        /// Both methods read this record. Setting Item to null makes SQLParamters throw.
        /// </summary>
        private TbPersonnelTrain mItem;
        public RDAPersonnelTrain()
		{
            this.Item = new TbPersonnelTrain();
		}

        public TbPersonnelTrain Item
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
                    mDbParamters.CommandText = "Proc_Personnel_Train_Insert";
					mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update name nine of the twelve fields. TrainGrade, MultiUsers and
                    // DictionarySort are left to the other operations.
                    mDbParamters.ProcParamters = "@IID,@UserFilesCode,@TrainCourseCode,@ContentAppraise,@TrainerAppraise,@ArrangeAppraise,@OtherAppraise,@FreeDate,@HowMuch";
				    break;
				case DbParamtersEnum.Update:
                    mDbParamters.CommandText = "Proc_Personnel_Train_Update";
					mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@IID,@UserFilesCode,@TrainCourseCode,@ContentAppraise,@TrainerAppraise,@ArrangeAppraise,@OtherAppraise,@FreeDate,@HowMuch";
				    break;
				case DbParamtersEnum.Delete:
                    mDbParamters.CommandText = "Proc_Personnel_Train_Delete";
					mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
					mDbParamters.ProcParamters = "@IID";
				    break;
				case DbParamtersEnum.Filter:
                    mDbParamters.CommandText = "Proc_Personnel_Train_Filter";
					mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
					mDbParamters.ProcParamters = "@SQLEx";
					mFilterFields = GetFilterFields();
					mDbParamters.Add("SQLEx", mFilterFields, 1000);
					break;
                // MultiInsert sends MultiUsers, a text value with size 2000, together with a
                // single TrainCourseCode.
                case DbParamtersEnum.MultiInsert:
                    mDbParamters.CommandText = "Proc_Personnel_Train_Insert_Multi";
                    mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@MultiUsers,@TrainCourseCode";
                    break;
                // JoinUpdate is keyed by IID and sends TrainGrade in place of the three appraisal
                // identifiers.
                case DbParamtersEnum.JoinUpdate:
                    mDbParamters.CommandText = "Proc_Personnel_Train_JoinUpdate";
                    mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@IID,@TrainGrade,@OtherAppraise,@FreeDate,@HowMuch";
                    break;
                // ListFilter reuses the same condition fragment as Filter but passes it to a
                // different procedure.
                case DbParamtersEnum.ListFilter:
                    mDbParamters.CommandText = "Proc_Personnel_TrainCard_Filter";
                    mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@SQLEx";
                    mFilterFields = GetFilterFields();
                    mDbParamters.Add("SQLEx", mFilterFields, 1000);
                    break;
                // Analyse sends only TrainCourseCode and DictionarySort. It builds no SQLEx
                // fragment.
                case DbParamtersEnum.Analyse:
                    mDbParamters.CommandText = "Proc_Personnel_Train_Analyse";
                    mDbParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@TrainCourseCode,@DictionarySort";
                    break;
			}
			// Every field is added for every operation. IID is passed as BigInt, the course and
			// appraisal codes as UniqueIdentifier, FreeDate as DateTime and HowMuch as Int.
			mDbParamters.Add("IID", mItem.IID, System.Data.SqlDbType.BigInt);
            mDbParamters.Add("UserFilesCode", mItem.UserFilesCode, 20);
            mDbParamters.Add("TrainCourseCode", mItem.TrainCourseCode, System.Data.SqlDbType.UniqueIdentifier);
            mDbParamters.Add("ContentAppraise", mItem.ContentAppraise, System.Data.SqlDbType.UniqueIdentifier);
            mDbParamters.Add("TrainerAppraise", mItem.TrainerAppraise, System.Data.SqlDbType.UniqueIdentifier);
            mDbParamters.Add("ArrangeAppraise", mItem.ArrangeAppraise, System.Data.SqlDbType.UniqueIdentifier);
            mDbParamters.Add("OtherAppraise", mItem.OtherAppraise, 100);
            mDbParamters.Add("TrainGrade", mItem.TrainGrade, 50);
            mDbParamters.Add("MultiUsers", mItem.MultiUsers, 2000);
            mDbParamters.Add("DictionarySort", mItem.DictionarySort, System.Data.SqlDbType.SmallInt);
            mDbParamters.Add("FreeDate", mItem.FreeDate, System.Data.SqlDbType.DateTime);
            mDbParamters.Add("HowMuch", mItem.HowMuch, System.Data.SqlDbType.Int);
			return mDbParamters;
		}

		/// <summary>
		/// An IID of 0 adds no condition. Example: IID 42 gives " And IID=42", with the number left
		/// unquoted. SQLEx, if set, is appended unchanged after it.
		/// </summary>
		private string GetFilterFields()
		{
			StringBuilder SfQuery = new StringBuilder("");
			if(mItem.IID!=0)
			{
				SfQuery.Append(" And IID=" + mItem.IID.ToString() + "");
			}
			if (mItem.SQLEx != null)
			{
				SfQuery.Append(mItem.SQLEx.ToString());
			}
			return SfQuery.ToString();
		}
	}
}
