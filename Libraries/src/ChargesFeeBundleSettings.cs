/*
 * Maintains per-project fee bundle settings in Tb_HSPR_FeeBundleSettings: paged listing, next sort
 * number, insert, update and soft delete. Operate dispatches on OpType to one handler. Each
 * handler reads its input from the first row of the request table and runs against the login
 * database connection. Handlers catch their own exceptions and return the message text. For
 * insert, update and delete, an empty result therefore means success and any other text is an
 * error or a rejection. Insert allows one non-deleted setting per project, and delete only flags
 * rows instead of removing them.
 */
using System;
using System.Data;
using System.Text;
using Common;
using System.Linq;
using System.Data.SqlClient;
using Dapper;
using Model;
using DapperExtensions;
using ELBELIA.Model.Fees;
namespace Libraries
{
    public class ChargesFeeBundleSettings:PubInfo
    {
     

        public override string Operate(string OpType, DataTable Data)
        {
            string Result = "";
            EasyUiTree EasyTree = new EasyUiTree();
            DataSet _DataSet = new DataSet();
            var data = Data.Rows[0];
            StringBuilder sbSql = new StringBuilder();
            DBComTables.House.TbHSPRPublicMeter model = new DBComTables.House.TbHSPRPublicMeter();
            model = BaseModel<DBComTables.House.TbHSPRPublicMeter>.ToModel(data);
            model.CommID = AppGlobal.StrToInt(Bp.LoginCommID);
            // Unrecognised OpType values return an empty string, the same value the write handlers
            // return on success.
            switch (OpType)
            {
                case "GetChargesFeeBundleSettingsMaxNum":
                    Result = GetChargesFeeBundleSettingsMaxNum();
                    break;
                case "ChargesFeeBundleSettingsList":
                    Result = ChargesFeeBundleSettingsList(Data);
                    break;
                case "ChargesFeeBundleSettingsInsert":
                    Result = ChargesFeeBundleSettingsInsert(Data);
                    break;
                case "ChargesFeeBundleSettingsUpdate":
                    Result = ChargesFeeBundleSettingsUpdate(Data);
                    break;
                case "ChargesFeeBundleSettingsDelete":
                    Result = ChargesFeeBundleSettingsDelete(Data);
                    break;
            }
            return Result;
        }

        #region 业主项目结转设置(周期性费用进结转返回最大编号)
        /// <summary>
        /// 业主项目结转设置(周期性费用进结转返回最大编号)
        /// </summary>
        /// <returns></returns>
        public string GetChargesFeeBundleSettingsMaxNum()
        {
            string Result = "";
            try
            {
                // Only rows not flagged deleted count, across all projects; for example, a highest
                // sort of 4 gives "5".
                string sqlstr = @"select max(sort) as Sort from Tb_HSPR_FeeBundleSettings where isdelete=0";
                var conn = new SqlConnection(Bp.LoginSQLConnStr);
                var maxSort = conn.Query<int>(sqlstr).FirstOrDefault();
                Result = (maxSort + 1).ToString();
            }
            catch (Exception ex)
            {
                // A query error comes back as message text in place of a number, so callers cannot
                // assume the result parses.
                Result = ex.Message;
            }
            return Result;
        }
        #endregion
        #region 业主项目结转设置列表
        private string ChargesFeeBundleSettingsList(DataTable dt)
        {
            string Result = "";
            try
            {
                var data = dt.Rows[0];
                // Filters only on IsShow and CommID, each compared for equality against the value
                // in the request row.
                string where = Help.GetSqlParamSplicing(data, new string[,] { 
                           {"IsShow", "="},
                           {"CommID", "="},//项目
                           });
                #region 分页参数获取
                int totalpage = 0;
                int total = 0;
                // Pages through the filter view ordered by Sort, using page and rows from the
                // request; a missing or non-numeric page or rows value throws, and the message is
                // returned instead of grid JSON.
                DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out totalpage, out total, where, Convert.ToInt32(data["page"]), Convert.ToInt32(data["rows"]), "Sort", 1, "View_Fees_FeeBundleSettings_Filter", "IID");
                #endregion
                Result = JSONHelper.ToEasyUiGrid(ds);
            }
            catch (Exception ex)
            {
                Result = ex.Message;
            }
            return Result;
        }

