/*
 * Builds the stored-procedure call for one change record that holds old and new values of the
 * Genre start date, period, times and four fixed dates of a device. A caller fills Item and then
 * calls SQLParamters with an operation type. That method picks the procedure name and its
 * parameter-name list for the type, then adds a parameter for every column of Item. Only the
 * Filter type first runs GetFilterFields, which turns the row's ID and its SQLEx text into one
 * condition string.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Equipment
{
    /// <summary>
    /// 设备 方剂修改月周记录 操作规则类
    /// 日期:2015-08-26 17:02:40
    /// </summary>
    public class RDAEquipmentEvianRulesChange
    {
        #region 属性
        /// <summary>
        /// 表名
        /// </summary>
        private DBComTables.Equipment.TbEquipmentEvianRulesChange mItem;
        /// <summary>
        /// 设备 方剂修改月周记录 信息
        /// </summary>
        public RDAEquipmentEvianRulesChange()
        {
            // Starting with an empty row keeps Item non-null, so SQLParamters and GetFilterFields
            // can read its fields without a check until a caller assigns null.
            Item = new DBComTables.Equipment.TbEquipmentEvianRulesChange();
        }
        /// <summary>
        /// 设备 方剂修改月周记录 基础表
        /// </summary>
        public DBComTables.Equipment.TbEquipmentEvianRulesChange Item
        {
            get
            {
                return mItem;
            }
            set
            {
                // The setter swaps the whole row, and later calls read whatever row is in place
                // when they run. Reassigning Item between two SQLParamters calls therefore changes
                // what the second one sends.
                mItem = value;
            }
        }
        #endregion

        /// <summary>
        /// 设置参数
        /// </summary>
        /// <returns></returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder builder = new StringBuilder("");
            DbParamters _Parameter = new DbParamters();
            string sFilterString = "";

            // Each case sets only the procedure name and the comma-separated names it takes.
            // Insert and Update share one list of all 21 columns, and Delete names only the key.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    _Parameter.CommandText = "Proc_Equipment_EvianRulesChange_Insert";
                    _Parameter.CommandType = System.Data.CommandType.StoredProcedure;					
					_Parameter.ProcParamters = "@EvianRulesChangeID,@CommID,@DeviceID,@OldGenreStartDate,@OldGenrePeriod,@OldGenreTimes,@OldFixGenreDate1,@OldFixGenreDate2,@OldFixGenreDate3,@OldFixGenreDate4,@GenreStartDate,@GenrePeriod,@GenreTimes,@FixGenreDate1,@FixGenreDate2,@FixGenreDate3,@FixGenreDate4,@GenreReason,@UserCode,@ChangeDate,@IsDelete";
                    break;
                case DbParamtersEnum.Update:
                    _Parameter.CommandText = "Proc_Equipment_EvianRulesChange_Update";
                    _Parameter.CommandType = System.Data.CommandType.StoredProcedure;					
					_Parameter.ProcParamters = "@EvianRulesChangeID,@CommID,@DeviceID,@OldGenreStartDate,@OldGenrePeriod,@OldGenreTimes,@OldFixGenreDate1,@OldFixGenreDate2,@OldFixGenreDate3,@OldFixGenreDate4,@GenreStartDate,@GenrePeriod,@GenreTimes,@FixGenreDate1,@FixGenreDate2,@FixGenreDate3,@FixGenreDate4,@GenreReason,@UserCode,@ChangeDate,@IsDelete";
                    break;
                case DbParamtersEnum.Delete:
                    _Parameter.CommandText = "Proc_Equipment_EvianRulesChange_Delete";
                    _Parameter.CommandType = System.Data.CommandType.StoredProcedure;					
					_Parameter.ProcParamters = "@EvianRulesChangeID";
                    break;
                case DbParamtersEnum.Filter:
                    _Parameter.CommandText = "Proc_Equipment_EvianRulesChange_Filter";
                    _Parameter.CommandType = System.Data.CommandType.StoredProcedure;					
					_Parameter.ProcParamters = "@SQLEx";
                    // The filter text is built from Item at this moment and is added as SQLEx
                    // ahead of the column parameters. The ID and SQLEx must be set on Item before
                    // the call.
                    sFilterString = GetFilterFields();
                    _Parameter.Add("SQLEx", sFilterString, 1000);	
                    break;
                case DbParamtersEnum.UpdateState:			
					break;
			}
			
			// These adds run for every type, including Delete and Filter, so the collection
			// carries all 21 column values whatever ProcParamters names. Integer and date columns
			// get an explicit SqlDbType, and text columns get a numeric third argument.
			_Parameter.Add("EvianRulesChangeID", Item.EvianRulesChangeID, System.Data.SqlDbType.BigInt);
			_Parameter.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
			_Parameter.Add("DeviceID", Item.DeviceID, System.Data.SqlDbType.BigInt);
			_Parameter.Add("OldGenreStartDate", Item.OldGenreStartDate, System.Data.SqlDbType.DateTime);
			_Parameter.Add("OldGenrePeriod", Item.OldGenrePeriod, System.Data.SqlDbType.Int);
			_Parameter.Add("OldGenreTimes", Item.OldGenreTimes, System.Data.SqlDbType.Int);
			_Parameter.Add("OldFixGenreDate1", Item.OldFixGenreDate1, System.Data.SqlDbType.DateTime);
			_Parameter.Add("OldFixGenreDate2", Item.OldFixGenreDate2, System.Data.SqlDbType.DateTime);
			_Parameter.Add("OldFixGenreDate3", Item.OldFixGenreDate3, System.Data.SqlDbType.DateTime);
			_Parameter.Add("OldFixGenreDate4", Item.OldFixGenreDate4, System.Data.SqlDbType.DateTime);
			_Parameter.Add("GenreStartDate", Item.GenreStartDate, System.Data.SqlDbType.DateTime);
			_Parameter.Add("GenrePeriod", Item.GenrePeriod, System.Data.SqlDbType.Int);
			_Parameter.Add("GenreTimes", Item.GenreTimes, System.Data.SqlDbType.Int);
			_Parameter.Add("FixGenreDate1", Item.FixGenreDate1, System.Data.SqlDbType.DateTime);
			_Parameter.Add("FixGenreDate2", Item.FixGenreDate2, System.Data.SqlDbType.DateTime);
			_Parameter.Add("FixGenreDate3", Item.FixGenreDate3, System.Data.SqlDbType.DateTime);
			_Parameter.Add("FixGenreDate4", Item.FixGenreDate4, System.Data.SqlDbType.DateTime);
			_Parameter.Add("GenreReason", Item.GenreReason, 200);
			_Parameter.Add("UserCode", Item.UserCode, 20);
			_Parameter.Add("ChangeDate", Item.ChangeDate, System.Data.SqlDbType.DateTime);
			_Parameter.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.SmallInt);

            return _Parameter;
        }

        /// <summary>
        /// 组合查询条件
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder builder = new StringBuilder("");
            // A zero ID adds no ID condition. Otherwise the ID is written in quotes: ID 15 gives "
            // And EvianRulesChangeID='15'".
            if (mItem.EvianRulesChangeID != 0) builder.Append(" And EvianRulesChangeID='" + mItem.EvianRulesChangeID.ToString() + "'");
            // SQLEx is appended as is after the ID condition, so it needs its own leading " And".
            // ID 15 with SQLEx " And CommID=3" gives " And EvianRulesChangeID='15' And CommID=3",
            // and ID 0 with a null SQLEx gives an empty string.
            if (mItem.SQLEx != null) builder.Append(mItem.SQLEx.ToString());
            return builder.ToString();
        }
    }
}
