/*
 * Serves list, add, update and soft-delete operations for community activities and the people
 * registered to them, scoped to the logged-in community id. The constructor captures that id, a
 * write connection string, and a read connection string that falls back to the write one. Operate
 * normalizes paging from the first row into Page and Rows, then dispatches by operation name.
 * Lists run a paged view query on the read connection and return grid JSON. Writes open a new
 * SqlConnection on the write connection through Dapper and return a serialized ResultJson, and an
 * unrecognized operation returns an empty string.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using ELBELIA.Model;
using Common;
using Dapper;
using DapperExtensions;
namespace Libraries
{
   public class CommActivityNew:PubInfo
    {
       /// <summary>
       /// Only the paged queries write these out values, and nothing else reads them.
       /// </summary>
       private int pageCount;
       private int recordCount;
       /// <summary>
       /// Set once from the login; every filter, insert, update and delete below stamps or checks
       /// it, which keeps all work inside the logged-in community.
       /// </summary>
       private readonly int commId;
       private readonly string connStr;
       private readonly string connStrRead;
       public int Page { get; set; }
       public int Rows { get; set; } 

       public CommActivityNew()
        {
            this.commId = AppGlobal.StrToInt(Bp.LoginCommID);
            this.connStr = this.Bp.LoginSQLConnStr;
            // A blank read connection string falls back to the write connection, so list queries
            // still work without a separate read database.
            this.connStrRead = string.IsNullOrWhiteSpace(this.Bp.LoginSQLConnStr_Read) ? this.connStr : this.Bp.LoginSQLConnStr_Read;
        }

        public override string Operate(string OpType, DataTable Attribute)
        {
            string str = string.Empty;
            DataRow row = Attribute.Rows[0];
            // A zero is replaced by 1 for page and 50 for rows, matching the defaults passed to
            // GetCellValue. For example, page 0 with rows 20 gives Page 1 and Rows 20.
            Page = AppGlobal.GetCellValue<int>(row, "page", 1) == 0 ? 1 : AppGlobal.GetCellValue<int>(row, "page", 1);
            Rows = AppGlobal.GetCellValue<int>(row, "rows", 50) == 0 ? 50 : AppGlobal.GetCellValue<int>(row, "rows", 50);
            switch (OpType)
            {
                case "CommActivityList":
                    str = this.GetCommActivityList(row);
                    break;
                case "AddCommActivity":
                    str = this.AddCommActivity(row);
                    break;
                case "UpdateCommActivity":
                    str = this.UpdateCommActivity(row);
                    break;
                case "DeleteCommActivity":
                    str = this.DeleteCommActivity(row);
                    break;
                case "CommActivityPersonList":
                    str = this.GetCommActivityPersonList(row);
                    break;
                case "AddCommActivityPerson":
                    str = this.AddCommActivityPerson(row);
                    break;
                case "UpdateCommActivityPerson":
                    str = this.UpdateCommActivityPerson(row);
                    break;
                case "DeleteCommActivityPerson":
                    str = this.DeleteCommActivityPerson(row);
                    break;
            }
            return str;
        }
       /// <summary>
       /// Builds a filter limited to the current community and non-deleted rows, then adds only the
       /// criteria the caller sent.
       /// </summary>
       private string GetCommActivityList(DataRow row)
       {
           var activityCategory = AppGlobal.GetCellValue<string>(row, "ActivityCategory");
           var activityTheme = AppGlobal.GetCellValue<string>(row, "ActivityTheme");
           var sponsorCustId = AppGlobal.GetCellValue<long>(row, "SponsorCustId");
           // On the flag fields, -1 means "not sent", so a caller can still filter for 0
           // explicitly. sponsorCustId instead treats 0 or less as unset.
           var isCharge = AppGlobal.GetCellValue<int>(row, "IsCharge", -1);
           var isOnlineRegistr = AppGlobal.GetCellValue<int>(row, "IsOnlineRegistr", -1);
           var isApproved = AppGlobal.GetCellValue<int>(row, "IsApproved", -1);
           var isCloseDisplay = AppGlobal.GetCellValue<int>(row, "IsCloseDisplay", -1);

           StringBuilder sbFilter = new StringBuilder(string.Format(" AND CommId={0} AND IsDelete=0 ", commId));
           // The category value 全部 is handled like an empty category and adds no filter. Single
           // quotes are doubled before text goes inside SQL literals.
           if (!string.IsNullOrEmpty(activityCategory) && activityCategory != "全部") sbFilter.AppendFormat(" AND ActivitiesCategory='{0}' ", activityCategory.Replace("'", "''"));
           // The theme matches as a substring anywhere in ActivitiesTheme.
           if (!string.IsNullOrEmpty(activityTheme)) sbFilter.AppendFormat(" AND ActivitiesTheme LIKE '%{0}%' ", activityTheme.Replace("'", "''"));
           if (sponsorCustId > 0) sbFilter.AppendFormat(" AND CustId={0} ", sponsorCustId);
           if (isCharge != -1) sbFilter.AppendFormat(" AND IsCharge={0} ", isCharge);
           if (isOnlineRegistr != -1) sbFilter.AppendFormat(" AND IsOnlineRegistr={0} ", isOnlineRegistr);
           if (isApproved != -1) sbFilter.AppendFormat(" AND IsApproved={0} ", isApproved);
           if (isCloseDisplay != -1) sbFilter.AppendFormat(" AND IsCloseDisplay={0} ", isCloseDisplay);

           // Pages through the filtered view on the read connection, sorted by ActivityTypeSort
           // and then ActivitiesEndDate, with ActivitiesId as the key.
           DataSet commActivityList = BaseGetData.GetList(connStrRead, out pageCount, out recordCount, sbFilter.ToString(), Page, Rows, "ActivityTypeSort,ActivitiesEndDate", 1, "View_HSPR_CommActivities_New_Filete", "ActivitiesId");
           return JSONHelper.ToEasyUiGrid(commActivityList);
       }

       private string AddCommActivity(DataRow row)
       {
           try
           {
               // The row is serialized to JSON and read back as the model.
               var commActivity = JSONHelper.JsonToObject<Tb_HSPR_CommActivities_New>(JSONHelper.FromDataRow(row));
               // The time part of the end date is replaced with 23:59:59, so the end date covers
               // the whole day.
               commActivity.ActivitiesEndDate = AppGlobal.StrToDate(commActivity.ActivitiesEndDate.ToString("yyyy-MM-dd") + " 23:59:59");
               commActivity.CommId = commId;
               // The registration end date is optional and is adjusted to 23:59:59 only when
               // present.
               if (commActivity.OnlineRegistrEndDate != null)
               {
                   commActivity.OnlineRegistrEndDate = AppGlobal.StrToDate(Convert.ToDateTime(commActivity.OnlineRegistrEndDate).ToString("yyyy-MM-dd") + " 23:59:59");
               }
               using (IDbConnection conn = new SqlConnection(connStr))
               {
                   // Success means Dapper's Insert returned a value that is non-empty as a string.
                   // Any exception becomes a code-500 ResultJson that carries the exception
                   // message.
                   bool result = !string.IsNullOrEmpty(Convert.ToString(conn.Insert(commActivity)));
                   return JSONHelper.FromObject(new ResultJson(result, "添加" + (!result ? "失败" : "成功") + "！"));
               }
           }
           catch (Exception ex)
           {
               return JSONHelper.FromObject(new ResultJson(ex.Message));
           }
       }
       private string UpdateCommActivity(DataRow row)
       {
           try
           {
               var commActivity = JSONHelper.JsonToObject<Tb_HSPR_CommActivities_New>(JSONHelper.FromDataRow(row));
               // Every update stamps LastModifyTime with the server's local time.
               commActivity.LastModifyTime = DateTime.Now;
               commActivity.CommId = commId;
               commActivity.ActivitiesEndDate = AppGlobal.StrToDate(commActivity.ActivitiesEndDate.ToString("yyyy-MM-dd") + " 23:59:59");
               if (commActivity.OnlineRegistrEndDate != null)
               {
                   commActivity.OnlineRegistrEndDate = AppGlobal.StrToDate(Convert.ToDateTime(commActivity.OnlineRegistrEndDate).ToString("yyyy-MM-dd") + " 23:59:59");
               }
               using (IDbConnection conn = new SqlConnection(connStr))
               {
                   string checkSql = @"SELECT COUNT(1) FROM dbo.Tb_HSPR_CommActivities_New WHERE ActivitiesId = @ActivitiesId AND CommId = @CommId";
                   // The existence check, filtered by CommId, runs first and && short-circuits. An
                   // unknown id or another community's id therefore fails without calling Update.
                   var result = conn.ExecuteScalar<int>(checkSql, new { ActivitiesId = commActivity.ActivitiesId, CommId = commId }) > 0
                       && conn.Update(commActivity);
                   return JSONHelper.FromObject(new ResultJson(result, "更新" + (!result ? "失败" : "成功") + "！"));
               }
           }
           catch (Exception ex)
           {
               return JSONHelper.FromObject(new ResultJson(ex.Message));
           }
       }
       private string DeleteCommActivity(DataRow row)
       {
           var activitiesId = AppGlobal.GetCellValue<string>(row, "ActivitiesId"); 

           using (IDbConnection conn = new SqlConnection(connStr))
           {
               // ISNULL turns "no live row" into -1, so one scalar tells missing or deleted (-1)
               // apart from approved (1). This check sits outside the try block, so its exceptions
               // reach the caller instead of becoming a ResultJson.
               string sql = @"SELECT ISNULL((SELECT IsApproved FROM dbo.Tb_HSPR_CommActivities_New WHERE ActivitiesId = @ActivitiesId AND CommId = @CommId AND IsDelete = 0),-1)";
               var result = conn.ExecuteScalar<int>(sql, new { ActivitiesId = activitiesId, CommId = commId });
               if (result == -1)
               {
                   return JSONHelper.FromObject(new ResultJson(false, "数据已删除或数据不存在！"));
               }
               else if (result == 1)
               {
                   return JSONHelper.FromObject(new ResultJson(false, "已审核数据无法删除！"));
               }
           }

           try
           {
               // Soft delete that sets IsDelete and DelTime. Repeating IsApproved=0 and IsDelete=0
               // means a row approved or deleted after the check is left unchanged and reported as
               // a failure.
               string sql = @"UPDATE dbo.Tb_HSPR_CommActivities_New SET IsDelete = 1, DelTime = GETDATE() WHERE ActivitiesId = @ActivitiesId AND CommId = @CommId AND IsApproved=0 AND IsDelete = 0 ";
               using (IDbConnection conn = new SqlConnection(connStr))
               {
                   var result = conn.Execute(sql, new { ActivitiesId = activitiesId, CommId = commId }) > 0 ? true : false;
                   return JSONHelper.FromObject(new ResultJson(result, "删除" + (!result ? "失败" : "成功") + "！"));
               }
           }
           catch (Exception ex)
           {
               return JSONHelper.FromObject(new ResultJson(ex.Message));
           }
       }

       private string GetCommActivityPersonList(DataRow row)
       {
           var activitiesId = AppGlobal.GetCellValue<string>(row, "ActivitiesId");
           // A null ActivitiesId becomes an empty string before quoting, so the filter then
           // compares against an empty id.
           string sbFilter = string.Format(" AND CommId={0} AND IsDelete=0 AND ActivitiesId = '{1}' ", commId, (activitiesId ?? string.Empty).Replace("'", "''"));
           // Registrations are paged from their own view, ordered by RegisTime and keyed by
           // ActivitiesPersonId.
           DataSet ctivityPersonList = BaseGetData.GetList(connStrRead, out pageCount, out recordCount, sbFilter, Page, Rows, "RegisTime", 1, "View_HSPR_CommActivitiesPerson_New_Filter", "ActivitiesPersonId");
           return JSONHelper.ToEasyUiGrid(ctivityPersonList);
       }
       private string AddCommActivityPerson(DataRow row)
       {
           try
           {
               var activityPerson = JSONHelper.JsonToObject<Tb_HSPR_CommActivitiesPerson_New>(JSONHelper.FromDataRow(row));
               // Only CommId is forced. All other fields, including the parent activity id, come
               // from the request row.
               activityPerson.CommId = commId;
               using (IDbConnection conn = new SqlConnection(connStr))
               {
                   bool result = !string.IsNullOrEmpty(Convert.ToString(conn.Insert(activityPerson)));
                   return JSONHelper.FromObject(new ResultJson(result, "添加" + (!result ? "失败" : "成功") + "！"));
               }
           }
           catch (Exception ex)
           {
               return JSONHelper.FromObject(new ResultJson(ex.Message));
           }
       }
       private string UpdateCommActivityPerson(DataRow row)
       {
           try
           {
               var activityPerson = JSONHelper.JsonToObject<Tb_HSPR_CommActivitiesPerson_New>(JSONHelper.FromDataRow(row));
               activityPerson.CommId = commId;
               activityPerson.LastModifyTime = DateTime.Now;
               using (IDbConnection conn = new SqlConnection(connStr))
               {
                   string checkSql = @"SELECT COUNT(1) FROM dbo.Tb_HSPR_CommActivitiesPerson_New WHERE ActivitiesPersonId = @ActivitiesPersonId AND CommId = @CommId";
                   // Same guard as for activities: the person row must exist in this community
                   // before Update is attempted.
                   var result = conn.ExecuteScalar<int>(checkSql, new { ActivitiesPersonId = activityPerson.ActivitiesPersonId, CommId = commId }) > 0
                       && conn.Update(activityPerson);
                   return JSONHelper.FromObject(new ResultJson(result, "更新" + (!result ? "失败" : "成功") + "！"));
               }
           }
           catch (Exception ex)
           {
               return JSONHelper.FromObject(new ResultJson(ex.Message));
           }
       }
       private string DeleteCommActivityPerson(DataRow row)
       {
           var activitiesPersonId = AppGlobal.GetCellValue<string>(row, "ActivitiesPersonId"); 

           try
           {
               // This has no prior existence or approval check. Success only requires the id to
               // match a row in the current community, whether or not it is already deleted.
               string sql = @"UPDATE dbo.Tb_HSPR_CommActivitiesPerson_New SET IsDelete = 1, DelTime = GETDATE() WHERE ActivitiesPersonId = @ActivitiesPersonId AND CommId = @CommId";
               using (IDbConnection conn = new SqlConnection(connStr))
               {
                   var result = conn.Execute(sql, new { ActivitiesPersonId = activitiesPersonId, CommId = commId }) > 0 ? true : false;
                   return JSONHelper.FromObject(new ResultJson(result, "删除" + (!result ? "失败" : "成功") + "！"));
               }
           }
           catch (Exception ex)
           {
               return JSONHelper.FromObject(new ResultJson(ex.Message));
           }
       }
    }
}
