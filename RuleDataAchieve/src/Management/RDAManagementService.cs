/*
 * Builds the stored-procedure call for a TbManagementService row, keyed by the string ServiceCode.
 * SQLParamters picks insert, update, delete or filter and sets the matching ProcParamters name
 * list. It then adds all twenty service fields for every operation. For Filter, GetFilterFields
 * turns ServiceCode and SQLEx into the SQLEx condition string. There is no DeleteMain case, and
 * the item must be filled before building.
 */
using System;
using System.Data;
using System.Text;
using DBComTables.Management;
using KernelDev.DataAccess;


namespace RuleDataAchieve.Management
{
    /// <summary>
    /// 数据库访问类
    /// </summary>
    public class RDAManagementService
    {
        //数据层项
        private TbManagementService mItem;
        /// <summary>
        /// Creates a fresh TbManagementService so SQLParamters has an item to read from the start.
        /// </summary>
        public RDAManagementService()
        {
            Item = new TbManagementService();
        }

        /// <summary>
        /// 数据项
        /// </summary>
        public TbManagementService Item
        {
            get
            {
                return mItem;
            }
            // Assign the service to act on here first, because the builders read mItem when they
            // run.
            set
            {
                mItem = value;
            }
        }

        #region Parma
        /// <summary>
        /// 参数映射
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder mSQLStr = new StringBuilder("");
            DbParamters mDbParamters = new DbParamters();
            string mSQlEx = "";
            // Insert and Update share the twenty-name list, and Delete names only @ServiceCode.
            // DeleteMain and UpdateState set no procedure.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    mDbParamters.CommandText = "Proc_Management_Service_Insert";
                    mDbParamters.CommandType = CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@ServiceCode,@OrganCode,@CommID,@Sort,@TypeCode,@ServiceName,@Adv,@Intro,@ServiceStartDate,@ServiceEndDate,@CorpStanID,@CostUnit,@ServiceTel,@SupplierCode,@ServiceUrl,@Memo,@ServiceState,@IsPublish,@CommIDs,@CommNames";
                    break;
                case DbParamtersEnum.Update:
                    mDbParamters.CommandText = "Proc_Management_Service_Update";
                    mDbParamters.CommandType = CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@ServiceCode,@OrganCode,@CommID,@Sort,@TypeCode,@ServiceName,@Adv,@Intro,@ServiceStartDate,@ServiceEndDate,@CorpStanID,@CostUnit,@ServiceTel,@SupplierCode,@ServiceUrl,@Memo,@ServiceState,@IsPublish,@CommIDs,@CommNames";
                    break;
                case DbParamtersEnum.Delete:
                    mDbParamters.CommandText = "Proc_Management_Service_Delete";
                    mDbParamters.CommandType = CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@ServiceCode";
                    break;
                // The composed condition is added first and is the only name in Filter's list.
                case DbParamtersEnum.Filter:
                    mDbParamters.CommandText = "Proc_Management_Service_Filter";
                    mDbParamters.CommandType = CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@SQLEx";
                    mSQlEx = GetFilterFields();
                    mDbParamters.Add("SQLEx", mSQlEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // All twenty fields are added for every Type, in the order of the insert and update
            // list.
            mDbParamters.Add("ServiceCode", mItem.ServiceCode, 36);
            mDbParamters.Add("OrganCode", mItem.OrganCode, 36);
            mDbParamters.Add("CommID", mItem.CommID, 36);
            mDbParamters.Add("Sort", mItem.Sort, SqlDbType.Int);
            mDbParamters.Add("TypeCode", mItem.TypeCode, 36);
            mDbParamters.Add("ServiceName", mItem.ServiceName, 36);
            // Adv, Intro, ServiceUrl, Memo, CommIDs and CommNames use 3999 as the third argument,
            // and the short code and name fields use 36.
            mDbParamters.Add("Adv", mItem.Adv, 3999);
            mDbParamters.Add("Intro", mItem.Intro, 3999);
            // ServiceStartDate and ServiceEndDate go as DateTime, CorpStanID as BigInt and Sort as
            // Int. The rest use the numeric form.
            mDbParamters.Add("ServiceStartDate", mItem.ServiceStartDate, SqlDbType.DateTime);
            mDbParamters.Add("ServiceEndDate", mItem.ServiceEndDate, SqlDbType.DateTime);
            mDbParamters.Add("CorpStanID", mItem.CorpStanID, SqlDbType.BigInt);
            mDbParamters.Add("CostUnit", mItem.CostUnit, 36);
            mDbParamters.Add("ServiceTel", mItem.ServiceTel, 36);
            mDbParamters.Add("SupplierCode", mItem.SupplierCode, 36);
            mDbParamters.Add("ServiceUrl", mItem.ServiceUrl, 3999);
            mDbParamters.Add("Memo", mItem.Memo, 3999);
            mDbParamters.Add("ServiceState", mItem.ServiceState, 36);
            mDbParamters.Add("IsPublish", mItem.IsPublish, 36);
            // CommIDs and CommNames go as single string values, next to the single CommID above.
            mDbParamters.Add("CommIDs", mItem.CommIDs, 3999);
            mDbParamters.Add("CommNames", mItem.CommNames, 3999);
            return mDbParamters;
        }

        /// <summary>
        /// 数据过滤
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder mSQLStr = new StringBuilder("");
            // Any non-null ServiceCode, empty included, adds " And ServiceCode='...'" with inner
            // quotes doubled, so ab'c becomes 'ab''c'.
            if (mItem.ServiceCode != null)
            {
                mSQLStr.Append(" And ServiceCode='" + mItem.ServiceCode.ToString().Replace("'", "''") + "'");
            }
            // SQLEx is appended as given after the ServiceCode condition. With both null, the
            // filter string is empty.
            if (mItem.SQLEx != null)
            {
                mSQLStr.Append(mItem.SQLEx.ToString());
            }
            return mSQLStr.ToString();
        }
        #endregion
    }
}
