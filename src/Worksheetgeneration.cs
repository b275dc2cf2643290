/*
 * Fills a templated Excel worksheet with rows of table data, using cell comments as binding
 * templates. ExportBom runs first: it finds the workbook names TableArea and Pagename and
 * optionally adds conditional formats. It copies the page block once per extra page and records
 * each block's row span in pageRanges, then LoadBindings parses the marked comments into sorted
 * bindings and ComputeTableStart fixes the first data row. WriteTableData relies on that state: it
 * writes model-level values, builds one array of cell contents (optionally repeating rows by an
 * amount column) and assigns it area by area. It then loads preview images through the document
 * manager API, pastes them into their cells, trims unused template rows when pages are off,
 * deletes every comment and resets the status bars.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Globalization;

using Microsoft.Office.Interop.Excel;

using SolidWorks.Interop.swdocumentmgr;

using DraveTra.RenriMex.Kernel;
using DraveTra.RenriMex;

using BomProperties;
using BomPropertyResolver;
using RangeCollections;
using NamedRanges;

namespace Rendering
{
    /// <summary>
    /// Holds the per-export state shared between the setup pass (ExportBom) and the write pass
    /// (WriteTableData) for the one worksheet and export item given to the constructor.
    /// </summary>
    class BomSheetWriter
    {
        private Microsoft.Office.Interop.Excel.Application excelApp;
        private TableData2 tableData;
        private Config config;
        private ConfigExportItem exportItem;
        private Microsoft.Office.Interop.Excel.Worksheet worksheet;
        /// <summary>
        /// Row spans registered by ExportBom: the first table block under the name TableArea and
        /// each copied block as Pagename2, Pagename3 and so on. WriteTableData walks these spans to
        /// find each output row and each area to fill.
        /// </summary>
        private NamedRangeCollection pageRanges;
        /// <summary>
        /// Number of pages, 1 until ExportBom or ReapplyPageBreaks sets it to the needed rows
        /// divided by the table rows, rounded up.
        /// </summary>
        private int pageCount;
        /// <summary>
        /// Comment templates found on the sheet, sorted by row then column after LoadBindings.
        /// Field items map table columns, function items lead to preview images and custom-info
        /// items take model values.
        /// </summary>
        private List<PropertyTemplate> bindings;
        /// <summary>
        /// Sheet row where data starts; ComputeTableStart sets it one below the lowest field
        /// binding, and it is the first output row when pages are off.
        /// </summary>
        private int firstDataRow;
        private int firstDataColumn;
        /// <summary>
        /// Supplies logging, the license flag and the optional status bar frame used throughout the
        /// write.
        /// </summary>
        private BomExporter bomExporter;

        /// <summary>
        /// Stores the collaborators and resets bindings, start cell and page state; no Excel call
        /// happens here, so the workbook is first touched by ExportBom.
        /// </summary>
        public BomSheetWriter(BomExporter exporter, Microsoft.Office.Interop.Excel.Application application, Microsoft.Office.Interop.Excel.Worksheet sheet, TableData2 data, Config configuration, ConfigExportItem item, bool flag)
        {
            this.bindings = new List<PropertyTemplate>();
            this.firstDataRow = 1;
            this.firstDataColumn = 1;

            this.bomExporter = exporter;
            this.excelApp = application;
            this.worksheet = sheet;
            this.tableData = data;
            this.config = configuration;
            this.exportItem = item;
            this.pageRanges = new NamedRangeCollection();
            this.pageCount = 1;
        }

        /// <summary>
        /// Prepares the sheet before any data is written and returns false, after a warning where
        /// shown, when a required name or page span cannot be set up. WriteTableData needs the
        /// bindings, firstDataRow and pageRanges this leaves behind.
        /// </summary>
        public bool ExportBom()
        {
            Microsoft.Office.Interop.Excel.Names names = this.excelApp.ActiveWorkbook.Names;
            int nameCount = names.Count;
            Microsoft.Office.Interop.Excel.Name definedName = null;

            // The COM Names collection is 1-based, hence the loop from 1 to Count; the first exact
            // name match wins.
            for (int i = 1; i <= nameCount; i++)
            {
                Microsoft.Office.Interop.Excel.Name name = names.Item(i, System.Type.Missing, System.Type.Missing);

                if (name.Name == "TableArea")
                {
                    definedName = name;
                    break;
                }
            }

            if (definedName == null)
            {
                MessageBox.Show("An error occured. Sheet incorrectly set.", "Power BOM", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            Microsoft.Office.Interop.Excel.Range tableArea = definedName.RefersToRange;

            Microsoft.Office.Interop.Excel.Interior cellInterior = tableArea[2, 1].Interior;

            // Optional conditional formats over the whole table area: Color1 and Color2 are each
            // an "R,G,B" string, only a three-part string adds its condition, and both formulas
            // are fixed in code.
            if (this.exportItem.FormatCondition)
            {
                Microsoft.Office.Interop.Excel.FormatConditions formatConditions = tableArea.FormatConditions;

                var colorParts = this.exportItem.Color1.Split(',');
                if (colorParts.Length == 3)
                {
                    try
                    {
                        // Add runs before the colour parts are parsed, so a parse error or a part
                        // outside 0..255 (Color.FromArgb throws) is swallowed and the condition
                        // stays without the chosen fill. "255,200,0" becomes Color.FromArgb(255,
                        // 200, 0), then an OLE colour value.
                        Microsoft.Office.Interop.Excel.FormatCondition condition = formatConditions.Add(Microsoft.Office.Interop.Excel.XlFormatConditionType.xlExpression, null, "=$W$4>2");
                        var interior = condition.Interior;
                        var red = Convert.ToInt16(colorParts[0]);
                        var green = Convert.ToInt16(colorParts[1]);
                        var blue = Convert.ToInt16(colorParts[2]);
                        condition.Interior.Color = ColorTranslator.ToOle(Color.FromArgb(red, green, blue));
                    }
                    catch
                    {
                    }
                }

                colorParts = this.exportItem.Color2.Split(',');
                if (colorParts.Length == 3)
                {
                    try
                    {
                        Microsoft.Office.Interop.Excel.FormatCondition condition = formatConditions.Add(Microsoft.Office.Interop.Excel.XlFormatConditionType.xlExpression, null, "=SUMME($F3:$V3)>0");
                        var interior = condition.Interior;
                        var red = Convert.ToInt16(colorParts[0]);
                        var green = Convert.ToInt16(colorParts[1]);
                        var blue = Convert.ToInt16(colorParts[2]);
                        condition.Interior.Color = ColorTranslator.ToOle(Color.FromArgb(red, green, blue));
                    }
                    catch
                    {
                    }
                }
            }

            int pageRowCount = 0;

            // With paging the table block holds a fixed number of rows; when the data needs more,
            // the whole page block is copied below once per extra page.
            if (this.exportItem.UsePages)
            {
                int row0 = tableArea.Row;


                // Rows needed. With Dissolve each source row expands into as many sheet rows as
                // its amount column gives. The Contains check needs the exact column name, while
                // the loop below matches it case-insensitively.
                int requiredRowCount = this.tableData.RowCount;
                if (this.exportItem.Dissolve && this.tableData.ColumnNames.Contains(this.exportItem.ColAmount.ToString()))
                {
                    requiredRowCount = 0;
                    for (int col = 0; col < this.tableData.ColumnNames.Count(); col++)
                    {
                        if (this.tableData.ColumnNames[col].ToLower().Equals(this.exportItem.ColAmount.ToLower()))
                        {
                            for (int row = 0; row < this.tableData.RowCount; row++)
                            {
                                string amount;
                                this.tableData.TableDataRows[row].TryGetCellValue(this.tableData.ColumnNames[col], out amount);
                                // A numeric amount adds its value and anything else counts as one
                                // row; amounts "3", "x" and "2" need 3 + 1 + 2 = 6 rows.
                                if (IsNumeric(amount)) requiredRowCount += Convert.ToInt32(amount);
                                else requiredRowCount++;
                            }
                            break;
                        }
                    }
                }

                int tableAreaRowCount = tableArea.Rows.Count;

                // The first block is registered before any copy, so the page spans start with it;
                // a false return from AddRange is reported as a lack of free rows and ends the
                // setup.
                if (!this.pageRanges.AddRange(row0, row0 + tableAreaRowCount - 1, "TableArea"))
                {
                    MessageBox.Show("No enough free rows on Sheet for the Table. Insert enough rows below Pagename in the template", "Power BOM", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                // Extra pages are only made when the data overflows one block; otherwise pageCount
                // stays 1 and pageRowCount stays 0.
                if (requiredRowCount > tableAreaRowCount)
                {
                    definedName = null;

                    for (int i = 1; i <= nameCount; i++)
                    {
                        Microsoft.Office.Interop.Excel.Name name = names.Item(i, System.Type.Missing, System.Type.Missing);

                        if (name.Name == "Pagename")
                        {
                            definedName = name;
                            break;
                        }
                    }

                    if (definedName == null)
                    {
                        MessageBox.Show("An error occured. Sheet incorrectly set.", "Power BOM", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }

                    Microsoft.Office.Interop.Excel.Range pageArea = definedName.RefersToRange;

                    // Ceiling division: 45 needed rows in a 20-row block gives 2 with remainder 5,
                    // so 3 pages, and the loop below makes pages 2 and 3.
                    this.pageCount = requiredRowCount / tableAreaRowCount;
                    if ((requiredRowCount % tableAreaRowCount) > 0) this.pageCount++;

                    int pageIndex = 1;
                    bool firstCopy = true;
                    double[] rowHeights = null;

                    // The status text shows pageIndex before it is incremented, so making page 2
                    // of 3 reads 1/3.
                    while (pageIndex < this.pageCount)
                    {
                        this.excelApp.StatusBar = string.Format("Power BOM: Generating page {0}/{1} in Excel...", pageIndex, pageCount);
                        if (this.bomExporter.SwStatusBarFrame != null)
                        {
                            this.bomExporter.SwStatusBarFrame.SetStatusBarText(string.Format("Power BOM: Generating page {0}/{1} in Excel...", pageIndex, pageCount));
                        }

                        pageRowCount = pageArea.Rows.Count;

                        // The target row is computed as if the page block started in row 1: with a
                        // 50-row page, page 2 lands at A51 and page 3 at A101. The offset range
                        // used further down steps the same distance from the page block itself.
                        var address = "A" + ((pageRowCount * pageIndex) + 1).ToString();
                        Microsoft.Office.Interop.Excel.Range pageTarget = this.worksheet.Range[address];

                        // Range.Copy brings values, formats and comments but not row heights,
                        // which are applied separately further down.
                        pageArea.Copy(pageTarget);

                        var window = this.excelApp.ActiveWindow;
                        if (window != null)
                        {
                            // Horizontal page breaks are read in page break preview, and the
                            // previous view is restored afterwards. With between 1 and pageCount
                            // breaks, the row heights below go to the rows starting at this page's
                            // break instead of the paste target.
                            XlWindowView previousView = window.View;
                            window.View = XlWindowView.xlPageBreakPreview;

                            int pageBreakCount = this.worksheet.HPageBreaks.Count;
                            if (pageBreakCount > 0 && pageBreakCount <= this.pageCount)
                            {
                                pageTarget = this.worksheet.HPageBreaks[pageIndex].Location;
                            }
                            window.View = previousView;
                        }

                        // The fresh copy carries the template's comments. Those with field items
                        // are deleted so only the first block defines table columns; function-only
                        // comments stay, and LoadBindings removes them when their first property
                        // name repeats.
                        Microsoft.Office.Interop.Excel.Range pageCopy = pageArea.get_Offset(pageRowCount * pageIndex, 0);
                        if (!ClearFieldComments(pageCopy))
                        {
                            return false;
                        }

                        pageIndex++;

                        // After the increment pageIndex is the number of the page just made. With
                        // row0 8, 50-row pages and a 20-row table, page 2 spans rows 58..77 and is
                        // registered as Pagename2.
                        int pageStartRow = row0 + pageRowCount * (pageIndex - 1);
                        int pageEndRow = pageStartRow + tableAreaRowCount - 1;

                        if (!this.pageRanges.AddRange(pageStartRow, pageEndRow, "Pagename" + pageIndex.ToString()))
                        {
                            return false;
                        }

                        // Heights are read from the source page once, cached, and reused for every
                        // later copy.
                        if (firstCopy)
                        {
                            rowHeights = new double[pageRowCount];
                            for (int i = 1; i <= pageRowCount; i++)
                            {
                                rowHeights[i - 1] = (double)((Microsoft.Office.Interop.Excel.Range)pageArea.Rows[i]).RowHeight;
                                ((Microsoft.Office.Interop.Excel.Range)pageTarget.Rows[i]).RowHeight = rowHeights[i - 1];
                            }
                            firstCopy = false;
                        }
                        else
                        {
                            for (int i = 1; i <= pageRowCount; i++)
                            {
                                ((Microsoft.Office.Interop.Excel.Range)pageTarget.Rows[i]).RowHeight = rowHeights[i - 1];
                            }
                        }
                    }
                }
            }

            // lastRow is 0 whenever no pages were copied, leaving the search span to pageRanges
            // or, with pages off, to columns A:Z.
            if (!LoadBindings(pageRowCount * this.pageCount)) return false;

            // Start row and column come from the field bindings just loaded, so this call must
            // follow LoadBindings.
            if (!ComputeTableStart()) return false;

            return true;
        }



        /// <summary>
        /// Moves horizontal page breaks so each page after the first starts at the row where its
        /// copied block begins, taking the break cell in column G. Nothing happens when either name
        /// is missing or pages are off.
        /// </summary>
        public void ReapplyPageBreaks()
        {
            Microsoft.Office.Interop.Excel.Names names = this.excelApp.ActiveWorkbook.Names;
            int nameCount = names.Count;
            Microsoft.Office.Interop.Excel.Name definedName = null;

            for (int i = 1; i <= nameCount; i++)
            {
                Microsoft.Office.Interop.Excel.Name name = names.Item(i, System.Type.Missing, System.Type.Missing);

                if (name.Name == "TableArea")
                {
                    definedName = name;
                    break;
                }
            }

            // The null-conditional leaves the range null when TableArea is absent, and the check
            // below then skips all work.
            Microsoft.Office.Interop.Excel.Range tableArea = definedName?.RefersToRange;

            definedName = null;

            for (int i = 1; i <= nameCount; i++)
            {
                Microsoft.Office.Interop.Excel.Name name = names.Item(i, System.Type.Missing, System.Type.Missing);

                if (name.Name == "Pagename")
                {
                    definedName = name;
                    break;
                }
            }

            Microsoft.Office.Interop.Excel.Range pageArea = definedName?.RefersToRange;

            if ((tableArea != null) && (pageArea != null))
            {
                int rw = tableArea.Row;
                int tableAreaRowCount = tableArea.Rows.Count;

                if (this.exportItem.UsePages)
                {
                    int pageRowCount = 0;

                    // The page count here comes from the plain row count, without the amount
                    // expansion ExportBom applies under Dissolve. 45 rows over a 20-row block
                    // gives 3 pages, so breaks 1 and 2 are moved.
                    this.pageCount = this.tableData.RowCount / tableAreaRowCount;
                    if ((this.tableData.RowCount % tableAreaRowCount) > 0) this.pageCount++;

                    for (int pageIndex = 1; pageIndex < this.pageCount; pageIndex++)
                    {
                        pageRowCount = pageArea.Rows.Count;

                        // As with the copy target in ExportBom, the break row assumes the page
                        // block starts in row 1; the cell is taken through the application object,
                        // so it refers to the active sheet.
                        var address = "G" + ((pageRowCount * pageIndex) + 1).ToString();
                        Microsoft.Office.Interop.Excel.Range breakCell = this.excelApp.Range[address];

                        var window = this.excelApp.ActiveWindow;
                        if (window != null)
                        {
                            XlWindowView previousView = window.View;
                            window.View = XlWindowView.xlPageBreakPreview;

                            int pageBreakCount = this.worksheet.HPageBreaks.Count;
                            // Breaks are only moved when the sheet already has between 1 and
                            // pageCount of them; the view is switched to page break preview for
                            // the change and then restored.
                            if (pageBreakCount > 0 && pageBreakCount <= this.pageCount)
                            {
                                this.worksheet.HPageBreaks[pageIndex].Location = breakCell;
                            }
                            window.View = previousView;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns a cell's comment into a PropertyTemplate keyed by the cell's row, column and
        /// absolute address such as "$C$5". Returns false, with template null, for no comment, an
        /// empty comment or text that ParseTemplate rejects.
        /// </summary>
        private bool TryParseComment(Microsoft.Office.Interop.Excel.Range cell, out PropertyTemplate template)
        {
            template = null;

            Microsoft.Office.Interop.Excel.Comment comment = cell.Comment;
            if (comment == null)
            {
                return false;
            }

            string text = comment.Text();

            if (text.Length > 0)
            {
                // Line breaks become spaces, so a template wrapped over several comment lines
                // parses as one line.
                if (text.Contains('\n'))
                {
                    text = text.Replace('\n', ' ');
                }

                PropertyTemplate parsed = new PropertyTemplate(cell.Row, cell.Column, cell.get_Address());

                if (!parsed.ParseTemplate(text))
                {
                    return false;
                }

                template = parsed;
                return true;
            }
            return false;
        }


        /// <summary>
        /// Deletes the comment of every cell in the range whose comment parses to a template with a
        /// field item, leaving other comments in place; it returns true on every path.
        /// </summary>
        private bool ClearFieldComments(Microsoft.Office.Interop.Excel.Range range)
        {
            int count = range.Count;
            int i = 1;
            while (i <= count)
            {
                Microsoft.Office.Interop.Excel.Range cell = (Microsoft.Office.Interop.Excel.Range)range.get_Item(i);
                PropertyTemplate template;
                if (TryParseComment(cell, out template))
                {
                    if (template.HasFieldItem())
                    {
                        Microsoft.Office.Interop.Excel.Comment comment = cell.Comment;
                        if (comment != null)
                        {
                            comment.Delete();
                        }
                    }
                }

                i++;
            }
            return true;
        }

        /// <summary>
        /// Only a candidate with a function item can be a duplicate: its first item's property name
        /// is compared with every item of every template already kept, and any match returns true.
        /// </summary>
        public bool IsDuplicateBinding(System.Collections.Generic.List<PropertyTemplate> existing, PropertyTemplate candidate)
        {
            if (candidate.HasFunctionItem())
            {
                foreach (PropertyTemplate template in existing)
                {
                    foreach (BomProperty property in template.Items())
                    {
                        // Null items on either side never count as a match.
                        if ((property != null) && (candidate.Items()[0] != null) && (candidate.Items()[0].GetPropertyName() == property.GetPropertyName()))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        public bool LoadBindings(int lastRow)
        {
            string address = "";

            if (this.exportItem.UsePages)
            {
                // With pages on, the span runs from GetMinStart to the larger of GetMaxEnd and
                // lastRow, giving an address of whole rows such as "8:157".
                address = this.pageRanges.GetMinStart().ToString() + ":" + (this.pageRanges.GetMaxEnd() > lastRow ? this.pageRanges.GetMaxEnd() : lastRow).ToString();
            }
            else
            {
                address = "A:Z";
            }

            Microsoft.Office.Interop.Excel.Range searchArea;

            try
            {
                searchArea = this.worksheet.Range[address];
            }
            catch (System.Exception)
            {
                return false;
            }

            // Searches comment text for the marker string. Find continues from the given cell and
            // wraps around the range, so the loop below stops when it comes back to the first
            // address.
            Microsoft.Office.Interop.Excel.Range found = searchArea.Find("~", System.Type.Missing, Microsoft.Office.Interop.Excel.XlFindLookIn.xlComments, System.Type.Missing, System.Type.Missing, Microsoft.Office.Interop.Excel.XlSearchDirection.xlNext, System.Type.Missing, System.Type.Missing, System.Type.Missing);

            if (found != null)
            {
                // The first match's address is kept to detect the wrap. Bindings are only cleared
                // when at least one marker exists, so an empty search leaves the previous list.
                object firstAddress = found.get_Address();

                this.bindings.Clear();
                while (found != null)
                {
                    PropertyTemplate binding = null;

                    // A template is kept only if it parses and is not a repeated function binding;
                    // a rejected cell loses its comment, so later searches cannot return it again.
                    if (TryParseComment(found, out binding) && !IsDuplicateBinding(this.bindings, binding))
                    {
                        this.bindings.Add(binding);
                    }
                    else
                    {
                        if (binding != null)
                        {
                            Microsoft.Office.Interop.Excel.Range templateCell = this.worksheet.Range[binding.Address()];
                        }
                        found.Select();
                        found.ClearComments();
                    }

                    if (found != null)
                    {
                        // The next search starts after the current cell.
                        found = searchArea.Find("~", found, Microsoft.Office.Interop.Excel.XlFindLookIn.xlComments, System.Type.Missing, System.Type.Missing, Microsoft.Office.Interop.Excel.XlSearchDirection.xlNext, System.Type.Missing, System.Type.Missing, System.Type.Missing);
                    }


                    if (found != null)
                    {
                        object nextAddress = found.get_Address();

                        // Comparing the addresses as strings detects the wrap back to the first
                        // match.
                        if (nextAddress.ToString() == firstAddress.ToString())
                        {
                            break;
                        }
                    }

                }

                // Sorting by row, then column, lets WriteTableData step through field bindings
                // left to right as it fills columns.
                this.bindings = this.bindings.OrderBy(b => b.Row()).ThenBy(b => b.Column()).ToList();
            }

            return true;
        }

        /// <summary>
        /// Derives the data start from field bindings alone: one row below the lowest field
        /// comment, at the leftmost field column. With no field bindings the defaults give row 2
        /// and column 1000.
        /// </summary>
        private bool ComputeTableStart()
        {
            int maxRow = 1;
            // 1000 is a high start value for the minimum search.
            int minColumn = 1000;

            foreach (PropertyTemplate template in this.bindings)
            {
                if (template.HasFieldItem())
                {
                    if (template.Row() > maxRow)
                    {
                        maxRow = template.Row();
                    }

                    if (template.Column() < minColumn)
                    {
                        minColumn = template.Column();
                    }
                }
            }

            this.firstDataRow = maxRow + 1; //--> folgende Tabellenzeile
            this.firstDataColumn = minColumn;
            return true;
        }

        /// <summary>
        /// Writes the data in two passes over the table: the first builds an array of cell contents
        /// and writes it per area, the second loads and pastes preview images. Returns false when
        /// model values fail, a name is missing, GetFirst fails or the page cursor runs out;
        /// ExportBom must have run first.
        /// </summary>
        public bool WriteTableData(BomExporter.CTableData modelData)
        {
            string value = "";

            Microsoft.Office.Interop.Excel.Range cell = null;

            int currentRow = 0;


            // Model-level values go in before the table, and a resolve failure there stops the
            // whole write.
            if (!WriteCustomInfoValues(modelData))
            {
                return false;
            }

            int areaIndex = 1;
            Microsoft.Office.Interop.Excel.Range tableRange = null;
            // Both names must exist; a missing one is logged and ends the write.
            try
            {
                tableRange = this.worksheet.Range["TableArea"];
            }
            catch (System.Exception)
            {
                this.bomExporter.WriteLog("Power BOM: No named range \"Table\" found !", true, true);
                return false;
            }

            try
            {
                var pageArea = this.worksheet.Range["Pagename"];
            }
            catch (System.Exception)
            {
                this.bomExporter.WriteLog("Power BOM: No named range \"Pagename\" found !", true, true);
                return false;
            }

            int rowCount = this.tableData.RowCount;
            int dissolveCount = 1;
            PropertyTemplate amountBinding = null;


            if (this.exportItem.Dissolve)
            {
                // Dissolve needs a binding whose first item is a BOM field whose name contains
                // ColAmount. Both predicates test the same condition, so First finds one whenever
                // Any did. Unlike ExportBom, this match is a case-sensitive substring test.
                if (this.bindings.Where(IsAmountBinding).Any())
                {
                    amountBinding = this.bindings.Where(MatchesAmountColumn).First();
                }

                if (amountBinding != null)
                {
                    rowCount = 0;


                    for (int r = 0; r < this.tableData.RowCount; r++)
                    {
                        string count;
                        // Expanded row count for the array, summed per source row as in ExportBom;
                        // amounts 3 and 2 give 5 array rows.
                        amountBinding.ResolveFromTableById(tableData, r, out count);
                        if (IsNumeric(count)) rowCount += Convert.ToInt32(count);
                        else rowCount++;
                    }
                }
            }

            // An empty table is only logged and does not stop the write.
            if (rowCount == 0)
            {
                this.bomExporter.WriteLog("Power BOM: Table contains no rows !", true, true);
            }

            if (this.exportItem.UsePages && this.pageRanges.HasRanges())
            {
                // The page cursor is advanced once before the first output row is read from it.
                this.pageRanges.Advance();
                currentRow = this.pageRanges.GetCurrentIndex();
                cell = tableRange;

                foreach (var namedRange in this.pageRanges.GetRanges())
                {
                    // TableArea is widened to a union with the same columns over every page span.
                    // Address "$B$8:$K$27" splits on '$' into "", "B", "8:", "K", "27", so a span
                    // 58..77 becomes "B$58:K$77".
                    var addressParts = tableRange.get_Address().Split('$');
                    string mergeRanges = string.Empty;
                    if (tableRange.get_Address().Contains(":")) mergeRanges = String.Format("{0}${1}:${2}${3}", addressParts[1], namedRange.Value.GetStartIndex(), addressParts[3], namedRange.Value.GetEndIndex());

                    if (mergeRanges != String.Empty)
                    {
                        Microsoft.Office.Interop.Excel.Range rowsToMerge = this.worksheet.Range[mergeRanges];
                        cell = this.excelApp.Union(cell, rowsToMerge);
                    }
                }

                // The name is redefined to the union and read back, so the code below can reach
                // each page block through tableRange.Areas.
                this.excelApp.ActiveWorkbook.Names.Item("TableArea").RefersTo = cell;
                tableRange = this.worksheet.Range["TableArea"];
            }
            else
            {
                // Without pages the name is resized to one row per array row (at least one),
                // keeping its top-left corner and its columns.
                cell = tableRange.get_Resize(rowCount == 0 ? 1 : rowCount);
                this.excelApp.ActiveWorkbook.Names.Item("TableArea").RefersTo = cell;

                // The first table row is copied as whole sheet rows onto the range shifted one row
                // down, so those rows take the template row's formats and formulas; all of them
                // then get the height of their first row.
                cell = cell.get_Offset(1);

                tableRange = this.worksheet.Range["TableArea"];
                tableRange.Cells[1].EntireRow.Copy();
                cell.Parent.Activate();
                cell.EntireRow.PasteSpecial(XlPasteType.xlPasteAll, XlPasteSpecialOperation.xlPasteSpecialOperationNone, System.Type.Missing, System.Type.Missing);
                cell.RowHeight = cell.Rows[1].RowHeight;
                currentRow = firstDataRow;
            }

            // ResolveFromTable takes no row index, so it reads whichever row the table cursor is
            // on: GetFirst sets it to the first row and GetNext at the end of each source row
            // moves it on.
            if (!this.tableData.GetFirst())
            {
                return false;
            }

            var dataRowCount = tableData.RowCount;
            int columnCount = tableRange.Columns.Count;
            // One row per expanded output row and one column per table area column; the array goes
            // to the sheet in whole areas rather than cell by cell.
            var values = new object[rowCount, columnCount];
            // Field bindings keep the row and column order of bindings, and bindingIndex steps
            // through them as v reaches each binding's column.
            List<PropertyTemplate> fieldBindings = this.bindings.Where(b => b.HasFieldItem()).ToList();
            int idx = 0;
            for (int j = 0; j < dataRowCount; j++)
            {
                // Without a license only the first 20 source rows are processed, and the remaining
                // array entries stay null.
                if (!bomExporter.IsLicensed && j >= 20)
                {
                    bomExporter.WriteLog("Power BOM: Generation of more than 20 rows may work, however a license is needed", true, true);
                    break;
                }

                dissolveCount = 1;
                string amount;
                // The amount is read from the cursor row: "4" writes this source row four times,
                // and a missing or non-numeric amount writes it once.
                if (this.exportItem.Dissolve && amountBinding != null && amountBinding.ResolveFromTable(tableData, out amount))
                {
                    if (IsNumeric(amount)) dissolveCount = Convert.ToInt32(amount);
                    else dissolveCount = 1;
                }

                for (int mergedRow = 0; mergedRow < dissolveCount; mergedRow++)
                {
                    this.excelApp.StatusBar = System.String.Format("Power BOM: Collecting row {0}/{1} from table...", (idx + 1), rowCount);
                    if (bomExporter.SwStatusBarFrame != null)
                    {
                        bomExporter.SwStatusBarFrame.SetStatusBarText(System.String.Format("Power BOM: Collecting row {0}/{1} from table...", (idx + 1), rowCount));
                    }

                    int bindingIndex = 0;
                    for (int v = 0; v < columnCount; v++)
                    {
                        // Row within the current template area, taking tableRange.Rows.Count as
                        // rows per area: with 20 rows, j = 20 gives 21, so areaIndex moves to 2
                        // and row becomes 1. The template row follows source row j, not the
                        // expanded index idx.
                        int row = j+1 - (areaIndex - 1) * tableRange.Rows.Count;
                        int col = v + 1 ;
                        if (row > tableRange.Rows.Count) 
                        {
                            areaIndex += 1;
                            row = j+1 - (areaIndex - 1) * tableRange.Rows.Count;
                        }
                        Microsoft.Office.Interop.Excel.Range templateCell = tableRange.Areas[areaIndex][row, col];

                        // Once every field binding is used, remaining columns take the template
                        // cell's local-language formula, or its value when it has none, so
                        // template formulas reach every row.
                        if (bindingIndex >= fieldBindings.Count)
                        {
                            values[idx, v] = (templateCell.FormulaLocal != "") ? templateCell.FormulaLocal : templateCell.get_Value();
                            continue;
                        }

                        PropertyTemplate binding = fieldBindings[bindingIndex];

                        // v is a 0-based offset inside the table area while Column() is the sheet
                        // column, so a binding lines up when the table area begins in column A.
                        if (v == binding.Column() - 1)
                        {
                            if (binding.HasFieldItem())
                            {
                                value = "";
                                // A failed resolve keeps the template content for that column and
                                // moves on to the next binding.
                                if (!binding.ResolveFromTable(this.tableData, out value))
                                {
                                    values[idx, v] = (templateCell.FormulaLocal != "") ? templateCell.FormulaLocal : templateCell.get_Value();
                                    bindingIndex++;
                                    continue;
                                }
                                // Output cell is the binding's column letters plus the current
                                // output row: "$C$5" with currentRow 12 gives "C12". That cell's
                                // number format decides numeric or text handling.
                                string address = binding.Address().Split('$')[1] + currentRow.ToString();
                                cell = worksheet.Range[address];

                                string nf = (string)cell.NumberFormat;
                                nf = nf.Replace('\'', '/');

                                // Errors from conversion or font changes are caught and ignored
                                // for this cell.
                                try
                                {
                                    // The amount column is written as 1 in every expanded row,
                                    // since the amount has been spread over that many rows.
                                    if (binding == amountBinding)
                                    {
                                        value = "1";
                                    }
                                    // A General format, or one containing ".0#" or "0.#", is
                                    // numeric: a comma becomes a dot and the value is stored as a
                                    // double, so "12,5" becomes 12.5. A value failing IsNumeric is
                                    // logged, its entry left empty and the binding skipped; other
                                    // formats store the text unchanged.
                                    bool isNumber = false;
                                    //Format ist Default oder einer mit {2} Nachkommastellen 
                                    if ((nf == "General") || (nf.IndexOf(".0#") >= 0) || (nf.IndexOf("0.#") >= 0))
                                    {
                                        if (value != "")
                                        {
                                            value = value.Replace(',', '.');
                                            if (!IsNumeric(value))
                                            {
                                                this.bomExporter.WriteLog(String.Format("Power BOM: Column {0}(Line: {1} Pos: {2}) is set to NUMERIC but contains alphanumeric values", value, currentRow, binding.Column()), true, true);
                                                cell = null;
                                                bindingIndex++;
                                                continue;
                                            }
                                            values[idx, v] = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                                            isNumber = true;
                                        }

                                    }

                                    //alles andere ist Text
                                    if (!isNumber) values[idx, v] = value;
                                    // In the ColBalloon column (compared case-insensitively), a
                                    // value not among the values of modelData.BomBalloons is shown
                                    // bold and dark red in the output cell.
                                    if (this.exportItem.Balloon && this.exportItem.ColBalloon != string.Empty && binding.Items()[0].GetPropertyName().ToLower() == this.exportItem.ColBalloon.ToLower() && !modelData.BomBalloons.ContainsValue((values[idx, v]).ToString()))
                                    {
                                        cell.Font.Bold = true;
                                        cell.Font.Color = ColorTranslator.ToOle(System.Drawing.Color.DarkRed);

                                    }
                                }

                                catch (Exception)
                                {
                                }



                            }
                            bindingIndex++;
                        }
                        else
                        {
                            values[idx, v] = (templateCell.FormulaLocal != "") ? templateCell.FormulaLocal : templateCell.get_Value();
                        }
                    }

                    // With pages, the next output row comes from the page cursor and can cross
                    // into the next page span; if the cursor cannot advance the write fails.
                    // Without pages, output rows are consecutive.
                    if (this.exportItem.UsePages && this.pageRanges.HasRanges())
                    {
                        if (idx < rowCount)
                        {

                            if (!this.pageRanges.Advance())
                            {
                                this.bomExporter.WriteLog("Power BOM: Generation of figures for extended page-breaking is not possible", true, true);
                                cell = null;
                                return false;
                            }

                            currentRow = this.pageRanges.GetCurrentIndex();
                        }
                    }
                    else
                    {
                        currentRow++;
                    }

                    idx++;
                }

                
                this.tableData.GetNext();
            }

            object[] headerCells = new object[values.GetLength(1)];

            for (int headerCol = 0; headerCol < values.GetLength(1); headerCol++)
            {
                headerCells[headerCol] = tableRange.get_Offset(-1, 0).Cells[1, headerCol + 1].Value;
            }

            // Without page spans the array is written only when the table is a single area.
            if (this.pageRanges.GetRanges().Count == 0)
            {
                if (tableRange.Areas.Count == 1)
                {
                    for (int area = 1; area <= tableRange.Areas.Count; area++)
                    {
                        // get_Value returns a 1-based two-dimensional array of the area's
                        // contents; only rows covered by data are overwritten, so rows beyond keep
                        // the values they had.
                        Array areaValues = tableRange.Areas[area].get_Value();
                        
                        //copy data array to the all on page defined rows
                        for (int rowIdx = 1; rowIdx <= areaValues.GetLength(0); rowIdx++)
                        {
                            if (rowIdx + (area - 1) * areaValues.GetLength(0) <= values.GetLength(0))
                            {
                                for (int colIdx = 1; colIdx <= areaValues.GetLength(1); colIdx++)
                                {
                                    areaValues.SetValue(values.GetValue(rowIdx + (area - 1) * areaValues.GetLength(0) - 1, colIdx - 1), rowIdx, colIdx);
                                }
                            }
                        }

                        // Assigning through FormulaLocal turns strings copied from template
                        // formulas back into formulas in the user's locale; Calculate then
                        // evaluates the area.
                        tableRange.Areas[area].FormulaLocal = areaValues;
                        tableRange.Areas[area].Calculate();
                    }
                }
            }
            else
            {
                // One area per page span, in span order; area n starts at array row (n-1) times
                // the area height, so with 20-row areas area 2 starts at array row 20 (0-based).
                var area = 1;
                foreach (var namedRange in this.pageRanges.GetRanges())
                {
                    var areaValues = tableRange.Areas[area].get_Value();
                    {
                        //copy data array to the all on page defined rows
                        for (int rowIdx = 1; rowIdx <= areaValues.GetLength(0); rowIdx++)
                        {
                            if (rowIdx + (area - 1) * areaValues.GetLength(0) <= values.GetLength(0))
                            {
                                for (int colIdx = 1; colIdx <= areaValues.GetLength(1); colIdx++)
                                {
                                    areaValues.SetValue(values.GetValue(rowIdx + (area - 1) * areaValues.GetLength(0) - 1, colIdx - 1), rowIdx, colIdx);
                                }
                            }
                        }

                        tableRange.Areas[area].FormulaLocal = areaValues;
                        tableRange.Areas[area].Calculate();
                    }
                    area++;
                }
            }

            //Autofit
            if (!this.exportItem.UsePages && this.exportItem.Autofit)
            {
                // Auto-fit is skipped with pages, so copied page heights stay as ExportBom set
                // them.
                tableRange.Rows.AutoFit();
            }
            // Second pass: the same walk over source and expanded rows, this time fetching a
            // preview image for each function binding. Images are collected first and pasted in a
            // later loop.
            List<PropertyTemplate> imageBindings = this.bindings.Where(b => b.HasFunctionItem()).ToList();
            ConcurrentDictionary<string, System.Drawing.Image> images = new ConcurrentDictionary<string, System.Drawing.Image>();
            if (this.exportItem.UsePages && this.pageRanges.HasRanges())
            {
                // The page cursor is reset to -1 and advanced once, the same start as the first
                // pass.
                this.pageRanges.SetCurrentIndex(-1);
                this.pageRanges.Advance();
                currentRow = this.pageRanges.GetCurrentIndex();
            }
            else
            {
                currentRow = this.firstDataRow;
            }

            idx = 0;
            int pastedCount = 0;

            for (int dataRow = 0; dataRow < this.tableData.RowCount; dataRow++)
            {
                // The 20-row license limit applies here too, without a log entry.
                if (!bomExporter.IsLicensed && dataRow >= 20)
                {                    
                    break;
                }

                dissolveCount = 1;
                string amount;
                // Here the amount is read by row index rather than through the table cursor.
                if (this.exportItem.Dissolve && amountBinding != null && amountBinding.ResolveFromTableById(tableData, dataRow, out amount))
                {
                    if (IsNumeric(amount)) dissolveCount = Convert.ToInt32(amount);
                    else dissolveCount = 1;
                }

                for (int mergedRow = 0; mergedRow < dissolveCount; mergedRow++)
                {
                    this.excelApp.StatusBar = System.String.Format("Power BOM: Loading BOM image {0}/{1} from Solidworks...", idx + 1, rowCount);
                    if (bomExporter.SwStatusBarFrame != null)
                    {
                        bomExporter.SwStatusBarFrame.SetStatusBarText(System.String.Format("Power BOM: Loading BOM image {0}/{1} from Solidworks...", idx + 1, rowCount));
                    }

                    foreach (PropertyTemplate imageBinding in imageBindings)
                    {
                        if (imageBinding.HasFunctionItem())
                        {
                            string modelPath = "";
                            string configName = "";


                            // Each function binding resolves a model file path and configuration
                            // name for this row; rows without them get no image.
                            if (imageBinding.ResolveModelDocsById(this.tableData, dataRow, out modelPath, out configName))
                            {
                                string address = imageBinding.Address().Split('$')[1] + currentRow.ToString();
                                stdole.StdPicture stdPicture = null;
                                SwDMDocument22 swDoc = null;
                                SwDmPreviewError previewError = SwDmPreviewError.swDmPreviewErrorNone;

                                try
                                {
                                    SwDMClassFactory swClassFactory = null;
                                    ISwDMApplication swDMApp = null;
                                    String status = "";
                                    try
                                    {
                                        // A document manager application is obtained for every
                                        // image. Failures are logged, and a null application makes
                                        // GetDocument throw, which the outer catch logs.
                                        swClassFactory = new SwDMClassFactory();
                                        DraveTraLibrary.SwDocumentMgr.GetSWDocMgr(true, swClassFactory, ref swDMApp, ref status);
                                    }
                                    catch (System.Exception ex)
                                    {
                                        bomExporter.WriteLog("Power BOM: Telling about calling swDocMgr functions" + ex.Message, true, true);
                                    }

                                    if (swDMApp == null)
                                    {
                                        bomExporter.WriteLog("Power BOM: swDMApp is null, this will break everything: " + status, true, true);
                                    }

                                    SwDmDocumentType documentType = SwDmDocumentType.swDmDocumentUnknown;
                                    // The lower-cased file extension selects the document type,
                                    // template extensions included; any other extension stays
                                    // unknown.
                                    var ext = Path.GetExtension(modelPath).ToLower();
                                    switch (ext)
                                    {
                                        case ".sldprt":
                                        case ".prtdot":
                                            documentType = SwDmDocumentType.swDmDocumentPart;
                                            break;
                                        case ".sldasm":
                                        case ".asmdot":
                                            documentType = SwDmDocumentType.swDmDocumentAssembly;
                                            break;
                                        case ".slddrw":
                                        case ".drwdot":
                                            documentType = SwDmDocumentType.swDmDocumentDrawing;
                                            break;
                                    }

                                    SwDmDocumentOpenError openError = SwDmDocumentOpenError.swDmDocumentOpenErrorNone;
                                    swDoc = (SwDMDocument22)swDMApp.GetDocument(modelPath, documentType, true, out openError);

                                    if (swDoc != null)
                                    {
                                        try
                                        {
                                            SwDMConfigurationMgr configurationMgr = swDoc.ConfigurationManager;
                                            SwDMConfiguration14 configuration = null;

                                            // The preview comes from the named configuration; if
                                            // that throws, the document-level preview is used
                                            // instead and the error logged.
                                            configuration = (SwDMConfiguration14)configurationMgr.GetConfigurationByName(configName);
                                            stdPicture = (stdole.StdPicture)configuration.GetPreviewPNGBitmap(out previewError);
                                        }
                                        catch (System.Exception ex)
                                        {
                                            stdPicture = (stdole.StdPicture)swDoc.GetPreviewPNGBitmap(out previewError);
                                            bomExporter.WriteLog(ex.Message, true, true);
                                        }
                                    }
                                }
                                catch (System.Exception ex)
                                {
                                    bomExporter.WriteLog("Power BOM: processing doc failed" + previewError.ToString() + " obraria " + ex.Message, true, true);
                                }
                                finally
                                {
                                    // An opened document is closed in every case, errors included.
                                    if (swDoc != null)
                                    {
                                        swDoc.CloseDoc();
                                    }
                                }
                                if (stdPicture != null)
                                {
                                    // Images are keyed by target cell address; TryAdd keeps the
                                    // first image for an address and drops later ones.
                                    images.TryAdd(address, BomExporter.PictureHost.ToImage((stdole.IPictureDisp)stdPicture));
                                }
                            }
                        }
                    }

                    if (this.exportItem.UsePages && this.pageRanges.HasRanges())
                    {
                        if (dataRow < rowCount)
                        {

                            if (!this.pageRanges.Advance())
                            {
                                this.bomExporter.WriteLog("Power BOM: Generation of figures for extended page-breaking is not possible", true, true);
                                cell = null;
                                return false;
                            }

                            currentRow = this.pageRanges.GetCurrentIndex();
                        }
                    }
                    else
                    {
                        currentRow++;
                    }
                    idx++;
                }                
            }
            
            // Pasting follows the number formed by all digits in the address: "C12" sorts as 12
            // and "AB3" as 3.
            foreach (var item in images.OrderBy(x => int.Parse(string.Join(string.Empty, Regex.Matches(x.Key, @"\d+").OfType<Match>().Select(match => match.Value)))))
            {
                // Unlicensed runs stop once more than 20 images have been pasted.
                if (!bomExporter.IsLicensed && pastedCount > 20)
                {
                    break;
                }
                this.excelApp.StatusBar = System.String.Format("Power BOM: Paste BOM image {0}/{1} to sheet...", pastedCount+1, images.Count);
                if (bomExporter.SwStatusBarFrame != null)
                {
                    bomExporter.SwStatusBarFrame.SetStatusBarText(System.String.Format("Power BOM: Paste BOM image {0}/{1} to sheet...", pastedCount + 1, images.Count));
                }

                cell = this.worksheet.Range[item.Key];

                double cellWidth = Convert.ToDouble(cell.Width);
                double cellHeight = Convert.ToDouble(cell.Height);

                // The image is scaled to the cell's size in points, rounded up: a 64.5 by 30 cell
                // gives 65 by 30.
                int cx = System.Convert.ToInt16(Math.Ceiling(cellWidth));
                int cy = System.Convert.ToInt16(Math.Ceiling(cellHeight));

                System.Drawing.Image img = BomExporter.ResizeImage(item.Value, cx, cy);
                
                // The image goes through the clipboard; a failed paste is retried every 100 ms
                // until it works or five minutes pass.
                System.Windows.Forms.Clipboard.SetImage(img);
                bool success = false;

                DateTime deadline = DateTime.Now.AddMinutes(5);
                while (!success)
                {
                    try
                    {
                        cell.Select();
                        worksheet.Paste(cell, img);
                        success = true;
                    }
                    catch
                    {
                        System.Threading.Thread.Sleep(100);
                    }

                    if (DateTime.Now > deadline) break;
                }

                // The clipboard is cleared and both the resized and the original image disposed,
                // whether or not the paste worked.
                Clipboard.Clear();
                img.Dispose();
                item.Value.Dispose();

                if (success)
                {
                    dynamic selection = this.excelApp.Selection;
                    // After a paste the new picture is the selection; it is set to move and size
                    // with its cell and placed one point inside the cell's edges.
                    selection.Placement = XlPlacement.xlMoveAndSize;


                    dynamic shapeRange = this.excelApp.Selection.ShapeRange;
                    shapeRange.Top = cell.Top + 1;
                    shapeRange.Left = cell.Left + 1;
                    shapeRange.LockAspectRatio = false;
                    shapeRange.Width = cell.Width - 1;
                    shapeRange.Height = cell.RowHeight - 1;
                }
                else
                {
                    // A failed paste is only logged, and the loop goes on with the next image.
                    this.bomExporter.WriteLog("Power BOM: No match for image: " + currentRow.ToString(), true, true);
                }

                pastedCount++;
            }

            //Remove the unused template rows below the table
            if ((!this.exportItem.UsePages) && (!this.pageRanges.HasRanges()))
            {        
                // Without pages, template rows left below the written data are deleted by shifting
                // cells up.
                cell = null;

                Microsoft.Office.Interop.Excel.Names names = this.excelApp.ActiveWorkbook.Names;
                int nameCount = names.Count;
                Microsoft.Office.Interop.Excel.Name definedName = null;

                for (int nameIdx = 1; nameIdx <= nameCount; nameIdx++)
                {
                    Microsoft.Office.Interop.Excel.Name name = names.Item(nameIdx, System.Type.Missing, System.Type.Missing);

                    if (name.Name == "TableArea")
                    {
                        definedName = name;
                        break;
                    }
                }

                if (definedName == null)
                {
                    System.Windows.Forms.MessageBox.Show("An error occured. Sheet incorrectly set.", "Power BOM", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                Microsoft.Office.Interop.Excel.Range tableArea = definedName.RefersToRange;


                int row0 = tableArea.Row;
                // Counts rows from currentRow to the end of the table area: a 30-row area from row
                // 8 with currentRow 20 gives 30 - 20 + 8 = 18, so rows 20:38 are deleted.
                int rowsToDelete = tableArea.Rows.Count - currentRow + row0;

                cell = worksheet.Range[currentRow.ToString() + ":" + ((currentRow + rowsToDelete)).ToString()];

                //delete the empty rows
                cell.Delete(XlDeleteShiftDirection.xlShiftUp);
            }

            // Every comment, binding templates included, is removed from the finished sheet.
            DeleteAllComments(this.worksheet);

            cell = this.worksheet.Range["A1"];
            cell.Select();

            // Restores screen updating and clears the Excel status bar before the final status
            // message.
            this.excelApp.ScreenUpdating = true;
            this.excelApp.StatusBar = "";
            if (bomExporter.SwStatusBarFrame != null)
            {
                bomExporter.SwStatusBarFrame.SetStatusBarText("Power BOM: Finished.");
            }

            return true;
        }

        /// <summary>
        /// Returns the last shape in the sheet's Shapes enumeration, or null when there is none.
        /// </summary>
        private Microsoft.Office.Interop.Excel.Shape GetLastShape(Microsoft.Office.Interop.Excel.Worksheet sheet)
        {
            Microsoft.Office.Interop.Excel.Shape shape = null;

            foreach (object item in sheet.Shapes)
            {
                shape = (Microsoft.Office.Interop.Excel.Shape)item;
            }

            return shape;
        }


        /// <summary>
        /// Writes each custom-info binding's model value into its own cell, with the same numeric
        /// or text rule as the table. A resolve failure returns false at once and an empty value
        /// leaves the cell unchanged. The cell is looked up through the application, so the address
        /// refers to the active sheet.
        /// </summary>
        public bool WriteCustomInfoValues(BomExporter.CTableData modelData)
        {
            string value = "";

            Microsoft.Office.Interop.Excel.Range cell = null;

            foreach (PropertyTemplate binding in this.bindings)
            {
                if (binding.HasCustomInfoItem())
                {
                    value = "";

                    if (!binding.ResolveFromModel(modelData, out value))
                    {
                        return false;
                    }

                    if (value.Length>0)
                    {
                        cell = this.excelApp.Range[binding.Address()];

                        string nf = (string)cell.NumberFormat;
                        nf = nf.Replace('\'', '/');

                        //Format ist Default oder einer mit {2} Nachkommastellen 
                        try
                        {
                            // Errors from conversion or writing are caught and ignored for that
                            // cell.
                            bool isNumber = false;
                            if ((nf == "General") || (nf.IndexOf(".0#") >= 0) || (nf.IndexOf("0.#") >= 0))
                            {
                                if (value != "")
                                {
                                    value = value.Replace(',', '.');
                                    // A non-numeric value in a numeric format is reported in a
                                    // message box with the binding's row and column, and that cell
                                    // is skipped.
                                    if (!IsNumeric(value))
                                    {
                                        MessageBox.Show(String.Format("Power BOM: Column {0}(Line: {1} Pos: {2}) is set to NUMERIC but contains alphanumeric values", value, binding.Row(), binding.Column()), "Power BOM", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        cell = null;
                                        this.excelApp.ScreenUpdating = true;
                                        continue;
                                    }
                                    System.Convert.ToDouble(value, NumberFormatInfo.InvariantInfo).ToString();

                                    cell.Value = System.Convert.ToDouble(value, NumberFormatInfo.InvariantInfo);
                                    isNumber = true;
                                }

                            }

                            //alles andere ist Text
                            if (!isNumber) cell.Value = value;
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                
            }

            return true;
        }

        /// <summary>
        /// Deletes each comment in the sheet's Comments collection.
        /// </summary>
        public static void DeleteAllComments(Microsoft.Office.Interop.Excel.Worksheet sheet)
        {
            foreach (object comment in sheet.Comments)
            {
                ((Microsoft.Office.Interop.Excel.Comment)comment).Delete();
            }
        }

        /// <summary>
        /// True when the value's string form parses as a double under the invariant culture with
        /// NumberStyles.Any, which allows signs, currency symbols, group separators, parentheses
        /// and exponents; null becomes an empty string and gives false. A comma is a group
        /// separator here, so "12,5" would read as 125, which is why callers replace commas first.
        /// </summary>
        public static bool IsNumeric(object value)
        {
                double result;
                return (double.TryParse(Convert.ToString(value), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out result));
                    
        }

        /// <summary>
        /// True when the template's first item is a BOM field whose property name contains
        /// ColAmount as a case-sensitive substring.
        /// </summary>
        private bool IsAmountBinding(PropertyTemplate template)
        {
            return template.Items().First().GetPropertyType() == DraveTra.RenriMex.PropertyType_e.PropertyType_BOMField && (template.Items().First().GetPropertyName().Contains(this.exportItem.ColAmount));
        }
        /// <summary>
        /// Same test as IsAmountBinding; WriteTableData uses it to pick the first such binding.
        /// </summary>
        private bool MatchesAmountColumn(PropertyTemplate template)
        {
            return template.Items().First().GetPropertyType() == DraveTra.RenriMex.PropertyType_e.PropertyType_BOMField && (template.Items().First().GetPropertyName().Contains(this.exportItem.ColAmount));
        }
    }
}
