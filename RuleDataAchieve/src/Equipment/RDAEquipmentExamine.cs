/*
 * Maps one inspection record row (ItemID, ExamineID, KeepWatchDate, ExaminePer) onto
 * stored-procedure calls chosen by operation type. SQLParamters sets the procedure name and its
 * parameter-name list, then adds all four columns from Item whatever the type. Only Filter runs
 * GetFilterFields, which turns ExamineID and SQLEx into one condition string.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Equipment
{
    /// <summary>
    /// 设备 检查记录 操作规则类
    /// 日期:2015-08-26 13:16:44
    /// </summary>
    public class RDAEquipmentExamine
    {
        #region 属性
        /// <summary>
        /// 表名
        /// </summary>
        private DBComTables.Equipment.TbEquipmentExamine mItem;
        /// <summary>
        /// 设备 检查记录 信息
        /// </summary>
        public RDAEquipmentExamine()
        {
            // The empty row keeps Item non-null, so every field read in SQLParamters works until a
            // caller assigns null.
            Item = new DBComTables.Equipment.TbEquipmentExamine();
        }
        /// <summary>
        /// 设备 检查记录 基础表
        /// </summary>
        public DBComTables.Equipment.TbEquipmentExamine Item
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
        /// 设置参数
        /// </summary>
        /// <returns></returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder builder = new StringBuilder("");
            DbParamters _Parameter = new DbParamters();
            string sFilterString = "";

            // Insert and Update send the same four names, so the caller supplies ExamineID on
            // insert as well. Delete keys on ExamineID alone.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    _Parameter.CommandText = "Proc_Equipment_Examine_Insert";
                    _Parameter.CommandType = System.Data.CommandType.StoredProcedure;					
					_Parameter.ProcParamters = "@ItemID,@ExamineID,@KeepWatchDate,@ExaminePer";
                    break;
                case DbParamtersEnum.Update:
                    _Parameter.CommandText = "Proc_Equipment_Examine_Update";
                    _Parameter.CommandType = System.Data.CommandType.StoredProcedure;					
					_Parameter.ProcParamters = "@ItemID,@ExamineID,@KeepWatchDate,@ExaminePer";
                    break;
                case DbParamtersEnum.Delete:
                    _Parameter.CommandText = "Proc_Equipment_Examine_Delete";
                    _Parameter.CommandType = System.Data.CommandType.StoredProcedure;					
					_Parameter.ProcParamters = "@ExamineID";
                    break;
                case DbParamtersEnum.GetMaxNum:
                    _Parameter.CommandText = "Proc_Equipment_Examine_GetMaxNum";
                    _Parameter.CommandType = System.Data.CommandType.StoredProcedure;					
					_Parameter.ProcParamters = "@SQLEx";
                    // GetMaxNum passes Item.SQLEx through unchanged, without the ExamineID
                    // condition that Filter builds, so a nonzero ExamineID does not enter this
                    // call's filter text.
                    _Parameter.Add("SQLEx", Item.SQLEx, 1000);
                    break;
                case DbParamtersEnum.Filter:
                    _Parameter.CommandText = "Proc_Equipment_Examine_Filter";
                    _Parameter.CommandType = System.Data.CommandType.StoredProcedure;					
					_Parameter.ProcParamters = "@SQLEx";
                    sFilterString = GetFilterFields();
                    _Parameter.Add("SQLEx", sFilterString, 1000);	
                    break;
                case DbParamtersEnum.UpdateState:			
					break;
			}
			
			// Added after the switch for every type. KeepWatchDate and ExaminePer go in as text
			// with a numeric third argument, not as DateTime values.
			_Parameter.Add("ItemID", Item.ItemID, System.Data.SqlDbType.BigInt);
			_Parameter.Add("ExamineID", Item.ExamineID, System.Data.SqlDbType.BigInt);
			_Parameter.Add("KeepWatchDate", Item.KeepWatchDate, 50);
			_Parameter.Add("ExaminePer", Item.ExaminePer, 50);

            return _Parameter;
        }

        /// <summary>
        /// 组合查询条件
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder builder = new StringBuilder("");
            // ExamineID 0 adds nothing here. ExamineID 8 with SQLEx " And ItemID=2" yields " And
            // ExamineID='8' And ItemID=2", and each fragment starts with " And", so the result is
            // a chain of extra conditions rather than a whole WHERE clause.
            if (mItem.ExamineID != 0) builder.Append(" And ExamineID='" + mItem.ExamineID.ToString() + "'");
            if (mItem.SQLEx != null) builder.Append(mItem.SQLEx.ToString());
            return builder.ToString();
        }
    }
}
