using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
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

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool InitExcel(out string sExcelFiles, out bool doNotQuitExcel,ref List<String> Errors, out String sStatus)
        {
            sStatus = String.Empty;
            sExcelFiles = String.Empty;
            doNotQuitExcel = false;
           
            Excel.Application c = null;
            try
            {
                try
                {
                    c = new Excel.Application();
                }
                catch
                {
                    Errors.Add("Excel Instance failure");
                    return false;
                }

                if (c == null) return false;

                int iCount = 0;
                bool bConfigSummary = false;
                Dictionary<string, ConfigExportItem> ssss = new Dictionary<string, ConfigExportItem>();
                foreach (ConfigExportItem oConfigExportItem in this.config)
                {
                    if (oConfigExportItem.Export)
                    {
                        if (bConfigSummary == false)
                        {
                            foreach (var oBomFeatureEx in oConfigExportItem.BomTables)
                            {
                                BomExporter.CTable cBomData = oBomFeatureEx.Value;
                                
                                if (cBomData.Active)
                                {
                                    string[] ssFilter = oConfigExportItem.ExportfilterProperty.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                                    ArrayList index = new ArrayList();
                                    for (int i = 0; i < cBomData.dictTableData2[oConfigExportItem.Name].ColumnNames.Count; i++)
                                    {
                                        string col = cBomData.dictTableData2[oConfigExportItem.Name].ColumnNames[i];
                                        int ii = 0;
                                        foreach (string s in ssFilter)
                                        {
                                            if (s.ToLower() == col.ToLower())
                                            {
                                                index.Add(new int[]{i,ii});
                                            }   
                                            ii++;
                                        }
                                    }
                                    string ssError = "";
                                    foreach (string s in ssFilter)
                                    {
                                        if((s != "")&& !cBomData.dictTableData2[oConfigExportItem.Name].ColumnNames.Contains(s.ToLower()))
                                        { 
                                            ssError = ssError + s + ";";
                                        }
                                    }
                                    if (ssError.Length > 0)
                                    {
                                        ssError = ssError.Substring(0, ssError.Length - 1);
                                    }
                                    if((oConfigExportItem.ExportfilterProperty.Length > 0 && index.Count> 0) || ssError.Length > 0)
                                    {
                                        if (ssError.Length > 0)
                                        { 
                                        this.WriteLog("Filterproperty missing: " +ssError + " in: " + cBomData.TableName, true);
                                            Errors.Add(@"Reduce Bom failure: " + oConfigExportItem.Name + "; Filterproperty missing: " + ssError +" in: "+ cBomData.TableName);
                                        }
                                    }

                                    if (this.SwApp == null && !this.config.ShowDialog && !Regex.IsMatch(cBomData.TableName, oConfigExportItem.PdmBomFilterPattern))
                                    {
                                        oConfigExportItem.Export = false;
                                        this.WriteLog("Not exporting "+cBomData.TableName+". NO SolidWorks and no SLDWorks file!, try "+ oConfigExportItem.PdmBomFilterPattern,true);
                                        continue;
                                    }

                                    this.WriteLog("Multi Excel: Found Feature: " + cBomData.TableName +
                                                  " Generating Excel: " + oConfigExportItem.Name, true);


                                    Workbook oExcelDocument;
                                    string sFileName = "";
                                    string templatePath = "";

                                    oExcelDocument = OpenExportWorkbook(c, cBomData, oConfigExportItem, ref Errors, out sFileName,out templatePath);

                                    String sFile2;
                                    ExportSingleTable(c, oExcelDocument, cBomData, oConfigExportItem, sFileName, templatePath, ref doNotQuitExcel, out sFile2,ref Errors);

                                    sExcelFiles = sExcelFiles + (sExcelFiles == String.Empty ? sFile2 : ";" + sFile2);
                                    if (sFile2 != String.Empty && File.Exists(sFile2))
                                    {
                                        this.WriteLog("Created: " + sFile2, true);
                                        if (!ssss.ContainsKey(sFile2))
                                        {
                                            ssss.Add(sFile2, oConfigExportItem);
                                        }
                                        else
                                        {
                                            ssss[sFile2] = oConfigExportItem;
                                        }
                                    }
                                    iCount++;
                                }
                            }
                        }
                        else
                        {
                            this.ExportBomTables(c, oConfigExportItem.BomTables, oConfigExportItem, ref doNotQuitExcel,
                                out sExcelFiles, ref Errors);
                        }
                    }
                }
                if (this.RVal.mergeExcelSheets && ssss.Count > 0)
                {
                    string tempalte2 = "";
                    string sFileName = "";
                    Workbook xlDocument2 = PrepareExportWorkbook(c, ssss.First().Value.BomTables.First().Value, ssss.First().Value, ref Errors, out sFileName,out tempalte2);
                    string s = xlDocument2.Name;

                    foreach (KeyValuePair<string, ConfigExportItem> oName in ssss)
                    {
                        c.Workbooks.Open(oName.Key, Type.Missing, Type.Missing, Type.Missing, Type.Missing,Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);                        
                    }
                    foreach (Workbook t in c.Workbooks)
                    {
                        if (t.Name != s)
                        {
                            foreach (Worksheet ws in t.Worksheets)
                            {
                                ws.Move(After: c.Workbooks[s].Sheets[(object)xlDocument2.Worksheets.Count]);
                            }
                        }
                    }
                    foreach (Workbook wb in c.Workbooks)
                    {
                        if (wb.Name != s)
                        {
                            wb.Close(false);
                        }
                    }

                    c.DisplayAlerts = false;

                    xlDocument2.Sheets[1].Delete();

                    #region SaveAs

                    try
                    {
                        int iVersion = Convert.ToInt32(c.Version.Split('.')[0]);

                        if (sFileName.Length > 259 || Path.GetDirectoryName(sFileName).Length > 247)
                        {
                            this.WriteLog("Error: Path name too long: Skipping ... : " + sFileName, true);
                        }
                        else
                        {
                            if (iVersion >= 12)
                            {
                                if (ssss.Where(c1 => c1.Value.Extension == ".xlsm").Any())
                                {
                                    xlDocument2.SaveAs(sFileName,
                                                 Excel.XlFileFormat.xlOpenXMLWorkbookMacroEnabled,
                                                 Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                                 Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing,
                                                 Type.Missing, Type.Missing, Type.Missing);
                                }
                                else
                                {
                                    xlDocument2.SaveAs(sFileName,
                                                 Type.Missing,
                                                 Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                                 Excel.XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing,
                                                 Type.Missing, Type.Missing, Type.Missing);
                                }
                            }
                            else
                            {
                                xlDocument2.SaveAs(
                                    sFileName,
                                    Type.Missing,
                                    Type.Missing,
                                    Type.Missing, Type.Missing, Type.Missing,
                                    Excel.XlSaveAsAccessMode.xlNoChange,
                                    Type.Missing,
                                    Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                            }

                            var firstConfig = ssss.First().Value;
                            KeyValuePair<string, ConfigExportItem> first = ssss.First();
                            
                            SaveExportFormats(firstConfig, xlDocument2, first.Value.BomTables.First().Value.TableData.RefModelPath, tempalte2);

                            return true;
                        }
                        return true;
                    }
                    catch (Exception ex)
                    {
                        this.WriteLog(string.Format(@"my Sorry, process abort. Error description : {0}", sFileName) + ex.Message,
                            bDate: true);
                        Errors.Add(string.Format(@"my Sorry, process abort. Error description : {0}", sFileName) + ex.Message);
                        c.Visible = true;
                        return false;
                    }
                    finally
                    {
                        if (c != null)
                        {
                            if (xlDocument2 != null)
                            {
                                if (!this.config.ShowExcel)
                                    xlDocument2.Close(false);
                                if (Marshal.IsComObject(xlDocument2)) Marshal.ReleaseComObject(xlDocument2);
                                xlDocument2 = null;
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
                if (c != null) c.Visible = true;
                return false;
            }
            finally
            {
                if (c != null)
                {
                    c.DisplayAlerts = true;
                    if (!doNotQuitExcel && !this.config.ShowExcel)
                    {
                        c.Quit();
                        if (Marshal.IsComObject(c)) Marshal.ReleaseComObject(c);
                        c = null;
                    }

                    GC.Collect();
                    GC.Collect();
                }
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool GenerateExcelFileName(BomExporter.CTable cBomTable, ConfigExportItem oConfigExportItem, out string sFileName)
        {
            sFileName = Path.GetFileNameWithoutExtension(cBomTable.TableData.RefModelPath);

            if (oConfigExportItem.FileName.Length != 0)
            {
                var debilsig = TryFormatTableName(oConfigExportItem.FileName, cBomTable.TableData, out sFileName);
                if (!debilsig)
                {
                    return false;
                }
            }

            if (sFileName.Contains(this.RVal.FileNameConfigName))
            {
                sFileName = sFileName.Replace(this.RVal.FileNameConfigName, oConfigExportItem.Name).ToString();
            }

            if (sFileName.Contains("DrawingFileName"))
            {
                sFileName = sFileName.Replace("DrawingFileName", cBomTable.TableName).ToString();
            }

            Regex rSearchDate = new Regex("({DateTime_([.-]?[a-zA-Z]+)+})");
            if (rSearchDate.IsMatch(sFileName))
            {
                DateTime d = System.DateTime.Now;
                foreach (Match row in rSearchDate.Matches(sFileName))
                {
                    StringBuilder sb = new System.Text.StringBuilder(sFileName);
                    string s = row.Value.ToString().Replace("}", "").Replace("{", "").Split(new char[] { '_' })[1];
                    sFileName = sb.Replace(row.Value.ToString(), d.ToString(s), sb.ToString().IndexOf(row.Value), row.Value.Length).ToString();
                }
            }

            foreach (char c in Path.GetInvalidFileNameChars()) sFileName = sFileName.Replace(c, '_');

            return true;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private Workbook OpenExportWorkbook(Excel.Application c, BomExporter.CTable cBomTable, ConfigExportItem oConfigExportItem,  ref List<String> Errors, out String sFileName,out string sBaseFileName)
        {


            sFileName = "";
            sBaseFileName = "";
            if (c == null )
            {
                Errors.Add("Excel Instance failure");
                return null;
            }

            string sVersion = c.Version;
            Workbooks oWorkbooks = null;
            Workbook oExcelDocument = null;

            try
            {
                oWorkbooks = c.Workbooks;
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
                        sFilePath = oConfigExportItem.GetExportFolder(Path.GetDirectoryName(cBomTable.TableData.RefModelPath));
                    }

                    if (oConfigExportItem.ExportFolderSearchReplace.Length != 0)
                    {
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

                        new DirectoryInfo(sFilePath);

                        try
                        {
                            Directory.CreateDirectory(sFilePath);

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

                    sBaseFileName = Path.GetFileNameWithoutExtension(cBomTable.TableData.RefModelPath);

                    #region Create a dynamic fileName
                    if (!this.GenerateExcelFileName(cBomTable, oConfigExportItem, out sBaseFileName)) return null;
                    #endregion

                    int iVersion = Convert.ToInt32(c.Version.Split('.')[0]);
                    try
                    {
                        #region create full name for local file
                        if (iVersion >= 12)
                        {
                            sFileName = Path.GetFullPath(Path.Combine(sFilePath, sBaseFileName + oConfigExportItem.Extension));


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

                    c.Visible = config.ShowExcel;

                    oExcelDocument = oWorkbooks.Open(oConfigExportItem.TemplatePath,
                                        Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                        Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                }

            }
            catch (Exception ex)
            {
                this.WriteLog(string.Format(@"my Sorry, process abort. Error description : {0}", sFileName) + ex.Message, bDate: true);
                c.Visible = true;
                return null;
            }
            return oExcelDocument;
        }
      

        #endregion
    }
}
