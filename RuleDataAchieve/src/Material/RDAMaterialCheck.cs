/*
 * Builds stored-procedure parameters for stock-check entries from the TbMaterialCheck object in
 * Item. SQLParamters chooses a procedure by operation type and, for Filter, adds SQLEx from
 * GetFilterFields. It then adds the five field parameters for every operation. Totalize relies on
 * StoreroomCode, which is added only in that shared block.
 */
using System;
using System.Linq;
using System.Text;

namespace RuleDataAchieve.Material
{
    public class RDAMaterialCheck
    {
        /// <summary>
        /// 基础对象
        /// </summary>
        private DBComTables.Material.TbMaterialCheck mItem;

        /// <summary>
        /// 基础对象
        /// </summary>
        public RDAMaterialCheck()
        {
            // Item begins as an empty record, so SQLParamters can run before any assignment.
            this.Item = new DBComTables.Material.TbMaterialCheck();
        }

        /// <summary>
        /// 基础对象
        /// </summary>
        public DBComTables.Material.TbMaterialCheck Item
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

            string strUseSQL = "";
            switch (Type)
            {
                // Insert and Update name the same four parameters; StoreroomCode is not among them
                // even though it is added below.
                case DbParamtersEnum.Insert:
                    objDbParamter.CommandText = "Proc_Material_Check_Insert";
                    objDbParamter.CommandType = System.Data.CommandType.StoredProcedure;
                    objDbParamter.ProcParamters = "@IID,@MaterialCode,@Amount,@UnitPrice";
                    break;
                case DbParamtersEnum.Update:
                    objDbParamter.CommandText = "Proc_Material_Check_Update";
                    objDbParamter.CommandType = System.Data.CommandType.StoredProcedure;
                    objDbParamter.ProcParamters = "@IID,@MaterialCode,@Amount,@UnitPrice";
                    break;
                case DbParamtersEnum.Delete:
                    objDbParamter.CommandText = "Proc_Material_Check_Delete";
                    objDbParamter.CommandType = System.Data.CommandType.StoredProcedure;
                    objDbParamter.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    objDbParamter.CommandText = "Proc_Material_Check_Filter";
                    objDbParamter.CommandType = System.Data.CommandType.StoredProcedure;
                    objDbParamter.ProcParamters = "@SQLEx";
                    strUseSQL = GetFilterFields();
                    objDbParamter.Add("SQLEx", strUseSQL, 1000);
                    break;
                // Totalize names only StoreroomCode and sends no filter text, so it works on one
                // storeroom as set on Item.
                case DbParamtersEnum.Totalize:
                    objDbParamter.CommandText = "Proc_Material_Check_Totalize";
                    objDbParamter.CommandType = System.Data.CommandType.StoredProcedure;
                    objDbParamter.ProcParamters = "@StoreroomCode";
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }

            #region 传参
            //盘点编码
            objDbParamter.Add("IID", this.Item.IID, System.Data.SqlDbType.BigInt);
            //材料编码
            objDbParamter.Add("MaterialCode", this.Item.MaterialCode, System.Data.SqlDbType.UniqueIdentifier);
            //盘点数量
            objDbParamter.Add("Amount", this.Item.Amount, System.Data.SqlDbType.Decimal);
            //盘点单价
            objDbParamter.Add("UnitPrice", this.Item.UnitPrice, System.Data.SqlDbType.Decimal);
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

            // An IID of 0 is treated as unset and adds no condition. Otherwise the number is
            // quoted: IID 57 gives " And IID='57'".
            if (mItem.IID != 0)
                objFilter.Append(" And IID='" + mItem.IID.ToString() + "'");
           
            // SQLEx is appended raw after the IID condition.
            if (mItem.SQLEx != null)
                objFilter.Append(mItem.SQLEx.ToString());
            return objFilter.ToString();
        }
        #endregion
    }
}
