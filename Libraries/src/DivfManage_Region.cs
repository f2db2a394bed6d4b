/*
 * Manages region rows of Tb_DivfManage_Region for the logged-in community: it lists them with
 * request filters, inserts or updates one region, and soft-deletes regions. A region can only be
 * deleted when no live point in Tb_DivfManage_Point still refers to it through RegionID. The list
 * methods add an IsDelete condition and pass the SQL fragment to base-class helpers. Del asks
 * GetIsDel for that reference count before it writes.
 */
using Common;
using ELBELIA.DBUtility;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Libraries
{
    public class DivfManage_Region : DivfManage.BaseClass
    {
        public DivfManage_Region()
        {
            TableName = "Tb_DivfManage_Region";
            TableView = "View_Tb_DivfManage_Region";
            Key = "ID";
        }

        /// <summary>
        /// 获取事件区域列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetListIncidentArea(DataRow dr)
        {
            string _strWhere = SqlHelper.GetSearchSql(dr, new string[,] {
                { "CommID","="}
            });
            // ISNULL counts a null IsDelete as not deleted.
            _strWhere += " AND ISNULL(IsDelete,0)=0 ";
            return GetListDataTable(_strWhere, "Tb_HSPR_IncidentRegional", "");
        }

        /// <summary>
        /// 获取区域数据
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetListDataTable(DataRow dr)
        {
            string _strWhere = SqlHelper.GetSearchSql(dr, new string[,] {
                { "Type","="},
                { "CommID","="}
            });
            _strWhere += " AND ISNULL(IsDelete,0)=0 ";
            return GetListDataTable(_strWhere, "", "");
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetList(DataRow dr)
        {
            string _strWhere = SqlHelper.GetSearchSql(dr, new string[,] {
                { "Region","like"},
                { "RegionalPlace","like"},
                { "Sort","="}
            });
            // The logged-in CommID is always appended here, with no skip for an empty or "0"
            // community as in the point list methods.
            _strWhere += " AND ISNULL(IsDelete,0)=0 AND CommID='" + bp.LoginCommID+"'";
            bp.LoginExcelSQL = _strWhere;
            return GetList(dr, _strWhere, "", "Sort", "0");
        }

        public string Save(DataRow dr)
        {
            Model.SystemBase.ExecResult Result = new Model.SystemBase.ExecResult();
            string sql = string.Empty;
            try
            {
                ELBELIA.Model.DivfManage.Tb_DivfManage_Region model = new ELBELIA.Model.DivfManage.Tb_DivfManage_Region();
                Helper.DataRowToModel(model, dr);
                // OrganCode and CommID always come from the login and replace any values in the
                // request.
                model.OrganCode = bp.LoginOrganCode;
                model.CommID = bp.LoginCommID;
                // Only OpType "Add" inserts, with a fresh GUID; any other value builds an update
                // from the request model, and a missing OpType column throws.
                if (dr["OpType"].ToString() == "Add")
                {
                    model.ID = Guid.NewGuid().ToString();
                    model.AddUserId = bp.LoginUserCode;
                    model.AddTime = DateTime.Now;

                    sql = SqlHelper.GetInsertSql(model);
                }
                else
                {
                    model.UpdateUserId = bp.LoginUserCode;
                    model.UpdateTime = DateTime.Now;
                    sql = SqlHelper.GetUpdateSql(model);
                }
                Result.result = new DbHelperSQLP(BaseConfig).ExecuteSql(sql) > 0;
            }
            catch (Exception e)
            {
                Result.msg = "程序异常!";
                Result.data = e.ToString();
            }
            return Result.ToJson();
        }

        /// <summary>
        /// 删除操作
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public override string Del(DataRow dr)
        {
            Model.SystemBase.ExecResult Result = new Model.SystemBase.ExecResult();
            string sql = "";
            try
            {
                string idList = dr["idList"].ToString();                
                // Turns a,b into a','b; the outer quotes come from the IN('...') text in the
                // queries.
                idList = string.Join("','", idList.Replace("'", "''").Split(','));
                // A single live point that refers to any listed region blocks the whole delete.
                if (GetIsDel(idList, new string[] { "Tb_DivfManage_Point" }, new string[] { "RegionID"}) > 0)
                {
                    Result.msg = "当前数据已经被业务引用,禁止删除!";
                    return Result.ToJson();
                }

                sql = " UPDATE " + TableName + " SET IsDelete=1,DelUserId='" + bp.LoginUserCode + "',DelTime=GETDATE() WHERE ID IN('" + idList + "')";
                Result.result = new DbHelperSQLP(BaseConfig).ExecuteSql(sql) > 0;
            }
            catch (Exception e)
            {
                Result.msg = "程序异常!";
                Result.data = e.ToString();
            }
            return Result.ToJson();
        }

        private int GetIsDel(string id, string[] tableName, string[] whereField)
        {
            string _sql = "DECLARE @Count INT=0;";
            for (int i = 0; i < tableName.Length; i++)
            {
                _sql += "SELECT @Count+= COUNT(1) FROM " + tableName[i] + " WHERE ISNULL(IsDelete,0)=0 AND " + whereField[i] + " IN('" + id + "');";
            }
            _sql += "SELECT @Count;";
            return int.Parse(new DbHelperSQLP(BaseConfig).GetSingle(_sql).ToString());
        }


    }
}
