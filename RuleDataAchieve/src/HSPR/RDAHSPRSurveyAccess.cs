/*
 * Maps one survey question record in Item onto stored-procedure parameters. SQLParamters selects
 * the procedure and its parameter name list by operation kind, then adds every field, which
 * includes ten option names, whatever the kind. The Filter case also takes a condition string from
 * GetFilterFields, which reads AccID and SQLEx from the same Item, so a caller sets Item before
 * calling SQLParamters.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using DBComTables.TELTEVIA;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// Survey调查内容
    /// </summary>
    public class RDAHSPRSurveyAccess
    {
        /// <summary>
        /// Backing field for Item and the object GetFilterFields reads; both always see the same
        /// record.
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRSurveyAccess mItem;

        /// <summary>
        /// An empty record makes AccID 0, which GetFilterFields skips.
        /// </summary>
        public RDAHSPRSurveyAccess()
        {
            Item = new TbHSPRSurveyAccess();
        }

        /// <summary>
        /// 实体
        /// </summary>
        public TbHSPRSurveyAccess Item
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

        /// <summary>
        /// 参数
        /// </summary>
        /// <param name="Type">类别，枚举</param>
        /// <returns>参数集合</returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQL = new StringBuilder("");

            DbParamters list = new DbParamters();
            string SQLEx = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    list.CommandText = "Proc_HSPR_SurveyAccess_Insert";
                    list.CommandType = CommandType.StoredProcedure;
                    // Insert includes @AccID, as Update does, and both list the same names in the
                    // order of the Add calls below.
                    list.ProcParamters = "@AccID,@CommID,@SurveyTypeID,@AccType,@AccName,@IsPriority,@AccSort,@AccLevel,@IsDelete,@OptionsName1,@OptionsName2,@OptionsName3,@OptionsName4,@OptionsName5,@OptionsName6,@OptionsName7,@OptionsName8,@OptionsName9,@OptionsName10";                    
                    break;
                case DbParamtersEnum.Update:
                    list.CommandText = "Proc_HSPR_SurveyAccess_Update";
                    list.CommandType = CommandType.StoredProcedure;
                    list.ProcParamters = "@AccID,@CommID,@SurveyTypeID,@AccType,@AccName,@IsPriority,@AccSort,@AccLevel,@IsDelete,@OptionsName1,@OptionsName2,@OptionsName3,@OptionsName4,@OptionsName5,@OptionsName6,@OptionsName7,@OptionsName8,@OptionsName9,@OptionsName10";                    
                    break;                 
                case DbParamtersEnum.Delete:
                    list.CommandText = "Proc_HSPR_SurveyAccess_Delete";
                    list.CommandType = CommandType.StoredProcedure;
                    // Delete names only the key; the option names and other fields are still added
                    // after the switch.
                    list.ProcParamters = "@AccID";
                    break;
                case DbParamtersEnum.Filter:
                    list.CommandText = "Proc_HSPR_SurveyAccess_Filter";
                    list.CommandType = CommandType.StoredProcedure;
                    list.ProcParamters = "@SQLEx";
                    // The filter text built from AccID and SQLEx is passed with length 1000.
                    SQLEx= GetFilterFields();
                    list.Add("SQLEx", SQLEx,1000);
                    break;
            }

            // Every field is added for every Type; only CommandText, CommandType and ProcParamters
            // depend on it.
            list.Add("AccID", Item.AccID,SqlDbType.BigInt);
			list.Add("CommID", Item.CommID,SqlDbType.Int);
			list.Add("SurveyTypeID", Item.SurveyTypeID,SqlDbType.BigInt);
			// AccType, IsPriority, AccSort and IsDelete go in as SmallInt, while AccLevel is text
			// of length 50 and AccName of length 100.
			list.Add("AccType", Item.AccType,SqlDbType.SmallInt);
			list.Add("AccName", Item.AccName,100);
			list.Add("IsPriority", Item.IsPriority,SqlDbType.SmallInt);
			list.Add("AccSort", Item.AccSort,SqlDbType.SmallInt);
			list.Add("AccLevel", Item.AccLevel,50);
			list.Add("IsDelete", Item.IsDelete,SqlDbType.SmallInt);
			// The ten option names are text of length 50 each, in order 1 to 10, matching the tail
			// of both name lists.
			list.Add("OptionsName1", Item.OptionsName1,50);
			list.Add("OptionsName2", Item.OptionsName2,50);
			list.Add("OptionsName3", Item.OptionsName3,50);
			list.Add("OptionsName4", Item.OptionsName4,50);
			list.Add("OptionsName5", Item.OptionsName5,50);
			list.Add("OptionsName6", Item.OptionsName6,50);
			list.Add("OptionsName7", Item.OptionsName7,50);
			list.Add("OptionsName8", Item.OptionsName8,50);
			list.Add("OptionsName9", Item.OptionsName9,50);
			list.Add("OptionsName10", Item.OptionsName10,50);

            return list;
        }

        private string GetFilterFields()
        {
            StringBuilder SQL = new StringBuilder("");

            // A clause is added for any non-zero AccID, and its value is quoted: AccID 30 gives "
            // And AccID='30'".
            if (mItem.AccID!=0)
            {
                SQL.Append(" And AccID='" + mItem.AccID.ToString() + "'");
            }
            // SQLEx is appended as it stands; AccID 30 with SQLEx " And SurveyTypeID=2" gives "
            // And AccID='30' And SurveyTypeID=2".
            if (mItem.SQLEx != null)
            {
                SQL.Append(mItem.SQLEx.ToString());
            }
            return SQL.ToString();
        }
    }
}
