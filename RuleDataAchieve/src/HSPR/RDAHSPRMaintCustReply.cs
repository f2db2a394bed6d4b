/*
 * Builds stored-procedure call descriptions for one reply row of a customer maintenance record,
 * held in Item. SQLParamters takes an operation kind, sets the procedure name and parameter-name
 * list for it, then adds all nine fields of Item as typed parameters. For Filter it first calls
 * GetFilterFields, which joins a table-qualified IID condition and Item's SQLEx text into the
 * SQLEx parameter. Item must be filled before the call, because every value is read at that
 * moment.
 */
using System;
using System.Text;
using System.Data;
using KernelDev.DataAccess;

namespace RuleDataAchieve.HSPR
{
    public class RDAHSPRMaintCustReply
    {
        private DBComTables.TELTEVIA.TbHSPRMaintCustReply mItem;

        public RDAHSPRMaintCustReply()
        {
            // Starts with an empty entity so SQLParamters can read fields straight away.
            Item = new DBComTables.TELTEVIA.TbHSPRMaintCustReply();
        }

        /// <summary>
        /// 数据表实体
        /// </summary>
        public DBComTables.TELTEVIA.TbHSPRMaintCustReply Item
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
            switch (Type)
            {
                    #region 增
                case DbParamtersEnum.Insert:
                    //存储过程赋值
                    oParam.CommandText = "Proc_HSPR_MaintCust_Reply_Insert";
                    oParam.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert's list leaves out @IID, which Update and Delete both name; the IID
                    // parameter is still added after the switch.
                    oParam.ProcParamters = "@CommID,@MainID,@RepType,@ReplyMan,@RepDate,@SatisState,@RepMemo,@IsDelete";
                    break;
                    #endregion
                    #region 改
                case DbParamtersEnum.Update:
                    //存储过程赋值
                    oParam.CommandText = "Proc_HSPR_MaintCust_Reply_Update";
                    oParam.CommandType = System.Data.CommandType.StoredProcedure;
                    oParam.ProcParamters = "@IID,@CommID,@MainID,@RepType,@ReplyMan,@RepDate,@SatisState,@RepMemo,@IsDelete";
                    break;
                    #endregion
                    #region 删
                case DbParamtersEnum.Delete:
                    //存储过程赋值
                    oParam.CommandText = "Proc_HSPR_MaintCust_Reply_Delete";
                    oParam.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete names only the key. UpdateState and any unlisted enum value leave
                    // CommandText unset.
                    oParam.ProcParamters = "@IID";
                    break;
                    #endregion
                    #region 过滤

                case DbParamtersEnum.Filter:
                    //存储过程赋值
                    oParam.CommandText = "Proc_HSPR_MaintCust_Reply_Filter";
                    oParam.CommandType = System.Data.CommandType.StoredProcedure;
                    oParam.ProcParamters = "@SQLEx";
                    // e.g. IID 0 and SQLEx " And MainID=4" give just " And MainID=4".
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
            oParam.Add("MainID", Item.MainID, SqlDbType.BigInt);
            oParam.Add("RepType", Item.RepType, 50);
            oParam.Add("ReplyMan", Item.ReplyMan, 50);
            // RepDate is typed SmallDateTime here, not DateTime.
            oParam.Add("RepDate", Item.RepDate, SqlDbType.SmallDateTime);
            oParam.Add("SatisState", Item.SatisState, 50);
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
            // IID 0 counts as no key and adds no condition.
            if (mItem.IID != 0)
            {
                // The column carries its table name; e.g. IID 5 gives " And
                // Tb_HSPR_MaintCust_Reply.IID='5'".
                oSQL.Append(" And Tb_HSPR_MaintCust_Reply.IID='" + mItem.IID.ToString() + "'");
            }
            if ((mItem.SQLEx != null))
            {
                // Appended after the key condition as it stands, so it must begin with its own
                // connector such as " And".
                oSQL.Append(mItem.SQLEx.ToString());
            }
            return oSQL.ToString();
        }

    }
}
