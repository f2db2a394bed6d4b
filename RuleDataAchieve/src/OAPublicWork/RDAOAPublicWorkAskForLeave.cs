/*
 * Builds stored-procedure calls for leave-request records from the entity in Item. SQLParamters
 * chooses the procedure and its parameter-name list by operation, adds the SQLEx text only for
 * Filter, and then adds every entity field as a parameter for any operation.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;

namespace RuleDataAchieve.OAPublicWork
{
    public class RDAOAPublicWorkAskForLeave
    {
        /// <summary>
        /// Shared by Item and GetFilterFields, so both see the same entity.
        /// </summary>
        DBComTables.OAPublicWork.TbOAPublicWorkAskForLeave mItem;
        public RDAOAPublicWorkAskForLeave()
        {
            // A fresh entity keeps Item non-null, so SQLParamters can be called before any field
            // is set.
            Item = new DBComTables.OAPublicWork.TbOAPublicWorkAskForLeave();
        }

        public DBComTables.OAPublicWork.TbOAPublicWorkAskForLeave Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        /// Set Item before calling; each call returns a new DbParamters built from the entity's
        /// current values.
        /// </summary>
        public KernelDev.DataAccess.DbParamters SQLParamters(RuleDataAchieve.DbParamtersEnum Type)
        {
            StringBuilder stb = new StringBuilder("");
            KernelDev.DataAccess.DbParamters dbP = new KernelDev.DataAccess.DbParamters();
            string CmdCondition = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    dbP.CommandText = "Proc_OAPublicWork_AskForLeave_Insert";
                    dbP.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert leaves out @InfoId; the Update list below adds it at the front to
                    // pick the row.
                    dbP.ProcParamters = "@Tb_WorkFlow_FlowSort_InfoId,@UserCode,@WhatThing,@Nature,@Days,@StartDate,@EndDate,@Mark,@DocumentUrl,@AskForLeaveUser,@UseDepart";
                    break;
                case DbParamtersEnum.Update:
                    dbP.CommandText = "Proc_OAPublicWork_AskForLeave_Update";
                    dbP.CommandType = System.Data.CommandType.StoredProcedure;
                    dbP.ProcParamters = "@InfoId,@Tb_WorkFlow_FlowSort_InfoId,@UserCode,@WhatThing,@Nature,@Days,@StartDate,@EndDate,@Mark,@DocumentUrl,@AskForLeaveUser,@UseDepart";
                    break;
                case DbParamtersEnum.Delete:
                    dbP.CommandText = "Proc_OAPublicWork_AskForLeave_Delete";
                    dbP.CommandType = System.Data.CommandType.StoredProcedure;
                    // Only @InfoId is named for Delete, so the other fields do not affect which
                    // row it targets.
                    dbP.ProcParamters = "@InfoId";
                    break;
                case DbParamtersEnum.Filter:
                    dbP.CommandText = "Proc_OAPublicWork_AskForLeave_Filter";
                    dbP.CommandType = System.Data.CommandType.StoredProcedure;
                    dbP.ProcParamters = "@SQLEx";
                    // With Item.SQLEx null this passes an empty string as SQLEx.
                    CmdCondition = GetFilterFields();
                    dbP.Add("SQLEx", CmdCondition, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    // No procedure is set for UpdateState; the returned object holds only the
                    // field parameters.
                    break;
            }

            // Added for every Type, including Delete and Filter, whose ProcParamters name fewer of
            // them.
            dbP.Add("InfoId", Item.InfoId, System.Data.SqlDbType.Int);
            dbP.Add("Tb_WorkFlow_FlowSort_InfoId", Item.Tb_WorkFlow_FlowSort_InfoId, System.Data.SqlDbType.Int);
            dbP.Add("UserCode", Item.UserCode, 20);
            dbP.Add("WhatThing", Item.WhatThing, 500);
            dbP.Add("Nature", Item.Nature, 20);
            dbP.Add("Days", Item.Days, 50);
            dbP.Add("StartDate", Item.StartDate, System.Data.SqlDbType.DateTime);
            dbP.Add("EndDate", Item.EndDate, System.Data.SqlDbType.DateTime);
            // Mark is passed as SqlDbType.Text rather than with a number, unlike the other string
            // fields here.
            dbP.Add("Mark", Item.Mark, System.Data.SqlDbType.Text);
            dbP.Add("DocumentUrl", Item.DocumentUrl, 1000);
            dbP.Add("AskForLeaveUser", Item.AskForLeaveUser, 2000);
            dbP.Add("UseDepart", Item.UseDepart, 3999);
            return dbP;
        }

        /// <summary>
        /// Yields the SQLEx text unchanged, or an empty string when it is null; no other field
        /// becomes part of the filter.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder stb = new StringBuilder("");

            if (mItem.SQLEx != null)
            {
                stb.Append(mItem.SQLEx.ToString());
            }

            return stb.ToString();
        }
    }
}
