/*
 * Builds stored-procedure call settings for room-change reason records from the
 * TbHostelRemoveReason held in Item. Callers assign Item's fields and then call SQLParamters with
 * an operation kind. The switch sets the procedure name and parameter-name list, including a
 * GetSNum call that names only CommID. Every field is then added as a named value. For Filter,
 * GetFilterFields builds the SQLEx string from ReasonCode and Item.SQLEx.
 */
using System;
using System.Data;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.Common;
using DBComTables.Hostel;

namespace RuleDataAchieve.Hostel
{
    /// <summary>
    /// 类名：RDAHostelRemoveReason
    /// 描述：调宿原因设置表
    /// </summary>
    public class RDAHostelRemoveReason
    {
        #region 字段、构造方法、属性

        /// <summary>
        /// The one entity both methods read, directly here and through Item.
        /// </summary>
        private TbHostelRemoveReason mItem;

        public RDAHostelRemoveReason()
        {
            // Item begins with an empty entity; setting it to null makes both methods throw
            // NullReferenceException.
            this.Item = new TbHostelRemoveReason();
        }

        /// <summary>
        /// 调宿原因设置表
        /// </summary>
        public TbHostelRemoveReason Item
        {
            get
            {
                return mItem;
            }

            set
            {
                mItem = value;
            }
        }


        #endregion

        #region 公共方法
        /// <summary>
        /// 存储过程参数
        /// </summary>
        /// <param name="Type">参数类型</param>
        /// <returns></returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder oStr = new StringBuilder("");
            DbParamters oDbParamters = new DbParamters();
            string SQLExValues = "";
            // An unhandled kind falls to default, naming no procedure while still adding all field
            // values.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    oDbParamters.CommandText = "Proc_Hostel_RemoveReason_Insert";
                    oDbParamters.CommandType = CommandType.StoredProcedure;
                    // Insert and Update share one list, ResonSNum included as spelled, so the
                    // caller supplies ReasonCode on insert.
                    oDbParamters.ProcParamters = "@ReasonCode,@CommID,@ReasonName,@ResonSNum,@ReasonMemo";
                    break;
                case DbParamtersEnum.Update:
                    oDbParamters.CommandText = "Proc_Hostel_RemoveReason_Update";
                    oDbParamters.CommandType = CommandType.StoredProcedure;
                    oDbParamters.ProcParamters = "@ReasonCode,@CommID,@ReasonName,@ResonSNum,@ReasonMemo";
                    break;
                case DbParamtersEnum.Delete:
                    oDbParamters.CommandText = "Proc_Hostel_RemoveReason_Delete";
                    oDbParamters.CommandType = CommandType.StoredProcedure;
                    // Delete names ReasonCode alone.
                    oDbParamters.ProcParamters = "@ReasonCode";
                    break;
                case DbParamtersEnum.Filter:
                    oDbParamters.CommandText = "Proc_Hostel_RemoveReason_Filter";
                    oDbParamters.CommandType = CommandType.StoredProcedure;
                    oDbParamters.ProcParamters = "@SQLEx";
                    SQLExValues = GetFilterFields();
                    oDbParamters.Add("SQLEx", SQLExValues, 1000);
                	break;
                case DbParamtersEnum.GetSNum:
                    oDbParamters.CommandText = "Proc_Hostel_RemoveReason_GetSNum";
                    oDbParamters.CommandType = CommandType.StoredProcedure;
                    // GetSNum names only CommID and adds no SQLEx, unlike Filter.
                    oDbParamters.ProcParamters = "@CommID";
                	break;
                default:
                    break;
            }
            // All five field values are added for every kind; ReasonCode, the key, is text and
            // uses the numeric third argument 10.
            oDbParamters.Add("ReasonCode", this.Item.ReasonCode, 10);
            oDbParamters.Add("CommID", this.Item.CommID, SqlDbType.Int);

            oDbParamters.Add("ReasonName", this.Item.ReasonName, 20);


            oDbParamters.Add("ResonSNum", this.Item.ResonSNum, SqlDbType.Int);
            oDbParamters.Add("ReasonMemo", this.Item.ReasonMemo, 50);

            return oDbParamters;
        }

        #endregion

        #region "私有方法"

        #region 带查询条件语句
        /// <summary>
        /// 带查询条件语句
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder oStr = new StringBuilder("");
            // ReasonCode is text, so the clause depends on a null check rather than a zero check;
            // single quotes are doubled, so R'1 becomes " And ReasonCode='R''1'".
            if ((this.mItem.ReasonCode) != null)
            {
                oStr.Append(" And ReasonCode='" + this.mItem.ReasonCode.ToString().Replace("'", "''") + "'");
            }
            if ((this.mItem.SQLEx) != null)
            {
                // SQLEx is appended unchanged after the ReasonCode clause, without the quote
                // doubling applied to ReasonCode.
                oStr.Append(this.mItem.SQLEx.ToString());
            }
            return oStr.ToString();
        }
        #endregion
        #endregion
    }
}
