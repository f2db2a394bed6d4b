/*
 * Builds the stored-procedure call description for the conference-resource table from the single
 * row object held in Item. SQLParamters picks a procedure name and a comma-separated procedure
 * parameter list for the requested operation. It then adds a parameter for every column of Item
 * whatever the operation, so callers fill Item's fields before calling it. For Filter it first
 * adds SQLEx from GetFilterFields, which here passes the row's SQLEx text through unchanged.
 */
using DBComTables.OAPublicWork;
using KernelDev.DataAccess;
using System;
using System.Data;
using System.Text;

namespace RuleDataAchieve.OAPublicWork
{
    /// <summary>
    /// 【规则层】：数据表:Tb_OAPublicWork_ConferenceResource(会议室资源申请表)
    /// </summary>
    public class RDAOAPublicWorkConferenceResource
    {
        /// <summary>
        /// Backing field shared by Item and GetFilterFields; the constructor fills it so
        /// SQLParamters can read columns without a null check.
        /// </summary>
        private TbOAPublicWorkConferenceResource mItem;

        public RDAOAPublicWorkConferenceResource()
        {
            Item = new TbOAPublicWorkConferenceResource();
        }

        public TbOAPublicWorkConferenceResource Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        /// Reads Item on every call, so an Item set to null throws as soon as the column parameters
        /// are added.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sb = new StringBuilder("");
            DbParamters para = new DbParamters();
            string _FilterFields = "";
            switch (Type)
            {
                // Insert lists no @InfoId, while Update and Delete start with it; InfoId is still
                // added below for every case.
                case DbParamtersEnum.Insert:
                    para.CommandText = "Proc_OAPublicWork_ConferenceResource_Insert";
                    para.CommandType = CommandType.StoredProcedure;
                    para.ProcParamters = "@ConferenceName,@ConferencePlace,@ConferenceMj,@ConferenceHowMany,@ConferenceThing,@ConferencePrice,@ConferencePassWord,@Mark";
                    break;
                case DbParamtersEnum.Update:
                    para.CommandText = "Proc_OAPublicWork_ConferenceResource_Update";
                    para.CommandType = CommandType.StoredProcedure;
                    para.ProcParamters = "@InfoId,@ConferenceName,@ConferencePlace,@ConferenceMj,@ConferenceHowMany,@ConferenceThing,@ConferencePrice,@ConferencePassWord,@Mark";
                    break;
                case DbParamtersEnum.Delete:
                    para.CommandText = "Proc_OAPublicWork_ConferenceResource_Delete";
                    para.CommandType = CommandType.StoredProcedure;
                    para.ProcParamters = "@InfoId";
                    break;
                // SQLEx is added only for Filter, and before the column parameters.
                case DbParamtersEnum.Filter:
                    para.CommandText = "Proc_OAPublicWork_ConferenceResource_Filter";
                    para.CommandType = CommandType.StoredProcedure;
                    para.ProcParamters = "@SQLEx";
                    _FilterFields = GetFilterFields();
                    para.Add("SQLEx", _FilterFields, 1000);
                    break;
                // UpdateState sets no command text, command type or parameter list, so the result
                // carries only the column parameters added below.
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // These nine Add calls run for every Type, so the cases above differ only in
            // CommandText, CommandType and ProcParamters.
            para.Add("InfoId", Item.InfoId, SqlDbType.Int);
            para.Add("ConferenceName", Item.ConferenceName, 100);
            para.Add("ConferencePlace", Item.ConferencePlace, 100);
            para.Add("ConferenceMj", Item.ConferenceMj, 20);
            para.Add("ConferenceHowMany", Item.ConferenceHowMany, 20);
            para.Add("ConferenceThing", Item.ConferenceThing, 100);
            para.Add("ConferencePrice", Item.ConferencePrice, 20);
            para.Add("ConferencePassWord", Item.ConferencePassWord, 100);
            para.Add("Mark", Item.Mark, 1000);
            return para;
        }

        /// <summary>
        /// 取得过滤字串
        /// </summary>
        /// <returns>过滤字串</returns>
        private string GetFilterFields()
        {
            StringBuilder sb = new StringBuilder("");
            // A null SQLEx yields an empty string rather than null, so the SQLEx parameter always
            // receives a string.
            if (mItem.SQLEx != null)
            {
                sb.Append(mItem.SQLEx.ToString());
            }
            return sb.ToString();
        }
    }
}
