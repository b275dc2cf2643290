/*
 * Loads the BOM export settings from an INI file and turns each of its export sections into a
 * ConfigExportItem for the exporter to iterate over. After construction with the owning
 * BomExporter and the file path, Init must be called. It parses the file and reads the showDialog,
 * showExcel and rebuild flags from the Settings section. It then passes every other section
 * through ReadRenriMexConfigSection and stores the results in listConfigExportItems. Each failed
 * check is appended to RenriMex.log and, only in USERINTERFACE mode, shown in a message box before
 * false is returned.
 */
using GlobalVars;
using IniParser;
using IniParser.Model;
using DraveTra.RenriMex.Kernel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DraveTra.RenriMex
{
    /// <summary>
    /// The three Settings flags are held in fields and exposed as settable properties, so callers
    /// can override them after Init. The export items are kept in listConfigExportItems, keyed by
    /// item name, and are what enumeration returns.
    /// </summary>
    public class Config : IEnumerable<ConfigExportItem>
    {
        public static string DefaultConfigFileName = "RenriMex.ini";

        #region private parametres
        /// <summary>
        /// Full path of the INI file that Init reads; it is set once by the constructor.
        /// </summary>
        private string sPath = "";
        private Boolean bShowDialog = false;
        private Boolean bShowExcel = false;
        private Boolean bRebuild = false;
        private BomExporter mRenriMex;
        /// <summary>
        /// Parsed INI data, null until a read in Init succeeds; ReadRenriMexConfigSection takes
        /// every key from this field.
        /// </summary>
        private IniData cfg;
        #endregion

        #region private functions

        #region public functions

        /// <summary>
        /// Does no file I/O, so the item dictionary stays empty until Init runs.
        /// </summary>
        public Config(BomExporter renriMex, string path)
        {
            sPath = "";
            mRenriMex = renriMex;
            sPath = path;
            listConfigExportItems = new Dictionary<string, ConfigExportItem>();
        }
        /// <summary>A yes/no flag of an export section: set for "yes" (the settings dialog writes yes/no) or a non-zero number.</summary>
        private static int ToFlag(string sValue)
        {
            // Examples: "yes" gives 1 and "no" gives 0. "3" gives 3, which callers treat as set. A
            // missing key arrives as null, and Convert.ToInt16(null) returns 0. The comparison is
            // case-sensitive, so "Yes" or "true" reaches Convert.ToInt16 and throws
            // FormatException.
            return sValue == "yes" ? 1 : sValue == "no" ? 0 : Convert.ToInt16(sValue);
        }
        /// <summary>
        /// Each call opens RenriMex.log, writes one line and closes it. With bDate the line is
        /// prefixed by the local time in brackets, formatted by the current culture. bAppend set to
        /// false truncates the log first.
        /// </summary>
        public void WriteLog(string sLine, bool bDate = true, bool bAppend = true)
        {
            string sLogPath = "";
            mRenriMex.DraveTraLib.GetDataPath((int)GlobalVars.TypeFile.taskServer, ref sLogPath);

            // Directory.Exists is false for an empty string too, so logging falls back to the
            // system temp folder when GetDataPath yields nothing usable.
            if (!Directory.Exists(sLogPath))
                sLogPath = Path.GetTempPath();

            using (StreamWriter sw = new StreamWriter(Path.Combine(sLogPath, "RenriMex.log"), bAppend))
            {
                sw.WriteLine((bDate ? @"[" + DateTime.Now.ToString() + @"]" : "") + sLine);
            }
        }
        /// <summary>
        /// Returns false at the first failed check. A section rejected by ReadRenriMexConfigSection
        /// is only skipped, so true can come back with fewer items than sections. The dictionary is
        /// never cleared, so a second call adds the same names again, hits the duplicate branch and
        /// returns false.
        /// </summary>
        public bool Init()
        {
            string s = string.Empty;
            if (!File.Exists(sPath))
            {
                s = string.Format("Конфигурационный файл {0} не найден. Продолжение невозможно.", sPath);
                WriteLog(s);
                if (mRenriMex.Mode == BomExporter.VisibilityMode.USERINTERFACE)
                    MessageBox.Show(s, "Выгрузка BOM", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            FileIniDataParser parser = new FileIniDataParser();

            parser.Parser.Configuration.AssigmentSpacer = "";
            parser.Parser.Configuration.CommentRegex = new Regex(@"^;.*$");
            // Only whole lines starting with ';' count as comments, and section and key lookups
            // ignore case, so "ShowDialog=1" in the file matches "showDialog".
            parser.Parser.Configuration.CaseInsensitive = true;
            Encoding encodingInParser;

            // The file is read as Windows-1251 first and re-read as UTF-16 only if that first read
            // throws. Any exception from the second read is swallowed, which leaves cfg null for
            // the check below.
            try
            {
                encodingInParser = Encoding.GetEncoding(1251);
                cfg = parser.ReadFile(sPath, encodingInParser);
            }
            catch 
            {
                try
                {
                    encodingInParser = Encoding.Unicode;
                    cfg = parser.ReadFile(sPath, encodingInParser);
                }
                catch { }
            }
            if (cfg == null)
            {
                s = string.Format("Конфигурационный файл {0} имеет неправильный формат. Продолжение невозможно.", sPath);
                WriteLog(s);
                if (mRenriMex.Mode == BomExporter.VisibilityMode.USERINTERFACE)
                    MessageBox.Show(s, "Выгрузка BOM", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (!cfg.Sections.ContainsSection("Settings"))
            {
                s = "Не найден общий раздел конфигурационного файла. Продолжение невозможно.";
                WriteLog(s);
                if (mRenriMex.Mode == BomExporter.VisibilityMode.USERINTERFACE)
                    MessageBox.Show(s, "Выгрузка BOM", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // An empty value counts as 1: "showDialog=" gives true, "0" gives false and "2" gives
            // true. A missing key does not throw here, because Convert.ToInt16(null) returns 0,
            // and the null check right after rejects it. Non-integer text throws out of Init.
            int i = (cfg.Sections["Settings"].GetKeyData("showDialog")?.Value == string.Empty) ? 1 : Convert.ToInt16(cfg.Sections["Settings"].GetKeyData("showDialog")?.Value);
            if (cfg.Sections["Settings"].GetKeyData("showDialog")==null)
            {
                s = "В конфигурационном файле не найден параметр ShowDialog. Продолжение невозможно.";
                WriteLog(s);
                if (mRenriMex.Mode == BomExporter.VisibilityMode.USERINTERFACE)
                    MessageBox.Show(s, "Выгрузка BOM", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            bShowDialog = (i != 0) ? true : false;

            // Same rules as showDialog: an empty value means true, and the key must be present.
            i = (cfg.Sections["Settings"].GetKeyData("showExcel")?.Value == string.Empty) ? 1 : Convert.ToInt16(cfg.Sections["Settings"].GetKeyData("showExcel")?.Value);
            if (cfg.Sections["Settings"].GetKeyData("showExcel") == null)
            {
                s = "В конфигурационном файле не найден параметр showExcel. Продолжение невозможно.";
                WriteLog(s);
                if (mRenriMex.Mode == BomExporter.VisibilityMode.USERINTERFACE)
                    MessageBox.Show(s, "Выгрузка BOM", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            bShowExcel = (i != 0) ? true : false;

            // Unlike the two flags above, rebuild is optional. Empty, missing and "0" all give
            // false, because a null value converts to 0.
            i = (cfg.Sections["Settings"].GetKeyData("rebuild")?.Value == string.Empty) ? 0 : Convert.ToInt16(cfg.Sections["Settings"].GetKeyData("rebuild")?.Value);
            bRebuild = (i != 0) ? true : false;

            // Only the presence of exportItems is required here.
            if (cfg.Sections["Settings"].GetKeyData("exportItems") == null)
            {
                s = "В конфигурационном файле не найден параметр exportItems. Продолжение невозможно.";
                WriteLog(s);
                if (mRenriMex.Mode == BomExporter.VisibilityMode.USERINTERFACE)
                    MessageBox.Show(s, "Выгрузка BOM", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // Every section except Settings is treated as an export section. The name comparison
            // is case-sensitive, unlike the parser's lookups.
            string[] sectionsRequired = cfg.Sections.Where(x=>x.SectionName!= "Settings").Select(x=>x.SectionName).ToArray();

            foreach (string sec in sectionsRequired)
            {
                ConfigExportItem currSection = null;
                string path = "";
                // The data path is fetched again for each section. It is the directory substituted
                // for <RENRIMEX_PATH> in templatePath.
                mRenriMex.DraveTraLib.GetDataPath((int)GlobalVars.TypeFile.taskServer, ref path);
                // When the section is rejected, Init keeps going; the reason was already logged
                // inside ReadRenriMexConfigSection.
                if (ReadRenriMexConfigSection(cfg, sec, path, out currSection))
                {
                    try
                    {
                        // Dictionary.Add throws when an item with the same Name is already stored.
                        // The catch turns that into a fatal error, and items added before it stay
                        // in the dictionary.
                        listConfigExportItems.Add(currSection.Name, currSection);
                    }
                    catch 
                    {
                        s = string.Format("В конфигурационном файле присутствует дублирование секции {0}. Продолжение невозможно.", sec);
                        WriteLog(s);
                        if (mRenriMex.Mode == BomExporter.VisibilityMode.USERINTERFACE)
                            MessageBox.Show(s, "Выгрузка BOM", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Builds one ConfigExportItem from section sec, or returns false with configSection null.
        /// Required keys are templatePath (which must name an existing file), defaultbomPath,
        /// formatFileName and teamcenterAuto. The other keys fall back to "", false, 0, fixed
        /// defaults or null. The local variable names do not match the keys; each key is mapped to
        /// its variable below. Template-path failures are only logged; the others also show a
        /// message box in USERINTERFACE mode.
        /// </summary>
        private bool ReadRenriMexConfigSection(IniData iniData, string sec, string path, out ConfigExportItem configSection)
        {
            string sTemplatePath = "";
            string sWorksheetName = "";
            string sFileName = "";
            string sExportFolder = "";
            string sExportFolderSearchReplace = "";
            Boolean bUsePages = false;
            string sExportfilterProperty = "";
            string sExportfilterFilterValue = "";
            string sExportfilterLogics = "";
            string sExportfilterLogicalConnection = "";
            Boolean bFormatCondition = false;
            string sColor1 = "";
            string sColor2 = "";
            string sExtension = "";
            int iBomFilter = 0;
            Boolean bOverwrite = false;
            Boolean bFileCheckIn = false;
            Boolean bDissolve = false;
            Boolean bBalloon = false;
            Boolean bAutofit = false;
            String sColAmount = "TC";
            String sColBalloon = "EBOM";
            string sPdmTransitions = "";
            Boolean bSetReference = false;
            string sPdmBomFilterPattern = "";
            string sExportFormats = "";
            configSection = null;
            string s = string.Empty;

            // read templatePath
            sTemplatePath = cfg.Sections[sec].GetKeyData("templatePath")?.Value;

            if (cfg.Sections[sec].GetKeyData("templatePath") == null)
            {
                sTemplatePath = string.Format("В конфигурационном файле не найден путь к шаблону для данного формата {0}. Продолжение невозможно.", sec);
                WriteLog(sTemplatePath);
                return false;
            }
            // Example: with path D:\data, "<RENRIMEX_PATH>\bom.xlsx" becomes "D:\data\bom.xlsx".
            // The literal "<RENRIMEX>\" is simply removed, leaving a path relative to the current
            // directory.
            sTemplatePath = sTemplatePath.Replace("<RENRIMEX_PATH>", path).Replace(@"<RENRIMEX>\", "");

            if (sTemplatePath.Length == 0)
            {
                sTemplatePath = string.Format("В конфигурационном файле не задан обязательный параметр templatePath для данного формата {0}. Продолжение невозможно.", sec);
                WriteLog(sTemplatePath);
                return false;
            }
            // File.Exists resolves a relative path against the process's current directory.
            if (!File.Exists(sTemplatePath))
            {
                sTemplatePath = string.Format("По заданному в конфигурационном файле пути для шаблона BOM не найден файл {0}. Продолжение невозможно.", sTemplatePath);
                WriteLog(sTemplatePath);
                return false;
            }

            //read defaultbomPath
            sWorksheetName = cfg.Sections[sec].GetKeyData("defaultbomPath")?.Value;
            // The key must be present, but an empty value is accepted. The value is kept in
            // sWorksheetName.
            if (cfg.Sections[sec].GetKeyData("defaultbomPath") == null)
            {
                sWorksheetName = string.Format("В конфигурационном файле не найден путь к выгружаемому файлу для данного формата {0}. Продолжение невозможно.", sec);
                WriteLog(sWorksheetName);
                if (mRenriMex.Mode == BomExporter.VisibilityMode.USERINTERFACE)
                    MessageBox.Show(sWorksheetName, "Выгрузка BOM", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            ///EBOMALL Путь выгрузки Teamcenter
            sFileName = cfg.Sections[sec].GetKeyData("teamcenterPath")?.Value;

            // formatFileName is required and stored in sExportFolder, while the optional
            // teamcenterPath above goes to sFileName and may be null.
            sExportFolder = cfg.Sections[sec].GetKeyData("formatFileName")?.Value;
            if (cfg.Sections[sec].GetKeyData("formatFileName") == null)
            {
                sExportFolder = string.Format("В конфигурационном файле не найдено имя формат-файла для данного формата {0}. Продолжение невозможно.", sec);
                WriteLog(sExportFolder);
                if (mRenriMex.Mode == BomExporter.VisibilityMode.USERINTERFACE)
                    MessageBox.Show(sExportFolder, "Выгрузка BOM", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            ///EBOMALL Файл выгрузки Teamcenter
            sExportFolderSearchReplace = cfg.Sections[sec].GetKeyData("teamcenterFileName")?.Value;
            // A missing teamcenterFileName becomes "". The value is kept in
            // sExportFolderSearchReplace.
            if (cfg.Sections[sec].GetKeyData("teamcenterFileName") == null)
            {
                sExportFolderSearchReplace = "";
            }

            ///EBOMALL Признак автовыгрузки Teamcenter
            int iTmp = (cfg.Sections[sec].GetKeyData("teamcenterAuto")?.Value == string.Empty) ? 0 : ToFlag(cfg.Sections[sec].GetKeyData("teamcenterAuto")?.Value);
            // The flag was already computed above without throwing, since a missing key converts
            // to 0. This check makes the key itself mandatory, while "teamcenterAuto=" alone is
            // accepted as off.
            if (cfg.Sections[sec].GetKeyData("teamcenterAuto") == null)
            {
                s = string.Format("В конфигурационном файле не найден индикатор автоматической выгрузки в Teamcenter для данного формата {0}. Продолжение невозможно.", sec);
                WriteLog(s);
                if (mRenriMex.Mode == BomExporter.VisibilityMode.USERINTERFACE)
                    MessageBox.Show(s, "Выгрузка BOM", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            // teamcenterAuto ends up in bUsePages.
            bUsePages = iTmp != 0;

            // Optional yes/no flags, each false when missing or empty. Mapping: exportCombined to
            // bFileCheckIn, writeLog to bSetReference, saveFormatFile to bFormatCondition,
            // readIDFile to bOverwrite, compareOperation to bDissolve, mbomOnly to bBalloon, and
            // report to bAutofit.
            bFileCheckIn = ((cfg.Sections[sec].GetKeyData("exportCombined")?.Value == string.Empty) ? 0 : ToFlag(cfg.Sections[sec].GetKeyData("exportCombined")?.Value)) != 0;
            bSetReference = ((cfg.Sections[sec].GetKeyData("writeLog")?.Value == string.Empty) ? 0 : ToFlag(cfg.Sections[sec].GetKeyData("writeLog")?.Value)) != 0;
            bFormatCondition = ((cfg.Sections[sec].GetKeyData("saveFormatFile")?.Value == string.Empty) ? 0 : ToFlag(cfg.Sections[sec].GetKeyData("saveFormatFile")?.Value)) != 0;
            bOverwrite = ((cfg.Sections[sec].GetKeyData("readIDFile")?.Value == string.Empty) ? 0 : ToFlag(cfg.Sections[sec].GetKeyData("readIDFile")?.Value)) != 0;
            bDissolve = ((cfg.Sections[sec].GetKeyData("compareOperation")?.Value == string.Empty) ? 0 : ToFlag(cfg.Sections[sec].GetKeyData("compareOperation")?.Value)) != 0;
            bBalloon = ((cfg.Sections[sec].GetKeyData("mbomOnly")?.Value == string.Empty) ? 0 : ToFlag(cfg.Sections[sec].GetKeyData("mbomOnly")?.Value)) != 0;
            bAutofit = ((cfg.Sections[sec].GetKeyData("report")?.Value == string.Empty) ? 0 : ToFlag(cfg.Sections[sec].GetKeyData("report")?.Value)) != 0;

            // "TC" and "EBOM" apply only when the key is absent; a key present with an empty value
            // yields "".
            sColAmount = cfg.Sections[sec].GetKeyData("compareReportGridSystem")?.Value;
            if (cfg.Sections[sec].GetKeyData("compareReportGridSystem") == null)
                sColAmount = "TC";
            sColBalloon = cfg.Sections[sec].GetKeyData("compareReportCompareSystem")?.Value;
            if (cfg.Sections[sec].GetKeyData("compareReportCompareSystem") == null)
                sColBalloon = "EBOM";

            // A missing updateSNScript becomes "" and, unlike the four keys below, is not trimmed.
            sPdmTransitions = cfg.Sections[sec].GetKeyData("updateSNScript")?.Value;
            if (cfg.Sections[sec].GetKeyData("updateSNScript") == null)
            {
                sPdmTransitions = "";
            }

            // formatFileId, authorName, excelFileName and signature each become "" when missing
            // and are trimmed. They land in sExportfilterProperty, sExportfilterFilterValue,
            // sExportfilterLogicalConnection and sExportfilterLogics, in that order.
            sExportfilterProperty = cfg.Sections[sec].GetKeyData("formatFileId")?.Value;
            if (cfg.Sections[sec].GetKeyData("formatFileId") == null)
            {
                sExportfilterProperty = "";
            }
            sExportfilterProperty = sExportfilterProperty.Trim();

            sExportfilterFilterValue = cfg.Sections[sec].GetKeyData("authorName")?.Value;
            if (cfg.Sections[sec].GetKeyData("authorName") == null)
            {
                sExportfilterFilterValue = "";
            }
            sExportfilterFilterValue = sExportfilterFilterValue.Trim();

            sExportfilterLogicalConnection = cfg.Sections[sec].GetKeyData("excelFileName")?.Value;
            if (cfg.Sections[sec].GetKeyData("excelFileName") == null)
            {
                sExportfilterLogicalConnection = "";
            }
            sExportfilterLogicalConnection = sExportfilterLogicalConnection.Trim();

            sExportfilterLogics = cfg.Sections[sec].GetKeyData("signature")?.Value;
            if (cfg.Sections[sec].GetKeyData("signature") == null)
            {
                sExportfilterLogics = "";
            }
            sExportfilterLogics = sExportfilterLogics.Trim();

            // extraParameter1 and extraParameter2 have no fallback, so a missing key passes null
            // into the item.
            sColor1 = cfg.Sections[sec].GetKeyData("extraParameter1")?.Value;
            sColor2 = cfg.Sections[sec].GetKeyData("extraParameter2")?.Value;

            // pathlibrary is normalised so that a missing key yields an empty string rather than
            // null.
            sExtension = cfg.Sections[sec].GetKeyData("pathlibrary")?.Value;
            if (string.IsNullOrEmpty(sExtension))
                sExtension = string.Empty;

            // dimPackTemplate must be an integer within Int16 range (-32768 to 32767); empty or
            // missing gives 0. Other text makes Convert.ToInt16 throw, and that exception is not
            // caught here or in Init.
            iBomFilter = (cfg.Sections[sec].GetKeyData("dimPackTemplate")?.Value == string.Empty) ? 0 : Convert.ToInt16(cfg.Sections[sec].GetKeyData("dimPackTemplate")?.Value);

            // extraParameter3 and extraParameter4 may also be null.
            sPdmBomFilterPattern = cfg.Sections[sec].GetKeyData("extraParameter3")?.Value;
            sExportFormats = cfg.Sections[sec].GetKeyData("extraParameter4")?.Value;

            // Arguments are positional, so their order must match the ConfigExportItem
            // constructor. The section name sec is passed first.
            var currconfigSection = new ConfigExportItem(sec, sTemplatePath, sWorksheetName, sFileName,
                sExportFolder, sExportFolderSearchReplace, bUsePages, sExportfilterProperty, sExportfilterFilterValue, sExportfilterLogics,
                sExportfilterLogicalConnection, bFormatCondition, sColor1, sColor2, sExtension, bOverwrite,
                bFileCheckIn, bDissolve, bBalloon, bAutofit, sColAmount, sColBalloon,
                sPdmTransitions, bSetReference, sPdmBomFilterPattern, sExportFormats, iBomFilter);

            if (currconfigSection == null)
            {
                s = string.Format("Ошибка чтения настроек для данного формата {0}. Продолжение невозможно.", sec);
                WriteLog(s);
                if (mRenriMex.Mode == BomExporter.VisibilityMode.USERINTERFACE)
                    MessageBox.Show(s, "Выгрузка BOM", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // configSection is set only on success, so callers must check the return value before
            // using it.
            configSection = currconfigSection;
            return true;
        }

        /// <summary>
        /// Starts as the showDialog value read by Init; the setter overrides it for the rest of the
        /// run.
        /// </summary>
        public bool ShowDialog
        {
            get
            {
                return bShowDialog;
            }
            set
            {
                bShowDialog = value;
            }
        }
        public bool ShowExcel
        {
            get
            {
                return bShowExcel;
            }

            set
            {
                bShowExcel = value;
            }
        }

        public bool Rebuild
        {
            get
            {
                return bRebuild;
            }

            set
            {
                bRebuild = value;
            }
        }

        /// <summary>
        /// Yields the stored items in the dictionary's Values order and reflects any later changes
        /// to listConfigExportItems.
        /// </summary>
        public IEnumerator<ConfigExportItem> GetEnumerator()
        {
            foreach (ConfigExportItem item in listConfigExportItems.Values)
                yield return item;
        }

        /// <summary>
        /// Enumerating through the non-generic IEnumerable interface throws. A foreach over Config
        /// typed as ConfigExportItem, and LINQ over it, use the generic enumerator above.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            throw new Exception("yield nod supported in this context");
        }
        #endregion

        /// <summary>
        /// Public and mutable, keyed by ConfigExportItem.Name. It is created empty by the
        /// constructor and filled only by Init.
        /// </summary>
        public Dictionary<string, ConfigExportItem> listConfigExportItems;
        #endregion
    }
}
