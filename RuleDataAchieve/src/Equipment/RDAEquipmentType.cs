/*
 * Produces the DbParamters set for stored procedure calls on the TbEquipmentType record held in
 * Item. SQLParamters picks the procedure and ordered @-names by operation and then adds all seven
 * item fields. The Filter and GetMaxNum operations both take their SQLEx condition from
 * GetFilterFields, which reads the same item. Callers fill the item, including CommID for
 * GetMaxNum, before calling.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using System.Text;
using DBComTables.Equipment;

namespace RuleDataAchieve.Equipment
{
    /// <summary>
    ///	RDAEquipmentType 的规则存储。
    /// </summary>
    public class RDAEquipmentType
    {
        /// <summary>
        /// DBComTables.Equipment.TbEquipmentType 的实例对象
        /// </summary>
        private TbEquipmentType mItem;

        /// <summary>
        /// 类 RDAEquipmentType 的构造函数
        /// </summary>
        public RDAEquipmentType()
        {
            // An empty item is created so SQLParamters can read Item.TypeCode and the other fields
            // right after construction.
            this.Item = new TbEquipmentType();
        }

        /// <summary>
        /// DBComTables.Equipment.TbEquipmentType 的实例对象（获取或设置）
        /// </summary>
        public TbEquipmentType Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        #region 获取数据库存储参数集合

        /// <summary>
        /// 获取数据库存储参数集合
        /// </summary>
        /// <param name="Type">增加、修改 或 删除</param>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder mSQL = new StringBuilder("");
            StringBuilder mSQLEx = new StringBuilder("");
            DbParamters mPara = new DbParamters();
            string mFilter = "";
            int mCount = 0;
            if (Item.TypeCode == null)
                mCount = 0;
            else
                mCount = Item.TypeCode.Length;

            switch (Type)
            {
                // Insert lists no @TypeID while Update and Delete key on it. A TypeID set on the
                // item is therefore not among the names Insert passes.
                case DbParamtersEnum.Insert:
                    mPara.CommandText = "Proc_Equipment_Type_Insert";
                    mPara.CommandType = CommandType.StoredProcedure;
                    mPara.ProcParamters = "@CorpTypeID,@CommID,@TypeCode,@TypeName,@TypeMemo,@IsTreeRoot";
                    break;

                case DbParamtersEnum.Update:
                    mPara.CommandText = "Proc_Equipment_Type_Update";
                    mPara.CommandType = CommandType.StoredProcedure;
                    mPara.ProcParamters = "@TypeID,@CorpTypeID,@CommID,@TypeCode,@TypeName,@TypeMemo,@IsTreeRoot";
                    break;

                case DbParamtersEnum.Delete:
                    mPara.CommandText = "Proc_Equipment_Type_Delete";
                    mPara.CommandType = CommandType.StoredProcedure;
                    mPara.ProcParamters = "@TypeID";
                    break;

                case DbParamtersEnum.Filter:
                    mPara.CommandText = "Proc_Equipment_Type_Filter";
                    mPara.CommandType = CommandType.StoredProcedure;
                    mPara.ProcParamters = "@SQLEx";
                    mFilter = GetFilterFields();
                    mPara.Add("SQLEx", mFilter, 1000);
                    break;

                // GetMaxNum passes CommID with the same filter text Filter builds, so the item's
                // CommID, TypeID and SQLEx all shape the call.
                case DbParamtersEnum.GetMaxNum:
                    mPara.CommandText = "Proc_Equipment_Type_GetMaxID";
                    mPara.CommandType = CommandType.StoredProcedure;
                    mPara.ProcParamters = "@CommID,@SQLEx";
                    mFilter = GetFilterFields();
                    // Both the Filter and GetMaxNum branches add SQLEx before the shared field
                    // parameters.
                    mPara.Add("SQLEx", mFilter, 1000);
                    break;

                case DbParamtersEnum.UpdateState:
                    break;
            }

            // Added for every operation. TypeID and CorpTypeID are bigints, CommID is an int and
            // IsTreeRoot is a smallint. TypeCode and TypeName are sized 50 and TypeMemo 200.
            mPara.Add("TypeID", Item.TypeID, SqlDbType.BigInt);
            mPara.Add("CorpTypeID", Item.CorpTypeID, SqlDbType.BigInt);
            mPara.Add("CommID", Item.CommID, SqlDbType.Int);
            mPara.Add("TypeCode", Item.TypeCode, 50);
            mPara.Add("TypeName", Item.TypeName, 50);
            mPara.Add("TypeMemo", Item.TypeMemo, 200);
            mPara.Add("IsTreeRoot", Item.IsTreeRoot, SqlDbType.SmallInt);
            return mPara;
        }

        #endregion

        /// <summary>
        /// 组织过滤数据
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder mSQL = new StringBuilder("");

            // A TypeID of 0 adds no clause. Otherwise the number is quoted: TypeID 12 gives " And
            // TypeID='12'".
            if (mItem.TypeID != 0)
            {
                mSQL.Append(" And TypeID='" + mItem.TypeID.ToString() + "'");
            }

            if (mItem.SQLEx != null)
            {
                // SQLEx follows the TypeID clause unchanged. With TypeID 12 and SQLEx " And
                // CommID=3" the filter is " And TypeID='12' And CommID=3".
                mSQL.Append(mItem.SQLEx.ToString());
            }

            return mSQL.ToString();
        }
    }
}
