/*
 * Runs the data operations for parking in this system: parking spaces, offline lending, car
 * registration, vehicle handover and lost-card handover, car sign-off and release, and
 * temporary-car fee reports, with each method turning its arguments into one DbParamters command
 * executed through DAccess. Commands are built along two paths: the RDA* access classes receive a
 * filled Item and a DbParamtersEnum action and build the command themselves, while the other
 * methods name a stored procedure and bind each value by name. Paged lists pass a view or table
 * name, key column, order settings and a caller-supplied condition to GetProcCutPages instead. The
 * insert methods first read a number through a private GetMaxNum helper, write it into the item's
 * ID field, and only then build the insert, so those steps must keep that order.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using KernelDev;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.HSPR;
namespace BusinessRule
{
    public partial class VelneRo
    {
        #region ParkingLend
        /// <summary>
        /// 车位线下借用修改提交
        /// </summary>
        /// <param name="Item">表模型</param>
        /// <param name="ChargeCycle">收费周期</param>
        /// <param name="UserCode">操作员</param>
        public void HSPR_ParkingLend_Base_Update(ref DBComTables.TELTEVIA.TbHSPRParkingLend Item, int ChargeCycle, string UserCode)
        {
            // The update is built from the caller's whole item: the Lend access class receives the
            // item, then produces the DbParamtersEnum.Update command with ChargeCycle and UserCode
            // as its two extra arguments, and DAccess runs it.
            RDAHSPRParkingLend DataAchieve = new RDAHSPRParkingLend();
            DataAchieve.Item = Item;
            DbParamters pars = DataAchieve.SQLParamters(DbParamtersEnum.Update, ChargeCycle, UserCode);
            DataTable DT = DAccess.DataTable(pars);
            // Most public methods here call Dispose on this instance after the database call, as
            // this one does; the paged-list methods and the unpaid-fee report return without
            // calling it.
            Dispose();
        }
        #endregion

        #region Parking
        /// <summary>
        /// 车位修改提交（导出成交车位时修改）
        /// </summary>
        public void HSPR_Parking_Base_Update_Tmp(int CommID, long ParkID, long CustID, long RoomID, string PropertyRight)
        {
            // This command is built by hand rather than through an access class: ProcParamters
            // lists the procedure's parameters with the @ sign, and each Add below supplies the
            // value for the matching name, so a renamed parameter has to change in both places.
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_HSPR_Parking_Update_Tmp";
            pars.CommandType = CommandType.StoredProcedure;
            pars.ProcParamters = "@CommID,@ParkID,@CustID,@RoomID,@PropertyRight";

            // CommID is bound as Int and the three entity IDs as BigInt, matching their long
            // arguments, so IDs above the int range still pass; PropertyRight is bound as
            // NVarChar.
            pars.Add("CommID", CommID, SqlDbType.Int);
            pars.Add("ParkID", ParkID, SqlDbType.BigInt);
            pars.Add("CustID", CustID, SqlDbType.BigInt);
            pars.Add("RoomID", RoomID, SqlDbType.BigInt);
            pars.Add("PropertyRight", PropertyRight, SqlDbType.NVarChar);

            DAccess.Excute(pars);
            Dispose();
        }
        /// <summary>
        /// 修改车位实收日期
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="ParkID"></param>
        /// <param name="ContSubDate"></param>
        /// <param name="ActualSubDate"></param>
        public void HSPR_Parking_Base_Update_ContSub_Actual_Date(int CommID, long ParkID, string ContSubDate, string ActualSubDate)
        {
            // Uses the same hand-built stored-procedure pattern, with one Int and one BigInt key
            // and two date values.
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_HSPR_Parking_Base_Update_ContSub_Actual_Date";
            pars.CommandType = CommandType.StoredProcedure;
            pars.ProcParamters = "@CommID,@ParkID,@ContSubDate,@ActualSubDate";

            pars.Add("CommID", CommID, SqlDbType.Int);
            pars.Add("ParkID", ParkID, SqlDbType.BigInt);
            // Both dates arrive as strings but are tagged SqlDbType.DateTime, so the text is
            // handed to the command as given and is not converted or checked in this method.
            pars.Add("ContSubDate", ContSubDate, SqlDbType.DateTime);
            pars.Add("ActualSubDate", ActualSubDate, SqlDbType.DateTime);
            DAccess.Excute(pars);
            Dispose();
        }
        /// <summary>
        /// 车位删除
        /// </summary>
        /// <param name="ParkID">车位ID</param>
        /// <param name="UserCode">操作员</param>
        public void HSPR_Parking_Base_Delete(long ParkID, string UserCode)
        {
            //实例化查询规则数据访问类
            RDAHSPRParking DataAchieve = new RDAHSPRParking();
            // Only ParkID is set on the access object's own Item; every other field keeps whatever
            // that object was created with, so ParkID is the only value this method contributes to
            // the delete.
            DataAchieve.Item.ParkID = ParkID;
            // The Parking access class takes an int and a string after the action; 0 fills the int
            // slot here and UserCode the string slot.
            DbParamters pars = DataAchieve.SQLParamters(DbParamtersEnum.Delete, 0, UserCode);
            DataTable DT = DAccess.DataTable(pars);
            Dispose();
        }
        /// <summary>
        /// 车位线下借用查询
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable HSPR_ParkingLend_Base_Filter(ref DBComTables.TELTEVIA.TbHSPRParkingLend Item)
        {
            //实例化查询规则数据访问类
            RDAHSPRParkingLend DataAchieve = new RDAHSPRParkingLend();
            // The caller's item carries the filter criteria; 0 and an empty string fill the two
            // extra slots, which the update and delete in this file use for the charge cycle and
            // operator code.
            DataAchieve.Item = Item;
            DbParamters pars = DataAchieve.SQLParamters(DbParamtersEnum.Filter, 0, "");
            DataTable DT = DAccess.DataTable(pars);
            Dispose();
            return DT;
        }
        /// <summary>
        /// Follows the same filter path as the lending query, but with the parking table model and
        /// RDAHSPRParking, and returns the DataTable that DAccess produces.
        /// </summary>
        public DataTable HSPR_Parking_Base_Filter(ref DBComTables.TELTEVIA.TbHSPRParking Item)
        {
            //实例化查询规则数据访问类
            RDAHSPRParking DataAchieve = new RDAHSPRParking();
            DataAchieve.Item = Item;
            DbParamters pars = DataAchieve.SQLParamters(DbParamtersEnum.Filter, 0, "");
            DataTable DT = DAccess.DataTable(pars);
            Dispose();
            return DT;
        }
        /// <summary>
        /// 获取最大编号
        /// </summary>
        /// <param name="CommID">物业ID</param>
        private long HSPR_Parking_Base_GetMaxNum(int CommID, string strSQL)
        {
            // maxNum defaults to 0, and the method returns 0 whenever the query gives no rows or
            // its first cell cannot be converted.
            long maxNum = 0;
            //实例化查询规则数据访问类
            RDAHSPRParking DataAchieve = new RDAHSPRParking();

            DataAchieve.Item.CommID = CommID;
            // strSQL is handed on through the item's SQLEx field together with CommID before the
            // GetMaxNum command is built.
            DataAchieve.Item.SQLEx = strSQL;
            DbParamters pars = DataAchieve.SQLParamters(DbParamtersEnum.GetMaxNum, 0, "");
            DataTable DT = DAccess.DataTable(pars);

            if (DT.Rows.Count > 0)
            {
                try
                {
                    // The first cell of the first row is converted through its text. A cell
                    // holding 57 gives 57. A DBNull cell gives an empty string, Convert.ToInt64
                    // throws, and the empty catch leaves maxNum at 0. A number beyond the long
                    // range also throws and ends as 0.
                    maxNum = Convert.ToInt64(DT.Rows[0][0].ToString());
                }
                catch { }
            }
            // Only the result table is disposed here; this private helper does not call Dispose on
            // the instance.
            DT.Dispose();
            return maxNum;
        }
        /// <summary>
        /// 车位导入
        /// </summary>
        /// <param name="CommID">物业ID</param>
        /// <param name="CustName">业户名称</param>
        /// <param name="RoomSign">房号</param>
        /// <param name="ParkType">车位类型</param>
        /// <param name="ParkArea">面积</param>
        /// <param name="CarparkName">停车场名称</param>
        /// <param name="ParkName">车位名称</param>
        /// <param name="ParkingNum">车位数量</param>
        /// <param name="PropertyRights">产权性质</param>
        public void HSPR_Parking_InputExcel(int CommID, string CustName, string RoomSign, string ParkType, decimal ParkArea, string CarparkName, string ParkName, int ParkingNum, string PropertyRights, string PropertyUses)
        {
            // Imports one row of parking data through a single procedure call; the method makes no
            // checks of its own, so a blank name or a ParkingNum of 0 reaches the procedure
            // unchanged.
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_HSPR_Parking_InputExcel";
            pars.CommandType = CommandType.StoredProcedure;
            pars.ProcParamters = "@CommID,@CustName,@RoomSign,@ParkType,@ParkArea,@CarparkName,@ParkName,@ParkingNum,@PropertyRight,@PropertyUses";

            pars.Add("CommID", CommID, SqlDbType.Int);
            pars.Add("CustName", CustName, SqlDbType.NVarChar);
            pars.Add("RoomSign", RoomSign, SqlDbType.NVarChar);
            pars.Add("ParkType", ParkType, SqlDbType.NVarChar);
            // ParkArea keeps its decimal value as SqlDbType.Decimal; for example, 12.5 is passed
            // as 12.5 and is not rounded in this method.
            pars.Add("ParkArea", ParkArea, SqlDbType.Decimal);
            pars.Add("CarparkName", CarparkName, SqlDbType.NVarChar);
            pars.Add("ParkName", ParkName, SqlDbType.NVarChar);
            pars.Add("ParkingNum", ParkingNum, SqlDbType.Int);
            // The argument PropertyRights is bound under the singular name PropertyRight to match
            // the @PropertyRight entry in the list above, and the two names must stay in step.
            pars.Add("PropertyRight", PropertyRights, SqlDbType.NVarChar);
            pars.Add("PropertyUses", PropertyUses, SqlDbType.NVarChar);

            DAccess.Excute(pars);
            Dispose();
        }
        /// <summary>
        /// 车位分页
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_Parking_Base_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages view_HSPR_Parking_Filter with fixed settings: all columns, ParkID as both key
            // column and order string, OrderType 1, and history data off. Only the caller's
            // condition and paging numbers vary.
            DataTable DT = null;
            string TableName = "view_HSPR_Parking_Filter";
            string FieldName = "*";
            string IDColumn = "ParkID";
            int OrderType = 1;
            string SQLCondition = "";
            string OrderString = "ParkID";
            int CanContainHistoryData = 0;//是否含历史数据
            // The condition gets a leading space, so an SQLEx of "AND CommID=5" becomes " AND
            // CommID=5", and an empty SQLEx becomes a single space.
            SQLCondition = " " + SQLEx;
            // Counts is passed as the helper's first out argument and pageCount as its second, the
            // reverse of this method's own parameter order, so each out value is set by the
            // helper's position.
            DT = GetProcCutPages(out Counts, out pageCount, TableName, FieldName, PageSize, PageNo, IDColumn, OrderType, SQLCondition, OrderString, CanContainHistoryData);
            int RecordCount = DT.Rows.Count;
            return DT;
        }
        /// <summary>
        /// 按车位标记筛选数据
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable HSPR_ParkingStandard_Base_Filter(ref DBComTables.TELTEVIA.TbHSPRParking Item)
        {
            //实例化查询规则数据访问类
            RDAHSPRParking DataAchieve = new RDAHSPRParking();
            // Follows the same item-driven path as the parking filter, but asks the Parking access
            // class for its Standard command instead of Filter.
            DataAchieve.Item = Item;
            DbParamters pars = DataAchieve.SQLParamters(DbParamtersEnum.Standard, 0, "");
            DataTable DT = DAccess.DataTable(pars);
            Dispose();
            return DT;
        }
        /// <summary>
        /// 检查车位名称
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="ParkName"></param>
        /// <returns></returns>
        public bool HSPR_ParkName_Check(int CommID, string ParkName)
        {
            // Any returned row counts as a hit: one or more rows give true and an empty result
            // gives false, so the row count alone decides the answer.
            bool IsHaving = false;
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_HSPR_ParkName_Check";
            pars.CommandType = CommandType.StoredProcedure;
            pars.ProcParamters = "@CommID,@ParkName";

            pars.Add("CommID", CommID, SqlDbType.Int);
            pars.Add("ParkName", ParkName, SqlDbType.NVarChar);

            DataTable DT = DAccess.DataTable(pars);
            if (DT.Rows.Count > 0)
            {
                IsHaving = true;
            }
            else
            {
                IsHaving = false;
            }
            // The table is disposed before Dispose is called on the instance and the flag is
            // returned; the flag does not depend on the table after this point.
            DT.Dispose();
            Dispose();
            return IsHaving;
        }
        #endregion

        #region ParkingHis
        /// <summary>
        /// 车位历史分页
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_ParkingHis_Base_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable DT = null;
            // IDColumn carries a sort fragment, ParkID DESC followed by ChangeDate, instead of a
            // single column name, while OrderString stays ParkID; the helper receives this whole
            // text as its key-column argument.
            string TableName = "view_HSPR_ParkingHis_Filter";
            string FieldName = "*";
            string IDColumn = "ParkID DESC,ChangeDate";
            int OrderType = 1;
            string SQLCondition = "";
            string OrderString = "ParkID";
            int CanContainHistoryData = 0;//是否含历史数据
            // A leading space is added to the condition here as well, as in the other paging
            // methods.
            SQLCondition = " " + SQLEx;
            DT = GetProcCutPages(out Counts, out pageCount, TableName, FieldName, PageSize, PageNo, IDColumn, OrderType, SQLCondition, OrderString, CanContainHistoryData);
            int RecordCount = DT.Rows.Count;
            return DT;
        }
        #endregion

        #region 租户未缴停车费明细表
        /// <summary>
        /// 租户未缴停车费明细表
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="dt1"></param>
        /// <param name="dt2"></param>
        /// <returns></returns>
        public DataTable HSPR_TemporaryCarPrecostsDetailReport(int CommID, DateTime dt1, DateTime dt2)
        {
            // dt1 is bound as StartDate and dt2 as EndDate; the ProcParamters list runs StartDate,
            // EndDate, CommID, which differs from the method's signature where CommID comes first.
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_HSPR_TemporaryCarPrecostsDetailReport_Filter";
            pars.CommandType = CommandType.StoredProcedure;
            pars.ProcParamters = "@StartDate,@EndDate,@CommID";

            pars.Add("StartDate", dt1, SqlDbType.DateTime);
            pars.Add("EndDate", dt2, SqlDbType.DateTime);
            pars.Add("CommID", CommID, SqlDbType.Int);

            // The table goes straight back to the caller, and this method does not call Dispose on
            // the instance.
            return DAccess.DataTable(pars);
        }
        #endregion

        #region 临时车停车费明细表
        /// <summary>
        /// 临时车停车费明细表分页
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_TemporaryCarPrecostsDetail_Base_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable DT = null;
            // Pages the detail table Tb_HSPR_TemporaryCarPrecostsDetail directly instead of a
            // view, with OutTime as the key column and InfoCode as the order string.
            string TableName = "Tb_HSPR_TemporaryCarPrecostsDetail";
            string FieldName = "*";
            string IDColumn = "OutTime";
            int OrderType = 1;
            string SQLCondition = "";
            string OrderString = "InfoCode";
            int CanContainHistoryData = 0;//是否含历史数据
            SQLCondition = " " + SQLEx;
            DT = GetProcCutPages(out Counts, out pageCount, TableName, FieldName, PageSize, PageNo, IDColumn, OrderType, SQLCondition, OrderString, CanContainHistoryData);
            int RecordCount = DT.Rows.Count;
            return DT;
        }
        /// <summary>
        /// 临时车停车费明细打印
        /// </summary>
        /// <param name="SQLstr"></param>
        /// <returns></returns>
        public DataTable HSPR_TemporaryCarPrecostsDetail_Filter(string SQLstr)
        {
            // The caller's text becomes the single SQLEx value. It is bound through the Add
            // overload that takes a number, 1000, instead of a SqlDbType, and the later text-based
            // queries in this file follow the same pattern.
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_TemporaryCarPrecostsDetail_Filter";
            pars.CommandType = CommandType.StoredProcedure;
            pars.ProcParamters = "@SQLEx";
            pars.Add("SQLEx", SQLstr, 1000);
            DataTable DT = DAccess.DataTable(pars);
            Dispose();
            return DT;
        }
        #endregion

        #region ParkingCar
        /// <summary>
        /// 车位登记数据提交
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_ParkingCar_Base_Insert(ref DBComTables.TELTEVIA.TbHSPRParkingCar Item)
        {
            // The ID is fetched before the access object is built: the number from the car
            // GetMaxNum query becomes CarID, and because Item is passed by ref, the caller's
            // variable holds that CarID after the call.
            long ID = HSPR_ParkingCar_Base_GetMaxNum(Item.CommID, "");
            Item.CarID = ID;

            RDAHSPRParkingCar DataAchieve = new RDAHSPRParkingCar();
            // The item is attached after CarID is set, so the insert command is built from an item
            // that already carries the new ID.
            DataAchieve.Item = Item;
            // RDAHSPRParkingCar's SQLParamters is called with the action alone, unlike the Parking
            // and Hand access classes, which take two extra arguments.
            DbParamters pars = DataAchieve.SQLParamters(DbParamtersEnum.Insert);
            DataTable DT = DAccess.DataTable(pars);
            Dispose();
        }
        /// <summary>
        /// 车位登记修改提交
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_ParkingCar_Base_Update(ref DBComTables.TELTEVIA.TbHSPRParkingCar Item)
        {
            RDAHSPRParkingCar DataAchieve = new RDAHSPRParkingCar();
            DataAchieve.Item = Item;
            // The update uses the CarID already in the caller's item; no new number is fetched.
            DbParamters pars = DataAchieve.SQLParamters(DbParamtersEnum.Update);
            DataTable DT = DAccess.DataTable(pars);
            Dispose();
        }
        /// <summary>
        /// 车位登记删除
        /// </summary>
        /// <param name="CarID"></param>
        /// <param name="CommID"></param>
        /// <param name="ParkID"></param>
        public void HSPR_ParkingCar_Base_Delete(long CarID, int CommID, long ParkID)
        {
            //实例化查询规则数据访问类
            RDAHSPRParkingCar DataAchieve = new RDAHSPRParkingCar();
            // All three keys, CarID, CommID and ParkID, are set on the access object's item before
            // the Delete command is built.
            DataAchieve.Item.CarID = CarID;
            DataAchieve.Item.CommID = CommID;
            DataAchieve.Item.ParkID = ParkID;
            DbParamters pars = DataAchieve.SQLParamters(DbParamtersEnum.Delete);
            DataTable DT = DAccess.DataTable(pars);
            Dispose();
        }
        /// <summary>
        /// 车位登记查询
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable HSPR_ParkingCar_Base_Filter(ref DBComTables.TELTEVIA.TbHSPRParkingCar Item)
        {
            //实例化查询规则数据访问类
            RDAHSPRParkingCar DataAchieve = new RDAHSPRParkingCar();
            DataAchieve.Item = Item;
            // Filter for car registrations, again calling the car access class with only the
            // action.
            DbParamters pars = DataAchieve.SQLParamters(DbParamtersEnum.Filter);
            DataTable DT = DAccess.DataTable(pars);
            Dispose();
            return DT;
        }
        /// <summary>
        /// 获取最大编号
        /// </summary>
        /// <param name="CommID">物业ID</param>
        private long HSPR_ParkingCar_Base_GetMaxNum(int CommID, string strSQL)
        {
            // Reads the number with the same default of 0 as the parking helper, through the car
            // access class, whose GetMaxNum call takes no extra arguments.
            long maxNum = 0;
            //实例化查询规则数据访问类
            RDAHSPRParkingCar DataAchieve = new RDAHSPRParkingCar();

            DataAchieve.Item.CommID = CommID;
            DataAchieve.Item.SQLEx = strSQL;
            DbParamters pars = DataAchieve.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable DT = DAccess.DataTable(pars);

            if (DT.Rows.Count > 0)
            {
                try
                {
                    // As in the parking helper, an empty result or an unconvertible first cell
                    // leaves the returned number at 0.
                    maxNum = Convert.ToInt64(DT.Rows[0][0].ToString());
                }
                catch { }
            }
            DT.Dispose();
            return maxNum;
        }
        #endregion

        #region ParkingHand
        /// <summary>
        /// 保存车辆交接登记
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_ParkingHand_Base_Insert(ref DBComTables.TELTEVIA.TbHSPRParkingHand Item, int ChargeCycle, int PayType)
        {
            // HandID comes from the handover helper before the insert is built; ChargeCycle and
            // PayType are passed as the two int arguments that the Hand access class takes after
            // the action.
            long ID = m_HSPR_ParkingHand_Base_GetMaxNum(Item.CommID, "");
            Item.HandID = ID;

            RDAHSPRParkingHand DataAchieve = new RDAHSPRParkingHand();
            DataAchieve.Item = Item;
            DbParamters pars = DataAchieve.SQLParamters(DbParamtersEnum.Insert, ChargeCycle, PayType);
            DataTable DT = DAccess.DataTable(pars);
            Dispose();
        }

        /// <summary>
        /// 保存线下丢失卡固定车辆交接登记
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_ParkingHandLend_Base_Insert(ref DBComTables.TELTEVIA.TbHSPRParkingHandLend Item, int ChargeCycle, int PayType)
        {
            // The lost-card variant reads its HandID through the HandLend helper and access class
            // instead of the plain Hand ones, then follows the same fetch, attach and insert
            // order.
            long ID = m_HSPR_ParkingHandLend_Base_GetMaxNum(Item.CommID, "");
            Item.HandID = ID;

            RDAHSPRParkingHandLend DataAchieve = new RDAHSPRParkingHandLend();
            DataAchieve.Item = Item;
            DbParamters pars = DataAchieve.SQLParamters(DbParamtersEnum.Insert, ChargeCycle, PayType);
            DataTable DT = DAccess.DataTable(pars);
            Dispose();
        }
        /// <summary>
        /// 车辆交接登记修改提交
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_ParkingHand_Base_Update(ref DBComTables.TELTEVIA.TbHSPRParkingHand Item, int ChargeCycle, int PayType)
        {
            // No new ID is fetched here; the update uses the HandID already in the item, with
            // ChargeCycle and PayType passed alongside it.
            RDAHSPRParkingHand DataAchieve = new RDAHSPRParkingHand();
            DataAchieve.Item = Item;
            DbParamters pars = DataAchieve.SQLParamters(DbParamtersEnum.Update, ChargeCycle, PayType);
            DataTable DT = DAccess.DataTable(pars);
            Dispose();
        }
        /// <summary>
        /// 修改线下丢失卡固定车辆交接登记
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_ParkingHandLend_Base_Update(ref DBComTables.TELTEVIA.TbHSPRParkingHandLend Item, int ChargeCycle, int PayType)
        {
            // Same update path as above, using the HandLend access class and its item type.
            RDAHSPRParkingHandLend DataAchieve = new RDAHSPRParkingHandLend();
            DataAchieve.Item = Item;
            DbParamters pars = DataAchieve.SQLParamters(DbParamtersEnum.Update, ChargeCycle, PayType);
            DataTable DT = DAccess.DataTable(pars);
            Dispose();
        }
        /// <summary>
        /// 车辆交接登记修改提交
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_ParkingHand_tUpdate(ref DBComTables.TELTEVIA.TbHSPRParkingHand Item)
        {
            RDAHSPRParkingHand DataAchieve = new RDAHSPRParkingHand();
            DataAchieve.Item = Item;
            // Uses the UpdateType action with 0 in both int slots, so only the item's own fields
            // are available to this command.
            DbParamters pars = DataAchieve.SQLParamters(DbParamtersEnum.UpdateType, 0, 0);
            DataTable DT = DAccess.DataTable(pars);
            Dispose();
        }
        /// <summary>
        /// 车辆交接登记删除
        /// </summary>
        /// <param name="HandID"></param>
        /// <param name="CommID"></param>
        /// <param name="ParkID"></param>
        public void HSPR_ParkingHand_Base_Delete(long HandID, int CommID, long ParkID)
        {
            //实例化查询规则数据访问类
            RDAHSPRParkingHand DataAchieve = new RDAHSPRParkingHand();
            // HandID, CommID and ParkID are set on the access object's item, and the Delete
            // command is built with 0 in both int slots.
            DataAchieve.Item.HandID = HandID;
            DataAchieve.Item.CommID = CommID;
            DataAchieve.Item.ParkID = ParkID;
            DbParamters pars = DataAchieve.SQLParamters(DbParamtersEnum.Delete, 0, 0);
            DataTable DT = DAccess.DataTable(pars);
            Dispose();
        }
        /// <summary>
        /// 车辆交接登记查询
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable HSPR_ParkingHand_Base_Filter(ref DBComTables.TELTEVIA.TbHSPRParkingHand Item)
        {
            //实例化查询规则数据访问类
            RDAHSPRParkingHand DataAchieve = new RDAHSPRParkingHand();
            DataAchieve.Item = Item;
            // Handover filter: the item supplies the criteria, and zeros fill the ChargeCycle and
            // PayType slots.
            DbParamters pars = DataAchieve.SQLParamters(DbParamtersEnum.Filter, 0, 0);
            DataTable DT = DAccess.DataTable(pars);
            Dispose();
            return DT;
        }
        /// <summary>
        /// 车辆交接登记查询
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable HSPR_ParkingHandLend_Base_Filter(ref DBComTables.TELTEVIA.TbHSPRParkingHandLend Item)
        {
            //实例化查询规则数据访问类
            RDAHSPRParkingHandLend DataAchieve = new RDAHSPRParkingHandLend();
            DataAchieve.Item = Item;
            // Same filter path for lost-card handovers through the HandLend access class.
            DbParamters pars = DataAchieve.SQLParamters(DbParamtersEnum.Filter, 0, 0);
            DataTable DT = DAccess.DataTable(pars);
            Dispose();
            return DT;
        }
        /// <summary>
        /// 车辆交接登记查询
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable HSPR_ParkingHand_Excel_Filter(ref DBComTables.TELTEVIA.TbHSPRParkingHand Item)
        {
            //实例化查询规则数据访问类
            RDAHSPRParkingHand DataAchieve = new RDAHSPRParkingHand();
            DataAchieve.Item = Item;
            // Uses the FloorFilterAll action of the Hand access class instead of Filter; this
            // overload takes an item, and the method of the same name further below takes a text
            // condition.
            DbParamters pars = DataAchieve.SQLParamters(DbParamtersEnum.FloorFilterAll, 0, 0);
            DataTable DT = DAccess.DataTable(pars);
            Dispose();
            return DT;
        }
        /// <summary>
        /// 车辆交接登记列表查询分页
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_ParkingHandAll_Base_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable DT = null;
            // Lists handovers from view_HSPR_ParkingCarAll_Filter, with HandID as both key column
            // and order string.
            string TableName = "view_HSPR_ParkingCarAll_Filter";
            string FieldName = "*";
            string IDColumn = "HandID";
            int OrderType = 1;
            string SQLCondition = "";
            string OrderString = "HandID";
            int CanContainHistoryData = 0;//是否含历史数据
            SQLCondition = " " + SQLEx;
            DT = GetProcCutPages(out Counts, out pageCount, TableName, FieldName, PageSize, PageNo, IDColumn, OrderType, SQLCondition, OrderString, CanContainHistoryData);
            int RecordCount = DT.Rows.Count;
            return DT;
        }



        /// <summary>
        /// 获取最大编号
        /// </summary>
        /// <param name="CommID">物业ID</param>
        private long m_HSPR_ParkingHand_Base_GetMaxNum(int CommID, string strSQL)
        {
            // Numbering helper for handovers, read through the Hand access class with 0 in both
            // int slots; it also returns 0 for an empty or unconvertible result.
            long maxNum = 0;
            //实例化查询规则数据访问类
            RDAHSPRParkingHand DataAchieve = new RDAHSPRParkingHand();

            DataAchieve.Item.CommID = CommID;
            DataAchieve.Item.SQLEx = strSQL;
            DbParamters pars = DataAchieve.SQLParamters(DbParamtersEnum.GetMaxNum, 0, 0);
            DataTable DT = DAccess.DataTable(pars);

            if (DT.Rows.Count > 0)
            {
                try
                {
                    maxNum = Convert.ToInt64(DT.Rows[0][0].ToString());
                }
                catch { }
            }
            DT.Dispose();
            return maxNum;
        }
        /// <summary>
        /// 获取最大编号
        /// </summary>
        /// <param name="CommID">物业ID</param>
        private long m_HSPR_ParkingHandLend_Base_GetMaxNum(int CommID, string strSQL)
        {
            // Numbering helper for lost-card handovers through the HandLend access class, with the
            // same default of 0.
            long maxNum = 0;
            //实例化查询规则数据访问类
            RDAHSPRParkingHandLend DataAchieve = new RDAHSPRParkingHandLend();

            DataAchieve.Item.CommID = CommID;
            DataAchieve.Item.SQLEx = strSQL;
            DbParamters pars = DataAchieve.SQLParamters(DbParamtersEnum.GetMaxNum, 0, 0);
            DataTable DT = DAccess.DataTable(pars);

            if (DT.Rows.Count > 0)
            {
                try
                {
                    // For example, a first cell of 120 gives 120, while a DBNull cell gives an
                    // empty string that fails conversion and leaves 0.
                    maxNum = Convert.ToInt64(DT.Rows[0][0].ToString());
                }
                catch { }
            }
            DT.Dispose();
            return maxNum;
        }
        #endregion

        #region 车位登记
        /// <summary>
        /// 车位登记按登记ID获取打印数据
        /// </summary>
        /// <param name="strSQL"></param>
        /// <returns></returns>
        public DataTable HSPR_ParkingSelPrint_Filter(string strSQL)
        {
            // Print data for registrations is requested by passing one SQLEx text to
            // Proc_HSPR_ParkingSelPrint_Filter.
            DbParamters pars = new DbParamters();
            pars.CommandType = CommandType.StoredProcedure;
            pars.CommandText = "Proc_HSPR_ParkingSelPrint_Filter";
            pars.ProcParamters = "@SQLEx";
            pars.Add("SQLEx", strSQL, 1000);
            DataTable DT = DAccess.DataTable(pars);
            Dispose();
            return DT;
        }
        /// <summary>
        /// 车位登记按登记ID获取数据
        /// </summary>
        /// <param name="strSQL"></param>
        /// <returns></returns>
        public DataTable HSPR_ParkingSel_Base_Filter(string strSQL)
        {
            // Same SQLEx pattern with Proc_HSPR_ParkingSel_Filter; only the procedure name differs
            // from the print query above.
            DbParamters pars = new DbParamters();
            pars.CommandType = CommandType.StoredProcedure;
            pars.CommandText = "Proc_HSPR_ParkingSel_Filter";
            pars.ProcParamters = "@SQLEx";
            pars.Add("SQLEx", strSQL, 1000);
            DataTable DT = DAccess.DataTable(pars);
            Dispose();
            return DT;
        }
        /// <summary>
        /// 车辆交接登记查询EXCEL并打印
        /// </summary>
        /// <param name="strSQL"></param>
        /// <returns></returns>
        public DataTable HSPR_ParkingHand_Excel_Filter(string strSQL)
        {
            // Shares its name with the item-based HSPR_ParkingHand_Excel_Filter, and C# calls this
            // overload when a string argument is passed.
            DbParamters pars = new DbParamters();
            pars.CommandType = CommandType.StoredProcedure;
            pars.CommandText = "Proc_HSPR_ParkingHand_Filter";
            pars.ProcParamters = "@SQLEx";
            pars.Add("SQLEx", strSQL, 1000);
            DataTable DT = DAccess.DataTable(pars);
            Dispose();
            return DT;
        }
        /// <summary>
        /// 车位登记列表查询打印
        /// </summary>
        /// <param name="strSQL"></param>
        /// <returns></returns>
        public DataTable HSPR_ParkingCarDatePeriod_Filter(string strSQL)
        {
            // Queries registrations by date period through Proc_HSPR_ParkingCarDatePeriod_Filter,
            // using one SQLEx text.
            DbParamters pars = new DbParamters();
            pars.CommandType = CommandType.StoredProcedure;
            pars.CommandText = "Proc_HSPR_ParkingCarDatePeriod_Filter";
            pars.ProcParamters = "@SQLEx";
            pars.Add("SQLEx", strSQL, 1000);
            DataTable DT = DAccess.DataTable(pars);
            Dispose();
            return DT;
        }
        #endregion

        #region 车位出售
        /// <summary>
        /// Sale records are queried by one SQLEx text through Proc_HSPR_ParkingBusiness_Filter.
        /// </summary>
        public DataTable HSPR_ParkingBusiness_Base_Filter(string strSQL)
        {
            DbParamters pars = new DbParamters();
            pars.CommandType = CommandType.StoredProcedure;
            pars.CommandText = "Proc_HSPR_ParkingBusiness_Filter";
            pars.ProcParamters = "@SQLEx";
            pars.Add("SQLEx", strSQL, 1000);
            DataTable DT = DAccess.DataTable(pars);
            Dispose();
            return DT;
        }
        /// <summary>
        /// BusinessID is a string here and is bound through the numeric overload of Add with 40,
        /// not as a typed number.
        /// </summary>
        public void HSPR_ParkingBusiness_Base_Delete(string BusinessID)
        {
            DbParamters pars = new DbParamters();
            pars.CommandType = CommandType.StoredProcedure;
            pars.CommandText = "Proc_HSPR_ParkingBusiness_Delete";
            pars.ProcParamters = "@BusinessID";
            pars.Add("BusinessID", BusinessID, 40);
            DataTable DT = DAccess.DataTable(pars);
            Dispose();
        }
        #endregion

        #region 车位出租
        /// <summary>
        /// Pages view_HSPR_ParkingSel_Filter with ParkName as the key column but ParkID as the
        /// order string; here, unlike most of the paging methods, the two values differ.
        /// </summary>
        public DataTable HSPR_ParkingSel_Base_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable DT = null;
            string TableName = "view_HSPR_ParkingSel_Filter";
            string FieldName = "*";
            string IDColumn = "ParkName";
            int OrderType = 1;
            string SQLCondition = "";
            string OrderString = "ParkID";
            int CanContainHistoryData = 0;//是否含历史数据
            SQLCondition = " " + SQLEx;
            DT = GetProcCutPages(out Counts, out pageCount, TableName, FieldName, PageSize, PageNo, IDColumn, OrderType, SQLCondition, OrderString, CanContainHistoryData);
            int RecordCount = DT.Rows.Count;
            return DT;
        }
        #endregion

        #region 车位管理 - 车辆放行
        /// <summary>
        /// 车辆放行 - 列表
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_ParkingHand_NoStanSearch_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // OrderType is 0 here, while every other paging method in this file passes 1.
            DataTable DT = null;
            string TableName = "view_HSPR_ParkingHand_NoStanFilter";
            string FieldName = "*";
            string IDColumn = "HandID";
            int OrderType = 0;
            string SQLCondition = "";
            string OrderString = "HandID";
            int CanContainHistoryData = 0;//是否含历史数据
            SQLCondition = " " + SQLEx;
            DT = GetProcCutPages(out Counts, out pageCount, TableName, FieldName, PageSize, PageNo, IDColumn, OrderType, SQLCondition, OrderString, CanContainHistoryData);
            return DT;
        }
        //获取传入时间，出入时间
        public DataTable HSPR_ParkingHand_NoStanFilter(string SQLEx)
        {
            // Returns the release times for a filter text in one procedure call, using the same
            // SQLEx binding as the other text queries.
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_HSPR_ParkingHand_NoStanFilter";
            pars.CommandType = CommandType.StoredProcedure;
            pars.ProcParamters = "@SQLEx";
            pars.Add("SQLEx", SQLEx, 1000);
            DataTable DT = DAccess.DataTable(pars);
            Dispose();
            return DT;
        }
        #endregion

        #region 停车场系统 - 车辆签名
        /// <summary>
        /// 停车场 - 车辆签名
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="IID"></param>
        /// <param name="AcceptUserCode"></param>
        /// <param name="IsHisFees"></param>
        public void HSPR_ParkingCarSignHand_Insert(int CommID, long IID, string AcceptUserCode, int IsHisFees)
        {
            // Records a sign-off. CommID and IID are bound as typed numbers, AcceptUserCode
            // through the numeric overload with 20, and IsHisFees as SmallInt, so IsHisFees should
            // stay between -32768 and 32767.
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_HSPR_ParkingCarSignHand_Insert";
            pars.CommandType = CommandType.StoredProcedure;
            pars.ProcParamters = "@CommID,@IID,@AcceptUserCode,@IsHisFees";
            pars.Add("CommID", CommID, SqlDbType.Int);
            pars.Add("IID", IID, SqlDbType.BigInt);
            pars.Add("AcceptUserCode", AcceptUserCode, 20);
            pars.Add("IsHisFees", IsHisFees, SqlDbType.SmallInt);
            DAccess.Excute(pars);
            Dispose();
        }
        /// <summary>
        /// 停车场 - 车辆签名
        /// </summary>
        /// <param name="CarSignID"></param>
        /// <param name="AcceptUserCode"></param>
        /// <param name="IsHisFees"></param>
        public void HSPR_ParkingCarSignHand_Update(long CarSignID, string AcceptUserCode, int IsHisFees)
        {
            // The sign-off being changed is identified only by CarSignID, and the user code and
            // flag are bound the same way as on insert.
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_HSPR_ParkingCarSignHand_Update";
            pars.CommandType = CommandType.StoredProcedure;
            pars.ProcParamters = "@CarSignID,@AcceptUserCode,@IsHisFees";
            pars.Add("CarSignID", CarSignID, SqlDbType.BigInt);
            pars.Add("AcceptUserCode", AcceptUserCode, 20);
            pars.Add("IsHisFees", IsHisFees, SqlDbType.SmallInt);
            DAccess.Excute(pars);
            Dispose();
        }
        /// <summary>
        /// 停车场 - 车辆签名 - 撤销
        /// </summary>
        /// <param name="CarSignID"></param>
        public void HSPR_ParkingCarSignHand_Delete(long CarSignID)
        {
            // Removes a sign-off through the procedure, with CarSignID as its only input.
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_HSPR_ParkingCarSignHand_Delete";
            pars.CommandType = CommandType.StoredProcedure;
            pars.ProcParamters = "@CarSignID";
            pars.Add("CarSignID", CarSignID, SqlDbType.BigInt);
            DAccess.Excute(pars);
            Dispose();
        }
        /// <summary>
        /// 停车场 - 车辆签名 - 放行
        /// </summary>
        /// <param name="CarSignID"></param>
        /// <param name="BarrierSign"></param>
        /// <param name="HandDate"></param>
        /// <param name="IsHand"></param>
        public void HSPR_ParkingCarSignHand_Hand(long CarSignID, string BarrierSign, string HandDate, int IsHand)
        {
            // HandDate is a string tagged DateTime, like the parking date fields above, and
            // BarrierSign is bound through the numeric overload with 20, as the user code is.
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_HSPR_ParkingCarSignHand_Hand";
            pars.CommandType = CommandType.StoredProcedure;
            pars.ProcParamters = "@CarSignID,@BarrierSign,@HandDate,@IsHand";
            pars.Add("CarSignID", CarSignID, SqlDbType.BigInt);
            pars.Add("BarrierSign", BarrierSign, 20);
            pars.Add("HandDate", HandDate, SqlDbType.DateTime);
            pars.Add("IsHand", IsHand, SqlDbType.SmallInt);
            DAccess.Excute(pars);
            Dispose();
        }
        /// <summary>
        /// 停车场 - 车辆签名 - 查询
        /// </summary>
        /// <param name="strSQL"></param>
        /// <returns></returns>
        public DataTable HSPR_ParkingCarSignHand_Filter(string strSQL)
        {
            // Sign-off query using the shared pattern of one SQLEx text.
            DbParamters pars = new DbParamters();
            pars.CommandType = CommandType.StoredProcedure;
            pars.CommandText = "Proc_HSPR_ParkingCarSignHand_Filter";
            pars.ProcParamters = "@SQLEx";
            pars.Add("SQLEx", strSQL, 1000);
            DataTable DT = DAccess.DataTable(pars);
            Dispose();
            return DT;
        }
        /// <summary>
        /// 停车场 - 车辆签名分页
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_ParkingCarSignHand_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable DT = null;
            // Pages view_HSPR_ParkingCarSignHand_Filter, with CarSignID as both key column and
            // order string.
            string TableName = "view_HSPR_ParkingCarSignHand_Filter";
            string FieldName = "*";
            string IDColumn = "CarSignID";
            int OrderType = 1;
            string SQLCondition = "";
            string OrderString = "CarSignID";
            int CanContainHistoryData = 0;//是否含历史数据
            SQLCondition = " " + SQLEx;
            DT = GetProcCutPages(out Counts, out pageCount, TableName, FieldName, PageSize, PageNo, IDColumn, OrderType, SQLCondition, OrderString, CanContainHistoryData);
            int RecordCount = DT.Rows.Count;
            return DT;
        }

        /// <summary>
        /// 停车场收费明细新增修改
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="CustID"></param>
        public void HSPR_ParkingCarSignFeesDetail_InsUpdate(int CommID, long CustID)
        {
            // Passes only CommID and CustID to Proc_HSPR_ParkingCarSignFeesDetail_InsUpdate; this
            // method does not itself choose between insert and update.
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_HSPR_ParkingCarSignFeesDetail_InsUpdate";
            pars.CommandType = CommandType.StoredProcedure;
            pars.ProcParamters = "@CommID,@CustID";
            pars.Add("CommID", CommID, SqlDbType.Int);
            pars.Add("CustID", CustID, SqlDbType.BigInt);
            DAccess.Excute(pars);
            Dispose();
        }
        /// <summary>
        /// 停车场收费查询
        /// </summary>
        /// <param name="strSQL"></param>
        /// <returns></returns>
        public DataTable HSPR_ParkingCarSignFeesDetail_Filter(string strSQL)
        {
            // Fee query using the shared pattern of one SQLEx text.
            DbParamters pars = new DbParamters();
            pars.CommandType = CommandType.StoredProcedure;
            pars.CommandText = "Proc_HSPR_ParkingCarSignFeesDetail_Filter";
            pars.ProcParamters = "@SQLEx";
            pars.Add("SQLEx", strSQL, 1000);
            DataTable DT = DAccess.DataTable(pars);
            Dispose();
            return DT;
        }
        /// <summary>
        /// 停车场收费分页
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_ParkingCarSignFeesDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable DT = null;
            // Pages view_HSPR_ParkingCarSignFeesDetail_Filter by IID. Like the other paging
            // methods, it returns the helper's table and does not call Dispose on the instance.
            string TableName = "view_HSPR_ParkingCarSignFeesDetail_Filter";
            string FieldName = "*";
            string IDColumn = "IID";
            int OrderType = 1;
            string SQLCondition = "";
            string OrderString = "IID";
            int CanContainHistoryData = 0;//是否含历史数据
            SQLCondition = " " + SQLEx;
            DT = GetProcCutPages(out Counts, out pageCount, TableName, FieldName, PageSize, PageNo, IDColumn, OrderType, SQLCondition, OrderString, CanContainHistoryData);
            return DT;
        }
        #endregion
    }
}
