/*
 * Imports point records from an Excel workbook. The private GetListTemplateData reads every sheet
 * with NPOI into a DataTable shaped like View_Tb_DivfManage_Point. The public overload returns
 * that parse as a grid for preview. Save parses the same file again, checks each row against
 * lookup tables loaded once for the session's project, and bulk inserts all rows together.
 * Checking stops at the first bad row and returns its row number, so nothing is written unless
 * every row passes. Sort values and point numbers continue from the project's current point count.
 */
using System;
using System.Linq;
using System.IO;
using System.Data;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using NPOI.SS.Util;
using Common;
using Model.SystemBase;
using ELBELIA.DBUtility;

namespace Libraries
{
    /// <summary>
    /// 点位导入
    /// </summary>
    public class DivfManage_Point_Import : DivfManage.BaseClass
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public DivfManage_Point_Import()
        {
            // TableView supplies the column layout for parsed rows and TableName the layout for
            // the rows Save inserts.
            TableName = "Tb_DivfManage_Point";
            TableView = "View_Tb_DivfManage_Point";
            Key = "ID";
        }

        /// <summary>
        /// 保存新增基础数据
        /// </summary>
        /// <returns></returns>
        public string Save(DataRow row)
        {
            // Returns ExecResult as JSON; result.result becomes true only after the bulk insert.
            ExecResult result = new ExecResult();
            string sql = string.Empty;

            string commID = bp.LoginCommID;
            DataTable dt = new DataTable();
            DataTable dtTemp = new DataTable();
            DataRow[] rows;

            try
            {
                // An empty result set gives the view's columns for the parsed sheet rows.
                sql = "SELECT * FROM " + TableView + " WHERE 1<>1";
                dt = new DbHelperSQLP(BaseConfig).Query(sql).Tables[0];

                string fileAbaltePath = row["FilePath"].ToString();
                if (!string.IsNullOrEmpty(fileAbaltePath))
                {
                    // With no FilePath, dt stays empty and is reported below as incomplete
                    // template data; a parse exception is returned with its text.
                    GetListTemplateData(ref dt, fileAbaltePath);
                }
            }
            catch (Exception ex)
            {
                result.msg = "程序异常!";
                result.data = ex.ToString();

                return result.ToJson();
            }

            if (dt.Rows.Count == 0)
            {
                result.msg = "模版数据不完善,必须填写一行以上有效数值,请完善数据!!";
                return result.ToJson();
            }

            try
            {
                #region 获取数据

                // Empty table with the point table's columns; every validated row is added here
                // and inserted in one step at the end.
                sql = "SELECT * FROM " + TableName + " WHERE 1<>1";
                dtTemp = new DbHelperSQLP(BaseConfig).Query(sql).Tables[0];

                // Counts every point in the project, deleted ones included. Each row's Sort is
                // this count plus its row index.
                sql = "SELECT COUNT(1) Sort FROM " + TableName + " WHERE CommID = '" + commID + "' ";
                DataRow newRow;
                int maxSort = Int32.Parse(new DbHelperSQLP(BaseConfig).GetSingle(sql).ToString());

                // Gives the same organ and community prefix as the first two parts from
                // DivfManage_Point.GetPointCode.
                sql = "SELECT (ISNULL(b.Code, '0000') + '-' + ISNULL(a.Code, '0000')) FROM Tb_HSPR_Community a LEFT JOIN Tb_Sys_Organ b ON a.OrganCode = b.OrganCode WHERE a.CommID = '" + commID + "' ";
                string orgStr = new DbHelperSQLP(BaseConfig).GetSingle(sql).ToString();
                string cellValue;//单元格值
                // Allowed values for type, meter flag, cost unit and price unit; cell values must
                // match one exactly.
                string[] pointType = new string[] { "房屋", "车位", "广告", "场地" };
                string[] isInstall = new string[] { "是", "否" };
                string[] priceType = new string[] { "个", "平米" };
                string[] priceUnitType = new string[] { "日", "月", "季", "年" };

                //获取类别
                sql = "SELECT * FROM dbo.Tb_DivfManage_Category  WHERE ISNULL(IsDelete, 0) = 0";
                // Categories are not limited to the project, while regions, rooms and parking
                // spaces are.
                DataTable dtCate = new DbHelperSQLP(BaseConfig).Query(sql).Tables[0];
                //获取区域
                sql = "SELECT * FROM dbo.Tb_DivfManage_Region WHERE  ISNULL(IsDelete, 0) = 0 AND CommID='" + commID + "'";
                DataTable dtRegion = new DbHelperSQLP(BaseConfig).Query(sql).Tables[0];
                //获取房屋
                sql = "SELECT * FROM view_HSPR_Room_Filter WHERE  ISNULL(IsDelete, 0) = 0 AND CommID='" + commID + "'";
                DataTable dtRoom = new DbHelperSQLP(BaseConfig).Query(sql).Tables[0];
                //获取车位
                sql = @"SELECT * FROM view_HSPR_ParkingSel_Filter WHERE  ISNULL(IsDelete, 0) = 0 AND CommID='" + commID + "' ";
                DataTable dtPark = new DbHelperSQLP(BaseConfig).Query(sql).Tables[0];
                //获取招商规划
                sql = "SELECT * FROM dbo.Tb_DivfManage_Dictionary WHERE ISNULL(IsDelete, 0) = 0 AND Type ='招商规划' ";
                DataTable dtTrade = new DbHelperSQLP(BaseConfig).Query(sql).Tables[0];

                int rowIndex = 0;
                int sort = 0;

                #endregion

                #region 赋值

                foreach (DataRow dtRow in dt.Rows)
                {
                    // rowIndex is the 1-based position in the parsed table, not the sheet line,
                    // because headers and blank lines were dropped during parsing. With maxSort
                    // 12, the third row gets Sort 15 and number suffix '0015'.
                    rowIndex = dt.Rows.IndexOf(dtRow) + 1;//行号
                    sort = maxSort + rowIndex;//序号
                    newRow = dtTemp.NewRow();
                    // Every imported point starts enabled, not history and not deleted, owned by
                    // the session user and project.
                    newRow["ID"] = Guid.NewGuid().ToString();
                    newRow["OrganCode"] = bp.LoginOrganCode;
                    newRow["CommID"] = commID;
                    newRow["AddUserId"] = bp.LoginUserCode;
                    newRow["AddTime"] = DateTime.Now;
                    newRow["IsDelete"] = 0;
                    newRow["IsHistory"] = "否";
                    newRow["IsDisable"] = "否";
                    newRow["Sort"] = sort;

                    //点位类型
                    cellValue = dtRow["Type"].ToString();
                    if (string.IsNullOrEmpty(cellValue))
                    {
                        result.msg = string.Format("第{0}行[点位类型]列为必填项,系统检测到导入的数据中存在空值,导入失败！", rowIndex);
                        return result.ToJson();
                    }
                    if (Array.IndexOf(pointType, cellValue) == -1)
                    {
                        result.msg = string.Format("第{0}行[点位类型]列数据值[{1}]在系统中不存在,导入失败!", rowIndex, cellValue);
                        return result.ToJson();
                    }
                    newRow["Type"] = cellValue;

                    //房屋/车位编号
                    if (cellValue == "房屋" || cellValue == "车位")
                    {
                        cellValue = dtRow["OptNumber"].ToString();
                        if (string.IsNullOrEmpty(dtRow["OptNumber"].ToString()))
                        {
                            result.msg = string.Format("第{0}行[房屋/车位编号]列为必填项,系统检测到导入的数据中存在空值,导入失败！", rowIndex);
                            return result.ToJson();
                        }

                        if (newRow["Type"].ToString() == "房屋")
                        {
                            // Rooms match on RoomSign; the room's ID, a building-unit-floor text
                            // and BuildArea are copied. This StoreyLayer is kept because the
                            // StoreyLayer cell is ignored for rooms further down.
                            rows = dtRoom.Select("RoomSign='" + cellValue + "'");

                            if (rows.Length == 0)
                            {
                                result.msg = string.Format("第{0}行[房屋/车位编号]列数据值[{1}]在系统中不存在,导入失败!", rowIndex, cellValue);
                                return result.ToJson();
                            }

                            newRow["OptID"] = rows[0]["RoomID"].ToString();
                            cellValue = string.Format("{0}-{1}单元-{2}楼", rows[0]["BuildName"], rows[0]["UnitSNum"], rows[0]["FloorSNum"]);
                            newRow["StoreyLayer"] = cellValue;
                            newRow["Area"] = rows[0]["BuildArea"];
                        }
                        else if (newRow["Type"].ToString() == "车位")
                        {
                            // Parking spaces match on ParkName and supply ParkID and ParkArea.
                            rows = dtPark.Select("ParkName='" + cellValue + "'");
                            if (rows.Length == 0)
                            {
                                result.msg = string.Format("第{0}行[房屋/车位编号]列数据值[{1}]在系统中不存在,导入失败!", rowIndex, cellValue);
                                return result.ToJson();
                            }
                            newRow["OptID"] = rows[0]["ParkID"].ToString();
                            newRow["Area"] = rows[0]["ParkArea"];
                        }

                        newRow["OptNumber"] = dtRow["OptNumber"];
                    }

                    //点位类别
                    cellValue = dtRow["CategoryName"].ToString();
                    if (string.IsNullOrEmpty(cellValue))
                    {
                        result.msg = string.Format("第{0}行[点位类别]列为必填项,系统检测到导入的数据中存在空值,导入失败！", rowIndex);
                        return result.ToJson();
                    }
                    // The category must match both the point type and the name. Name starts as the
                    // category name and is replaced by a non-empty Name cell below.
                    rows = dtCate.Select(string.Format("Type='{0}' AND Name='{1}'", newRow["Type"], cellValue));
                    if (rows.Length == 0)
                    {
                        result.msg = string.Format("第{0}行[点位类别]列数据值[{1}]在系统中不存在,导入失败!", rowIndex, cellValue);
                        return result.ToJson();
                    }
                    newRow["Name"] = rows[0]["Name"].ToString();
                    newRow["CategoryID"] = rows[0]["ID"].ToString();
                    //自动生成点位编码

                    newRow["Number"] = string.Format("{0}-{1}-{2}", orgStr, rows[0]["Code"], sort.ToString().PadLeft(4, '0'));

                    //点位区域
                    cellValue = dtRow["RegionName"].ToString();
                    // Region is optional; when given, it must name a region of this project.
                    if (!string.IsNullOrEmpty(cellValue))
                    {
                        rows = dtRegion.Select("Region='" + cellValue + "'");
                        if (rows.Length == 0)
                        {
                            result.msg = string.Format("第{0}行[点位区域]列数据值[{1}]在系统中不存在,导入失败!", rowIndex, cellValue);
                            return result.ToJson();
                        }
                        newRow["RegionID"] = rows[0]["ID"].ToString();
                    }
                    cellValue = dtRow["Name"].ToString();
                    if (!string.IsNullOrEmpty(cellValue))
                    {
                        newRow["Name"] = cellValue;
                    }
                    //点位位置
                    cellValue = dtRow["Position"].ToString();
                    if (string.IsNullOrEmpty(cellValue))
                    {
                        result.msg = string.Format("第{0}行[点位位置]列为必填项,系统检测到导入的数据中存在空值,导入失败！", rowIndex);
                        return result.ToJson();
                    }
                    newRow["Position"] = cellValue;

                    //所属楼宇
                    cellValue = dtRow["StoreyLayer"].ToString();
                    // The parsed StoreyLayer always contains two dashes, so for non-room types
                    // this copies at least "--" even when the three cells are blank.
                    if (!string.IsNullOrEmpty(cellValue) && newRow["Type"].ToString() != "房屋")
                    {
                        newRow["StoreyLayer"] = cellValue;
                    }
                    cellValue = dtRow["Area"].ToString();
                    // A non-empty Area cell overrides the area copied from the room or parking
                    // lookup.
                    if (!string.IsNullOrEmpty(cellValue))
                    {
                        newRow["Area"] = cellValue;
                    }
                    // Length, width and height are optional; empty cells leave the columns unset.
                    cellValue = dtRow["SizeLength"].ToString();
                    if (!string.IsNullOrEmpty(cellValue))
                    {
                        newRow["SizeLength"] = cellValue;
                    }
                    cellValue = dtRow["SizeWidth"].ToString();
                    if (!string.IsNullOrEmpty(cellValue))
                    {
                        newRow["SizeWidth"] = cellValue;
                    }
                    cellValue = dtRow["SizeHeight"].ToString();
                    if (!string.IsNullOrEmpty(cellValue))
                    {
                        newRow["SizeHeight"] = cellValue;
                    }

                    //是否安装表计
                    cellValue = dtRow["IsInstall"].ToString();
                    // The meter flag is required and must be one of the isInstall values.
                    if (string.IsNullOrEmpty(cellValue))
                    {
                        result.msg = string.Format("第{0}行[是否安装表计]列为必填项,系统检测到导入的数据中存在空值,导入失败！", rowIndex);
                        return result.ToJson();
                    }
                    if (Array.IndexOf(isInstall, cellValue) == -1)
                    {
                        result.msg = string.Format("第{0}行[是否安装表计]列数据值[{1}]在系统中不存在,导入失败!", rowIndex, cellValue);
                        return result.ToJson();
                    }
                    newRow["IsInstall"] = cellValue;

                    newRow["Remark"] = dtRow["Remark"].ToString();
                    
                    //招商规划
                    cellValue = dtRow["TradePlanName"].ToString();
                    // The trade plan is optional; when given, it must match a '招商规划' dictionary
                    // entry by name.
                    if (!string.IsNullOrEmpty(cellValue))
                    {
                        rows = dtTrade.Select("Name='" + cellValue + "'");
                        if (rows.Length == 0)
                        {
                            result.msg = string.Format("第{0}行[招商规划]列数据值[{1}]在系统中不存在,导入失败!", rowIndex, cellValue);
                            return result.ToJson();
                        }
                        newRow["TradePlanID"] = rows[0]["ID"].ToString();
                    }
                    //计费单位
                    cellValue = dtRow["CalculateCostUnit"].ToString();
                    // The cost unit is required and must be one of the priceType values.
                    if (string.IsNullOrEmpty(cellValue))
                    {
                        result.msg = string.Format("第{0}行[计费单位]列为必填项,系统检测到导入的数据中存在空值,导入失败！", rowIndex);
                        return result.ToJson();
                    }
                    if (Array.IndexOf(priceType, cellValue) == -1)
                    {
                        result.msg = string.Format("第{0}行[价格单位]列数据值[{1}]在系统中不存在,导入失败!", rowIndex, cellValue);
                        return result.ToJson();
                    }
                    newRow["CalculateCostUnit"] = cellValue;
                    //指导价格
                    cellValue = dtRow["Price"].ToString();
                    // Only presence is checked here; the value is stored as read from the cell.
                    if (string.IsNullOrEmpty(cellValue))
                    {
                        result.msg = string.Format("第{0}行[指导价格]列为必填项,系统检测到导入的数据中存在空值,导入失败！", rowIndex);
                        return result.ToJson();
                    }
                    newRow["Price"] = cellValue;
                    
                    //价格单位
                    cellValue = dtRow["PriceUnit"].ToString();
                    // The price unit may be empty, and an empty string is then stored; any other
                    // value must be one of the priceUnitType values.
                    if (!string.IsNullOrEmpty(cellValue) && Array.IndexOf(priceUnitType, cellValue) == -1)
                    {
                        result.msg = string.Format("第{0}行[价格单位]列数据值[{1}]在系统中不存在,导入失败!", rowIndex, cellValue);
                        return result.ToJson();
                    }
                    newRow["PriceUnit"] = cellValue;



                    dtTemp.Rows.Add(newRow);
                }

                #endregion

                // Reached only when every row has passed, so a failing row leaves the table
                // unchanged.
                BatchOperate.InsertSingleTable(BaseConfig, dtTemp, TableName);

                result.result = true;
            }
            catch (Exception ex)
            {
                result.msg = "程序异常!";
                result.data = ex.ToString();
            }

            return result.ToJson();
        }

