/*
 * Builds the stored-procedure call for one raw patrol record held in Item. SQLParamters chooses
 * the procedure and parameter names for insert, update, delete or filter, then adds all sixteen
 * fields of Item as typed parameters. For Filter it first gets a condition string from
 * GetFilterFields, which reads Item.id and Item.SQLEx. Item must hold the wanted record before
 * SQLParamters runs, because both methods read it at call time.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// 巡更原始数据表 RDA
    /// </summary>
    public class RDAHSPRPatrolOriginal
    {
        /// <summary>
        /// Record shared by both methods; the constructor fills it, so reads never start from null
        /// unless a caller sets Item to null.
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRPatrolOriginal mItem;
        
        /// <summary>
        /// 构造函数
        /// </summary>
        public RDAHSPRPatrolOriginal()
        {
            Item = new DBComTables.TELTEVIA.TbHSPRPatrolOriginal();
        }
        
        /// <summary>
        /// 数据对象
        /// </summary>
        /// <value>The item.</value>
        public DBComTables.TELTEVIA.TbHSPRPatrolOriginal Item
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
            // The switch sets only the procedure name and the names it lists; the sixteen value
            // parameters after it are added for every operation.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    rdbPara.CommandText = "Proc_HSPR_PatrolOriginal_Insert";
                    rdbPara.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update list the same sixteen names, including @id, so the insert
                    // call carries the key value too.
                    rdbPara.ProcParamters = "@id,@TermId,@Termname,@RecordId,@CardName,@CheckDateTime,@typeid,@type,@placeName,@Location,@routename,@strDealFlag,@memberid,@Eventid,@area,@CommID";
                    break;
                case DbParamtersEnum.Update:
                    rdbPara.CommandText = "Proc_HSPR_PatrolOriginal_Update";
                    rdbPara.CommandType = System.Data.CommandType.StoredProcedure;
                    rdbPara.ProcParamters = "@id,@TermId,@Termname,@RecordId,@CardName,@CheckDateTime,@typeid,@type,@placeName,@Location,@routename,@strDealFlag,@memberid,@Eventid,@area,@CommID";
                    break;
                case DbParamtersEnum.Delete:
                    rdbPara.CommandText = "Proc_HSPR_PatrolOriginal_Delete";
                    rdbPara.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete lists @id alone; the other fifteen values are still attached below.
                    rdbPara.ProcParamters = "@id";
                    break;
                case DbParamtersEnum.Filter:
                    rdbPara.CommandText = "Proc_HSPR_PatrolOriginal_Filter";
                    rdbPara.CommandType = System.Data.CommandType.StoredProcedure;
                    rdbPara.ProcParamters = "@SQLEx";
                    strFilterFields = this.GetFilterFields();
                    // The filter text is added before the field values, with 1000 as the third
                    // argument.
                    rdbPara.Add("SQLEx", strFilterFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:

                    break;
            }

            // TermId and Eventid are the only BigInt keys here; id, RecordId, typeid, memberid and
            // CommID all go as Int, unlike the BigInt CommID of the patrol detail record.
            rdbPara.Add("id", Item.id, SqlDbType.Int);
            rdbPara.Add("TermId", Item.TermId, SqlDbType.BigInt);
            rdbPara.Add("Termname", Item.Termname, 100);
            rdbPara.Add("RecordId", Item.RecordId, SqlDbType.Int);
            rdbPara.Add("CardName", Item.CardName, 50);
            rdbPara.Add("CheckDateTime", Item.CheckDateTime, SqlDbType.DateTime);
            rdbPara.Add("typeid", Item.typeid, SqlDbType.Int);
            rdbPara.Add("type", Item.type, 50);
            rdbPara.Add("placeName", Item.placeName, 100);
            rdbPara.Add("Location", Item.Location, 50);
            // Names here mirror the @ list above with the same casing, such as routename,
            // strDealFlag and Eventid.
            rdbPara.Add("routename", Item.routename, 150);
            rdbPara.Add("strDealFlag", Item.strDealFlag, 50);
            rdbPara.Add("memberid", Item.memberid, SqlDbType.Int);
            rdbPara.Add("Eventid", Item.Eventid, SqlDbType.BigInt);
            rdbPara.Add("area", Item.area, 50);
            rdbPara.Add("CommID", Item.CommID, SqlDbType.Int);
            return rdbPara;
        }

        /// <summary>
        /// 获得过滤条件
        /// </summary>
        /// <returns>过滤条件的SQL</returns>
        private string GetFilterFields()
        {
            System.Text.StringBuilder sb = new StringBuilder("");
            // An id of 0 adds no key clause; id 15 gives " And Tb_HSPR_PatrolOriginal.id='15'",
            // the number wrapped in quotes.
            if (mItem.id != 0)
            {
                sb.Append(" And Tb_HSPR_PatrolOriginal.id='" + mItem.id.ToString() + "'");
            }
            // SQLEx follows the key clause unchanged, so it must bring its own leading " And".
            if (mItem.SQLEx != null)
            {
                sb.Append(mItem.SQLEx.ToString());
            }
            // An empty string comes back when id is 0 and SQLEx is null.
            return sb.ToString();
        }


    }
}
