/*
 * Builds DbParamters for the Proc_Service_InfoDynamic_* stored procedures from the
 * TbServiceInfoDynamic in Item. SQLParamters selects the procedure name and @-name list by
 * operation. It then always appends the six fields InfoID, Heading, IssueDate, InfoSource,
 * InfoContent and TypeCode. In the Filter case it also sends an SQLEx fragment that
 * GetFilterFields composes from InfoID and SQLEx.
 */
using System;
using System.Text;
using System.Data;
using KernelDev.DataAccess;
using DBComTables.Service;
using DBComTables.Common;
namespace RuleDataAchieve.Service
{
    public class RDAServiceInfoDynamic
    {
        /// <summary>
        /// Read directly by GetFilterFields and through Item by SQLParamters. The constructor fills
        /// it, and a null value set later makes SQLParamters throw on its first read.
        /// </summary>
        private TbServiceInfoDynamic mItem;

        public RDAServiceInfoDynamic()
        {
            Item = new TbServiceInfoDynamic();
        }

        /// <summary>
        /// 实体
        /// </summary>
        public TbServiceInfoDynamic Item
        {
            get
            {
                return this.mItem;
            }
            set
            {
                this.mItem = value;
            }
        }

        /// <summary>
        /// 操作参数集
        /// </summary>
        /// <param name="Type">参数类型</param>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQLStr = new StringBuilder("");
            DbParamters Paramters = new DbParamters();
            // Insert and Update share one six-name list in the same order as the Add calls. Delete
            // uses @InfoID alone, and UpdateState leaves the procedure unset.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Paramters.CommandText = "Proc_Service_InfoDynamic_Insert";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@InfoID,@Heading,@IssueDate,@InfoSource,@InfoContent,@TypeCode";
                    break;
                case DbParamtersEnum.Update:
                    Paramters.CommandText = "Proc_Service_InfoDynamic_Update";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@InfoID,@Heading,@IssueDate,@InfoSource,@InfoContent,@TypeCode";
                    break;
                case DbParamtersEnum.Delete:
                    Paramters.CommandText = "Proc_Service_InfoDynamic_Delete";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@InfoID";
                    break;
                case DbParamtersEnum.Filter:
                    Paramters.CommandText = "Proc_Service_InfoDynamic_Filter";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@SQLEx";
                    // Placed before the field parameters, so SQLEx is the first parameter of a
                    // Filter request.
                    string Filter = GetFilterFields();
                    Paramters.Add("SQLEx", Filter, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // Runs for all operations. TypeCode here uses the integer overload with 20, whereas
            // the policy table passes its TypeCode as NChar.
            Paramters.Add("InfoID", Item.InfoID, SqlDbType.BigInt);
            Paramters.Add("Heading", Item.Heading, 50);
            Paramters.Add("IssueDate", Item.IssueDate, SqlDbType.DateTime);
            Paramters.Add("InfoSource", Item.InfoSource, 20);
            Paramters.Add("InfoContent", Item.InfoContent, SqlDbType.NText);
            Paramters.Add("TypeCode", Item.TypeCode, 20);
            return Paramters;
        }

        /// <summary>
        /// 获取筛选字段
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder SQLStr = new StringBuilder("");
            // InfoID 0 is treated as no key. For example, InfoID 56 produces " And InfoID='56'".
            if (mItem.InfoID != 0)
            {
                SQLStr.Append(" And InfoID='" + mItem.InfoID.ToString() + "'");
            }
            // SQLEx is added after the key condition without a separator, so two conditions only
            // join correctly if SQLEx itself starts with " And".
            if (mItem.SQLEx != null)
            {
                SQLStr.Append(mItem.SQLEx.ToString());
            }
            return SQLStr.ToString();
        }

    }
}