        /// <summary>
        /// 获取记录集
        /// </summary>
        /// <param name="row"></param> 
        /// <returns></returns> 
        public string GetListTemplateData(DataRow row)
        {
            // Parses the upload without any checks and returns it in EasyUI DataGrid form, so the
            // rows can be shown before Save is called.
            string sql = "SELECT * FROM dbo.View_Tb_DivfManage_Point WHERE 1<>1";
            DataTable dt = new DbHelperSQLP(BaseConfig).Query(sql).Tables[0];

            string fileAbaltePath = row["FilePath"].ToString();
            if (!string.IsNullOrEmpty(fileAbaltePath))
            {
                GetListTemplateData(ref dt, fileAbaltePath);
            }

            return dt.ToEasyUIDataGrid();
        }

        /// <summary>
        /// 解析Excel文件
        /// </summary>
        /// <param name="dt">Datatable数据源</param>
        /// <param name="filePath">Excel文件路径</param>
        private void GetListTemplateData(ref DataTable dt, string filePath)
        {

            FileStream fs = null;
            IWorkbook ssWorkbook = null;
            DataRow drdt;
            try
            {
                fs = new FileStream(@filePath, FileMode.Open, FileAccess.Read);
                // ".xlsx" found past the first character selects the XSSF reader; every other
                // path, .xls included, uses HSSF.
                if (filePath.IndexOf(".xlsx") > 0)//2007版本 
                    ssWorkbook = new XSSFWorkbook(fs);
                else//2003版本 
                    ssWorkbook = new HSSFWorkbook(fs);
                string value = string.Empty;

                int sheetCount = 0;

                ISheet ssSheet;
                IRow ssRow;

                //读取工作表
                for (int x = 0; x < ssWorkbook.NumberOfSheets; x++)
                {
                    ssSheet = ssWorkbook.GetSheetAt(x);
                    // LastRowNum is zero-based, so adding one gives the number of row positions to
                    // visit.
                    sheetCount = ssSheet.LastRowNum + 1;

                    //读取每一行
                    for (var y = 0; y < sheetCount; y++)
                    {
                        ssRow = ssSheet.GetRow(y);

                        //判断是否是导出的表头
                        if (ssRow == null || GetCellValue(ssRow, 0) == "点位类型")
                            continue;

                        //略过空行
                        if (String.IsNullOrWhiteSpace(GetCellValue(ssRow, 0)))
                            continue;

                        drdt = dt.NewRow();
                        drdt["ID"] = Guid.NewGuid().ToString();
                        // Columns 0 to 18 are fixed template positions; columns 6 to 8 are stored
                        // separately and also joined with dashes into StoreyLayer.
                        drdt["Type"] = GetCellValue(ssRow, 0);
                        drdt["OptNumber"] = GetCellValue(ssRow, 1);
                        drdt["CategoryName"] = GetCellValue(ssRow, 2);
                        drdt["RegionName"] = GetCellValue(ssRow, 3);
                        drdt["Name"] = GetCellValue(ssRow, 4);
                        drdt["Position"] = GetCellValue(ssRow, 5);
                        drdt["StoreyLayer_BuildSNum"] = GetCellValue(ssRow, 6);
                        drdt["StoreyLayer_UnitSNum"] = GetCellValue(ssRow, 7);
                        drdt["StoreyLayer_FloorSNum"] = GetCellValue(ssRow, 8);
                        drdt["StoreyLayer"] = GetCellValue(ssRow, 6) + "-" + GetCellValue(ssRow, 7) + "-" + GetCellValue(ssRow, 8);
                        drdt["Area"] = GetCellValue(ssRow, 9);
                        drdt["SizeLength"] = GetCellValue(ssRow, 10);
                        drdt["SizeWidth"] = GetCellValue(ssRow, 11);
                        drdt["SizeHeight"] = GetCellValue(ssRow, 12);
                        drdt["IsInstall"] = GetCellValue(ssRow, 13);
                        drdt["Remark"] = GetCellValue(ssRow, 14);
                        drdt["TradePlanName"] = GetCellValue(ssRow, 15);
                        drdt["CalculateCostUnit"] = GetCellValue(ssRow, 16);
                        drdt["Price"] = GetCellValue(ssRow, 17);
                        drdt["PriceUnit"] = GetCellValue(ssRow, 18);
                        // Sort holds the zero-based sheet line; Save ignores it and computes its
                        // own.
                        drdt["Sort"] = y;

                        dt.Rows.Add(drdt);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Closes the workbook and then the stream, whether the parse succeeded or not.
                if (ssWorkbook != null)
                {
                    ssWorkbook.Close();
                    ssWorkbook = null;
                }
                if (fs != null)
                {
                    fs.Close();
                }
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// 获取单元格的值
        /// </summary>
        /// <param name="iRow">行</param>
        /// <param name="indexCell">单元格索引</param>
        /// <returns>去除空格后的单元格值</returns>
        private string GetCellValue(IRow iRow, int indexCell)
        {

            // A missing cell reads as empty. Otherwise the cell text has every space removed, not
            // just the ends, so "A 1" becomes "A1" before any lookup.
            if (iRow.GetCell(indexCell) == null)
            {
                return "";
            }
            else
                return iRow.GetCell(indexCell).ToString().Trim().Replace(" ", "");
        }
    }
}
