/*
 * Builds stored-procedure call settings for bed records from the TbHSPRBed held in Item. Callers
 * set Item's fields and then call SQLParamters with an operation kind. The switch picks the
 * procedure name and its parameter-name list. After the switch, every bed field is added as a
 * named value. Both Filter and GetMaxNum call GetFilterFields, so they share one condition string
 * built from BedID and Item.SQLEx.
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
    /// 类名：RDAHSPRBed
    /// 描述：床位
    /// </summary>
    public class RDAHSPRBed
    {
        #region 字段、构造方法、属性

        /// <summary>
        /// The entity both methods read; the filter conditions and the parameter values come from
        /// the same object.
        /// </summary>
        private TbHSPRBed mItem;

        public RDAHSPRBed()
        {
            // Item is non-null after construction; setting it to null makes both methods throw
            // NullReferenceException at their first field read.
            this.Item = new TbHSPRBed();
        }

        /// <summary>
        /// 床位
        /// </summary>
        public TbHSPRBed Item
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
            // Kinds without a case fall to default and get no procedure name, though the values
            // below are still added.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    oDbParamters.CommandText = "Proc_HSPR_Bed_Insert";
                    oDbParamters.CommandType = CommandType.StoredProcedure;
                    // Insert names BedID itself along with IsDelete and BedSNum, so the caller
                    // supplies the ID and the sequence number.
                    oDbParamters.ProcParamters = "@BedID,@CommID,@RoomID,@BedSign,@BedName,@BedState,@UseDate,@IsDelete,@BedSNum";
                    break;
                case DbParamtersEnum.Update:
                    oDbParamters.CommandText = "Proc_HSPR_Bed_Update";
                    oDbParamters.CommandType = CommandType.StoredProcedure;
                    // Update stops at UseDate and leaves IsDelete and BedSNum out of its list.
                    oDbParamters.ProcParamters = "@BedID,@CommID,@RoomID,@BedSign,@BedName,@BedState,@UseDate";
                    break;
                case DbParamtersEnum.Delete:
                    oDbParamters.CommandText = "Proc_HSPR_Bed_Delete";
                    oDbParamters.CommandType = CommandType.StoredProcedure;
                    // Delete names BedID alone.
                    oDbParamters.ProcParamters = "@BedID";
                    break;
                case DbParamtersEnum.Filter:
                    oDbParamters.CommandText = "Proc_HSPR_Bed_Filter";
                    oDbParamters.CommandType = CommandType.StoredProcedure;
                    oDbParamters.ProcParamters = "@SQLEx";
                    SQLExValues = GetFilterFields();
                    oDbParamters.Add("SQLEx", SQLExValues, 1000);
                	break;
                case DbParamtersEnum.GetMaxNum:
                    oDbParamters.CommandText = "Proc_HSPR_Bed_GetMaxNum";
                    oDbParamters.CommandType = CommandType.StoredProcedure;
                    oDbParamters.ProcParamters = "@CommID,@SQLEx";
                    // GetMaxNum reuses the Filter condition string and names CommID as well, so
                    // the same BedID and SQLEx rules shape its input.
                    SQLExValues = GetFilterFields();
                    oDbParamters.Add("SQLEx", SQLExValues, 1000);
                	break;
                default:
                    break;
            }
            // All nine field values are added for every kind, after any SQLEx that the switch
            // added.
            oDbParamters.Add("BedID", this.Item.BedID, SqlDbType.BigInt);

            oDbParamters.Add("CommID", this.Item.CommID, SqlDbType.Int);

            oDbParamters.Add("RoomID", this.Item.RoomID, SqlDbType.BigInt);

            oDbParamters.Add("BedSign", this.Item.BedSign, 20);

            oDbParamters.Add("BedName", this.Item.BedName, 50);

            oDbParamters.Add("BedState", this.Item.BedState, SqlDbType.SmallInt);

            oDbParamters.Add("UseDate", this.Item.UseDate, SqlDbType.DateTime);
            // IsDelete and BedSNum appear only in the Insert name list, though their values are
            // added here for every kind.
            oDbParamters.Add("IsDelete", this.Item.IsDelete, SqlDbType.SmallInt);
            oDbParamters.Add("BedSNum", this.Item.BedSNum, SqlDbType.Int);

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
            // BedID 0 adds no clause; BedID 9 gives " And BedID='9'", and any SQLEx text is
            // appended after it unchanged.
            if (this.mItem.BedID != 0)
            {
                oStr.Append(" And BedID='" + this.mItem.BedID.ToString() + "'");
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
