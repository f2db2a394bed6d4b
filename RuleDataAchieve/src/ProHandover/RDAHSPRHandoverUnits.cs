/*
 * Describes stored-procedure calls for a handover-unit record held in Item. SQLParamters chooses
 * the procedure and its parameter-name list by operation, then adds all thirteen unit fields as
 * values. For Filter and GetMaxNum, GetFilterFields first builds an SQLEx fragment from UnitID and
 * Item.SQLEx. Callers set Item's fields and then call SQLParamters, since values are read at that
 * point.
 */
using System.Text;
using KernelDev.DataAccess;
using DBComTables.ProHandover;
namespace RuleDataAchieve.ProHandover
{
    /// <summary>
    /// RDAHSPRHandoverUnits 实体数据访问层接口实现


    /// </summary>
    public class RDAHSPRHandoverUnits
    {
        /// <summary>
        /// 公共实体


        /// </summary>
        private TbHSPRHandoverUnits mItem;

        /// <summary>
        /// 默认构造函数


        /// </summary>
        public RDAHSPRHandoverUnits()
        {
            // A fresh entity keeps Item non-null. Replacing it with null makes SQLParamters and
            // GetFilterFields throw when they read its members.
            this.Item = new TbHSPRHandoverUnits();
        }

        /// <summary>
        /// 公共实体返回给调用者


        /// </summary>
        public TbHSPRHandoverUnits Item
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
            // Insert and Update use the same thirteen-name list, matching the thirteen values
            // added after the switch. Delete names only @UnitID.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    {
                        dbParam.CommandText = "Proc_HSPR_HandoverUnits_Insert";
                        dbParam.CommandType = System.Data.CommandType.StoredProcedure;
                        dbParam.ProcParamters = "@UnitID,@CommID,@UnitName,@UnitType,@UnitRespMan,@UnitRespManTel,@LinkMan,@LinkManTel,@UnitFax,@UnitAddress,@ZipCode,@Memo,@IsDelete";
                        break;
                    }
                case DbParamtersEnum.Update:
                    {
                        dbParam.CommandText = "Proc_HSPR_HandoverUnits_Update";
                        dbParam.CommandType = System.Data.CommandType.StoredProcedure;
                        dbParam.ProcParamters = "@UnitID,@CommID,@UnitName,@UnitType,@UnitRespMan,@UnitRespManTel,@LinkMan,@LinkManTel,@UnitFax,@UnitAddress,@ZipCode,@Memo,@IsDelete";
                        break;
                    }
                case DbParamtersEnum.Delete:
                    {
                        dbParam.CommandText = "Proc_HSPR_HandoverUnits_Delete";
                        dbParam.CommandType = System.Data.CommandType.StoredProcedure;
                        dbParam.ProcParamters = "@UnitID";
                        break;
                    }
                case DbParamtersEnum.Filter:
                    {
                        dbParam.CommandText = "Proc_HSPR_HandoverUnits_Filter";
                        dbParam.CommandType = System.Data.CommandType.StoredProcedure;
                        dbParam.ProcParamters = "@SQLEx";
                        SqlFilter = GetFilterFields();
                        dbParam.Add("SQLEx", SqlFilter, 1000);
                        break;
                    }
                case DbParamtersEnum.GetMaxNum:
                    {
                        dbParam.CommandText = "Proc_HSPR_HandoverUnits_GetMaxNum";
                        dbParam.CommandType = System.Data.CommandType.StoredProcedure;
                        // GetMaxNum lists @CommID ahead of @SQLEx. The CommID value comes from the
                        // Add after the switch, so Item.CommID has to be set before this call.
                        dbParam.ProcParamters = "@CommID,@SQLEx";
                        SqlFilter = GetFilterFields();
                        dbParam.Add("SQLEx", SqlFilter, 1000);
                        break;
                    }
                // UpdateState leaves CommandText unset and only collects the field values below.
                case DbParamtersEnum.UpdateState:
                    {
                        break;
                    }
            }
            // All thirteen values are added for every Type. UnitID, CommID and IsDelete carry
            // explicit SqlDbTypes (BigInt, Int, SmallInt), while text fields carry lengths from 10
            // (ZipCode) to 100 (Memo).
            dbParam.Add("UnitID", Item.UnitID, System.Data.SqlDbType.BigInt);
            dbParam.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            dbParam.Add("UnitName", Item.UnitName, 50);
            dbParam.Add("UnitType", Item.UnitType, 20);
            dbParam.Add("UnitRespMan", Item.UnitRespMan, 20);
            dbParam.Add("UnitRespManTel", Item.UnitRespManTel, 20);
            dbParam.Add("LinkMan", Item.LinkMan, 20);
            dbParam.Add("LinkManTel", Item.LinkManTel, 20);
            dbParam.Add("UnitFax", Item.UnitFax, 20);
            dbParam.Add("UnitAddress", Item.UnitAddress, 50);
            dbParam.Add("ZipCode", Item.ZipCode, 10);
            dbParam.Add("Memo", Item.Memo, 100);
            dbParam.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.SmallInt);
            return dbParam;
        }


        /// <summary>
        /// 获取过滤


        /// </summary>
        /// <returns>过滤条件</returns>
        private string GetFilterFields()
        {
            StringBuilder Sbsql = new StringBuilder("");


            // A UnitID of 0 is read as "no id given", so no clause is added for it, and a row
            // whose id really is 0 cannot be selected through this clause.
            if (mItem.UnitID != 0)
            {
                // The numeric id is written inside quotes. UnitID 17 becomes " And UnitID='17'".
                Sbsql.Append(" And UnitID='" + mItem.UnitID.ToString() + "'");
            }


            // SQLEx follows the id clause unchanged. A null SQLEx adds nothing.
            if (mItem.SQLEx != null)
            {
                Sbsql.Append(mItem.SQLEx.ToString());
            }


            // Returns an empty string when UnitID is 0 and SQLEx is null.
            return Sbsql.ToString();
        }
    }
}
