/*
 * Prepares stored procedure parameters for the registration record held in Item. SQLParamters uses
 * the operation value to choose a procedure and its ordered parameter name list. Insert and Update
 * use the full 24-field list and Delete uses only RegID. Filter and GetMaxNum also pass a
 * condition string built by GetFilterFields. Afterwards all 24 record fields are added regardless
 * of the operation, so every returned list carries the same field entries.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data.OleDb;

using DBComTables.BackSys;
using KernelDev.DataAccess;

namespace RuleDataAchieve.BackSys
{
    #region 注册信息表信实现类
    /// <summary>
    /// 注册信息表信实现类
    /// </summary>
    public class RDASystemRegister
    {
        private TbSystemRegister mItem;
        // 构造函数
        public RDASystemRegister()
        {
            // Starts from an empty registration object, so both methods can read Item straight
            // away.
            Item = new TbSystemRegister();
        }
        /// <summary>
        /// 设置或获取注册信息表信对象
        /// </summary>
        public TbSystemRegister Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        /// 生成 DbParamters 通过调用数据库的扩展参数列表实例。
        /// </summary>
        /// <param name="Type">参数类型</param>
        /// <returns>通过调用DbParamters来实现的扩展参数列表实例</returns>
        public KernelDev.DataAccess.DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQLEx = new StringBuilder("");
            KernelDev.DataAccess.DbParamters dbparams = new KernelDev.DataAccess.DbParamters();
            string tmpFields = "";

            // Any operation without a case here, UpdateState included, leaves CommandText unset,
            // and only the field parameters are added.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    dbparams.CommandText = "Proc_System_Register_Insert";
                    dbparams.CommandType = CommandType.StoredProcedure;
                    // Insert and Update list the same 24 names, in the same order as the Add calls
                    // below.
                    dbparams.ProcParamters = "@RegID,@RegType,@RegMode,@RegUserName,@RegPassWord,@RegQuestion,@RegAnswer,@RegCorpName,@CorpAddress,@ZipCode,@LinkMan,@Tel,@Fax,@Email,@WebName,@RegDate,@IsAuditing,@IsSucc,@ReturnMsg,@Province,@City,@Borough,@CorpTypeName,@VSPID";
                    break;
                case DbParamtersEnum.Update:
                    dbparams.CommandText = "Proc_System_Register_Update";
                    dbparams.CommandType = CommandType.StoredProcedure;
                    dbparams.ProcParamters = "@RegID,@RegType,@RegMode,@RegUserName,@RegPassWord,@RegQuestion,@RegAnswer,@RegCorpName,@CorpAddress,@ZipCode,@LinkMan,@Tel,@Fax,@Email,@WebName,@RegDate,@IsAuditing,@IsSucc,@ReturnMsg,@Province,@City,@Borough,@CorpTypeName,@VSPID";
                    break;
                case DbParamtersEnum.Delete:
                    dbparams.CommandText = "Proc_System_Register_Delete";
                    dbparams.CommandType = CommandType.StoredProcedure;
                    // Delete identifies the row by RegID alone.
                    dbparams.ProcParamters = "@RegID";
                    break;
                case DbParamtersEnum.Filter:
                    dbparams.CommandText = "Proc_System_Register_Filter";
                    dbparams.CommandType = CommandType.StoredProcedure;
                    dbparams.ProcParamters = "@SQLEx";
                    tmpFields = GetFilterFields();
                    // The condition is declared with size 1000 and is the filter procedure's
                    // single listed argument.
                    dbparams.Add("SQLEx", tmpFields, 1000);
                    break;
                case DbParamtersEnum.GetMaxNum:
                    dbparams.CommandText = "Proc_System_Register_GetMaxNum";
                    dbparams.CommandType = CommandType.StoredProcedure;
                    // GetMaxNum lists RegType ahead of the condition string. The condition is the
                    // same one Filter builds, so RegID and Item.SQLEx narrow it as well.
                    dbparams.ProcParamters = "@RegType,@SQLEx";
                    tmpFields = GetFilterFields();
                    dbparams.Add("SQLEx", tmpFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }

            // These Adds run for every operation, after any SQLEx entry. RegID goes as BigInt, and
            // type, mode and the two status flags go as SmallInt. Text fields use their declared
            // lengths, such as 20 for user name and password and 100 for address and web name.
            dbparams.Add("RegID", Item.RegID, SqlDbType.BigInt);
            dbparams.Add("RegType", Item.RegType, SqlDbType.SmallInt);
            dbparams.Add("RegMode", Item.RegMode, SqlDbType.SmallInt);
            dbparams.Add("RegUserName", Item.RegUserName, 20);
            dbparams.Add("RegPassWord", Item.RegPassWord, 20);
            dbparams.Add("RegQuestion", Item.RegQuestion, 30);
            dbparams.Add("RegAnswer", Item.RegAnswer, 30);
            dbparams.Add("RegCorpName", Item.RegCorpName, 50);
            dbparams.Add("CorpAddress", Item.CorpAddress, 100);
            dbparams.Add("ZipCode", Item.ZipCode, 10);
            dbparams.Add("LinkMan", Item.LinkMan, 20);
            dbparams.Add("Tel", Item.Tel, 20);
            dbparams.Add("Fax", Item.Fax, 20);
            dbparams.Add("Email", Item.Email, 50);
            dbparams.Add("WebName", Item.WebName, 100);
            // RegDate is sent as DateTime and VSPID below as Int.
            dbparams.Add("RegDate", Item.RegDate, SqlDbType.DateTime);
            dbparams.Add("IsAuditing", Item.IsAuditing, SqlDbType.SmallInt);
            dbparams.Add("IsSucc", Item.IsSucc, SqlDbType.SmallInt);
            dbparams.Add("ReturnMsg", Item.ReturnMsg, 20);
            dbparams.Add("Province", Item.Province, 20);
            dbparams.Add("City", Item.City, 20);
            dbparams.Add("Borough", Item.Borough, 20);
            dbparams.Add("CorpTypeName", Item.CorpTypeName, 20);
            dbparams.Add("VSPID", Item.VSPID, SqlDbType.Int);
            return dbparams;
        }

        #region 得到格式化查询条件
        /// <summary>
        /// 得到格式化查询条件 
        /// </summary>
        /// <returns>格式化查询条件</returns>
        private string GetFilterFields()
        {
            StringBuilder SQLEx = new StringBuilder("");

            // A zero RegID means no ID clause. Otherwise ID 57 gives ' And RegID='57'', a quoted
            // literal.
            if (mItem.RegID != 0) { SQLEx.Append(" And RegID='" + mItem.RegID.ToString() + "'"); }

            // Any extra condition in Item.SQLEx is appended unchanged; with ID 0 and no SQLEx the
            // result is an empty string.
            if (mItem.SQLEx != null) { SQLEx.Append(mItem.SQLEx.ToString()); }

            return SQLEx.ToString();
        }
        #endregion
    }
    #endregion
}
