/*
 * Moves records between callers and the database for intercom entries and their users, elevator
 * maintenance, patrols, a telephone book, a call log, resident memos, customer meters and meter
 * readings. Most methods take one of three shapes. Some load an entity into a fresh data-access
 * object's Item and ask its SQLParamters for a command by DbParamtersEnum mode. Some build a
 * DbParamters by hand that names a stored procedure. The paging methods fix a source name, key and
 * sort column and pass the caller's SQLEx to GetProcCutPages. Commands run through the shared
 * DAccess member, and every method except the paging ones and HSPR_CustomerMeter_GetMaxNum calls
 * Dispose() after its database call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using RuleDataAchieve.House;
using DBComTables.House;
namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// 水电气信息互动表   更新数据
        /// </summary>
        /// <param name="Item"> </param>
        public void HSPR_CustIntercom_Update(ref TbHSPRCustIntercom Item)
        {
            // A fresh data-access object is built on every call, so no entity state carries over
            // between calls; the caller's Item becomes the source of the command parameters.
            RDAHSPRCustIntercom DB = new RDAHSPRCustIntercom();
            DB.Item = Item;
            // Only the DbParamtersEnum value chosen here separates this method from the Delete and
            // Filter methods below, since all three hand the same kind of object to SQLParamters.
            DbParamters Paras = DB.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            // The update runs through DAccess.DataTable, and Dispose() is called only after it
            // returns; every non-paging method here keeps that order.
            DataTable dt = DAccess.DataTable(Paras);
            Dispose();
        }
        /// <summary>
        /// 水电气信息互动表   删除数据
        /// </summary>
        /// <param name="IntercomID"> </param>
        public void HSPR_CustIntercom_Delete(long IntercomID)
        {
            // Delete needs only the key, so the caller passes a bare IntercomID instead of a whole
            // item.
            RDAHSPRCustIntercom DB = new RDAHSPRCustIntercom();
            // DB.Item is dereferenced right after construction, so this relies on the constructor
            // leaving Item non-null; every other field of the fresh item keeps its default.
            DB.Item.IntercomID = IntercomID;
            DbParamters Paras = DB.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DataTable dt = DAccess.DataTable(Paras);
            Dispose();
        }
        /// <summary>
        /// 水电气信息互动表  获取网格屏显数据
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable HSPR_CustIntercom_Filter(ref TbHSPRCustIntercom Item)
        {
            // Filter mode builds its query from whatever the caller filled into Item, and the
            // resulting table is returned after Dispose() has run.
            RDAHSPRCustIntercom DB = new RDAHSPRCustIntercom();
            DB.Item = Item;
            DbParamters Paras = DB.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(Paras);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 水电气信息互动表  分页通用类
        /// </summary>
        /// <param name="Counts"></param>
        /// <param name="pageCount"></param>
        /// <param name="SQLEx">SQL子句，可为空</param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_CustIntercom_CutPage(out int pageCount,out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // The paging methods set no filter of their own: all narrowing comes from the caller's
            // SQLEx, and the paging itself is left to GetProcCutPages.
            DataTable Dts = null;
            // The source name goes to GetProcCutPages as its table argument, and FieldList "*"
            // asks for every column that source has.
            string TbName = "view_HSPR_CustIntercom_Filter";
            string FieldList = "*";
            // IDFieldName and OrderList name the same column, IntercomID, so the key and the
            // ordering stay on one column.
            string IDFieldName = "IntercomID";
            // strWhereType and IsCount are passed as 0 in every paging method in this class.
            int strWhereType = 0;
            string SQLWhere = "";
            string OrderList = "IntercomID";        //排序字段
            int IsCount = 0;
            // The "" assigned above is overwritten here. String concatenation treats a null SQLEx
            // as empty, so null gives a single space instead of an exception, and "and CommID=3"
            // gives " and CommID=3".
            SQLWhere = " " + SQLEx;
            // The argument order differs from this method's signature: Counts comes before
            // pageCount and PageSize before PageNo. Both out values are whatever GetProcCutPages
            // assigns.
            Dts = GetProcCutPages(out Counts, out pageCount, TbName, FieldList, PageSize, PageNo, IDFieldName, strWhereType, SQLWhere, OrderList, IsCount);
            return Dts;
        }

        /// <summary>
        /// 水电气信息互动用户表  增加数据
        /// </summary>
        /// <param name="Item"> </param>
        public DataTable HSPR_CustIntercomUser_Insert(ref TbHSPRCustIntercomUser Item)
        {
            // Unlike the memo, meter and reading inserts, which run through Excute and return
            // nothing, this insert runs through DataTable and hands the resulting table back to
            // the caller.
            RDAHSPRCustIntercomUser DB = new RDAHSPRCustIntercomUser();
            DB.Item = Item;
            DbParamters Paras = DB.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DataTable dt = DAccess.DataTable(Paras);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 水电气信息互动用户表  更新数据
        /// </summary>
        /// <param name="Item"> </param>
        public void HSPR_CustIntercomUser_Update(ref TbHSPRCustIntercomUser Item)
        {
            // Same flow as HSPR_CustIntercom_Update, but against the user object: the caller's
            // item is loaded and the Update mode is requested.
            RDAHSPRCustIntercomUser DB = new RDAHSPRCustIntercomUser();
            DB.Item = Item;
            DbParamters Paras = DB.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DataTable dt = DAccess.DataTable(Paras);
            Dispose();
        }
        /// <summary>
        /// 水电气信息互动用户表  删除数据
        /// </summary>
        /// <param name="IntercomUserID"> </param>
        public void HSPR_CustIntercomUser_Delete(long IntercomUserID)
        {
            // Deletes a single user row, identified by the IntercomUserID key set on the fresh
            // item.
            RDAHSPRCustIntercomUser DB = new RDAHSPRCustIntercomUser();
            DB.Item.IntercomUserID = IntercomUserID;
            DbParamters Paras = DB.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DataTable dt = DAccess.DataTable(Paras);
            Dispose();
        }
        /// <summary>
        /// 水电气信息互动用户表  删除数据
        /// </summary>
        /// <param name="IntercomID"> </param>
        public void HSPR_CustIntercomUser_DeleteALL(long IntercomID)
        {
            // Unlike HSPR_CustIntercomUser_Delete, this fills IntercomID instead of IntercomUserID
            // and asks for the DeleteAll mode. Both the key field and the mode differ, and
            // SQLParamters receives only that one field.
            RDAHSPRCustIntercomUser DB = new RDAHSPRCustIntercomUser();
            DB.Item.IntercomID = IntercomID;
            DbParamters Paras = DB.SQLParamters(RuleDataAchieve.DbParamtersEnum.DeleteAll);
            DataTable dt = DAccess.DataTable(Paras);
            Dispose();
        }
        /// <summary>
        /// 水电气信息互动用户表  获取网格屏显数据
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable HSPR_CustIntercomUser_Filter(ref TbHSPRCustIntercomUser Item)
        {
            // Returns the rows chosen by the Filter mode from the fields the caller set on its
            // user item.
            RDAHSPRCustIntercomUser DB = new RDAHSPRCustIntercomUser();
            DB.Item = Item;
            DbParamters Paras = DB.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(Paras);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 水电气信息互动用户表  分页通用类
        /// </summary>
        /// <param name="Counts"></param>
        /// <param name="pageCount"></param>
        /// <param name="SQLEx">SQL子句，可为空</param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_CustIntercomUser_CutPage(out int pageCount,out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable Dts = null;
            // Pages the user table name directly, keyed and ordered by IntercomUserID. Unlike the
            // intercom entry paging above, this source name is not a view_ name.
            string TbName = "Tb_HSPR_CustIntercomUser";
            string FieldList = "*";
            string IDFieldName = "IntercomUserID";
            int strWhereType = 0;
            string SQLWhere = "";
            string OrderList = "IntercomUserID";        //排序字段
            int IsCount = 0;
            // As in every paging method here, a null SQLEx becomes a lone space rather than
            // failing.
            SQLWhere = " " + SQLEx;
            Dts = GetProcCutPages(out Counts, out pageCount, TbName, FieldList, PageSize, PageNo, IDFieldName, strWhereType, SQLWhere, OrderList, IsCount);
            return Dts;
        }

        /// <summary>
        /// 房产信息-电梯维保表(TbHSPRCustomerCardElevator) 增加数据
        /// </summary>
        /// <param name="Item"> </param>
        public void HSPR_CustomerElevator_Insert(ref TbHSPRCustomerCardElevator Item)
        {
            // The elevator insert runs through DataTable like the intercom commands, returns
            // nothing, and assigns no key before inserting, unlike HSPR_CustomerMeter_Base_Insert.
            RDAHSPRCustomerCardElevator DB = new RDAHSPRCustomerCardElevator();
            DB.Item = Item;
            DbParamters Paras = DB.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DataTable dt = DAccess.DataTable(Paras);
            Dispose();
        }
        /// <summary>
        /// 房产信息-电梯维保表(TbHSPRCustomerCardElevator) 更新数据
        /// </summary>
        /// <param name="Item"> </param>
        public void HSPR_CustomerElevator_Update(ref TbHSPRCustomerCardElevator Item)
        {
            // The caller's elevator item goes to the Update mode unchanged.
            RDAHSPRCustomerCardElevator DB = new RDAHSPRCustomerCardElevator();
            DB.Item = Item;
            DbParamters Paras = DB.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DataTable dt = DAccess.DataTable(Paras);
            Dispose();
        }
        /// <summary>
        /// 房产信息-电梯维保表(TbHSPRCustomerCardElevator) 删除数据
        /// </summary>
        /// <param name="ElevatorID"> </param>
        public void HSPR_CustomerElevator_Delete(long ElevatorID)
        {
            RDAHSPRCustomerCardElevator DB = new RDAHSPRCustomerCardElevator();
            // Only ElevatorID is set on the fresh item before the Delete mode is requested.
            DB.Item.ElevatorID = ElevatorID;
            DbParamters Paras = DB.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DataTable dt = DAccess.DataTable(Paras);
            Dispose();
        }

        /// <summary>
        /// 房产信息-电梯维保表(TbHSPRCustomerCardElevator) 获取网格屏显数据
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable HSPR_CustomerElevator_Filter(ref TbHSPRCustomerCardElevator Item)
        {
            // Filter mode over the elevator item; the table comes back to the caller after
            // Dispose().
            RDAHSPRCustomerCardElevator DB = new RDAHSPRCustomerCardElevator();
            DB.Item = Item;
            DbParamters Paras = DB.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(Paras);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 房产信息-电梯维保表(TbHSPRCustomerCardElevator)  分页通用类
        /// </summary>
        /// <param name="Counts"></param>
        /// <param name="pageCount"></param>
        /// <param name="SQLEx">SQL子句，可为空</param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_CustomerElevator_CutPage(out int pageCount,out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable Dts = null;
            // Elevator paging is keyed and ordered by ElevatorID over the named filter source.
            string TbName = "view_HSPR_CustomerElevator_Filter";
            string FieldList = "*";
            string IDFieldName = "ElevatorID";
            int strWhereType = 0;
            string SQLWhere = "";
            string OrderList = "ElevatorID";        //排序字段
            int IsCount = 0;
            SQLWhere = " " + SQLEx;
            Dts = GetProcCutPages(out Counts, out pageCount, TbName, FieldList, PageSize, PageNo, IDFieldName, strWhereType, SQLWhere, OrderList, IsCount);
            return Dts;
        }


        /// <summary>
        /// 巡更详细记录(Tb_HSPR_PatrolDetail) 分页通用类
        /// </summary>
        /// <param name="Counts"></param>
        /// <param name="pageCount"></param>
        /// <param name="SQLEx">SQL子句，可为空</param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_CustPatrolDetail_CutPage(out int pageCount,out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable Dts = null;
            // The patrol detail source is paged by its "Id" column, and the caller's SQLEx is the
            // only filter.
            string TbName = "Tb_HSPR_PatrolDetail";
            string FieldList = "*";
            string IDFieldName = "Id";
            int strWhereType = 0;
            string SQLWhere = "";
            string OrderList = "Id";        //排序字段
            int IsCount = 0;
            SQLWhere = " " + SQLEx;
            Dts = GetProcCutPages(out Counts, out pageCount, TbName, FieldList, PageSize, PageNo, IDFieldName, strWhereType, SQLWhere, OrderList, IsCount);
            return Dts;
        }


        /// <summary>
        /// 巡更(Tb_HSPR_Patrol) 分页通用类
        /// </summary>
        /// <param name="Counts"></param>
        /// <param name="pageCount"></param>
        /// <param name="SQLEx">SQL子句，可为空</param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_CustPatrol_CutPage(out int pageCount,out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable Dts = null;
            // Same paging setup as the detail method above, against the patrol table name.
            string TbName = "Tb_HSPR_Patrol";
            string FieldList = "*";
            string IDFieldName = "Id";
            int strWhereType = 0;
            string SQLWhere = "";
            string OrderList = "Id";        //排序字段
            int IsCount = 0;
            SQLWhere = " " + SQLEx;
            Dts = GetProcCutPages(out Counts, out pageCount, TbName, FieldList, PageSize, PageNo, IDFieldName, strWhereType, SQLWhere, OrderList, IsCount);
            return Dts;
        }

        /// <summary>
        /// 巡检(Tb_HSPR_PatrolOriginal) 分页通用类
        /// </summary>
        /// <param name="Counts"></param>
        /// <param name="pageCount"></param>
        /// <param name="SQLEx">SQL子句，可为空</param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_CustPatrolOriginal_CutPage(out int pageCount,out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable Dts = null;
            // The raw patrol source is paged with FieldList "*" and the caller's clause, like its
            // two neighbours.
            string TbName = "Tb_HSPR_PatrolOriginal";
            string FieldList = "*";
            string IDFieldName = "id";
            int strWhereType = 0;
            string SQLWhere = "";
            string OrderList = "Id";        //排序字段
            int IsCount = 0;
            SQLWhere = " " + SQLEx;
            Dts = GetProcCutPages(out Counts, out pageCount, TbName, FieldList, PageSize, PageNo, IDFieldName, strWhereType, SQLWhere, OrderList, IsCount);
            return Dts;
        }

        /// <summary>
        /// 电话簿(TbHSPRTelephone) 获取网格屏显数据
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable HSPR_Telephone_Filter(string SQLEx)
        {
            // The call is built by hand rather than through a data-access object. The caller's
            // SQLEx is bound as the only parameter of the named stored procedure.
            DbParamters Paras = new DbParamters();
            Paras.CommandText = "Proc_HSPR_Telephone_Filter";
            Paras.CommandType = CommandType.StoredProcedure;
            // ProcParamters lists the parameter names in the same order as the Add calls below
            // supply them. The hand-built calls in this class all follow that pattern.
            Paras.ProcParamters = "@SQLEx";
            Paras.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(Paras);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 电话簿(Tb_HSPR_Telephone)  分页通用类
        /// </summary>
        /// <param name="Counts"></param>
        /// <param name="pageCount"></param>
        /// <param name="SQLEx">SQL子句，可为空</param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_Telephone_CutPage(out int pageCount,out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable Dts = null;
            // Telephone book paging is keyed and ordered by TelID.
            string TbName = "view_HSPR_Telephone_Filter";
            string FieldList = "*";
            string IDFieldName = "TelID";
            int strWhereType = 0;
            string SQLWhere = "";
            string OrderList = "TelID";        //排序字段
            int IsCount = 0;
            SQLWhere = " " + SQLEx;
            Dts = GetProcCutPages(out Counts, out pageCount, TbName, FieldList, PageSize, PageNo, IDFieldName, strWhereType, SQLWhere, OrderList, IsCount);
            return Dts;
        }
        /// <summary>
        /// 拨号日志(Tb_HSPR_TelCall)  插入数据
        /// </summary>
        /// <param name="CorpID"> </param>
        /// <param name="Telephone"> </param>
        /// <param name="UserCode"> </param>
        public void HSPR_TelCall_Insert(int CorpID, string Telephone, string UserCode)
        {
            // Excute is used because no table is returned. CorpID goes in through the overload
            // taking a SqlDbType, while the two strings use the overload taking a number, here 20.
            DbParamters Paras = new DbParamters();
            Paras.CommandText = "Proc_HSPR_TelCall_Insert";
            Paras.CommandType = CommandType.StoredProcedure;
            Paras.ProcParamters = "@CorpID,@Telephone,@UserCode";
            Paras.Add("CorpID", CorpID, System.Data.SqlDbType.Int);
            Paras.Add("Telephone", Telephone, 20);
            Paras.Add("UserCode", UserCode, 20);
            DAccess.Excute(Paras);
            Dispose();
        }

        /// <summary>
        /// 拨号日志(Tb_HSPR_TelCall)  获取网格屏显数据
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable HSPR_TelCall_Filter(string SQLEx)
        {
            // Same single-parameter pattern as HSPR_Telephone_Filter, only the procedure name
            // differs.
            DbParamters Paras = new DbParamters();
            Paras.CommandText = "Proc_HSPR_TelCall_Filter";
            Paras.CommandType = CommandType.StoredProcedure;
            Paras.ProcParamters = "@SQLEx";
            Paras.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(Paras);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 住户留言表(TbHSPRCustomerMemo)   增加数据
        /// </summary>
        /// <param name="Item"> </param>
        public void HSPR_CustomerMemo_Base_Insert(ref TbHSPRCustomerMemo Item)
        {
            // Memo inserts, updates and deletes run through DAccess.Excute, so none of them return
            // a table.
            RDAHSPRCustomerMemo DB = new RDAHSPRCustomerMemo();
            DB.Item = Item;
            DbParamters Paras = DB.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(Paras);
            Dispose();
        }
        /// <summary>
        /// 住户留言表(TbHSPRCustomerMemo)   更新数据
        /// </summary>
        /// <param name="Item"> </param>
        public void HSPR_CustomerMemo_Base_Update(ref TbHSPRCustomerMemo Item)
        {
            RDAHSPRCustomerMemo DB = new RDAHSPRCustomerMemo();
            DB.Item = Item;
            DbParamters Paras = DB.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(Paras);
            Dispose();
        }
        /// <summary>
        /// 住户留言表(TbHSPRCustomerMemo)   删除数据
        /// </summary>
        /// <param name="CustID"> </param>
        public void HSPR_CustomerMemo_Base_Delete(long CustID)
        {
            RDAHSPRCustomerMemo DB = new RDAHSPRCustomerMemo();
            // The only field set on the fresh memo item is CustID, and it is the sole input to the
            // Delete mode.
            DB.Item.CustID = CustID;
            DbParamters Paras = DB.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(Paras);
            Dispose();
        }
        /// <summary>
        /// 住户留言表(TbHSPRCustomerMemo)  获取网格屏显数据
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable HSPR_CustomerMemo_Base_Filter(ref TbHSPRCustomerMemo Item)
        {
            // The memo filter still reads rows, so it uses DataTable rather than Excute.
            RDAHSPRCustomerMemo DB = new RDAHSPRCustomerMemo();
            DB.Item = Item;
            DbParamters Paras = DB.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(Paras);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 客户表计(TbHSPRCustomerMeter)   增加数据
        /// </summary>
        /// <param name="Item"> </param>
        public void HSPR_CustomerMeter_Base_Insert(ref TbHSPRCustomerMeter Item)
        {
            // The new MeterID comes from HSPR_CustomerMeter_GetMaxNum for the item's CommID with
            // an empty extra clause. It is fetched before the insert parameters are built, so the
            // insert command carries it.
            long MeterID = HSPR_CustomerMeter_GetMaxNum(Item.CommID, "");
            // Item is passed by ref, so the caller's variable shows the assigned MeterID after the
            // call. If the lookup found no row or an unconvertible value, that MeterID is 0.
            Item.MeterID = MeterID;
            RDAHSPRCustomerMeter DB = new RDAHSPRCustomerMeter();
            DB.Item = Item;
            DbParamters Paras = DB.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(Paras);
            // This Dispose() is the only one reached on the insert path, because
            // HSPR_CustomerMeter_GetMaxNum does not call it itself.
            Dispose();
        }
        /// <summary>
        /// 客户表计(TbHSPRCustomerMeter)   更新数据
        /// </summary>
        /// <param name="Item"> </param>
        public void HSPR_CustomerMeter_Base_Update(ref TbHSPRCustomerMeter Item)
        {
            // Updates use the caller's MeterID as given; nothing here assigns or checks it.
            RDAHSPRCustomerMeter DB = new RDAHSPRCustomerMeter();
            DB.Item = Item;
            DbParamters Paras = DB.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(Paras);
            Dispose();
        }
        /// <summary>
        /// 客户表计(TbHSPRCustomerMeter)   删除数据
        /// </summary>
        /// <param name="MeterID"> </param>
        public void HSPR_CustomerMeter_Base_Delete(long MeterID)
        {
            RDAHSPRCustomerMeter DB = new RDAHSPRCustomerMeter();
            // Only MeterID is set, so any other field the Delete mode might read keeps the fresh
            // item's default.
            DB.Item.MeterID = MeterID;
            DbParamters Paras = DB.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(Paras);
            Dispose();
        }
        /// <summary>
        /// 客户表计(TbHSPRCustomerMeter)  获取网格屏显数据
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable HSPR_CustomerMeter_Base_Filter(ref TbHSPRCustomerMeter Item)
        {
            // The meter filter returns rows selected by the fields of the caller's item.
            RDAHSPRCustomerMeter DB = new RDAHSPRCustomerMeter();
            DB.Item = Item;
            DbParamters Paras = DB.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(Paras);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 客户表计(TbHSPRCustomerMeter)  分页通用类
        /// </summary>
        /// <param name="Counts"></param>
        /// <param name="pageCount"></param>
        /// <param name="SQLEx">SQL子句，可为空</param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_CustomerMeter_CutPage(out int pageCount,out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable Dts = null;
            // Meter paging is keyed and ordered by MeterID.
            string TbName = "view_HSPR_CustomerMeter_Filter";
            string FieldList = "*";
            string IDFieldName = "MeterID";
            int strWhereType = 0;
            string SQLWhere = "";
            string OrderList = "MeterID";        //排序字段
            int IsCount = 0;
            SQLWhere = " " + SQLEx;
            Dts = GetProcCutPages(out Counts, out pageCount, TbName, FieldList, PageSize, PageNo, IDFieldName, strWhereType, SQLWhere, OrderList, IsCount);
            return Dts;
        }

        /// <summary>
        /// TbHSPRCustomerMeter最大编号
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="strSQL"></param>
        /// <returns>long MeterID</returns>
        private long HSPR_CustomerMeter_GetMaxNum(int CommID, string strSQL)
        {
            // The value starts at 0 and stays there when the query returns no rows or the first
            // cell cannot be converted.
            long MeterID = 0;
            RDAHSPRCustomerMeter DB = new RDAHSPRCustomerMeter();
            // CommID and the extra clause strSQL are the only inputs set on the fresh item; the
            // only caller in this class passes "" for strSQL.
            DB.Item.CommID = CommID;
            DB.Item.SQLEx = strSQL;
            DbParamters Paras = DB.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(Paras);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    // Only the first cell of the first row is read, through its string form. A
                    // cell holding 1024 gives 1024. A DBNull cell gives "" and Convert.ToInt64
                    // throws; the catch swallows that, and MeterID stays 0.
                    MeterID = Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch
                { }
            }
            // Only the result table is disposed here; the class-level Dispose() is left to the
            // caller after its insert.
            dt.Dispose();
            return MeterID;
        }
        /// <summary>
        /// 房间计量最大流水号
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="RoomID"></param>
        /// <param name="MeterType"></param>
        /// <returns>string MeterSNum</returns>
        public string HSPR_CustomerMeter_GetSNum(int CommID,long RoomID,int MeterType)
        {
            // The default "0" is text because the result is returned as a string without parsing.
            // Callers get "0" when no row comes back.
            string MeterSNum = "0";
            RDAHSPRCustomerMeter DB = new RDAHSPRCustomerMeter();
            // RoomID, CommID and MeterType are the three inputs the GetSNum mode receives; other
            // fields keep their defaults.
            DB.Item.RoomID = RoomID;
            DB.Item.CommID = CommID;
            DB.Item.MeterType = MeterType;
            DbParamters Paras = DB.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetSNum);
            DataTable dt = DAccess.DataTable(Paras);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    // DBNull.ToString() returns "", so a null first cell yields an empty string
                    // rather than "0"; callers can therefore see "0", "" or the stored text.
                    MeterSNum = dt.Rows[0][0].ToString();
                }
                catch
                { }
            }
            dt.Dispose();
            Dispose();
            return MeterSNum;
        }
        /// <summary>
        /// TbHSPRCustomerMeter表 更新与插入
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_CustomerMeter_InsUpdate(ref TbHSPRCustomerMeter Item)
        {
            RDAHSPRCustomerMeter DB = new RDAHSPRCustomerMeter();
            DB.Item = Item;
            // One InsUpdate command serves both cases, and this method does not decide which one
            // applies. Unlike HSPR_CustomerMeter_Base_Insert, it assigns no MeterID beforehand.
            DbParamters Paras = DB.SQLParamters(RuleDataAchieve.DbParamtersEnum.InsUpdate);
            DAccess.Excute(Paras);
            Dispose();
        }
        /// <summary>
        /// 检查是计量编号是否有重复
        /// </summary>
        /// <param name="MeterID"></param>
        /// <param name="CommID"></param>
        /// <param name="RoomID"></param>
        /// <param name="MeterType"></param>
        /// <param name="MeterSNum"></param>
        /// <returns></returns>
        public bool HSPR_CustomerMeter_CheckSNum(long MeterID, int CommID, long RoomID, int MeterType, int MeterSNum)
        {
            // A duplicate is reported when the procedure returns at least one row, whatever that
            // row holds; zero rows gives false.
            bool isRepeat = false;
            DbParamters Paras = new DbParamters();
            Paras.CommandText = "Proc_HSPR_CustomerMeter_CheckSNum";
            Paras.CommandType = CommandType.StoredProcedure;
            // MeterSNum is bound as Int here, while HSPR_CustomerMeter_GetSNum returns the number
            // as a string, so callers convert between the two.
            Paras.ProcParamters = "@MeterID,@RoomID,@CommID,@MeterType,@MeterSNum";
            Paras.Add("MeterID", MeterID, System.Data.SqlDbType.BigInt);
            Paras.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            Paras.Add("CommID", CommID, System.Data.SqlDbType.Int);
            Paras.Add("MeterType", MeterType, System.Data.SqlDbType.Int);
            Paras.Add("MeterSNum", MeterSNum, System.Data.SqlDbType.Int);
            DataTable dt = DAccess.DataTable(Paras);
            // Only the row count is inspected; the returned columns are never read.
            if (dt.Rows.Count > 0)
            {
                isRepeat = true;
            }
            else
            {
                isRepeat = false;
            }
            dt.Dispose();
            Dispose();
            return isRepeat;
        }
        
        /// <summary>
        /// TbHSPRCustomerMeterResult表 查询改造
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx">SQL子句，可为空</param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_CustomerMeterResult_Search_CutPage(out int pageCount,out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable Dts = null;
            // Reading results are paged by RestID over the search source, with the same fixed
            // settings as the other paging methods.
            string TbName = "view_HSPR_CustomerMeterResult_SearchFilter";
            string FieldList = "*";
            string IDFieldName = "RestID";
            int strWhereType = 0;
            string SQLWhere = "";
            string OrderList = "RestID";        //排序字段
            int IsCount = 0;
            SQLWhere = " " + SQLEx;
            Dts = GetProcCutPages(out Counts, out pageCount, TbName, FieldList, PageSize, PageNo, IDFieldName, strWhereType, SQLWhere, OrderList, IsCount);
            return Dts;
        }
        /// <summary>
        /// TbHSPRCustomerMeterResult表 查询改造
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable HSPR_CustomerMeterResult_Base_SearchFilter(ref TbHSPRCustomerMeterResult Item)
        {
            RDAHSPRCustomerMeterResult DB = new RDAHSPRCustomerMeterResult();
            DB.Item = Item;
            // SearchFilter is a separate mode from the Filter used by
            // HSPR_CustomerMeterResult_Base_Filter, though both take the same item type.
            DbParamters Paras = DB.SQLParamters(RuleDataAchieve.DbParamtersEnum.SearchFilter);
            DataTable dt = DAccess.DataTable(Paras);
            Dispose();
            return dt;
        }
        /// <summary>
        /// TbHSPRCustomerMeterResult表 查询改造
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable HSPR_CustomerMeterResult_SumFilter(string SQLEx)
        {
            DbParamters Paras = new DbParamters();
            // The caller's clause goes into the named sum procedure as the single @SQLEx
            // parameter, and the result table is returned untouched.
            Paras.CommandText = "Proc_HSPR_CustomerMeterResult_SumFilter";
            Paras.CommandType = CommandType.StoredProcedure;
            Paras.ProcParamters = "@SQLEx";
            Paras.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(Paras);
            Dispose();
            return dt;
        }
        /// <summary>
        /// TbHSPRCustomerMeter表 获取计量流水号
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="MeterSign"></param>
        /// <returns></returns>
        public int HSPR_CustomerMeter_GetMeterSerialNum(int CommID,string MeterSign)
        {
            // Returns 0 when no row comes back or the first cell will not convert. A DBNull cell
            // gives "", and a value beyond Int32 range such as 3000000000 overflows; both
            // exceptions are caught and leave the result at 0.
            int MeterSerialNum = 0;
            DbParamters Paras = new DbParamters();
            Paras.CommandText = "Proc_HSPR_CustomerMeter_GetMeterSerialNum";
            Paras.CommandType = CommandType.StoredProcedure;
            Paras.ProcParamters = "@CommID,@MeterSign";
            Paras.Add("CommID", CommID, System.Data.SqlDbType.Int);
            // MeterSign goes through the numeric-argument string overload with 10, while CommID is
            // typed as Int.
            Paras.Add("MeterSign", MeterSign, 10);
            DataTable dt = DAccess.DataTable(Paras);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    MeterSerialNum = Convert.ToInt32(dt.Rows[0][0].ToString());
                }
                catch
                { }
            }
            dt.Dispose();
            Dispose();
            return MeterSerialNum;
        }
        /// <summary>
        /// TbHSPRCustomerMeter表 更新规格型号
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="RoomID"></param>
        public void HSPR_CustomerMeter_StanUpdate(int CommID,long RoomID)
        {
            // Runs per CommID and RoomID through Excute, so the caller gets no count or rows back.
            DbParamters Paras = new DbParamters();
            Paras.CommandText = "Proc_HSPR_CustomerMeter_StanUpdate";
            Paras.CommandType = CommandType.StoredProcedure;
            Paras.ProcParamters = "@CommID,@RoomID";
            Paras.Add("CommID", CommID, System.Data.SqlDbType.Int);
            Paras.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            DAccess.Excute(Paras);
            Dispose();
        }
        /// <summary>
        /// TbHSPRCustomerMeter表 技术标准为空查询
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx">SQL子句，可为空</param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_CustomerMeter_NoStanSearch_CutPage(out int pageCount,out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable Dts = null;
            // Lists meters from the no-standard source, keyed and ordered by MeterID like the main
            // meter paging.
            string TbName = "view_HSPR_CustomerMeter_NoStanFilter";
            string FieldList = "*";
            string IDFieldName = "MeterID";
            int strWhereType = 0;
            string SQLWhere = "";
            string OrderList = "MeterID";        //排序字段
            int IsCount = 0;
            SQLWhere = " " + SQLEx;
            Dts = GetProcCutPages(out Counts, out pageCount, TbName, FieldList, PageSize, PageNo, IDFieldName, strWhereType, SQLWhere, OrderList, IsCount);
            return Dts;
        }
        /// <summary>
        /// TbHSPRCustomerMeter表 技术标准为空查询
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable HSPR_CustomerMeter_NoStanFilter(string SQLEx)
        {
            // Non-paged counterpart of the method above, with the whole clause passed to the named
            // procedure.
            DbParamters Paras = new DbParamters();
            Paras.CommandText = "Proc_HSPR_CustomerMeter_NoStanFilter";
            Paras.CommandType = CommandType.StoredProcedure;
            Paras.ProcParamters = "@SQLEx";
            Paras.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(Paras);
            Dispose();
            return dt;
        }
        /// <summary>
        /// TbHSPRCustomerMeterResultHis表 查询改造
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx">SQL子句，可为空</param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_CustomerMeterResultHis_Search_CutPage(out int pageCount,out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable Dts = null;
            // History results are paged by HisID rather than RestID.
            string TbName = "view_HSPR_CustomerMeterResultHis_SearchFilter";
            string FieldList = "*";
            string IDFieldName = "HisID";
            int strWhereType = 0;
            string SQLWhere = "";
            string OrderList = "HisID";        //排序字段
            int IsCount = 0;
            SQLWhere = " " + SQLEx;
            Dts = GetProcCutPages(out Counts, out pageCount, TbName, FieldList, PageSize, PageNo, IDFieldName, strWhereType, SQLWhere, OrderList, IsCount);
            return Dts;
        }
        /// <summary>
        /// TbHSPRCustomerMeterResultHis表 查询改造
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable HSPR_CustomerMeterResultHis_SearchFilter(string SQLEx)
        {
            // Non-paged history query; SQLEx is bound as the single procedure parameter.
            DbParamters Paras = new DbParamters();
            Paras.CommandText = "Proc_HSPR_CustomerMeterResultHis_SearchFilter";
            Paras.CommandType = CommandType.StoredProcedure;
            Paras.ProcParamters = "@SQLEx";
            Paras.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(Paras);
            Dispose();
            return dt;
        }
        /// <summary>
        /// TbHSPRCustomerMeterResult表 导出excel
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable HSPR_CustomerMeterResult_ExcelFilter(string SQLEx)
        {
            // Returns the table from the named export procedure; the layout of that table is
            // defined by the procedure.
            DbParamters Paras = new DbParamters();
            Paras.CommandText = "Proc_HSPR_CustomerMeterResult_ExcelFilter";
            Paras.CommandType = CommandType.StoredProcedure;
            Paras.ProcParamters = "@SQLEx";
            Paras.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(Paras);
            Dispose();
            return dt;
        }
        /// <summary>
        /// TbHSPRCustomerMeterResult表 导出excel打印表时用
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable HSPR_CustomerMeterResult_ExcelExpandFilter(string SQLEx)
        {
            // Same parameter pattern as HSPR_CustomerMeterResult_ExcelFilter, but it calls the
            // expanded export procedure.
            DbParamters Paras = new DbParamters();
            Paras.CommandText = "Proc_HSPR_CustomerMeterResult_ExcelExpandFilter";
            Paras.CommandType = CommandType.StoredProcedure;
            Paras.ProcParamters = "@SQLEx";
            Paras.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(Paras);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 客户表计是否被录入
        /// </summary>
        /// <param name="MeterID"> </param>
        public bool HSPR_CustomerMeter_CheckUse(long MeterID)
        {
            // The flag starts true and turns false when the procedure returns any row, so true
            // means no rows came back for this MeterID. This is the reverse of
            // HSPR_CustomerMeter_CheckSNum, where returned rows mean true.
            bool flag = true;
            DbParamters Paras = new DbParamters();
            Paras.CommandText = "Proc_HSPR_CustomerMeter_CheckUse";
            Paras.CommandType = CommandType.StoredProcedure;
            Paras.ProcParamters = "@MeterID";
            Paras.Add("MeterID", MeterID, System.Data.SqlDbType.BigInt);
            DataTable dt = DAccess.DataTable(Paras);
            if (dt.Rows.Count > 0)
            {
                flag = false;
            }
            dt.Dispose();
            Dispose();
            return flag;
        }

        /// <summary>
        /// 水电气抄表结果表 修改审核标记
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <param name="IsAudit"></param>
        public void HSPR_CustomerMeterResult_AuditUpdate(string SQLEx, int IsAudit)
        {
            // One call applies IsAudit to whatever rows the procedure picks with SQLEx. IsAudit is
            // bound as SmallInt, so its value must fit between -32768 and 32767.
            DbParamters Paras = new DbParamters();
            Paras.CommandText = "Proc_HSPR_CustomerMeterResult_AuditUpdate";
            Paras.CommandType = CommandType.StoredProcedure;
            Paras.ProcParamters = "@SQLEx,@IsAudit";
            Paras.Add("SQLEx", SQLEx, 1000);
            Paras.Add("IsAudit", IsAudit, System.Data.SqlDbType.SmallInt);
            DAccess.Excute(Paras);
            Dispose();
        }
        /// <summary>
        /// TbHSPRCustomerMeterResult表 增加数据
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_CustomerMeterResult_Base_Insert(ref TbHSPRCustomerMeterResult Item)
        {
            // The caller's result item is inserted as given through Excute; no key is assigned
            // here.
            RDAHSPRCustomerMeterResult DB = new RDAHSPRCustomerMeterResult();
            DB.Item = Item;
            DbParamters Paras = DB.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(Paras);
            Dispose();
        }
        /// <summary>
        /// TbHSPRCustomerMeterResult表 更新数据
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_CustomerMeterResult_Base_Update(ref TbHSPRCustomerMeterResult Item)
        {
            // Update of a reading row from the caller's item, run through Excute with nothing
            // returned.
            RDAHSPRCustomerMeterResult DB = new RDAHSPRCustomerMeterResult();
            DB.Item = Item;
            DbParamters Paras = DB.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(Paras);
            Dispose();
        }
        /// <summary>
        /// TbHSPRCustomerMeterResult表  删除数据
        /// </summary>
        /// <param name="RestID"></param>
        public void HSPR_CustomerMeterResult_Base_Delete(long RestID)
        {
            RDAHSPRCustomerMeterResult DB = new RDAHSPRCustomerMeterResult();
            // The first of three Delete overloads sets only RestID on the fresh item.
            DB.Item.RestID = RestID;
            DbParamters Paras = DB.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(Paras);
            Dispose();
        }
        /// <summary>
        /// TbHSPRCustomerMeterResult表  删除数据
        /// </summary>
        /// <param name="MeterID"></param>
        /// <param name="ListDate"></param>
        /// <param name="UserCode"></param>
        public void HSPR_CustomerMeterResult_Base_Delete(long MeterID, string ListDate, string UserCode)
        {
            // This overload sets MeterID, ListDate and UserCode. All three overloads ask for the
            // same Delete mode and differ only in which fields of the fresh item they fill.
            RDAHSPRCustomerMeterResult DB = new RDAHSPRCustomerMeterResult();
            DB.Item.MeterID = MeterID;
            DB.Item.ListDate = ListDate;
            DB.Item.UserCode = UserCode;
            DbParamters Paras = DB.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(Paras);
            Dispose();
        }
        /// <summary>
        /// TbHSPRCustomerMeterResult表 获取网格屏显数据
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable HSPR_CustomerMeterResult_Base_Filter(ref TbHSPRCustomerMeterResult Item)
        {
            // Filter mode over the reading item, returned after Dispose().
            RDAHSPRCustomerMeterResult DB = new RDAHSPRCustomerMeterResult();
            DB.Item = Item;
            DbParamters Paras = DB.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(Paras);
            Dispose();
            return dt;
        }
        /// <summary>
        /// This overload fills MeterID and ListDate but leaves UserCode at the fresh item's
        /// default, then requests the same Delete mode as the other two overloads.
        /// </summary>
        public void HSPR_CustomerMeterResult_Base_Delete(long MeterID, string ListDate)
        {
            RDAHSPRCustomerMeterResult DB = new RDAHSPRCustomerMeterResult();
            DB.Item.MeterID = MeterID;
            DB.Item.ListDate = ListDate;
            DbParamters Paras = DB.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(Paras);
            Dispose();
        }
        /// <summary>
        /// 获取最近两个月的时间
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="RoomID"></param>
        /// <returns>DataTable</returns>
        public DataTable HSPR_CustomerMeterResult_ListDate(int CommID, long RoomID)
        {
            DbParamters Paras = new DbParamters();
            // ListDate and ListAdd below take the same CommID and RoomID pair and differ only in
            // the procedure they call.
            Paras.CommandText = "Proc_HSPR_CustomerMeterResult_ListDate";
            Paras.CommandType = CommandType.StoredProcedure;
            Paras.ProcParamters = "@CommID,@RoomID";
            Paras.Add("CommID", CommID, System.Data.SqlDbType.Int);
            Paras.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            DataTable dt = DAccess.DataTable(Paras);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 确定是第几次抄表
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="RoomID"></param>
        /// <returns>DataTable</returns>
        public DataTable HSPR_CustomerMeterResult_ListAdd(int CommID, long RoomID)
        {
            // Returns the procedure's table as is; nothing here reads a count from it.
            DbParamters Paras = new DbParamters();
            Paras.CommandText = "Proc_HSPR_CustomerMeterResult_ListAdd";
            Paras.CommandType = CommandType.StoredProcedure;
            Paras.ProcParamters = "@CommID,@RoomID";
            Paras.Add("CommID", CommID, System.Data.SqlDbType.Int);
            Paras.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            DataTable dt = DAccess.DataTable(Paras);
            Dispose();
            return dt;
        }
    }
}
