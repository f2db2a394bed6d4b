/*
 * Turns the incident type record held in Item into a DbParamters set for one stored procedure. The
 * record carries TypeID, TypeCode, the work-hour figures and KPIRatio for an incident. A caller
 * fills Item and calls SQLParamters with an operation. The switch picks the procedure and its
 * @-name list, and then all eight fields of Item are added whatever the case. For Filter,
 * GetFilterFields builds a condition string from IID and SQLEx, sent as SQLEx with size 1000.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using DBComTables.TELTEVIA;
using KernelDev.DataAccess;

namespace RuleDataAchieve.HSPR
{
    public class RDAHSPRIncidentAcceptType
    {
        /// <summary>
        /// Backing field for Item. GetFilterFields reads it, so it must be set before Filter is
        /// requested.
        /// </summary>
        private TbHSPRIncidentAcceptType mItem;

        public RDAHSPRIncidentAcceptType()
        {
            // Starts with an empty record so SQLParamters can run before Item is assigned.
            Item = new TbHSPRIncidentAcceptType();
        }

        public TbHSPRIncidentAcceptType Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQLTxt = new StringBuilder("");
            DbParamters Parm = new DbParamters();

            String FilterFields = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    // Insert and Update call the procedures ending in 2. Insert omits IID from its
                    // list, while Update names it as the key.
                    Parm.CommandText = "Proc_HSPR_IncidentAcceptType_Insert2";
                    Parm.CommandType = CommandType.StoredProcedure;
                    Parm.ProcParamters = "@CommID,@IncidentID,@TypeID,@TypeCode,@RatedWorkHour,@RatedWorkHourNumber,@KPIRatio";
                    break;
                case DbParamtersEnum.Update:
                    Parm.CommandText = "Proc_HSPR_IncidentAcceptType_Update2";
                    Parm.CommandType = CommandType.StoredProcedure;
                    Parm.ProcParamters = "@IID,@CommID,@IncidentID,@TypeID,@TypeCode,@RatedWorkHour,@RatedWorkHourNumber,@KPIRatio";
                    break;
                case DbParamtersEnum.Delete:
                    Parm.CommandText = "Proc_HSPR_IncidentAcceptType_Delete";
                    Parm.CommandType = CommandType.StoredProcedure;
                    Parm.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    Parm.CommandText = "Proc_HSPR_IncidentAcceptType_Filter";
                    Parm.CommandType = CommandType.StoredProcedure;
                    Parm.ProcParamters = "@SQLEx";
                    FilterFields = GetFilterFields();
                    Parm.Add("SQLEx", FilterFields, 1000);
                    break;
                // Sets no command, so only the field parameters below are added.
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // All eight fields are added for every case. Here TypeID is sent as BigInt, and the
            // work-hour figures and KPIRatio as Decimal.
            Parm.Add("IID", Item.IID, SqlDbType.BigInt);
            Parm.Add("CommID", Item.CommID, SqlDbType.Int);
            Parm.Add("IncidentID", Item.IncidentID, SqlDbType.BigInt);
            Parm.Add("TypeID", Item.TypeID, System.Data.SqlDbType.BigInt);
            Parm.Add("TypeCode", Item.TypeCode, 50);
            Parm.Add("RatedWorkHour", Item.RatedWorkHour, System.Data.SqlDbType.Decimal);
            Parm.Add("RatedWorkHourNumber", Item.RatedWorkHourNumber, System.Data.SqlDbType.Decimal);
            Parm.Add("KPIRatio", Item.KPIRatio, System.Data.SqlDbType.Decimal);
            
            return Parm;
        }



        private string GetFilterFields()
        {
            StringBuilder SQLTxt = new StringBuilder("");

            // An IID of zero adds no condition. For example, IID 15 with SQLEx " And IncidentID=9"
            // gives " And IID='15' And IncidentID=9".
            if (mItem.IID != 0)
            {
                SQLTxt.Append(" And IID='" + mItem.IID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                SQLTxt.Append(mItem.SQLEx.ToString());
            }
            return SQLTxt.ToString();
        }

    }
}
