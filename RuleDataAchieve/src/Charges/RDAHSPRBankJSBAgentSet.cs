/*
 * Builds the stored-procedure call for one TbHSPRBankJSBAgentSet record. The caller sets Item,
 * then calls SQLParamters with an operation kind. The switch picks the procedure name and the
 * comma-separated procedure parameter list for that kind. For Filter it also adds an SQLEx text
 * that GetFilterFields builds from the same Item. After the switch, every field of Item is added
 * as a typed or sized parameter whatever the operation, so the returned DbParamters always carries
 * all eleven field parameters.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.Charges;
using System.Data.SqlClient;
using System.Data;

namespace RuleDataAchieve.Charges
{
    /// <summary>
    /// 建行网银购电参数设置
    /// </summary>
    public class RDAHSPRBankJSBAgentSet
    {
        /// <summary>
        /// Record whose values feed every parameter. The constructor gives it an empty instance so
        /// SQLParamters works before Item is assigned.
        /// </summary>
        private TbHSPRBankJSBAgentSet mItem = null;

        public RDAHSPRBankJSBAgentSet()
        {
           mItem = new TbHSPRBankJSBAgentSet();
        }

        public TbHSPRBankJSBAgentSet Item
        {
            get { return mItem; }
            // Setting this to null makes the next SQLParamters call throw a NullReferenceException
            // when it reads Item fields.
            set { mItem = value; }
        }

        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
              StringBuilder ConStr  = new StringBuilder("");
              DbParamters Paramters  = new DbParamters();
              string strFilter = "";
			                    
              switch (Type)
              {
                    // 插入数据
                    case DbParamtersEnum.Insert:
                        Paramters.CommandText = "Proc_HSPR_BankJSBAgentSet_Insert";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        // The Insert and Update lists are identical, so both send IID. Delete
                        // names only @IID.
                        Paramters.ProcParamters = "@IID,@CommID,@JSBUserName,@JSBUserPass,@JSBAccount,@MerchantID,@PosID,@BranchID,@PUB32,@PUB32TR2,@HashEncrypt";
                    break;
                    // 修改一条记录
                    case DbParamtersEnum.Update:
                        Paramters.CommandText = "Proc_HSPR_BankJSBAgentSet_Update";
                        Paramters.CommandType = CommandType.StoredProcedure;
                         Paramters.ProcParamters = "@IID,@CommID,@JSBUserName,@JSBUserPass,@JSBAccount,@MerchantID,@PosID,@BranchID,@PUB32,@PUB32TR2,@HashEncrypt";
                    break;
                    // 删除一条记录
                    case DbParamtersEnum.Delete:
                        Paramters.CommandText = "Proc_HSPR_BankJSBAgentSet_Delete";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        Paramters.ProcParamters = "@IID";
                    break;
                    // 过滤查询
                    case DbParamtersEnum.Filter:
                        Paramters.CommandText = "Proc_HSPR_BankJSBAgentSet_Filter";
                        Paramters.CommandType = CommandType.StoredProcedure;
                        Paramters.ProcParamters = "@SQLEx";                        
                        // SQLEx is added here, before the field parameters below, and only in this
                        // case.
                        strFilter = GetFilterFields();
                        Paramters.Add("SQLEx", strFilter, 1000);
                    break;
                    case DbParamtersEnum.UpdateState:
                    break;

    }

              // These additions run for every Type, including Delete, so the parameter set is
              // wider than the ProcParamters list for that Type.
              Paramters.Add("IID", Item.IID, SqlDbType.BigInt );
              Paramters.Add("CommID", Item.CommID, SqlDbType.Int );
              Paramters.Add("JSBUserName", Item.JSBUserName, 30 );
              Paramters.Add("JSBUserPass", Item.JSBUserPass, 30 );
              Paramters.Add("JSBAccount", Item.JSBAccount, 30 );
              Paramters.Add("MerchantID", Item.MerchantID, 30 );
              Paramters.Add("PosID", Item.PosID, 30 );
              Paramters.Add("BranchID", Item.BranchID, 30 );
              Paramters.Add("PUB32", Item.PUB32, 50 );
              Paramters.Add("PUB32TR2", Item.PUB32TR2, 50 );
              Paramters.Add("HashEncrypt", Item.HashEncrypt, 500 );
                       return Paramters;

        }

        //构造过滤条件
		private string GetFilterFields()
        {
            StringBuilder ConStr = new StringBuilder("");
            // A zero IID adds no condition. The IID condition is written unquoted, while the other
            // classes in this namespace quote their key. With IID 15 and SQLEx " And CommID=3" the
            // result is " And IID=15 And CommID=3".
            if (mItem.IID != 0)
            {
                ConStr.Append(" And IID=" + mItem.IID.ToString() + "");
            }

            if (mItem.SQLEx != null)
            {
                ConStr.Append(mItem.SQLEx.ToString());
            }

            return ConStr.ToString();
        }
    }


}
