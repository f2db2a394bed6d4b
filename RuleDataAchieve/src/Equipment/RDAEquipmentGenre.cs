/*
 * Maps one device-category row (GenreID, GenreSign, GenreName, Memo, IsDelete) onto
 * stored-procedure calls. SQLParamters picks the procedure and parameter-name list from the
 * operation type, then adds all five columns from Item. Filter and GetMaxNum both take their SQLEx
 * from GetFilterFields, which reads GenreID and Item.SQLEx, so those two fields shape both calls.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Equipment
{
    /// <summary>
    /// 设备 设备类别 操作规则类
    /// 日期:2015-07-31 17:00:29
    /// </summary>
    public class RDAEquipmentGenre
    {
        #region 属性
        /// <summary>
        /// 表名
        /// </summary>
        private DBComTables.Equipment.TbEquipmentGenre mItem;
        /// <summary>
        /// 设备 设备类别 信息
        /// </summary>
        public RDAEquipmentGenre()
        {
            // The empty row keeps Item non-null, so no case of SQLParamters meets a null row
            // unless a caller assigns one.
            Item = new DBComTables.Equipment.TbEquipmentGenre();
        }
        /// <summary>
        /// 设备 设备类别 基础表
        /// </summary>
        public DBComTables.Equipment.TbEquipmentGenre Item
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

            // Insert and Update share the full five-name list, and Delete names only GenreID.
            // GetSNum names no parameters at all, yet it still receives the five column parameters
            // added after the switch.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    _Parameter.CommandText = "Proc_Equipment_Genre_Insert";
                    _Parameter.CommandType = System.Data.CommandType.StoredProcedure;					
					_Parameter.ProcParamters = "@GenreID,@GenreSign,@GenreName,@Memo,@IsDelete";
                    break;
                case DbParamtersEnum.Update:
                    _Parameter.CommandText = "Proc_Equipment_Genre_Update";
                    _Parameter.CommandType = System.Data.CommandType.StoredProcedure;					
					_Parameter.ProcParamters = "@GenreID,@GenreSign,@GenreName,@Memo,@IsDelete";
                    break;
                case DbParamtersEnum.Delete:
                    _Parameter.CommandText = "Proc_Equipment_Genre_Delete";
                    _Parameter.CommandType = System.Data.CommandType.StoredProcedure;					
					_Parameter.ProcParamters = "@GenreID";
                    break;
                case DbParamtersEnum.Filter:
                    _Parameter.CommandText = "Proc_Equipment_Genre_Filter";
                    _Parameter.CommandType = System.Data.CommandType.StoredProcedure;					
					_Parameter.ProcParamters = "@SQLEx";
                    sFilterString = GetFilterFields();
                    _Parameter.Add("SQLEx", sFilterString, 1000);	
                    break;
                case DbParamtersEnum.GetMaxNum:
                    _Parameter.CommandText = "Proc_Equipment_Genre_GetMaxNum";
                    _Parameter.CommandType = System.Data.CommandType.StoredProcedure;					
					_Parameter.ProcParamters = "@SQLEx";
                    // GetMaxNum builds the same filter text as Filter. A nonzero GenreID therefore
                    // puts a GenreID condition into its SQLEx as well.
                    sFilterString = GetFilterFields();
                    _Parameter.Add("SQLEx", sFilterString, 1000);	
                    break;
                case DbParamtersEnum.GetSNum:
                    _Parameter.CommandText = "Proc_Equipment_Genre_GetSNum";
                    _Parameter.CommandType = System.Data.CommandType.StoredProcedure;					
					_Parameter.ProcParamters = "";
                    break;
			}
			
			// These adds run for every type. Even a GetSNum call reads each field here, so Item
			// must not be null.
			_Parameter.Add("GenreID", Item.GenreID, System.Data.SqlDbType.BigInt);
			_Parameter.Add("GenreSign", Item.GenreSign, 20);
			_Parameter.Add("GenreName", Item.GenreName, 50);
			_Parameter.Add("Memo", Item.Memo, 200);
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
            // GenreID 4 with a null SQLEx gives " And GenreID='4'". With GenreID 0 the ID test is
            // dropped, and only SQLEx, if set, remains.
            if (mItem.GenreID != 0) builder.Append(" And GenreID='" + mItem.GenreID.ToString() + "'");
            if (mItem.SQLEx != null) builder.Append(mItem.SQLEx.ToString());
            return builder.ToString();
        }
    }
}
