/*
 * Serves the contract-management requests for attachments, changes, terminations, performance
 * evaluations, execution records and payment approvals, each taking its input as a DataRow of
 * request fields. Save methods copy row values into model instances kept in fields of the class
 * and call Add or Update on the matching business object. Read methods build a SQL WHERE fragment
 * that always starts with the soft-delete test, pass it with paging, sort column, view and key
 * names to BaseGetData.GetList, and return the DataSet as JSON. The *Where methods return an
 * ExportModel holding the filter, connection, order and view, so a list and an export can share
 * one filter. Approving a payment also adds each payment line's actual amount to the paid totals
 * of its contract and charge.
 */
using System;
using System.Data;
using ELBELIA.BLL;
using ELBELIA.Model;
using ELBELIA.DBUtility;
using System.Data.SqlClient;
using ELBELIA.BLL.Cost;


namespace Libraries
{
    public partial class CsCost : PubInfo
    {

        #region <合同附件>
        //保存合同附件
        public string SaveContractFilesDetail(System.Data.DataRow Row)
        {

            // Whether the row has a CFilesId column at all, not its value, picks the path: without
            // the column a new attachment is inserted, with it the existing one is loaded and
            // updated. On insert the name and remark come from HidFilesName and HidRemark, while
            // on update they come from FilesName and Remark.
            if (!Row.Table.Columns.Contains("CFilesId"))
            {
                // The model is a field of the class, so each property is set here and nothing from
                // a previous call is relied on. A fresh GUID becomes the key.
                M_ContractFiles.CFilesId = System.Guid.NewGuid().ToString();
                M_ContractFiles.PkId = Row["CId"].ToString();
                M_ContractFiles.FilesName = Row["HidFilesName"].ToString();
                M_ContractFiles.FilesPath = Row["FilesPath"].ToString();
                M_ContractFiles.Remark = Row["HidRemark"].ToString();
                M_ContractFiles.Fix = Row["Fix"].ToString();
                // Convert.ToInt32 throws FormatException on an empty or non-numeric Sort, so the
                // row must always carry a whole number here.
                M_ContractFiles.Sort = Convert.ToInt32(Row["Sort"].ToString());
                M_ContractFiles.AddPId = bp.LoginUserCode;
                M_ContractFiles.AddTime = System.DateTime.Now;
                M_ContractFiles.IsDelete = 0;

                // FileCode is optional. When the column is absent, FilesNO keeps whatever the
                // shared model already held.
                if (Row.Table.Columns.Contains("FileCode")) M_ContractFiles.FilesNO = Row["FileCode"].ToString();
                
                B_ContractFiles.Add(M_ContractFiles);
            }
            else
            {
                // GetModel loads the stored record first, so the audit fields (AddPId, AddTime,
                // IsDelete) keep their saved values. Only the fields assigned below change.
                M_ContractFiles = B_ContractFiles.GetModel(Row["CFilesId"].ToString());
                M_ContractFiles.PkId = Row["CId"].ToString();
                M_ContractFiles.FilesName = Row["FilesName"].ToString();
                M_ContractFiles.FilesPath = Row["FilesPath"].ToString();
                M_ContractFiles.Remark = Row["Remark"].ToString();
                M_ContractFiles.Fix = Row["Fix"].ToString();
                M_ContractFiles.Sort = Convert.ToInt32(Row["Sort"].ToString());

                B_ContractFiles.Update(M_ContractFiles);
            }

            // Returns "true" whenever no exception is thrown. Failures reach the caller only as
            // exceptions.
            return "true";

        }

        //获取合同附件
        public string GetContractFilesDetail(System.Data.DataRow Row)
        {
            int pages;
            int recordCount;
            // Every read in this file starts from this soft-delete test. Rows flagged IsDelete = 1
            // are hidden, and a NULL flag counts as not deleted.
            string SqlWhere = " AND ISNULL(IsDelete,0) = 0";
            // Without a CFilesId value, no key filter is added and every non-deleted attachment
            // row is returned, up to the 10000-row page below.
            if (Row.Table.Columns.Contains("CFilesId") && !String.IsNullOrEmpty(Row["CFilesId"].ToString()))
            {
                // StrToStr is applied to the trimmed id before it is placed between quotes in the
                // SQL text.
                SqlWhere += " AND CFilesId = '" + AppGlobal.StrToStr(Row["CFilesId"].ToString().Trim()) + "'";
            }
            // Page 1 with 10000 rows returns the whole result at once. The page and record counts
            // written to the out variables are not used.
            DataSet ds = BaseGetData.GetList(bp.LoginSQLConnStr, out pages, out recordCount, SqlWhere, 1, 10000, "AddTime", 1, "Tb_CM_ContractFiles", "CFilesId");


            // Only the first table is serialised, as a plain JSON array rather than a grid object.
            DataTable _DataTable = ds.Tables[0];
            //将DataTable转为Json数据格式
            string JsonString = JSONHelper.FromDataTable(_DataTable);
            return JsonString;

        }

        //删除合同附件
        public string DelContractFiles(System.Data.DataRow Row)
        {
            // This is a soft delete: the record is loaded, IsDelete is set to 1 and it is saved
            // back, so GetContractFilesDetail no longer returns it. If no record has that id,
            // GetModel's result is dereferenced directly.
            M_ContractFiles = B_ContractFiles.GetModel(Row["CFilesId"].ToString());
            M_ContractFiles.IsDelete = 1;
            B_ContractFiles.Update(M_ContractFiles);

            // Returns "1" on success, unlike the "true" returned by the save methods.
            return "1";
        }


        #endregion




