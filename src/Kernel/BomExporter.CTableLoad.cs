using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.CSharp.RuntimeBinder;



namespace DraveTra.RenriMex.Kernel
{
    public partial class BomExporter
    {
        #region Class: CTable   (new 3 Okt. 2019)

        public partial class CTable
        {
            #region Method: LoadIntoDataTable

            /// <summary>
            /// Loads the BomExporter object with a specific SolidWorks BOM data structure (like CutlistTable etc).
            /// </summary>
            /// 
            /// <param name="feat"   IN   SolidWorks.Interop.sldworks.Feature</param>
            /// <param name="Errors" IN   List[Of String]</param>
            public void LoadIntoDataTable(Feature feat, ref List<String> Errors)
            {
                // Exceptions are added to Errors and not rethrown. An exception after columns were
                // unhidden skips the re-hiding at the end.
                try
                {
                    // This is set before the feature type is checked, so it holds this feature's
                    // name even when no table is found.
                    currentTableName = feat.Name;

                    dynamic tableAnnotations = null;
                    // Both type checks run. When neither matches, tableAnnotations stays null and
                    // the error below is reported.
                    if (feat.GetTypeName2() == StringTable.StringLookup.Get(29112))
                    {
                        BomFeature bomFeature = (BomFeature)feat.GetSpecificFeature2();   // bom table
                        tableAnnotations = bomFeature.GetTableAnnotations();
                    }
                    if (feat.GetTypeName2() == StringTable.StringLookup.Get(29130))   /// weldment cutlist
                    {
                        WeldmentCutListFeature cutListFeature = (WeldmentCutListFeature)feat.GetSpecificFeature2();
                        tableAnnotations = cutListFeature.GetTableAnnotations();
                    }

                    if (tableAnnotations == null)
                    {
                        Errors.Add(StringTable.StringLookup.Get(29456));
                        return ;
                    }


                    // Only the first table annotation of the feature is read.
                    TableAnnotation ta = (TableAnnotation)tableAnnotations[0];

                    // Hidden columns are shown before titles and cells are read, and their indices
                    // are recorded in TableHiddenColumns so the same columns can be hidden again
                    // after export.
                    for (int r = 0; r < ta.TotalColumnCount; r++)
                    {
                        if (ta.get_ColumnHidden(r))
                        {
                            ta.set_ColumnHidden(r, false);
                            TableHiddenColumns.Add(r);
                        }
                    }

                    /////    Denne foerste loop bliver kollet tallet af export variabler.
                    /////   Gemme data i   CTableData
                    foreach (ConfigExportItem oConfigExportItem in renriMex.configuration)  
                    {

                        // Data rows exclude header rows. With 10 rows and 2 header rows, a top
                        // header gives rows 2..9 and a bottom header gives 0..7.
                        int iFirstRow = 0;
                        int iLastRow = 0;
                        if (ta.GetHeaderStyle() == (int)swTableHeaderPosition_e.swTableHeader_Top)
                        {
                            // assuming heading is on the top of the list
                            iFirstRow = ta.GetHeaderCount();
                            iLastRow = ta.RowCount - 1;
                        }
                        else
                            if (ta.GetHeaderStyle() == (int)swTableHeaderPosition_e.swTableHeader_Bottom)
                        {
                            // assuming heading is on the bottom of the list
                            iFirstRow = 0;
                            iLastRow = ta.RowCount - ta.GetHeaderCount() - 1;
                        }
                        else
                        {
                            // With any other header position, this configuration item produces no
                            // table data.
                            continue;   // unlikely
                        }

                        TableData2 tableData2 = null;
                        // Each export item gets its own TableData2, because Load filters into it
                        // differently.
                        tableData2 = new TableData2(renriMex.IsLicensed);

                        ///get columnnames
                        List<string> columnnames = new List<string>();
                        ArrayList filterIndexArr = new ArrayList();

                        // Items with Export false add no entry to dictTableData2.
                        if (oConfigExportItem.Export)
                        {
                            /////   af all export variabler, filtres selv til
                            String[] filtercolnamearray = oConfigExportItem.ExportfilterProperty.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                            String[] filterValues = oConfigExportItem.ExportfilterFilterValue.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                            String[] filterlogics = oConfigExportItem.ExportfilterLogics.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                            for (int column = 0; column < ta.TotalColumnCount; column++)
                            {
                                string colname = ta.GetColumnTitle(column);
                                /////   rens navnet for mellemrum og slash
                                colname = Regex.Replace(colname, StringTable.StringLookup.Get(29522), "");
                                // A title that becomes empty is left out of columnnames, while row
                                // arrays keep every column. AddTableDataRow pairs names and cells
                                // by position only.
                                if (colname != String.Empty)
                                {
                                    columnnames.Add(colname.ToLower());
                                }
                                /////   find de kolonner, som der skal vaeres med
                                /////   og gem de efterfoelgende, for bagefter at haente cellevaerdierne ud
                                /////   [0] = column (dvs. overall tableloop) / [1] = efter kolonnenavnet
                                int index = 0;
                                foreach (string filterColumn in filtercolnamearray)
                                {
                                    // The comparison is case-insensitive, and one column may match
                                    // several filter entries. For the filter "Qty;Part", a column
                                    // 3 titled "qty" adds {3, 0}.
                                    if (filterColumn.ToLower() == colname.ToLower())
                                    {
                                        filterIndexArr.Add(new int[] { column, index });

                                    }
                                    index++;
                                }
                            }
                            /////  gem alle rows i en liste af rows
                            List<object[]> listTableDataRow = new List<object[]>();
                            for (int iRow = iFirstRow; iRow <= iLastRow; iRow++)
                            {
                                List<Object> rowValues = new List<object>();
                                for (int column = 0; column < ta.TotalColumnCount; column++)
                                {
                                    // Raw cell values are stored. Load later matches annotation
                                    // rows against these arrays cell by cell.
                                    rowValues.Add(ta[iRow, column]);
                                }
                                listTableDataRow.Add(rowValues.ToArray());
                            }
                            /////    ind med rows & columns i _TableData2 til videre behandling
                            Load(oConfigExportItem, ref tableData2, listTableDataRow, filtercolnamearray, filterValues, filterlogics,
                                        columnnames, filterIndexArr, ref Errors, feat, ta);

                            /////   indlaes efter filtering til CTable - _TableData2
                            if (tableData2 != null)
                            {
                                // Load sets tableData2 to null on failure, so that item is
                                // skipped. A duplicate item Name throws here, the outer catch
                                // records it, and the remaining items are skipped.
                                dictTableData2.Add(oConfigExportItem.Name, tableData2);
                            }

                        }  /// if export
                    }
                    /////     hvis der er skjulte column - skal de tilhraer tables vises igen
                    if (TableHiddenColumns.Count > 0)
                    {
                        // Only the columns unhidden above are hidden again.
                        foreach (int iColumn in TableHiddenColumns)
                        {
                            ta.set_ColumnHidden(iColumn, true);
                        }
                    }
                }
                catch (Exception ex)
                {
                    /////  hvis fejl
                    Errors.Add(ex.Message);
                }
            }

