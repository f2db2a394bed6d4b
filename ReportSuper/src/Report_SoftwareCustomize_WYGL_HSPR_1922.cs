/*
 * Exports one incident to Excel through AppPrint and returns the file name from the print call.
 * GetReportData reads the login and request values from the first attribute row and calls
 * GetIncidentReport, which loads the incident and branches on DispType. For "2", it looks up the
 * incident's coordination entries: it prints template B with them when any exist, or template A
 * with the incident row and a StayTime cell otherwise. Any other value prints the dispatch sheet.
 * Both coordination templates fill row 4 with the community name, the converted incident date and
 * the coordination number. If there is no incident row, the result is empty.
 */
using DBComTables.TELTEVIA;
using System;
using System.Data;

namespace ReportSuper
{
    /// <summary>
    /// 报事记录模板
    /// </summary>
    class Report报事派工协调单1922 : Report
    {
        public Report报事派工协调单1922()
        { }

        /// <summary>
        ///  报事记录的“加载”按钮,需要显示的报事详细信息列表
        /// </summary>
        public string GetIncidentReport(string LoginSQLConnStr, string LoginCommID, string LoginCorpID, string LoginCorpRegionCode, string LoginUserCode, string LoginUserName, string ApplicationPath, string IncidentID, string LoginImgLogo1)
        {
            string ExportFileName = "";
            TbHSPRIncidentAccept model = new TbHSPRIncidentAccept();
            // The model is keyed on IncidentID only; StrToLong converts the request string.
            model.IncidentID = AppGlobal.StrToLong(IncidentID);
            DataTable mdt = new BusinessRule.VelneRo(LoginSQLConnStr).HSPR_IncidentAccept_Filter(ref model);

            // 输出EXCEL
            AppPrint xls = new AppPrint();
            xls.ApplicationPath = ApplicationPath;
            xls.IsFormatDate = true;
            xls.UserName = LoginUserName;
            xls.UserCode = LoginUserCode;
            xls.Rnd = AppGlobal.ReportRnd();

            if (mdt.Rows.Count > 0)
            {
                // Only the first incident row is read.
                DataRow dr = mdt.Rows[0];

                // 协调
                if (dr["DispType"].ToString() == "2")
                {
                    // Entries are limited to this community and incident, exclude IsDelete rows
                    // and are sorted oldest first by CoordinateDate.
                    string SQLEx = " and CommID = " + AppGlobal.StrToInt(LoginCommID) + " and IncidentID = " + AppGlobal.StrToLong(IncidentID) + " and IsDelete = 0  order by CoordinateDate asc ";
                    TbHSPRIncidentCoordinate keepCoordinate = new TbHSPRIncidentCoordinate();
                    keepCoordinate.SQLEx = SQLEx;
                    DataTable coordinateDataTable = new BusinessRule.VelneRo(LoginSQLConnStr).HSPR_IncidentCoordinate_Filter(ref keepCoordinate);

                    // Both branches fill the same cells. Only template A writes the StayTime cell,
                    // and B lists the coordination entries in its rows {xtr} {xtsj} {xtnr}.
                    if (coordinateDataTable.Rows.Count > 0)
                    {
                        // StrDateToDate converts the raw IncidentDate string. The converted value
                        // goes to (4,7), while the raw value is written again at (6,9) and
                        // (11,10).
                        string keepIncidentDateSTR = AppGlobal.StrDateToDate(dr["IncidentDate"].ToString());

                        // The community name alone, with no suffix, fills (4,2).
                        xls.SetCell(4, 2, AppGlobal.GetCommName(AppGlobal.StrToInt(LoginCommID), LoginSQLConnStr));
                        xls.SetCell(4, 7, keepIncidentDateSTR);
                        xls.SetCell(4, 11, dr["CoordinateNum"].ToString());
                        xls.SetCell(6, 4, dr["RoomSign"].ToString());

                        xls.SetCell(6, 7, dr["CustName"].ToString());
                        xls.SetCell(6, 9, dr["IncidentDate"].ToString());
                        xls.SetCell(7, 4, dr["ReserveDate"].ToString());

                        xls.SetCell(7, 7, dr["Phone"].ToString());
                        xls.SetCell(8, 3, dr["IncidentContent"].ToString());
                        // AdmiMan and the raw IncidentDate share row 11.
                        xls.SetCell(11, 9, dr["AdmiMan"].ToString());
                        xls.SetCell(11, 10, dr["IncidentDate"].ToString());

                        // The three renames change the filter's table in place. If a source column
                        // is absent, the lookup returns null and the rename throws
                        // NullReferenceException.
                        coordinateDataTable.Columns["CoordinateMan"].ColumnName = "xtr";
                        coordinateDataTable.Columns["CoordinateDate"].ColumnName = "xtsj";
                        coordinateDataTable.Columns["CoordinateContent"].ColumnName = "xtnr";
                        // Template B takes the coordination table, not mdt, as its data source.
                        ExportFileName = xls.Print(ref coordinateDataTable, AppGlobal.StrToInt(LoginCommID), "报事协调单B");
                    }
                    else
                    {
                        string keepIncidentDateSTR = AppGlobal.StrDateToDate(dr["IncidentDate"].ToString());
                        // StayTime goes through the same conversion. A null or empty result is
                        // shown as 未录入数据 rather than left blank.
                        string keepStayTimeSTR = AppGlobal.StrDateToDate(dr["StayTime"].ToString());
                        if (!string.IsNullOrEmpty(keepStayTimeSTR))
                        {
                            xls.SetCell(6, 11, keepStayTimeSTR);
                        }
                        else
                        {
                            xls.SetCell(6, 11, "未录入数据");
                        }

                        xls.SetCell(4, 2, AppGlobal.GetCommName(AppGlobal.StrToInt(LoginCommID), LoginSQLConnStr));
                        xls.SetCell(4, 7, keepIncidentDateSTR);
                        xls.SetCell(4, 11, dr["CoordinateNum"].ToString());
                        xls.SetCell(6, 4, dr["RoomSign"].ToString());

                        xls.SetCell(6, 7, dr["CustName"].ToString());
                        xls.SetCell(6, 9, dr["IncidentDate"].ToString());
                        xls.SetCell(7, 4, dr["ReserveDate"].ToString());

                        xls.SetCell(7, 7, dr["Phone"].ToString());
                        xls.SetCell(8, 3, dr["IncidentContent"].ToString());
                        xls.SetCell(11, 9, dr["AdmiMan"].ToString());
                        xls.SetCell(11, 10, dr["IncidentDate"].ToString());

                        // Template A prints from mdt.
                        ExportFileName = xls.Print(ref mdt, AppGlobal.StrToInt(LoginCommID), "报事协调单A");
                    }
                }

                // 导出EXCEL-派工
                else
                {
                    // The dispatch sheet puts the community name at (2,4), again with no suffix.
                    // It uses its own grid: the dispatch date, reserve date, dispatcher and
                    // handler fill rows 6 and 7.
                    xls.SetCell(2, 4, AppGlobal.GetCommName(AppGlobal.StrToInt(LoginCommID), LoginSQLConnStr));
                    // The raw IncidentDate string is written here, with no StrDateToDate
                    // conversion.
                    xls.SetCell(4, 2, dr["IncidentDate"].ToString());
                    xls.SetCell(4, 7, dr["CoordinateNum"].ToString());
                    xls.SetCell(5, 6, dr["Phone"].ToString());
                    xls.SetCell(6, 3, dr["DispDate"].ToString());
                    xls.SetCell(6, 6, dr["ReserveDate"].ToString());
                    xls.SetCell(7, 3, dr["DispMan"].ToString());
                    xls.SetCell(7, 6, dr["DealMan"].ToString());
                    xls.SetCell(8, 3, dr["IncidentContent"].ToString());

                    // An empty or DBNull RoomSign falls back to RegionalName in cell (5,3).
                    if (dr["RoomSign"].ToString() == "")
                    {
                        xls.SetCell(5, 3, dr["RegionalName"].ToString());
                    }
                    else
                    {
                        xls.SetCell(5, 3, dr["RoomSign"].ToString());
                    }

                    ExportFileName = xls.Print(ref mdt, AppGlobal.StrToInt(LoginCommID), "报事派工单");
                }
            }

            return ExportFileName;
        }


        /// <summary>
        /// 加载模板的excel报表
        /// </summary>
        public override string GetReportData(DataSet Ds, string Attribute)
        {
            string ExportFileName = "";
            // Tables[0] throws when Ds holds no tables.
            DataTable p_Table = Ds.Tables[0].Copy();
            DataTable dtAttribute = XmlToDatatTable(Attribute);

            if (dtAttribute.Rows.Count > 0)
            {
                DataRow drAttribute = dtAttribute.Rows[0];
                // With no attribute row, GetIncidentReport is not called and the empty string is
                // returned. Otherwise each value is read from the first row as a string.
                ExportFileName = GetIncidentReport(drAttribute["LoginSQLConnStr"].ToString(), drAttribute["LoginCommID"].ToString(),
                                                   drAttribute["LoginCorpID"].ToString(), drAttribute["LoginCorpRegionCode"].ToString(),
                                                   drAttribute["LoginUserCode"].ToString(), drAttribute["LoginUserName"].ToString(),
                                                   drAttribute["ApplicationPath"].ToString(), drAttribute["IncidentID"].ToString(), drAttribute["LoginImgLogo1"].ToString());
            }

            // Only the local copy is disposed.
            p_Table.Dispose();

            return ExportFileName;
        }
    }
}
