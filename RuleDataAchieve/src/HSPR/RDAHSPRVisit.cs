/*
 * Prepares DbParamters for the Proc_HSPR_Visit_* stored procedures from the visitor record held in
 * Item. SQLParamters sets the procedure name and parameter-name list that match the operation,
 * then adds all nineteen fields of Item regardless of operation. Filter and GetMaxNum put a SQLEx
 * condition first, which GetFilterFields builds from Item.VisitID and Item.SQLEx. Item is read
 * only when SQLParamters runs, so it must be filled beforehand.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using System.Data;
using System.Data.SqlClient;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// 访客登记
    /// </summary>
    public class RDAHSPRVisit
    {
        /// <summary>
        /// 数据库元素属性
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRVisit mItem;
        /// <summary>
        /// 数据库元素属性
        /// </summary>
        public RDAHSPRVisit()
        {
            // An empty record is created so Item is never null on a fresh instance.
            this.Item = new DBComTables.TELTEVIA.TbHSPRVisit();
        }
        #region --- 自动生成函数 ---
        /// <summary>
        /// 数据库元素属性
        /// </summary>
        public DBComTables.TELTEVIA.TbHSPRVisit Item
        {
            get { return mItem; }
            // The assigned record feeds every later call; null makes SQLParamters throw
            // NullReferenceException when it reads Item.
            set { mItem = value; }
        }
        /// <summary>
        /// 返回数据库执行语句
        /// </summary>
        /// <param name="Type">类型的枚举数(插入,修改,删除,仅过滤)</param>
        /// <returns>数据库监护句柄</returns>
        public KernelDev.DataAccess.DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder strMsg = new StringBuilder("");
            KernelDev.DataAccess.DbParamters mDbParamters = new DbParamters();
            string mSQLEx;
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    {
                        mDbParamters.CommandText = "Proc_HSPR_Visit_Insert";
                        mDbParamters.CommandType = CommandType.StoredProcedure;
                        // Insert's name list ends with @IsDelete.
                        mDbParamters.ProcParamters = "@VisitID,@CommID,@VisitDate,@VisitName,@PaperName,@PaperCode,@VisitUnits,@VisitSNum,@VisitCarSNum,@CarSigns,@BeVisitUnits,@BeVisitPerson,@VisitMemo,@PassSign,@EntryTime,@OutTime,@OnDutyStaff,@Remarks,@IsDelete";
                        break;
                    }
                case DbParamtersEnum.Update:
                    {
                        mDbParamters.CommandText = "Proc_HSPR_Visit_Update";
                        mDbParamters.CommandType = CommandType.StoredProcedure;
                        // Update's list stops at @Remarks and does not name @IsDelete, though the
                        // IsDelete parameter is still added below.
                        mDbParamters.ProcParamters = "@VisitID,@CommID,@VisitDate,@VisitName,@PaperName,@PaperCode,@VisitUnits,@VisitSNum,@VisitCarSNum,@CarSigns,@BeVisitUnits,@BeVisitPerson,@VisitMemo,@PassSign,@EntryTime,@OutTime,@OnDutyStaff,@Remarks";
                        break;
                    }
                case DbParamtersEnum.Delete:
                    {
                        mDbParamters.CommandText = "Proc_HSPR_Visit_Delete";
                        mDbParamters.CommandType = CommandType.StoredProcedure;
                        // Delete names only @VisitID.
                        mDbParamters.ProcParamters = "@VisitID";
                        break;
                    }
                case DbParamtersEnum.Filter:
                    {
                        mDbParamters.CommandText = "Proc_HSPR_Visit_Filter";
                        mDbParamters.CommandType = CommandType.StoredProcedure;
                        mDbParamters.ProcParamters = "@SQLEx";
                        // The condition is computed from Item at this point and added before the
                        // field parameters.
                        mSQLEx = GetFilterFields();
                        mDbParamters.Add("SQLEx", mSQLEx, 1000);
                        break;
                    }
                case DbParamtersEnum.GetMaxNum:
                    {
                        // GetMaxNum sends the Filter condition and also names @CommID.
                        mDbParamters.CommandText = "Proc_HSPR_Visit_GetMaxNum";
                        mDbParamters.CommandType = CommandType.StoredProcedure;
                        mDbParamters.ProcParamters = "@CommID,@SQLEx";
                        mSQLEx = GetFilterFields();
                        mDbParamters.Add("SQLEx", mSQLEx, 1000);
                        break;
                    }
                case DbParamtersEnum.UpdateState:
                    {
                        break;
                    }
            }
            // Every operation adds all nineteen fields in this order. VisitSNum and VisitCarSNum
            // go as Int, the three date and time fields as DateTime, IsDelete as SmallInt, and the
            // rest with a numeric third argument.
            mDbParamters.Add("VisitID", this.Item.VisitID, SqlDbType.BigInt);
            mDbParamters.Add("CommID", this.Item.CommID, SqlDbType.Int);
            mDbParamters.Add("VisitDate", this.Item.VisitDate, SqlDbType.DateTime);
            mDbParamters.Add("VisitName", this.Item.VisitName, 50);
            mDbParamters.Add("PaperName", this.Item.PaperName, 50);
            mDbParamters.Add("PaperCode", this.Item.PaperCode, 50);
            mDbParamters.Add("VisitUnits", this.Item.VisitUnits, 200);
            mDbParamters.Add("VisitSNum", this.Item.VisitSNum, SqlDbType.Int);
            mDbParamters.Add("VisitCarSNum", this.Item.VisitCarSNum, SqlDbType.Int);
            mDbParamters.Add("CarSigns", this.Item.CarSigns, 200);
            mDbParamters.Add("BeVisitUnits", this.Item.BeVisitUnits, 200);
            mDbParamters.Add("BeVisitPerson", this.Item.BeVisitPerson, 50);
            mDbParamters.Add("VisitMemo", this.Item.VisitMemo, 500);
            mDbParamters.Add("PassSign", this.Item.PassSign, 50);
            mDbParamters.Add("EntryTime", this.Item.EntryTime, SqlDbType.DateTime);
            mDbParamters.Add("OutTime", this.Item.OutTime, SqlDbType.DateTime);
            mDbParamters.Add("OnDutyStaff", this.Item.OnDutyStaff, 50);
            mDbParamters.Add("Remarks", this.Item.Remarks, 500);
            mDbParamters.Add("IsDelete", this.Item.IsDelete, SqlDbType.SmallInt);
            return mDbParamters;
        }
        /// <summary>
        /// 过滤用SQL语句
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder strMsg = new StringBuilder("");
            // A zero VisitID adds no key condition. VisitID 300 with SQLEx " And CommID=2" gives "
            // And VisitID='300' And CommID=2".
            if (this.mItem.VisitID != 0)
            {
                strMsg.Append(" And VisitID='" + this.mItem.VisitID.ToString() + "'");
            }
            if (this.mItem.SQLEx != null)
            {
                // SQLEx is appended as given, so it needs its own leading connective.
                strMsg.Append(this.mItem.SQLEx.ToString());
            }
            return strMsg.ToString();
        }
        #endregion
    }
}
