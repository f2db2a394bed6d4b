/*
 * Builds a DbParamters object for one stored-procedure call on the device entity in Item.
 * SQLParamters maps the DbParamtersEnum value to a procedure name and a comma-separated list of
 * @-names. Insert and Update both name the full record, Delete the key, and Filter and GetMaxNum
 * an SQLEx condition built by GetFilterFields. After the switch it adds every device field,
 * whatever the operation, in the order of the Insert list. Item must be filled before the call;
 * the constructor supplies an empty entity.
 */
using KernelDev.DataAccess;
using System;
using System.Linq;
using System.Text;
using DBComTables.Equipment;

namespace RuleDataAchieve.Equipment
{
    /// <summary>
    /// 设备
    /// </summary>
	public class RDAEquipmentDevice
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public RDAEquipmentDevice()
        {
            // Starts from an empty device so fields can be read before Item is assigned.
            Item = new TbEquipmentDevice();
        }

        /// <summary>
        /// Backing field that GetFilterFields reads directly, so it and SQLParamters work on the
        /// same entity.
        /// </summary>
        private TbEquipmentDevice mItem;
        /// <summary>
        /// 设备
        /// </summary>
        public TbEquipmentDevice Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        ///  SQL DbParamters扩展方法
        /// </summary>
        /// <param name="Type">SQL扩展方法类型</param>
        /// <returns>SQL扩展方法</returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sb = new StringBuilder("");
            DbParamters paramters = new DbParamters();
            string strSQLEx = "";
            switch (Type)
            {
                // Insert and Update share one list of sixty names, in the same order as the
                // parameters added below.
                case DbParamtersEnum.Insert:
                    paramters.CommandText = "Proc_Equipment_Device_Insert";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@DeviceID,@CommID,@DeviceTypeID,@DeviceModel,@SetPlace,@DeviceOrigin,@DevicePrice,@DepreciationRate,@DepreciationPeriod,@UseLife,@FactoryTime,@FactoryNumber,@ProductionStard,@UseTime,@DeviceSign,@CardNumber,@Responsible,@PrepareAccounts,@PrepareTime,@Memo,@MasterOutputPower,@MasterInputPower,@MasterGeometry,@MasterEnergyConsumption,@MasterOther,@MotorPower,@MotorRatedVoltage,@MotorRatedCurrent,@MotorOrigin,@MotorOther,@ControlGeometry,@ControlRatedVoltage,@ControlRatedCurrent,@ControlOrigin,@ControlOther,@FactoryInformation1,@FactoryInformation2,@FactoryInformation3,@TestData1,@TestData2,@TestData3,@ManuName,@ManuLinkMan,@ManuLinkTel,@DealerName,@DealerLinkMan,@DealerLinkTel,@ErectName,@ErectLinkMan,@ErectLinkTel,@IsDelete,@Identification,@GenreID,@GenreUnitID,@GenreLinkTel,@GenreStartDate,@DeviceStatus,@FileList,@ImgList,@TwoCode";
                    break;
                case DbParamtersEnum.Update:
                    paramters.CommandText = "Proc_Equipment_Device_Update";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@DeviceID,@CommID,@DeviceTypeID,@DeviceModel,@SetPlace,@DeviceOrigin,@DevicePrice,@DepreciationRate,@DepreciationPeriod,@UseLife,@FactoryTime,@FactoryNumber,@ProductionStard,@UseTime,@DeviceSign,@CardNumber,@Responsible,@PrepareAccounts,@PrepareTime,@Memo,@MasterOutputPower,@MasterInputPower,@MasterGeometry,@MasterEnergyConsumption,@MasterOther,@MotorPower,@MotorRatedVoltage,@MotorRatedCurrent,@MotorOrigin,@MotorOther,@ControlGeometry,@ControlRatedVoltage,@ControlRatedCurrent,@ControlOrigin,@ControlOther,@FactoryInformation1,@FactoryInformation2,@FactoryInformation3,@TestData1,@TestData2,@TestData3,@ManuName,@ManuLinkMan,@ManuLinkTel,@DealerName,@DealerLinkMan,@DealerLinkTel,@ErectName,@ErectLinkMan,@ErectLinkTel,@IsDelete,@Identification,@GenreID,@GenreUnitID,@GenreLinkTel,@GenreStartDate,@DeviceStatus,@FileList,@ImgList,@TwoCode";
                    break;
                // Delete names only the DeviceID key, though all fields are still added below.
                case DbParamtersEnum.Delete:
                    paramters.CommandText = "Proc_Equipment_Device_Delete";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@DeviceID";
                    break;
                // Filter sends only the condition text from GetFilterFields, built from DeviceID
                // and the entity's SQLEx.
                case DbParamtersEnum.Filter:
                    paramters.CommandText = "Proc_Equipment_Device_Filter";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@SQLEx";
                    strSQLEx = GetFilterFields();
                    paramters.Add("SQLEx", strSQLEx, 1000);
                    break;
                // GetMaxNum reuses the Filter text and also lists @CommID, whose value comes from
                // the field block below.
                case DbParamtersEnum.GetMaxNum:
                    paramters.CommandText = "Proc_Equipment_Device_GetMaxNum";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@CommID,@SQLEx";
                    strSQLEx = GetFilterFields();
                    paramters.Add("SQLEx", strSQLEx, 1000);
                    break;
                // UpdateState, and any value without a case, sets no command text and only
                // collects the field parameters.
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }
            // Every case reaches this block, so the device fields always follow any SQLEx
            // parameter. Text fields pass a number as the third argument; typed fields pass a
            // SqlDbType.
            paramters.Add("DeviceID", Item.DeviceID, System.Data.SqlDbType.BigInt);
            paramters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            paramters.Add("DeviceTypeID", Item.DeviceTypeID, System.Data.SqlDbType.BigInt);
            paramters.Add("DeviceModel", Item.DeviceModel, 100);
            paramters.Add("SetPlace", Item.SetPlace, 100);
            paramters.Add("DeviceOrigin", Item.DeviceOrigin, 100);
            paramters.Add("DevicePrice", Item.DevicePrice, 100);
            // DepreciationRate is the only Decimal value and DepreciationPeriod an Int, so neither
            // takes a number argument like the text fields around them.
            paramters.Add("DepreciationRate", Item.DepreciationRate, System.Data.SqlDbType.Decimal);
            paramters.Add("DepreciationPeriod", Item.DepreciationPeriod, System.Data.SqlDbType.Int);
            paramters.Add("UseLife", Item.UseLife, 100);
            paramters.Add("FactoryTime", Item.FactoryTime, System.Data.SqlDbType.DateTime);
            paramters.Add("FactoryNumber", Item.FactoryNumber, 100);
            paramters.Add("ProductionStard", Item.ProductionStard, 100);
            paramters.Add("UseTime", Item.UseTime, System.Data.SqlDbType.DateTime);
            paramters.Add("DeviceSign", Item.DeviceSign, 100);
            paramters.Add("CardNumber", Item.CardNumber, 100);
            paramters.Add("Responsible", Item.Responsible, 100);
            paramters.Add("PrepareAccounts", Item.PrepareAccounts, 100);
            paramters.Add("PrepareTime", Item.PrepareTime, System.Data.SqlDbType.DateTime);
            paramters.Add("Memo", Item.Memo, 200);
            // The Master, Motor and Control groups each send five values, all passed with 100 as
            // the third argument.
            paramters.Add("MasterOutputPower", Item.MasterOutputPower, 100);
            paramters.Add("MasterInputPower", Item.MasterInputPower, 100);
            paramters.Add("MasterGeometry", Item.MasterGeometry, 100);
            paramters.Add("MasterEnergyConsumption", Item.MasterEnergyConsumption, 100);
            paramters.Add("MasterOther", Item.MasterOther, 100);
            paramters.Add("MotorPower", Item.MotorPower, 100);
            paramters.Add("MotorRatedVoltage", Item.MotorRatedVoltage, 100);
            paramters.Add("MotorRatedCurrent", Item.MotorRatedCurrent, 100);
            paramters.Add("MotorOrigin", Item.MotorOrigin, 100);
            paramters.Add("MotorOther", Item.MotorOther, 100);
            paramters.Add("ControlGeometry", Item.ControlGeometry, 100);
            paramters.Add("ControlRatedVoltage", Item.ControlRatedVoltage, 100);
            paramters.Add("ControlRatedCurrent", Item.ControlRatedCurrent, 100);
            paramters.Add("ControlOrigin", Item.ControlOrigin, 100);
            paramters.Add("ControlOther", Item.ControlOther, 100);
            // The FactoryInformation and TestData entries go out as three separate numbered
            // parameters each, with 200 as the third argument.
            paramters.Add("FactoryInformation1", Item.FactoryInformation1, 200);
            paramters.Add("FactoryInformation2", Item.FactoryInformation2, 200);
            paramters.Add("FactoryInformation3", Item.FactoryInformation3, 200);
            paramters.Add("TestData1", Item.TestData1, 200);
            paramters.Add("TestData2", Item.TestData2, 200);
            paramters.Add("TestData3", Item.TestData3, 200);
            // The Manu, Dealer and Erect groups each send Name, LinkMan and LinkTel, all with 50
            // as the third argument.
            paramters.Add("ManuName", Item.ManuName, 50);
            paramters.Add("ManuLinkMan", Item.ManuLinkMan, 50);
            paramters.Add("ManuLinkTel", Item.ManuLinkTel, 50);
            paramters.Add("DealerName", Item.DealerName, 50);
            paramters.Add("DealerLinkMan", Item.DealerLinkMan, 50);
            paramters.Add("DealerLinkTel", Item.DealerLinkTel, 50);
            paramters.Add("ErectName", Item.ErectName, 50);
            paramters.Add("ErectLinkMan", Item.ErectLinkMan, 50);
            paramters.Add("ErectLinkTel", Item.ErectLinkTel, 50);
            paramters.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.SmallInt);
            paramters.Add("Identification", Item.Identification, 500);
            // The Genre group sends two BigInt identifiers, a LinkTel text and a DateTime start
            // date.
            paramters.Add("GenreID", Item.GenreID, System.Data.SqlDbType.BigInt);
            paramters.Add("GenreUnitID", Item.GenreUnitID, System.Data.SqlDbType.BigInt);
            paramters.Add("GenreLinkTel", Item.GenreLinkTel, 50);
            paramters.Add("@GenreStartDate", Item.GenreStartDate, System.Data.SqlDbType.DateTime);
            paramters.Add("DeviceStatus", Item.DeviceStatus, System.Data.SqlDbType.SmallInt);
            // These three are passed as NVarChar with no number argument, unlike the other text
            // fields.
            paramters.Add("FileList", Item.FileList, System.Data.SqlDbType.NVarChar);
            paramters.Add("ImgList", Item.ImgList, System.Data.SqlDbType.NVarChar);
            paramters.Add("TwoCode", Item.TwoCode, System.Data.SqlDbType.NVarChar);
            return paramters;
        }
        /// <summary>
        /// 获取查询条件
        /// </summary>
        /// <returns>查询条件</returns>
        private string GetFilterFields()
        {
            StringBuilder sb = new StringBuilder("");
            // A DeviceID of 0 means no key condition; a DeviceID of 42 gives " And DeviceID='42'".
            if (mItem.DeviceID != 0)
            {
                sb.Append(" And DeviceID='" + mItem.DeviceID.ToString() + "'");
            }
            //标识号

            if (mItem.SQLEx != null)
            {
                // SQLEx is appended as given after the key condition, so a non-empty value needs
                // its own leading " And".
                sb.Append(mItem.SQLEx.ToString());
            }
            return sb.ToString();
        }
    }
}
