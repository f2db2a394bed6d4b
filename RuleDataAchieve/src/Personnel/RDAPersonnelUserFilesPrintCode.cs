/*
 * Builds stored-procedure calls for personnel file print-code rows from Item. Insert and Update
 * share one list of all seven fields, and Delete names only @UserFilesPrintCode. SQLParamters adds
 * the seven fields for every kind. For Filter, GetFilterFields builds @SQLEx from the code, with
 * its quotes doubled, followed by SQLEx.
 */
using System;
using System.Text;
using DBComTables.Personnel;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Personnel
{
    /// <summary>
    /// 人员档案打印编号与数据库之间的联系
    /// </summary>
    public class RDAPersonnelUserFilesPrintCode
    {
        TbPersonnelUserFilesPrintCode mItem;
        public RDAPersonnelUserFilesPrintCode()
        {
            // Gives the methods a non-null row to read; a null Item makes them throw.
            Item = new TbPersonnelUserFilesPrintCode();
        }

        /// <summary>
        /// 人员档案打印编号数据
        /// </summary>
        public TbPersonnelUserFilesPrintCode Item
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

            // Insert and Update use identical lists; they differ only in the procedure they call.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Paramters.CommandText = "Proc_Personnel_UserFilesPrintCode_Insert";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@UserFilesPrintCode,@UserFilesPrintName,@UserFilesPrintNum,@UserFilesPrintDate,@UserFilesPrintUser,@UserFilesPrintUserCode,@UserFilesPrintType";
                    break;
                case DbParamtersEnum.Update:
                    Paramters.CommandText = "Proc_Personnel_UserFilesPrintCode_Update";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@UserFilesPrintCode,@UserFilesPrintName,@UserFilesPrintNum,@UserFilesPrintDate,@UserFilesPrintUser,@UserFilesPrintUserCode,@UserFilesPrintType";
                    break;
                // Delete names only the code string, though all seven fields are still added
                // below.
                case DbParamtersEnum.Delete:
                    Paramters.CommandText = "Proc_Personnel_UserFilesPrintCode_Delete";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@UserFilesPrintCode";
                    break;
                // SQLEx is added only for Filter, before the field parameters.
                case DbParamtersEnum.Filter:
                    Paramters.CommandText = "Proc_Personnel_UserFilesPrintCode_Filter";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@SQLEx";
                    mFilterFields = GetFilterFields();
                    Paramters.Add("SQLEx", mFilterFields, 1000);
                    break;
                // UpdateState sets no procedure or list; the result holds the field parameters
                // alone.
                case DbParamtersEnum.UpdateState:

                    break;

            }


            // String fields pass numbers (50, 100, 50, 30, 20); only UserFilesPrintNum and
            // UserFilesPrintDate take a SqlDbType.
            Paramters.Add("UserFilesPrintCode", Item.UserFilesPrintCode, 50);
            Paramters.Add("UserFilesPrintName", Item.UserFilesPrintName, 100);
            Paramters.Add("UserFilesPrintNum", Item.UserFilesPrintNum, System.Data.SqlDbType.Int);
            Paramters.Add("UserFilesPrintDate", Item.UserFilesPrintDate, System.Data.SqlDbType.DateTime);
            Paramters.Add("UserFilesPrintUser", Item.UserFilesPrintUser, 50);
            Paramters.Add("UserFilesPrintUserCode", Item.UserFilesPrintUserCode, 30);
            Paramters.Add("UserFilesPrintType", Item.UserFilesPrintType, 20);
         
            return Paramters;
        }

        /// <summary>
        /// 获得过滤串
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder SBFields = new StringBuilder("");//SQL输入数据串

            // A null code adds nothing, but an empty string still adds a condition. Code A'1
            // becomes " And Tb_Personnel_UserFilesPrintCode.UserFilesPrintCode='A''1'", each
            // single quote doubled so the value stays inside the SQL literal.
            if (mItem.UserFilesPrintCode != null)
            {
                SBFields.Append(" And Tb_Personnel_UserFilesPrintCode.UserFilesPrintCode='" + this.mItem.UserFilesPrintCode.ToString().Replace("'", "''") + "'");
            }

            // SQLEx text follows the code condition; with a null code and a null SQLEx the result
            // is empty.
            if (mItem.SQLEx != null)
            {
                SBFields.Append(this.mItem.SQLEx.ToString());
            }
            return SBFields.ToString();
        }

    }
}
