/*
 * Builds stored-procedure parameters for material archive types from the TbMaterialArchivesType
 * object in Item. SQLParamters selects a procedure by operation type. For Filter and GetMaxNum it
 * takes a condition fragment from GetFilterFields. For GetTreeNodeMaxChildNum it builds its own
 * fragment that matches codes one level below Item.TypeCode. It then adds the four field
 * parameters for every operation. Item must be filled before the call, because its values are read
 * then.
 */
using System;
using System.Linq;
using System.Text;

namespace RuleDataAchieve.Material
{
    public class RDAMaterialArchivesType
    {
        /// <summary>
        /// 基础对象
        /// </summary>
        private DBComTables.Material.TbMaterialArchivesType mItem;

        /// <summary>
        /// 基础对象
        /// </summary>
        public RDAMaterialArchivesType()
        {
            // A fresh record lets the null check on TypeCode and the field reads below run without
            // a prior assignment.
            this.Item = new DBComTables.Material.TbMaterialArchivesType();
        }

        /// <summary>
        /// 基础对象
        /// </summary>
        public DBComTables.Material.TbMaterialArchivesType Item
        {
            //返回Item
            get { return mItem; }
            //传入Item
            set { mItem = value; }
        }

        #region SQLParamters 数据库操作
        /// <summary>
        /// 数据库操作
        /// </summary>
        /// <param name="Type">操作类型</param>
        public KernelDev.DataAccess.DbParamters SQLParamters(DbParamtersEnum Type)
        {
            //验证对象
            System.Text.StringBuilder objValidate = new System.Text.StringBuilder("");
            
            //初始SQL参数
            KernelDev.DataAccess.DbParamters objDbParamter = 
                           new KernelDev.DataAccess.DbParamters();


            System.Text.StringBuilder objFilter = new System.Text.StringBuilder("");
            string strUseSQL = "";
            int Leng = 0;
            // TypeCodeLen is worked out once, up front, so a null TypeCode counts as length 0
            // instead of throwing when the child-count case uses its length.
            int TypeCodeLen = 0;

            if (Item.TypeCode == null)
                TypeCodeLen = 0;
            else
                TypeCodeLen = Item.TypeCode.Length;

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    objDbParamter.CommandText = "Proc_Material_ArchivesType_Insert";
                    objDbParamter.CommandType = System.Data.CommandType.StoredProcedure;
                    objDbParamter.ProcParamters = "@TypeCode,@TypeName,@StoreroomCode,@CommID";
                    break;
                case DbParamtersEnum.Update:
                    objDbParamter.CommandText = "Proc_Material_ArchivesType_Update";
                    objDbParamter.CommandType = System.Data.CommandType.StoredProcedure;
                    objDbParamter.ProcParamters = "@TypeCode,@TypeName,@StoreroomCode,@CommID";
                    break;
                case DbParamtersEnum.Delete:
                    objDbParamter.CommandText = "Proc_Material_ArchivesType_Delete";
                    objDbParamter.CommandType = System.Data.CommandType.StoredProcedure;
                    objDbParamter.ProcParamters = "@TypeCode,@CommID";
                    break;
                case DbParamtersEnum.Filter:
                    objDbParamter.CommandText = "Proc_Material_ArchivesType_Filter";
                    objDbParamter.CommandType = System.Data.CommandType.StoredProcedure;
                    objDbParamter.ProcParamters = "@SQLEx";
                    strUseSQL = GetFilterFields();
                    objDbParamter.Add("SQLEx", strUseSQL, 1000);
                    break;
                // GetMaxNum sends the same fragment as Filter, so TypeCode, CommID and SQLEx on
                // Item narrow it in the same way.
                case DbParamtersEnum.GetMaxNum:
                    objDbParamter.CommandText = "Proc_Material_ArchivesType_GetMaxNum";
                    objDbParamter.CommandType = System.Data.CommandType.StoredProcedure;
                    objDbParamter.ProcParamters = "@SQLEx";
                    strUseSQL = GetFilterFields();
                    objDbParamter.Add("SQLEx", strUseSQL, 1000);
                    break;
                case DbParamtersEnum.GetTreeNodeMaxChildNum:
                    objDbParamter.CommandText = "Proc_Material_ArchivesType_GetMaxChildNum";
                    objDbParamter.CommandType = System.Data.CommandType.StoredProcedure;
                    objDbParamter.ProcParamters = "@SQLEx";


                    // A child code is two characters longer than its parent: for TypeCode "0102",
                    // TypeCodeLen is 4 and Leng is 6.
                    Leng = TypeCodeLen + 2;

                    // For "0102" this produces " And (SUBSTRING(TypeCode,1,4) = '0102') AND
                    // (LEN(TypeCode) = 6)", which matches codes such as "010201". With a null
                    // TypeCode the length test asks for two-character codes. The ?? keeps Replace
                    // from running on null.
                    strUseSQL = " And (SUBSTRING(TypeCode,1," + TypeCodeLen.ToString() + ") = '" + (this.Item.TypeCode ?? "").Replace("'", "''") + "') AND (LEN(TypeCode) = " + Leng.ToString() + ")";
                    
                    // GetFilterFields is not called in this case, so Item.CommID and Item.SQLEx
                    // add no conditions to this query.
                    objFilter.Append(strUseSQL);
                      
                    objDbParamter.Add("SQLEx", objFilter.ToString(), 1000);
                    break;
            }

            #region 传参
            //公司编码
            objDbParamter.Add("CommID", this.Item.CommID, System.Data.SqlDbType.Int);
            //类型编码
            objDbParamter.Add("TypeCode", this.Item.TypeCode, 20);
            //类型名称
            objDbParamter.Add("TypeName", this.Item.TypeName, 50);
            //仓库编码
            objDbParamter.Add("StoreroomCode", this.Item.StoreroomCode, 20);
            #endregion

            return objDbParamter; 
        }
        #endregion

        #region 获取过滤条件
        /// <summary>
        /// 获取过滤条件
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            System.Text.StringBuilder objFilter = new System.Text.StringBuilder("");

            // Quotes in TypeCode are doubled before it is quoted, so the value cannot end the
            // literal early.
            if (mItem.TypeCode!=null)
                objFilter.Append(" And TypeCode='" + mItem.TypeCode.ToString().Replace("'", "''") + "'");
           
            // CommID filters only when it is positive, and it is written as a quoted literal:
            // CommID 12 gives " And CommID='12'".
            if (mItem.CommID > 0)
                objFilter.Append(" And CommID='" + mItem.CommID.ToString() + "'");
           
            // SQLEx is appended unchanged after the other conditions and must carry its own
            // leading " And ".
            if (mItem.SQLEx != null)
                objFilter.Append(mItem.SQLEx.ToString());
            return objFilter.ToString();
        }
        #endregion
    }
}