        #region <合同变更>
        //合同变更列表
        public string GetContractChangeList(System.Data.DataRow Row)
        {
            int pages;
            int recordCount;
            // The filter comes from GetContractChangeListWhere, so this list and any export built
            // from the same ExportModel select the same rows.
            Model.SystemBase.ExportModel emodel = GetContractChangeListWhere(Row);
            // page and rows must both be present and numeric; Convert.ToInt32 throws otherwise.
            // The grid is sorted on StartTime with flag 0.
            DataSet ds = BaseGetData.GetList(bp.LoginSQLConnStr, out pages, out recordCount, emodel.SqlWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "StartTime", 0, "VIEW_CM_ContractChangeList", "ChangeId");
            // ToEasyUiGrid wraps the DataSet in the grid's JSON shape, unlike the plain array
            // returned by the detail reads.
            string JsonString = JSONHelper.ToEasyUiGrid(ds);
            return JsonString;
        }

        //合同列表
        public Model.SystemBase.ExportModel GetContractChangeListWhere(System.Data.DataRow Row)
        {

            // Builds the change-list filter: soft delete, then the searchable columns, then a
            // StartTime upper bound, then the department-role visibility test.
            string SqlWhere = " AND ISNULL(IsDelete,0) = 0";
            // Each pair names a request column and the type tag handed to
            // BaseFun.ConvertSearchSql, which turns the values present in the row into further AND
            // conditions.
            string[,] SqlWhereList = new string[,] {
                { "CommId", "string" },
                { "DepCode","string" },
                { "Principal","string" },
                { "ContractNo","string" },
                { "ContractName","string" },
                { "ContractType","string" },
                { "SupplierId","string" },
                { "ContractSource","string" },
                { "StartPerson","string"}, 
                { "Statue", "string" }
            };
            SqlWhere += BaseFun.ConvertSearchSql(Row, SqlWhereList);

            // The date is expected as three hyphen-separated parts. They are joined into an
            // eight-digit yyyymmdd integer and compared with StartTime rendered in SQL Server
            // style 112, which is also yyyymmdd.
            if (Row.Table.Columns.Contains("StartTime") && Row["StartTime"].ToString() != "")
            {
                // Fewer than two hyphens makes str[2] throw IndexOutOfRangeException before
                // TryParse runs. A third part carrying a time, such as "17 10:00", makes TryParse
                // fail, and then the date condition is skipped.
                string[] str = Row["StartTime"].ToString().Split('-');
                int dateValue;
                if (int.TryParse(str[0] + str[1] + str[2], out dateValue))
                    SqlWhere += " AND CONVERT(VARCHAR(8),StartTime,112) <= " + dateValue;
            }


            // Bp.LoginRoles is inserted as-is inside IN ( ), so it must already be a
            // comma-separated SQL list. Rows in a department mapped to one of those roles are
            // visible, and so are rows with no department.
            SqlWhere += " AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(DepCode,'')='')";
            Model.SystemBase.ExportModel emodel = new Model.SystemBase.ExportModel();
            // The concatenation above never yields null. The fallback only guarantees ExportModel
            // gets a string.
            emodel.SqlWhere = SqlWhere ?? "";
            emodel.BaseConfig = bp.LoginSQLConnStr;
            // SqlOrder and View are used by whatever consumes the ExportModel.
            // GetContractChangeList passes its own sort column and view to GetList directly.
            emodel.SqlOrder = "ORDER BY StartTime DESC";
            emodel.View = "VIEW_CM_ContractChangeList";
            return emodel;
        }

        // 合同变更列表
        public string GetContractChangeList1(System.Data.DataRow Row)
        {
            // This variant repeats the change-list search inline, adds an exact CId filter, and
            // does not add the department-role condition, so it returns every matching change of
            // one contract.
            int pages;
            int recordCount;
            string SqlWhere = " AND ISNULL(IsDelete,0) = 0";
            string[,] SqlWhereList = new string[,] {
                { "CommId", "string" },
                { "DepCode","string" },
                { "Principal","string" },
                { "ContractNo","string" },
                { "ContractName","string" },
                { "ContractType","string" },
                { "SupplierId","string" },
                { "ContractSource","string" },
                { "StartPerson","string"}, 
                { "Statue", "string" }
            };
            SqlWhere += BaseFun.ConvertSearchSql(Row, SqlWhereList);



            // The CId condition is added only when a non-empty value is supplied. Otherwise
            // changes of all contracts are returned.
            if (Row.Table.Columns.Contains("CId") && !String.IsNullOrEmpty(Row["CId"].ToString()))
            {
                SqlWhere += " AND CId = '" + AppGlobal.StrToStr(Row["CId"].ToString().Trim()) + "'";
            }


            if (Row.Table.Columns.Contains("StartTime") && Row["StartTime"].ToString() != "")
            {
                string[] str = Row["StartTime"].ToString().Split('-');
                int dateValue;
                if (int.TryParse(str[0] + str[1] + str[2], out dateValue))
                    SqlWhere += " AND CONVERT(VARCHAR(8),StartTime,112) <= " + dateValue;
            }
            DataSet ds = BaseGetData.GetList(bp.LoginSQLConnStr, out pages, out recordCount, SqlWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "StartTime", 0, "VIEW_CM_ContractChangeList", "ChangeId");
            string JsonString = JSONHelper.ToEasyUiGrid(ds);
            return JsonString;
        }

