/*
 * Builds stored-procedure parameters for inbound stock lines from the TbMaterialIn object in Item.
 * SQLParamters maps the operation type to a procedure. For Filter and ListFilter it adds SQLEx
 * from GetFilterFields. DeleteMain removes by batch code instead of by line IID. The six field
 * parameters are added for every operation, so Item must be filled first.
 */
using System;
using System.Linq;
using System.Text;

namespace RuleDataAchieve.Material
{
    public class RDAMaterialIn
    {
        /// <summary>
        /// 基础对象
        /// </summary>
        private DBComTables.Material.TbMaterialIn mItem;

        /// <summary>
        /// 基础对象
        /// </summary>
        public RDAMaterialIn()
        {
            // Item begins as an empty record, so IID is 0 and GetFilterFields adds no IID
            // condition until IID is set.
            this.Item = new DBComTables.Material.TbMaterialIn();
        }

        /// <summary>
        /// 基础对象
        /// </summary>
        public DBComTables.Material.TbMaterialIn Item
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
                // Insert and Update name the same six parameters, tying each line to a material
                // and an inbound batch.
                case DbParamtersEnum.Insert:
                    objDbParamter.CommandText = "Proc_Material_In_Insert";
                    objDbParamter.CommandType = System.Data.CommandType.StoredProcedure;
                    objDbParamter.ProcParamters = "@IID,@MaterialCode,@InBatchCode,@InTime,@InAmount,@InUnitPrice";
                    break;
                case DbParamtersEnum.Update:
                    objDbParamter.CommandText = "Proc_Material_In_Update";
                    objDbParamter.CommandType = System.Data.CommandType.StoredProcedure;
                    objDbParamter.ProcParamters = "@IID,@MaterialCode,@InBatchCode,@InTime,@InAmount,@InUnitPrice";
                    break;
                case DbParamtersEnum.Delete:
                    objDbParamter.CommandText = "Proc_Material_In_Delete";
                    objDbParamter.CommandType = System.Data.CommandType.StoredProcedure;
                    objDbParamter.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    objDbParamter.CommandText = "Proc_Material_In_Filter";
                    objDbParamter.CommandType = System.Data.CommandType.StoredProcedure;
                    objDbParamter.ProcParamters = "@SQLEx";
                    strUseSQL = GetFilterFields();
                    objDbParamter.Add("SQLEx", strUseSQL, 1000);
                    break;
                // DeleteMain names only InBatchCode, so it needs the batch code set on Item, and
                // IID plays no part in it.
                case DbParamtersEnum.DeleteMain:
                    objDbParamter.CommandText = "Proc_Material_In_Two_Delete";
                    objDbParamter.CommandType = System.Data.CommandType.StoredProcedure;
                    objDbParamter.ProcParamters = "@InBatchCode";
                    break;
                // ListFilter sends the same fragment as Filter but to the _All procedure, so IID
                // and SQLEx narrow both in the same way.
                case DbParamtersEnum.ListFilter:
                    objDbParamter.CommandText = "Proc_Material_In_Filter_All";
                    objDbParamter.CommandType = System.Data.CommandType.StoredProcedure;
                    objDbParamter.ProcParamters = "@SQLEx";
                    strUseSQL = GetFilterFields();
                    objDbParamter.Add("SQLEx", strUseSQL, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
                case DbParamtersEnum.SearchFilter:
                    break;
            }

            #region 传参
            //入库编码
            objDbParamter.Add("IID", this.Item.IID, System.Data.SqlDbType.BigInt);
            //材料编码
            objDbParamter.Add("MaterialCode", this.Item.MaterialCode, System.Data.SqlDbType.UniqueIdentifier);
            //入库批次
            objDbParamter.Add("InBatchCode", this.Item.InBatchCode, 20);
            //入库时间
            objDbParamter.Add("InTime", this.Item.InTime, System.Data.SqlDbType.DateTime);
            //入库数量
            objDbParamter.Add("InAmount", this.Item.InAmount, System.Data.SqlDbType.Decimal);
            //入库单价
            objDbParamter.Add("InUnitPrice", this.Item.InUnitPrice, System.Data.SqlDbType.Decimal);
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

            // A zero IID adds no condition; otherwise it is quoted, so IID 8 gives " And IID='8'".
            if (mItem.IID != 0)
                objFilter.Append(" And IID='" + mItem.IID.ToString() + "'");
           
            // SQLEx is appended as given, after any IID condition.
            if (mItem.SQLEx != null)
                objFilter.Append(mItem.SQLEx.ToString());
            return objFilter.ToString();
        }
        #endregion
    }
}
