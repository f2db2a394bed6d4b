/*
 * Builds an Excel sheet for one incident through AppPrint and returns the file name that the print
 * call gives back. GetReportData reads the login and request values from the first row of the
 * parsed Attribute XML and passes them to GetIncidentReport. GetIncidentReport loads the incident
 * and then picks a template. If DispType is "2", it prints coordination template B when the
 * incident has coordination entries and template A when it has none. Any other DispType prints the
 * dispatch sheet. If no incident row or no attribute row is found, the result is the empty string.
 */
using DBComTables.TELTEVIA;
using System;
using System.Data;

namespace ReportSuper
{
    /// <summary>
    /// 报事记录模板
    /// </summary>
    class Report报事派工协调单1207 : Report
    {
        public Report报事派工协调单1207()
        { }

        /// <summary>
        ///  报事记录的“加载”按钮,需要显示的报事详细信息列表
        /// </summary>
        public string GetIncidentReport(string LoginSQLConnStr, string LoginCommID, string LoginCorpID, string LoginCorpRegionCode, string LoginUserCode, string LoginUserName, string ApplicationPath, string IncidentID, string LoginImgLogo1)
        {
            // Stays empty, and is returned that way, when the incident filter finds no row.
            string ExportFileName = "";
            TbHSPRIncidentAccept model = new TbHSPRIncidentAccept();
            // The filter model is keyed only on IncidentID. The resulting mdt is also the print
            // source for template A and for the dispatch sheet.
            model.IncidentID = AppGlobal.StrToLong(IncidentID);
            DataTable mdt = new BusinessRule.VelneRo(LoginSQLConnStr).HSPR_IncidentAccept_Filter(ref model);

            // 输出EXCEL
            AppPrint xls = new AppPrint();
            // This one AppPrint instance is set up once here and then used by whichever branch
            // runs, so these settings apply to every template.
            xls.ApplicationPath = ApplicationPath;
            xls.IsFormatDate = true;
            xls.UserName = LoginUserName;
            xls.UserCode = LoginUserCode;
            xls.Rnd = AppGlobal.ReportRnd();

            if (mdt.Rows.Count > 0)
            {
                // Only the first incident row is read; any further rows are ignored.
                DataRow dr = mdt.Rows[0];

                // 协调
                if (dr["DispType"].ToString() == "2")
                {
                    // Coordination entries are limited to this community and incident, skip rows
                    // flagged IsDelete, and come back oldest first by CoordinateDate. Both IDs go
                    // through StrToInt/StrToLong before they are placed into the condition.
                    string SQLEx = " and CommID = " + AppGlobal.StrToInt(LoginCommID) + " and IncidentID = " + AppGlobal.StrToLong(IncidentID) + " and IsDelete = 0  order by CoordinateDate asc ";
                    TbHSPRIncidentCoordinate keepCoordinate = new TbHSPRIncidentCoordinate();
                    keepCoordinate.SQLEx = SQLEx;
                    DataTable coordinateDataTable = new BusinessRule.VelneRo(LoginSQLConnStr).HSPR_IncidentCoordinate_Filter(ref keepCoordinate);

                    // With at least one coordination entry, template B lists the entries. With
                    // none, template A prints the incident alone.
                    if (coordinateDataTable.Rows.Count > 0)
                    {
                        // Unlike template A and the dispatch sheet, template B gets no title at
                        // (2,2). Each cell below reads a named incident column; if the column is
                        // missing from mdt, the DataRow indexer throws ArgumentException.
                        xls.SetCell(3, 17, dr["CoordinateNum"].ToString());
                        xls.SetCell(4, 6, dr["RoomSign"].ToString());
                        xls.SetCell(4, 12, dr["IncidentMan"].ToString());
                        xls.SetCell(4, 17, dr["Phone"].ToString());
                        // The date is the current time in the current culture's long date pattern
                        // ("D"), not a date taken from the record.
                        xls.SetCell(3, 2, DateTime.Now.ToString("D"));
                        xls.SetCell(5, 6, dr["IncidentDate"].ToString());
                        xls.SetCell(5, 12, dr["ReserveDate"].ToString());
                        // Place and regional place are joined with no separator. A DBNull in
                        // either one adds an empty string.
                        xls.SetCell(5, 17, dr["IncidentPlace"].ToString() + dr["RegionalPlace"].ToString());
                        xls.SetCell(8, 2, dr["IncidentContent"].ToString());
                        xls.SetCell(15, 17, dr["DealMan"].ToString());
                        xls.SetCell(9, 11, dr["AdmiMan"].ToString());
                        // The coordination entries fill template B's rows {xtr} {xtsj} {xtnr}.
                        coordinateDataTable.Columns["CoordinateMan"].ColumnName = "xtr";
                        // The renames change the filter's table in place. If a source column is
                        // absent, the column lookup returns null and the rename throws
                        // NullReferenceException.
                        coordinateDataTable.Columns["CoordinateDate"].ColumnName = "xtsj";
                        coordinateDataTable.Columns["CoordinateContent"].ColumnName = "xtnr";
                        // Template B is printed from the renamed coordination table rather than
                        // from mdt.
                        ExportFileName = xls.Print(ref coordinateDataTable, AppGlobal.StrToInt(LoginCommID), "报事协调单B");
                    }
                    else
                    {
                        // Template A adds a title made of the community name looked up from
                        // LoginCommID plus 协调单.
                        xls.SetCell(2, 2, AppGlobal.GetCommName(AppGlobal.StrToInt(LoginCommID), LoginSQLConnStr) + "协调单");
                        xls.SetCell(3, 17, dr["CoordinateNum"].ToString());
                        xls.SetCell(4, 6, dr["RoomSign"].ToString());
                        xls.SetCell(4, 12, dr["IncidentMan"].ToString());
                        xls.SetCell(4, 17, dr["Phone"].ToString());
                        xls.SetCell(3, 2, DateTime.Now.ToString("D"));
                        xls.SetCell(5, 6, dr["IncidentDate"].ToString());
                        xls.SetCell(5, 12, dr["ReserveDate"].ToString());
                        xls.SetCell(5, 17, dr["IncidentPlace"].ToString() + dr["RegionalPlace"].ToString());
                        xls.SetCell(8, 2, dr["IncidentContent"].ToString());
                        xls.SetCell(15, 17, dr["DealMan"].ToString());
                        xls.SetCell(9, 11, dr["AdmiMan"].ToString());
                        // There are no coordination rows to list, so template A prints from mdt.
                        ExportFileName = xls.Print(ref mdt, AppGlobal.StrToInt(LoginCommID), "报事协调单A");
                    }
                }

                // 导出EXCEL-派工
                else
                {
                    // The dispatch title uses the suffix 派工单 instead of 协调单.
                    xls.SetCell(2, 2, AppGlobal.GetCommName(AppGlobal.StrToInt(LoginCommID), LoginSQLConnStr) + "派工单");
                    xls.SetCell(3, 17, dr["CoordinateNum"].ToString());
                    xls.SetCell(4, 12, dr["IncidentMan"].ToString());
                    xls.SetCell(4, 17, dr["Phone"].ToString());
                    xls.SetCell(3, 2, DateTime.Now.ToString("D"));
                    xls.SetCell(5, 6, dr["IncidentDate"].ToString());
                    xls.SetCell(5, 12, dr["ReserveDate"].ToString());
                    xls.SetCell(5, 17, dr["IncidentPlace"].ToString() + dr["RegionalPlace"].ToString());
                    xls.SetCell(8, 2, dr["IncidentContent"].ToString());
                    xls.SetCell(15, 17, dr["DealMan"].ToString());
                    xls.SetCell(9, 11, dr["AdmiMan"].ToString());

                    // A DBNull room sign also gives an empty string, so a missing room sign falls
                    // back to the regional name in cell (4,6).
                    if (dr["RoomSign"].ToString() == "")
                    {
                        xls.SetCell(4, 6, dr["RegionalName"].ToString());
                    }
                    else
                    {
                        xls.SetCell(4, 6, dr["RoomSign"].ToString());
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
            // Ds must hold at least one table, or Tables[0] throws. The copy leaves the caller's
            // table unchanged.
            DataTable p_Table = Ds.Tables[0].Copy();
            // All nine column names read below must appear in the table parsed from the attribute
            // XML, or the row indexer throws ArgumentException.
            DataTable dtAttribute = XmlToDatatTable(Attribute);

            if (dtAttribute.Rows.Count > 0)
            {
                DataRow drAttribute = dtAttribute.Rows[0];
                // Only the first attribute row is used. Each value is passed as a string and
                // converted inside GetIncidentReport.
                ExportFileName = GetIncidentReport(drAttribute["LoginSQLConnStr"].ToString(), drAttribute["LoginCommID"].ToString(),
                                                   drAttribute["LoginCorpID"].ToString(), drAttribute["LoginCorpRegionCode"].ToString(),
                                                   drAttribute["LoginUserCode"].ToString(), drAttribute["LoginUserName"].ToString(),
                                                   drAttribute["ApplicationPath"].ToString(), drAttribute["IncidentID"].ToString(), drAttribute["LoginImgLogo1"].ToString());
            }

            // Disposes only the local copy made above.
            p_Table.Dispose();

            return ExportFileName;
        }
    }
}
