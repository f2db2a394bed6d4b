/*
 * Builds the stored-procedure call for one conference record held in Item. SQLParamters picks the
 * procedure and ordered parameter-name list for the requested kind, then always adds Item's seven
 * fields. The key is sent under the name ConferID but read from Item.ConfID and filtered on the
 * ConfID column. Filter also sends SQLEx, which GetFilterFields builds from that key and
 * Item.SQLEx.
 */
using System;
using System.Linq;
using System.Text;

using System.Data;

using KernelDev.DataAccess;
using DBComTables.TELTEVIA ;

namespace RuleDataAchieve.HSPR
{
    public class RDAHSPROwnersCoConference
    {
        //公有操作字段
        private TbHSPROwnersCoConference mItem;

        public RDAHSPROwnersCoConference()
        {
            // Item starts as a fresh record; setting it to null makes SQLParamters and
            // GetFilterFields throw.
            this.Item = new TbHSPROwnersCoConference();
        }

        /// <summary>
        /// 操作对象数据
        /// </summary>
        public TbHSPROwnersCoConference Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        /// 导出的SQL语句
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            #region 定义参数

            StringBuilder SQLEx = new StringBuilder("");
            DbParamters _dbParamers = new DbParamters();
            string Str = "";
            #endregion
            // UpdateState and kinds without a case set no procedure; only the seven field
            // parameters are added.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    _dbParamers.CommandText = "Proc_HSPR_OwnersCoConference_Insert";
                    _dbParamers.CommandType = CommandType.StoredProcedure;
                    //业务对象中仅仅保留需要使用的字段及其参数
                    _dbParamers.ProcParamters = "@OCDayID,@ConfName,@ConfDate,@Moderator,@Participants,@ConfContent";
                    break;
                case DbParamtersEnum.Update:
                    _dbParamers.CommandText = "Proc_HSPR_OwnersCoConference_Update";
                    _dbParamers.CommandType = CommandType.StoredProcedure;
                    _dbParamers.ProcParamters = "@ConferID,@OCDayID,@ConfName,@ConfDate,@Moderator,@Participants,@ConfContent";
                    break;
                case DbParamtersEnum.Delete:
                    _dbParamers.CommandText = "Proc_HSPR_OwnersCoConference_Delete";
                    _dbParamers.CommandType = CommandType.StoredProcedure;
                    _dbParamers.ProcParamters = "@ConferID";
                    break;
                case DbParamtersEnum.Filter:
                    _dbParamers.CommandText = "Proc_HSPR_OwnersCoConference_Filter";
                    _dbParamers.CommandType = CommandType.StoredProcedure;
                    _dbParamers.ProcParamters = "@SQLEx";
                    Str = GetFilterFields();
                    _dbParamers.Add("SQLEx", Str, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }


            // Parameter name ConferID, value Item.ConfID; ProcParamters above must keep using
            // @ConferID for the two to match.
            _dbParamers.Add("ConferID", Item.ConfID, SqlDbType.BigInt);
            _dbParamers.Add("OCDayID", Item.OCDayID, SqlDbType.BigInt);
            _dbParamers.Add("ConfName", Item.ConfName, 50);
            _dbParamers.Add("ConfDate", Item.ConfDate, SqlDbType.DateTime);
            _dbParamers.Add("Moderator", Item.Moderator, 20);
            _dbParamers.Add("Participants", Item.Participants, 400);
            // ConfContent is sent as NText, with no size argument, unlike the shorter text fields.
            _dbParamers.Add("ConfContent", Item.ConfContent, SqlDbType.NText);
   
            return _dbParamers;
        }


        /// <summary>
        /// 获取查询SQL过滤条件
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder SQLEx = new StringBuilder("");
            #region 查询语句
            // A ConfID of 0 adds no key condition; 12 gives " And ConfID='12'".
            if (this.mItem.ConfID != 0)
            {
                SQLEx.Append(" And ConfID='" + this.mItem.ConfID + "'");
            }
            // Item.SQLEx is appended verbatim; with no key and no SQLEx the filter is an empty
            // string.
            if (this.mItem.SQLEx != null)
            {
                SQLEx.Append(this.mItem.SQLEx);
            }
            #endregion
            return SQLEx.ToString();
        }



    }
}
