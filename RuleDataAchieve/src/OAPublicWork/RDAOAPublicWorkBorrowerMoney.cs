/*
 * Builds stored-procedure calls for money-borrowing records from the entity in Item. A caller sets
 * Item, calls SQLParamters with an operation, and gets a DbParamters holding the procedure name,
 * the list of parameter names that procedure takes, and one parameter per entity field. Filter
 * also carries the caller's SQLEx text as one extra parameter.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;

namespace RuleDataAchieve.OAPublicWork
{
    public class RDAOAPublicWorkBorrowerMoney
    {
        /// <summary>
        /// Backing field for Item, read directly by GetFilterFields.
        /// </summary>
        DBComTables.OAPublicWork.TbOAPublicWorkBorrowerMoney mItem;
        public RDAOAPublicWorkBorrowerMoney()
        {
            // Ensures Item is not null after construction, so field reads in SQLParamters succeed
            // until a caller assigns null.
            Item = new DBComTables.OAPublicWork.TbOAPublicWorkBorrowerMoney();
        }

        public DBComTables.OAPublicWork.TbOAPublicWorkBorrowerMoney Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        /// Reads every field of Item, so all of them should hold the intended values before the
        /// call.
        /// </summary>
        public KernelDev.DataAccess.DbParamters SQLParamters(RuleDataAchieve.DbParamtersEnum Type)
        {
            StringBuilder stb = new StringBuilder("");
            KernelDev.DataAccess.DbParamters dbP = new KernelDev.DataAccess.DbParamters();
            string CmdCondition = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    dbP.CommandText = "Proc_OAPublicWork_BorrowerMoney_Insert";
                    dbP.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert lists twelve names without @InfoId; Update below puts @InfoId first
                    // for thirteen.
                    dbP.ProcParamters = "@Tb_WorkFlow_FlowSort_InfoId,@UserCode,@PayMethod,@BorrowerMoney,@AskForDate,@HowUse,@Mark,@DocumentUrl,@IsCheckOver,@Title,@UseDepart,@UseUser";
                    break;
                case DbParamtersEnum.Update:
                    dbP.CommandText = "Proc_OAPublicWork_BorrowerMoney_Update";
                    dbP.CommandType = System.Data.CommandType.StoredProcedure;
                    dbP.ProcParamters = "@InfoId,@Tb_WorkFlow_FlowSort_InfoId,@UserCode,@PayMethod,@BorrowerMoney,@AskForDate,@HowUse,@Mark,@DocumentUrl,@IsCheckOver,@Title,@UseDepart,@UseUser";
                    break;
                case DbParamtersEnum.Delete:
                    dbP.CommandText = "Proc_OAPublicWork_BorrowerMoney_Delete";
                    dbP.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete names only @InfoId, so Item.InfoId alone selects the row.
                    dbP.ProcParamters = "@InfoId";
                    break;
                case DbParamtersEnum.Filter:
                    dbP.CommandText = "Proc_OAPublicWork_BorrowerMoney_Filter";
                    dbP.CommandType = System.Data.CommandType.StoredProcedure;
                    dbP.ProcParamters = "@SQLEx";
                    // SQLEx is added only on this path; a null Item.SQLEx becomes an empty string.
                    CmdCondition = GetFilterFields();
                    dbP.Add("SQLEx", CmdCondition, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    // UpdateState sets no procedure, so only the field parameters below end up in
                    // the result.
                    break;
            }

            // Field parameters are added after the switch for every Type.
            dbP.Add("InfoId", Item.InfoId, System.Data.SqlDbType.Int);
            dbP.Add("Tb_WorkFlow_FlowSort_InfoId", Item.Tb_WorkFlow_FlowSort_InfoId, System.Data.SqlDbType.Int);
            dbP.Add("UserCode", Item.UserCode, 20);
            dbP.Add("PayMethod", Item.PayMethod, 20);
            // BorrowerMoney is passed as SqlDbType.Decimal, while string fields such as
            // IsCheckOver and Title pass a number instead of a type.
            dbP.Add("BorrowerMoney", Item.BorrowerMoney, System.Data.SqlDbType.Decimal);
            dbP.Add("AskForDate", Item.AskForDate, System.Data.SqlDbType.DateTime);
            dbP.Add("HowUse", Item.HowUse, 500);
            dbP.Add("Mark", Item.Mark, System.Data.SqlDbType.Text);
            dbP.Add("DocumentUrl", Item.DocumentUrl, 1000);
            dbP.Add("IsCheckOver", Item.IsCheckOver, 1000);
            dbP.Add("Title", Item.Title, 1000);
            dbP.Add("UseDepart", Item.UseDepart, 1000);
            dbP.Add("UseUser", Item.UseUser, 1000);
            return dbP;
        }

        /// <summary>
        /// Returns Item.SQLEx as text, or an empty string when it is null.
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
