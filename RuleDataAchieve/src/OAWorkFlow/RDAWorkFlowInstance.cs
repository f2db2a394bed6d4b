/*
 * Builds stored-procedure calls for workflow instance rows from Item. SQLParamters chooses a
 * procedure by operation kind, sets its @-name list, and then adds the thirteen Item fields for
 * every kind. Insert is the only list naming @CompleteDay. Update and OAWorkFlowUpdate share one
 * list that starts with @InfoId. For Filter, GetFilterFields builds @SQLEx from InfoId and SQLEx.
 */
using System;
using System.Text;
using DBComTables.OAWorkFlow;
using KernelDev.DataAccess;

namespace RuleDataAchieve.OAWorkFlow
{
    /// <summary>
    /// 流程实例表
    /// </summary>
    public class RDAWorkFlowInstance
    {
        TbWorkFlowInstance mItem;
        public RDAWorkFlowInstance()
        {
            // Gives the methods a non-null row; setting Item to null makes their field reads
            // throw.
            Item = new TbWorkFlowInstance();
        }

       
        /// <summary>
        /// 流程实例数据
        /// </summary>
        public TbWorkFlowInstance Item
        {
            get { return this.mItem; }
            set { this.mItem = value; }
        }


        /// <summary>
        /// 获得对应数据集
        /// </summary>
        /// <param name="Type">参数类别</param>
        /// <returns>对应数据集</returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SBFields = new StringBuilder("");//SQL输入数据串

            DbParamters Paramters = new DbParamters();
            string mFilterFields = "";

            // Insert omits @InfoId but ends with @CompleteDay, which the update lists do not name.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Paramters.CommandText = "Proc_WorkFlow_Instance_Insert";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@InstanceId,@Tb_Dictionary_InstanceType_DictionaryCode,@InstanceMark,@NoticeMsg,@NoticeMail,@NoticePhone,@NoticeHaveDeal,@NoticeStartDeal,@NoticeOtherUser,@IsComplete,@IsSuccess,@CompleteDay";
                    break;
                case DbParamtersEnum.Update:
                    Paramters.CommandText = "Proc_WorkFlow_Instance_Update";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@InfoId,@InstanceId,@Tb_Dictionary_InstanceType_DictionaryCode,@InstanceMark,@NoticeMsg,@NoticeMail,@NoticePhone,@NoticeHaveDeal,@NoticeStartDeal,@NoticeOtherUser,@IsComplete,@IsSuccess";
                    break;
                // OAWorkFlowUpdate sends the same list as Update, but to the InsUpdate procedure.
                case DbParamtersEnum.OAWorkFlowUpdate:
                    Paramters.CommandText = "Proc_WorkFlow_Instance_InsUpdate";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@InfoId,@InstanceId,@Tb_Dictionary_InstanceType_DictionaryCode,@InstanceMark,@NoticeMsg,@NoticeMail,@NoticePhone,@NoticeHaveDeal,@NoticeStartDeal,@NoticeOtherUser,@IsComplete,@IsSuccess";
                    break;
                case DbParamtersEnum.Delete:
                    Paramters.CommandText = "Proc_WorkFlow_Instance_Delete";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@InfoId";
                    break;
                // SQLEx is added only here and before the field parameters.
                case DbParamtersEnum.Filter:
                    Paramters.CommandText = "Proc_WorkFlow_Instance_Filter";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@SQLEx";
                    mFilterFields = GetFilterFields();
                    Paramters.Add("SQLEx", mFilterFields, 1000);
                    break;
                // UpdateState, like any unlisted kind, sets no procedure; only field parameters
                // are returned.
                case DbParamtersEnum.UpdateState:

                    break;

            }


            // Added for every kind; the six Notice flags, IsComplete and IsSuccess all travel as
            // SqlDbType.Int.
            Paramters.Add("InfoId", Item.InfoId, System.Data.SqlDbType.Int);
            Paramters.Add("InstanceId", Item.InstanceId, System.Data.SqlDbType.Int);
            Paramters.Add("Tb_Dictionary_InstanceType_DictionaryCode", Item.Tb_Dictionary_InstanceType_DictionaryCode, 20);
            // InstanceMark passes 2000, the largest numeric argument in this class; the
            // instance-type code passes 20.
            Paramters.Add("InstanceMark", Item.InstanceMark, 2000);
            Paramters.Add("NoticeMsg", Item.NoticeMsg, System.Data.SqlDbType.Int);
            Paramters.Add("NoticeMail", Item.NoticeMail, System.Data.SqlDbType.Int);
            Paramters.Add("NoticePhone", Item.NoticePhone, System.Data.SqlDbType.Int);
            Paramters.Add("NoticeHaveDeal", Item.NoticeHaveDeal, System.Data.SqlDbType.Int);
            Paramters.Add("NoticeStartDeal", Item.NoticeStartDeal, System.Data.SqlDbType.Int);
            Paramters.Add("NoticeOtherUser", Item.NoticeOtherUser, System.Data.SqlDbType.Int);
            Paramters.Add("IsComplete", Item.IsComplete, System.Data.SqlDbType.Int);
            Paramters.Add("IsSuccess", Item.IsSuccess, System.Data.SqlDbType.Int);
            // CompleteDay is added for all kinds but named only in the Insert list.
            Paramters.Add("CompleteDay", Item.CompleteDay, System.Data.SqlDbType.DateTime);
            return Paramters;
        }

        /// <summary>
        /// 获得过滤串
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder SBFields = new StringBuilder("");//SQL输入数据串

            // InfoId 12 gives " And Tb_WorkFlow_Instance.InfoId='12'"; InfoId 0 gives nothing.
            if (mItem.InfoId != 0)
            {
                SBFields.Append(" And Tb_WorkFlow_Instance.InfoId='" + this.mItem.InfoId.ToString() + "'");
            }

            // SQLEx text is appended after the InfoId condition; with neither present the result
            // is empty.
            if (mItem.SQLEx != null)
            {
                SBFields.Append(this.mItem.SQLEx.ToString());
            }
            return SBFields.ToString();
        }

    }
}
