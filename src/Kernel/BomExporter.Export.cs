/*
 * Drives Excel through COM interop to turn BOM tables into a saved workbook, plus optional PDF,
 * CSV or other copies. PrepareExportWorkbook works out the export folder, creates it, picks a file
 * path that does not collide with an existing file and adds a blank workbook. ExportBomTables
 * writes each active table onto its own sheet, and ExportSingleTable fills only the active sheet.
 * Both pass each sheet through FillWorksheet, which runs the BomSheetWriter steps with calculation
 * set to manual, then save according to the Excel version, call SaveExportFormats, and close and
 * release the workbook in a finally block. ExportFromAPI is the public entry: it selects tables
 * and configs, then hands off to InitExcel.
 */
using Microsoft.Office.Interop.Excel;
using Microsoft.Win32;
using Rendering;
using SolidWorks.Interop.swconst;
using SolidWorks.Interop.sldworks;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace DraveTra.RenriMex.Kernel
{
    public partial class BomExporter
    {
        /// <summary>
        /// 创建BOM文件
        /// </summary>
        private Microsoft.Office.Interop.Excel.Workbook PrepareExportWorkbook(Application xlApp, CTable firstTable, ConfigExportItem exportItem, ref List<string> Errors, out string saExportPath, out string saFile)
        {
            // Both out values start empty so that every early return leaves them defined; callers
            // get "" whenever no workbook is produced.
            saExportPath = "";
            saFile = "";
            if (xlApp == null)
            {
                Errors.Add("Excel was not found. Pleae ensure that Excel is installed correctly.");
                return null;
            }
            string saVersion = xlApp.Version;
            Workbooks workBooks = null;
            Microsoft.Office.Interop.Excel.Workbook workBook = null;
            try
            {
                workBooks = xlApp.Workbooks;
                // When exportItem.Export is false, nothing in this block runs and the method
                // returns a null workbook with empty paths, without adding an error.
                if (exportItem.Export)
                {
                    string saFilesFolder = "";
                    // An empty ExportFolder means the folder of the referenced model file is used;
                    // otherwise that model folder is given to GetExportFolder as the base.
                    if (exportItem.ExportFolder.Length == 0)
                    {
                        saFilesFolder = System.IO.Path.GetDirectoryName(firstTable.TableData.RefModelPath);
                    }
                    else
                    {
                        saFilesFolder = exportItem.GetExportFolder(
                          System.IO.Path.GetDirectoryName(firstTable.TableData.RefModelPath));
                    }

                    // ExportFolderSearchReplace is a semicolon list of "search|replace" pairs
                    // applied in order, each to the result of the one before; for example
                    // "C:\Work|D:\Out" turns C:\Work\Proj into D:\Out\Proj. Entries without a pipe
                    // are ignored, empty entries are dropped, and only the first two parts of a
                    // pair are used.
                    if (exportItem.ExportFolderSearchReplace.Length > 0)
                    {
                        foreach (string sSearchReplace in exportItem.ExportFolderSearchReplace.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            if (sSearchReplace.Contains("|"))
                            {
                                string[] sParts = sSearchReplace.Split('|');
                                saFilesFolder = saFilesFolder.Replace(sParts[0], sParts[1]);
                                WriteLog("Replacing export folder via search and replace string " + sSearchReplace + ":" + saFilesFolder);
                            }
                        }
                    }

                    // The outer catch covers the DirectoryInfo constructor, which throws for an
                    // invalid or over-long path; every exception from it is reported as a length
                    // problem.
                    try
                    {
                        DirectoryInfo di = new DirectoryInfo(saFilesFolder);
                        try
                        {
                            // CreateDirectory does nothing for an existing folder. The Exists
                            // check afterwards catches a call that returned without leaving a
                            // folder behind, and that case also ends with null.
                            Directory.CreateDirectory(saFilesFolder);
                            if (!di.Exists)
                            {
                                WriteLog(saFilesFolder + " not found, not exportable or not exists.");
                                Errors.Add(saFilesFolder + " not found, not exportable or not exists.");
                                return null;
                            }
                        }
                        catch
                        {
                            WriteLog(saFilesFolder + " folder can not be created, it is not exists or may be not accesiable.");
                            Errors.Add(saFilesFolder + " folder can not be created, it is not exists or may be not accesiable.");
                            return null;
                        }
                    }
                    catch
                    {
                        WriteLog(saFilesFolder + " path length is too long.");
                        Errors.Add(saFilesFolder + " path length is too long.");
                        return null;
                    }

                    // GenerateExcelFileName supplies the base name without an extension; when it
                    // returns false this method returns null without adding an error of its own.
                    if (!GenerateExcelFileName(firstTable, exportItem, out saFile)) return null;
                    // The major version is read from the Version string, so "16.0" gives 16.
                    // Version 12 or higher uses the configured extension, and older versions
                    // always use ".xls".
                    int iVersion = System.Convert.ToInt32(xlApp.Version.Split('.')[0]);
                    try
                    {
                        if (iVersion >= 12)	// Excel 2007 and higher
                        {
                            saExportPath = Path.GetFullPath(System.IO.Path.Combine(saFilesFolder,
                              saFile + exportItem.Extension));
                            // If the target exists and overwriting is off, suffixes -0 through
                            // -100 are tried in turn. For example, with BOM.xlsx and BOM-0.xlsx
                            // taken, the result is BOM-1.xlsx. If all 101 exist, the loop ends
                            // holding the -100 path.
                            if (System.IO.File.Exists(saExportPath) && !exportItem.Overwrite)
                            {
                                for (int i = 0; i < 101; i++)
                                {
                                    saExportPath = Path.GetFullPath(System.IO.Path.Combine(saFilesFolder,
                                        saFile + "-" + i.ToString() + exportItem.Extension));
                                    if (!System.IO.File.Exists(saExportPath))
                                        break;
                                }
                            }
                        }
                        else
                        {
                            saExportPath = Path.GetFullPath(System.IO.Path.Combine(saFilesFolder, saFile + ".xls"));
                            if (System.IO.File.Exists(saExportPath) && !exportItem.Overwrite)
                            {
                                for (int i = 0; i < 101; i++)
                                {
                                    saExportPath = Path.GetFullPath(System.IO.Path.Combine(saFilesFolder,
                                        saFile + "-" + i.ToString() + ".xls"));
                                    if (!System.IO.File.Exists(saExportPath))
                                        break;
                                }
                            }
                        }
                    }
                    catch (PathTooLongException)
                    {
                        WriteLog("Exceeded character limit at: " + saExportPath);
                        return null;
                    }
                    catch (System.Exception ex)
                    {
                        WriteLog("Export path can not be built: " + ex.Message);
                        return null;
                    }

                    // Only the path is computed here and no file is written; the caller saves the
                    // new workbook to saExportPath.
                    xlApp.Visible = true;
                    workBook = workBooks.Add();                    
                }
            }
            catch (System.Exception ex)
            {
                // This catch handles any exception in the block, including access to Workbooks;
                // the message always names the export path, which may still be empty.
                WriteLog(String.Format("Excel export failed! File - \"{0}\" is already opened or taken by other procces. Message - " + ex.Message, saExportPath), true);
                xlApp.Visible = true;
                return null;
            }
            return workBook;
        }

        private bool ExportBomTables(Application xlApp, Dictionary<string, CTable> dictBomTables, ConfigExportItem exportItem, ref bool bDoNotQuitExcel, out string saExcelFilePath, ref List<string> Errors)
        {
            saExcelFilePath = "";
            string sFile = "";
            string sBaseFileName = "";

            // The tables come from exportItem.BomTables, and the first entry supplies the model
            // path. First() throws on an empty dictionary, and that call is outside any try block.
            CTable firstTable = exportItem.BomTables.First().Value;
            Microsoft.Office.Interop.Excel.Workbook xlWorkBook = OpenExportWorkbook(xlApp, firstTable, exportItem, ref Errors, out sFile, out sBaseFileName);
            // Calculation is switched to manual while sheets are written and restored in the
            // finally block, including on the early return when a fill fails.
            XlCalculation saveCalc = xlApp.Calculation;
            xlApp.Calculation = XlCalculation.xlCalculationManual;

            Worksheet sheet1 = xlWorkBook.Worksheets[1];
            Worksheet newSheet;
            // Each pass inserts a copy of sheet 1 before sheet i of the active workbook, giving
            // one extra sheet for each table beyond the first. This lets the fill loop address
            // sheets 1, 2, 3… by index.
            for (int i = 1; i < exportItem.BomTables.Count; i++)
            {
                int iWorksheetsCount = xlApp.Worksheets.Count;
                sheet1.Copy(xlApp.Worksheets[i]);
            }
            string sSavedFile = "";
            bool bFilled = true;
            // The sheet index advances only for tables that are actually written, so inactive or
            // filtered-out tables do not use up a sheet.
            int iWorkSheetCount = 1;
            foreach (KeyValuePair<string, CTable> kv in exportItem.BomTables)
            {
                CTable bomTable = kv.Value;
                if (bomTable.Active)
                {
                    // The name filter applies only when there is no SolidWorks application and no
                    // dialog. Regex.IsMatch finds a match anywhere in the name, so an unanchored
                    // pattern such as "Steel" also accepts "Steel-Frame".
                    if ((SwApp == null) && (!config.ShowDialog) && (!Regex.IsMatch(bomTable.TableName, exportItem.PdmBomFilterPattern)))
                    {
                        exportItem.Export = false;
                        WriteLog("Material " + bomTable.TableName + " excluded because it doesn't match the filter pattern '" + exportItem.PdmBomFilterPattern + "'.");
                        continue;
                    }
                    WriteLog("Write table " + bomTable.TableName + " to worksheet " + exportItem.Name + ".");
                    newSheet = xlWorkBook.Sheets[iWorkSheetCount];
                    newSheet.Activate();
                    TableData2 oTableData;
                    // TryGetValue leaves oTableData null when the export item has no section in
                    // this table; FillWorksheet then reports the missing section.
                    bomTable.dictTableData2.TryGetValue(exportItem.Name, out oTableData);
                    // The modal editor for the table data opens only in user-interface mode when
                    // the editTableData flag is set.
                    if (RVal.editTableData && Mode == VisibilityMode.USERINTERFACE)
                    {
                        frmCheckTableData frm = new frmCheckTableData(oTableData);
                        frm.ShowDialog();
                    }
                    BomSheetWriter sheetWriter = new BomSheetWriter(this, xlApp, newSheet, oTableData, config, exportItem, true);
                    try
                    {
                        // The &= keeps a single failure: one bad sheet makes the method return
                        // false before saving, but the remaining tables are still filled.
                        bFilled &= FillWorksheet(xlApp, newSheet, sheetWriter, bomTable, exportItem, false, ref Errors, iWorkSheetCount);
                    }
                    catch (System.Exception ex)
                    {
                        WriteLog("Exception in CPWBom.Export: " + ex.Message, true);
                        bFilled = false;
                    }
                    iWorkSheetCount++;
                }
            }

            try
            {
                // Returning here still runs the finally block, so the unsaved workbook is closed
                // unless ShowExcel is set.
                if (!bFilled) return false;
                int iVersion = System.Convert.ToInt32(xlApp.Version.Split('.')[0]);
                // 259 and 247 match the classic Windows limits for a full path and a directory. An
                // over-long path is only logged: nothing is saved, sSavedFile stays empty and the
                // method still returns true.
                if ((sFile.Length > 259) || (Path.GetDirectoryName(sFile).Length > 247))
                {
                    WriteLog("Exceeded character limit at: " + sFile);
                }
                else
                {
                    // Alerts are off so that SaveAs overwrites an existing file without prompting
                    // Excel's user.
                    xlApp.DisplayAlerts = false;
                    if (iVersion >= 12)	// EXCEL 2007 and above
                    {
                        // A .xlsm target needs the macro-enabled format stated explicitly; in
                        // every other case the format argument is left missing for Excel to
                        // decide.
                        if (exportItem.Extension == ".xlsm")
                            ((_Workbook)xlWorkBook).SaveAs(sFile, XlFileFormat.xlOpenXMLWorkbookMacroEnabled,
                                Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                XlSaveAsAccessMode.xlNoChange,
                                Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                        else
                            ((_Workbook)xlWorkBook).SaveAs(sFile, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                XlSaveAsAccessMode.xlNoChange,
                                Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                    }
                    else
                    {
                        ((_Workbook)xlWorkBook).SaveAs(sFile, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                            XlSaveAsAccessMode.xlNoChange,
                            Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                    }
                    // The extra formats are written only after the main file has been saved, and
                    // they use the base file name rather than the final path.
                    SaveExportFormats(exportItem, xlWorkBook, firstTable.TableData.RefModelPath, sBaseFileName);

                    xlApp.DisplayAlerts = true;
                    sSavedFile = sFile;
                }
                // saExcelFilePath is still empty at this point, so the result is just sSavedFile
                // and no ";" separator is added.
                saExcelFilePath = saExcelFilePath + (saExcelFilePath == string.Empty ? sSavedFile : ";" + sSavedFile);
                if ((sSavedFile != string.Empty) && File.Exists(sSavedFile))
                {
                    WriteLog("Exported to " + sSavedFile, true);
                }
                return true;
            }
            catch (System.Exception ex)
            {
                WriteLog(String.Format("Excel export failed! File - \"{0}\" is already opened or taken by other procces. Message - " + ex.Message, sFile), true);
                Errors.Add(String.Format("Excel export failed! File - \"{0}\" is already opened or taken by other procces. Message - " + ex.Message, sFile));
                xlApp.Visible = true;
                return false;
            }
            finally
            {
                // The workbook is closed without saving changes only when ShowExcel is off. The
                // runtime wrapper is released, and two GC passes let wrappers whose finalizers ran
                // in the first pass be reclaimed in the second.
                xlApp.Calculation = saveCalc;
                if ((xlApp != null) && (xlWorkBook != null))
                {
                    if (!config.ShowExcel) ((_Workbook)xlWorkBook).Close(false, Type.Missing, Type.Missing);
                    if (System.Runtime.InteropServices.Marshal.IsComObject(xlWorkBook)) System.Runtime.InteropServices.Marshal.ReleaseComObject(xlWorkBook);
                    xlWorkBook = null;
                    GC.Collect();
                    GC.Collect();
                }
            }
        }

        /// <summary>
        /// Returns false when the section is missing or a writer step fails; bAllSheets true also
        /// fills custom info on every other sheet, and nSheetIdx is passed on for sheet naming.
        /// </summary>
        private bool FillWorksheet(Application xlApp, Worksheet xlSheet, BomSheetWriter sheetWriter, CTable bomTable, ConfigExportItem exportItem, bool bAllSheets, ref List<string> Errors, int nSheetIdx = 0)
        {

            XlCalculation saveCalc = xlApp.Calculation;
            xlApp.Calculation = XlCalculation.xlCalculationManual;
            if (!bomTable.dictTableData2.ContainsKey(exportItem.Name))
            {
                Errors.Add("Section " + exportItem.Name + " does not exist.");
                return false;
            }
            // The two writer steps run in this order, and either failing stops the fill after the
            // calculation mode is restored.
            if (!sheetWriter.ExportBom())
            {
                xlApp.Calculation = saveCalc;
                return false;
            }
            if (!sheetWriter.WriteTableData(bomTable.TableData))
            {
                xlApp.Calculation = saveCalc;
                return false;
            }

            // Errors from reapplying page breaks are swallowed, so they never fail the export.
            try
            {
                sheetWriter.ReapplyPageBreaks();
            }
            catch { }

            // Placeholders in the sheet name are expanded: $TableName becomes the export item name
            // and $PdmBomEntry the table name, so "BOM $PdmBomEntry" for table "Frame" gives "BOM
            // Frame".
            string sheetname = exportItem.WorkSheetName;
            if (sheetname.Contains("$TableName"))
            {
                sheetname = sheetname.Replace("$TableName", exportItem.Name);
            }

            if (sheetname.Contains("$PdmBomEntry"))
            {
                sheetname = sheetname.Replace("$PdmBomEntry", bomTable.TableName);
            }

            // A naming failure is reported to the user or written to the log but does not make the
            // fill fail.
            if (!TrySetWorksheetName(bomTable.TableData.RefModelPath, sheetname, bomTable.TableData, xlSheet, nSheetIdx))
            {
                if (Mode == VisibilityMode.USERINTERFACE)
                {
                    SwApp.SendMsgToUser("Error setting Excel worksheet name to ");
                }
                else
                {
                    WriteLog("Error setting Excel worksheet name to ", true);
                }

            }



            // For each other sheet in the active workbook, the sheet is activated and, if
            // LoadBindings succeeds, custom info values are written and all comments deleted.
            // Sheets whose bindings fail to load are left unchanged.
            if (bAllSheets)
            {
                foreach (Worksheet sheet in xlApp.ActiveWorkbook.Worksheets)
                {
                    if (sheet.Name != xlSheet.Name)
                    {

                        sheet.Activate();

                        if (sheetWriter.LoadBindings(999))
                        {
                            if (!sheetWriter.WriteCustomInfoValues(bomTable.TableData))
                            {
                                xlApp.Calculation = saveCalc;
                                return false;
                            }

                            BomSheetWriter.DeleteAllComments(sheet);
                        }
                    }
                }
            }
            // The filled sheet is reactivated and one full recalculation runs while manual mode is
            // still set; the caller's mode is restored after that.
            xlSheet.Activate();
            xlApp.CalculateFull();
            xlApp.Calculation = saveCalc;
            return true;
        }

        /// <summary>
        /// The workbook and target path come from the caller. Only the active sheet gets table
        /// data, while other sheets get custom info through FillWorksheet with bAllSheets set.
        /// </summary>
        private bool ExportSingleTable(Application xlApp, Microsoft.Office.Interop.Excel.Workbook xlWorkBook,
            CTable BomTable, ConfigExportItem exportItem, string sFile, string sBaseFileName, ref bool bDoNotQuitExcel, out string sExportFilePath, ref List<string> Errors)
        {
            sExportFilePath = "";
            // A missing application or workbook returns false without adding an error.
            if (xlApp == null) return false;
            if (xlWorkBook == null) return false;

            Worksheet xlSheet = xlWorkBook.ActiveSheet;
            TableData2 oTableData;
            BomTable.dictTableData2.TryGetValue(exportItem.Name, out oTableData);
            if (RVal.editTableData && Mode == VisibilityMode.USERINTERFACE)
            {
                frmCheckTableData frm = new frmCheckTableData(oTableData);
                frm.ShowDialog();
            }
            BomSheetWriter sheetWriter = new BomSheetWriter(this, xlApp, xlSheet, oTableData, config, exportItem, true);

            bool bRes = false;
            try
            {
                bRes = FillWorksheet(xlApp, xlSheet, sheetWriter, BomTable, exportItem, true, ref Errors);
            }
            catch (System.Exception ex)
            {
                WriteLog("Exception in CPWBom.Export: " + ex.Message, true);
            }
            if (!bRes) return bRes;

            try
            {
                int iVersion = System.Convert.ToInt32(xlApp.Version.Split('.')[0]);
                // The same path limits as in ExportBomTables apply: an over-long path is logged,
                // nothing is saved, and the method returns true with sExportFilePath empty.
                if ((sFile.Length > 259) || (System.IO.Path.GetDirectoryName(sFile).Length > 247))
                {
                    WriteLog("Exceeded character limit at: " + sFile);
                }
                else
                {
                    xlApp.DisplayAlerts = false;
                    if (iVersion >= 12)	// EXCEL 2007 and above
                    {
                        if (exportItem.Extension == ".xlsm")
                            ((_Workbook)xlWorkBook).SaveAs(sFile, XlFileFormat.xlOpenXMLWorkbookMacroEnabled,
                                Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                XlSaveAsAccessMode.xlNoChange,
                                Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                        else
                            ((_Workbook)xlWorkBook).SaveAs(sFile, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                XlSaveAsAccessMode.xlNoChange,
                                Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                    }
                    else
                    {
                        ((_Workbook)xlWorkBook).SaveAs(sFile, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                            XlSaveAsAccessMode.xlNoChange,
                            Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                    }
                    SaveExportFormats(exportItem, xlWorkBook, BomTable.TableData.RefModelPath, sBaseFileName);

                    xlApp.DisplayAlerts = true;
                    sheetWriter = null;
                    sExportFilePath = sFile;
                }
                return true;
            }
            catch (System.Exception ex)
            {
                WriteLog(String.Format("Excel export failed! File - \"{0}\" is already opened or taken by other procces. Message - " + ex.Message, sFile), true);
                Errors.Add(String.Format("Excel export failed! File - \"{0}\" is already opened or taken by other procces. Message - " + ex.Message, sFile));
                xlApp.Visible = true;
                return false;
            }
            finally
            {
                // Calculation mode is not restored here because FillWorksheet restores it itself.
                if ((xlApp != null) && (xlWorkBook != null))
                {
                    if (!config.ShowExcel) ((_Workbook)xlWorkBook).Close(false, Type.Missing, Type.Missing);
                    if (System.Runtime.InteropServices.Marshal.IsComObject(xlWorkBook)) System.Runtime.InteropServices.Marshal.ReleaseComObject(xlWorkBook);
                    xlWorkBook = null;
                    GC.Collect();
                    GC.Collect();
                }
            }
        }


        /// <summary>
        /// ExportFormats is a semicolon list of "enabled|format|folder" specs. The first part goes
        /// through Convert.ToBoolean, so "true" or "True" turns a spec on, while an empty part
        /// skips it. An enabled spec with fewer than three parts throws when the format or folder
        /// is read.
        /// </summary>
        private void SaveExportFormats(ConfigExportItem exportItem, Microsoft.Office.Interop.Excel.Workbook xlWorkBook, string sRefModelPath, string sBaseFileName)
        {
            if (exportItem.ExportFormats != null)
            {
                foreach (string sFormatSpec in exportItem.ExportFormats.Split(';'))
                {
                    string[] sFormatParts = sFormatSpec.Split('|');
                    if ((sFormatParts[0] != string.Empty) && Convert.ToBoolean(sFormatParts[0]))
                    {
                        string sSaveAs = "";
                        switch (sFormatParts[1].ToLower())
                        {
                            case "pdf":
                                // The folder comes from the spec, or from ExportFolder when that
                                // part is empty; then the $PRPSHEET."FILE NAME" placeholder is
                                // replaced with the model's directory.
                                if (sFormatParts[2] != string.Empty)
                                    sSaveAs = System.IO.Path.Combine(sFormatParts[2], sBaseFileName + ".pdf");
                                else
                                    sSaveAs = System.IO.Path.Combine(exportItem.ExportFolder, sBaseFileName + ".pdf");
                                sSaveAs = sSaveAs.Replace("$PRPSHEET.\"FILE NAME\"", System.IO.Path.GetDirectoryName(sRefModelPath));
                                sSaveAs = sSaveAs.Replace("$PRPSHEET.\"FILE NAME\"", System.IO.Path.GetDirectoryName(sRefModelPath));
                                // PDF output covers the whole workbook, for example "true|pdf|"
                                // giving ExportFolder\base.pdf.
                                xlWorkBook.ExportAsFixedFormat(XlFixedFormatType.xlTypePDF,
                                sSaveAs,
                                Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                Type.Missing, Type.Missing);
                                break;

                            case "csv":
                                if (sFormatParts[2] != string.Empty)
                                    sSaveAs = System.IO.Path.Combine(sFormatParts[2], sBaseFileName + ".csv");
                                else
                                    sSaveAs = System.IO.Path.Combine(exportItem.ExportFolder, sBaseFileName + ".csv");
                                sSaveAs = sSaveAs.Replace("$PRPSHEET.\"FILE NAME\"", System.IO.Path.GetDirectoryName(sRefModelPath));
                                sSaveAs = sSaveAs.Replace("$PRPSHEET.\"FILE NAME\"", System.IO.Path.GetDirectoryName(sRefModelPath));
                                // For CSV, false is CreateBackup and the final true is Local, so
                                // Excel uses its own locale settings such as the list separator.
                                // Excel writes only the active sheet to a CSV file.
                                xlWorkBook.SaveAs(sSaveAs,
                                    XlFileFormat.xlCSV,
                                    Type.Missing, Type.Missing, Type.Missing, false,
                                    XlSaveAsAccessMode.xlNoChange,
                                    Type.Missing, Type.Missing, Type.Missing, Type.Missing, true);
                                break;

                            default:
                                // Any other format text is used as a file suffix after
                                // "$PRPSHEET." is removed, so "true|.xlsx|D:\Out" saves
                                // D:\Out\base.xlsx, with the file format left to Excel.
                                if (sFormatParts[2] != string.Empty)
                                    sSaveAs = System.IO.Path.Combine(sFormatParts[2], sBaseFileName + sFormatParts[1].Replace("$PRPSHEET.", ""));
                                else
                                    sSaveAs = System.IO.Path.Combine(exportItem.ExportFolder, sBaseFileName + sFormatParts[1].Replace("$PRPSHEET.", ""));
                                sSaveAs = sSaveAs.Replace("$PRPSHEET.\"FILE NAME\"", System.IO.Path.GetDirectoryName(sRefModelPath));
                                sSaveAs = sSaveAs.Replace("$PRPSHEET.\"FILE NAME\"", System.IO.Path.GetDirectoryName(sRefModelPath));
                                xlWorkBook.SaveAs(sSaveAs,
                                Type.Missing, Type.Missing, Type.Missing, Type.Missing, false,
                                XlSaveAsAccessMode.xlNoChange,
                                Type.Missing, Type.Missing, Type.Missing, Type.Missing, true);
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Errors and sStatus are always set. When table selection fails, sStatus is set to an
        /// abort message and the method returns false; otherwise it returns InitExcel's result, and
        /// the value of bDoNotQuitExcel is discarded.
        /// </summary>
        public bool ExportFromAPI(Dictionary<string, CTable> dictBomTables, out string saExcelFilePath, out List<string> Errors, out string sStatus, string sCurDoc)
        {
            WriteLog("Export from API", false);
            WriteLog("Process excel export", true);

            bool bShowDialogFirstTime = true;

            Errors = new List<string>();
            saExcelFilePath = string.Empty;        
            sStatus = string.Empty;
            // Whether selection shows a dialog depends on config.ShowDialog; the flag passed by
            // ref starts as true for the first display.
            if (!SelectTablesAndConfigs(ref dictBomTables, config.ShowDialog, ref bShowDialogFirstTime, sCurDoc))
            {
                // Abort
                sStatus = "Abort process excel export";
                return false;
            }
            bool bDoNotQuitExcel = false;
            return InitExcel(out saExcelFilePath, out bDoNotQuitExcel, ref Errors, out sStatus);
        }
    }
}
