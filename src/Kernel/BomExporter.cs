/*
 * Runs the bill-of-materials export for the active SOLIDWORKS document. Construction chooses a
 * language-specific support library, checks the license silently, loads the registry settings and
 * reads the INI configuration. InitWithSOLIDWORKS checks the active document, reads the
 * configuration again and calls ExportFromSOLIDWORKS. That method walks the feature tree for BOM
 * and weldment cut-list features and fills one CTable per feature with document, referenced-model
 * and balloon data. It then passes all tables to ExportFromAPI. RVal, config and the license flag
 * are shared state: LoadRegValues rebuilds RVal, while ReadConfig and CreateConfigObject replace
 * config.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using DraveTraLibrary.Interface;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;
using SolidWorks.Interop.swdocumentmgr;
using System.Threading;
using Application = System.Windows.Forms.Application;
using View = SolidWorks.Interop.sldworks.View;

namespace DraveTra.RenriMex.Kernel
{
    public partial class BomExporter
    {
        // Private vars
        private IDraveTraLibrary draveTraLibrary = null;
        /// <summary>
        /// Set through the constructor argument or the SwApp setter; it may stay null when the
        /// exporter is built without a SOLIDWORKS instance, and the library object is then created
        /// with null as well.
        /// </summary>
        private SldWorks solidWorksApplication = null;
        private Config configuration = null;
        private Frame statusBarFrame = null;

        // Public vars

        // allgemeine PW Bom Einstellungen (Registry)
        public RegValues RVal;
        /// <summary>
        /// Set by the silent check in InitializeLicensing and possibly raised later by
        /// InitAndCheckValidLicense; nothing in this class resets it to false.
        /// </summary>
        private bool licensed = false;

        /// <summary>
        /// Die Ausgabemodi
        /// </summary>
        private VisibilityMode visibilityMode;

        /// <summary>
        /// Die DraveTra Lib - zugriff aus dem Hauptprogram RenriMex --> DraveTra.RenriMex.Kernel.BomExporter
        /// </summary>
        public IDraveTraLibrary DraveTraLib
        {
            get { return draveTraLibrary; }
        }
        /// <summary>
        /// Zugriff auf das Solidworksobjekt
        /// </summary>
        public SldWorks SwApp
        {
            get { return solidWorksApplication; }
            set { solidWorksApplication = value; }
        }
        /// <summary>
        /// Zugriff auf das aktive Solidworks Modell
        /// </summary>
        public ModelDoc2 SwModel => SwApp.ActiveDoc;
        /// <summary>
        /// Zugriff auf das aktive SOLIDWORKS Zeichnung
        /// </summary>
        public DrawingDoc SwDrawing => (DrawingDoc)SwApp.ActiveDoc;
        /// <summary>
        /// Zugriff auf das Konfigurationsobjekt
        /// </summary>
        public Config config
        {
            get { return configuration; }
            set { configuration = value; }
        }
        /// <summary>
        /// Zugriff auf das Ausgabemodi - Console/SOLIDWORKS/..
        /// </summary>
        public VisibilityMode Mode
        {
            get { return visibilityMode; }
            set { visibilityMode = value; }
        }
        /// <summary>
        /// Prüft ob eine Lizenz für die Verwendung vorliegt
        /// </summary>
        public bool IsLicensed
        {
            get { return licensed; }
        }
        /// <summary>
        /// SOLIDWORKS Statusleiste - Zugriff für die Konsolennachrichten
        /// </summary>
        public Frame SwStatusBarFrame
        {
            get { return statusBarFrame; }
        }

        /// <summary>
        /// The argument is cast directly to SldWorks, so passing an object of any other type throws
        /// InvalidCastException here; null is accepted and leaves SwApp null.
        /// </summary>
        public BomExporter(object swxapp = null)
        {
            // Mode must be set before licensing, because the checks below read it; callers can
            // change Mode only after the constructor returns.
            visibilityMode = VisibilityMode.CONSOLE;

            SwApp = (SldWorks)swxapp;
            

            string sError = "";
            // Builds the library object, loads registry values and the INI config; every later
            // member that touches DraveTraLib or config depends on this having run.
            InitializeLicensing(out sError);

            // Mode was set to CONSOLE a few lines above, so during construction this branch and
            // the message branch below depend only on their other conditions.
            if (Mode == VisibilityMode.CONSOLE)
            {
                DraveTraLib.ChangeCurrentLanguage();
            }

            // A message is shown only when a SOLIDWORKS instance exists to display it; with no
            // instance, a licensing or INI error is dropped silently.
            if (SwApp != null && !string.IsNullOrEmpty(sError) && Mode == VisibilityMode.CONSOLE)
            {
                SwApp.SendMsgToUser(sError);
            }
        }


        /// <summary>
        /// Lädt alle nötigen Einstellungen
        /// </summary>
        /// <param name="sError">In diesen String wird ggf. ein Fehler hineingeschrieben</param>
        private void InitializeLicensing(out string sError)
        {
            sError = "";

            #region Lizenz Prüfung
            // The informational version comes from the assembly attribute; with no such attribute
            // it is the empty string, and the numeric assembly version is then used below.
            object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyInformationalVersionAttribute), false);
            string productAssemblyVersion = attributes.Length == 0 ? "" : ((AssemblyInformationalVersionAttribute)attributes[0]).InformationalVersion;

            string productName = Assembly.GetExecutingAssembly().GetName().Name;
            string productTitle = productName + "_" + Assembly.GetExecutingAssembly().GetName().Version.Major.ToString();

            string productVersion = productAssemblyVersion.Contains("-") ?
                productAssemblyVersion :
                Assembly.GetExecutingAssembly().GetName().Version.ToString();

            string productCompleteStr = productName + "V" + productVersion;

            // Only the exact culture name "de-DE" keeps German; "de-AT", "de-CH" or "en-US" all
            // force English.
            bool forceEnglish = Thread.CurrentThread.CurrentUICulture.Name != "de-DE";

            string sLocationLib = string.Empty;
            // If the assembly location cannot be resolved, the exception is swallowed and the
            // library path stays empty, so the library is created without a language file path.
            try
            {
                string dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                if (forceEnglish)
                {
                    sLocationLib = dir + @"\PowerWorksLibrary_ENU.dll";
                }
                else
                {
                    sLocationLib = dir + @"\PowerWorksLibrary_DEU.dll";
                }
            }
            catch { }


            // The library receives the SOLIDWORKS instance, the language choice and the product
            // strings built above; the last argument is passed as an empty string.
            draveTraLibrary = new cDraveTraLibrary(SwApp, forceEnglish, productTitle, productVersion, productCompleteStr, sLocationLib, "");

            if (draveTraLibrary == null)
            {
                sError = "DraveTraLibrary muss installiert werden! Please download and install DraveTraLibrary";
            }

            bool bIsBeta = false;
            // The beta flag is only examined when IsBetaVersion itself returns true; a beta build
            // then throws, so the constructor fails and no exporter is created.
            if (draveTraLibrary.IsBetaVersion(ref bIsBeta))
            {
                if (bIsBeta)
                {
                    throw new Exception(productCompleteStr + " Betaversion läuft ab am / expires at 01.01.2026!");
                }
            }

            string sMsg = "";
            // The silent check only reports through sMsg; a non-empty message is turned into the
            // bilingual error text below even if the check returned true.
            licensed = draveTraLibrary.CheckForLicenseSilent(ref sMsg);

            if (!string.IsNullOrEmpty(sMsg))
            {
                sError = productName + ": " + "Lizenz fehlt für/ License is missing for " + productVersion + ":" + sMsg;
            }
            #endregion

            // LoadRegValues must run before ReadConfig because the INI file name comes from RVal;
            // ReadConfig also calls it again, so the registry is read twice during construction.
            LoadRegValues();
            ReadConfig(out sError);
        }

        public bool InitAndCheckValidLicense(out string sError)
        {
            // The error stays empty when a license is already held or the check gives no message.
            sError = "";

            // A license found earlier is kept, so the library is asked again only while no license
            // is held.
            if (IsLicensed)
            {
                return licensed;
            }

            string sMsg = "";
            // Uses CheckForLicense, not the silent variant called during construction, and stores
            // the result so later calls return early.
            licensed = draveTraLibrary.CheckForLicense(ref sMsg);

            if (!string.IsNullOrEmpty(sMsg))
            {
                sError = Assembly.GetExecutingAssembly().GetName().Name + ": " + "Lizenz fehlt für/ License is missing for " + Assembly.GetExecutingAssembly().GetName().Version.ToString() + ":" + sMsg;
            }

            return IsLicensed;
        }

        /// <summary>
        /// Lädt die Konfigurationseinheit
        /// </summary>
        /// <param name="sError">In diesen String wird ggf. ein Fehler hineingeschrieben</param>
        /// <param name="alternateIniPath">Alternativ-Pfad für INI-Datei</param>
        /// <returns>True bei Erfolg</returns>
        public bool ReadConfig(out string sError, string alternateIniPath = "")
        {
            // On failure the current config is left unchanged, so a bad INI path never clears a
            // configuration that was loaded before.
            sError = "";

            // Einstellungen aus den Programmpfaden aus der Registry laden
            string sINIPath = "";
            // Reloading the registry first means a changed INI file name in the registry takes
            // effect on every call.
            LoadRegValues();

            // The alternate path counts only when it is non-empty and the file exists; a null,
            // empty or missing path falls back to GetIniPath without any error.
            if (alternateIniPath != string.Empty && System.IO.File.Exists(alternateIniPath))
            {
                sINIPath = alternateIniPath;
            }
            else
            {
                sINIPath = GetIniPath();
            }

            // Config-Item neu erstellen
            Config cfg = new Config(this, sINIPath);

            // Init decides whether the file is usable; an empty path from GetIniPath reaches this
            // point and is judged by Init.
            if (!cfg.Init())
            {
                sError = @"Fehler in der INI-Datei/Error in INI-File:" + sINIPath;
                return false;
            }

            // The new object replaces the previous config only after Init succeeded.
            config = cfg;
            return true;
        }

        #region Registry
        public RegistryKey ReturnRegKey()
        {
            // The key is opened writable because LoadRegValues and SaveRegValues write back to it.
            RegistryKey oKEY = null;

            // Hole den Registry-Key
            oKEY = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\DraveTra\RenriMex", true);

            // Ggf. anlegen
            if (oKEY == null)
                oKEY = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\DraveTra\RenriMex");

            // The key is created on first use, so callers get a key and not null; each caller must
            // Close it, which both methods in this class do.
            return oKEY;
        }

        /// <summary>
        /// Liest/Speichert die Pfade aus der Registry
        /// </summary>
        public void LoadRegValues()
        {
            RegistryKey oKEY = ReturnRegKey();

            // Starting from default drops every value from a previous load before the fields are
            // filled again.
            RVal = default(RegValues);
            // The fallback applies only when the value name is absent; the cast throws if the
            // stored value is not a string.
            RVal.iniFile = (string)oKEY.GetValue("INIFILENAME", Config.DefaultConfigFileName);


            // Check for toggles for the export, if they should be executed in the by default 
            // in the standard export command
            RVal.toggleInAllExports = Convert.ToInt16(oKEY.GetValue("TOGGLE_IN_ALL_XLSX_EXPORTS", 0)) != 0;
            // Convert.ToInt16 accepts a number or a numeric string, so a stored "1" or 1 gives
            // true and 0 gives false; a non-numeric string throws FormatException.
            RVal.editTableData = Convert.ToInt16(oKEY.GetValue("EDIT_TABLE_DATA", 0)) != 0;
            RVal.mergeExcelSheets = Convert.ToInt16(oKEY.GetValue("MERGE_EXCEL_SHEETS", 0)) != 0;

            string sModuleDataPath = "";
            draveTraLibrary.GetDataPath(SharedConstants.RENRIMEX_CONST, ref sModuleDataPath);

            RVal.logPath = (string)oKEY.GetValue("LOG_PATH", "");
            // This name is read with a default but neither this method nor SaveRegValues writes it
            // back.
            RVal.FileNameConfigName = (string)oKEY.GetValue("FILENAME_CONFIGNAME", "ConfigName");

            // The value names are taken once before any write, so each check below refers to the
            // key as it was when the method started.
            string[] sValueNames = oKEY.GetValueNames();
            if (Array.IndexOf(sValueNames, "INIFILENAME") == -1)
                RVal.iniFile = Config.DefaultConfigFileName;
            // Writing every value back means a missing name is created with its default, so after
            // one call the key holds all five of these values.
            oKEY.SetValue("INIFILENAME", RVal.iniFile);

            if (Array.IndexOf(sValueNames, "LOG_PATH") == -1)
                RVal.logPath = "";
            oKEY.SetValue("LOG_PATH", RVal.logPath);

            if (Array.IndexOf(sValueNames, "TOGGLE_IN_ALL_XLSX_EXPORTS") == -1)
                RVal.toggleInAllExports = false;
            // Booleans are written as Int16 0 or 1, which the Convert.ToInt16 reads above accept
            // on the next load.
            oKEY.SetValue("TOGGLE_IN_ALL_XLSX_EXPORTS", Convert.ToInt16(RVal.toggleInAllExports));

            if (Array.IndexOf(sValueNames, "EDIT_TABLE_DATA") == -1)
                RVal.editTableData = false;
            oKEY.SetValue("EDIT_TABLE_DATA", Convert.ToInt16(RVal.editTableData));

            if (Array.IndexOf(sValueNames, "MERGE_EXCEL_SHEETS") == -1)
                RVal.mergeExcelSheets = false;
            oKEY.SetValue("MERGE_EXCEL_SHEETS", Convert.ToInt16(RVal.mergeExcelSheets));
            // The key was opened by ReturnRegKey and is closed here because this method owns it.
            oKEY.Close();
        }
        /// <summary>
        /// Speichert die Werte wieder ab
        /// </summary>
        public void SaveRegValues()
        {
            // Writes back the same five values LoadRegValues manages, taken from RVal as callers
            // left it; nothing is re-read first.
            RegistryKey oKEY = ReturnRegKey();

            oKEY.SetValue("INIFILENAME", RVal.iniFile);
            oKEY.SetValue("LOG_PATH", RVal.logPath);
            oKEY.SetValue("TOGGLE_IN_ALL_XLSX_EXPORTS", Convert.ToInt16(RVal.toggleInAllExports));
            oKEY.SetValue("EDIT_TABLE_DATA", Convert.ToInt16(RVal.editTableData));
            oKEY.SetValue("MERGE_EXCEL_SHEETS", Convert.ToInt16(RVal.mergeExcelSheets));
            oKEY.Close();
        }
        #endregion

        /// <summary>
        /// Läd den Pfad der gehandelten INI-Datei (<see cref="RegValues.iniFile"/>)
        /// </summary>
        /// <returns>INI-Pfad</returns>
        public string GetIniPath()
        {
            string file = "";
            string sModuleDataPath = "";
            // Needs the library object, so this cannot run before InitializeLicensing has created
            // it.
            DraveTraLib.GetDataPath(SharedConstants.RENRIMEX_CONST, ref sModuleDataPath);
            // Example: a data path "D:\data" and INI name "export.ini" give "D:\data\export.ini";
            // if the INI name is a rooted path, Path.Combine returns it unchanged.
            file = Path.Combine(sModuleDataPath, RVal.iniFile);

            // Existiert die INI-Datei?
            if (file.Trim().Length > 0 && !File.Exists(file))
            {
                return "";
            }

            return file;
        }

        /// <summary>
        /// Erstellt ein neues Config-Item
        /// </summary>
        /// <param name="sIniPath">Pfad zur INI-Datei</param>
        /// <param name="bConfigShowExcel">Excel-Sichtbarkeit wird gesetzt</param>
        /// <returns>Config-Objekt</returns>
        public Config CreateConfigObject(string sIniPath = "", bool bConfigShowExcel = true)
        {
            // Config Objekt erzeugen
            Config c = new Config(this, sIniPath);
            // The new object is not initialized from the INI file here; callers fill it
            // themselves, and ShowDialog is always off for objects created this way.
            c.ShowDialog = false;
            c.ShowExcel = bConfigShowExcel;

            // Bestehendes überschreiben
            config = c;
            return c;
        }

        /// <summary>
        /// Erstellt ein neues Config-Item für die Datei
        /// </summary>
        /// <param name="sConfigName">Name des INI-Abschnitts</param>
        /// <param name="sExcelTemplatePath">Pfad zur Excel-Vorlagendatei</param>
        /// <param name="sExcelWorksheetName">Name des Tabellenblatts</param>
        /// <param name="sOutputFilename">Dateiname der Ausgabe</param>
        /// <param name="sOutputPath">Ausgabepfad</param>
        /// <returns>Config-Item</returns>
        public ConfigExportItem CreateConfigExportItem(
            string sConfigName,
            string sExcelTemplatePath,
            string sExcelWorksheetName,
            string sOutputFilename,
            string sOutputPath,
            string sExportFolderSearchReplace,
            bool bUsePages,
            string sExportfilterProperty = "",
            string sExportfilterFilterValue = "",
            string sExportfilterLogics = "",
            string sExportfilterLogicalConnection = "",
            bool bFormatCondition = false,
            string sColor1 = "",
            string sColor2 = "",
            string sExtension = "",
            bool bOverwrite = false,
            bool bFileCheckIn = false,
            bool bDissolve = false,
            bool bBalloon = false,
            bool bAutofit = false,
            string sColAmount = "Menge",
            string sColBalloon = "Pos.",
            string sTransitions = "",
            bool bSetReference = false,
            string sPdmBomFilterPattern = "(.*?)",
            string sExportFormats = "",
            int iBomFilter = 0
            )
        {
            ConfigExportItem cCfgItem;

            // Forwards every argument in the same order, so a new parameter must be added in the
            // same position in both signatures; the defaults set amount column "Menge", balloon
            // column "Pos." and the pattern "(.*?)", which as a regular expression matches any
            // string.
            cCfgItem = new ConfigExportItem(
                sConfigName,   // INI Bereich / Name der Konfiguration
                sExcelTemplatePath, // Vorlage
                sExcelWorksheetName, // Sheetname
                sOutputFilename, // Dateiname
                sOutputPath, // Pfad
                sExportFolderSearchReplace,
                bUsePages,
                sExportfilterProperty,
                sExportfilterFilterValue,
                sExportfilterLogics,
                sExportfilterLogicalConnection,
                bFormatCondition,
                sColor1,
                sColor2,
                sExtension,
                bOverwrite,
                bFileCheckIn,
                bDissolve,
                bBalloon,
                bAutofit,
                sColAmount,
                sColBalloon,
                sTransitions
                ,
                bSetReference,
                sPdmBomFilterPattern,
                sExportFormats,
                iBomFilter
                );

            if (cCfgItem != null)
            {
                return cCfgItem;
            }

            return null;
        }

        /// <summary>
        /// Liest die Stücklisten (BOM, Schweißteilliste) des aktiven SOLIDWORKS Dokuments und exportiert sie
        /// </summary>
        /// <param name="sLog">Eine Zeile je exportierter Datei</param>
        /// <param name="sBomNames">Stücklistennamen (Komma getrennt) - leer: alle</param>
        /// <returns>True, wenn kein Fehler aufgetreten ist</returns>
        public bool ExportFromSOLIDWORKS(out string sLog, ref List<string> Errors, out string sStatus, string sBomNames, bool bClearLog)
        {
            sLog = "";
            sStatus = "";
            // Errors may already hold entries; only entries added during this call decide the
            // result, by comparing against this count at each return.
            int iErrors = Errors.Count;
            ModelDoc2 swModel = SwModel;   // bleibt das Dokument, auch wenn ein Referenzmodell geöffnet wird

            if (bClearLog)
            {
                WriteLog("ExportFromSOLIDWORKS", true, false);
            }

            // ForceRebuild3(false) rebuilds all levels, not only the top, before any table is
            // read.
            if (config.Rebuild)
            {
                swModel.ForceRebuild3(false);
            }

            // Example: "Parts, CutList1" gives ["Parts", "CutList1"]; an empty string gives no
            // names, which selects every BOM and cut-list feature. Matching against feature names
            // is exact and case-sensitive.
            string[] bomNames = sBomNames.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).ToArray();
            List<Feature> features = new List<Feature>();
            // Walks the whole top-level feature list once; features are processed in tree order.
            for (Feature feat = (Feature)swModel.FirstFeature(); feat != null; feat = (Feature)feat.GetNextFeature())
            {
                if ((feat.GetTypeName2() == "BomFeat" || feat.GetTypeName2() == "WeldmentCutListFeat") && (bomNames.Length == 0 || bomNames.Contains(feat.Name)))
                {
                    features.Add(feat);
                }
            }

            SplashProgress.ProgressOverlay progress = null;
            // The overlay exists only in user-interface mode and only when there is something to
            // process; the finally block closes it even when reading a table throws.
            if (Mode == VisibilityMode.USERINTERFACE && features.Count > 0)
            {
                progress = new SplashProgress.ProgressOverlay(0, features.Count, SwApp);
                progress.Show();
            }

            Dictionary<string, CTable> dictBomTables = new Dictionary<string, CTable>();
            try
            {
                foreach (Feature feat in features)
                {
                    CTable cTable = new CTable(this);
                    cTable.TableData = new CTableData();
                    cTable.TableData.ModelPath = swModel.GetPathName();
                    // A document without an active configuration yields an empty name rather than
                    // null.
                    cTable.TableData.ModelActiveConfig = swModel.ConfigurationManager.ActiveConfiguration?.Name ?? "";
                    cTable.TableData.SheetFormat = GetDrawingPaperSize(swModel);
                    ReadDocumentProperties(swModel, cTable.TableData.CustomProperties, cTable.TableData.ConfigProperties, cTable.TableData.SummaryInfos);

                    // Referenziertes Modell der Stückliste (Baugruppe: das Dokument selbst)
                    ModelDoc2 refModel = swModel;
                    // The cast to IModelDoc2 selects the SOLIDWORKS GetType returning the document
                    // type as an int, not object.GetType.
                    if (((IModelDoc2)swModel).GetType() == (int)swDocumentTypes_e.swDocDRAWING)
                    {
                        // Only BOM features name their referenced model; for cut lists and BOMs
                        // without one, the first drawing view that references a model is used.
                        string sRefModel = feat.GetTypeName2() == "BomFeat" ? ((BomFeature)feat.GetSpecificFeature2()).GetReferencedModelName() : "";
                        if (sRefModel == "")
                        {
                            View view = (View)((DrawingDoc)swModel).GetFirstView();
                            while (view != null && sRefModel == "")
                            {
                                sRefModel = view.GetReferencedModelName() ?? "";
                                view = (View)view.GetNextView();
                            }
                        }
                        // May open an unloaded assembly; if no model is found the result is null
                        // and the else branch below uses the drawing's own path.
                        refModel = cTable.GetReferencedModel(sRefModel);
                        // Balloons are collected from every view and note of the drawing, not only
                        // from views of the referenced model, and the same dictionary is filled
                        // for each table.
                        for (View view = (View)((DrawingDoc)swModel).GetFirstView(); view != null; view = (View)view.GetNextView())
                        {
                            for (Note note = (Note)view.GetFirstNote(); note != null; note = (Note)note.GetNext())
                            {
                                if (note.IsBomBalloon())
                                {
                                    // Key: die Komponente an der Silhouettenkante der Position, sonst der Name der Annotation
                                    Annotation annotation = (Annotation)note.GetAnnotation();
                                    // A null attachment list is treated as empty; only silhouette
                                    // edges are tried, and the first edge whose match is not null
                                    // wins.
                                    Component2 component = ((object[])annotation.GetAttachedEntities3() ?? new object[0]).OfType<SilhouetteEdge>()
                                        .Select(edge => FindMatchingComponent(annotation, edge)).FirstOrDefault(c => c != null);
                                    // Example key: "C:\p\bolt.sldprt|Default" for a matched
                                    // component; without one, the annotation name is the key. A
                                    // later balloon with the same key overwrites the earlier text.
                                    cTable.TableData.BomBalloons[component != null ? component.GetPathName() + "|" + component.ReferencedConfiguration : annotation.GetName()] = note.GetText();
                                }
                            }
                        }
                    }
                    if (refModel != null)
                    {
                        cTable.TableData.RefModelPath = refModel.GetPathName();
                        cTable.TableData.RefModelActiveConfigName = refModel.ConfigurationManager.ActiveConfiguration?.Name ?? "";
                        ReadDocumentProperties(refModel, cTable.TableData.RefDocCustomProperties, cTable.TableData.RefDocConfigProperties, cTable.TableData.RefDocSummaryInfos);
                    }
                    else
                    {
                        cTable.TableData.RefModelPath = swModel.GetPathName();
                    }

                    cTable.LoadIntoDataTable(feat, ref Errors);
                    cTable.Active = true;
                    // Tables are keyed by TableName, so a later table with the same name replaces
                    // the earlier one and the count does not grow.
                    dictBomTables[cTable.TableName] = cTable;

                    if (progress != null)
                    {
                        progress.Progress = dictBomTables.Count;
                    }
                }
            }
            finally
            {
                progress?.Close();
            }

            // With nothing collected, ExportFromAPI is skipped and sLog stays empty, which
            // InitWithSOLIDWORKS reports as no export.
            if (dictBomTables.Count == 0)
            {
                return Errors.Count == iErrors;
            }

            string sFiles;
            List<string> lExportErrors;
            // The drawing or assembly path is passed, not the referenced model path, even when a
            // reference was opened.
            ExportFromAPI(dictBomTables, out sFiles, out lExportErrors, out sStatus, swModel.GetPathName());
            Errors.AddRange(lExportErrors);
            // Example: "a.xlsx;b.pdf;" becomes "a.xlsx" and "b.pdf" on separate lines; empty
            // entries from trailing separators are dropped.
            sLog = string.Join("\r\n", sFiles.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries));

            return Errors.Count == iErrors;
        }

        /// <summary>
        /// Liest die benutzerdefinierten, konfigurationsspezifischen Eigenschaften und die Dateiinfos eines Modells
        /// </summary>
        private static void ReadDocumentProperties(ModelDoc2 model, CTableData.cProperties customProperties, Dictionary<string, CTableData.cProperties> configProperties, Dictionary<int, string> summaryInfos)
        {
            // The empty name comes first and addresses the file-level properties, which go into
            // customProperties; each configuration name then gets its own new set stored in
            // configProperties.
            foreach (string sConfig in new[] { "" }.Concat((string[])model.GetConfigurationNames() ?? new string[0]))
            {
                CTableData.cProperties properties = sConfig == "" ? customProperties : new CTableData.cProperties();
                CustomPropertyManager manager = model.Extension.get_CustomPropertyManager(sConfig);
                foreach (string sName in (string[])manager.GetNames() ?? new string[0])
                {
                    string sValue, sResolved;
                    // Only the resolved value is stored, so an expression such as a linked
                    // property is saved as its evaluated text.
                    manager.Get4(sName, false, out sValue, out sResolved);
                    properties.Properties[sName] = sResolved;
                }
                if (sConfig != "")
                {
                    configProperties[sConfig] = properties;
                }
            }

            // Reads one summary field per enum member, keyed by its integer value, so adding a
            // member to the enum adds a field here.
            foreach (int iField in Enum.GetValues(typeof(CTableData.SumInfoField_e)))
            {
                summaryInfos[iField] = model.get_SummaryInfo(iField);
            }
        }

        public partial class CTable
        {
            /// <summary>
            /// Das referenzierte Modell der Stückliste - eine noch nicht geladene Baugruppe wird geöffnet
            /// </summary>
            internal ModelDoc2 GetReferencedModel(string sPath)
            {
                // Opens the document only for a non-empty path that is not already open and whose
                // extension is ".sldasm" in any letter case; parts and drawings are never opened
                // here.
                if (!string.IsNullOrEmpty(sPath) && renriMex.SwApp.GetOpenDocumentByName(sPath) == null && Path.GetExtension(sPath).ToLower() == ".sldasm")
                {
                    OpenAssemblyDoc(sPath);
                }
                // Returns null when the document is still not open, for example an unloaded part.
                return (ModelDoc2)renriMex.SwApp.GetOpenDocumentByName(sPath);
            }
        }

        /// <summary>
        /// Exportiert die Stücklisten
        /// </summary>
        /// <param name="sINIPath">INI-Pfad</param>
        /// <param name="sBomNames">Stücklistennamen (Komma getrennt) - nur vorhandene werden verarbeitet</param>
        public void InitWithSOLIDWORKS(string sINIPath, ref List<string> Errors, out string sStatus, string sBomNames = "", bool bClearLog = false)
        {
            // Log entries are written before any check, so even a rejected call leaves a record.
            WriteLog("InitWithSOLIDWORKS", false, true);
            WriteLog("Start", true, true);

            sStatus = "";

            try
            {
                if (SwModel == null)
                {
                    Errors.Add("SOLIDWORKS Bauteil, Baugruppe oder Zeichnung nicht verfügbar");
                    return;
                }

                // Only drawings and assemblies pass; a part is rejected with the same message as a
                // missing document.
                if (((IModelDoc2)SwModel).GetType() != (int)swDocumentTypes_e.swDocDRAWING && ((IModelDoc2)SwModel).GetType() != (int)swDocumentTypes_e.swDocASSEMBLY)
                {
                    Errors.Add("SOLIDWORKS Bauteil, Baugruppe oder Zeichnung nicht verfügbar");
                    return;
                }

                // An unsaved document has an empty path and is rejected, since its path is stored
                // in every table.
                if (SwModel.GetPathName().Length == 0)
                {
                    Errors.Add("Bauteil, Baugruppe oder Zeichnung nicht gespeichert!");
                    return;
                }

                // Konfiguration lesen
                if (!ReadConfig(out sStatus, sINIPath))
                {
                    Errors.Add(sStatus);
                    return;
                }

                // Console runs never show the dialog or Excel, whatever the INI file sets.
                if (this.Mode == VisibilityMode.CONSOLE)
                {
                    config.ShowDialog = false;
                    config.ShowExcel = false;
                }

                string sLog;
                if (!ExportFromSOLIDWORKS(out sLog, ref Errors, out sStatus, sBomNames, bClearLog))
                {
                    // The message names the INI path that was used: the given one, or the resolved
                    // default when none was passed.
                    Errors.Add("Fehler beim Bauteilstücklisten-Export - Stückliste wird nach INI-Datei (" + (sINIPath == string.Empty ? GetIniPath() : sINIPath) + ") nicht erstellt:\r\n" + sStatus);
                }

                // An empty log also results when tables were read but no file names came back from
                // the export.
                if (sLog == string.Empty)
                {
                    WriteLog("Keine Stücklisten für das aktuelle SOLIDWORKS Modell " + SwModel.GetPathName() + " vorhanden - es wurden keine Stücklistenexports ausgeführt.", true, true);
                    sStatus = "Fertig. Es wurden keine Stücklisten exportiert.";
                }
                else
                {
                    // Counts the exported file lines; for example, a log of "a.xlsx" and "b.pdf"
                    // reports 2.
                    string[] sSplitLog = sLog.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

                    sStatus = "Fertig                                         " + sSplitLog.Count().ToString() + "* Stücklisten exportiert.";
                }
            }
            catch (Exception e)
            {
                // Any exception is added to Errors instead of being thrown, so callers must
                // inspect Errors to detect failure.
                Errors.Add("Die Stücklistenexport-Anfrage konnte nicht bearbeitet werden:\r\n" + e.Message);
            }
        }
    }
}
