/*
 * Builds stored-procedure call settings for equipment archive records from the TbEquipmentArchives
 * held in Item. A caller assigns Item's fields first and then calls SQLParamters with an operation
 * kind. The switch sets the procedure name and its parameter-name list. The code that follows adds
 * every archive field as a named value, so the returned object holds the whole record whatever the
 * kind. For Filter, GetFilterFields builds a condition string from EquipmentCode and Item.SQLEx.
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
    /// 类名：RDAEquipmentArchives
    /// 描述：设备档案
    /// </summary>
    public class RDAEquipmentArchives
    {
        #region 字段、构造方法、属性

        /// <summary>
        /// The single entity both methods read: SQLParamters through Item, GetFilterFields through
        /// this field.
        /// </summary>
        private TbEquipmentArchives mItem;

        public RDAEquipmentArchives()
        {
            // Ensures Item is non-null after construction; if a caller later sets it to null, the
            // first field access in either method throws NullReferenceException.
            this.Item = new TbEquipmentArchives();
        }

        /// <summary>
        /// 设备档案
        /// </summary>
        public TbEquipmentArchives Item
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
            // Kinds without a case, such as GetMaxNum or GetSNum, fall to default. No procedure
            // name is set, but the field values are still added.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    oDbParamters.CommandText = "Proc_Equipment_Archives_Insert";
                    oDbParamters.CommandType = CommandType.StoredProcedure;
                    // Insert leaves EquipmentCode out of the name list and starts at TypeCode.
                    oDbParamters.ProcParamters = "@TypeCode,@EquipmentName,@EquipmentSign,@Model,@FactorySign,@FactoryDate,@SetPlace,@Principal,@TotalValue,@RunDate,@AgioYear,@UseLife,@Agio,@CardNum,@ManuName,@ManuLinkMan,@ManuLinkTel,@DealerName,@DealerLinkMan,@DealerLinkTel,@ErectName,@ErectLinkMan,@ErectLinkTel,@IdentifiCon,@IdentifiCyc,@AdjunctAmount,@Remark,@CommID";
                    break;
                case DbParamtersEnum.Update:
                    oDbParamters.CommandText = "Proc_Equipment_Archives_Update";
                    oDbParamters.CommandType = CommandType.StoredProcedure;
                    // Update starts with EquipmentCode and otherwise repeats the Insert names in
                    // the same order, so the record is located by EquipmentCode.
                    oDbParamters.ProcParamters = "@EquipmentCode,@TypeCode,@EquipmentName,@EquipmentSign,@Model,@FactorySign,@FactoryDate,@SetPlace,@Principal,@TotalValue,@RunDate,@AgioYear,@UseLife,@Agio,@CardNum,@ManuName,@ManuLinkMan,@ManuLinkTel,@DealerName,@DealerLinkMan,@DealerLinkTel,@ErectName,@ErectLinkMan,@ErectLinkTel,@IdentifiCon,@IdentifiCyc,@AdjunctAmount,@Remark,@CommID";
                    break;
                case DbParamtersEnum.Delete:
                    oDbParamters.CommandText = "Proc_Equipment_Archives_Delete";
                    oDbParamters.CommandType = CommandType.StoredProcedure;
                    // Delete names only EquipmentCode, although every field value is still added
                    // below.
                    oDbParamters.ProcParamters = "@EquipmentCode";
                    break;
                case DbParamtersEnum.Filter:
                    oDbParamters.CommandText = "Proc_Equipment_Archives_Filter";
                    oDbParamters.CommandType = CommandType.StoredProcedure;
                    oDbParamters.ProcParamters = "@SQLEx";
                    SQLExValues = GetFilterFields();
                    // SQLEx, produced by GetFilterFields, is the only value added inside the
                    // switch, and only for Filter.
                    oDbParamters.Add("SQLEx", SQLExValues, 1000);
                	break;
                default:
                    break;
            }
            // Runs for every kind. EquipmentCode goes in as Int, and the text fields pass a number
            // as the third argument rather than an SqlDbType.
            oDbParamters.Add("EquipmentCode", this.Item.EquipmentCode, SqlDbType.Int);
            oDbParamters.Add("TypeCode", this.Item.TypeCode, 50);
            oDbParamters.Add("EquipmentName", this.Item.EquipmentName, 50);

            oDbParamters.Add("EquipmentSign", this.Item.EquipmentSign, 20);

            oDbParamters.Add("Model", this.Item.Model, 50);

            oDbParamters.Add("FactorySign", this.Item.FactorySign, 50);

            oDbParamters.Add("FactoryDate", this.Item.FactoryDate, SqlDbType.DateTime);

            oDbParamters.Add("SetPlace", this.Item.SetPlace, 50);

            oDbParamters.Add("Principal", this.Item.Principal, 50);

            // TotalValue, AgioYear, UseLife and Agio use the numeric third argument 10, the same
            // form the text fields use, not an SqlDbType.
            oDbParamters.Add("TotalValue", this.Item.TotalValue, 10);


            oDbParamters.Add("RunDate", this.Item.RunDate, SqlDbType.DateTime);


            oDbParamters.Add("AgioYear", this.Item.AgioYear, 10);


            oDbParamters.Add("UseLife", this.Item.UseLife, 10);


            oDbParamters.Add("Agio", this.Item.Agio, 10);


            oDbParamters.Add("CardNum", this.Item.CardNum, 50);

            oDbParamters.Add("ManuName", this.Item.ManuName, 50);

            oDbParamters.Add("ManuLinkMan", this.Item.ManuLinkMan, 50);

            oDbParamters.Add("ManuLinkTel", this.Item.ManuLinkTel, 50);

            oDbParamters.Add("DealerName", this.Item.DealerName, 50);

            oDbParamters.Add("DealerLinkMan", this.Item.DealerLinkMan, 50);

            oDbParamters.Add("DealerLinkTel", this.Item.DealerLinkTel, 50);

            oDbParamters.Add("ErectName", this.Item.ErectName, 50);

            oDbParamters.Add("ErectLinkMan", this.Item.ErectLinkMan, 50);

            oDbParamters.Add("ErectLinkTel", this.Item.ErectLinkTel, 50);

            // IdentifiCon and Remark are the two fields typed NText; the other free-text fields
            // use the numeric form.
            oDbParamters.Add("IdentifiCon", this.Item.IdentifiCon, SqlDbType.NText);

            oDbParamters.Add("IdentifiCyc", this.Item.IdentifiCyc, 20);


            oDbParamters.Add("AdjunctAmount", this.Item.AdjunctAmount, SqlDbType.Int);



            oDbParamters.Add("Remark", this.Item.Remark, SqlDbType.NText);

            // CommID is added last, matching its place at the end of both the Insert and Update
            // name lists.
            oDbParamters.Add("CommID", this.Item.CommID, SqlDbType.Int);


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
            // A zero EquipmentCode adds no clause; a value of 15 gives " And EquipmentCode='15'",
            // and any SQLEx text is then appended unchanged.
            if (this.mItem.EquipmentCode != 0)
            {
                oStr.Append(" And EquipmentCode='" + this.mItem.EquipmentCode.ToString() + "'");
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
