/*
 * Builds stored-procedure call settings for equipment adjunct records from the TbEquipmentAdjunct
 * kept in Item, which is the only state the methods share. Callers set Item's fields and then call
 * SQLParamters with an operation kind. The switch chooses the procedure name and the list of
 * parameter names. After it, all of Item's fields are added as named values regardless of kind.
 * For Filter, the private GetFilterFields combines IID and Item.SQLEx into one condition string,
 * which is passed as SQLEx.
 */
using System;
using System.Data;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.Common;
using DBComTables.Equipment;

namespace RuleDataAchieve.Equipment
{
    /// <summary>
    /// 类名：RDAEquipmentAdjunct
    /// 描述：设备组成
    /// </summary>
    public class RDAEquipmentAdjunct
    {
        #region 字段、构造方法、属性

        /// <summary>
        /// Read directly by GetFilterFields and through Item by SQLParamters, so both see the same
        /// entity.
        /// </summary>
        private TbEquipmentAdjunct mItem;

        public RDAEquipmentAdjunct()
        {
            // Gives Item a fresh entity so both methods can read fields right after construction;
            // a later null assignment makes them throw NullReferenceException.
            this.Item = new TbEquipmentAdjunct();
        }

        /// <summary>
        /// 设备组成
        /// </summary>
        public TbEquipmentAdjunct Item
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

        #region 公共方法
        /// <summary>
        /// 存储过程参数
        /// </summary>
        /// <param name="Type">参数类型</param>
        /// <returns></returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder oStr = new StringBuilder("");
            DbParamters oDbParamters = new DbParamters();
            string SQLExValues = "";
            // Values outside the cases below reach default, which sets no CommandText or
            // ProcParamters but still lets all field values be added.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    oDbParamters.CommandText = "Proc_Equipment_Adjunct_Insert";
                    oDbParamters.CommandType = CommandType.StoredProcedure;
                    oDbParamters.ProcParamters = "@EquipmentCode,@AdjunctCode,@AdjunctName,@AdjunctMode,@TechPer,@ProducingArea,@FactoryNum,@FactoryDate";
                    break;
                case DbParamtersEnum.Update:
                    oDbParamters.CommandText = "Proc_Equipment_Adjunct_Update";
                    oDbParamters.CommandType = CommandType.StoredProcedure;
                    // Update adds IID ahead of the same eight fields Insert uses, so the row to
                    // change is identified by IID.
                    oDbParamters.ProcParamters = "@IID,@EquipmentCode,@AdjunctCode,@AdjunctName,@AdjunctMode,@TechPer,@ProducingArea,@FactoryNum,@FactoryDate";
                    break;
                case DbParamtersEnum.Delete:
                    oDbParamters.CommandText = "Proc_Equipment_Adjunct_Delete";
                    oDbParamters.CommandType = CommandType.StoredProcedure;
                    oDbParamters.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    oDbParamters.CommandText = "Proc_Equipment_Adjunct_Filter";
                    oDbParamters.CommandType = CommandType.StoredProcedure;
                    oDbParamters.ProcParamters = "@SQLEx";
                    SQLExValues = GetFilterFields();
                    // SQLEx is added before the shared field values, so it comes first in the
                    // collection for Filter only.
                    oDbParamters.Add("SQLEx", SQLExValues, 1000);
                	break;
                default:
                    break;
            }
            // Added for every kind, so even Delete carries all fields. EquipmentCode is typed
            // BigInt here, and the text fields pass a number as the third argument instead of an
            // SqlDbType.
            oDbParamters.Add("IID", this.Item.IID, SqlDbType.BigInt);
            oDbParamters.Add("EquipmentCode", this.Item.EquipmentCode, SqlDbType.BigInt);
            oDbParamters.Add("AdjunctCode", this.Item.AdjunctCode, 20);

            oDbParamters.Add("AdjunctName", this.Item.AdjunctName, 50);

            oDbParamters.Add("AdjunctMode", this.Item.AdjunctMode, 50);

            oDbParamters.Add("TechPer", this.Item.TechPer, 20);

            oDbParamters.Add("ProducingArea", this.Item.ProducingArea, 50);

            oDbParamters.Add("FactoryNum", this.Item.FactoryNum, 50);

            // FactoryDate is the only DateTime-typed value and closes both the Insert and Update
            // name lists.
            oDbParamters.Add("FactoryDate", this.Item.FactoryDate, SqlDbType.DateTime);

            return oDbParamters;
        }

        #endregion

        #region "私有方法"

        #region 带查询条件语句
        /// <summary>
        /// 带查询条件语句
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder oStr = new StringBuilder("");
            // Only a positive IID adds a clause, so zero and negative values are both skipped; the
            // number is appended without quotes, so IID 12 gives " And IID=12".
            if (this.mItem.IID > 0)
            {
                oStr.Append(" And IID=" + this.mItem.IID.ToString());
            }
            if ((this.mItem.SQLEx) != null)
            {
                // Appended after the IID clause with no separator added, so any leading " And "
                // must already be part of SQLEx.
                oStr.Append(this.mItem.SQLEx.ToString());
            }
            return oStr.ToString();
        }
        #endregion
        #endregion
    }
}
