/*
 * Exports BOM tables to Excel workbooks through one Excel automation instance. InitExcel walks
 * each configuration item marked for export, and for each active table gets a template workbook
 * and target path from OpenExportWorkbook, which names the file through GenerateExcelFileName,
 * then hands them to ExportSingleTable. Files that exist after export are collected; when merging
 * is enabled, their worksheets are moved into one prepared workbook that is saved under a single
 * name. Problems are logged and added to the shared Errors list instead of being thrown. At the
 * end the Excel instance is quit and released unless an exporter or the configuration keeps it
 * open.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.Office.Interop.Excel;
using Excel = Microsoft.Office.Interop.Excel;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;

namespace DraveTra.RenriMex.Kernel
{
    public partial class BomExporter
    {
        #region Methods

        /// <summary>
        /// Returns false when Excel cannot start or a failure ends the run, and true otherwise.
        /// sExcelFiles receives the paths reported by each single-table export, joined with ';'.
        /// doNotQuitExcel is passed by ref to the exporters so any of them can keep Excel running
        /// after this method ends. sStatus is only cleared here.
        /// </summary>
        public bool InitExcel(out string sExcelFiles, out bool doNotQuitExcel,ref List<String> Errors, out String sStatus)
        {
            sStatus = String.Empty;
            sExcelFiles = String.Empty;
            doNotQuitExcel = false;
           
            Excel.Application xlApp = null;
            try
            {
                try
                {
                    // If starting Excel throws, the failure is recorded once and the run ends
                    // before any table is touched.
                    xlApp = new Excel.Application();
                }
                catch
                {
                    Errors.Add("Excel Instance failure");
                    return false;
                }

                if (xlApp == null) return false;

                int iCount = 0;
                bool bConfigSummary = false;
                // Maps each file that exists on disk after export to the configuration item that
                // produced it; a file written twice keeps the later item. Only this map feeds the
                // merge step below.
                Dictionary<string, ConfigExportItem> dictExportedFiles = new Dictionary<string, ConfigExportItem>();
                foreach (ConfigExportItem oConfigExportItem in this.config)
                {
                    if (oConfigExportItem.Export)
                    {
                        // With bConfigSummary false, each active table is exported to its own
                        // workbook; the other branch passes all of the item's tables to
                        // ExportBomTables in one call.
                        if (bConfigSummary == false)
                        {
                            foreach (var kvBomTable in oConfigExportItem.BomTables)
                            {
                                BomExporter.CTable cBomTable = kvBomTable.Value;
                                
                                if (cBomTable.Active)
                                {
                                    // The filter property is a ';'-separated list of column names,
                                    // e.g. 'PartNo;Qty' gives two entries; empty entries are
                                    // dropped, so a trailing ';' adds nothing.
                                    string[] sFilterColumns = oConfigExportItem.ExportfilterProperty.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                                    ArrayList index = new ArrayList();
                                    // Collects [column index, filter position] pairs for every
                                    // case-insensitive match, e.g. filter entry 'qty' against
                                    // column 'QTY' at index 3 adds {3, 0}; the table's data is
                                    // looked up by the configuration item's name.
                                    for (int i = 0; i < cBomTable.dictTableData2[oConfigExportItem.Name].ColumnNames.Count; i++)
                                    {
                                        string col = cBomTable.dictTableData2[oConfigExportItem.Name].ColumnNames[i];
                                        int ii = 0;
                                        foreach (string s in sFilterColumns)
                                        {
                                            if (s.ToLower() == col.ToLower())
                                            {
                                                index.Add(new int[]{i,ii});
                                            }   
                                            ii++;
                                        }
                                    }
                                    string sMissingColumns = "";
                                    foreach (string s in sFilterColumns)
                                    {
                                        // A filter entry counts as missing when its lower-cased
                                        // form is not among the stored column names, compared
                                        // exactly as they are stored.
                                        if((s != "")&& !cBomTable.dictTableData2[oConfigExportItem.Name].ColumnNames.Contains(s.ToLower()))
                                        { 
                                            sMissingColumns = sMissingColumns + s + ";";
                                        }
                                    }
                                    if (sMissingColumns.Length > 0)
                                    {
                                        // Drops the trailing separator, so 'A;B;' becomes 'A;B' in
                                        // the log and error text.
                                        sMissingColumns = sMissingColumns.Substring(0, sMissingColumns.Length - 1);
                                    }
                                    if((oConfigExportItem.ExportfilterProperty.Length > 0 && index.Count> 0) || sMissingColumns.Length > 0)
                                    {
                                        // Missing filter columns are reported but do not stop this
                                        // table's export.
                                        if (sMissingColumns.Length > 0)
                                        { 
                                        this.WriteLog("Filterproperty missing: " +sMissingColumns + " in: " + cBomTable.TableName, true);
                                            Errors.Add(@"Reduce Bom failure: " + oConfigExportItem.Name + "; Filterproperty missing: " + sMissingColumns +" in: "+ cBomTable.TableName);
                                        }
                                    }

                                    // With no SolidWorks session and no dialog, a table whose name
                                    // does not match the item's PdmBomFilterPattern is skipped.
                                    // Export is also turned off for the whole item, so
                                    // OpenExportWorkbook opens nothing for it afterwards.
                                    if (this.SwApp == null && !this.config.ShowDialog && !Regex.IsMatch(cBomTable.TableName, oConfigExportItem.PdmBomFilterPattern))
                                    {
                                        oConfigExportItem.Export = false;
                                        this.WriteLog("Not exporting "+cBomTable.TableName+". NO SolidWorks and no SLDWorks file!, try "+ oConfigExportItem.PdmBomFilterPattern,true);
                                        continue;
                                    }

                                    this.WriteLog("Multi Excel: Found Feature: " + cBomTable.TableName +
                                                  " Generating Excel: " + oConfigExportItem.Name, true);


                                    Workbook oExcelDocument;
                                    string sFileName = "";
                                    string sBaseFileName = "";

                                    // Can return null with empty names when the folder, name or
                                    // template cannot be prepared; the reasons are in the log and,
                                    // for most cases, in Errors.
                                    oExcelDocument = OpenExportWorkbook(xlApp, cBomTable, oConfigExportItem, ref Errors, out sFileName,out sBaseFileName);

                                    String sFile2;
                                    ExportSingleTable(xlApp, oExcelDocument, cBomTable, oConfigExportItem, sFileName, sBaseFileName, ref doNotQuitExcel, out sFile2,ref Errors);

                                    // Every result is appended to the ';'-joined list, even an
                                    // empty one, e.g. 'a.xlsx' then 'b.xlsx' gives
                                    // 'a.xlsx;b.xlsx'. Only files that exist are logged and kept
                                    // for merging.
                                    sExcelFiles = sExcelFiles + (sExcelFiles == String.Empty ? sFile2 : ";" + sFile2);
                                    if (sFile2 != String.Empty && File.Exists(sFile2))
                                    {
                                        this.WriteLog("Created: " + sFile2, true);
                                        if (!dictExportedFiles.ContainsKey(sFile2))
                                        {
                                            dictExportedFiles.Add(sFile2, oConfigExportItem);
                                        }
                                        else
                                        {
                                            dictExportedFiles[sFile2] = oConfigExportItem;
                                        }
                                    }
                                    iCount++;
                                }
                            }
                        }
                        else
                        {
                            this.ExportBomTables(xlApp, oConfigExportItem.BomTables, oConfigExportItem, ref doNotQuitExcel,
                                out sExcelFiles, ref Errors);
                        }
                    }
                }
                // Merging runs only when it is enabled and at least one file was created. The
                // target workbook is prepared from the first exported item and its first table,
                // and sFileName from that call is where it is saved.
                if (this.RVal.mergeExcelSheets && dictExportedFiles.Count > 0)
                {
                    string sMergedBaseFileName = "";
                    string sFileName = "";
                    Workbook xlMergedWorkbook = PrepareExportWorkbook(xlApp, dictExportedFiles.First().Value.BomTables.First().Value, dictExportedFiles.First().Value, ref Errors, out sFileName,out sMergedBaseFileName);
                    // The merged workbook is told apart from the reopened export files by this
                    // name alone.
                    string s = xlMergedWorkbook.Name;

                    foreach (KeyValuePair<string, ConfigExportItem> kvExportedFile in dictExportedFiles)
                    {
                        // Each exported file is reopened in the same instance so that its sheets
                        // can be moved.
                        xlApp.Workbooks.Open(kvExportedFile.Key, Type.Missing, Type.Missing, Type.Missing, Type.Missing,Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);                        
                    }
                    foreach (Workbook t in xlApp.Workbooks)
                    {
                        if (t.Name != s)
                        {
                            foreach (Worksheet ws in t.Worksheets)
                            {
                                // Each sheet goes after the merged workbook's current last
                                // worksheet, whose index is read again on every move, so the
                                // sheets keep their order and collect at the end.
                                ws.Move(After: xlApp.Workbooks[s].Sheets[xlMergedWorkbook.Worksheets.Count]);
                            }
                        }
                    }
                    foreach (Workbook wb in xlApp.Workbooks)
                    {
                        if (wb.Name != s)
                        {
                            // Source workbooks are closed without saving, so moving sheets out of
                            // them leaves the files on disk unchanged.
                            wb.Close(false);
                        }
                    }

                    // Turning alerts off stops Excel from asking for confirmation on the sheet
                    // deletion and save that follow; the outer finally turns them back on.
                    xlApp.DisplayAlerts = false;

                    // Sheet 1 is one the prepared workbook already had, because every moved sheet
                    // was placed after the last sheet.
                    xlMergedWorkbook.Sheets[1].Delete();

                    #region SaveAs

                    try
                    {
                        // Takes the major number from Excel's version string, e.g. '16.0' gives
                        // 16; 12 and above take the Open XML branch.
                        int iVersion = Convert.ToInt32(xlApp.Version.Split('.')[0]);

                        // A full path over 259 characters or a folder over 247 exceeds the classic
                        // Windows path limits. Such a save is skipped with a log entry, and the
                        // method still returns true.
                        if (sFileName.Length > 259 || Path.GetDirectoryName(sFileName).Length > 247)
                        {
                            this.WriteLog("Error: Path name too long: Skipping ... : " + sFileName, true);
                        }
                        else
                        {
                            if (iVersion >= 12)
                            {
                                // If any merged source used the .xlsm extension, the result is
                                // saved in the macro-enabled Open XML format; otherwise no format
                                // is passed.
                                if (dictExportedFiles.Where(c1 => c1.Value.Extension == ".xlsm").Any())
                                {
                                    xlMergedWorkbook.SaveAs(sFileName,
                                                 Excel.XlFileFormat.xlOpenXMLWorkbookMacroEnabled,
                                                 Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                                 Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing,
                                                 Type.Missing, Type.Missing, Type.Missing);
                                }
                                else
                                {
                                    xlMergedWorkbook.SaveAs(sFileName,
                                                 Type.Missing,
                                                 Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                                 Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing,
                                                 Type.Missing, Type.Missing, Type.Missing);
                                }
                            }
                            else
                            {
                                xlMergedWorkbook.SaveAs(
                                    sFileName,
                                    Type.Missing,
                                    Type.Missing,
                                    Type.Missing, Type.Missing, Type.Missing,
                                    Excel.XlSaveAsAccessMode.xlNoChange,
                                    Type.Missing,
                                    Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                            }

                            var firstConfig = dictExportedFiles.First().Value;

                            // Extra output formats are produced from the first exported item, its
                            // first table's model path and the merged base name.
                            SaveExportFormats(firstConfig, xlMergedWorkbook, firstConfig.BomTables.First().Value.TableData.RefModelPath, sMergedBaseFileName);

                            return true;
                        }
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // The path and the exception message are logged and added to Errors, and
                        // Excel is left visible; the finally below still runs.
                        this.WriteLog(string.Format(@"my Sorry, process abort. Error description : {0}", sFileName) + ex.Message,
                            bDate: true);
                        Errors.Add(string.Format(@"my Sorry, process abort. Error description : {0}", sFileName) + ex.Message);
                        xlApp.Visible = true;
                        return false;
                    }
                    finally
                    {
                        // The merged workbook is closed without saving unless Excel is to stay
                        // visible. Its COM reference is then released, and two collections free
                        // leftover wrappers before the outer cleanup.
                        if (xlApp != null)
                        {
                            if (xlMergedWorkbook != null)
                            {
                                if (!this.config.ShowExcel)
                                    xlMergedWorkbook.Close(false);
                                if (Marshal.IsComObject(xlMergedWorkbook)) Marshal.ReleaseComObject(xlMergedWorkbook);
                                xlMergedWorkbook = null;
                                GC.Collect();
                                GC.Collect();
                            }
                        }
                    }

                    #endregion
                }

                return true;
            }
            catch (Exception ex)
            {
                this.WriteLog("Error: Unable to convert the bom! : " + ex.Message, true);
                Errors.Add("Error: Unable to convert the bom! : " + ex.Message);
                if (xlApp != null) xlApp.Visible = true;
                return false;
            }
            finally
            {
                if (xlApp != null)
                {
                    xlApp.DisplayAlerts = true;
                    // Excel is quit and released only when no exporter set doNotQuitExcel and
                    // ShowExcel is off; otherwise the instance stays open, with alerts restored.
                    if (!doNotQuitExcel && !this.config.ShowExcel)
                    {
                        xlApp.Quit();
                        if (Marshal.IsComObject(xlApp)) Marshal.ReleaseComObject(xlApp);
                        xlApp = null;
                    }

                    GC.Collect();
                    GC.Collect();
                }
            }
        }


        /// <summary>
        /// Builds the base name without folder or extension, and returns false only when
        /// TryFormatTableName cannot format the configured pattern. The default is the model file's
        /// name, e.g. 'C:\Parts\Frame.sldasm' gives 'Frame'.
        /// </summary>
        public bool GenerateExcelFileName(BomExporter.CTable cBomTable, ConfigExportItem oConfigExportItem, out string sFileName)
        {
            sFileName = Path.GetFileNameWithoutExtension(cBomTable.TableData.RefModelPath);

            if (oConfigExportItem.FileName.Length != 0)
            {
                if (!TryFormatTableName(oConfigExportItem.FileName, cBomTable.TableData, out sFileName))
                {
                    return false;
                }
            }

            // Placeholder text is swapped in order: the configured config-name marker becomes the
            // item's name, then 'DrawingFileName' becomes the table name.
            if (sFileName.Contains(this.RVal.FileNameConfigName))
            {
                sFileName = sFileName.Replace(this.RVal.FileNameConfigName, oConfigExportItem.Name);
            }

            if (sFileName.Contains("DrawingFileName"))
            {
                sFileName = sFileName.Replace("DrawingFileName", cBomTable.TableName);
            }

            // Matches tokens such as '{DateTime_yyyy-MM-dd}', where the part after '_' is letters,
            // optionally joined by '.' or '-', and is used as a DateTime format string.
            Regex rSearchDate = new Regex("({DateTime_([.-]?[a-zA-Z]+)+})");
            if (rSearchDate.IsMatch(sFileName))
            {
                // One timestamp is read once and shared by all tokens, so several tokens in one
                // name agree.
                DateTime d = System.DateTime.Now;
                foreach (Match row in rSearchDate.Matches(sFileName))
                {
                    StringBuilder sb = new System.Text.StringBuilder(sFileName);
                    // Strips the braces and takes the text after '_', e.g. '{DateTime_yyyy-MM-dd}'
                    // gives 'yyyy-MM-dd'.
                    string s = row.Value.ToString().Replace("}", "").Replace("{", "").Split(new char[] { '_' })[1];
                    // Replaces only the span that starts where the token first occurs now, so
                    // identical tokens are replaced one per match.
                    sFileName = sb.Replace(row.Value.ToString(), d.ToString(s), sb.ToString().IndexOf(row.Value), row.Value.Length).ToString();
                }
            }

            // Runs last, so characters brought in by the config name or table name are also turned
            // into '_', e.g. 'A/B' becomes 'A_B'.
            foreach (char c in Path.GetInvalidFileNameChars()) sFileName = sFileName.Replace(c, '_');

            return true;
        }


        /// <summary>
        /// Prepares the target folder and a file name for one table, then opens the item's template
        /// in xlApp and returns it unsaved, with sFileName set to the chosen target path. Returns
        /// null when Excel is missing, the item is not exported, or a folder, name or open step
        /// fails.
        /// </summary>
        private Workbook OpenExportWorkbook(Excel.Application xlApp, BomExporter.CTable cBomTable, ConfigExportItem oConfigExportItem,  ref List<String> Errors, out String sFileName,out string sBaseFileName)
        {


            sFileName = "";
            sBaseFileName = "";
            if (xlApp == null )
            {
                Errors.Add("Excel Instance failure");
                return null;
            }

            string sVersion = xlApp.Version;
            Workbooks oWorkbooks = null;
            Workbook oExcelDocument = null;

            try
            {
                oWorkbooks = xlApp.Workbooks;
                if (oConfigExportItem.Export == true)
                {
                    #region create local folder
                    string sFilePath = "";
                    if (oConfigExportItem.ExportFolder.Length == 0)
                    {// if empty then export to model Path
                        sFilePath = Path.GetDirectoryName(cBomTable.TableData.RefModelPath);
                    }
                    else
                    {
                        // A configured export folder is resolved by GetExportFolder, with the
                        // model's directory as input.
                        sFilePath = oConfigExportItem.GetExportFolder(Path.GetDirectoryName(cBomTable.TableData.RefModelPath));
                    }

                    if (oConfigExportItem.ExportFolderSearchReplace.Length != 0)
                    {
                        // Rules are separated by '<sep>' and written as 'search|replace', e.g.
                        // 'C:\Work|D:\Export' turns 'C:\Work\A' into 'D:\Export\A'. Rules without
                        // '|' are ignored, and text after a second '|' is not used.
                        string[] sSearchReplaceList = oConfigExportItem.ExportFolderSearchReplace.Split(
                            new string[] { "<sep>" },
                            StringSplitOptions.RemoveEmptyEntries);
                        foreach (string searchreplace in sSearchReplaceList)
                        {
                            if (searchreplace.Contains('|'))
                            {
                                string[] splittedsearchreplace = searchreplace.Split('|');
                                sFilePath = sFilePath.Replace(splittedsearchreplace[0], splittedsearchreplace[1]);
                                this.WriteLog("Replacing " + searchreplace + " to: >" + sFilePath, bDate: true);
                            }
                        }
                    }

                    try
                    {
                        #region create local folder

                        // Constructing a DirectoryInfo lets a malformed path throw before creation
                        // is tried; both catches report the same message.
                        new DirectoryInfo(sFilePath);

                        try
                        {
                            Directory.CreateDirectory(sFilePath);

                            // Existence is checked again after creation, and a missing folder ends
                            // this table's export.
                            if (!new DirectoryInfo(sFilePath).Exists)
                            {
                                WriteLog(@"my Sorry, unable to create local folder '" + sFilePath + @"' ... skipping", true);
                                Errors.Add(@"my Sorry, unable to create local folder '" + sFilePath + @"' ... skipping");
                                return null;
                            }
                        }
                        catch
                        {
                            WriteLog(@"my Sorry, unable to create local Path'" + sFilePath + @"' :  -> the folder seems to be protected", true);
                            Errors.Add(@"my Sorry, unable to create local Path'" + sFilePath + @"' :  -> the folder seems to be protected");
                            return null;
                        }
                        #endregion
                    }
                    catch
                    {
                        WriteLog(@"my Sorry, unable to create local Path'" + sFilePath + @"' :  -> the folder seems to be protected", true);
                        Errors.Add(@"my Sorry, unable to create local Path'" + sFilePath + @"' :  -> the folder seems to be protected");
                        return null;
                    }
                    #endregion

                    #region Create a dynamic fileName
                    // On failure the method returns null with sFileName still empty.
                    if (!this.GenerateExcelFileName(cBomTable, oConfigExportItem, out sBaseFileName)) return null;
                    #endregion

                    // Same major-version parse as in InitExcel; it decides between the configured
                    // extension and '.xls'.
                    int iVersion = Convert.ToInt32(xlApp.Version.Split('.')[0]);
                    try
                    {
                        #region create full name for local file
                        if (iVersion >= 12)
                        {
                            sFileName = Path.GetFullPath(Path.Combine(sFilePath, sBaseFileName + oConfigExportItem.Extension));


                            // When the name is taken and overwrite is off, suffixes _0 to _100 are
                            // tried in order, e.g. an existing 'Bom.xlsx' gives 'Bom_0.xlsx'. If
                            // all 101 exist, the loop ends on 'Bom_100.xlsx' even though it
                            // exists.
                            if (File.Exists(sFileName) && !oConfigExportItem.Overwrite)
                            {
                                for (int iCount = 0; iCount < 101; iCount++)
                                {
                                    sFileName = Path.GetFullPath(Path.Combine(sFilePath, sBaseFileName + "_" + iCount.ToString() + oConfigExportItem.Extension));
                                    if (!File.Exists(sFileName)) break;
                                }
                            }
                        }
                        else
                        {
                            // Before version 12 the file always ends in '.xls', whatever extension
                            // is configured.
                            sFileName = Path.GetFullPath(Path.Combine(sFilePath, sBaseFileName + ".xls"));

                            if (File.Exists(sFileName) && !oConfigExportItem.Overwrite)
                            {
                                for (int iCount = 0; iCount < 101; iCount++)
                                {
                                    sFileName = Path.GetFullPath(Path.Combine(sFilePath, sBaseFileName + "_" + iCount.ToString() + ".xls"));
                                    if (!File.Exists(sFileName)) break;
                                }
                            }
                        }

                        #endregion
                    }
                    catch (PathTooLongException)
                    {
                        this.WriteLog("Error: Path name too long: Skipping ... : " + sFileName, true);
                        return null;
                    }
                    catch (Exception ex)
                    {
                        this.WriteLog("Error: Unable to build the file name: Skipping ... : " + ex.Message, true);
                        return null;
                    }

                    // Excel is shown only when the configuration asks for it.
                    xlApp.Visible = config.ShowExcel;

                    // The template is opened, not the target file; sFileName is only handed back
                    // to the caller.
                    oExcelDocument = oWorkbooks.Open(oConfigExportItem.TemplatePath,
                                        Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                        Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                }

            }
            catch (Exception ex)
            {
                // Other failures, including opening the template, are logged but not added to
                // Errors, and leave Excel visible.
                this.WriteLog(string.Format(@"my Sorry, process abort. Error description : {0}", sFileName) + ex.Message, bDate: true);
                xlApp.Visible = true;
                return null;
            }
            return oExcelDocument;
        }
      

        #endregion
    }
}
