/*
 * Converts a service-requirement record in Item into a stored-procedure call description.
 * SQLParamters chooses the procedure and parameter-name list by operation, then adds the record's
 * nine fields as values. For Filter, GetFilterFields builds SQLEx from InfoID and Item.SQLEx.
 * Unlike the handover records, none of these calls carries a CommID.
 */
using System.Text;
using KernelDev.DataAccess;
using DBComTables.Service;
namespace RuleDataAchieve.Service
{
    /// <summary>
    /// RDAServiceRequirement 实体数据访问层接口实现


    /// </summary>
    public class RDAServiceRequirement
    {
        /// <summary>
        /// 公共实体


        /// </summary>
        private TbServiceRequirement mItem;

        /// <summary>
        /// 默认构造函数


        /// </summary>
        public RDAServiceRequirement()
        {
            // Item starts as an empty record, so SQLParamters works immediately. After a null is
            // assigned, it throws on the first field read.
            this.Item = new TbServiceRequirement();
        }

        /// <summary>
        /// 公共实体返回给调用者


        /// </summary>
        public TbServiceRequirement Item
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
            // Insert and Update share the nine-name list. Delete takes @InfoID, and Filter takes
            // @SQLEx. GetMaxNum and UpdateState have no procedure set.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    {
                        dbParam.CommandText = "Proc_Service_Requirement_Insert";
                        dbParam.CommandType = System.Data.CommandType.StoredProcedure;
                        dbParam.ProcParamters = "@InfoID,@Heading,@Province,@City,@InfoContent,@ContactName,@ContactTel,@RegPassword,@IsAuditing";
                        break;
                    }
                case DbParamtersEnum.Update:
                    {
                        dbParam.CommandText = "Proc_Service_Requirement_Update";
                        dbParam.CommandType = System.Data.CommandType.StoredProcedure;
                        dbParam.ProcParamters = "@InfoID,@Heading,@Province,@City,@InfoContent,@ContactName,@ContactTel,@RegPassword,@IsAuditing";
                        break;
                    }
                case DbParamtersEnum.Delete:
                    {
                        dbParam.CommandText = "Proc_Service_Requirement_Delete";
                        dbParam.CommandType = System.Data.CommandType.StoredProcedure;
                        dbParam.ProcParamters = "@InfoID";
                        break;
                    }
                case DbParamtersEnum.Filter:
                    {
                        dbParam.CommandText = "Proc_Service_Requirement_Filter";
                        dbParam.CommandType = System.Data.CommandType.StoredProcedure;
                        dbParam.ProcParamters = "@SQLEx";
                        // The filter reflects Item's InfoID and SQLEx at the moment of this call.
                        SqlFilter = GetFilterFields();
                        dbParam.Add("SQLEx", SqlFilter, 1000);
                        break;
                    }
                // UpdateState returns only the field values, with no procedure name.
                case DbParamtersEnum.UpdateState:
                    {
                        break;
                    }
            }
            // These nine values are added for every Type, in the order of the Insert list.
            dbParam.Add("InfoID", Item.InfoID, System.Data.SqlDbType.BigInt);
            dbParam.Add("Heading", Item.Heading, 50);
            dbParam.Add("Province", Item.Province, 20);
            dbParam.Add("City", Item.City, 20);
            // InfoContent is passed as NText with no length limit given here, unlike the sized
            // text fields around it.
            dbParam.Add("InfoContent", Item.InfoContent, System.Data.SqlDbType.NText);
            dbParam.Add("ContactName", Item.ContactName, 20);
            dbParam.Add("ContactTel", Item.ContactTel, 20);
            // RegPassword is passed as ordinary text of length 20, like the contact fields.
            dbParam.Add("RegPassword", Item.RegPassword, 20);
            // IsAuditing is typed NChar and is passed without an explicit length.
            dbParam.Add("IsAuditing", Item.IsAuditing, System.Data.SqlDbType.NChar);
            return dbParam;
        }


        /// <summary>
        /// 获取过滤


        /// </summary>
        /// <returns>过滤条件</returns>
        private string GetFilterFields()
        {
            StringBuilder Sbsql = new StringBuilder("");


            // A zero InfoID adds no clause. With SQLEx also null, the filter is an empty string.
            if (mItem.InfoID != 0)
            {
                // The numeric id is wrapped in quotes. InfoID 99 becomes " And InfoID='99'".
                Sbsql.Append(" And InfoID='" + mItem.InfoID.ToString() + "'");
            }


            // SQLEx follows the id clause as given.
            if (mItem.SQLEx != null)
            {
                Sbsql.Append(mItem.SQLEx.ToString());
            }


            // Each appended piece starts with " And", so the result is either empty or a chain of
            // such fragments.
            return Sbsql.ToString();
        }
    }
}
