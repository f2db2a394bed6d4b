/*
 * Builds the stored-procedure call description for one handover-type record: the caller fills
 * Item, then asks SQLParamters for a given operation. The switch picks the procedure name and the
 * ordered list of parameter names that call uses, and the record's fields are then added as
 * values. For Filter and GetMaxNum, GetFilterFields turns the same Item into an " And ..."
 * fragment passed as SQLEx. Item must be filled before SQLParamters is called, because every value
 * is read at call time.
 */
using System.Text;
using KernelDev.DataAccess;
using DBComTables.ProHandover;
namespace RuleDataAchieve.ProHandover
{
    /// <summary>
    /// RDAHSPRHandoverType 实体数据访问层接口实现


    /// </summary>
    public class RDAHSPRHandoverType
    {
        /// <summary>
        /// 公共实体


        /// </summary>
        private TbHSPRHandoverType mItem;

        /// <summary>
        /// 默认构造函数


        /// </summary>
        public RDAHSPRHandoverType()
        {
            // Item is non-null right after construction. SQLParamters and GetFilterFields both
            // read members of it, so assigning null through the setter makes the next call throw
            // NullReferenceException.
            this.Item = new TbHSPRHandoverType();
        }

        /// <summary>
        /// 公共实体返回给调用者


        /// </summary>
        public TbHSPRHandoverType Item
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
            // The switch sets only the command and its parameter-name list. Insert and Update name
            // all three fields, Delete names only @HandTypeCode, and GetMaxNum names @CommID
            // followed by @SQLEx.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    {
                        dbParam.CommandText = "Proc_HSPR_HandoverType_Insert";
                        dbParam.CommandType = System.Data.CommandType.StoredProcedure;
                        dbParam.ProcParamters = "@HandTypeCode,@CommID,@HandTypeName";
                        break;
                    }
                case DbParamtersEnum.Update:
                    {
                        dbParam.CommandText = "Proc_HSPR_HandoverType_Update";
                        dbParam.CommandType = System.Data.CommandType.StoredProcedure;
                        dbParam.ProcParamters = "@HandTypeCode,@CommID,@HandTypeName";
                        break;
                    }
                case DbParamtersEnum.Delete:
                    {
                        dbParam.CommandText = "Proc_HSPR_HandoverType_Delete";
                        dbParam.CommandType = System.Data.CommandType.StoredProcedure;
                        dbParam.ProcParamters = "@HandTypeCode";
                        break;
                    }
                case DbParamtersEnum.Filter:
                    {
                        dbParam.CommandText = "Proc_HSPR_HandoverType_Filter";
                        dbParam.CommandType = System.Data.CommandType.StoredProcedure;
                        dbParam.ProcParamters = "@SQLEx";
                        // Filter and GetMaxNum both derive SQLEx from the current Item, so the
                        // filter reflects whatever HandTypeCode and SQLEx hold at this moment.
                        SqlFilter = GetFilterFields();
                        dbParam.Add("SQLEx", SqlFilter, 1000);
                        break;
                    }
                case DbParamtersEnum.GetMaxNum:
                    {
                        dbParam.CommandText = "Proc_HSPR_HandoverType_GetMaxNum";
                        dbParam.CommandType = System.Data.CommandType.StoredProcedure;
                        dbParam.ProcParamters = "@CommID,@SQLEx";
                        SqlFilter = GetFilterFields();
                        dbParam.Add("SQLEx", SqlFilter, 1000);
                        break;
                    }
                // UpdateState sets no CommandText, and neither does any Type without a case here.
                // The returned object then carries only the field values added below.
                case DbParamtersEnum.UpdateState:
                    {
                        break;
                    }
            }
            // These three values are added for every Type, including Delete and Filter. Text
            // fields get a length of 20, and CommID is typed as Int instead.
            dbParam.Add("HandTypeCode", Item.HandTypeCode, 20);
            dbParam.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            dbParam.Add("HandTypeName", Item.HandTypeName, 20);
            return dbParam;
        }


        /// <summary>
        /// 获取过滤


        /// </summary>
        /// <returns>过滤条件</returns>
        private string GetFilterFields()
        {
            StringBuilder Sbsql = new StringBuilder("");


            // A null code adds no clause. An empty string still does, giving " And
            // HandTypeCode=''".
            if (mItem.HandTypeCode != null)
            {
                // Single quotes are doubled before the value goes inside the quoted literal. For
                // example, a code of A'1 yields " And HandTypeCode='A''1'".
                Sbsql.Append(" And HandTypeCode='" + mItem.HandTypeCode.ToString().Replace("'", "''") + "'");
            }


            // SQLEx is appended as given, after the code clause. A code of 01 with SQLEx " And
            // CommID=5" produces " And HandTypeCode='01' And CommID=5".
            if (mItem.SQLEx != null)
            {
                Sbsql.Append(mItem.SQLEx.ToString());
            }


            // Returns an empty string when both HandTypeCode and SQLEx are null.
            return Sbsql.ToString();
        }
    }
}