        //保存合同变更
        public string SaveContractChangeDetail(System.Data.DataRow Row)
        {
            // FillModel copies the row's values into the shared change model before the insert or
            // update decision.
            AppGlobal.FillModel(Row, M_ContractChange);

            // Only the exact text "insert" creates a record, with a new GUID key. Any other
            // OpType, including an empty one, takes the update path.
            if (Row["OpType"].ToString() == "insert")
            {
                M_ContractChange.ChangeId = System.Guid.NewGuid().ToString();
                B_ContractChange.Add(M_ContractChange);
            }
            else
            {
                // The update depends on the ChangeId already set on the model, since this branch
                // does not assign it.
                B_ContractChange.Update(M_ContractChange);
            }

            return "true";

        }
        //获取合同变更
        public string GetContractChangeDetail(System.Data.DataRow Row)
        {
            int pages;
            int recordCount;
            string SqlWhere = " AND ISNULL(IsDelete,0) = 0";
            // The same pattern as the attachment detail: an optional exact-key filter, then one
            // page of up to 10000 rows returned as a JSON array.
            if (Row.Table.Columns.Contains("ChangeId") && !String.IsNullOrEmpty(Row["ChangeId"].ToString()))
            {
                SqlWhere += " AND ChangeId = '" + AppGlobal.StrToStr(Row["ChangeId"].ToString().Trim()) + "'";
            }
            // The query reads table Tb_CM_ContractFiles with ChangeId as the key column and
            // AddTime as the sort column.
            DataSet ds = BaseGetData.GetList(bp.LoginSQLConnStr, out pages, out recordCount, SqlWhere, 1, 10000, "AddTime", 1, "Tb_CM_ContractFiles", "ChangeId");


            DataTable _DataTable = ds.Tables[0];
            //将DataTable转为Json数据格式
            string JsonString = JSONHelper.FromDataTable(_DataTable);
            return JsonString;

        }


        #endregion


        #region<合同变更流程>
        //合同终止列表
        public string GetContractStopList(System.Data.DataRow Row)
        {
            int pages;
            int recordCount;
            // The termination list takes its filter from GetContractChangeListWhere but reads
            // VIEW_CM_ContractStopList keyed on CStopId, so filter columns such as ContractSource
            // and StartTime must exist in that view too.
            Model.SystemBase.ExportModel emodel = GetContractChangeListWhere(Row);
            DataSet ds = BaseGetData.GetList(bp.LoginSQLConnStr, out pages, out recordCount, emodel.SqlWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "StartTime", 0, "VIEW_CM_ContractStopList", "CStopId");
            string JsonString = JSONHelper.ToEasyUiGrid(ds);
            return JsonString;
        }

        //合同列表
        public Model.SystemBase.ExportModel GetContractStopListWhere(System.Data.DataRow Row)
        {
            // Builds the termination filter. It matches the change filter except that
            // ContractSource is not among the searchable columns.
            string SqlWhere = " AND ISNULL(IsDelete,0) = 0";
            string[,] SqlWhereList = new string[,] {
                { "CommId", "string" },
                { "DepCode","string" },
                { "Principal","string" },
                { "ContractNo","string" },
                { "ContractName","string" },
                { "ContractType","string" },
                { "SupplierId","string" },
                { "StartPerson","string"},
                { "Statue", "string" }
            };
            SqlWhere += BaseFun.ConvertSearchSql(Row, SqlWhereList);
            // StartTime works as an upper bound: "yyyy-mm-dd" becomes the integer yyyymmdd, and
            // rows on or before that day match.
            if (Row.Table.Columns.Contains("StartTime") && Row["StartTime"].ToString() != "")
            {
                string[] str = Row["StartTime"].ToString().Split('-');
                int dateValue;
                if (int.TryParse(str[0] + str[1] + str[2], out dateValue))
                    SqlWhere += " AND CONVERT(VARCHAR(8),StartTime,112) <= " + dateValue;
            }

            // The same role-based department visibility test as the other list filters. LoginRoles
            // must already be SQL-ready.
            SqlWhere += " AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(DepCode,'')='')";

            Model.SystemBase.ExportModel emodel = new Model.SystemBase.ExportModel();
            emodel.SqlWhere = SqlWhere ?? "";
            emodel.BaseConfig = bp.LoginSQLConnStr;
            emodel.SqlOrder = "ORDER BY StartTime DESC";
            emodel.View = "VIEW_CM_ContractStopList";
            return emodel;
        }

        //合同终止列表
        public string GetContractStopList1(System.Data.DataRow Row)
        {
            // The inline termination list adds the exact CId filter and has no department-role
            // condition, like GetContractChangeList1.
            int pages;
            int recordCount;
            string SqlWhere = " AND ISNULL(IsDelete,0) = 0";
            string[,] SqlWhereList = new string[,] {
                { "CommId", "string" },
                { "DepCode","string" },
                { "Principal","string" },
                { "ContractNo","string" },
                { "ContractName","string" },
                { "ContractType","string" },
                { "SupplierId","string" },
                { "StartPerson","string"},
                { "Statue", "string" }
            };
            SqlWhere += BaseFun.ConvertSearchSql(Row, SqlWhereList);


            if (Row.Table.Columns.Contains("CId") && !String.IsNullOrEmpty(Row["CId"].ToString()))
            {
                SqlWhere += " AND CId = '" + AppGlobal.StrToStr(Row["CId"].ToString().Trim()) + "'";
            }

            if (Row.Table.Columns.Contains("StartTime") && Row["StartTime"].ToString() != "")
            {
                string[] str = Row["StartTime"].ToString().Split('-');
                int dateValue;
                if (int.TryParse(str[0] + str[1] + str[2], out dateValue))
                    SqlWhere += " AND CONVERT(VARCHAR(8),StartTime,112) <= " + dateValue;
            }

            DataSet ds = BaseGetData.GetList(bp.LoginSQLConnStr, out pages, out recordCount, SqlWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "StartTime", 0, "VIEW_CM_ContractStopList", "CStopId");
            string JsonString = JSONHelper.ToEasyUiGrid(ds);
            return JsonString;
        }
        #endregion

