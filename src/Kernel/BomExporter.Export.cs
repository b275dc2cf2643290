using Microsoft.Office.Interop.Excel;
using Microsoft.Win32;
using Rendering;
using SolidWorks.Interop.swconst;
using SolidWorks.Interop.sldworks;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

namespace DraveTra.RenriMex.Kernel
{
    public partial class BomExporter
    {
        /// <summary>
        /// 创建BOM文件
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Microsoft.Office.Interop.Excel.Workbook PrepareExportWorkbook(Application sxp, CTable TableInstances, ConfigExportItem portALl, ref List<string> Errors, out string saExportPath, out string saFile)
        {
            saExportPath = "";
            saFile = "";
            if (sxp == null)
            {
                Errors.Add("Excel was not found. Pleae ensure that Excel is installed correctly.");
                return null;
            }
            string saVersion = sxp.Version;
            Workbooks workBooks = null;
            Microsoft.Office.Interop.Excel.Workbook workBook = null;
            try
            {
                workBooks = sxp.Workbooks;
                if (portALl.Export)
                {
                    string saFilesFolder = "";
                    if (portALl.ExportFolder.Length == 0)
                    {
                        saFilesFolder = System.IO.Path.GetDirectoryName(TableInstances.TableData.RefModelPath);
                    }
                    else
                    {
                        saFilesFolder = portALl.GetExportFolder(
                          System.IO.Path.GetDirectoryName(TableInstances.TableData.RefModelPath));
                    }

                    if (portALl.ExportFolderSearchReplace.Length > 0)
                    {
                        foreach (string ss in portALl.ExportFolderSearchReplace.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            if (ss.Contains("|"))
                            {
                                string[] sTemp = ss.Split('|');
                                saFilesFolder = saFilesFolder.Replace(sTemp[0], sTemp[1]);
                                WriteLog("Replacing export folder via search and replace string " + ss + ":" + saFilesFolder);
                            }
                        }
                    }

                    try
                    {
                        DirectoryInfo di = new DirectoryInfo(saFilesFolder);
                        try
                        {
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

                    saFile = System.IO.Path.GetFileNameWithoutExtension(TableInstances.TableData.RefModelPath);
                    bool bConfigName = GenerateExcelFileName(TableInstances, portALl, out saFile);
                    if (!bConfigName) return null;
                    int iVersion = System.Convert.ToInt32(sxp.Version.Split('.')[0]);
                    try
                    {
                        if (iVersion >= 12)	// Excel 2007 and higher
                        {
                            saExportPath = Path.GetFullPath(System.IO.Path.Combine(saFilesFolder,
                              saFile + portALl.Extension));
                            if (System.IO.File.Exists(saExportPath) && !portALl.Overwrite)
                            {
                                for (int i = 0; i < 101; i++)
                                {
                                    saExportPath = Path.GetFullPath(System.IO.Path.Combine(saFilesFolder,
                                        saFile + "-" + i.ToString() + portALl.Extension));
                                    if (!System.IO.File.Exists(saExportPath))
                                        break;
                                }
                            }
                        }
                        else
                        {
                            saExportPath = Path.GetFullPath(System.IO.Path.Combine(saFilesFolder, saFile + ".xls"));
                            if (System.IO.File.Exists(saExportPath) && !portALl.Overwrite)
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

                    sxp.Visible = true;
                    workBook = workBooks.Add();                    
                }
            }
            catch (System.Exception ex)
            {
                WriteLog(String.Format("Excel export failed! File - \"{0}\" is already opened or taken by other procces. Message - " + ex.Message, saExportPath), true);
                sxp.Visible = true;
                return null;
            }
            return workBook;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ExportBomTables(Application sxp, Dictionary<string, CTable> dictBomTables, ConfigExportItem portALl, ref bool bCurDoc, out string saExcelFilePath, ref List<string> Errors)
        {
            saExcelFilePath = "";
            string sFile = "";
            string sExportFolderName = "";

            CTable TableInstances = portALl.BomTables.First().Value;
            Microsoft.Office.Interop.Excel.Workbook xlWorkBook = OpenExportWorkbook(sxp, TableInstances, portALl, ref Errors, out sFile, out sExportFolderName);
            XlCalculation saveCalc = sxp.Calculation;
            sxp.Calculation = XlCalculation.xlCalculationManual;

            Worksheet sheet1 = xlWorkBook.Worksheets[1];
            Worksheet newSheet;
            for (int i = 1; i < portALl.BomTables.Count; i++)
            {
                int iWorksheetsCount = sxp.Worksheets.Count;
                sheet1.Copy(sxp.Worksheets[i]);
            }
            string sSavedFile = "";
            bool bFilled = true;
            int iWorkSheetCount = 1;
            foreach (KeyValuePair<string, CTable> kv in portALl.BomTables)
            {
                CTable bomTable = kv.Value;
                if (bomTable.Active)
                {
                    if ((SwApp == null) && (!config.ShowDialog) && (!Regex.IsMatch(bomTable.TableName, portALl.PdmBomFilterPattern)))
                    {
                        portALl.Export = false;
                        WriteLog("Material " + bomTable.TableName + " excluded because it doesn't match the filter pattern '" + portALl.PdmBomFilterPattern + "'.");
                        continue;
                    }
                    WriteLog("Write table " + bomTable.TableName + " to worksheet " + portALl.Name + ".");
                    newSheet = xlWorkBook.Sheets[iWorkSheetCount];
                    newSheet.Activate();
                    TableData2 tInstanceData;
                    bomTable.dictTableData2.TryGetValue(portALl.Name, out tInstanceData);
                    if (RVal.editTableData && Mode == VisibilityMode.USERINTERFACE)
                    {
                        frmCheckTableData frm = new frmCheckTableData(tInstanceData);
                        frm.ShowDialog();
                    }
                    BomSheetWriter ExcelHelper = new BomSheetWriter(this, sxp, newSheet, tInstanceData, config, portALl, true);
                    try
                    {
                        bFilled &= FillWorksheet(sxp, newSheet, ExcelHelper, bomTable, portALl, false, ref Errors, iWorkSheetCount);
                    }
                    catch (System.Exception ex)
                    {
                        WriteLog("Exception in CPWBom.Export: " + ex.Message.ToString(), true);
                        bFilled = false;
                    }
                    iWorkSheetCount++;
                }
            }

            try
            {
                if (!bFilled) return false;
                int iVersion = System.Convert.ToInt32(sxp.Version.Split('.')[0]);
                if ((sFile.Length > 259) || (Path.GetDirectoryName(sFile).Length > 247))
                {
                    WriteLog("Exceeded character limit at: " + sFile);
                }
                else
                {
                    sxp.DisplayAlerts = false;
                    if (iVersion >= 12)	// EXCEL 2007 and above
                    {
                        if (portALl.Extension == ".xlsm")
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
                    SaveExportFormats(portALl, xlWorkBook, TableInstances.TableData.RefModelPath, sExportFolderName);

                    sxp.DisplayAlerts = true;
                    sSavedFile = sFile;
                }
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
                sxp.Visible = true;
                return false;
            }
            finally
            {
                sxp.Calculation = saveCalc;
                if ((sxp != null) && (xlWorkBook != null))
                {
                    if (!config.ShowExcel) ((_Workbook)xlWorkBook).Close(false, Type.Missing, Type.Missing);
                    if (System.Runtime.InteropServices.Marshal.IsComObject(xlWorkBook)) System.Runtime.InteropServices.Marshal.ReleaseComObject(xlWorkBook);
                    xlWorkBook = null;
                    GC.Collect();
                    GC.Collect();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool FillWorksheet(Application sxp, Worksheet sheetHarness, BomSheetWriter ExcelHelper, CTable bomTable, ConfigExportItem portALl, bool bAllSheets, ref List<string> Errors, int x = 0)
        {

            XlCalculation saveCalc = sxp.Calculation;
            sxp.Calculation = XlCalculation.xlCalculationManual;
            if (!bomTable.dictTableData2.ContainsKey(portALl.Name))
            {
                Errors.Add("Section " + portALl.Name + " does not exist.");
                return false;
            }
            if (!ExcelHelper.ExportBom())
            {
                sxp.Calculation = saveCalc;
                return false;
            }
            if (!ExcelHelper.WriteTableData(bomTable.TableData))
            {
                sxp.Calculation = saveCalc;
                return false;
            }

            try
            {
                ExcelHelper.ReapplyPageBreaks();
            }
            catch { }

            string sheetname = portALl.WorkSheetName;
            if (sheetname.Contains("$TableName"))
            {
                sheetname = sheetname.Replace("$TableName", portALl.Name).ToString();
            }

            if (sheetname.Contains("$PdmBomEntry"))
            {
                sheetname = sheetname.Replace("$PdmBomEntry", bomTable.TableName).ToString();
            }

            if (!TrySetWorksheetName(bomTable.TableData.RefModelPath, sheetname, bomTable.TableData, sheetHarness, x))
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



            if (bAllSheets)
            {
                foreach (Worksheet sheet in sxp.ActiveWorkbook.Worksheets)
                {
                    if (sheet.Name != sheetHarness.Name)
                    {

                        sheet.Activate();

                        if (ExcelHelper.LoadBindings(999))
                        {
                            if (!ExcelHelper.WriteNumericValues(bomTable.TableData))
                            {
                                sxp.Calculation = saveCalc;
                                return false;
                            }

                            BomSheetWriter.DeleteAllComments(sheet);
                        }
                    }
                }
            }
            sheetHarness.Activate();
            sxp.CalculateFull();
            sxp.Calculation = saveCalc;
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ExportSingleTable(Application sxp, Microsoft.Office.Interop.Excel.Workbook xlWorkBook,
            CTable BomTable, ConfigExportItem exprtItem, string sFile, string sCurModel, ref bool bDoRenameTab, out string sExportFilePath, ref List<string> Errors)
        {
            sExportFilePath = "";
            if (sxp == null) return false;
            if (xlWorkBook == null) return false;

            Worksheet sheetHarness = xlWorkBook.ActiveSheet;
            TableData2 tInstanceData;
            BomTable.dictTableData2.TryGetValue(exprtItem.Name, out tInstanceData);
            if (RVal.editTableData && Mode == VisibilityMode.USERINTERFACE)
            {
                frmCheckTableData frm = new frmCheckTableData(tInstanceData);
                frm.ShowDialog();
            }
            BomSheetWriter ExcelHelper = new BomSheetWriter(this, sxp, sheetHarness, tInstanceData, config, exprtItem, true);

            bool bRes = false;
            try
            {
                bRes = FillWorksheet(sxp, sheetHarness, ExcelHelper, BomTable, exprtItem, true, ref Errors);
            }
            catch (System.Exception ex)
            {
                WriteLog("Exception in CPWBom.Export: " + ex.Message.ToString(), true);
            }
            if (!bRes) return bRes;

            try
            {
                int iVersion = System.Convert.ToInt32(sxp.Version.Split('.')[0]);
                if ((sFile.Length > 259) || (System.IO.Path.GetDirectoryName(sFile).Length > 247))
                {
                    WriteLog("Exceeded character limit at: " + sFile);
                }
                else
                {
                    sxp.DisplayAlerts = false;
                    if (iVersion >= 12)	// EXCEL 2007 and above
                    {
                        if (exprtItem.Extension == ".xlsm")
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
                    SaveExportFormats(exprtItem, xlWorkBook, BomTable.TableData.RefModelPath, sCurModel);

                    sxp.DisplayAlerts = true;
                    ExcelHelper = null;
                    sExportFilePath = sFile;
                }
                return true;
            }
            catch (System.Exception ex)
            {
                WriteLog(String.Format("Excel export failed! File - \"{0}\" is already opened or taken by other procces. Message - " + ex.Message, sFile), true);
                Errors.Add(String.Format("Excel export failed! File - \"{0}\" is already opened or taken by other procces. Message - " + ex.Message, sFile));
                sxp.Visible = true;
                return false;
            }
            finally
            {
                if ((sxp != null) && (xlWorkBook != null))
                {
                    if (!config.ShowExcel) ((_Workbook)xlWorkBook).Close(false, Type.Missing, Type.Missing);
                    if (System.Runtime.InteropServices.Marshal.IsComObject(xlWorkBook)) System.Runtime.InteropServices.Marshal.ReleaseComObject(xlWorkBook);
                    xlWorkBook = null;
                    GC.Collect();
                    GC.Collect();
                }
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SaveExportFormats(ConfigExportItem exprtItem, Microsoft.Office.Interop.Excel.Workbook xlWorkBook, string s1, string s2)
        {
            if (exprtItem.ExportFormats != null)
            {
                foreach (string str1 in exprtItem.ExportFormats.Split(';'))
                {
                    string[] Formats = str1.Split('|');
                    if ((Formats[0] != string.Empty) && Convert.ToBoolean(Formats[0]))
                    {
                        string sSaveAs = "";
                        switch (Formats[1].ToLower())
                        {
                            case "pdf":
                                if (Formats[2] != string.Empty)
                                    sSaveAs = System.IO.Path.Combine(Formats[2], s2 + ".pdf");
                                else
                                    sSaveAs = System.IO.Path.Combine(exprtItem.ExportFolder, s2 + ".pdf");
                                sSaveAs = sSaveAs.Replace("$PRPSHEET.\"FILE NAME\"", System.IO.Path.GetDirectoryName(s1));
                                sSaveAs = sSaveAs.Replace("$PRPSHEET.\"FILE NAME\"", System.IO.Path.GetDirectoryName(s1));
                                xlWorkBook.ExportAsFixedFormat(XlFixedFormatType.xlTypePDF,
                                sSaveAs,
                                Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                Type.Missing, Type.Missing);
                                break;

                            case "csv":
                                if (Formats[2] != string.Empty)
                                    sSaveAs = System.IO.Path.Combine(Formats[2], s2 + ".csv");
                                else
                                    sSaveAs = System.IO.Path.Combine(exprtItem.ExportFolder, s2 + ".csv");
                                sSaveAs = sSaveAs.Replace("$PRPSHEET.\"FILE NAME\"", System.IO.Path.GetDirectoryName(s1));
                                sSaveAs = sSaveAs.Replace("$PRPSHEET.\"FILE NAME\"", System.IO.Path.GetDirectoryName(s1));
                                xlWorkBook.SaveAs(sSaveAs,
                                    XlFileFormat.xlCSV,
                                    Type.Missing, Type.Missing, Type.Missing, false,
                                    XlSaveAsAccessMode.xlNoChange,
                                    Type.Missing, Type.Missing, Type.Missing, Type.Missing, true);
                                break;

                            default:
                                if (Formats[2] != string.Empty)
                                    sSaveAs = System.IO.Path.Combine(Formats[2], s2 + Formats[1].Replace("$PRPSHEET.", ""));
                                else
                                    sSaveAs = System.IO.Path.Combine(exprtItem.ExportFolder, s2 + Formats[1].Replace("$PRPSHEET.", ""));
                                sSaveAs = sSaveAs.Replace("$PRPSHEET.\"FILE NAME\"", System.IO.Path.GetDirectoryName(s1));
                                sSaveAs = sSaveAs.Replace("$PRPSHEET.\"FILE NAME\"", System.IO.Path.GetDirectoryName(s1));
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

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ExportFromAPI(Dictionary<string, CTable> dictBomTables, out string saExcelFilePath, out List<string> Errors, out string sStatus, string sCurDoc)
        {
            WriteLog("Export from API", false);
            WriteLog("Process excel export", true);

            bool bCurDoc = true;

            Errors = new List<string>();
            saExcelFilePath = string.Empty;        
            sStatus = string.Empty;
            if (!SelectTablesAndConfigs(ref dictBomTables, config.ShowDialog, ref bCurDoc, sCurDoc))
            {
                // Abort
                sStatus = "Abort process excel export";
                return false;
            }
            bool bIsUse = false;
            return InitExcel(out saExcelFilePath, out bIsUse, ref Errors, out sStatus);
        }
    }
}
