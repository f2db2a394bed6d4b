/*
 * Builds stored-procedure parameters for inbound stock batches from the TbMaterialBatchIn object
 * in Item. SQLParamters maps the operation type to a procedure and its parameter names. Filter and
 * FloorFilterAll both take their SQLEx text from GetFilterFields; FloorFilterAll sends it to the
 * Sum procedure. Every batch field, CutID included, is then added regardless of operation. Item's
 * values are read at call time.
 */
using System;
using System.Linq;
using System.Text;

namespace RuleDataAchieve.Material
{
    public class RDAMaterialBatchIn
    {
        /// <summary>
        /// 基础对象
        /// </summary>
        private DBComTables.Material.TbMaterialBatchIn mItem;

        /// <summary>
        /// 基础对象
        /// </summary>
        public RDAMaterialBatchIn()
        {
            // Starting with an empty record means SQLParamters can be called at once; unset fields
            // are passed with their default values.
            this.Item = new DBComTables.Material.TbMaterialBatchIn();
        }

        /// <summary>
        /// 基础对象
        /// </summary>
        public DBComTables.Material.TbMaterialBatchIn Item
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
                // Insert and Update name the same ten parameters, so an update passes every batch
                // field, not only the ones that changed.
                case DbParamtersEnum.Insert:
                    objDbParamter.CommandText = "Proc_Material_BatchIn_Insert";
                    objDbParamter.CommandType = System.Data.CommandType.StoredProcedure;
                    objDbParamter.ProcParamters = "@InBatchCode,@StoreroomCode,@InMan,@AuditingMan,@InTotalAmout,@InTotalMoney,@DoMan,@InDep,@InDate,@InZD";
                    break;
                case DbParamtersEnum.Update:
                    objDbParamter.CommandText = "Proc_Material_BatchIn_Update";
                    objDbParamter.CommandType = System.Data.CommandType.StoredProcedure;
                    objDbParamter.ProcParamters = "@InBatchCode,@StoreroomCode,@InMan,@AuditingMan,@InTotalAmout,@InTotalMoney,@DoMan,@InDep,@InDate,@InZD";
                    break;
                // Delete keys on InBatchCode alone; the other fields added below are not named for
                // this procedure.
                case DbParamtersEnum.Delete:
                    objDbParamter.CommandText = "Proc_Material_BatchIn_Delete";
                    objDbParamter.CommandType = System.Data.CommandType.StoredProcedure;
                    objDbParamter.ProcParamters = "@InBatchCode";
                    break;
                case DbParamtersEnum.Filter:
                    objDbParamter.CommandText = "Proc_Material_BatchIn_Filter";
                    objDbParamter.CommandType = System.Data.CommandType.StoredProcedure;
                    objDbParamter.ProcParamters = "@SQLEx";
                    strUseSQL = GetFilterFields();
                    objDbParamter.Add("SQLEx", strUseSQL, 1000);
                    break;
                // Both GetMaxNum variants name only StoreroomCode and carry no filter text, so
                // Item.SQLEx and InBatchCode have no effect on them.
                case DbParamtersEnum.GetMaxNumComm:
                    objDbParamter.CommandText = "Proc_Material_BatchIn_GetMaxNumComm";
                    objDbParamter.CommandType = System.Data.CommandType.StoredProcedure;
                    objDbParamter.ProcParamters = "@StoreroomCode";
                    break;
                case DbParamtersEnum.GetMaxNumCorp:
                    objDbParamter.CommandText = "Proc_Material_BatchIn_GetMaxNumCorp";
                    objDbParamter.CommandType = System.Data.CommandType.StoredProcedure;
                    objDbParamter.ProcParamters = "@StoreroomCode";
                    break;
                // FloorFilterAll reuses the Filter fragment with the Sum procedure, so the same
                // InBatchCode and SQLEx conditions narrow the summed query.
                case DbParamtersEnum.FloorFilterAll:
                    objDbParamter.CommandText = "Proc_Material_BatchIn_Sum";
                    objDbParamter.CommandType = System.Data.CommandType.StoredProcedure;
                    objDbParamter.ProcParamters = "@SQLEx";
                    strUseSQL = GetFilterFields();
                    objDbParamter.Add("SQLEx", strUseSQL, 1000);
                    break;
            }

            #region 传参
            //批次号
            objDbParamter.Add("InBatchCode", this.Item.InBatchCode, 20);
            //流水号
            objDbParamter.Add("CutID", this.Item.CutID, System.Data.SqlDbType.BigInt);
            //仓库编码
            objDbParamter.Add("StoreroomCode", this.Item.StoreroomCode, 20);
            //入库经手人
            objDbParamter.Add("InMan", this.Item.InMan, 20);
            //审核人
            objDbParamter.Add("AuditingMan", this.Item.AuditingMan, 20);
            //进货金额总数
            objDbParamter.Add("InTotalAmout", this.Item.InTotalAmout, System.Data.SqlDbType.Decimal);
            //入库总价
            objDbParamter.Add("InTotalMoney", this.Item.InTotalMoney, System.Data.SqlDbType.Decimal);
            //经办人
            objDbParamter.Add("DoMan", this.Item.DoMan, 20);
            //费用部门
            objDbParamter.Add("InDep", this.Item.InDep, 20);
            //经办日期
            objDbParamter.Add("InDate", this.Item.InDate, System.Data.SqlDbType.DateTime);
            //操作人
            objDbParamter.Add("InZD", this.Item.InZD, 20);
            #endregion

            // The returned object holds SQLEx, when a filter case added it, followed by all eleven
            // field parameters.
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

            // Quotes in the batch code are doubled: B'1 becomes 'B''1'. A null code adds no
            // condition.
            if (mItem.InBatchCode != null)
                objFilter.Append(" And InBatchCode='" + mItem.InBatchCode.ToString().Replace("'", "''") + "'");

            // SQLEx is appended raw after the batch condition and needs its own leading " And ".
            if (mItem.SQLEx != null)
                objFilter.Append(mItem.SQLEx.ToString());
            return objFilter.ToString();
        }
        #endregion
    }
}
