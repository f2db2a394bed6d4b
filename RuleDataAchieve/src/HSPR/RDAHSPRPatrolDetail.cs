/*
 * Turns one patrol-detail record held in Item into a stored-procedure call for insert, update,
 * delete or filter. SQLParamters picks the procedure name and its parameter names by operation,
 * then adds every field of Item as a typed parameter. For Filter it first asks GetFilterFields for
 * a condition string built from Item.Id and Item.SQLEx. Callers fill Item, or replace it, before
 * calling SQLParamters, since both methods read the current record when they run.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Text;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// 巡更明细表 RDA
    /// </summary>
    public class RDAHSPRPatrolDetail
    {
        /// <summary>
        /// Backing record read by both SQLParamters and GetFilterFields; assigning null through
        /// Item makes either method throw when it reads a field.
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRPatrolDetail mItem;
        
        /// <summary>
        /// 构造函数
        /// </summary>
        public RDAHSPRPatrolDetail()
        {
            // Starts with a fresh record so a call made before any assignment reads default values
            // rather than null.
            Item = new DBComTables.TELTEVIA.TbHSPRPatrolDetail();
        }
        
        /// <summary>
        /// 数据对象
        /// </summary>
        /// <value>The item.</value>
        public DBComTables.TELTEVIA.TbHSPRPatrolDetail Item
        {
            get { return mItem; }
            set { mItem = value; }
        }
        
        /// <summary>
        /// 根据操作类型形成操作参数
        /// </summary>
        /// <param name="Type">操作类型</param>
        /// <returns></returns>
        public KernelDev.DataAccess.DbParamters SQLParamters(DbParamtersEnum Type)
        {
            System.Text.StringBuilder sb = new StringBuilder("");
            KernelDev.DataAccess.DbParamters rdbPara = new KernelDev.DataAccess.DbParamters();
            string strFilterFields = "";
            // Only the procedure name and the listed parameter names vary by operation; the field
            // parameters added after the switch are the same for every case.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    rdbPara.CommandText = "Proc_HSPR_PatrolDetail_Insert";
                    rdbPara.CommandType = System.Data.CommandType.StoredProcedure;
                    rdbPara.ProcParamters = "@Id,@CommID,@CheckDate,@routeName,@placeName,@Result,@CheckDateTime,@routePerson,@beginTime,@EventId,@RemarkType";
                    break;
                case DbParamtersEnum.Update:
                    rdbPara.CommandText = "Proc_HSPR_PatrolDetail_Update";
                    rdbPara.CommandType = System.Data.CommandType.StoredProcedure;
                    rdbPara.ProcParamters = "@Id,@CommID,@CheckDate,@routeName,@placeName,@Result,@CheckDateTime,@routePerson,@beginTime,@EventId,@RemarkType";
                    break;
                case DbParamtersEnum.Delete:
                    rdbPara.CommandText = "Proc_HSPR_PatrolDetail_Delete";
                    rdbPara.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete names only @Id, yet all eleven field parameters are still added
                    // below.
                    rdbPara.ProcParamters = "@Id";
                    break;
                case DbParamtersEnum.Filter:
                    rdbPara.CommandText = "Proc_HSPR_PatrolDetail_Filter";
                    rdbPara.CommandType = System.Data.CommandType.StoredProcedure;
                    rdbPara.ProcParamters = "@SQLEx";
                    strFilterFields = this.GetFilterFields();
                    // The condition text goes in as its own parameter ahead of the field values,
                    // with 1000 as the third argument, the same overload the text fields use.
                    rdbPara.Add("SQLEx", strFilterFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:

                    break;
            }

            // Id, CommID and EventId go as BigInt and the three time fields as DateTime; the rest
            // use the overload that takes a number, as the string fields do.
            rdbPara.Add("Id", Item.Id, SqlDbType.BigInt);
            rdbPara.Add("CommID", Item.CommID, SqlDbType.BigInt);
            rdbPara.Add("CheckDate", Item.CheckDate, SqlDbType.DateTime);
            rdbPara.Add("routeName", Item.routeName, 200);
            rdbPara.Add("placeName", Item.placeName, 500);
            rdbPara.Add("Result", Item.Result, 50);
            rdbPara.Add("CheckDateTime", Item.CheckDateTime, SqlDbType.DateTime);
            rdbPara.Add("routePerson", Item.routePerson, 50);
            rdbPara.Add("beginTime", Item.beginTime, SqlDbType.DateTime);
            rdbPara.Add("EventId", Item.EventId, SqlDbType.BigInt);
            rdbPara.Add("RemarkType", Item.RemarkType, 100);
            return rdbPara;
        }

        /// <summary>
        /// 获得过滤条件
        /// </summary>
        /// <returns>过滤条件的SQL</returns>
        private string GetFilterFields()
        {
            System.Text.StringBuilder sb = new StringBuilder("");
            // An Id of 0 adds no key clause; Id 42 gives " And Tb_HSPR_PatrolDetail.Id='42'", with
            // the column qualified by table name and the number in quotes.
            if (mItem.Id != 0)
            {
                sb.Append(" And Tb_HSPR_PatrolDetail.Id='" + mItem.Id.ToString() + "'");
            }
            // SQLEx is appended as written after the Id clause, so it needs its own leading " And"
            // to join as another condition.
            if (mItem.SQLEx != null)
            {
                sb.Append(mItem.SQLEx.ToString());
            }
            // With Id 0 and a null SQLEx the result is an empty string, which the Filter case
            // still passes on as SQLEx.
            return sb.ToString();
        }


    }
}
