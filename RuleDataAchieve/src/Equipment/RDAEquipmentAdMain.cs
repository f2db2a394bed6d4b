/*
 * Builds the description of a stored-procedure call for equipment composition records from the one
 * TbEquipmentAdMain held in Item. A caller fills Item's fields and then calls SQLParamters with an
 * operation kind. The switch sets the procedure name and its comma-separated parameter-name list.
 * Every field of Item is then added as a named value, whatever the kind. For Filter,
 * GetFilterFields turns MainID and Item.SQLEx into a single condition string, which is sent as
 * SQLEx.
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
    /// 类名：RDAEquipmentAdMain
    /// 描述：设备组成
    /// </summary>
    public class RDAEquipmentAdMain
    {
        #region 字段、构造方法、属性

        /// <summary>
        /// Backing field shared by both methods: GetFilterFields reads it directly, while
        /// SQLParamters reads the same object through Item.
        /// </summary>
        private TbEquipmentAdMain mItem;

        public RDAEquipmentAdMain()
        {
            // Starts with an empty entity so Item is not null before a caller assigns one;
            // assigning null later makes both methods throw NullReferenceException on their first
            // field read.
            this.Item = new TbEquipmentAdMain();
        }

        /// <summary>
        /// 设备组成
        /// </summary>
        public TbEquipmentAdMain Item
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
            // A kind with no case here, such as GetMaxNum, falls to default: CommandText and
            // ProcParamters stay unset, but the field values below are still added.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    oDbParamters.CommandText = "Proc_Equipment_AdMain_Insert";
                    oDbParamters.CommandType = CommandType.StoredProcedure;
                    oDbParamters.ProcParamters = "@EquipmentCode,@AdMainName,@MostlyPar,@Remark";
                    break;
                case DbParamtersEnum.Update:
                    oDbParamters.CommandText = "Proc_Equipment_AdMain_Update";
                    oDbParamters.CommandType = CommandType.StoredProcedure;
                    // Update puts MainID first; Insert lists only the four data fields and leaves
                    // the key out.
                    oDbParamters.ProcParamters = "@MainID,@EquipmentCode,@AdMainName,@MostlyPar,@Remark";
                    break;
                case DbParamtersEnum.Delete:
                    oDbParamters.CommandText = "Proc_Equipment_AdMain_Delete";
                    oDbParamters.CommandType = CommandType.StoredProcedure;
                    oDbParamters.ProcParamters = "@MainID";
                    break;
                case DbParamtersEnum.Filter:
                    oDbParamters.CommandText = "Proc_Equipment_AdMain_Filter";
                    oDbParamters.CommandType = CommandType.StoredProcedure;
                    oDbParamters.ProcParamters = "@SQLEx";
                    SQLExValues = GetFilterFields();
                    oDbParamters.Add("SQLEx", SQLExValues, 1000);
                	break;
                default:
                    break;
            }
            // These adds run for every kind, so a Delete or Filter result also carries all field
            // values. Kinds differ only in the switch settings and, for Filter, the SQLEx value
            // added first.
            oDbParamters.Add("MainID", this.Item.MainID, SqlDbType.Int);
            oDbParamters.Add("EquipmentCode", this.Item.EquipmentCode, 50);
            oDbParamters.Add("AdMainName", this.Item.AdMainName, 50);

            oDbParamters.Add("MostlyPar", this.Item.MostlyPar, 50);

            oDbParamters.Add("Remark", this.Item.Remark, SqlDbType.NText);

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
            // Each clause begins with " And " so pieces can be chained; MainID 7 with SQLEx " And
            // Remark='x'" gives " And MainID='7' And Remark='x'", and MainID 0 with null SQLEx
            // gives an empty string.
            StringBuilder oStr = new StringBuilder("");
            if (this.mItem.MainID != 0)
            {
                oStr.Append(" And MainID='" + this.mItem.MainID.ToString() + "'");
            }
            if ((this.mItem.SQLEx) != null)
            {
                oStr.Append(this.mItem.SQLEx.ToString());
            }
            return oStr.ToString();
        }
        #endregion
        #endregion
    }
}
