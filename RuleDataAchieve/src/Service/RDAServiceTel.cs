/*
 * Describes stored-procedure calls for a small service-telephone record held in Item. SQLParamters
 * chooses the procedure and parameter-name list per operation, then adds the record's four fields
 * as values. For Filter, GetFilterFields builds SQLEx from InfoID and Item.SQLEx. Item must be
 * filled before the call.
 */
using System.Text;
using KernelDev.DataAccess;
using DBComTables.Service;
namespace RuleDataAchieve.Service
{
    /// <summary>
    /// RDAServiceTel 实体数据访问层接口实现


    /// </summary>
    public class RDAServiceTel
    {
        /// <summary>
        /// 公共实体


        /// </summary>
        private TbServiceTel mItem;

        /// <summary>
        /// 默认构造函数


        /// </summary>
        public RDAServiceTel()
        {
            // Item starts as a new record, so it is non-null. Assigning null makes later
            // SQLParamters calls throw on member access.
            this.Item = new TbServiceTel();
        }

        /// <summary>
        /// 公共实体返回给调用者


        /// </summary>
        public TbServiceTel Item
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
            // Insert and Update list the same four names, and Delete lists @InfoID. GetMaxNum and
            // UpdateState leave CommandText unset.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    {
                        dbParam.CommandText = "Proc_Service_Tel_Insert";
                        dbParam.CommandType = System.Data.CommandType.StoredProcedure;
                        dbParam.ProcParamters = "@InfoID,@ConsultationTel,@ServiceTel,@FlatName";
                        break;
                    }
                case DbParamtersEnum.Update:
                    {
                        dbParam.CommandText = "Proc_Service_Tel_Update";
                        dbParam.CommandType = System.Data.CommandType.StoredProcedure;
                        dbParam.ProcParamters = "@InfoID,@ConsultationTel,@ServiceTel,@FlatName";
                        break;
                    }
                case DbParamtersEnum.Delete:
                    {
                        dbParam.CommandText = "Proc_Service_Tel_Delete";
                        dbParam.CommandType = System.Data.CommandType.StoredProcedure;
                        dbParam.ProcParamters = "@InfoID";
                        break;
                    }
                case DbParamtersEnum.Filter:
                    {
                        dbParam.CommandText = "Proc_Service_Tel_Filter";
                        dbParam.CommandType = System.Data.CommandType.StoredProcedure;
                        dbParam.ProcParamters = "@SQLEx";
                        // The filter string is built from Item's current InfoID and SQLEx.
                        SqlFilter = GetFilterFields();
                        dbParam.Add("SQLEx", SqlFilter, 1000);
                        break;
                    }
                case DbParamtersEnum.UpdateState:
                    {
                        // UpdateState collects values only.
                        break;
                    }
            }
            // All four values are added for every Type. ConsultationTel and ServiceTel allow 50
            // characters, and FlatName allows 20.
            dbParam.Add("InfoID", Item.InfoID, System.Data.SqlDbType.BigInt);
            dbParam.Add("ConsultationTel", Item.ConsultationTel, 50);
            dbParam.Add("ServiceTel", Item.ServiceTel, 50);
            dbParam.Add("FlatName", Item.FlatName, 20);
            return dbParam;
        }

        /// <summary>
        /// 获取过滤


        /// </summary>
        /// <returns>过滤条件</returns>
        private string GetFilterFields()
        {
            StringBuilder Sbsql = new StringBuilder("");


            // A zero InfoID produces no clause.
            if (mItem.InfoID != 0)
            {
                // The id is quoted. InfoID 4 yields " And InfoID='4'".
                Sbsql.Append(" And InfoID='" + mItem.InfoID.ToString() + "'");
            }


            // SQLEx is added unchanged after the id clause.
            if (mItem.SQLEx != null)
            {
                Sbsql.Append(mItem.SQLEx.ToString());
            }


            // The result is empty when InfoID is 0 and SQLEx is null.
            return Sbsql.ToString();
        }
    }
}
