/*
 * Builds stored-procedure parameters for client and supplier companies from the TbMaterialClient
 * object in Item. SQLParamters picks a procedure and parameter-name list by operation type. For
 * Filter and GetMaxNum, it first adds SQLEx text from GetFilterFields. It then adds all ten
 * company fields. Item is read at call time, so fill it before calling.
 */
using System;
using System.Linq;
using System.Text;

namespace RuleDataAchieve.Material
{
    public class RDAMaterialClient
    {
        /// <summary>
        /// 基础对象
        /// </summary>
        private DBComTables.Material.TbMaterialClient mItem;

        /// <summary>
        /// 基础对象
        /// </summary>
        public RDAMaterialClient()
        {
            // An empty record lets SQLParamters run straight after construction.
            this.Item = new DBComTables.Material.TbMaterialClient();
        }

        /// <summary>
        /// 基础对象
        /// </summary>
        public DBComTables.Material.TbMaterialClient Item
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
                // Insert and Update name the same ten parameters, so an update rewrites every
                // company field with Item's current values.
                case DbParamtersEnum.Insert:
                    objDbParamter.CommandText = "Proc_Material_Client_Insert";
                    objDbParamter.CommandType = System.Data.CommandType.StoredProcedure;
                    objDbParamter.ProcParamters = "@CorpCode,@CorpName,@CommID,@CorpProperty,@Linkman,@Telephone,@Address,@Production,@Appraise,@Memo";
                    break;
                case DbParamtersEnum.Update:
                    objDbParamter.CommandText = "Proc_Material_Client_Update";
                    objDbParamter.CommandType = System.Data.CommandType.StoredProcedure;
                    objDbParamter.ProcParamters = "@CorpCode,@CorpName,@CommID,@CorpProperty,@Linkman,@Telephone,@Address,@Production,@Appraise,@Memo";
                    break;
                // Delete keys on CorpCode alone.
                case DbParamtersEnum.Delete:
                    objDbParamter.CommandText = "Proc_Material_Client_Delete";
                    objDbParamter.CommandType = System.Data.CommandType.StoredProcedure;
                    objDbParamter.ProcParamters = "@CorpCode";
                    break;
                case DbParamtersEnum.Filter:
                    objDbParamter.CommandText = "Proc_Material_Client_Filter";
                    objDbParamter.CommandType = System.Data.CommandType.StoredProcedure;
                    objDbParamter.ProcParamters = "@SQLEx";
                    strUseSQL = GetFilterFields();
                    objDbParamter.Add("SQLEx", strUseSQL, 1000);
                    break;
                // GetMaxNum uses the same fragment as Filter, so a set CorpCode or SQLEx narrows
                // it exactly as it would a filter query.
                case DbParamtersEnum.GetMaxNum:
                    objDbParamter.CommandText = "Proc_Material_Client_GetMaxNum";
                    objDbParamter.CommandType = System.Data.CommandType.StoredProcedure;
                    objDbParamter.ProcParamters = "@SQLEx";
                    strUseSQL = GetFilterFields();
                    objDbParamter.Add("SQLEx", strUseSQL, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }

            #region 传参
            //公司编码
            objDbParamter.Add("CorpCode", this.Item.CorpCode, 20);
            //公司编码
            objDbParamter.Add("CommID", this.Item.CommID, 20);
            //公司名字
            objDbParamter.Add("CorpName", this.Item.CorpName, 100);
            //公司性质
            objDbParamter.Add("CorpProperty", this.Item.CorpProperty, 20);
            //联系人
            objDbParamter.Add("Linkman", this.Item.Linkman, 50);
            //联系电话
            objDbParamter.Add("Telephone", this.Item.Telephone, 50);
            //联系地址
            objDbParamter.Add("Address", this.Item.Address, 100);
            //供应材料
            objDbParamter.Add("Production", this.Item.Production, System.Data.SqlDbType.NText);
            //评分
            objDbParamter.Add("Appraise", this.Item.Appraise, System.Data.SqlDbType.NText);
            //备注
            objDbParamter.Add("Memo", this.Item.Memo, System.Data.SqlDbType.NText);
            #endregion

            // SQLEx, when added, precedes the field parameters in the returned object.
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

            // Quotes in CorpCode are doubled before it is wrapped in quotes; a null code adds no
            // condition.
            if (mItem.CorpCode!=null)
                objFilter.Append(" And CorpCode='" + mItem.CorpCode.ToString().Replace("'", "''") + "'");
           
            // SQLEx follows unquoted and must supply its own leading " And ".
            if (mItem.SQLEx != null)
                objFilter.Append(mItem.SQLEx.ToString());
            return objFilter.ToString();
        }
        #endregion
    }
}