        #region <履约评价>
        //保存履约评价
        public string SaveContractPerform(System.Data.DataRow Row)
        {
            // Copies the request row into the shared evaluation model, then chooses insert or
            // update from OpType.
            AppGlobal.FillModel(Row, M_ContractPerform);

            if (Row["OpType"].ToString() == "insert")
            {
                // On insert a caller-supplied CpId is kept, and a GUID is generated only when it
                // is empty. The row must contain a CpId column even when it is blank, or the
                // indexer throws.
                if (Row["CpId"].ToString() == "")
                {
                    M_ContractPerform.CpId = System.Guid.NewGuid().ToString();
                }
                else
                {
                    M_ContractPerform.CpId = Row["CpId"].ToString();
                }

                B_ContractPerform.Add(M_ContractPerform);
            }
            else
            {
                // On update the key is always taken from the row, overriding whatever FillModel
                // set.
                M_ContractPerform.CpId = Row["CpId"].ToString();
                B_ContractPerform.Update(M_ContractPerform);
            }

            // Returns the key actually used, so a caller that inserted without an id learns the
            // generated GUID.
            return M_ContractPerform.CpId;

        }

        //合同列表
        public string GetContractPerformList(System.Data.DataRow Row)
        {
            int pages;
            int recordCount;

            Model.SystemBase.ExportModel emodel = GetContractPerformListWhere(Row);
            // Evaluations are listed by EvaluateDate with sort flag 1, keyed on CpId, using the
            // filter from GetContractPerformListWhere.
            DataSet ds = BaseGetData.GetList(bp.LoginSQLConnStr, out pages, out recordCount, emodel.SqlWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "EvaluateDate", 1, "VIEW_CM_ContractPerformList", "CpId");
            string JsonString = JSONHelper.ToEasyUiGrid(ds);
            return JsonString;
        }

        //合同列表
        public Model.SystemBase.ExportModel GetContractPerformListWhere(System.Data.DataRow Row)
        {
            // Builds the evaluation filter with period and appraiser among the search columns and
            // EvaluateDate as an upper bound.
            string SqlWhere = " AND ISNULL(IsDelete,0) = 0";
            string[,] SqlWhereList = new string[,] {
                { "CommId", "string" },
                { "DepCode","string" },
                { "Principal","string" },
                { "ContractNo","string" },
                { "ContractName","string" },
                { "ContractType","string" },
                { "SupplierId","string" },
                { "ContractPeriod","string"}, 
                { "Appraiser", "string" }
            };
            SqlWhere += BaseFun.ConvertSearchSql(Row, SqlWhereList);
            // A value split into three parts is joined into yyyymmdd. Evaluations dated on or
            // before that day match.
            if (Row.Table.Columns.Contains("EvaluateDate") && Row["EvaluateDate"].ToString() != "")
            {
                string[] str = Row["EvaluateDate"].ToString().Split('-');
                int dateValue;
                if (int.TryParse(str[0] + str[1] + str[2], out dateValue))
                    SqlWhere += " AND CONVERT(VARCHAR(8),EvaluateDate,112) <= " + dateValue;
            }
            // Appends the role-based department visibility test shared by the other list filters
            // in this file.
            SqlWhere += " AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(DepCode,'')='')";

            Model.SystemBase.ExportModel emodel = new Model.SystemBase.ExportModel();
            emodel.SqlWhere = SqlWhere ?? "";
            emodel.BaseConfig = bp.LoginSQLConnStr;
            emodel.SqlOrder = "ORDER BY EvaluateDate DESC";
            emodel.View = "VIEW_CM_ContractPerformList";
            return emodel;
        }
        //合同履约列表
        public string GetContractPerformList1(System.Data.DataRow Row)
        {
            int pages;
            int recordCount;
            // The inline evaluation list adds the exact CId filter and has no department-role
            // condition.
            string SqlWhere = " AND ISNULL(IsDelete,0) = 0";
            string[,] SqlWhereList = new string[,] {
                { "CommId", "string" },
                { "DepCode","string" },
                { "Principal","string" },
                { "ContractNo","string" },
                { "ContractName","string" },
                { "ContractType","string" },
                { "SupplierId","string" },
                { "ContractPeriod","string"}, 
                { "Appraiser", "string" }
            };
            SqlWhere += BaseFun.ConvertSearchSql(Row, SqlWhereList);
            if (Row.Table.Columns.Contains("EvaluateDate") && Row["EvaluateDate"].ToString() != "")
            {
                string[] str = Row["EvaluateDate"].ToString().Split('-');
                int dateValue;
                if (int.TryParse(str[0] + str[1] + str[2], out dateValue))
                    SqlWhere += " AND CONVERT(VARCHAR(8),EvaluateDate,112) <= " + dateValue;
            }

            // The CId condition is added after the date condition. The order of AND terms does not
            // change which rows match.
            if (Row.Table.Columns.Contains("CId") && !String.IsNullOrEmpty(Row["CId"].ToString()))
            {
                SqlWhere += " AND CId = '" + AppGlobal.StrToStr(Row["CId"].ToString().Trim()) + "'";
            }

            DataSet ds = BaseGetData.GetList(bp.LoginSQLConnStr, out pages, out recordCount, SqlWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "EvaluateDate", 1, "VIEW_CM_ContractPerformList", "CpId");
            string JsonString = JSONHelper.ToEasyUiGrid(ds);
            return JsonString;
        }

