/*
 * Builds stored procedure call descriptions for prepaid temporary card charge detail records. Item
 * holds one record; SQLParamters sets the procedure and its parameter name list by request type,
 * then adds all ten record fields. Two request types, Filter and ListFilter, send the same SQLEx
 * text from GetFilterFields to different procedures. That text is built from Item.InfoCode and
 * Item.SQLEx.
 */
using DBComTables.TELTEVIA;
using KernelDev.DataAccess;
using System;
using System.Linq;
using System.Text;
using System.Data;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// 数据访问组件：临时卡预存收费明细表
    /// </summary>
    public class RDAHSPRTemporaryCarPrecostsDetail
    {

        /// <summary>
        /// Record read by SQLParamters and GetFilterFields; it must be filled, and not null, before
        /// the call.
        /// </summary>
        private TbHSPRTemporaryCarPrecostsDetail mItem;
        /// <summary>
        /// 数据访问组件：临时卡预存收费明细表
        /// </summary>
        public RDAHSPRTemporaryCarPrecostsDetail()
        {
            // Starts with an empty record so Item holds a record from construction on.
            this.Item = new TbHSPRTemporaryCarPrecostsDetail();
        }
        public TbHSPRTemporaryCarPrecostsDetail Item
        {
            set
            {
                mItem = value;
            }
            get
            {
                return mItem;
            }
        }

        /// <summary>
        /// 得到SQL存储过程的参数
        /// </summary>
        /// <param name="Type">类别</param>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sb = new StringBuilder("");
            DbParamters dp = new DbParamters();
            string SQLEx = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert: //实例化插入过程
                    // Insert and update name all ten fields; delete needs only @InfoCode.
                    dp.CommandText = "Proc_HSPR_TemporaryCarPrecostsDetail_Insert";
                    dp.CommandType = CommandType.StoredProcedure;
                    dp.ProcParamters = "@InfoCode,@CardID,@CardType,@GoName,@CommID,@OverTime,@OutTime,@CarNumber,@Money,@IssueDate";
                    break;
                case DbParamtersEnum.Update: //实例化更新过程
                    dp.CommandText = "Proc_HSPR_TemporaryCarPrecostsDetail_Update";
                    dp.CommandType = CommandType.StoredProcedure;
                    dp.ProcParamters = "@InfoCode,@CardID,@CardType,@GoName,@CommID,@OverTime,@OutTime,@CarNumber,@Money,@IssueDate";
                    break;
                case DbParamtersEnum.Delete: //实例化删除过程
                    dp.CommandText = "Proc_HSPR_TemporaryCarPrecostsDetail_Delete";
                    dp.CommandType = CommandType.StoredProcedure;
                    dp.ProcParamters = "@InfoCode";
                    break;
                case DbParamtersEnum.Filter: //实例化过虑
                    dp.CommandText = "Proc_HSPR_TemporaryCarPrecostsDetail_Filter";
                    dp.CommandType = CommandType.StoredProcedure;
                    dp.ProcParamters = "@SQLEx";
                    // The filter text comes from Item and is added before the record fields.
                    SQLEx = this.GetFilterFields();
                    dp.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.ListFilter: //实例化过虑
                    // ListFilter sends the same filter text as Filter, but to a different
                    // procedure.
                    dp.CommandText = "Proc_HSPR_TemporaryCarPrecostsMaxDateDetail_Filter";
                    dp.CommandType = CommandType.StoredProcedure;
                    dp.ProcParamters = "@SQLEx";
                    SQLEx = this.GetFilterFields();
                    dp.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState: //实例化状态更新过程

                    break;
            }
            // These run for every request type. The key is passed as a uniqueidentifier and Money
            // as the SQL money type.
            dp.Add("InfoCode", Item.InfoCode, SqlDbType.UniqueIdentifier);
            dp.Add("CardID", Item.CardID, 50);
            dp.Add("CardType", Item.CardType, 50);
            dp.Add("GoName", Item.GoName, 50);
            dp.Add("Money",Item.Money,SqlDbType.Money);
            dp.Add("CommID", Item.CommID, 50);
            dp.Add("OverTime", Item.OverTime, SqlDbType.DateTime);
            dp.Add("OutTime", Item.OutTime, SqlDbType.DateTime);
            dp.Add("CarNumber", Item.CarNumber, 50);
            dp.Add("IssueDate", Item.IssueDate, SqlDbType.DateTime);
            return dp;
        }
        /// <summary>
        /// 获取过虑字段
        /// </summary>
        /// <returns>过虑字段</returns>
        private string GetFilterFields()
        {
            StringBuilder sb = new StringBuilder("");
            // The clause names the column together with its table,
            // Tb_HSPR_TemporaryCarPrecostsDetail.InfoCode, and doubles any single quote in the
            // value. Example: with SQLEx " And CommID=7", the result is the InfoCode clause
            // followed by " And CommID=7".
            if (mItem.InfoCode != null)
                sb.Append(" And Tb_HSPR_TemporaryCarPrecostsDetail.InfoCode='" + mItem.InfoCode.ToString().Replace("'", "''") + "'");
            if (mItem.SQLEx != null)
                sb.Append(mItem.SQLEx.ToString());
            return sb.ToString();
        }

    }
}
