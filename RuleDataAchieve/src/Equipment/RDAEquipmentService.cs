/*
 * Builds the stored-procedure call for an equipment repair record held in Item. SQLParamters
 * chooses the procedure by operation. Filter and ListFilter send a condition string from
 * GetFilterFields, while GetMaxNum sends Item.SQLEx without that step. After the switch, all
 * nineteen record fields are appended as typed parameters for every operation. Unlike the other
 * record classes here, Insert leaves the key out of its list, and the filter key clause applies
 * only to positive ids and is unquoted.
 */
using System;
using System.Text;
using System.Data.OleDb;
using System.Data;
using System.Data.Common;
using KernelDev.DataAccess;
using System.Web;
using System.Web.UI;
namespace RuleDataAchieve.Equipment
{
    /// <summary>
    /// 设备维修记录
    /// </summary>
    public class RDAEquipmentService
    {
        /// <summary>
        /// Read directly by GetFilterFields and through Item by SQLParamters, so both use whichever
        /// record the caller last assigned.
        /// </summary>
        private DBComTables.Equipment.TbEquipmentService mItem;
        /// <summary>
        /// 6设备维修记录，构造方法，在实例化类时自动执行，用于初始化
        /// </summary>
        public RDAEquipmentService()
        {
            // Starts with an empty record so the methods below can read fields immediately;
            // assigning null to Item makes them throw.
            this.Item = new DBComTables.Equipment.TbEquipmentService();
        }
        /// <summary>
        /// 设备维修记录,属性，为数据表对象赋值
        /// </summary>
        public DBComTables.Equipment.TbEquipmentService Item
        {
            set { this.mItem = value; }
            get { return this.mItem; }
        }
        /// <summary>
        /// 设备维修记录，SQLParamters 属性，对数据库参数赋值
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            System.Text.StringBuilder nStr = new System.Text.StringBuilder("");
            KernelDev.DataAccess.DbParamters nDbP = new KernelDev.DataAccess.DbParamters();
            string nStrNew = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    nDbP.CommandText = "Proc_Equipment_Service_Insert";
                    nDbP.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert's list leaves out @ServiceID while Update's includes it; ServiceID is
                    // still attached below in both cases.
                    nDbP.ProcParamters = "@CommID,@EquipmentCode,@ServiceType,@ServiceItem,@BeginDate,@PlanEndDate,@FactEndDate,@ServiceUnit,@Principal,@Joiner,@Checker,@CheckDate,@CheckResult,@Assessor,@AssessDate,@ServiceMoney,@Content,@PlanNextDate";
                    break;
                case DbParamtersEnum.Update:
                    nDbP.CommandText = "Proc_Equipment_Service_Update";
                    nDbP.CommandType = System.Data.CommandType.StoredProcedure;
                    nDbP.ProcParamters = "@ServiceID,@CommID,@EquipmentCode,@ServiceType,@ServiceItem,@BeginDate,@PlanEndDate,@FactEndDate,@ServiceUnit,@Principal,@Joiner,@Checker,@CheckDate,@CheckResult,@Assessor,@AssessDate,@ServiceMoney,@Content,@PlanNextDate";
                    break;
                case DbParamtersEnum.Delete:
                    nDbP.CommandText = "Proc_Equipment_Service_Delete";
                    nDbP.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete names only @ServiceID, though every field is still added after the
                    // switch.
                    nDbP.ProcParamters = "@ServiceID";
                    break;


                case DbParamtersEnum.GetMaxNum:
                    nDbP.CommandText = "Proc_Equipment_Service_GetMaxNum";
                    nDbP.CommandType = System.Data.CommandType.StoredProcedure;
                    nDbP.ProcParamters = "@SQLEx";
                    // GetMaxNum passes Item.SQLEx as is, skipping GetFilterFields, so a ServiceID
                    // in Item does not narrow it, and a null SQLEx is handed to Add unchanged.
                    nDbP.Add("SQLEx", Item.SQLEx, 1000);
                    break;

                //列表过滤
                case DbParamtersEnum.Filter:
                    nDbP.CommandText = "Proc_Equipment_Service_Filter";
                    nDbP.CommandType = System.Data.CommandType.StoredProcedure;
                    nDbP.ProcParamters = "@SQLEx";
                    nStrNew = GetFilterFields();
                    // With ServiceID 42 and SQLEx null, SQLEx is " And ServiceID=42".
                    nDbP.Add("SQLEx", nStrNew, 1000);
                    break;
                case DbParamtersEnum.ListFilter:
                    // ListFilter sends the same condition string as Filter but calls the
                    // _top_Filter procedure.
                    nDbP.CommandText = "Proc_Equipment_Service_top_Filter";
                    nDbP.CommandType = System.Data.CommandType.StoredProcedure;
                    nDbP.ProcParamters = "@SQLEx";
                    nStrNew = GetFilterFields();
                    nDbP.Add("SQLEx", nStrNew, 1000);
                    break;
            }
            // Added for every Type after the switch; a Type without a case, such as UpdateState,
            // returns these with no command text.
            nDbP.Add("ServiceID", Item.ServiceID, System.Data.SqlDbType.BigInt);
            // EquipmentCode is sent as BigInt, not as text.
            nDbP.Add("EquipmentCode", Item.EquipmentCode, System.Data.SqlDbType.BigInt);
            nDbP.Add("ServiceType", Item.ServiceType, 20);
            nDbP.Add("ServiceItem", Item.ServiceItem, 50);
            nDbP.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            nDbP.Add("BeginDate", Item.BeginDate, System.Data.SqlDbType.DateTime);
            nDbP.Add("PlanEndDate", Item.PlanEndDate, System.Data.SqlDbType.DateTime);
            nDbP.Add("FactEndDate", Item.FactEndDate, System.Data.SqlDbType.DateTime);
            nDbP.Add("ServiceUnit", Item.ServiceUnit, 50);
            nDbP.Add("Principal", Item.Principal, 20);
            nDbP.Add("Joiner", Item.Joiner, 200);
            nDbP.Add("Checker", Item.Checker, 20);
            nDbP.Add("CheckDate", Item.CheckDate, System.Data.SqlDbType.DateTime);
            nDbP.Add("CheckResult", Item.CheckResult, 20);
            nDbP.Add("Assessor", Item.Assessor, 20);
            nDbP.Add("AssessDate", Item.AssessDate, System.Data.SqlDbType.DateTime);
            nDbP.Add("ServiceMoney", Item.ServiceMoney, 20);
            // Content is the one text field passed as NText with no numeric size argument, unlike
            // the other string fields.
            nDbP.Add("Content", Item.Content, System.Data.SqlDbType.NText);
            nDbP.Add("PlanNextDate", Item.PlanNextDate, System.Data.SqlDbType.DateTime);
            return nDbP;
        }
        /// <summary>
        /// Concatenates an unquoted key clause when ServiceID is positive, then Item.SQLEx
        /// unchanged; zero or negative ids add no clause, so ServiceID -1 with null SQLEx yields an
        /// empty string.
        /// </summary>
        private string GetFilterFields()
        {
            System.Text.StringBuilder nStr = new System.Text.StringBuilder("");
            if (mItem.ServiceID > 0)
            {
                nStr.Append(" And ServiceID=" + mItem.ServiceID.ToString());
            }
            if (mItem.SQLEx != null)
            {
                // The caller's text follows the key clause with nothing in between, so it needs
                // its own leading " And ".
                nStr.Append(mItem.SQLEx.ToString());
            }
            return nStr.ToString();
        }
    }
}