            /// <summary>
            /// Loads the BomExporter object with a specific System.Data.DataTable.
            ///
            ///  dt har 
            ///  a.  et table name (eller_reference)   =  table feat.name
            ///  b.  en liste af columnnavne            =  columnnames
            ///  c.  alle rows i en DataRowCollection    =  DataRows (ligesom tablerows in the solidworks bom table)
            /// </summary>
            /// 
            /// <param name="dt"         IN   System.Data.DataTable</param>
            /// <param name="TableName"  IN   String</param>
            /// <param name="Errors"     IN   List[Of String]</param>
            public void LoadIntoDataTable(System.Data.DataTable dt, string TableName, ref List<String> Errors)
            {
                // A DataTable has no header rows and no annotation, so every row goes to Load and
                // no components are looked up.
                currentTableName = TableName;

                /////    First loop, which extract the amount of variables that is going to be exported.
                foreach (ConfigExportItem oConfigExportItem in renriMex.configuration)
                {
                    TableData2 tableData2 = null;
                    tableData2 = new TableData2(renriMex.IsLicensed);

                    ///get columnnames
                    List<string> columnnames = new List<string>();
                    ArrayList filterIndexArr = new ArrayList();

                    if (oConfigExportItem.Export)
                    {
                        /////   af all export variabler, filtres selv til
                        String[] filtercolnamearray = oConfigExportItem.ExportfilterProperty.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                        String[] filterValues = oConfigExportItem.ExportfilterFilterValue.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                        String[] filterlogics = oConfigExportItem.ExportfilterLogics.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                        for (int column = 0; column < dt.Columns.Count; column++)
                        {
                            string colname = dt.Columns[column].ColumnName;
                            /////   rens navnet for mellemrum og slash
                            colname = Regex.Replace(colname, StringTable.StringLookup.Get(29522), "");
                            // Here every column name is added even when empty, so positions stay
                            // aligned with ItemArray.
                            columnnames.Add(colname.ToLower());
                            /////   find de kolonner, som der skal vaeres med
                            /////   og gem de efterfoelgende, for bagefter at haente cellevaerdierne ud
                            int index = 0;
                            foreach (string filterColumn in filtercolnamearray)
                            {
                                if (filterColumn.ToLower() == colname.ToLower())
                                {
                                    filterIndexArr.Add(new int[] { column, index });

                                }
                                index++;
                            }
                        }
                        /////  gem alle rows i en liste af rows
                        List<object[]> listTableDataRow = new List<object[]>();
                        foreach (DataRow dtRow in dt.Rows)
                        {
                            // ItemArray gives the cell values in column order.
                            listTableDataRow.Add(dtRow.ItemArray);
                        }
                        /////    ind med rows & columns i _TableData2 til videre behandling
                        Load(oConfigExportItem, ref tableData2, listTableDataRow, filtercolnamearray, filterValues, filterlogics,
                                    columnnames, filterIndexArr, ref Errors, null, null);

                        /////   indlaes efter filtering til CTable - _TableData2
                        if (tableData2 != null)
                        {
                            // This overload has no catch, so a duplicate item Name throws to the
                            // caller.
                            dictTableData2.Add(oConfigExportItem.Name, tableData2);
                        }

                    }  /// if export
                }
            }
            #endregion