        #endregion
        #region 业主项目结转设置
        private string ChargesFeeBundleSettingsInsert(DataTable dt)
        {
            string Result = "";
            try
            {
                var data = dt.Rows[0];
                Tb_HSPR_FeeBundleSettings model = new Tb_HSPR_FeeBundleSettings();
              
                AppGlobal.FillModel(data, model);
                // A fresh lowercase GUID becomes the key, overwriting any IID supplied in the
                // request.
                model.IID = System.Guid.NewGuid().ToString().ToLower();
                model.AddUserCode = Bp.LoginUserCode;
                model.AddDate = DateTime.Now;
                var conn = new SqlConnection(Bp.LoginSQLConnStr);
                //判断是否存在
                string sqlprj = " select * from Tb_HSPR_FeeBundleSettings where CommID=@CommID and isdelete=0";
                // Rejects the insert when the project already has a non-deleted setting and
                // returns the message text; soft-deleted rows do not block a new one.
                var prjlist = conn.Query(sqlprj, new { CommID = model.CommID }).ToList();
                if (prjlist.Count > 0)
                {
                    Result = "所选项目已经设置!";
                    return Result;
                }
                // The column list comes from the model's non-null properties, so fields FillModel
                // left unset are omitted and the table's defaults apply to them.
                string sql = BuildInsertSql(model, "Tb_HSPR_FeeBundleSettings");
                conn.Query(sql, model);
                conn.Dispose();
                
            }
            catch (Exception ex)
            {
                Result = ex.Message;
            }
            return Result;
        }

        private static string BuildInsertSql(object model, string tableName)
        {
            // Takes readable, non-indexed public properties whose current value is non-null; each
            // name is used as both column and parameter name, so it must match a table column.
            var names = model.GetType().GetProperties()
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0 && p.GetValue(model, null) != null)
                .Select(p => p.Name)
                .ToList();
            // For example, non-null IID, CommID and Sort give "insert into T (IID,CommID,Sort)
            // values (@IID,@CommID,@Sort)".
            return "insert into " + tableName + " (" + string.Join(",", names) + ") values (@" + string.Join(",@", names) + ")";
        }
        #endregion
        #region 业主项目结转修改
        private string ChargesFeeBundleSettingsUpdate(DataTable dt)
        {
            string Result = "";
            try
            {
                var data = dt.Rows[0];
                Tb_HSPR_FeeBundleSettings model = new Tb_HSPR_FeeBundleSettings();
     
                AppGlobal.FillModel(data, model);
                model.UpdateUserCode = Bp.LoginUserCode;
                model.UpdateDate = DateTime.Now;
                // Overwrites a fixed set of columns on the row with the given IID; unlike insert,
                // it does not check for another setting on the same project, and matching no row
                // still returns an empty string.
                string sqlupdate = "update Tb_HSPR_FeeBundleSettings set Sort=@Sort,CommID=@CommID,IsShow=@IsShow,BeginDate=@BeginDate,Remark=@Remark,UpdateUserCode=@UpdateUserCode,UpdateDate=@UpdateDate where IID=@IID";
                var conn = new SqlConnection(Bp.LoginSQLConnStr);
                conn.Query(sqlupdate, new { model.Sort, model.CommID, model.IsShow, model.BeginDate, model.Remark, model.UpdateUserCode, model.UpdateDate, model.IID });
            }
            catch (Exception ex)
            {
                Result = ex.Message;
            }
            return Result;
        }
        #endregion
        #region 业主项目结转删除
        private string ChargesFeeBundleSettingsDelete(DataTable dt)
        {
            string Result = "";
            try
            {
                var data = dt.Rows[0];
                Tb_HSPR_FeeBundleSettings model = new Tb_HSPR_FeeBundleSettings();
                 model.DeleteUserCode = Bp.LoginUserCode;
                model.DeleteDate = DateTime.Now;
                model.IsDelete = 1;
               
                string strWhere = "";
                string strIIDs = "";
                // The soft delete runs only when the request carries a non-empty IIDs value.
                if (dt.Columns.Contains("IIDs") && !string.IsNullOrEmpty(data["IIDs"].ToString()))
                {
                    strIIDs = data["IIDs"].ToString();
                    // charindex matches each row whose IID occurs anywhere in the IIDs text, so
                    // several keys can be sent in one delimited string such as "id1,id2" and every
                    // one of those rows is flagged.
                    strWhere += "update Tb_HSPR_FeeBundleSettings set DeleteUserCode=@DeleteUserCode,DeleteDate=@DeleteDate,IsDelete=@IsDelete where charindex(IID,@IIDs)>0 ";
                }
                var conn = new SqlConnection(Bp.LoginSQLConnStr);
                conn.Query(strWhere, new { DeleteUserCode = model.DeleteUserCode, DeleteDate = model.DeleteDate, IsDelete = model.IsDelete, IIDs = strIIDs });
            }
            catch (Exception ex)
            {
                Result = ex.Message;
            }
            return Result;
        }
        #endregion
    }
}