        //获取合同履约评价
        public string GetContractPerformDetail(System.Data.DataRow Row)
        {
            int pages;
            int recordCount;
            string SqlWhere = " AND ISNULL(IsDelete,0) = 0";
            // With no CpId supplied, the method returns all non-deleted evaluations in the view,
            // up to 10000 rows.
            if (Row.Table.Columns.Contains("CpId") && !String.IsNullOrEmpty(Row["CpId"].ToString()))
            {
                SqlWhere += " AND CpId = '" + AppGlobal.StrToStr(Row["CpId"].ToString().Trim()) + "'";
            }

            // The detail is read from the same view as the list, so it carries the view's joined
            // columns as well as the stored fields.
            DataSet ds = BaseGetData.GetList(bp.LoginSQLConnStr, out pages, out recordCount, SqlWhere, 1, 10000, "EvaluateDate", 1, "VIEW_CM_ContractPerformList", "CpId");


            DataTable _DataTable = ds.Tables[0];


            //将DataTable转为Json数据格式
            string JsonString = JSONHelper.FromDataTable(_DataTable);
            return JsonString;
        }
        #endregion

        #region <合同执行>
        //保存合同执行
        public string SaveContractExecution(System.Data.DataRow Row)
        {
            // Mirrors SaveContractPerform: fill the shared execution model, then insert or update
            // by OpType.
            AppGlobal.FillModel(Row, M_ContractExecute);

            if (Row["OpType"].ToString() == "insert")
            {
                // A blank CeId on insert gets a new GUID, and a supplied one is kept. The CeId
                // column must exist in the row in either case.
                if (Row["CeId"].ToString() == "")
                {
                    M_ContractExecute.CeId = System.Guid.NewGuid().ToString();
                }
                else
                {
                    M_ContractExecute.CeId = Row["CeId"].ToString();
                }
                B_ContractExecute.Add(M_ContractExecute);
            }
            else
            {
                M_ContractExecute.CeId = Row["CeId"].ToString();
                B_ContractExecute.Update(M_ContractExecute);
            }

            // Returns the key used, so the caller can go on to attach or reload the saved
            // execution record.
            return M_ContractExecute.CeId;

        }

        //合同列表
        public string GetContractExecutionList(System.Data.DataRow Row)
        {
            int pages;
            int recordCount;
            Model.SystemBase.ExportModel emodel = GetContractExecutionListWhere(Row);
            // The grid is sorted on ExecuteDateBegin with flag 1 and keyed on CeId, using the
            // filter from GetContractExecutionListWhere.
            DataSet ds = BaseGetData.GetList(bp.LoginSQLConnStr, out pages, out recordCount, emodel.SqlWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "ExecuteDateBegin", 1, "VIEW_CM_ContractExecutionList", "CeId");
            string JsonString = JSONHelper.ToEasyUiGrid(ds);
            return JsonString;
        }

        //合同列表

        public Model.SystemBase.ExportModel GetContractExecutionListWhere(System.Data.DataRow Row)
        {
            // Builds the execution filter, which bounds a date range from both sides instead of
            // setting one upper limit.
            string SqlWhere = " AND ISNULL(IsDelete,0) = 0";
            string[,] SqlWhereList = new string[,] {
                { "CommId", "string" },
                { "DepCode","string" },
                { "Principal","string" },
                { "ContractNo","string" },
                { "ContractName","string" },
                { "ContractType","string" },
                { "SupplierId","string" },
                { "IsSchedule","string"}, 
                { "IsDeduct", "string" }
            };
            SqlWhere += BaseFun.ConvertSearchSql(Row, SqlWhereList);
            // ExecuteDateBegin sets a lower bound. For example, "2020-01-05" becomes 20200105, and
            // rows whose begin date renders as 20200105 or later match.
            if (Row.Table.Columns.Contains("ExecuteDateBegin") && Row["ExecuteDateBegin"].ToString() != "")
            {
                string[] str = Row["ExecuteDateBegin"].ToString().Split('-');
                int dateValue;
                if (int.TryParse(str[0] + str[1] + str[2], out dateValue))
                    SqlWhere += " AND CONVERT(VARCHAR(8),ExecuteDateBegin,112) >= " + dateValue;
            }
            // ExecuteDateEnd sets an upper bound on the record's own end date. With both given, a
            // record matches only when it lies inside the range.
            if (Row.Table.Columns.Contains("ExecuteDateEnd") && Row["ExecuteDateEnd"].ToString() != "")
            {
                string[] str = Row["ExecuteDateEnd"].ToString().Split('-');
                int dateValue;
                if (int.TryParse(str[0] + str[1] + str[2], out dateValue))
                    SqlWhere += " AND CONVERT(VARCHAR(8),ExecuteDateEnd,112) <= " + dateValue;
            }
            // Appends the shared department visibility test built from the logged-in user's roles.
            SqlWhere += " AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(DepCode,'')='')";

            Model.SystemBase.ExportModel emodel = new Model.SystemBase.ExportModel();
            emodel.SqlWhere = SqlWhere ?? "";
            emodel.BaseConfig = bp.LoginSQLConnStr;
            emodel.SqlOrder = "ORDER BY ExecuteDateBegin DESC";
            // The ExportModel names View_Tb_CM_ContractExecute. GetContractExecutionList passes
            // VIEW_CM_ContractExecutionList to GetList directly.
            emodel.View = "View_Tb_CM_ContractExecute";
            return emodel;
        }

