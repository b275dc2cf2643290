/*
 * Builds an output table from raw row arrays, either keeping every row or only the rows that pass
 * per-column filters. It first lists the filter columns that are missing from the column names,
 * and it takes the filtering path only when filter properties are configured, filter indices exist
 * and no column is missing. Both paths loop over the rows of the table annotation if one is given,
 * or else over the data list. Each annotation row is matched to an equal data row, and the BOM
 * components for that row are fetched when a BOM feature is passed. AddTableDataRow then appends
 * the row. Any exception sets oTableData to null and makes the method return false.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DraveTra;
using System.Security.Cryptography;
using System.Security.AccessControl;
using System.Security.Permissions;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;

namespace DraveTra.RenriMex.Kernel
{
	public partial class BomExporter
	{
        public partial class CTable
        {
            /* 목        적: ExportConfigInfo.xml에 설정된 설정을 토대로 테이블 데이터 생성
            */
            public bool Load(ConfigExportItem oConfigExportItem, ref TableData2 oTableData,
                List<object[]> data, string[] filterColumns, string[] filterValues, string[] filterLogics, List<string> columnNameList,
                ArrayList filterIndexArr, ref List<string> Errors, Feature feat = null, object tableAnno = null)
            {
				if(feat != null)
                {
                    if(feat.GetTypeName2() == "BomFeat")
                    {
                        BomFeature bomFeature = (BomFeature)feat.GetSpecificFeature2();
                        string fileName = bomFeature.GetReferencedModelName();
                    }

					if(feat.GetTypeName2() == "WeldmentCutListFeat")
                    {
                        WeldmentCutListFeature cutlistFeature = (WeldmentCutListFeature)feat.GetSpecificFeature2();
                    }
                }

                renriMex.WriteLog(string.Format("'{0}' 테이블을 적용합니다.", this.TableName), true, true);
                string sMissingColumns = string.Empty;
                // Collects every non-empty filter column that is not in columnNameList. The name
                // is lowercased before the lookup, so the lookup only succeeds if columnNameList
                // holds lowercase names. For example, filterColumns {"Qty", "", "Mat"} against the
                // list {"qty"} gives "Mat,".
                foreach (string filterColumn in filterColumns)
                {
                    if(filterColumn != string.Empty)
                    {
                        if (!columnNameList.Contains(filterColumn.ToLower()))
                        {
                            sMissingColumns = sMissingColumns + filterColumn + ",";
                        }
                    }
                }
                // Drops the trailing comma, so "Mat," becomes "Mat". An empty string stays empty
                // and marks that no column is missing.
                if (sMissingColumns.Length > 0)
                {
                    sMissingColumns = sMissingColumns.Substring(0, sMissingColumns.Length - 1);
                }

                // A single missing filter column sends the call to the unfiltered branch below,
                // which adds every matched row. So missing columns change which rows are exported
                // rather than causing a failure.
                if (oConfigExportItem.ExportfilterProperty.Length != 0 && filterIndexArr.Count > 0 && sMissingColumns.Length == 0)
                {
                    renriMex.WriteLog(string.Format("'{0}' 테이블에 필터링 옵션이 존재합니다.", oConfigExportItem.Name), true, true);
                    
                    try
                    {
                        // Starts from the given column names and zero rows, so rows appended below
                        // are the only content.
                        oTableData.Init(columnNameList, 0);

						// The number of rows to visit comes from the annotation when it is passed,
						// or from the data list otherwise.
						int tableAnnoRowCount = tableAnno != null ? ((TableAnnotation)tableAnno).RowCount : data.Count;

                        // i is fixed at the row count; ti walks the annotation rows, or the data
                        // rows when there is no annotation.
                        for (int i = tableAnnoRowCount, ti =0; ti < i; ti++)
                        {
                            // tempIndex begins as ti and is replaced by the position of the
                            // matching data row when an annotation is given.
                            int tempIndex = ti;

                            bool bRowFound = true;
                            if (tableAnno != null)
                            {
                                // Copies the annotation row cell by cell so it can be compared as
                                // a whole with each data row.
                                List<object> annotationRow = new List<object>(); 
                                for (int j = 0; j < ((TableAnnotation)tableAnno).ColumnCount; j++)
                                {
                                    annotationRow.Add(((TableAnnotation)tableAnno)[tempIndex, j]);
                                }

                                // SequenceEqual compares elements in order with default equality,
                                // and the first equal data row wins. For example, if annotation
                                // row 3 equals data[5], then tempIndex becomes 5. If no data row
                                // is equal, bRowFound is false and the row is later skipped.
                                if (data.Where(t => t.SequenceEqual(annotationRow.ToArray())).Any())
                                {
                                    for (int j = 0; j < data.Count; j++)
                                    {
                                        if (data[j].SequenceEqual(annotationRow.ToArray())) { tempIndex = j; break; }
                                    }
                                }
                                else
                                    bRowFound = false;
                            }

                            // Stops an out-of-range read when an unmatched annotation row index is
                            // beyond the end of the data list.
                            if (tempIndex < data.ToArray().Length)
                            {
                                ArrayList tempFilterresults = new ArrayList();
                                // Each filterIndex is an int pair: element 0 is the cell position
                                // in the data row, and element 1 indexes filterColumns,
                                // filterValues and filterLogics. Every filter adds one bool to
                                // tempFilterresults.
                                foreach (int[] filterIndex in filterIndexArr)
                                {
                                    string filterColumn = filterColumns[filterIndex[1]];
                                    // The cell is converted with ToString and trimmed. A null cell
                                    // throws here, which ends in the outer catch and a false
                                    // result.
                                    string propertyValue = data[tempIndex][filterIndex[0]].ToString().Trim();
                                    string logic = filterLogics[filterIndex[1]];

                                    string logic2;
                                    // The logic name must match exactly; any other text falls back
                                    // to equal. For example, "Contains" or "EQUAL" are both
                                    // treated as equal.
                                    if (logic.Equals("equal")) { logic2 = logic; }
                                    else if (logic.Equals("notequal")) { logic2 = logic; }
                                    else if (logic.Equals("contain")) { logic2 = logic; }
                                    else if (logic.Equals("notcontain")) { logic2 = logic; }
                                    else if (logic.Equals("regex")) { logic2 = logic; }
                                    else { logic2 = "equal"; }

                                    // The four text comparisons lowercase both sides, so "Steel"
                                    // equals "steel" and contains "tee".
                                    if (logic2 == "equal")
                                    {
                                        if (propertyValue.ToLower().Equals(filterValues[filterIndex[1]].ToLower())) { tempFilterresults.Add(true); }
                                        else { tempFilterresults.Add(false); }
                                    }
                                    else if (logic2 == "notequal")
                                    {
                                        if (!propertyValue.ToLower().Equals(filterValues[filterIndex[1]].ToLower())) { tempFilterresults.Add(true); }
                                        else { tempFilterresults.Add(false); }
                                    }
                                    else if (logic2 == "contain")
                                    {
                                        if (propertyValue.ToLower().Contains(filterValues[filterIndex[1]].ToLower())) { tempFilterresults.Add(true); }
                                        else { tempFilterresults.Add(false); }
                                    }
                                    else if (logic2 == "notcontain")
                                    {
                                        if (!propertyValue.ToLower().Contains(filterValues[filterIndex[1]].ToLower())) { tempFilterresults.Add(true); }
                                        else { tempFilterresults.Add(false); }
                                    }
                                    else if (logic2 == "regex")
                                    {
                                        // Unlike the other tests, the regex test is case-sensitive
                                        // and unanchored, so a match anywhere in the trimmed value
                                        // counts. An invalid pattern throws and leads to the outer
                                        // catch.
                                        if (Regex.IsMatch(propertyValue, filterValues[filterIndex[1]])) { tempFilterresults.Add(true); }
                                        else { tempFilterresults.Add(false); }
                                    }
                                }
                                // components stays null unless a BOM feature yields them. Errors
                                // from the feature API are swallowed, so the row is still
                                // considered with null components.
                                object[] components = null;
                                if (feat != null)
                                {
                                    try
                                    {
                                        if (feat.GetTypeName2() == "BomFeat")
                                        {
                                            BomFeature bomFeature = (BomFeature)feat.GetSpecificFeature2();
                                            if (bomFeature != null)
                                            {
                                                object vConfigNames = null;
                                                // The components are read for annotation row ti
                                                // under the first configuration name returned by
                                                // GetConfigurations(true, ...). Nothing is fetched
                                                // when that call returns null.
                                                var configNames = ((string[])bomFeature.GetConfigurations(true, ref vConfigNames));

                                                if (configNames != null)
                                                {
                                                    components = (object[])((BomTableAnnotation)tableAnno).GetComponents2(ti, configNames[0]);
                                                }
                                            }
                                        }

                                        if (feat.GetTypeName2() == "WeldmentCutListFeat")
                                        {
                                            WeldmentCutListFeature cutlistFeature = (WeldmentCutListFeature)feat.GetSpecificFeature2();
                                        }
                                    }
                                    catch { }
                                }

                                // A data row that is not found in the annotation is never added,
                                // whatever the filter results are.
                                if (bRowFound)
                                {
                                    // With AND or all, every filter must be true; with OR, at
                                    // least one must be true; with NOT, none may be true. Any
                                    // other connection value adds no rows. For example, results
                                    // {true, false} add the row only under OR.
                                    if (oConfigExportItem.ExportfilterLogicalConnection == "AND" || oConfigExportItem.ExportfilterLogicalConnection == "all")
                                    {
                                        if (!tempFilterresults.Contains(false))
                                        {
                                            AddTableDataRow(data, oTableData, tempIndex, columnNameList, components, oConfigExportItem.ExportBomFilter);
                                        }
                                    }
                                    else if (oConfigExportItem.ExportfilterLogicalConnection == "OR")
                                    {
                                        if (tempFilterresults.Contains(true))
                                        {
                                            AddTableDataRow(data, oTableData, tempIndex, columnNameList, components, oConfigExportItem.ExportBomFilter);
                                        }
                                    }
                                    else if (oConfigExportItem.ExportfilterLogicalConnection == "NOT")
                                    {
                                        if (!tempFilterresults.Contains(true))
                                        {
                                            AddTableDataRow(data, oTableData, tempIndex, columnNameList, components, oConfigExportItem.ExportBomFilter);
                                        }
                                    }
                                }

                            }
                        }

						if(tableAnno != null)
							renriMex.WriteLog("[OUTPUT BOM] : (RowCount)[" + oTableData.RowCount + "] (data.Count)[" + data.Count + "]", true, true);
						else
							renriMex.WriteLog("[OUTPUT BOM] : (RowCount)[" + oTableData.RowCount + "] (data.Count)[" + data.Count + "]", true, true);

					}
                    catch (Exception)
                    {
                        // Clearing the caller's reference signals that the table is not usable,
                        // together with the false return.
                        oTableData = null;
                        return false;
                    }
                }
                else
                {
                    // The unfiltered path keeps the same row mapping and component lookup, and
                    // adds every found row without evaluating any filter.
                    try
                    {
                        oTableData.Init(columnNameList, 0);

                        int tableAnnoRowCount = tableAnno != null ? ((TableAnnotation)tableAnno).RowCount : data.Count;

                        for (int i = tableAnnoRowCount, ti = 0; ti < i; ti++)
                        {
                            int tempIndex = ti;
                            bool bRowFound = true;

                            if (tableAnno != null)
                            {
                                List<object> annotationRow = new List<object>();
                                for (int j = 0; j < ((TableAnnotation)tableAnno).ColumnCount; j++)
                                {
                                    annotationRow.Add(((TableAnnotation)tableAnno)[tempIndex, j]);
                                }

                                if (data.Where(t => t.SequenceEqual(annotationRow.ToArray())).Any())
                                {
                                    for (int j = 0; j < data.Count; j++)
                                    {
                                        if (data[j].SequenceEqual(annotationRow.ToArray())) { tempIndex = j; break; }
                                    }
                                }
                                else
                                    bRowFound = false;
                            }

                            if (tempIndex < data.ToArray().Length)
                            {
                                object[] components = null;
                                if(feat != null)
                                {
                                    try
                                    { 
                                        if (feat.GetTypeName2() == "BomFeat")
                                        {
                                            BomFeature bomFeature = (BomFeature)feat.GetSpecificFeature2();
                                            if (bomFeature != null)
                                            {
                                                // A parts-only BOM reads components with
                                                // GetComponents(ti). Other BOM types use
                                                // GetComponents2 with an empty configuration name.
                                                if(bomFeature.TableType == (int)swBomType_e.swBomType_PartsOnly)
                                                { 
                                                    components = (object[])((BomTableAnnotation)tableAnno).GetComponents(ti);
                                                }
                                                else
                                                {
                                                    components = (object[])((BomTableAnnotation)tableAnno).GetComponents2(ti, string.Empty);
                                                }
                                            }
                                        }

                                        if (feat.GetTypeName2() == "WeldmentCutListFeat")
                                        {
                                            WeldmentCutListFeature cutlistFeature = (WeldmentCutListFeature)feat.GetSpecificFeature2();
                                        }
                                    }
                                    catch { }
                                }

                                // As in the filtered path, annotation rows with no equal data row
                                // are skipped.
                                if (bRowFound)
                                {
                                    AddTableDataRow(data, oTableData, tempIndex, columnNameList, components, oConfigExportItem.ExportBomFilter);
                                }
                            }
                        }

						if (tableAnno != null)
							renriMex.WriteLog("[OUTPUT BOM] : (RowCount)[" + oTableData.RowCount + "] (data.Count)[" + data.Count + "]", true, true);
						else
							renriMex.WriteLog("[OUTPUT BOM] : (RowCount)[" + oTableData.RowCount + "] (data.Count)[" + data.Count + "]", true, true);
					}
                    catch (Exception)
                    {
                        oTableData = null;
                        return false;
                    }
                }

                // Returns true once either loop finishes without an exception, even if no row was
                // added.
                return true;
            }
        }
    }
}
