/*
 * Prepares stored-procedure parameters for one security staff record stored in Item. SQLParamters
 * maps an operation kind to a procedure name and parameter name list, then adds all thirty fields
 * of Item regardless of the kind. Filter takes its condition from GetFilterFields, which combines
 * PerID with Item.SQLEx. GetMaxNum instead passes Item.SQLEx as it stands, so no PerID clause
 * reaches that procedure.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using DBComTables.TELTEVIA;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// Security安保人员
    /// </summary>
    public class RDAHSPRSecurityPersonnel
    {
        /// <summary>
        /// Read by GetFilterFields without going through the property; the property and this field
        /// always hold the same object.
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRSecurityPersonnel mItem;

        /// <summary>
        /// Creates an empty staff record so field reads in SQLParamters are valid before a caller
        /// assigns one.
        /// </summary>
        public RDAHSPRSecurityPersonnel()
        {
            Item = new TbHSPRSecurityPersonnel();
        }

        /// <summary>
        /// 实体
        /// </summary>
        public TbHSPRSecurityPersonnel Item
        {
            get
            {
                return mItem;
            }
            set
            {
                mItem = value;
            }
        }

        /// <summary>
        /// 参数
        /// </summary>
        /// <param name="Type">类别，枚举</param>
        /// <returns>参数集合</returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQL = new StringBuilder("");

            DbParamters list = new DbParamters();
            string SQLEx = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    list.CommandText = "Proc_HSPR_SecurityPersonnel_Insert";
                    list.CommandType = CommandType.StoredProcedure;
                    // Unlike the alarm and drill records, Insert here lists @PerID too, and its
                    // name list is identical to the one for Update.
                    list.ProcParamters = "@PerID,@CommID,@PerNumber,@PerName,@PerSex,@Folk,@WorkNum,@WorkID,@Stature,@Avoirdupois,@Culture,@Birthday,@Marriage,@Government,@JobType,@JobDept,@Post,@Answerfor,@JoinDate,@EnterDate,@ProlongDate,@AdjustDate,@DimissionDate,@BeforeUnit,@HomeAddress,@LinkMode,@LinkMan,@LinkTel,@IDNumber,@Remark";                    
                    break;
                case DbParamtersEnum.Update:
                    list.CommandText = "Proc_HSPR_SecurityPersonnel_Update";
                    list.CommandType = CommandType.StoredProcedure;
                    list.ProcParamters = "@PerID,@CommID,@PerNumber,@PerName,@PerSex,@Folk,@WorkNum,@WorkID,@Stature,@Avoirdupois,@Culture,@Birthday,@Marriage,@Government,@JobType,@JobDept,@Post,@Answerfor,@JoinDate,@EnterDate,@ProlongDate,@AdjustDate,@DimissionDate,@BeforeUnit,@HomeAddress,@LinkMode,@LinkMan,@LinkTel,@IDNumber,@Remark";                    
                    break;                 
                case DbParamtersEnum.Delete:
                    list.CommandText = "Proc_HSPR_SecurityPersonnel_Delete";
                    list.CommandType = CommandType.StoredProcedure;
                    list.ProcParamters = "@PerID";
                    break;
                // GetMaxNum is handled only here; it sends Item.SQLEx straight through with length
                // 1000 and skips GetFilterFields, so PerID has no effect on its condition.
                case DbParamtersEnum.GetMaxNum:
                    list.CommandText = "Proc_HSPR_SecurityPersonnel_GetMaxNum";
                    list.CommandType = CommandType.StoredProcedure;
                    list.ProcParamters = "@SQLEx";
                    list.Add("SQLEx", Item.SQLEx,1000);
                    break;
                case DbParamtersEnum.Filter:
                    list.CommandText = "Proc_HSPR_SecurityPersonnel_Filter";
                    list.CommandType = CommandType.StoredProcedure;
                    list.ProcParamters = "@SQLEx";
                    // For Filter the condition is built from PerID and SQLEx; an empty result
                    // still goes in as the SQLEx parameter.
                    SQLEx= GetFilterFields();
                    list.Add("SQLEx", SQLEx,1000);
                    break;
            }

            // Every field is added after the switch whatever Type is, so the procedure's own name
            // list decides which of them it names.
            list.Add("PerID", Item.PerID,SqlDbType.BigInt);
			list.Add("CommID", Item.CommID,SqlDbType.Int);
			list.Add("PerNumber", Item.PerNumber,20);
			list.Add("PerName", Item.PerName,20);
			list.Add("PerSex", Item.PerSex,20);
			list.Add("Folk", Item.Folk,20);
			list.Add("WorkNum", Item.WorkNum,20);
			list.Add("WorkID", Item.WorkID,20);
			list.Add("Stature", Item.Stature,20);
			list.Add("Avoirdupois", Item.Avoirdupois,20);
			list.Add("Culture", Item.Culture,20);
			// Birthday and the later date fields (JoinDate through DimissionDate) are passed with
			// length 20, like text, not with SqlDbType.DateTime as AlarmDate and ManoDate are.
			list.Add("Birthday", Item.Birthday,20);
			list.Add("Marriage", Item.Marriage,20);
			list.Add("Government", Item.Government,20);
			list.Add("JobType", Item.JobType,20);
			list.Add("JobDept", Item.JobDept,20);
			list.Add("Post", Item.Post,20);
			list.Add("Answerfor", Item.Answerfor,20);
			list.Add("JoinDate", Item.JoinDate,20);
			list.Add("EnterDate", Item.EnterDate,20);
			list.Add("ProlongDate", Item.ProlongDate,20);
			list.Add("AdjustDate", Item.AdjustDate,20);
			list.Add("DimissionDate", Item.DimissionDate,20);
			// The longer text fields get wider lengths: 50 for BeforeUnit and 100 for HomeAddress
			// and Remark, against 20 for most others.
			list.Add("BeforeUnit", Item.BeforeUnit,50);
			list.Add("HomeAddress", Item.HomeAddress,100);
			list.Add("LinkMode", Item.LinkMode,20);
			list.Add("LinkMan", Item.LinkMan,20);
			list.Add("LinkTel", Item.LinkTel,20);
			list.Add("IDNumber", Item.IDNumber,20);
			list.Add("Remark", Item.Remark,100);

            return list;
        }

        private string GetFilterFields()
        {
            StringBuilder SQL = new StringBuilder("");

            // A clause is added only for PerID above zero. For example, PerID 15 gives " And
            // PerID=15".
            if (mItem.PerID.ToString() != null && mItem.PerID > 0)
            {
                SQL.Append(" And PerID=" + mItem.PerID.ToString());
            }
            // SQLEx is appended after the PerID clause without a separator; PerID 15 with SQLEx "
            // And CommID=2" gives " And PerID=15 And CommID=2".
            if (mItem.SQLEx != null)
            {
                SQL.Append(mItem.SQLEx.ToString());
            }
            return SQL.ToString();
        }

    }

}