        //合同执行列表
        public string GetContractExecutionList1(System.Data.DataRow Row)
        {
            int pages;
            int recordCount;
            // The inline execution list uses the same range logic, adds the exact CId filter and
            // has no department-role condition.
            string SqlWhere = " AND ISNULL(IsDelete,0) = 0";
            string[,] SqlWhereList = new string[,] {
                { "CommId", "string" },
                { "DepCode","string" },
                { "Principal","string" },
                { "ContractNo","string" },
                { "ContractName","string" },
                { "ContractType","string" },
                { "SupplierId","string" },
                { "IsSchedule","string"}, 
                { "IsDeduct", "string" }
            };
            SqlWhere += BaseFun.ConvertSearchSql(Row, SqlWhereList);
            if (Row.Table.Columns.Contains("ExecuteDateBegin") && Row["ExecuteDateBegin"].ToString() != "")
            {
                string[] str = Row["ExecuteDateBegin"].ToString().Split('-');
                int dateValue;
                if (int.TryParse(str[0] + str[1] + str[2], out dateValue))
                    SqlWhere += " AND CONVERT(VARCHAR(8),ExecuteDateBegin,112) >= " + dateValue;
            }
            if (Row.Table.Columns.Contains("ExecuteDateEnd") && Row["ExecuteDateEnd"].ToString() != "")
            {
                string[] str = Row["ExecuteDateEnd"].ToString().Split('-');
                int dateValue;
                if (int.TryParse(str[0] + str[1] + str[2], out dateValue))
                    SqlWhere += " AND CONVERT(VARCHAR(8),ExecuteDateEnd,112) <= " + dateValue;
            }
            if (Row.Table.Columns.Contains("CId") && !String.IsNullOrEmpty(Row["CId"].ToString()))
            {
                SqlWhere += " AND CId = '" + AppGlobal.StrToStr(Row["CId"].ToString().Trim()) + "'";
            }
            DataSet ds = BaseGetData.GetList(bp.LoginSQLConnStr, out pages, out recordCount, SqlWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "ExecuteDateBegin", 1, "VIEW_CM_ContractExecutionList", "CeId");
            string JsonString = JSONHelper.ToEasyUiGrid(ds);
            return JsonString;
        }

        //获取合同执行
        public string GetContractExecutionDetail(System.Data.DataRow Row)
        {
            int pages;
            int recordCount;
            string SqlWhere = " AND ISNULL(IsDelete,0) = 0";
            // With no CeId supplied, every non-deleted execution record is returned, up to 10000
            // rows.
            if (Row.Table.Columns.Contains("CeId") && !String.IsNullOrEmpty(Row["CeId"].ToString()))
            {
                SqlWhere += " AND CeId = '" + AppGlobal.StrToStr(Row["CeId"].ToString().Trim()) + "'";
            }

            DataSet ds = BaseGetData.GetList(bp.LoginSQLConnStr, out pages, out recordCount, SqlWhere, 1, 10000, "ExecuteDateBegin", 1, "VIEW_CM_ContractExecutionList", "CeId");


            DataTable _DataTable = ds.Tables[0];
            //将DataTable转为Json数据格式
            string JsonString = JSONHelper.FromDataTable(_DataTable);
            return JsonString;
        }
        #endregion


        #region <合同付款>

        //删除付款付款明细
        public string DelPayDetail(string planId)
        {
            // Starts as "true" and is changed only when an exception is caught.
            string ret = "true";
            Bll_Tb_CM_PayDetail bllpd = new Bll_Tb_CM_PayDetail();

            try
            {
                // A null planId is treated as empty, and single quotes are doubled before the
                // value is placed between quotes in the WHERE text.
                DataSet ds = bllpd.GetList(" planid='" + (planId ?? "").Replace("'", "''") + "' ");
                if (ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                {
                    // Each matching detail row is deleted by its pdid, one call per row. If a
                    // later delete throws, the rows already removed stay removed and the method
                    // returns "false".
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        bllpd.Delete(dr["pdid"].ToString());
                    }
                }
            }
            catch
            {
                ret = "false";
            }
            return ret;
        }


        #region <付款流程审批>

        //删除付款流程
        public string DelPaymenApproval(System.Data.DataRow Row)
        {
            // Returns "" when no Id is given, "true" when both delete steps finish, and "false"
            // when either throws.
            string ret = "";
            if (Row.Table.Columns.Contains("Id") && Row["Id"].ToString() != "")
            {
                try
                {
                    // The id goes to the stored procedure as a VarChar(36) parameter instead of
                    // being concatenated into SQL text.
                    SqlParameter[] parameter = new SqlParameter[] {
                    new SqlParameter("@Id ", SqlDbType.VarChar, 36)};
                    parameter[0].Value = Row["Id"].ToString().Trim();
                    // This step uses PubConstant.PrivateConnectionString, not the login connection
                    // string used by the list queries.
                    DbHelperSQLP D = new DbHelperSQLP(PubConstant.PrivateConnectionString);
                    D.RunProcedure("Proc_Tb_CM_PayApproval_ByPayId_Delete", parameter, "RetDataSet");

                    // The approval record is deleted only after the procedure call returns,
                    // because an exception in the procedure skips this line.
                    new Bll_Tb_CM_PayApproval().Delete(Row["Id"].ToString().Trim());

                    ret = "true";

                }
                catch
                {
                    ret = "false";
                }
            }
            return ret;

        }
        #region <获取付款流程审批列表>

