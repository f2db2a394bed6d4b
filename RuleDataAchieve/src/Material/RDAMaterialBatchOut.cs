/*
 * Builds stored-procedure parameters for outbound stock batches from the TbMaterialBatchOut object
 * in Item. SQLParamters picks a procedure and parameter-name list by operation type. Filter and
 * ListFilter take condition text from GetFilterFields; ListFilter sends it to the Sum procedure.
 * The twelve field parameters are then added whatever the operation, so values must be set on Item
 * beforehand.
 */
using System;
using System.Linq;
using System.Text;

namespace RuleDataAchieve.Material
{
    public class RDAMaterialBatchOut
    {
        /// <summary>
        /// 基础对象
        /// </summary>
        private DBComTables.Material.TbMaterialBatchOut mItem;

        /// <summary>
        /// 基础对象
        /// </summary>
        public RDAMaterialBatchOut()
        {
            // Item begins as an empty record so the field reads in SQLParamters do not meet a null
            // object.
            this.Item = new DBComTables.Material.TbMaterialBatchOut();
        }

        /// <summary>
        /// 基础对象
        /// </summary>
        public DBComTables.Material.TbMaterialBatchOut Item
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
                // Insert and Update share one list of eleven names. It includes CommID and InZD,
                // so both must hold valid values on every write.
                case DbParamtersEnum.Insert:
                    objDbParamter.CommandText = "Proc_Material_BatchOut_Insert";
                    objDbParamter.CommandType = System.Data.CommandType.StoredProcedure;
                    objDbParamter.ProcParamters = "@OutBatchCode,@CommID,@StoreroomCode,@OutMan,@AuditingMan,@OutTotalAmount,@OutTotalMoney,@DoMan,@OutDep,@OutDate,@InZD";
                    break;
                case DbParamtersEnum.Update:
                    objDbParamter.CommandText = "Proc_Material_BatchOut_Update";
                    objDbParamter.CommandType = System.Data.CommandType.StoredProcedure;
                    objDbParamter.ProcParamters = "@OutBatchCode,@CommID,@StoreroomCode,@OutMan,@AuditingMan,@OutTotalAmount,@OutTotalMoney,@DoMan,@OutDep,@OutDate,@InZD";
                    break;
                // Delete needs only OutBatchCode on Item.
                case DbParamtersEnum.Delete:
                    objDbParamter.CommandText = "Proc_Material_BatchOut_Delete";
                    objDbParamter.CommandType = System.Data.CommandType.StoredProcedure;
                    objDbParamter.ProcParamters = "@OutBatchCode";
                    break;
                case DbParamtersEnum.Filter:
                    objDbParamter.CommandText = "Proc_Material_BatchOut_Filter";
                    objDbParamter.CommandType = System.Data.CommandType.StoredProcedure;
                    objDbParamter.ProcParamters = "@SQLEx";
                    strUseSQL = GetFilterFields();
                    objDbParamter.Add("SQLEx", strUseSQL, 1000);
                    break;
                // The GetMaxNum variants name only StoreroomCode and get no filter text, so the
                // SQLEx and OutBatchCode conditions do not apply to them.
                case DbParamtersEnum.GetMaxNumComm:
                    objDbParamter.CommandText = "Proc_Material_BatchOut_GetMaxNumComm";
                    objDbParamter.CommandType = System.Data.CommandType.StoredProcedure;
                    objDbParamter.ProcParamters = "@StoreroomCode";
                    break;
                case DbParamtersEnum.GetMaxNumCorp:
                    objDbParamter.CommandText = "Proc_Material_BatchOut_GetMaxNumCorp";
                    objDbParamter.CommandType = System.Data.CommandType.StoredProcedure;
                    objDbParamter.ProcParamters = "@StoreroomCode";
                    break;
                // ListFilter reuses the Filter fragment against the Sum procedure, so the same
                // OutBatchCode and SQLEx conditions narrow the totals query.
                case DbParamtersEnum.ListFilter:
                    objDbParamter.CommandText = "Proc_Material_BatchOut_Sum";
                    objDbParamter.CommandType = System.Data.CommandType.StoredProcedure;
                    objDbParamter.ProcParamters = "@SQLEx";
                    strUseSQL = GetFilterFields();
                    objDbParamter.Add("SQLEx", strUseSQL, 1000);
                    break;
            }

            #region 传参
            //出库批次
            objDbParamter.Add("OutBatchCode", this.Item.OutBatchCode, 20);
            //流水号
            objDbParamter.Add("CutID", this.Item.CutID, System.Data.SqlDbType.BigInt);
            //出库公司
            objDbParamter.Add("CommID", this.Item.CommID, System.Data.SqlDbType.Int);
            //仓库编码
            objDbParamter.Add("StoreroomCode", this.Item.StoreroomCode, 20);
            //出库经手人
            objDbParamter.Add("OutMan", this.Item.OutMan, 20);
            //审核人
            objDbParamter.Add("AuditingMan", this.Item.AuditingMan, 20);
            //出库总和
            objDbParamter.Add("OutTotalAmount", this.Item.OutTotalAmount, System.Data.SqlDbType.Decimal);
            //出库总价
            objDbParamter.Add("OutTotalMoney", this.Item.OutTotalMoney, System.Data.SqlDbType.Decimal);
            //出库经办人
            objDbParamter.Add("DoMan", this.Item.DoMan, 20);
            //使用部门人
            objDbParamter.Add("OutDep", this.Item.OutDep, 20);
            //出库日期
            objDbParamter.Add("OutDate", this.Item.OutDate, System.Data.SqlDbType.DateTime);
            //操作人
            objDbParamter.Add("InZD", this.Item.InZD, 20);
            #endregion

            // SQLEx, when present, was added in the switch, before the field parameters.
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
            // The fragment is built from Item at call time; with OutBatchCode and SQLEx both null,
            // it has no conditions.
            System.Text.StringBuilder objFilter = new System.Text.StringBuilder("");

            // Single quotes are doubled before the batch code is quoted, so the code stays inside
            // the literal.
            if (mItem.OutBatchCode != null)
                objFilter.Append(" And OutBatchCode='" + mItem.OutBatchCode.ToString().Replace("'", "''") + "'");

            // SQLEx is added with no quoting and must start with its own joining keyword.
            if (mItem.SQLEx != null)
                objFilter.Append(mItem.SQLEx.ToString());
            return objFilter.ToString();
        }
        #endregion
    }
}
