/*
 * Builds stored-procedure call descriptions for one material row of a public maintenance record,
 * held in Item. SQLParamters chooses a procedure name and parameter-name list from the operation
 * kind, then adds all nine fields of Item as typed parameters. For Filter and GetMaxNum,
 * GetFilterFields first combines an IID condition with Item's SQLEx text, and the result is added
 * as SQLEx. Item must be filled before the call, because every value is read when it is made.
 */
using System;
using System.Text;
using System.Data;
using KernelDev.DataAccess;

namespace RuleDataAchieve.HSPR
{
    public class RDAHSPRMaintPublicMaterial
    {
        /// <summary>
        /// Backing field for Item, read directly by GetFilterFields.
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRMaintPublicMaterial mItem;

        public RDAHSPRMaintPublicMaterial()
        {
            // Starts with an empty entity so SQLParamters can read fields at once.
            Item = new DBComTables.TELTEVIA.TbHSPRMaintPublicMaterial();
        }

        /// <summary>
        /// 数据表实体
        /// </summary>
        public DBComTables.TELTEVIA.TbHSPRMaintPublicMaterial Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        /// SQL命令
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder oSQL = new StringBuilder("");
            DbParamters oParam = new DbParamters();
            string sFilter = "";
            // UpdateState and any unlisted enum value leave CommandText unset, while the field
            // parameters are still added.
            switch (Type)
            {
                    #region 增
                case DbParamtersEnum.Insert:
                    //存储过程赋值
                    oParam.CommandText = "Proc_HSPR_MaintPublicMaterial_Insert";
                    oParam.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update name the same nine fields, IID included.
                    oParam.ProcParamters = "@IID,@CommID,@MainID,@MaterialName,@MaterialModel,@Unitage,@Price,@Volume,@Amount";
                    break;
                    #endregion
                    #region 改
                case DbParamtersEnum.Update:
                    //存储过程赋值
                    oParam.CommandText = "Proc_HSPR_MaintPublicMaterial_Update";
                    oParam.CommandType = System.Data.CommandType.StoredProcedure;
                    oParam.ProcParamters = "@IID,@CommID,@MainID,@MaterialName,@MaterialModel,@Unitage,@Price,@Volume,@Amount";
                    break;
                    #endregion
                    #region 删
                case DbParamtersEnum.Delete:
                    //存储过程赋值
                    oParam.CommandText = "Proc_HSPR_MaintPublicMaterial_Delete";
                    oParam.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete names only IID, CommID and MainID, though all nine fields are still
                    // added after the switch.
                    oParam.ProcParamters = "@IID,@CommID,@MainID";
                    break;
                    #endregion
                    #region 过滤

                case DbParamtersEnum.Filter:
                    //存储过程赋值
                    oParam.CommandText = "Proc_HSPR_MaintPublicMaterial_Filter";
                    oParam.CommandType = System.Data.CommandType.StoredProcedure;
                    oParam.ProcParamters = "@SQLEx";
                    // e.g. IID 4 and SQLEx " And MainID=8" give " And IID='4' And MainID=8".
                    sFilter = GetFilterFields();
                    oParam.Add("SQLEx", sFilter, 1000);                    
                    break;
                    #endregion
                    #region 取最大号
                case DbParamtersEnum.GetMaxNum:
                    //存储过程赋值
                    oParam.CommandText = "Proc_HSPR_MaintPublicMaterial_GetMaxNum";
                    oParam.CommandType = System.Data.CommandType.StoredProcedure;
                    // CommID is named here, but its parameter is added only in the shared block
                    // below.
                    oParam.ProcParamters = "@CommID,@SQLEx";
                    sFilter = GetFilterFields();
                    oParam.Add("SQLEx", sFilter, 1000);                    
                    break;
                    #endregion
                    #region 改状态
                case DbParamtersEnum.UpdateState:
                    break;
                    #endregion
            }

            //数据表参数赋值
            oParam.Add("IID", Item.IID, SqlDbType.BigInt);
            // Runs for every operation kind, so each returned object holds all nine fields.
            oParam.Add("CommID", Item.CommID, SqlDbType.Int);
            oParam.Add("MainID", Item.MainID, SqlDbType.BigInt);
            oParam.Add("MaterialName", Item.MaterialName, 30);
            oParam.Add("MaterialModel", Item.MaterialModel, 20);
            oParam.Add("Unitage", Item.Unitage, 10);
            oParam.Add("Price", Item.Price, SqlDbType.Decimal);
            oParam.Add("Volume", Item.Volume, SqlDbType.Decimal);
            oParam.Add("Amount", Item.Amount, SqlDbType.Decimal);
            return oParam;
        }

        /// <summary>
        /// 获取过滤的字段条件
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder oSQL = new StringBuilder("");
            // IID 0 counts as no key; if SQLEx is also null, the result is empty.
            if (mItem.IID != 0)
            {
                oSQL.Append(" And IID='" + mItem.IID.ToString() + "'");
            }
            if ((mItem.SQLEx != null))
            {
                // Appended as it stands, so it must start with its own connector such as " And".
                oSQL.Append(mItem.SQLEx.ToString());
            }
            return oSQL.ToString();
        }

    }
}