            #region PrivateMethod: AddTableDataRow
            /// <summary>
            /// finds the value of the export celler in the collection of rows, and save it as a TableDataRow in tableData2
            /// </summary>
            /// <param name="rows"></param> List of rows 
            /// <param name="tableData2"></param> TableData2
            /// <param name="rowIndex"></param> row of the export cell
            /// <param name="columnNames"></param> Collection of header names in the table
            /// <param name="components"></param> the object
            /// <param name="filterType"></param> FilterType - 1 = should only contain SLDPRT / 2 = may only contain SLDASM 
            ///     otherwise everything is possible - also drw and etc... .
            private void AddTableDataRow(List<object[]> rows, TableData2 tableData2, int rowIndex, List<string> columnNames, object[] components = null, int filterType = 0)
            {
                // Adds one row from rows[rowIndex]. filterType 1 or 2 returns early, adding
                // nothing, when the model path has the wrong extension.
                TableDataRow tableDataRow = tableData2.GetEmptyTableDataRow();
                if (components == null)
                {
                    // TableData.Components is indexed by rowIndex only when its count equals the
                    // row count. Otherwise the reference model and its active configuration are
                    // used.
                    if (TableData.Components.Count > 0 && TableData.Components.Count == rows.Count)
                    {
                        string refModelPath = TableData.Components[rowIndex].ToString();

                        tableDataRow.ModelDocPath = refModelPath;
                        tableDataRow.ModelDocConfiguration = "";


                        switch (filterType)
                        {
                            case 1:      /// should only contain SLDPRT
                                // The extension is lowercased before comparison. A path with no
                                // extension gives an empty string and is rejected under filterType
                                // 1 or 2.
                                if (System.IO.Path.GetExtension(refModelPath).ToLower() != StringTable.StringLookup.Get(6594))
                                {
                                    return;
                                }
                                break;
                            case 2:      /// may only contain SLDASM
                                if (System.IO.Path.GetExtension(refModelPath).ToLower() != StringTable.StringLookup.Get(6630))
                                {
                                    return;
                                }
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        tableDataRow.ModelDocPath = TableData.RefModelPath;
                        tableDataRow.ModelDocConfiguration = TableData.RefModelActiveConfigName;
                    }
                }
                else
                {
                    // Only the first component of the row is used. If it is null, the path stays
                    // as the empty row gave it and filterType is not applied.
                    Component2 component = (Component2)components[0];
                    if (component != null)
                    {
                        tableDataRow.ModelDocPath = component.GetPathName();
                        tableDataRow.ModelDocConfiguration = component.ReferencedConfiguration;
                        switch (filterType)
                        {
                            case 1:      /// should only contain SLDPRT
                                if (System.IO.Path.GetExtension(component.GetPathName()).ToLower() != StringTable.StringLookup.Get(6594))
                                {
                                    return;
                                }
                                break;
                            case 2:      /// may only contain SLDASM
                                if (System.IO.Path.GetExtension(component.GetPathName()).ToLower() != StringTable.StringLookup.Get(6630))
                                {
                                    return;
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }

                // Names and cells are paired by index. A null cell throws on ToString.
                for (int i = 0; i < columnNames.Count; i++)
                {
                    tableDataRow.SetCellValue(columnNames[i], rows[rowIndex][i].ToString());
                }
                /////      til sidst smides den til _TableDataList
                tableData2.AddTableDataRow(tableDataRow);

            }
            #endregion
            #region PrivateMethod: OpenAssemblyDoc
            /// <summary>
            /// Does nothing without a running application. The document opens silently in the
            /// configuration it was saved with, and the two ref ints receive the error and warning
            /// flags from OpenDoc6.
            /// </summary>
            private void OpenAssemblyDoc(string path)
            {
                if (renriMex.SwApp == null)
                {
                    return ;
                }

                int useConf = 0;
                int warnings = 0;

                AssemblyDoc swAssemblyDoc;
                swAssemblyDoc = (AssemblyDoc)renriMex.SwApp.OpenDoc6(path, (int)swDocumentTypes_e.swDocASSEMBLY, (int)swOpenDocOptions_e.swOpenDocOptions_Silent, "", ref useConf, ref warnings);
            }
            #endregion
        }

        #endregion
    }
}
