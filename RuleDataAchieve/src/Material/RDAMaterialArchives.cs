/*
 * Builds the stored-procedure parameters for material archive records from the TbMaterialArchives
 * object held in Item. SQLParamters picks a procedure name and a parameter-name list from the
 * operation type. It then adds every field of Item as a typed parameter, whatever the operation.
 * For Filter it first gets a condition fragment from GetFilterFields and passes it as SQLEx. Field
 * values are read when SQLParamters runs, so callers fill Item before calling it.
 */
using System;
using System.Linq;
using System.Text;

namespace RuleDataAchieve.Material
{
    public class RDAMaterialArchives
    {
        /// <summary>
        /// 基础对象
        /// </summary>
        private DBComTables.Material.TbMaterialArchives mItem;

        /// <summary>
        /// 基础对象
        /// </summary>
        public RDAMaterialArchives()
        {
            // Item starts as an empty record so SQLParamters and GetFilterFields can read its
            // fields straight away; if null is later assigned to Item, both throw
            // NullReferenceException on their first field read.
            this.Item = new DBComTables.Material.TbMaterialArchives();
        }

        /// <summary>
        /// 基础对象
        /// </summary>
        public DBComTables.Material.TbMaterialArchives Item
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

            // This stays empty unless the Filter case fills it from GetFilterFields.
            string strUseSQL = "";
            // Each case sets the procedure name and the comma-separated names that procedure
            // takes. Insert's list includes @CommID and Update's leaves it out, so the company of
            // an existing record is not among the named update parameters.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    objDbParamter.CommandText = "Proc_Material_Archives_Insert";
                    objDbParamter.CommandType = System.Data.CommandType.StoredProcedure;
                    objDbParamter.ProcParamters = "@MaterialCode,@CommID,@TypeCode,@IsDelete,@MaterialName,@MaterialSign,@E_MaterialSign,@CardSign,@Model,@Unitage,@ProduceCorpCode,@DealerCorpCode,@FixingCorpCode,@UseLife,@Amount,@UnitPrice,@TotalValue,@Capability,@SideEquipment,@Memo,@CorpCode";
                    break;
                case DbParamtersEnum.Update:
                    objDbParamter.CommandText = "Proc_Material_Archives_Update";
                    objDbParamter.CommandType = System.Data.CommandType.StoredProcedure;
                    objDbParamter.ProcParamters = "@MaterialCode,@TypeCode,@IsDelete,@MaterialName,@MaterialSign,@E_MaterialSign,@CardSign,@Model,@Unitage,@ProduceCorpCode,@DealerCorpCode,@FixingCorpCode,@UseLife,@Amount,@UnitPrice,@TotalValue,@Capability,@SideEquipment,@Memo,@CorpCode";
                    break;
                // UpdateActiveTime maps to the UpdateType procedure and names only MaterialCode,
                // ClientCode and OutTypeCode; ClientCode and OutTypeCode appear in no other case's
                // list.
                case DbParamtersEnum.UpdateActiveTime:
                    objDbParamter.CommandText = "Proc_Material_Archives_UpdateType";
                    objDbParamter.CommandType = System.Data.CommandType.StoredProcedure;
                    objDbParamter.ProcParamters = "@MaterialCode,@ClientCode,@OutTypeCode";
                    break;
                case DbParamtersEnum.Delete:
                    objDbParamter.CommandText = "Proc_Material_Archives_Delete";
                    objDbParamter.CommandType = System.Data.CommandType.StoredProcedure;
                    objDbParamter.ProcParamters = "@MaterialCode";
                    break;
                // The filter text is added here, ahead of the shared field block below, with a
                // size of 1000.
                case DbParamtersEnum.Filter:
                    objDbParamter.CommandText = "Proc_Material_Archives_Filter";
                    objDbParamter.CommandType = System.Data.CommandType.StoredProcedure;
                    objDbParamter.ProcParamters = "@SQLEx";
                    strUseSQL = GetFilterFields();
                    objDbParamter.Add("SQLEx", strUseSQL, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }

            #region 传参
            //对象编码
            objDbParamter.Add("MaterialCode", this.Item.MaterialCode, System.Data.SqlDbType.UniqueIdentifier);
            //公司编码
            objDbParamter.Add("CommID", this.Item.CommID, System.Data.SqlDbType.Int);
            //类型编码
            objDbParamter.Add("TypeCode", this.Item.TypeCode, 20);
            //是否删除
            objDbParamter.Add("IsDelete", this.Item.IsDelete, System.Data.SqlDbType.SmallInt);
            //材料名称
            objDbParamter.Add("MaterialName", this.Item.MaterialName, 50);
            //材料编码
            objDbParamter.Add("MaterialSign", this.Item.MaterialSign, 20);
            //评价材料编码
            objDbParamter.Add("E_MaterialSign", this.Item.E_MaterialSign, 20);
            //国家标准编码
            objDbParamter.Add("CardSign", this.Item.CardSign, 40);
            //规格型号
            objDbParamter.Add("Model", this.Item.Model, 50);
            //计量单位
            objDbParamter.Add("Unitage", this.Item.Unitage, 20);
            //生产厂家
            objDbParamter.Add("ProduceCorpCode", this.Item.ProduceCorpCode, 20);
            //供应商
            objDbParamter.Add("DealerCorpCode", this.Item.DealerCorpCode, 20);
            //维修供应商
            objDbParamter.Add("FixingCorpCode", this.Item.FixingCorpCode, 20);
            //使用期限
            objDbParamter.Add("UseLife", this.Item.UseLife, 20);
            //入库数量
            objDbParamter.Add("Amount", this.Item.Amount, System.Data.SqlDbType.Decimal);
            //当前单价
            objDbParamter.Add("UnitPrice", this.Item.UnitPrice, System.Data.SqlDbType.Decimal);
            //当前总价
            objDbParamter.Add("TotalValue", this.Item.TotalValue, 50);
            //接入单位
            objDbParamter.Add("CorpCode", this.Item.CorpCode, 50);
            //性能参数
            objDbParamter.Add("Capability", this.Item.Capability, System.Data.SqlDbType.NText);
            //配套设备情况
            objDbParamter.Add("SideEquipment", this.Item.SideEquipment, System.Data.SqlDbType.NText);
            //备注
            objDbParamter.Add("Memo", this.Item.Memo, System.Data.SqlDbType.NText);
            //客户代码
            objDbParamter.Add("ClientCode", this.Item.ClientCode, 50);
            //出库类型代码
            objDbParamter.Add("OutTypeCode", this.Item.OutTypeCode, 50);
            #endregion

            // The same object carries every field parameter for every operation type; the
            // ProcParamters string set in the switch is what names the subset a given procedure
            // takes.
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
            // Each condition begins with " And ", so the fragment can be joined onto an existing
            // condition. An Item with both MaterialCode and SQLEx null yields no text.
            System.Text.StringBuilder objFilter = new System.Text.StringBuilder("");

            // Single quotes in the code are doubled before the value is wrapped in quotes, so a'b
            // is written as 'a''b'.
            if (mItem.MaterialCode!=null)
                objFilter.Append(" And MaterialCode='" + mItem.MaterialCode.ToString().Replace("'", "''") + "'");
           
            // SQLEx is appended as given, with no quoting, after the MaterialCode condition. For
            // the joined text to read correctly, it must begin with its own joining keyword, such
            // as " And ".
            if (mItem.SQLEx != null)
                objFilter.Append(mItem.SQLEx.ToString());
            return objFilter.ToString();
        }
        #endregion
    }
}
