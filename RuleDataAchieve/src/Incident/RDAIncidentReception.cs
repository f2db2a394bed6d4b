/*
 * Wraps one reception record (TbIncidentReception) and builds a call description for the
 * Proc_Incident_Reception_* stored procedures. A caller sets Item, then calls SQLParamters with a
 * DbParamtersEnum. The switch decides the procedure name and the parameter-name list, and then all
 * fifteen record fields are added as parameters whatever the type. For Filter, GetFilterFields
 * passes Item.SQLEx on as the SQLEx parameter.
 */
using System;
using System.Linq;
using System.Text;

namespace RuleDataAchieve.Incident
{
    /// <summary>
    /// 接待表 
    /// </summary>
    public class RDAIncidentReception
    {
        /// <summary>
        /// GetFilterFields dereferences this directly, so Item must be set to a record before
        /// SQLParamters is called.
        /// </summary>
        private DBComTables.Incident.TbIncidentReception mItem;

        /// <summary>
        /// 对象初始化
        /// </summary>
        public RDAIncidentReception()
        {
            Item = new DBComTables.Incident.TbIncidentReception();
        }

        /// <summary>
        /// 接待表 
        /// </summary>
        public DBComTables.Incident.TbIncidentReception Item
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
        /// 获取对应Sql命令 
        /// </summary>
        /// <param name="Type">取Sql命令类型</param>
        public KernelDev.DataAccess.DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQLString = new StringBuilder("");
            KernelDev.DataAccess.DbParamters DbParams = new KernelDev.DataAccess.DbParamters();
            string FilterFields = "";

            // Only the command side depends on Type. The field parameters after the switch are
            // common to every case.
            switch (Type)
            {
                case DbParamtersEnum.Insert:

                    DbParams.CommandText = "Proc_Incident_Reception_Insert";
                    DbParams.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update name the same fifteen parameters, in the same order as the
                    // Add calls below.
                    DbParams.ProcParamters = "@ReceCode,@ReceNum,@CustHoldID,@PostItUser,@PostItMobile,@PostItTel,@ReceState,@InfoFrom,@RegUser,@ReceDate,@ReceMemo,@ReceDocs,@IncidentFlow,@Addr,@IsDelete";

                    break;

                case DbParamtersEnum.Update:

                    DbParams.CommandText = "Proc_Incident_Reception_Update";
                    DbParams.CommandType = System.Data.CommandType.StoredProcedure;
                    DbParams.ProcParamters = "@ReceCode,@ReceNum,@CustHoldID,@PostItUser,@PostItMobile,@PostItTel,@ReceState,@InfoFrom,@RegUser,@ReceDate,@ReceMemo,@ReceDocs,@IncidentFlow,@Addr,@IsDelete";

                    break;

                case DbParamtersEnum.Delete:

                    DbParams.CommandText = "Proc_Incident_Reception_Delete";
                    DbParams.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete keys on ReceCode, while all fields are still added below.
                    DbParams.ProcParamters = "@ReceCode";

                    break;

                case DbParamtersEnum.Filter:

                    DbParams.CommandText = "Proc_Incident_Reception_Filter";
                    DbParams.CommandType = System.Data.CommandType.StoredProcedure;
                    DbParams.ProcParamters = "@SQLEx";

                    // SQLEx is added first, with the number 1000. A null Item.SQLEx yields an
                    // empty string.
                    FilterFields = GetFilterFields();
                    DbParams.Add("SQLEx", FilterFields, 1000);

                    break;

                case DbParamtersEnum.UpdateState:

                    // UpdateState sets no command text or name list, so the result holds only the
                    // field parameters.
                    break;
            }

            // Most text fields are added with the number 36, including ReceDate. ReceMemo,
            // ReceDocs and Addr are added with 3999. CustHoldID goes as BigInt and IsDelete as
            // Int.
            DbParams.Add("ReceCode", Item.ReceCode, 36);
            DbParams.Add("ReceNum", Item.ReceNum, 36);
            DbParams.Add("CustHoldID", Item.CustHoldID, System.Data.SqlDbType.BigInt);
            DbParams.Add("PostItUser", Item.PostItUser, 36);
            DbParams.Add("PostItMobile", Item.PostItMobile, 36);
            DbParams.Add("PostItTel", Item.PostItTel, 36);
            DbParams.Add("ReceState", Item.ReceState, 36);
            DbParams.Add("InfoFrom", Item.InfoFrom, 36);
            DbParams.Add("RegUser", Item.RegUser, 36);
            DbParams.Add("ReceDate", Item.ReceDate, 36);
            DbParams.Add("ReceMemo", Item.ReceMemo, 3999);
            DbParams.Add("ReceDocs", Item.ReceDocs, 3999);
            DbParams.Add("IncidentFlow", Item.IncidentFlow, 36);
            DbParams.Add("Addr", Item.Addr, 3999);
            DbParams.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.Int);


            return DbParams;
        }

        /// <summary>
        /// 获取过滤条件 
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder SQLString = new StringBuilder("");

          

            // The filter is SQLEx's text unchanged, or an empty string when it is null.
            if (mItem.SQLEx != null)
            {
                SQLString.Append(mItem.SQLEx.ToString());
            }

            return SQLString.ToString();
        }
    }
}
