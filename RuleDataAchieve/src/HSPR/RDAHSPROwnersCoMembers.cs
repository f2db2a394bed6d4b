/*
 * Builds the stored-procedure call for one member record held in Item, linked to an OCDayID.
 * SQLParamters picks the procedure and ordered parameter-name list for the requested kind, then
 * always adds Item's twelve fields. Most of these are text, including Age and IDnumber, each
 * passed with a numeric third argument. Filter also sends SQLEx, which GetFilterFields builds from
 * MemberID and Item.SQLEx.
 */
using System;
using System.Linq;
using System.Text;

using System.Data;

using KernelDev.DataAccess;
using DBComTables.TELTEVIA ;

namespace RuleDataAchieve.HSPR
{
    public class RDAHSPROwnersCoMembers
    {
        //公有操作字段
        private TbHSPROwnersCoMembers mItem;

        public RDAHSPROwnersCoMembers()
        {
            // Item starts as a fresh record; assigning null later makes both methods throw on
            // their first field read.
            this.Item = new TbHSPROwnersCoMembers();
        }

        /// <summary>
        /// 操作对象数据
        /// </summary>
        public TbHSPROwnersCoMembers Item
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
            // UpdateState and kinds without a case set no procedure; only the twelve field
            // parameters are added.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    _dbParamers.CommandText = "Proc_HSPR_OwnersCoMembers_Insert";
                    _dbParamers.CommandType = CommandType.StoredProcedure;
                    //业务对象中仅仅保留需要使用的字段及其参数
                    _dbParamers.ProcParamters = "@OCDayID,@MemberName,@Sex,@Education,@Age,@Political,@Duty,@IDnumber,@Telephone,@WorkUnit,@PersonalProfile";
                    break;
                case DbParamtersEnum.Update:
                    _dbParamers.CommandText = "Proc_HSPR_OwnersCoMembers_Update";
                    _dbParamers.CommandType = CommandType.StoredProcedure;
                    _dbParamers.ProcParamters = "@MemberID,@OCDayID,@MemberName,@Sex,@Education,@Age,@Political,@Duty,@IDnumber,@Telephone,@WorkUnit,@PersonalProfile";
                    break;
                case DbParamtersEnum.Delete:
                    _dbParamers.CommandText = "Proc_HSPR_OwnersCoMembers_Delete";
                    _dbParamers.CommandType = CommandType.StoredProcedure;
                    _dbParamers.ProcParamters = "@MemberID";
                    break;
                case DbParamtersEnum.Filter:
                    _dbParamers.CommandText = "Proc_HSPR_OwnersCoMembers_Filter";
                    _dbParamers.CommandType = CommandType.StoredProcedure;
                    _dbParamers.ProcParamters = "@SQLEx";
                    Str = GetFilterFields();
                    _dbParamers.Add("SQLEx", Str, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }


            // All twelve values are added whatever the kind; ProcParamters lists the ones each
            // procedure call names.
            _dbParamers.Add("MemberID", Item.MemberID, SqlDbType.BigInt);
            _dbParamers.Add("OCDayID", Item.OCDayID, SqlDbType.BigInt);
            _dbParamers.Add("MemberName", Item.MemberName, 20);
            _dbParamers.Add("Sex", Item.Sex, 10);
            _dbParamers.Add("Education", Item.Education, 20);
            // Age is sent as text through the numeric-argument overload, not as a number type.
            _dbParamers.Add("Age", Item.Age, 20);
            _dbParamers.Add("Political", Item.Political, 20);
            _dbParamers.Add("Duty", Item.Duty, 20);
            _dbParamers.Add("IDnumber", Item.IDnumber, 30);
            _dbParamers.Add("Telephone", Item.Telephone, 20);
            _dbParamers.Add("WorkUnit", Item.WorkUnit, 50);
            _dbParamers.Add("PersonalProfile", Item.PersonalProfile, 200);
   
            return _dbParamers;
        }


        /// <summary>
        /// 获取查询SQL过滤条件
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder SQLEx = new StringBuilder("");
            #region 查询语句
            // A MemberID of 0 adds no key condition; 9 gives " And MemberID=9" with no quotes.
            if (this.mItem.MemberID != 0)
            {
                SQLEx.Append(" And MemberID=" + this.mItem.MemberID  );
            }
            // Item.SQLEx follows verbatim; with no key and a null SQLEx the filter is an empty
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
