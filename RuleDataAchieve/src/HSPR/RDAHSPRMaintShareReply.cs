/*
 * Builds stored-procedure call descriptions for one reply row of a shared-area maintenance record,
 * held in Item and linked by ShareID. SQLParamters sets the procedure name and parameter-name list
 * for the given operation kind, then adds all nine fields of Item as typed parameters. For Filter
 * it first asks GetFilterFields for a table-qualified IID condition joined with Item's SQLEx text.
 * Item must be filled before the call, since every value is read at that moment.
 */
using System;
using System.Text;
using System.Data;
using KernelDev.DataAccess;

namespace RuleDataAchieve.HSPR
{
    public class RDAHSPRMaintShareReply
    {
        /// <summary>
        /// Backing field for Item, read directly by GetFilterFields.
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRMaintShareReply mItem;

        public RDAHSPRMaintShareReply()
        {
            // Starts with an empty entity so SQLParamters can read fields at once.
            Item = new DBComTables.TELTEVIA.TbHSPRMaintShareReply();
        }

        /// <summary>
        /// 数据表实体
        /// </summary>
        public DBComTables.TELTEVIA.TbHSPRMaintShareReply Item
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
                    oParam.CommandText = "Proc_HSPR_MaintShareReply_Insert";
                    oParam.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert's list leaves out @IID, which Update and Delete both name; the IID
                    // parameter is still added after the switch.
                    oParam.ProcParamters = "@CommID,@ShareID,@RepType,@ReplyMan,@RepDate,@SatisState,@RepMemo,@IsDelete";
                    break;
                    #endregion
                    #region 改
                case DbParamtersEnum.Update:
                    //存储过程赋值
                    oParam.CommandText = "Proc_HSPR_MaintShareReply_Update";
                    oParam.CommandType = System.Data.CommandType.StoredProcedure;
                    // Update names all nine fields, IID first.
                    oParam.ProcParamters = "@IID,@CommID,@ShareID,@RepType,@ReplyMan,@RepDate,@SatisState,@RepMemo,@IsDelete";
                    break;
                    #endregion
                    #region 删
                case DbParamtersEnum.Delete:
                    //存储过程赋值
                    oParam.CommandText = "Proc_HSPR_MaintShareReply_Delete";
                    oParam.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete names only IID.
                    oParam.ProcParamters = "@IID";
                    break;
                    #endregion
                    #region 过滤

                case DbParamtersEnum.Filter:
                    //存储过程赋值
                    oParam.CommandText = "Proc_HSPR_MaintShareReply_Filter";
                    oParam.CommandType = System.Data.CommandType.StoredProcedure;
                    oParam.ProcParamters = "@SQLEx";
                    // e.g. IID 0 and SQLEx " And ShareID=6" give just " And ShareID=6".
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
            oParam.Add("CommID", Item.CommID, SqlDbType.Int);
            // ShareID links the reply to its shared maintenance record and is typed BigInt, as in
            // that record.
            oParam.Add("ShareID", Item.ShareID, SqlDbType.BigInt);
            oParam.Add("RepType", Item.RepType, 30);
            oParam.Add("ReplyMan", Item.ReplyMan, 20);
            // RepDate is typed DateTime here.
            oParam.Add("RepDate", Item.RepDate, SqlDbType.DateTime);
            oParam.Add("SatisState", Item.SatisState, 20);
            oParam.Add("RepMemo", Item.RepMemo, 200);
            oParam.Add("IsDelete", Item.IsDelete, SqlDbType.SmallInt);
            return oParam;
        }

        /// <summary>
        /// 获取过滤的字段条件
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder oSQL = new StringBuilder("");
            // IID 0 counts as no key; if SQLEx is also null, the result is an empty string.
            if (mItem.IID != 0)
            {
                // The column carries its table name; e.g. IID 21 gives " And
                // Tb_HSPR_MaintShareReply.IID='21'".
                oSQL.Append(" And Tb_HSPR_MaintShareReply.IID='" + mItem.IID.ToString() + "'");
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
