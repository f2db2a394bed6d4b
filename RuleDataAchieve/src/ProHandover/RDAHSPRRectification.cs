/*
 * Prepares stored-procedure calls for a rectification record held in Item. SQLParamters sets the
 * procedure name and parameter-name list for Insert, Update, Delete or Filter, then adds all
 * eighteen record fields as values. For Filter, GetFilterFields builds the SQLEx fragment from
 * InfoID and Item.SQLEx. Item has to be filled before SQLParamters runs, because every value is
 * read when it is called.
 */
using System.Text;
using KernelDev.DataAccess;
using DBComTables.ProHandover;
namespace RuleDataAchieve.ProHandover
{
    /// <summary>
    /// RDAHSPRRectification 实体数据访问层接口实现


    /// </summary>
    public class RDAHSPRRectification
    {
        /// <summary>
        /// 公共实体


        /// </summary>
        private TbHSPRRectification mItem;

        /// <summary>
        /// 默认构造函数


        /// </summary>
        public RDAHSPRRectification()
        {
            // Item starts as a new entity, so the first SQLParamters call finds a non-null record.
            // Setting it to null makes later calls throw on member access.
            this.Item = new TbHSPRRectification();
        }

        /// <summary>
        /// 公共实体返回给调用者


        /// </summary>
        public TbHSPRRectification Item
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
            // There is no GetMaxNum case here. That Type, like UpdateState, leaves CommandText
            // unset. Insert and Update share the same eighteen-name list.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    {
                        dbParam.CommandText = "Proc_HSPR_Rectification_Insert";
                        dbParam.CommandType = System.Data.CommandType.StoredProcedure;
                        dbParam.ProcParamters = "@InfoID,@CommID,@TypeCode,@RectInfoType,@RectInfoID,@DispSign,@RectParts,@RectContent,@HandTypeCode,@RectUnitCode,@Memo,@RectDep,@AcceptMan,@Accept,@AcceptDate,@UnitType,@UnitCode,@Register";
                        break;
                    }
                case DbParamtersEnum.Update:
                    {
                        dbParam.CommandText = "Proc_HSPR_Rectification_Update";
                        dbParam.CommandType = System.Data.CommandType.StoredProcedure;
                        dbParam.ProcParamters = "@InfoID,@CommID,@TypeCode,@RectInfoType,@RectInfoID,@DispSign,@RectParts,@RectContent,@HandTypeCode,@RectUnitCode,@Memo,@RectDep,@AcceptMan,@Accept,@AcceptDate,@UnitType,@UnitCode,@Register";
                        break;
                    }
                case DbParamtersEnum.Delete:
                    {
                        dbParam.CommandText = "Proc_HSPR_Rectification_Delete";
                        dbParam.CommandType = System.Data.CommandType.StoredProcedure;
                        dbParam.ProcParamters = "@InfoID";
                        break;
                    }
                case DbParamtersEnum.Filter:
                    {
                        dbParam.CommandText = "Proc_HSPR_Rectification_Filter";
                        dbParam.CommandType = System.Data.CommandType.StoredProcedure;
                        // Filter names only @SQLEx, although the eighteen field values are still
                        // added after the switch.
                        dbParam.ProcParamters = "@SQLEx";
                        SqlFilter = GetFilterFields();
                        dbParam.Add("SQLEx", SqlFilter, 1000);
                        break;
                    }
                // UpdateState sets no procedure. The result holds only the field values.
                case DbParamtersEnum.UpdateState:
                    {
                        break;
                    }
            }
            // Every Type adds these eighteen values in the same order as the Insert list.
            dbParam.Add("InfoID", Item.InfoID, System.Data.SqlDbType.BigInt);
            dbParam.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            dbParam.Add("TypeCode", Item.TypeCode, 20);
            dbParam.Add("RectInfoType", Item.RectInfoType, 20);
            // RectInfoID is passed as text of length 20, unlike InfoID, which is typed BigInt.
            dbParam.Add("RectInfoID", Item.RectInfoID, 20);
            dbParam.Add("DispSign", Item.DispSign, 20);
            dbParam.Add("RectParts", Item.RectParts, 50);
            // RectContent and Memo are passed as NText with no length.
            dbParam.Add("RectContent", Item.RectContent, System.Data.SqlDbType.NText);
            dbParam.Add("HandTypeCode", Item.HandTypeCode, 20);
            dbParam.Add("RectUnitCode", Item.RectUnitCode, 20);
            dbParam.Add("Memo", Item.Memo, System.Data.SqlDbType.NText);
            dbParam.Add("RectDep", Item.RectDep, 20);
            dbParam.Add("AcceptMan", Item.AcceptMan, 20);
            dbParam.Add("Accept", Item.Accept, 100);
            // AcceptDate is the only value typed DateTime in this record.
            dbParam.Add("AcceptDate", Item.AcceptDate, System.Data.SqlDbType.DateTime);
            dbParam.Add("UnitType", Item.UnitType, 20);
            dbParam.Add("UnitCode", Item.UnitCode, 20);
            dbParam.Add("Register", Item.Register, 20);
            return dbParam;
        }


        /// <summary>
        /// 获取过滤


        /// </summary>
        /// <returns>过滤条件</returns>
        private string GetFilterFields()
        {
            StringBuilder Sbsql = new StringBuilder("");


            // An InfoID of 0 produces no id clause, so a filter with InfoID 0 and SQLEx null
            // yields an empty string.
            if (mItem.InfoID != 0)
            {
                // The id is quoted. InfoID 305 gives " And InfoID='305'".
                Sbsql.Append(" And InfoID='" + mItem.InfoID.ToString() + "'");
            }


            // SQLEx is appended after the id clause exactly as supplied.
            if (mItem.SQLEx != null)
            {
                Sbsql.Append(mItem.SQLEx.ToString());
            }


            // The result is either empty or a run of fragments that each begin with " And".
            return Sbsql.ToString();
        }
    }
}
