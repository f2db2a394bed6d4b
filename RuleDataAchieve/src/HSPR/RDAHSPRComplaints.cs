/*
 * Builds the stored procedure call descriptions for complaint records. A caller fills Item with a
 * record's values, then asks SQLParamters for a DbParamters object for an insert, update, delete,
 * submit, filter or max number request. The chosen case sets the procedure name and the list of
 * parameter names that procedure takes. Filter and max number requests also get an SQLEx text,
 * which GetFilterFields builds from the same Item. After the switch every field of Item is added
 * to the result whatever the request, so the name list, not the set of added values, shows which
 * values a request uses.
 */
using DBComTables.TELTEVIA;
using KernelDev.DataAccess;
using System;
using System.Linq;
using System.Text;
using System.Data;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// 数据访问组件：客户投诉表
    /// </summary>
    public class RDAHSPRComplaints
    {

        /// <summary>
        /// Record whose values feed every parameter. SQLParamters and GetFilterFields both read it,
        /// so it must hold the target record before either runs and must not be null at that point.
        /// </summary>
        private TbHSPRComplaints mItem;
        /// <summary>
        /// 数据访问组件：客户投诉表
        /// </summary>
        public RDAHSPRComplaints()
        {
            // Starts with an empty record so Item is set as soon as the object exists and a caller
            // can fill its fields in place.
            this.Item = new TbHSPRComplaints();
        }
        public TbHSPRComplaints Item
        {
            set
            {
                mItem = value;
            }
            get
            {
                return mItem;
            }
        }

        /// <summary>
        /// 得到SQL存储过程的参数
        /// </summary>
        /// <param name="Type">类别</param>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sb = new StringBuilder("");
            DbParamters dp = new DbParamters();
            string SQLEx = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert: //实例化插入过程
                    // Insert and update name the same eighteen parameters, in the same order as
                    // the field adds after the switch; delete and submit need only @CompID.
                    dp.CommandText = "Proc_HSPR_Complaints_Insert";
                    dp.CommandType = CommandType.StoredProcedure;
                    dp.ProcParamters = "@CompID,@CommID,@CustID,@RoomID,@CompDate,@InfoSource,@CompType,@MobilePhone,@CompContent,@AdmiMan,@AdmiDate,@IsIssue,@IsSubmit,@ResumesMan,@ResumesDate,@CustComments,@SatisState,@Memo";
                    break;
                case DbParamtersEnum.Update: //实例化更新过程
                    dp.CommandText = "Proc_HSPR_Complaints_Update";
                    dp.CommandType = CommandType.StoredProcedure;
                    dp.ProcParamters = "@CompID,@CommID,@CustID,@RoomID,@CompDate,@InfoSource,@CompType,@MobilePhone,@CompContent,@AdmiMan,@AdmiDate,@IsIssue,@IsSubmit,@ResumesMan,@ResumesDate,@CustComments,@SatisState,@Memo";
                    break;
                case DbParamtersEnum.Delete: //实例化删除过程
                    dp.CommandText = "Proc_HSPR_Complaints_Delete";
                    dp.CommandType = CommandType.StoredProcedure;
                    dp.ProcParamters = "@CompID";
                    break;
                case DbParamtersEnum.Submit: //实例化提交过程
                    dp.CommandText = "Proc_HSPR_Complaints_Submit";
                    dp.CommandType = CommandType.StoredProcedure;
                    dp.ProcParamters = "@CompID";
                    break;
                case DbParamtersEnum.Filter: //实例化过虑
                    dp.CommandText = "Proc_HSPR_Complaints_Filter";
                    dp.CommandType = CommandType.StoredProcedure;
                    dp.ProcParamters = "@SQLEx";
                    // The filter text is taken from Item, so CompID and SQLEx must be set on Item
                    // before this call; SQLEx is added here, ahead of the record fields below.
                    SQLEx = this.GetFilterFields();
                    dp.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.GetMaxNum:
                    dp.CommandText = "Proc_HSPR_Complaints_GetMaxNum";
                    dp.CommandType = CommandType.StoredProcedure;
                    // This procedure also takes @CommID, whose value comes from the field adds
                    // after the switch, so Item.CommID must be set too.
                    dp.ProcParamters = "@CommID,@SQLEx";
                    SQLEx = this.GetFilterFields();
                    dp.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState: //实例化状态更新过程

                    break;
                case DbParamtersEnum.DeleteAll: //实例化删除过程

                    break;
            }
            // Runs for every request type, so even a delete or filter request carries all eighteen
            // record values next to the procedure's own name list.
            dp.Add("CompID", Item.CompID, SqlDbType.BigInt);
            dp.Add("CommID", Item.CommID, SqlDbType.Int);
            dp.Add("CustID", Item.CustID, SqlDbType.BigInt);
            dp.Add("RoomID", Item.RoomID, SqlDbType.BigInt);
            dp.Add("CompDate", Item.CompDate, SqlDbType.DateTime);
            dp.Add("InfoSource", Item.InfoSource, 20);
            dp.Add("CompType", Item.CompType, 20);
            dp.Add("MobilePhone", Item.MobilePhone, 20);
            dp.Add("CompContent", Item.CompContent, 200);
            dp.Add("AdmiMan", Item.AdmiMan, 20);
            dp.Add("AdmiDate", Item.AdmiDate, SqlDbType.DateTime);
            dp.Add("IsIssue", Item.IsIssue, SqlDbType.SmallInt);
            dp.Add("IsSubmit", Item.IsSubmit, SqlDbType.SmallInt);
            dp.Add("ResumesMan", Item.ResumesMan, 20);
            dp.Add("ResumesDate", Item.ResumesDate, SqlDbType.DateTime);
            dp.Add("CustComments", Item.CustComments, 50);
            dp.Add("SatisState", Item.SatisState, 20);
            dp.Add("Memo", Item.Memo, 100);
            return dp;
        }
        /// <summary>
        /// 获取过虑字段
        /// </summary>
        /// <returns>过虑字段</returns>
        private string GetFilterFields()
        {
            StringBuilder sb = new StringBuilder("");
            // A CompID of 0 counts as unset and adds no clause; each clause starts with " And " so
            // clauses chain. Example: CompID 15 with SQLEx " And CommID=3" gives " And CompID='15'
            // And CommID=3", and CompID 0 with SQLEx null gives an empty string.
            if (mItem.CompID != 0)
                sb.Append(" And CompID='" + mItem.CompID.ToString() + "'");
            if (mItem.SQLEx != null)
                sb.Append(mItem.SQLEx.ToString());
            return sb.ToString();
        }

    }
}
