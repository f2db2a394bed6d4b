/*
 * Maps one inspection-item row (ItemID, CommID, ItemName, ExaminePlace, ExamineRequest) onto
 * stored-procedure calls keyed by operation type. SQLParamters sets the procedure name and the
 * names it takes, then adds all five columns from Item whatever the type.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Equipment
{
    /// <summary>
    /// 设备 检查项目表 操作规则类
    /// 日期:2015-08-26 13:09:32
    /// </summary>
    public class RDAEquipmentExamineItem
    {
        #region 属性
        /// <summary>
        /// 表名
        /// </summary>
        private DBComTables.Equipment.TbEquipmentExamineItem mItem;
        /// <summary>
        /// 设备 检查项目表 信息
        /// </summary>
        public RDAEquipmentExamineItem()
        {
            // Creating the row here means Item is non-null from the start, which SQLParamters
            // needs because it reads every field of Item.
            Item = new DBComTables.Equipment.TbEquipmentExamineItem();
        }
        /// <summary>
        /// 设备 检查项目表 基础表
        /// </summary>
        public DBComTables.Equipment.TbEquipmentExamineItem Item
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

            // The Insert list leaves out ItemID, while Update names ItemID first and Delete names
            // ItemID alone. An ItemID set on Item is therefore named only for Update and Delete.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    _Parameter.CommandText = "Proc_Equipment_ExamineItem_Insert";
                    _Parameter.CommandType = System.Data.CommandType.StoredProcedure;					
					_Parameter.ProcParamters = "@CommID,@ItemName,@ExaminePlace,@ExamineRequest";
                    break;
                case DbParamtersEnum.Update:
                    _Parameter.CommandText = "Proc_Equipment_ExamineItem_Update";
                    _Parameter.CommandType = System.Data.CommandType.StoredProcedure;					
					_Parameter.ProcParamters = "@ItemID,@CommID,@ItemName,@ExaminePlace,@ExamineRequest";
                    break;
                case DbParamtersEnum.Delete:
                    _Parameter.CommandText = "Proc_Equipment_ExamineItem_Delete";
                    _Parameter.CommandType = System.Data.CommandType.StoredProcedure;					
					_Parameter.ProcParamters = "@ItemID";
                    break;
                case DbParamtersEnum.Filter:
                    _Parameter.CommandText = "Proc_Equipment_ExamineItem_Filter";
                    _Parameter.CommandType = System.Data.CommandType.StoredProcedure;					
					_Parameter.ProcParamters = "@SQLEx";
                    // Filter passes Item.SQLEx straight through. The whole condition text,
                    // including any ItemID test, must come from the caller in the " And ..." form.
                    _Parameter.Add("SQLEx", Item.SQLEx, 1000);	
                    break;
                case DbParamtersEnum.UpdateState:			
					break;
			}
			
			// These five are added for every type, after any SQLEx. ExamineRequest is typed NText,
			// and the other text columns take a numeric third argument.
			_Parameter.Add("ItemID", Item.ItemID, System.Data.SqlDbType.BigInt);
			_Parameter.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
			_Parameter.Add("ItemName", Item.ItemName, 50);
			_Parameter.Add("ExaminePlace", Item.ExaminePlace, 50);
			_Parameter.Add("ExamineRequest", Item.ExamineRequest, System.Data.SqlDbType.NText);

            return _Parameter;
        }

        /// <summary>
        /// 组合查询条件
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder builder = new StringBuilder("");
            if (mItem.ItemID.ToString() != null) builder.Append(" And ItemID=" + mItem.ItemID.ToString() );
            if (mItem.SQLEx != null) builder.Append(mItem.SQLEx.ToString());
            return builder.ToString();
        }
    }
}
