/*
 * Loads one incident record and turns it into an Excel sheet through AppPrint, returning the file
 * name from the print call. GetReportData reads the login and request values from the first row of
 * the parsed Attribute XML and passes them to GetIncidentReport. When DispType is "2" and the
 * incident has coordination entries, the entries are packed as XML rows into a one-row table and
 * printed with PrintRow on template B, along with a merged column and the logo image. When
 * DispType is "2" and there are no entries, template A gets the incident fields, the handler, the
 * dispatch date and the logo. Any other DispType prints the dispatch sheet. If there is no
 * incident row, the result is empty.
 */
using DBComTables.TELTEVIA;
using System;
using System.Data;

namespace ReportSuper
{
    /// <summary>
    /// 报事记录模板
    /// </summary>
    class Report报事派工协调单1813 : Report
    {
        public Report报事派工协调单1813()
        { }

        /// <summary>
        ///  报事记录的“加载”按钮,需要显示的报事详细信息列表
        /// </summary>
        public string GetIncidentReport(string LoginSQLConnStr, string LoginCommID, string LoginCorpID, string LoginCorpRegionCode, string LoginUserCode, string LoginUserName, string ApplicationPath, string IncidentID, string LoginImgLogo1)
        {
            string ExportFileName = "";
            TbHSPRIncidentAccept model = new TbHSPRIncidentAccept();
            // mdt holds the incidents matching this ID, and its first row drives every cell below.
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
                // Rows after the first are ignored.
                DataRow dr = mdt.Rows[0];

                // 协调
                if (dr["DispType"].ToString() == "2")
                {
                    // Entries are limited to this community and incident and exclude IsDelete
                    // rows. They are sorted ascending by CoordinateDate, which fixes the order of
                    // the XML rows built below.
                    string SQLEx = " and CommID = " + AppGlobal.StrToInt(LoginCommID) + " and IncidentID = " + AppGlobal.StrToLong(IncidentID) + " and IsDelete = 0  order by CoordinateDate asc ";
                    TbHSPRIncidentCoordinate keepCoordinate = new TbHSPRIncidentCoordinate();
                    keepCoordinate.SQLEx = SQLEx;
                    DataTable coordinateDataTable = new BusinessRule.VelneRo(LoginSQLConnStr).HSPR_IncidentCoordinate_Filter(ref keepCoordinate);

                    // One or more entries selects template B; zero selects template A.
                    if (coordinateDataTable.Rows.Count > 0)
                    {
                        // Template B gets no title cell and no handler or dispatch date cells.
                        xls.SetCell(4, 3, dr["CustName"].ToString());
                        xls.SetCell(4, 8, dr["CoordinateNum"].ToString());
                        xls.SetCell(5, 3, dr["IncidentNum"].ToString());
                        // The two place fields are joined directly. A DBNull in either contributes
                        // nothing.
                        xls.SetCell(5, 6, dr["IncidentPlace"].ToString() + dr["RegionalPlace"].ToString());
                        xls.SetCell(5, 8, dr["TypeName"].ToString());
                        xls.SetCell(6, 3, dr["IncidentDate"].ToString());
                        // Unlike template A, RoomSign is written as it is here, with no
                        // RegionalName fallback.
                        xls.SetCell(6, 6, dr["RoomSign"].ToString());
                        xls.SetCell(6, 8, dr["IncidentMan"].ToString());

                        xls.SetCell(7, 3, dr["ReserveDate"].ToString());
                        xls.SetCell(7, 6, dr["Phone"].ToString());
                        xls.SetCell(8, 3, dr["IncidentContent"].ToString());

                        //开始插入数据
                        DataTable keepDataTable = new DataTable();
                        // PrintRow receives a single row. Rowdata carries every coordination entry
                        // as a sequence of Row elements, and CommandData stays empty.
                        keepDataTable.Columns.Add("Rowdata", typeof(string));
                        keepDataTable.Columns.Add("CommandData", typeof(string));
                        DataRow keepDataRow = keepDataTable.NewRow();
                        System.Text.StringBuilder keepSBuilder = new System.Text.StringBuilder();

                        // Example: two entries give
                        // <Row><xtr>…</xtr><xtsj>…</xtsj><xtnr>…</xtnr></Row> twice, in
                        // CoordinateDate order, joined into one string.
                        for (int m = 0; m < coordinateDataTable.Rows.Count; m++)
                        {
                            keepSBuilder.Append("<Row>");
                            // Values are XML-escaped before being appended to the row XML.
                            keepSBuilder.Append("<xtr>" + System.Security.SecurityElement.Escape(coordinateDataTable.Rows[m]["CoordinateMan"].ToString()) + "</xtr>");
                            keepSBuilder.Append("<xtsj>" + System.Security.SecurityElement.Escape(coordinateDataTable.Rows[m]["CoordinateDate"].ToString()) + "</xtsj>");
                            keepSBuilder.Append("<xtnr>" + System.Security.SecurityElement.Escape(coordinateDataTable.Rows[m]["CoordinateContent"].ToString()) + "</xtnr>");
                            keepSBuilder.Append("</Row>");
                        }

                        // The Row elements are stored as a plain sequence; no enclosing element is
                        // added around them.
                        keepDataRow["Rowdata"] = keepSBuilder.ToString();
                        keepDataRow["CommandData"] = "";
                        keepDataTable.Rows.Add(keepDataRow);
                        // AcceptChanges commits the added row so its RowState is Unchanged when
                        // the table reaches PrintRow.
                        keepDataTable.AcceptChanges();

                        #region 插入图片
                        // Each entry is assumed to take four sheet rows starting at row 18, so the
                        // merge ends at 21 for one entry and at 29 for three. The count is at
                        // least 1 here, so mergeEndRow is never below 21.
                        int mergeEndRow = 21 + (coordinateDataTable.Rows.Count - 1) * 4;
                        // The merge and the logo command are both set on xls before PrintRow runs.
                        xls.SetCommand("MergeCells 18,2," + mergeEndRow.ToString() + ",2", true);
                        // LoginImgLogo1 comes from the attribute row and is placed verbatim
                        // between double quotes in the command text. Template A issues the same
                        // logo command.
                        xls.SetCommand("InsertCellImage 2,2,\"" + LoginImgLogo1 + "\",402", true);
                        #endregion

                        // Template B is printed from keepDataTable, not from mdt or the
                        // coordination table.
                        ExportFileName = xls.PrintRow(ref keepDataTable, AppGlobal.StrToInt(LoginCommID), "报事协调单B");
                    }
                    else
                    {
                        // Template A gets a title at (2,4) made of the community name plus 协调单;
                        // template B does not.
                        xls.SetCell(2, 4, AppGlobal.GetCommName(AppGlobal.StrToInt(LoginCommID), LoginSQLConnStr) + "协调单");
                        xls.SetCell(4, 3, dr["CustName"].ToString());
                        xls.SetCell(4, 8, dr["CoordinateNum"].ToString());
                        xls.SetCell(5, 3, dr["IncidentNum"].ToString());
                        xls.SetCell(5, 6, dr["IncidentPlace"].ToString() + dr["RegionalPlace"].ToString());
                        xls.SetCell(5, 8, dr["TypeName"].ToString());
                        xls.SetCell(6, 3, dr["IncidentDate"].ToString());
                        xls.SetCell(6, 8, dr["IncidentMan"].ToString());

                        xls.SetCell(7, 3, dr["ReserveDate"].ToString());
                        xls.SetCell(7, 6, dr["Phone"].ToString());
                        xls.SetCell(8, 3, dr["IncidentContent"].ToString());
                        // The handler and the dispatch date occupy row 34 only on template A.
                        xls.SetCell(34, 3, dr["DealMan"].ToString());
                        // DispDate is parsed by StrToDate and reduced to the current culture's
                        // short date pattern, then written after the 时间: prefix.
                        xls.SetCell(34, 5, "时间:" + AppGlobal.StrToDate(dr["DispDate"].ToString()).ToShortDateString());

                        // An empty or DBNull RoomSign falls back to RegionalName in cell (6,6).
                        if (dr["RoomSign"].ToString() == "")
                        {
                            xls.SetCell(6, 6, dr["RegionalName"].ToString());
                        }
                        else
                        {
                            xls.SetCell(6, 6, dr["RoomSign"].ToString());
                        }

                        #region 插入图片
                        xls.SetCommand("InsertCellImage 2,2,\"" + LoginImgLogo1 + "\",402", true);
                        #endregion                        

                        // Template A prints from mdt.
                        ExportFileName = xls.Print(ref mdt, AppGlobal.StrToInt(LoginCommID), "报事协调单A");
                    }
                }

                // 导出EXCEL-派工
                else
                {
                    // The dispatch sheet gets no logo command and no CoordinateNum. It uses its
                    // own grid: number and type go to column 8, the dates go to row 7, and AdmiMan
                    // goes to (7,8).
                    xls.SetCell(2, 4, AppGlobal.GetCommName(AppGlobal.StrToInt(LoginCommID), LoginSQLConnStr) + "派工单");
                    xls.SetCell(5, 8, dr["IncidentNum"].ToString());
                    xls.SetCell(6, 6, dr["Phone"].ToString());
                    xls.SetCell(6, 8, dr["TypeName"].ToString());
                    xls.SetCell(7, 3, dr["IncidentDate"].ToString());
                    xls.SetCell(7, 6, dr["ReserveDate"].ToString());
                    xls.SetCell(7, 8, dr["AdmiMan"].ToString());
                    xls.SetCell(8, 3, dr["IncidentContent"].ToString());

                    // This is the same RoomSign/RegionalName fallback, but on this sheet it writes
                    // cell (6,3).
                    if (dr["RoomSign"].ToString() == "")
                    {
                        xls.SetCell(6, 3, dr["RegionalName"].ToString());
                    }
                    else
                    {
                        xls.SetCell(6, 3, dr["RoomSign"].ToString());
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
            // Ds must contain at least one table, or Tables[0] throws.
            DataTable p_Table = Ds.Tables[0].Copy();
            // The parsed attribute table must contain the nine columns read below, or the row
            // indexer throws ArgumentException.
            DataTable dtAttribute = XmlToDatatTable(Attribute);

            if (dtAttribute.Rows.Count > 0)
            {
                DataRow drAttribute = dtAttribute.Rows[0];
                // Only the first attribute row is used. With no rows, GetIncidentReport is not
                // called and the empty string is returned.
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
