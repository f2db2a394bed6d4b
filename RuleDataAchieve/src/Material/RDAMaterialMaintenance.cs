/*
 * Builds stored-procedure parameters for material maintenance records from the
 * TbMaterialMaintenance object in Item. SQLParamters chooses a procedure by operation type and,
 * for Filter, adds SQLEx from GetFilterFields. It then adds all ten maintenance fields.
 * MaintainDate and Rehear are typed SmallDateTime, which in SQL Server has minute precision and a
 * narrower date range than DateTime.
 */
using System;
using System.Linq;
using System.Text;

namespace RuleDataAchieve.Material
{
    public class RDAMaterialMaintenance
    {
        /// <summary>
        /// 基础对象
        /// </summary>
        private DBComTables.Material.TbMaterialMaintenance mItem;

        /// <summary>
        /// 基础对象
        /// </summary>
        public RDAMaterialMaintenance()
        {
            // An empty record lets SQLParamters and GetFilterFields read Item before any
            // assignment.
            this.Item = new DBComTables.Material.TbMaterialMaintenance();
        }

        /// <summary>
        /// 基础对象
        /// </summary>
        public DBComTables.Material.TbMaterialMaintenance Item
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
                // Insert and Update name the same ten parameters, so an update passes every field,
                // including both dates.
                case DbParamtersEnum.Insert:
                    objDbParamter.CommandText = "Proc_Material_Maintenance_Insert";
                    objDbParamter.CommandType = System.Data.CommandType.StoredProcedure;
                    objDbParamter.ProcParamters = "@IID,@MaterialCode,@MaintainDate,@UserCode,@Rehear,@Assessor,@ForwardState,@RearwardState,@UseTools,@WorkContent";
                    break;
                case DbParamtersEnum.Update:
                    objDbParamter.CommandText = "Proc_Material_Maintenance_Update";
                    objDbParamter.CommandType = System.Data.CommandType.StoredProcedure;
                    objDbParamter.ProcParamters = "@IID,@MaterialCode,@MaintainDate,@UserCode,@Rehear,@Assessor,@ForwardState,@RearwardState,@UseTools,@WorkContent";
                    break;
                // Delete keys on IID alone.
                case DbParamtersEnum.Delete:
                    objDbParamter.CommandText = "Proc_Material_Maintenance_Delete";
                    objDbParamter.CommandType = System.Data.CommandType.StoredProcedure;
                    objDbParamter.ProcParamters = "@IID";
                    break;
                // The Filter fragment is built from Item now and added ahead of the field
                // parameters.
                case DbParamtersEnum.Filter:
                    objDbParamter.CommandText = "Proc_Material_Maintenance_Filter";
                    objDbParamter.CommandType = System.Data.CommandType.StoredProcedure;
                    objDbParamter.ProcParamters = "@SQLEx";
                    strUseSQL = GetFilterFields();
                    objDbParamter.Add("SQLEx", strUseSQL, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }

            #region 传参
            //维护编码
            objDbParamter.Add("IID", this.Item.IID, System.Data.SqlDbType.BigInt);
            //材料编码
            objDbParamter.Add("MaterialCode", this.Item.MaterialCode, System.Data.SqlDbType.UniqueIdentifier);
            //维护时间
            objDbParamter.Add("MaintainDate", this.Item.MaintainDate, System.Data.SqlDbType.SmallDateTime);
            //维保人员
            objDbParamter.Add("UserCode", this.Item.UserCode, 20);
            //复审时间
            objDbParamter.Add("Rehear", this.Item.Rehear, System.Data.SqlDbType.SmallDateTime);
            //审核人
            objDbParamter.Add("Assessor", this.Item.Assessor, 20);
            //维修前情况
            objDbParamter.Add("ForwardState", this.Item.ForwardState, 100);
            //维修后情况
            objDbParamter.Add("RearwardState", this.Item.RearwardState, 100);
            //使用工具
            objDbParamter.Add("UseTools", this.Item.UseTools, 50);
            //工作内容
            objDbParamter.Add("WorkContent", this.Item.WorkContent, System.Data.SqlDbType.NText);
            #endregion

            // The returned object carries all ten field parameters for every operation;
            // ProcParamters names the subset each procedure takes.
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

            // A zero IID is treated as unset; any other value is written quoted, so IID 3 gives "
            // And IID='3'".
            if (mItem.IID != 0)
                objFilter.Append(" And IID='" + mItem.IID.ToString() + "'");
           
            // SQLEx is added raw and must begin with its own joining keyword.
            if (mItem.SQLEx != null)
                objFilter.Append(mItem.SQLEx.ToString());
            return objFilter.ToString();
        }
        #endregion
    }
}
