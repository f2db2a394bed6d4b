/*
 * Maps the province record held in Item onto stored procedure parameters. SQLParamters uses the
 * operation value to pick the insert, update, delete or filter procedure and its parameter name
 * list. It then always adds ProvinceID and ProvinceName. Only Filter also carries an SQLEx
 * condition, which GetFilterFields builds from the same Item.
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
    #region 省份信实现类
    /// <summary>
    /// 省份信实现类
    /// </summary>
    public class RDASystemProvince
    {
        private TbSystemProvince mItem;
        // 构造函数
        public RDASystemProvince()
        {
            // Assigning through the property gives Item a blank province, so the methods never
            // start from a null record unless a caller sets one.
            Item = new TbSystemProvince();
        }
        /// <summary>
        /// 设置或获取省份信对象
        /// </summary>
        public TbSystemProvince Item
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

            // Any value without a case here, UpdateState included, leaves CommandText unset; the
            // two field parameters are still added below.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    dbparams.CommandText = "Proc_System_Province_Insert";
                    dbparams.CommandType = CommandType.StoredProcedure;
                    // Insert and Update share the two-field list; Delete needs only the ID.
                    dbparams.ProcParamters = "@ProvinceID,@ProvinceName";
                    break;
                case DbParamtersEnum.Update:
                    dbparams.CommandText = "Proc_System_Province_Update";
                    dbparams.CommandType = CommandType.StoredProcedure;
                    dbparams.ProcParamters = "@ProvinceID,@ProvinceName";
                    break;
                case DbParamtersEnum.Delete:
                    dbparams.CommandText = "Proc_System_Province_Delete";
                    dbparams.CommandType = CommandType.StoredProcedure;
                    dbparams.ProcParamters = "@ProvinceID";
                    break;
                case DbParamtersEnum.Filter:
                    dbparams.CommandText = "Proc_System_Province_Filter";
                    dbparams.CommandType = CommandType.StoredProcedure;
                    dbparams.ProcParamters = "@SQLEx";
                    tmpFields = GetFilterFields();
                    // The condition string is the filter procedure's only listed argument,
                    // declared with size 1000.
                    dbparams.Add("SQLEx", tmpFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }

            // These are added whatever the operation, so each returned list holds both fields; the
            // ID goes as Int and the name with length 30.
            dbparams.Add("ProvinceID", Item.ProvinceID, SqlDbType.Int);
            dbparams.Add("ProvinceName", Item.ProvinceName, 30);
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

            // An ID of 0 counts as unset and adds no clause, so a row with ID 0 cannot be picked
            // this way. Otherwise ID 12 yields ' And ProvinceID='12'', with the number written as
            // a quoted literal.
            if (mItem.ProvinceID != 0) { SQLEx.Append(" And ProvinceID='" + mItem.ProvinceID.ToString() + "'"); }

            // When present, Item.SQLEx is appended verbatim after the ID clause; with ID 0 and no
            // SQLEx the result is empty.
            if (mItem.SQLEx != null) { SQLEx.Append(mItem.SQLEx.ToString()); }

            return SQLEx.ToString();
        }
        #endregion
    }
    #endregion
}
