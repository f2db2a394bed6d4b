/*
 * Maps one GenreUnit row, tied to an OrganCode, onto stored-procedure calls. SQLParamters picks
 * the procedure and parameter-name list by operation type, then adds all six columns from Item.
 * Filter and GetMaxNum take their SQLEx from GetFilterFields, which reads GenreUnitID and
 * Item.SQLEx. GetMaxNum and GetSNum also name OrganCode, so that field has to be set before those
 * two calls.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Equipment
{
    /// <summary>
    /// 设备 设备类别科室 操作规则类
    /// 日期:2015-08-11 14:09:48
    /// </summary>
    public class RDAEquipmentGenreUnit
    {
        #region 属性
        /// <summary>
        /// 表名
        /// </summary>
        private DBComTables.Equipment.TbEquipmentGenreUnit mItem;
        /// <summary>
        /// 设备 设备类别科室 信息
        /// </summary>
        public RDAEquipmentGenreUnit()
        {
            // Starting with an empty row keeps Item non-null, which every branch of SQLParamters
            // relies on when it reads the fields.
            Item = new DBComTables.Equipment.TbEquipmentGenreUnit();
        }
        /// <summary>
        /// 设备 设备类别科室 基础表
        /// </summary>
        public DBComTables.Equipment.TbEquipmentGenreUnit Item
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

            // Insert and Update share all six names, and Delete keys on GenreUnitID alone. The
            // cases differ only in procedure name and name list, because the values come from the
            // shared adds after the switch.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    _Parameter.CommandText = "Proc_Equipment_GenreUnit_Insert";
                    _Parameter.CommandType = System.Data.CommandType.StoredProcedure;					
					_Parameter.ProcParamters = "@GenreUnitID,@OrganCode,@GenreUnitSign,@GenreUnitName,@Memo,@IsDelete";
                    break;
                case DbParamtersEnum.Update:
                    _Parameter.CommandText = "Proc_Equipment_GenreUnit_Update";
                    _Parameter.CommandType = System.Data.CommandType.StoredProcedure;					
					_Parameter.ProcParamters = "@GenreUnitID,@OrganCode,@GenreUnitSign,@GenreUnitName,@Memo,@IsDelete";
                    break;
                case DbParamtersEnum.Delete:
                    _Parameter.CommandText = "Proc_Equipment_GenreUnit_Delete";
                    _Parameter.CommandType = System.Data.CommandType.StoredProcedure;					
					_Parameter.ProcParamters = "@GenreUnitID";
                    break;
                case DbParamtersEnum.Filter:
                    _Parameter.CommandText = "Proc_Equipment_GenreUnit_Filter";
                    _Parameter.CommandType = System.Data.CommandType.StoredProcedure;					
					_Parameter.ProcParamters = "@SQLEx";
                    sFilterString = GetFilterFields();
                    _Parameter.Add("SQLEx", sFilterString, 1000);	
                    break;
                case DbParamtersEnum.GetMaxNum:
                    _Parameter.CommandText = "Proc_Equipment_GenreUnit_GetMaxNum";
                    _Parameter.CommandType = System.Data.CommandType.StoredProcedure;					
					// GetMaxNum names OrganCode as well as SQLEx. Item.OrganCode counts here,
					// while the filter text covers only GenreUnitID and SQLEx.
					_Parameter.ProcParamters = "@OrganCode,@SQLEx";
                    sFilterString = GetFilterFields();
                    _Parameter.Add("SQLEx", sFilterString, 1000);	
                    break;
                case DbParamtersEnum.GetSNum:
                    _Parameter.CommandText = "Proc_Equipment_GenreUnit_GetSNum";
                    _Parameter.CommandType = System.Data.CommandType.StoredProcedure;					
					// GetSNum takes only OrganCode and no filter text, so only Item.OrganCode is
					// named, even though all six columns are still added.
					_Parameter.ProcParamters = "@OrganCode";
                    break;
			}
			
			// Added for every type after any SQLEx. OrganCode and the other text columns get a
			// numeric third argument instead of a SqlDbType.
			_Parameter.Add("GenreUnitID", Item.GenreUnitID, System.Data.SqlDbType.BigInt);
			_Parameter.Add("OrganCode", Item.OrganCode, 20);
			_Parameter.Add("GenreUnitSign", Item.GenreUnitSign, 20);
			_Parameter.Add("GenreUnitName", Item.GenreUnitName, 50);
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
            // GenreUnitID 6 with SQLEx " And IsDelete=0" gives " And GenreUnitID='6' And
            // IsDelete=0". With ID 0 and a null SQLEx the result is an empty string.
            if (mItem.GenreUnitID != 0) builder.Append(" And GenreUnitID='" + mItem.GenreUnitID.ToString() + "'");
            if (mItem.SQLEx != null) builder.Append(mItem.SQLEx.ToString());
            return builder.ToString();
        }
    }
}
