/*
 * Builds stored-procedure call settings for bed-type records from the TbHSPRBedType held in Item.
 * A caller fills Item's fields and then calls SQLParamters with an operation kind. The switch sets
 * the procedure and parameter-name list, and afterwards all five fields are added as named values.
 * Filter and GetMaxNum both take their SQLEx value from GetFilterFields, which combines BedTypeID
 * with Item.SQLEx.
 */
using System;
using System.Data;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.Common;
using DBComTables.Hostel;

namespace RuleDataAchieve.Hostel
{
    /// <summary>
    /// 类名：RDAHSPRBedType
    /// 描述：床位类型
    /// </summary>
    public class RDAHSPRBedType
    {
        #region 字段、构造方法、属性

        /// <summary>
        /// Shared by both methods; GetFilterFields reads this field and SQLParamters reads Item.
        /// </summary>
        private TbHSPRBedType mItem;

        public RDAHSPRBedType()
        {
            // Starts Item with an empty entity; a later null assignment makes both methods throw
            // NullReferenceException.
            this.Item = new TbHSPRBedType();
        }

        /// <summary>
        /// 床位类型
        /// </summary>
        public TbHSPRBedType Item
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
            // Any kind not handled below falls to default, so no procedure is set, but the field
            // values are still added.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    oDbParamters.CommandText = "Proc_HSPR_BedType_Insert";
                    oDbParamters.CommandType = CommandType.StoredProcedure;
                    // Insert and Update name the same five fields, BedTypeID included, so the
                    // caller supplies the ID on insert too.
                    oDbParamters.ProcParamters = "@BedTypeID,@CommID,@BedTypeName,@BedTypeNumber,@BedTypeMemo";
                    break;
                case DbParamtersEnum.Update:
                    oDbParamters.CommandText = "Proc_HSPR_BedType_Update";
                    oDbParamters.CommandType = CommandType.StoredProcedure;
                    oDbParamters.ProcParamters = "@BedTypeID,@CommID,@BedTypeName,@BedTypeNumber,@BedTypeMemo";
                    break;
                case DbParamtersEnum.Delete:
                    oDbParamters.CommandText = "Proc_HSPR_BedType_Delete";
                    oDbParamters.CommandType = CommandType.StoredProcedure;
                    // Delete names BedTypeID only.
                    oDbParamters.ProcParamters = "@BedTypeID";
                    break;
                case DbParamtersEnum.Filter:
                    oDbParamters.CommandText = "Proc_HSPR_BedType_Filter";
                    oDbParamters.CommandType = CommandType.StoredProcedure;
                    oDbParamters.ProcParamters = "@SQLEx";
                    SQLExValues = GetFilterFields();
                    oDbParamters.Add("SQLEx", SQLExValues, 1000);
                	break;
                case DbParamtersEnum.GetMaxNum:
                    oDbParamters.CommandText = "Proc_HSPR_BedType_GetMaxNum";
                    oDbParamters.CommandType = CommandType.StoredProcedure;
                    oDbParamters.ProcParamters = "@CommID,@SQLEx";
                    // GetMaxNum uses the same condition string as Filter and names CommID as well.
                    SQLExValues = GetFilterFields();
                    oDbParamters.Add("SQLEx", SQLExValues, 1000);
                	break;
                default:
                    break;
            }
            // Each kind receives every field value after the switch; only BedTypeID, CommID and
            // BedTypeNumber carry an SqlDbType.
            oDbParamters.Add("BedTypeID", this.Item.BedTypeID, SqlDbType.BigInt);

            oDbParamters.Add("CommID", this.Item.CommID, SqlDbType.Int);

            oDbParamters.Add("BedTypeName", this.Item.BedTypeName, 50);

            // BedTypeNumber is typed SmallInt, unlike the Int CommID and the BigInt BedTypeID.
            oDbParamters.Add("BedTypeNumber", this.Item.BedTypeNumber, SqlDbType.SmallInt);

            oDbParamters.Add("BedTypeMemo", this.Item.BedTypeMemo, 200);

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
            // A zero BedTypeID adds nothing; BedTypeID 4 gives " And BedTypeID='4'", and any SQLEx
            // text follows unchanged.
            if (this.mItem.BedTypeID != 0)
            {
                oStr.Append(" And BedTypeID='" + this.mItem.BedTypeID.ToString() + "'");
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
