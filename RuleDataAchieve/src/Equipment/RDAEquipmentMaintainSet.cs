/*
 * Turns the maintenance setup record held in Item into a DbParamters object that names a stored
 * procedure and carries the record's values. A caller fills or replaces Item, then calls
 * SQLParamters with the operation it wants. The switch picks the procedure name and its parameter
 * list; Filter and GetMaxNum also build a condition string through GetFilterFields. After the
 * switch, all thirteen fields of Item are appended as typed parameters whatever the operation, so
 * every returned object holds the same field values, plus SQLEx when a filter was built.
 */
using System;
using System.Text;
using System.Data.OleDb;
using System.Data;
using System.Data.Common;
using KernelDev.DataAccess;
using System.Web;
using System.Web.UI;
namespace RuleDataAchieve.Equipment
{
    /// <summary>
    /// 设备维护概要设置
    /// </summary>
    public class RDAEquipmentMaintainSet
    {
        /// <summary>
        /// Backing store for Item. GetFilterFields reads it directly while SQLParamters goes
        /// through Item, so both read the same record object.
        /// </summary>
        private DBComTables.Equipment.TbEquipmentMaintainSet mItem;
        /// <summary>
        /// 22设备维护概要设置，构造方法，在实例化类时自动执行，用于初始化
        /// </summary>
        public RDAEquipmentMaintainSet()
        {
            // Starts with an empty table object so SQLParamters and GetFilterFields can read its
            // members at once; assigning null to Item later removes that, and both methods would
            // then throw on member access.
            this.Item = new DBComTables.Equipment.TbEquipmentMaintainSet();
        }
        /// <summary>
        /// 设备维护概要设置,属性，为数据表对象赋值
        /// </summary>
        public DBComTables.Equipment.TbEquipmentMaintainSet Item
        {
            set { this.mItem = value; }
            get { return this.mItem; }
        }
        /// <summary>
        /// 设备维护概要设置，SQLParamters 属性，对数据库参数赋值
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            System.Text.StringBuilder nStr = new System.Text.StringBuilder("");
            KernelDev.DataAccess.DbParamters nDbP = new KernelDev.DataAccess.DbParamters();
            string nStrNew = "";
            // A Type with no case here, such as ListFilter, sets no command text or type, yet the
            // method still returns the field parameters added after the switch.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    nDbP.CommandText = "Proc_Equipment_MaintainSet_Insert";
                    nDbP.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert names @SetIID just as Update does, so the key held in Item is part of
                    // the insert list too.
                    nDbP.ProcParamters = "@SetIID,@CommID,@TypeID,@DeviceID,@GenreID,@Cycle,@Units,@WorkingHours,@Expenses,@Memo,@Content,@Materials,@IsDelete";
                    break;
                case DbParamtersEnum.Update:
                    nDbP.CommandText = "Proc_Equipment_MaintainSet_Update";
                    nDbP.CommandType = System.Data.CommandType.StoredProcedure;
                    nDbP.ProcParamters = "@SetIID,@CommID,@TypeID,@DeviceID,@GenreID,@Cycle,@Units,@WorkingHours,@Expenses,@Memo,@Content,@Materials,@IsDelete";
                    break;
                case DbParamtersEnum.Delete:
                    nDbP.CommandText = "Proc_Equipment_MaintainSet_Delete";
                    nDbP.CommandType = System.Data.CommandType.StoredProcedure;
                    // Only the key is named for Delete, but the other field parameters are still
                    // added below.
                    nDbP.ProcParamters = "@SetIID";
                    break;
                //列表过滤
                case DbParamtersEnum.Filter:
                    nDbP.CommandText = "Proc_Equipment_MaintainSet_Filter";
                    nDbP.CommandType = System.Data.CommandType.StoredProcedure;
                    nDbP.ProcParamters = "@SQLEx";
                    // SQLEx is the only parameter added inside the switch. With SetIID 12 and
                    // Item.SQLEx " And CommID=3", the value is " And SetIID='12' And CommID=3".
                    nStrNew = GetFilterFields();
                    nDbP.Add("SQLEx", nStrNew, 1000);
                    break;

                case DbParamtersEnum.GetMaxNum:
                    nDbP.CommandText = "Proc_Equipment_MaintainSet_GetMaxNum";
                    nDbP.CommandType = System.Data.CommandType.StoredProcedure;
                    // GetMaxNum names CommID, which comes from the field parameters added below,
                    // plus the same condition string that Filter builds.
                    nDbP.ProcParamters = "@CommID,@SQLEx";
                    nStrNew = GetFilterFields();
                    nDbP.Add("SQLEx", nStrNew, 1000);
                    break;
                // UpdateState sets no procedure, so the result carries only the field parameters.
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // These adds run for every Type, after the switch, so the object holds all record
            // values even when the procedure list names only one or two of them.
            nDbP.Add("SetIID", Item.SetIID, System.Data.SqlDbType.BigInt);
            nDbP.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            nDbP.Add("TypeID", Item.TypeID, System.Data.SqlDbType.BigInt);
            nDbP.Add("DeviceID", Item.DeviceID, System.Data.SqlDbType.BigInt);
            nDbP.Add("GenreID", Item.GenreID, System.Data.SqlDbType.BigInt);
            nDbP.Add("Cycle", Item.Cycle, System.Data.SqlDbType.Int);
            nDbP.Add("Units", Item.Units, 50);
            nDbP.Add("WorkingHours", Item.WorkingHours, System.Data.SqlDbType.Int);
            nDbP.Add("Expenses", Item.Expenses, 20);
            nDbP.Add("Memo", Item.Memo, 200);
            nDbP.Add("Content", Item.Content, 500);
            nDbP.Add("Materials", Item.Materials, 500);
            nDbP.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.SmallInt);
            return nDbP;
        }
        /// <summary>
        /// Concatenates a key clause when SetIID is nonzero, then Item.SQLEx unchanged. With SetIID
        /// 0 and SQLEx null it returns an empty string, and Filter then gets no conditions from
        /// this class.
        /// </summary>
        private string GetFilterFields()
        {
            System.Text.StringBuilder nStr = new System.Text.StringBuilder("");
            if (mItem.SetIID != 0)
            {
                // Each clause starts with " And ", so the string is a chain of extra conditions,
                // never a complete WHERE clause by itself.
                nStr.Append(" And SetIID='" + mItem.SetIID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                // No separator is inserted before the caller's SQLEx, so that text must begin with
                // its own " And " to follow the key clause correctly.
                nStr.Append(mItem.SQLEx.ToString());
            }
            return nStr.ToString();
        }
    }
}
