/*
 * Turns a transfer-data record in Item into a stored-procedure call description. SQLParamters
 * picks the procedure and parameter-name list for Insert, Update, Delete or Filter, then appends
 * the record's twelve fields as values. For Filter, GetFilterFields derives the SQLEx fragment
 * from InfoID and Item.SQLEx. Fields must be set on Item before SQLParamters is called.
 */
using System.Text;
using KernelDev.DataAccess;
using DBComTables.ProHandover;
namespace RuleDataAchieve.ProHandover
{
    /// <summary>
    /// RDAHSPRTransferData 实体数据访问层接口实现


    /// </summary>
    public class RDAHSPRTransferData
    {
        /// <summary>
        /// 公共实体


        /// </summary>
        private TbHSPRTransferData mItem;

        /// <summary>
        /// 默认构造函数


        /// </summary>
        public RDAHSPRTransferData()
        {
            // The constructor gives Item an empty record. If null is assigned later, SQLParamters
            // throws on its first field read.
            this.Item = new TbHSPRTransferData();
        }

        /// <summary>
        /// 公共实体返回给调用者


        /// </summary>
        public TbHSPRTransferData Item
        {
            set
            {
                this.mItem = value;
            }
            get
            {
                return this.mItem;
            }
        }

        /// <summary>
        /// 执行方式


        /// </summary>
        /// <param name="Type">执行方式枚举</param>
        /// <returns>执行参数</returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder Sbsql = new StringBuilder("");

            DbParamters dbParam = new DbParamters();
            string SqlFilter = "";
            // Insert and Update take the same twelve names. Delete takes only @InfoID, and
            // GetMaxNum has no case here, so it falls through like UpdateState.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    {
                        dbParam.CommandText = "Proc_HSPR_TransferData_Insert";
                        dbParam.CommandType = System.Data.CommandType.StoredProcedure;
                        dbParam.ProcParamters = "@InfoID,@UnitID,@CommID,@DataCode,@HandTypeCode,@TranContent,@TranPages,@TranDate,@IsTran,@Receiver,@Register,@TranNature";
                        break;
                    }
                case DbParamtersEnum.Update:
                    {
                        dbParam.CommandText = "Proc_HSPR_TransferData_Update";
                        dbParam.CommandType = System.Data.CommandType.StoredProcedure;
                        dbParam.ProcParamters = "@InfoID,@UnitID,@CommID,@DataCode,@HandTypeCode,@TranContent,@TranPages,@TranDate,@IsTran,@Receiver,@Register,@TranNature";
                        break;
                    }
                case DbParamtersEnum.Delete:
                    {
                        dbParam.CommandText = "Proc_HSPR_TransferData_Delete";
                        dbParam.CommandType = System.Data.CommandType.StoredProcedure;
                        dbParam.ProcParamters = "@InfoID";
                        break;
                    }
                case DbParamtersEnum.Filter:
                    {
                        dbParam.CommandText = "Proc_HSPR_TransferData_Filter";
                        dbParam.CommandType = System.Data.CommandType.StoredProcedure;
                        dbParam.ProcParamters = "@SQLEx";
                        // The filter is built from the Item as it stands at this call, so later
                        // changes to Item do not alter this SQLEx.
                        SqlFilter = GetFilterFields();
                        dbParam.Add("SQLEx", SqlFilter, 1000);
                        break;
                    }
                // UpdateState produces no CommandText, only the values below.
                case DbParamtersEnum.UpdateState:
                    {
                        break;
                    }
            }
            // The twelve values are added for every Type. InfoID and UnitID are typed BigInt and
            // CommID Int, while the rest are text sized 10–200.
            dbParam.Add("InfoID", Item.InfoID, System.Data.SqlDbType.BigInt);
            dbParam.Add("UnitID", Item.UnitID, System.Data.SqlDbType.BigInt);
            dbParam.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            dbParam.Add("DataCode", Item.DataCode, 20);
            dbParam.Add("HandTypeCode", Item.HandTypeCode, 20);
            dbParam.Add("TranContent", Item.TranContent, 200);
            // TranPages and IsTran are passed as text of lengths 10 and 20, not as numbers.
            dbParam.Add("TranPages", Item.TranPages, 10);
            dbParam.Add("TranDate", Item.TranDate, System.Data.SqlDbType.DateTime);
            dbParam.Add("IsTran", Item.IsTran, 20);
            dbParam.Add("Receiver", Item.Receiver, 20);
            dbParam.Add("Register", Item.Register, 20);
            dbParam.Add("TranNature", Item.TranNature, 20);
            return dbParam;
        }


        /// <summary>
        /// 获取过滤


        /// </summary>
        /// <returns>过滤条件</returns>
        private string GetFilterFields()
        {
            StringBuilder Sbsql = new StringBuilder("");


            // Only InfoID feeds the generated clause. UnitID and CommID are ignored here unless
            // the caller puts them into SQLEx.
            if (mItem.InfoID != 0)
            {
                // A nonzero id is quoted. InfoID 8 yields " And InfoID='8'".
                Sbsql.Append(" And InfoID='" + mItem.InfoID.ToString() + "'");
            }


            // SQLEx is added verbatim after the id clause. A null SQLEx adds nothing.
            if (mItem.SQLEx != null)
            {
                Sbsql.Append(mItem.SQLEx.ToString());
            }


            // Returns an empty string when InfoID is 0 and SQLEx is null.
            return Sbsql.ToString();
        }
    }
}