        /// <summary>
        /// Builds a filter for the payment approval grid from many optional fields. Each field is
        /// added only when its column exists and is non-empty, and quotes in text values are
        /// doubled.
        /// </summary>
        public string GetPayList(System.Data.DataRow Row)
        {
            int pages;
            int recordCount;
            string SqlWhere = " AND ISNULL(IsDelete,0) = 0";
            // These fields go through BaseFun.ConvertSearchSql. The fields handled below build
            // their own conditions.
            string[,] SqlWhereList = new string[,] {
            { "TransactorName","string"}, 
            { "Payer","string"},
            { "AddPersonName","string"},
            { "Payee","string"},
            { "PayTitle","string"}
              
        };

            if (Row.Table.Columns.Contains("PayId") && Row["PayId"].ToString() != "")
            {
                SqlWhere += " AND  PayId = '" + Row["PayId"].ToString().Replace("'", "''") + "' ";

            }


            if (Row.Table.Columns.Contains("CommId") && Row["CommId"].ToString() != "")
            {
                SqlWhere += " AND  CommId = '" + Row["CommId"].ToString().Replace("'", "''") + "' ";

            }

            if (Row.Table.Columns.Contains("DepCode") && Row["DepCode"].ToString() != "")
            {
                // DepCode may hold several codes separated by commas. For example, "D1,D2" becomes
                // SortDepCode in ('D1','D2').
                string dep = Row["DepCode"].ToString().Replace("'", "''");
                dep = string.Join("','", dep.Split(','));
                SqlWhere += " AND  SortDepCode in ('" + dep + "')";
            }

            int isTransact;
            // IsTransact is added only when it parses as an integer, and the parsed number is what
            // goes into the SQL.
            if (Row.Table.Columns.Contains("IsTransact") && Row["IsTransact"].ToString() != "" && int.TryParse(Row["IsTransact"].ToString(), out isTransact))
            {
                SqlWhere += " AND  IsTransact =" + isTransact;

            }
            if (Row.Table.Columns.Contains("PayMode") && Row["PayMode"].ToString() != "")
            {
                SqlWhere += " AND  PayMode ='" + Row["PayMode"].ToString().Replace("'", "''") + "'";

            }
            if (Row.Table.Columns.Contains("Statue") && Row["Statue"].ToString() != "")
            {
                SqlWhere += " AND  Statue ='" + Row["Statue"].ToString().Replace("'", "''") + "'";

            }
            if (Row.Table.Columns.Contains("PayType") && Row["PayType"].ToString() != "")
            {
                SqlWhere += " AND  PayType ='" + Row["PayType"].ToString().Replace("'", "''") + "'";

            }
            if (Row.Table.Columns.Contains("PayTypeDictionary") && Row["PayTypeDictionary"].ToString() != "")
            {
                SqlWhere += " AND  PayTypeDictionary =  '" + Row["PayTypeDictionary"].ToString().Replace("'", "''") + "'";

            }
            if (Row.Table.Columns.Contains("PayPerson") && Row["PayPerson"].ToString() != "")
            {
                // The payer name is matched as a substring with LIKE '%…%'. Any % or _ typed by
                // the user also acts as a wildcard.
                SqlWhere += " AND  PayPersonName like '%" + Row["PayPerson"].ToString().Replace("'", "''") + "%'";

            }
            SqlWhere += BaseFun.ConvertSearchSql(Row, SqlWhereList);

            decimal amount;
            // TryParse only checks that the value is a number. The original text, such as "100.5",
            // is what gets appended. The same amount variable is reused by all four money checks.
            if (Row.Table.Columns.Contains("StartAmount") && Row["StartAmount"].ToString() != "" && decimal.TryParse(Row["StartAmount"].ToString(), out amount))
            {
                SqlWhere += " AND  Amount  >= " + Row["StartAmount"].ToString();

            }

            if (Row.Table.Columns.Contains("EndAmount") && Row["EndAmount"].ToString() != "" && decimal.TryParse(Row["EndAmount"].ToString(), out amount))
            {
                SqlWhere += " AND  Amount  <= " + Row["EndAmount"].ToString();

            }

            if (Row.Table.Columns.Contains("StartPayMoney") && Row["StartPayMoney"].ToString() != "" && decimal.TryParse(Row["StartPayMoney"].ToString(), out amount))
            {
                SqlWhere += " AND  PayMoney  >= " + Row["StartPayMoney"].ToString();

            }

            if (Row.Table.Columns.Contains("EndPayMoney") && Row["EndPayMoney"].ToString() != "" && decimal.TryParse(Row["EndPayMoney"].ToString(), out amount))
            {
                SqlWhere += " AND  PayMoney  <= " + Row["EndPayMoney"].ToString();

            }

            if (Row.Table.Columns.Contains("PayNo") && Row["PayNo"].ToString() != "")
            {
                SqlWhere += " AND  PayNo like  '%" + Row["PayNo"].ToString().Replace("'", "''") + "%'";

            }

            // Time bounds are compared as quoted strings, so their format must be one SQL Server
            // can convert when comparing with AddTime.
            if (Row.Table.Columns.Contains("StartAddTime") && Row["StartAddTime"].ToString() != "")
            {
                SqlWhere += " AND  AddTime  >= '" + Row["StartAddTime"].ToString().Replace("'", "''") + "'";

            }

            if (Row.Table.Columns.Contains("EndAddTime") && Row["EndAddTime"].ToString() != "")
            {
                SqlWhere += " AND  AddTime  <= '" + Row["EndAddTime"].ToString().Replace("'", "''") + "'";

            }
            if (Row.Table.Columns.Contains("StartTransactorTime") && Row["StartTransactorTime"].ToString() != "")
            {
                SqlWhere += " AND  TransactorTime  >= '" + Row["StartTransactorTime"].ToString().Replace("'", "''") + "'";

            }

            if (Row.Table.Columns.Contains("EndTransactorTime") && Row["EndTransactorTime"].ToString() != "")
            {
                SqlWhere += " AND  TransactorTime  <= '" + Row["EndTransactorTime"].ToString().Replace("'", "''") + "'";

            }

            // page and rows default to 1, so a request without rows gets a single record per page.
            int page = 1;
            int rows = 1;
            if (Row.Table.Columns.Contains("page") && Row["page"].ToString() != "")
            {
                page = Convert.ToInt32(Row["page"]);
            }

            if (Row.Table.Columns.Contains("rows") && Row["rows"].ToString() != "")
            {
                rows = Convert.ToInt32(Row["rows"]);
            }


            // Restricts to approvals with at least one payment detail line for the given contract,
            // using a subquery on Tb_CM_PayDetail.
            if (Row.Table.Columns.Contains("ContractId") && Row["ContractId"].ToString() != "")
            {
                SqlWhere += "AND PayId IN (SELECT PayId FROM dbo.Tb_CM_PayDetail WHERE CId='" + Row["ContractId"].ToString().Replace("'", "''") + "')";
            }

            // Appends the role-based department visibility test, so users see only approvals of
            // their departments or with no department.
            SqlWhere += " AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(DepCode,'')='')";

            DataSet ds = BaseGetData.GetList(bp.LoginSQLConnStr, out pages, out recordCount, SqlWhere, page, rows, "AddTime", 1, "View_Tb_CM_PayApproval_Filter", "PayId");

            string JsonString = JSONHelper.ToEasyUiGrid(ds);
            return JsonString;
        }
        #endregion
        /// <summary>
        /// Records the handling of a payment approval. When a payment is marked handled for the
        /// first time, the actual amounts of its lines are added to the paid totals of their
        /// contracts and charges. Returns "true" after saving, or "" if PayId is missing or
        /// unknown.
        /// </summary>
        public string SavePaymentApprovalHandle(System.Data.DataRow Row)
        {
            string ret = "";
            if (Row.Table.Columns.Contains("PayId") && Row["PayId"].ToString() != "")
            {
                Bll_Tb_CM_PayApproval BPA = new Bll_Tb_CM_PayApproval();

                ELBELIA.Model.Cost.Tb_CM_PayApproval MPA = BPA.GetModel(Row["PayId"].ToString());

                Bll_Tb_CM_ContractCharge bll_charge = new Bll_Tb_CM_ContractCharge();
                ELBELIA.Model.Cost.Tb_CM_ContractCharge model_charge = new ELBELIA.Model.Cost.Tb_CM_ContractCharge();

                Bll_Tb_CM_Contract bll_contract = new Bll_Tb_CM_Contract();
                ELBELIA.Model.Cost.Tb_CM_Contract model_contract = new ELBELIA.Model.Cost.Tb_CM_Contract();


                if (MPA != null)
                {
                    // The previous state is captured before IsTransact is overwritten. The totals
                    // below are raised only on the change from not handled to handled, so saving
                    // an already handled approval again does not add the amounts twice.
                    bool wasTransacted = MPA.IsTransact == 1;
                    // IsTransact and Payer are read without a column check, so both must be
                    // present in the row.
                    MPA.IsTransact = Convert.ToInt32(Row["IsTransact"]);
                    MPA.Payer = Row["Payer"].ToString();
                    MPA.Transactor = Bp.LoginUserCode;
                    MPA.TransactorTime = System.DateTime.Now;

                    if (MPA.IsTransact == 1)
                    {
                        // When handled, the paid money is set to the full approved amount.
                        MPA.PayMoney = MPA.Amount;
                    }

                    // Only approvals whose PayType is the payment value "付款" change the contract
                    // totals.
                    if (MPA.PayType == "付款" && MPA.IsTransact == 1 && !wasTransacted)
                    {
                        //修改合同付款金额/合同费用计算
                        DataTable dt = new Bll_Tb_CM_PayDetail().GetList("PayId='" + MPA.PayId + "'").Tables[0];

                        // Each payment detail line adds its ActualPayment to both its contract and
                        // its charge. For example, a contract already paid 1000 with a line of 200
                        // becomes 1200. Convert.ToDecimal turns a null value into 0.
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            model_contract = bll_contract.GetModel(dt.Rows[i]["CId"].ToString());
                            // A line whose contract or charge cannot be loaded is skipped for that
                            // record only, and the other record is still updated.
                            if (model_contract != null)
                            {
                                model_contract.ContractPayedMoney = Convert.ToDecimal(model_contract.ContractPayedMoney) + Convert.ToDecimal(dt.Rows[i]["ActualPayment"]);
                                bll_contract.Update(model_contract);
                            }

                            model_charge = bll_charge.GetModel(dt.Rows[i]["ChId"].ToString());
                            if (model_charge != null)
                            {
                                model_charge.PayedMoney = Convert.ToDecimal(model_charge.PayedMoney) + Convert.ToDecimal(dt.Rows[i]["ActualPayment"]);

                                bll_charge.Update(model_charge);
                            }
                        }
                    }


                    // The approval is saved after the contract and charge updates. If any of those
                    // updates throws, the approval keeps its previous saved state.
                    BPA.Update(MPA);
                    ret = "true";

                }

            }

            return ret;
        }

        //获取付款明细
        public string GetPayChargeList(System.Data.DataRow Row)
        {
            int pages;
            int recordCount;
            // Lists the detail lines of one payment approval for display, with no department-role
            // condition.
            string SqlWhere = " AND ISNULL(IsDelete,0) = 0 ";
            // PayId is passed with the type tag "string=". How it turns into a condition is
            // decided by ConvertSearchSql.
            string[,] SqlWhereList = new string[,] {
            { "PayId","string="}
        };

            SqlWhere += BaseFun.ConvertSearchSql(Row, SqlWhereList);


            // Returns up to 10000 lines in one page, ordered by ContractNo, as grid JSON.
            DataSet ds = BaseGetData.GetList(bp.LoginSQLConnStr, out pages, out recordCount, SqlWhere, 1, 10000, "ContractNo", 1, "View_Tb_CM_PayDetail_Filter", "PdId");

            string JsonString = JSONHelper.ToEasyUiGrid(ds);
            return JsonString;

        }
        #endregion
        #endregion
    }
}
