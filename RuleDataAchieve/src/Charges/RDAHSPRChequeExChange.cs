/*
 * Turns one cheque-exchange record held in Item into a DbParamters object that describes a
 * stored-procedure call for the operation the caller picks. SQLParamters sets the procedure name
 * and parameter-name list for that operation. For Filter and GetMaxNum it first adds an SQLEx
 * condition that GetFilterFields builds from the same record. It then adds one parameter for every
 * column of Item, whatever the operation. Item's fields are read only when SQLParamters runs, so
 * they must be filled before the call.
 */
using System;
using System.Linq;
using System.Text;

using KernelDev.DataAccess;

using DBComTables;
using DBComTables.Charges;

namespace RuleDataAchieve.Charges
{
    /// <summary>
    /// 租金收费支票调换信息表(Tb_HSPR_ChequeExChange)数据访问类
    /// </summary>
    public class RDAHSPRChequeExChange
    {
        /// <summary>
        /// Backing field of Item. GetFilterFields reads it directly and SQLParamters reads it
        /// through Item, so both see the same record.
        /// </summary>
        TbHSPRChequeExChange mItem;

        /// <summary>
        /// 初始化 RDAHSPRChequeExChange 的实例
        /// </summary>
        public RDAHSPRChequeExChange()
        {
            // Starts with an empty record so that both methods can read Item before any
            // assignment, unless a caller later assigns null.
            Item = new TbHSPRChequeExChange();
        }

        /// <summary>
        /// 获取或设置 租金收费支票调换信息表(Tb_HSPR_ChequeExChange)实例
        /// </summary>
        public TbHSPRChequeExChange Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        /// 获取 租金收费支票调换信息表(Tb_HSPR_ChequeExChange)Sql参数类
        /// </summary>
        /// <param name="Type">SQL参数类型</param>
        /// <returns></returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder BusWhere = new StringBuilder("");
            DbParamters DbHelperParms = new DbParamters();

            string FilterFields = "";
            // Type decides only the procedure name, the command type and the listed names. A Type
            // with no case here leaves those as the new DbParamters has them but still gets the
            // column parameters added below.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    DbHelperParms.CommandText = "Proc_HSPR_ChequeExChange_Insert";
                    DbHelperParms.CommandType = System.Data.CommandType.StoredProcedure;
                    DbHelperParms.ProcParamters = "@ExID,@CommID,@ReceID,@ExUserName,@ExDate,@ExReason,@DelUserName,@DelDate,@ExMemo,@IsExChange,@IsDelete";
                    break;
                case DbParamtersEnum.Update:
                    DbHelperParms.CommandText = "Proc_HSPR_ChequeExChange_Update";
                    DbHelperParms.CommandType = System.Data.CommandType.StoredProcedure;
                    DbHelperParms.ProcParamters = "@ExID,@CommID,@ReceID,@ExUserName,@ExDate,@ExReason,@DelUserName,@DelDate,@ExMemo,@IsExChange,@IsDelete";
                    break;
                case DbParamtersEnum.Delete:
                    DbHelperParms.CommandText = "Proc_HSPR_ChequeExChange_Delete";
                    DbHelperParms.CommandType = System.Data.CommandType.StoredProcedure;
                    DbHelperParms.ProcParamters = "@ExID";
                    break;
                case DbParamtersEnum.Filter:
                    DbHelperParms.CommandText = "Proc_HSPR_ChequeExChange_Filter";
                    DbHelperParms.CommandType = System.Data.CommandType.StoredProcedure;
                    DbHelperParms.ProcParamters = "@SQLEx";
                    FilterFields = GetFilterFields();
                    // SQLEx is added only for Filter and GetMaxNum, and it is added before the
                    // column parameters.
                    DbHelperParms.Add("SQLEx", FilterFields, 1000);
                    break;
                case DbParamtersEnum.GetMaxNum:
                    DbHelperParms.CommandText = "Proc_HSPR_ChequeExChange_GetMaxNum";
                    DbHelperParms.CommandType = System.Data.CommandType.StoredProcedure;
                    DbHelperParms.ProcParamters = "@CommID,@SQLEx";
                    FilterFields = GetFilterFields();
                    DbHelperParms.Add("SQLEx", FilterFields, 1000);
                    break;
                case DbParamtersEnum.InsUpdate:
                    DbHelperParms.CommandText = "Proc_HSPR_ChequeExChange_InsUpdate";
                    DbHelperParms.CommandType = System.Data.CommandType.StoredProcedure;
                    DbHelperParms.ProcParamters = "@ExID,@CommID,@ReceID,@ExUserName,@ExDate,@ExReason,@DelUserName,@DelDate,@ExMemo,@IsExChange,@IsDelete";
                    break;
            }
            // Every column goes in regardless of Type: strings with a length argument, the rest
            // with a SqlDbType. A new column needs a line here as well as a name in the Insert,
            // Update and InsUpdate lists.
            DbHelperParms.Add("ExID", Item.ExID, System.Data.SqlDbType.BigInt);
            DbHelperParms.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            DbHelperParms.Add("ReceID", Item.ReceID, System.Data.SqlDbType.BigInt);
            DbHelperParms.Add("ExUserName", Item.ExUserName, 50);
            DbHelperParms.Add("ExDate", Item.ExDate, System.Data.SqlDbType.DateTime);
            DbHelperParms.Add("ExReason", Item.ExReason, 200);
            DbHelperParms.Add("DelUserName", Item.DelUserName, 50);
            DbHelperParms.Add("DelDate", Item.DelDate, System.Data.SqlDbType.DateTime);
            DbHelperParms.Add("ExMemo", Item.ExMemo, 200);
            DbHelperParms.Add("IsExChange", Item.IsExChange, System.Data.SqlDbType.SmallInt);
            DbHelperParms.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.SmallInt);
            return DbHelperParms;
        }
        /// <summary>
        /// 获得查询函数 租金收费支票调换信息表(Tb_HSPR_ChequeExChange)数据列表
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder BusWhere = new StringBuilder("");
            // Builds condition text in which each test begins with " And " so it can follow an
            // existing condition, and a zero ExID adds no key test. Example: ExID 42 with SQLEx "
            // And CommID=7" gives " And Tb_HSPR_ChequeExChange.ExID=42 And CommID=7". A zero ExID
            // with a null SQLEx gives an empty string.
            if (mItem.ExID != 0)
            {
                BusWhere.Append(" And Tb_HSPR_ChequeExChange.ExID=" + mItem.ExID.ToString());
            }
            if (mItem.SQLEx != null)
            {
                // SQLEx is appended exactly as given, so it has to carry its own leading " And ".
                BusWhere.Append(mItem.SQLEx.ToString());
            }
            return BusWhere.ToString();
        }
    }
}
