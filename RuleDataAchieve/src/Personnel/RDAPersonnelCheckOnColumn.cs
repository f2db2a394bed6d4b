/*
 * Builds stored-procedure call descriptions for check-on column rows, each keyed by InfoId and
 * holding ColumnName, ExpressName and IsUse. SQLParamters selects a Proc_Personnel_CheckOnColumn_*
 * procedure and its name list, then adds the four values from Item. The Filter case first adds a
 * SQLEx clause that GetFilterFields builds from Item.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.Personnel;
using DbType = System.Data.SqlDbType;

namespace RuleDataAchieve.Personnel
{
    /// <summary>
    /// 人员考勤列  业务逻辑层 自动生成
    /// </summary>
    public class RDAPersonnelCheckOnColumn
    {
        ///<summary>
        ///  人员考勤列   业务对象实体
        ///</summary>
        private TbPersonnelCheckOnColumn mItem;
        public RDAPersonnelCheckOnColumn()
        {
            // The entity is created up front because both methods read Item without checking for
            // null.
            Item = new TbPersonnelCheckOnColumn();
        }
        ///<summary>
        ///  人员考勤列   业务对象实体  属性
        ///</summary>
        public TbPersonnelCheckOnColumn Item
        {
            get { return mItem; }
            set { mItem = value; }
        }
        /// <summary>
        /// 参数生成
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder strB = new StringBuilder("");
            DbParamters paramters = new DbParamters();
            string sqlFilter="";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    paramters.CommandText = "Proc_Personnel_CheckOnColumn_Insert";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@InfoId,@ColumnName,@ExpressName,@IsUse" ;
                    break;
                case DbParamtersEnum.Update:
                    paramters.CommandText = "Proc_Personnel_CheckOnColumn_Update";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters ="@InfoId,@ColumnName,@ExpressName,@IsUse";
                    break;
                case DbParamtersEnum.Delete:
                    paramters.CommandText = "Proc_Personnel_CheckOnColumn_Delete";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete names only the key, though the other three values are still added
                    // below.
                    paramters.ProcParamters = "@InfoId";
                    break;
                case DbParamtersEnum.Filter:
                    paramters.CommandText = "Proc_Personnel_CheckOnColumn_Filter";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@SQLEx";
                    sqlFilter = GetFilterFields();
                    paramters.Add("SQLEx", sqlFilter, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }

            //主键
            paramters.Add("InfoId", Item.InfoId, DbType.BigInt);
            paramters.Add("ColumnName",Item.ColumnName,50);
            paramters.Add("ExpressName",Item.ExpressName,50);
            // IsUse is sent as SmallInt, and both text columns use the overload that takes a
            // number.
            paramters.Add("IsUse",Item.IsUse,DbType.SmallInt);            
            return paramters;
        }
        /// <summary>
        /// 获取筛选条件
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strB = new StringBuilder("");
            // The clause is table-qualified and quoted. InfoId 3 with SQLEx " And IsUse=1" gives "
            // And Tb_Personnel_CheckOnColumn.InfoId='3' And IsUse=1", and an InfoId of 0 leaves
            // only the SQLEx text.
            if (mItem.InfoId != 0)
                strB.Append(" And Tb_Personnel_CheckOnColumn.InfoId='" + mItem.InfoId.ToString() + "'");
            if (mItem.SQLEx != null) strB.Append(mItem.SQLEx.ToString());
            return strB.ToString();
        } 
    }
}
