/*
 * Edits an INI file of export profiles in a form. FormLoad finds the data folder, lists its .ini
 * files and parses the active one into sharedIni, trying UTF-8 first and UTF-16 second.
 * ReadIniFile then turns the parsed data into Configurations: one "Settings" entry plus one
 * profile per other section. Selecting an export in the list box validates the fields, saves the
 * controls into the previously shown profile (SaveExportDetails) and loads the new one into the
 * controls (FillExportDetails); _OldExportIndex ties these steps together. Ok copies the controls
 * back and writes every profile to the file. The name panel calls NameAlreadyTaken, AddNewExport
 * and FullyEnableControls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using IniParser;
using IniParser.Model;
using DraveTraLibrary;
using DraveTraLibrary.Interface;
using App.Profiles;
using StringLookup = StringTable.StringLookup;

namespace DraveTra.RenriMex
{
    public class frmSettings : Form
    {
        /// <summary>
        /// Pairs a display text with an arbitrary value; ToString returns Text, so list controls
        /// display the text.
        /// </summary>
        public class ComboboxItem
        {
            string m_Text;
            object m_Value;

            public string Text
            {
                get { return m_Text; }
                set { m_Text = value; }
            }

            public object Value
            {
                get { return m_Value; }
                set { m_Value = value; }
            }

            public override string ToString()
            {
                return Text;
            }
        }

        /// <summary>
        /// Parsed INI contents shared by the read and save paths. It stays null when neither
        /// encoding could be read, and Ok refuses to save in that case.
        /// </summary>
        IniData sharedIni;

        /// <summary>
        /// In-memory profiles. After ReadIniFile the first entry is named "Settings" and carries
        /// the global flags; the others match the list box entries by name.
        /// </summary>
        List<UserProfile> Configurations;
        /// <summary>
        /// List box index of the profile whose values the controls currently show. -1 means none,
        /// which makes SaveExportDetails skip its save and makes the selection handler treat any
        /// new selection as a change.
        /// </summary>
        int _OldExportIndex = 0;
        SetNameExtendForm _SetNameDlg;
        /// <summary>
        /// True between CellBeginEdit and CellEndEdit, so only a cell the user is actually editing
        /// is checked for an empty property name.
        /// </summary>
        bool _filterCellEditing;
        DraveTra.RenriMex.Kernel.BomExporter bomExporter;

        FileIniDataParser parser = new FileIniDataParser();
        /// <summary>
        /// Remembers which encoding read the file so that SaveIniFile writes it back in the same
        /// encoding.
        /// </summary>
        Encoding parserEncoding = System.Text.Encoding.GetEncoding("UTF-8");

        private IContainer components;
        private Button ButtonOk;
        private Button ButtonCancel;
        private Button buttonIniFolder;
        private TextBox textBoxDataPath;
        private GroupBox groupBoxDataPath;
        private OpenFileDialog openFileDialog;
        private GroupBox groupBoxCfgs;
        private CheckBox ckbMissingValuesInConfignameIgnore;
        private CheckBox ckbConfigNoCfgAll;
        private PictureBox pictureBoxInfoConfigNoCfgAll;
        private PictureBox pictureBoxInfoMissingValues;
        private ToolTip toolTip;
        private GroupBox groupBoxExports;
        private ListBox listBoxExport;
        private GroupBox groupBoxExportFolder;
        private TextBox textBoxExportFolder;
        private Button buttonExportFolder;
        private GroupBox groupBoxTemplate;
        private TextBox textBoxTemplateFile;
        private Button buttonTemplateBrowse;
        private PictureBox pictureBoxInfoTemplate;
        private PictureBox pictureBoxInfoExportFolder;
        private PictureBox pictureBoxInfoSheetWhole;
        private PictureBox pictureBoxInfoSheetPerItem;
        private RadioButton radioButtonSheetPerItem;
        private RadioButton radioButtonSheetWhole;
        private GroupBox groupBoxOutputName;
        private TextBox textBoxOutputName;
        private PictureBox pictureBoxInfoOutputName;
        private GroupBox groupBoxSheetName;
        private TextBox textBoxSheetName;
        private PictureBox pictureBoxInfoSheetName;
        private Button buttonRemoveExport;
        private Button buttonAddExport;
        private GroupBox groupBoxExportOptions;
        private FolderBrowserDialog folderBrowserDialog;
        private GroupBox groupBoxBomFilter;
        private DataGridView dataGridViewExportFilter;
        private Label labelExportFilter;
        private GroupBox groupBoxConfigFiles;
        private ComboBox comboBoxConfigFiles;
        private Label labelLogicalConnection;
        private ComboBox comboBoxLogicalConnection;
        private PictureBox pictureBoxInfoLogicalConnection;
        private PictureBox pictureBoxInfoUseColors;
        private CheckBox checkBoxUseColors;
        private Panel panelSecondColor;
        private Panel panelFirstColor;
        private ColorDialog colorDialog;
        private GroupBox groupBoxColors;
        private Label labelFirstColor;
        private Label labelSecondColor;
        private GroupBox groupBoxExistingFiles;
        private PictureBox pictureBoxInfoOverwriteMode;
        private ComboBox comboBoxOverwriteMode;
        internal Panel bottomBar;
        internal Panel bottomBarTopLine;
        internal Panel headerPanel;
        internal Label headerSubtitleLabel;
        internal Label headerTitleLabel;
        internal Panel headerBottomLine;
        internal Panel contentPanel;
        private RadioButton radioButtonAllComponents;
        private RadioButton radioButtonAssembliesOnly;
        private RadioButton radioButtonPartsOnly;
        private PictureBox pictureBoxInfoRowsToExport;
        private GroupBox groupBoxRowsToExport;
        private PictureBox pictureBoxInfoConfigCut;
        private CheckBox ckbConfigCut;
        private Label lblIniReadonly;
        private GroupBox groupBoxPdmSettings;
        private PictureBox pictureBoxInfoPdmSetReference;
        private PictureBox pictureBoxInfoPdmFileCheckIn;
        private CheckBox checkBoxPdmSetReference;
        private CheckBox checkBoxPdmFileCheckIn;
        private DataGridViewTextBoxColumn columnProperty;
        private DataGridViewTextBoxColumn columnValue;
        private DataGridViewComboBoxColumn columnLogic;
        private CheckBox checkBoxOverwrite;
        private Button buttonTransitions;
        private TextBox textBoxTransitions;
        private Button buttonClearTransitions;
        private Label labelBomFilterPattern;
        private CheckBox checkBoxDissolve;
        private PictureBox pictureBoxInfoDissolve;
        private TextBox textBoxBalloonColumn;
        private CheckBox checkBoxBalloon;
        private PictureBox pictureBoxInfoBalloon;
        private TextBox textBoxAmountColumn;
        private Label labelBalloonColumn;
        private Label labelAmountColumn;
        private Label labelHidden2;
        private ComboBox comboBoxHidden2;
        private Label labelHidden1;
        private ComboBox comboBoxHidden1;
        private ComboBox comboBoxBomFilterPattern;
        private DataGridView dataGridViewExportFormats;
        private Label labelExportFormats;
        private GroupBox groupBoxExportFormats;
        private DataGridViewCheckBoxColumn columnFormatActive;
        private DataGridViewTextBoxColumn columnFormat;
        private DataGridViewTextBoxColumn columnFormatFolder;

        /// <summary>
        /// Only stores the exporter; all loading happens in FormLoad when the Load event fires,
        /// after this field is set.
        /// </summary>
        public frmSettings(DraveTra.RenriMex.Kernel.BomExporter renriMex)
        {
            InitializeComponent();
            bomExporter = renriMex;
        }

        private void FormSettings_Load(object sender, EventArgs e)
        {
            FormLoad();
        }

        /// <summary>
        /// Runs again when the data folder or the chosen INI file changes. It rebuilds all state
        /// from disk, so unsaved edits in the controls are lost.
        /// </summary>
        private void FormLoad()
        {
            bool bEndProg = false;
            string sIni = "";
            string sFile = "";
            // Fills sFile by ref with the stored data folder; the folder list below reads it back
            // from the text box.
            bomExporter.DraveTraLib.GetDataPath(SharedConstants.RENRIMEX_CONST, ref sFile);
            Configurations = new List<UserProfile>();

            textBoxDataPath.Text = sFile;

            FillDirectoryIniFiles();

            sIni = bomExporter.GetIniPath();

            try
            {
                // A fresh parser with no spacing around '=' writes keys as key=value; text matched
                // by '%' is treated as a comment.
                parser = new FileIniDataParser();
                parser.Parser.Configuration.AssigmentSpacer = "";
                parser.Parser.Configuration.CommentRegex = new Regex("%");

                try
                {
                    // If reading as UTF-8 throws, the file is read again as UTF-16
                    // (Encoding.Unicode). If that also throws, sharedIni stays null and
                    // parserEncoding remains UTF-16.
                    parserEncoding = System.Text.Encoding.GetEncoding("UTF-8");
                    sharedIni = null;
                    sharedIni = parser.ReadFile(sIni, parserEncoding);
                }
                catch
                {

                    try
                    {
                        parserEncoding = System.Text.Encoding.Unicode;
                        sharedIni = parser.ReadFile(sIni, parserEncoding);
                    }
                    catch
                    {

                    }

                }

                FileInfo fInfo = new FileInfo(sIni);

                // A missing file or an unreadable one ends the load. The warning appears only in
                // interface mode, so a non-interactive run just skips the configuration setup.
                if (!fInfo.Exists || sharedIni == null)
                {
                    if (bomExporter.Mode == Kernel.BomExporter.VisibilityMode.USERINTERFACE)
                    {
                        System.Windows.Forms.MessageBox.Show(
                        string.Format(StringLookup.Get(276), sIni),
                        "CPWBom",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Warning);
                    }
                    bEndProg = true;
                }

                // FileInfo.IsReadOnly also returns true for a file that does not exist, so a
                // missing file likewise leaves the detail controls disabled.
                if (fInfo.IsReadOnly)
                {
                    PartiallyDisableControls();
                    lblIniReadonly.Text = StringLookup.Get(8274);
                }
                else
                {
                    PartiallyEnableControls();
                    lblIniReadonly.Text = "";
                }
            }
            catch
            {
                if (bomExporter.Mode == Kernel.BomExporter.VisibilityMode.USERINTERFACE)
                {
                    System.Windows.Forms.MessageBox.Show(
                    string.Format(@"Fehler in USBDrive: {0}.
Bitte {0} überprüfen!", sIni),
                    "CPWBom",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Warning);
                }
                bEndProg = true;
            }

            if (!bEndProg)
            {
                // The exporter only receives the new Config when Init succeeds; otherwise the
                // previous one stays and the settings group is disabled below.
                Config config = new Config(bomExporter, sIni);
                if (!config.Init())
                {
                    if (bomExporter.Mode == Kernel.BomExporter.VisibilityMode.USERINTERFACE)
                    {
                        System.Windows.Forms.MessageBox.Show(

                            @"Die Datei " + sIni + @" enthält keine gültigen Konfigurationen!",
                            "CPWBom",
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Warning
                            );
                    }
                    bEndProg = true;

                }
                else
                {
                    bomExporter.config = config;
                }
            }

            // Reset before the list is refilled, so no later save can write the old controls into
            // a profile at a stale index.
            _OldExportIndex = -1;
            listBoxExport.Items.Clear();
            if (!bEndProg)
            {
                try
                {
                    // Exceptions here, such as a missing Settings section or a non-numeric filter
                    // value, are only logged. The settings group is still enabled with whatever
                    // was loaded up to that point.
                    ReadIniFile();
                    FillTableConfigurations();
                }
                catch (Exception ex)
                {
                    bomExporter.WriteLog(@"Error: " + ex.Message, true, true);
                }
                groupBoxCfgs.Enabled = true;
            }
            else
            {
                groupBoxCfgs.Enabled = false;
            }

            // A new name panel is created as a child control on each load. Its centre follows from
            // integer halves; for a width of 753 and a panel width of 330 the panel starts at 376
            // - 165 = 211.
            _SetNameDlg = new SetNameExtendForm(this);
            Point center = new Point((this.Width / 2) - (_SetNameDlg.Width / 2), (this.Height / 2) - (_SetNameDlg.Height / 2));
            _SetNameDlg.Parent = this;
            _SetNameDlg.Location = center;
        }

        /// <summary>
        /// Turns sharedIni into UserProfile objects. A "Settings" profile is created first from
        /// three global flags, then one profile for each other section in file order.
        /// </summary>
        private void ReadIniFile()
        {
            string[] exportItemNames;
            UserProfile itemSettings = new UserProfile();
            itemSettings.Name = "Settings";

            // The flags are true only for the exact value "yes". A missing key yields null through
            // ?. and counts as false.
            if (sharedIni.Sections["Settings"].GetKeyData(StringLookup.Get(402))?.Value == "yes")
            {
                itemSettings.NoCfgAll = true;
            }
            else
            {
                itemSettings.NoCfgAll = false;
            }

            if (sharedIni.Sections["Settings"].GetKeyData(StringLookup.Get(596))?.Value == "yes")
            {
                itemSettings.IgnoreMissingValues = true;
            }
            else
            {
                itemSettings.IgnoreMissingValues = false;
            }

            if (sharedIni.Sections["Settings"].GetKeyData(StringLookup.Get(786))?.Value == "yes")
            {
                itemSettings.CfgCut = true;
            }
            else
            {
                itemSettings.CfgCut = false;
            }

            // The export list is derived from the section names, not from a stored key. For
            // sections Settings, A and B it becomes "A;B".
            itemSettings.ExportItems = string.Join(";", sharedIni.Sections.Where(section => section.SectionName != "Settings").Select(section => section.SectionName).ToArray());

            Configurations.Add(itemSettings);

            // With no export sections, the split yields one empty name; no section matches it, so
            // no profile is added.
            exportItemNames = itemSettings.ExportItems.Split(";".ToCharArray());
            string itemConfigurationName = "";
            for (int i = 0; i <= exportItemNames.GetUpperBound(0); i++)
            {
                itemConfigurationName = exportItemNames[i];
                itemSettings = new UserProfile();
                itemSettings.Name = itemConfigurationName;

                SectionData foundSection = null;
                if (sharedIni.Sections.Where(section => section.SectionName.Equals(itemConfigurationName)).Any())
                {
                    foundSection = sharedIni.Sections.Where(section => section.SectionName.Equals(itemConfigurationName)).First();
                }
                if (foundSection != null)
                {
                    foreach (KeyData currentKey in foundSection.Keys)
                    {
                        // The key name is lowercased before it is compared with the lookup
                        // strings. Keys that match none of the lookup strings are ignored, and
                        // their properties keep whatever the new UserProfile holds.
                        var key = currentKey.KeyName.ToLower();
                        if (key == StringLookup.Get(8862))
                        {
                            itemSettings.TemplatePath = currentKey.Value;
                        }
                        else if (key == StringLookup.Get(8942))
                        {
                            itemSettings.FileName = currentKey.Value;
                        }
                        else if (key == StringLookup.Get(8882))
                        {
                            itemSettings.WorkSheetName = currentKey.Value;
                        }
                        else if (key == StringLookup.Get(9002))
                        {
                            itemSettings.ExportFolder = currentKey.Value;
                        }
                        else if (key == StringLookup.Get(8902))
                        {
                            itemSettings.UsePages = currentKey.Value == "yes";
                        }
                        else if (key == StringLookup.Get(9030))
                        {
                            itemSettings.ExportfilterProperty = currentKey.Value;
                        }
                        else if (key == StringLookup.Get(9074))
                        {
                            itemSettings.ExportfilterFilterValue = currentKey.Value;
                        }
                        else if (key == StringLookup.Get(9124))
                        {
                            itemSettings.ExportfilterLogics = currentKey.Value;
                        }
                        else if (key == StringLookup.Get(9164))
                        {
                            // An empty value means 0. Any other value goes through
                            // Convert.ToInt16, which throws on non-numeric text and aborts the
                            // whole read into FormLoad's catch.
                            if (currentKey.Value == string.Empty)
                            {
                                itemSettings.ExportBomFilter = 0;
                            }
                            else
                            {
                                itemSettings.ExportBomFilter = Convert.ToInt16(currentKey.Value);
                            }
                        }
                        else if (key == StringLookup.Get(9266))
                        {
                            itemSettings.ExportfilterLogicalConnection = currentKey.Value;
                        }
                        else if (key == StringLookup.Get(9198))
                        {
                            itemSettings.FormatCondition = currentKey.Value == "yes";
                        }
                        else if (key == StringLookup.Get(9328))
                        {
                            itemSettings.Color1 = currentKey.Value;
                        }
                        else if (key == StringLookup.Get(9344))
                        {
                            itemSettings.Color2 = currentKey.Value;
                        }
                        else if (key == StringLookup.Get(9360))
                        {
                            itemSettings.OverwriteMode = currentKey.Value;
                        }
                        else if (key == StringLookup.Get(9426))
                        {
                            itemSettings.ColBalloon = currentKey.Value;
                        }
                        else if (key == StringLookup.Get(9382))
                        {
                            itemSettings.ColAmount = currentKey.Value;
                        }
                        else if (key == StringLookup.Get(9404))
                        {
                            itemSettings.Overwrite = currentKey.Value == "yes";
                        }
                        else if (key == StringLookup.Get(8922))
                        {
                            itemSettings.Dissolve = currentKey.Value == "yes";
                        }
                        else if (key == StringLookup.Get(9450))
                        {
                            itemSettings.Balloon = currentKey.Value == "yes";
                        }
                        else if (key == StringLookup.Get(9468))
                        {
                            itemSettings.PDM_FileCheckIn = currentKey.Value == "yes";
                        }
                        else if (key == StringLookup.Get(9232))
                        {
                            itemSettings.PDM_SetReference = currentKey.Value == "yes";
                        }
                        else if (key == StringLookup.Get(9500))
                        {
                            itemSettings.PdmTransitions = currentKey.Value;
                        }
                        else if (key == StringLookup.Get(9532))
                        {
                            itemSettings.PdmBomFilterPattern = currentKey.Value;
                        }
                        else if (key == StringLookup.Get(8972))
                        {
                            itemSettings.ExportFormats = currentKey.Value;
                        }
                    }
                    // A profile is added only when its section was found, so Configurations can
                    // hold fewer profiles than there are names.
                    Configurations.Add(itemSettings);
                }
            }

        }

        /// <summary>
        /// Feeds the "settings" entry (matched case-insensitively) into the three global checkboxes
        /// and every other name into the list, then shows the first export.
        /// </summary>
        private void FillTableConfigurations()
        {
            for (int i = 0; i <= Configurations.Count - 1; i++)
            {
                if (Configurations[i].Name.ToLower() != "settings")
                {
                    listBoxExport.Items.Add(Configurations[i].Name);
                }
                else
                {
                    ckbConfigNoCfgAll.Checked = Configurations[i].NoCfgAll;
                    ckbMissingValuesInConfignameIgnore.Checked = Configurations[i].IgnoreMissingValues;
                    ckbConfigCut.Checked = Configurations[i].CfgCut;
                }
            }
            if (listBoxExport.Items.Count > 0)
            {
                FillExportDetails((string)listBoxExport.Items[0]);
                // Set before SelectedIndex so that the selection handler sees an unchanged index
                // and returns without validating or saving.
                _OldExportIndex = 0;
                listBoxExport.SelectedIndex = 0;
            }
            else
            {
                // With no exports, the detail controls are disabled, but add and remove stay
                // enabled so the first export can still be created.
                listBoxExport.SelectedIndex = -1;
                _OldExportIndex = -1;
                PartiallyDisableControls(true);
            }
        }


        /// <summary>
        /// Loads the profile named sExportName into every detail control. If no profile has that
        /// name, the controls keep their current values.
        /// </summary>
        private void FillExportDetails(string sExportName)
        {
            UserProfile tc = null;

            for (int i = 0; i <= Configurations.Count - 1; i++)
            {
                tc = Configurations[i];

                if (tc.Name == sExportName)
                {
                    dataGridViewExportFilter.Rows.Clear();

                    // The three semicolon lists are parallel, one entry per filter row. An empty
                    // logic list becomes an array of nulls of the property count, so every row
                    // falls back to "Alle".
                    string[] filterProperties = tc.ExportfilterProperty.Split(';');
                    string[] filterValues = tc.ExportfilterFilterValue.Split(';');
                    string[] filterLogics = tc.ExportfilterLogics == string.Empty ? new string[filterProperties.Length] : tc.ExportfilterLogics.Split(';');

                    // Example: properties "A;B", values "1" and empty logics give the rows (A, 1,
                    // Alle) and (B, "", Alle).
                    for (int x = 0; x <= filterProperties.GetUpperBound(0); x++)
                    {
                        // Empty property entries are skipped, such as the one saved from the
                        // grid's blank new-row line, so they do not become rows.
                        if (filterProperties[x] != @"")
                        {
                            DataGridViewRow row = new DataGridViewRow();

                            int r = dataGridViewExportFilter.Rows.Add(row);

                            dataGridViewExportFilter.Rows[r].Cells[0].Value = filterProperties[x];
                            dataGridViewExportFilter.Rows[r].Cells[1].Value = x < filterValues.Length ? filterValues[x] : "";
                            dataGridViewExportFilter.Rows[r].Cells[2].Value = x >= filterLogics.Length || filterLogics[x] == null ? @"Alle" : filterLogics[x];
                        }
                    }

                    // An empty connection value falls back to the "all" item.
                    if (tc.ExportfilterLogicalConnection == "")
                    {
                        comboBoxLogicalConnection.SelectedItem = "all";
                    }
                    else
                    {
                        comboBoxLogicalConnection.SelectedItem = tc.ExportfilterLogicalConnection;
                    }
                    textBoxSheetName.Text = tc.WorkSheetName;
                    textBoxTemplateFile.Text = tc.TemplatePath;
                    textBoxOutputName.Text = tc.FileName;
                    textBoxExportFolder.Text = tc.ExportFolder;
                    textBoxTransitions.Text = tc.PdmTransitions;

                    // The pattern list is rebuilt on every fill, so the selection below always
                    // refers to these four entries.
                    comboBoxBomFilterPattern.Items.Clear();
                    comboBoxBomFilterPattern.Items.Add(StringLookup.Get(1348));
                    comboBoxBomFilterPattern.Items.Add(StringLookup.Get(9618));
                    comboBoxBomFilterPattern.Items.Add(StringLookup.Get(9656));
                    comboBoxBomFilterPattern.Items.Add(StringLookup.Get(9738));

                    bool found = false;
                    // The stored pattern is matched case-insensitively. If nothing matches, an
                    // empty pattern selects the first entry and any other value is shown as free
                    // text.
                    for (int j = 0; j < comboBoxBomFilterPattern.Items.Count; j++)
                    {
                        if (comboBoxBomFilterPattern.Items[j].ToString().ToLower().Equals(tc.PdmBomFilterPattern.ToLower()))
                        {
                            comboBoxBomFilterPattern.SelectedIndex = j;
                            found = true;
                            break;
                        }

                    }
                    if (!found)
                    {
                        if (tc.PdmBomFilterPattern == string.Empty)
                        {
                            comboBoxBomFilterPattern.SelectedIndex = 0;
                        }
                        else
                        {
                            comboBoxBomFilterPattern.Text = tc.PdmBomFilterPattern;
                        }
                    }
                    dataGridViewExportFormats.Rows.Clear();
                    // With no stored formats, two default rows are shown, both inactive and with
                    // an empty folder.
                    if (tc.ExportFormats == string.Empty || tc.ExportFormats == null)
                    {
                        dataGridViewExportFormats.Rows.Add(false, StringLookup.Get(9842), "");
                        dataGridViewExportFormats.Rows.Add(false, StringLookup.Get(9856), "");
                    }
                    else
                    {

                        List<string> usedFormats = new List<string>();

                        // Each entry has the form active|format|folder, and only the first entry
                        // per format name is kept. "True|X|a;False|X|b" yields one row.
                        // SaveExportDetails joins the fields with the string from
                        // StringLookup.Get(7610), so it must match the '|' used here for the
                        // values to survive a save and reload.
                        foreach (string exportFormat in tc.ExportFormats.Split(';'))
                        {
                            string[] exportFormatFields = exportFormat.Split('|');

                            if (!usedFormats.Contains(exportFormatFields[1]))
                            {
                                dataGridViewExportFormats.Rows.Add(Convert.ToBoolean(exportFormatFields[0]), exportFormatFields[1], exportFormatFields[2]);

                                usedFormats.Add(exportFormatFields[1]);
                            }
                        }
                    }

                    if (tc.UsePages)
                    {
                        radioButtonSheetPerItem.Checked = true;
                    }
                    else
                    {
                        radioButtonSheetWhole.Checked = true;
                    }

                    if (tc.FormatCondition)
                    {
                        checkBoxUseColors.Checked = true;
                    }
                    else
                    {
                        checkBoxUseColors.Checked = false;
                    }

                    if (tc.PDM_FileCheckIn)
                    {
                        checkBoxPdmFileCheckIn.Checked = true;
                    }
                    else
                    {
                        checkBoxPdmFileCheckIn.Checked = false;
                    }

                    if (tc.PDM_SetReference)
                    {
                        checkBoxPdmSetReference.Checked = true;
                    }
                    else
                    {
                        checkBoxPdmSetReference.Checked = false;
                    }

                    if (tc.Overwrite)
                    {
                        checkBoxOverwrite.Checked = true;
                    }
                    else
                    {
                        checkBoxOverwrite.Checked = false;
                    }

                    if (tc.Dissolve)
                    {
                        checkBoxDissolve.Checked = true;
                    }
                    else
                    {
                        checkBoxDissolve.Checked = false;
                    }

                    if (tc.Balloon)
                    {
                        checkBoxBalloon.Checked = true;
                    }
                    else
                    {
                        checkBoxBalloon.Checked = false;
                    }

                    textBoxAmountColumn.Text = tc.ColAmount;
                    textBoxBalloonColumn.Text = tc.ColBalloon;
                    // Set directly because CheckedChanged only fires when the value actually
                    // changes; an unchanged box would otherwise leave the text box in the wrong
                    // state.
                    textBoxAmountColumn.Enabled = checkBoxDissolve.Checked;
                    textBoxBalloonColumn.Enabled = checkBoxBalloon.Checked;

                    // Colours are stored as "r,g,b", such as "255,200,0". A component that is not
                    // a number, or that falls outside 0 to 255, throws and yields white; so does
                    // any count of parts other than three.
                    string[] rgb = tc.Color1.Split(',');
                    if (rgb.Length == 3)
                    {
                        try
                        {
                            int red = Convert.ToInt16(rgb[0]);
                            int green = Convert.ToInt16(rgb[1]);
                            int blue = Convert.ToInt16(rgb[2]);
                            panelFirstColor.BackColor = Color.FromArgb(red, green, blue);
                        }
                        catch
                        {
                            panelFirstColor.BackColor = Color.White;
                        }
                    }
                    else
                    {
                        panelFirstColor.BackColor = Color.White;
                    }

                    rgb = tc.Color2.Split(',');
                    if (rgb.Length == 3)
                    {
                        try
                        {
                            int red = Convert.ToInt16(rgb[0]);
                            int green = Convert.ToInt16(rgb[1]);
                            int blue = Convert.ToInt16(rgb[2]);
                            panelSecondColor.BackColor = Color.FromArgb(red, green, blue);
                        }
                        catch
                        {
                            panelSecondColor.BackColor = Color.White;
                        }
                    }
                    else
                    {
                        panelSecondColor.BackColor = Color.White;
                    }

                    // 1 selects parts only, 2 selects assemblies only, and any other number
                    // selects all components. SaveExportDetails writes the same codes back.
                    switch (tc.ExportBomFilter)
                    {
                        case 1:
                            radioButtonPartsOnly.Checked = true;
                            break;
                        case 2:
                            radioButtonAssembliesOnly.Checked = true;
                            break;
                        default:
                            radioButtonAllComponents.Checked = true;
                            break;
                    }

                    if (tc.OverwriteMode == StringLookup.Get(9870))
                    {
                        comboBoxOverwriteMode.SelectedIndex = 0;
                    }
                    else if (tc.OverwriteMode == "Revision")
                    {
                        comboBoxOverwriteMode.SelectedIndex = 1;
                    }
                    else if (tc.OverwriteMode == StringLookup.Get(9884))
                    {
                        comboBoxOverwriteMode.SelectedIndex = 2;
                    }
                    else if (tc.OverwriteMode == string.Empty)
                    {
                        comboBoxOverwriteMode.SelectedIndex = 1;
                    }
                    else
                    {
                        int index = comboBoxOverwriteMode.Items.Add(tc.OverwriteMode);
                        comboBoxOverwriteMode.SelectedIndex = index;
                    }
                }
            }
        }

        /// <summary>
        /// Order matters: validate, save into the profile at the old index, then move the index and
        /// fill. Saving after the index update would write the old values into the new profile.
        /// </summary>
        private void ListBoxExport_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBoxExport.SelectedIndex == _OldExportIndex)
            {
                return;
            }


            if (!ValidateFields())
            {
                listBoxExport.SelectedIndex = _OldExportIndex;
                return;
            }


            SaveExportDetails();

            _OldExportIndex = listBoxExport.SelectedIndex;
            FillExportDetails((string)listBoxExport.SelectedItem);
        }

        /// <summary>
        /// Writes the controls into the profile at _OldExportIndex, not the current selection,
        /// because during a selection change the list already shows the new item.
        /// </summary>
        private void SaveExportDetails()
        {
            string sExportName = "";
            int index = -1;

            // No profile is shown, or the index is out of range after a removal, so there is
            // nothing to save.
            if (_OldExportIndex == -1 || _OldExportIndex >= listBoxExport.Items.Count)
            {
                return;
            }

            sExportName = (string)listBoxExport.Items[_OldExportIndex];

            UserProfile tc = null;

            for (int i = 0; i <= Configurations.Count - 1; i++)
            {

                if (Configurations[i].Name == sExportName)
                {
                    tc = Configurations[i];
                    index = i;
                    break;
                }

            }

            tc.PdmBomFilterPattern = comboBoxBomFilterPattern.Text;
            tc.TemplatePath = textBoxTemplateFile.Text;
            tc.FileName = textBoxOutputName.Text;
            tc.WorkSheetName = textBoxSheetName.Text;
            tc.ExportFolder = textBoxExportFolder.Text;
            tc.PDM_FileCheckIn = checkBoxPdmFileCheckIn.Checked;
            tc.PDM_SetReference = checkBoxPdmSetReference.Checked;
            tc.Overwrite = checkBoxOverwrite.Checked;
            tc.Dissolve = checkBoxDissolve.Checked;
            tc.Balloon = checkBoxBalloon.Checked;
            tc.ColAmount = textBoxAmountColumn.Text;
            tc.ColBalloon = textBoxBalloonColumn.Text;
            tc.PdmTransitions = textBoxTransitions.Text;

            // Every grid row is included, including the blank new-row line. Its empty property is
            // dropped again on the next fill.
            string[] filterProperties = new string[dataGridViewExportFilter.Rows.Count];
            string[] filterValues = new string[dataGridViewExportFilter.Rows.Count];
            string[] filterLogics = new string[dataGridViewExportFilter.Rows.Count];

            for (int i = 0; i < dataGridViewExportFilter.Rows.Count; i++)
            {
                DataGridViewRow row = dataGridViewExportFilter.Rows[i];

                // FormattedValue is used so that an empty logic cell yields its display text
                // "Alle" instead of null.
                filterProperties[i] = row.Cells[0].FormattedValue.ToString();
                filterValues[i] = row.Cells[1].FormattedValue.ToString();
                filterLogics[i] = row.Cells[2].FormattedValue.ToString();
            }
            tc.ExportfilterProperty = string.Join(";", filterProperties);
            tc.ExportfilterFilterValue = string.Join(";", filterValues);
            tc.ExportfilterLogics = string.Join(";", filterLogics);
            tc.ExportfilterLogicalConnection = comboBoxLogicalConnection.Text;

            int i2;
            List<string> exportFormats = new List<string>();

            for (i2 = 0; i2 < dataGridViewExportFormats.Rows.Count; i2++)
            {
                DataGridViewRow row = dataGridViewExportFormats.Rows[i2];

                // The checkbox cell formats as True or False, which Convert.ToBoolean in
                // FillExportDetails reads back.
                exportFormats.Add(row.Cells[0].FormattedValue.ToString() + StringLookup.Get(7610) + row.Cells[1].FormattedValue.ToString() + StringLookup.Get(7610) + row.Cells[2].FormattedValue.ToString());
            }
            tc.ExportFormats = string.Join(";", exportFormats.ToArray());

            tc.FormatCondition = checkBoxUseColors.Checked;

            // Stored as "R,G,B" decimal bytes; white becomes "255,255,255".
            tc.Color1 = string.Format(@"{0},{1},{2}", panelFirstColor.BackColor.R, panelFirstColor.BackColor.G, panelFirstColor.BackColor.B);
            tc.Color2 = string.Format(@"{0},{1},{2}", panelSecondColor.BackColor.R, panelSecondColor.BackColor.G, panelSecondColor.BackColor.B);

            // The default branch covers the extra item that FillExportDetails appended for an
            // unrecognised stored mode.
            switch (comboBoxOverwriteMode.SelectedIndex)
            {
                case 0:
                    {
                        tc.OverwriteMode = StringLookup.Get(9870);
                        break;
                    }
                case 1:
                    {
                        tc.OverwriteMode = "Revision";
                        break;
                    }
                case 2:
                    {
                        tc.OverwriteMode = StringLookup.Get(9884);
                        break;
                    }
                default:
                    {
                        tc.OverwriteMode = comboBoxOverwriteMode.Items[comboBoxOverwriteMode.SelectedIndex].ToString();
                        break;
                    }
            }

            if (radioButtonSheetWhole.Checked)
            {
                tc.UsePages = false;
            }
            else
            {
                tc.UsePages = true;
            }

            if (radioButtonPartsOnly.Checked)
            {
                tc.ExportBomFilter = 1;
            }
            else if (radioButtonAssembliesOnly.Checked)
            {
                tc.ExportBomFilter = 2;
            }
            else
            {
                tc.ExportBomFilter = 0;
            }

            if (index > -1)
            {
                Configurations[index] = tc;
            }
        }

        /// <summary>
        /// Copies the three global checkboxes into the first entry named "settings" (matched
        /// case-insensitively). It does nothing if there is no such entry.
        /// </summary>
        private void SaveGlobalSettings()
        {
            for (int i = 0; i <= Configurations.Count - 1; i++)
            {
                if (Configurations[i].Name.ToLower() == "settings")
                {
                    Configurations[i].NoCfgAll = ckbConfigNoCfgAll.Checked;
                    Configurations[i].IgnoreMissingValues = ckbMissingValuesInConfignameIgnore.Checked;
                    Configurations[i].CfgCut = ckbConfigCut.Checked;
                    return;
                }
            }
        }

        /// <summary>
        /// Only SaveIniFile writes to disk, so closing here discards every edit made since the last
        /// Ok.
        /// </summary>
        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The main groups are disabled so that only the name panel is usable; the panel re-enables
        /// them through FullyEnableControls when it closes.
        /// </summary>
        private void buttonAddExport_Click(object sender, EventArgs e)
        {
            FullyDisableControls();
            _SetNameDlg.BringToFront();
            _SetNameDlg.Show();
        }

        public void FullyDisableControls()
        {
            groupBoxCfgs.Enabled = false;
            groupBoxExports.Enabled = false;
            groupBoxBomFilter.Enabled = false;
            ButtonOk.Enabled = false;
        }

        public void FullyEnableControls()
        {
            groupBoxCfgs.Enabled = true;
            groupBoxExports.Enabled = true;
            groupBoxBomFilter.Enabled = true;
            ButtonOk.Enabled = true;
        }

        /// <summary>
        /// true keeps add and remove usable while everything else is locked, which is what an empty
        /// export list needs.
        /// </summary>
        public void PartiallyDisableControls(bool bEnableExportAddRemove = false)
        {
            groupBoxTemplate.Enabled = false;
            groupBoxOutputName.Enabled = false;
            groupBoxSheetName.Enabled = false;
            groupBoxExportFolder.Enabled = false;
            groupBoxExportOptions.Enabled = false;
            groupBoxExistingFiles.Enabled = false;

            if (bEnableExportAddRemove)
            {
                buttonAddExport.Enabled = true;
                buttonRemoveExport.Enabled = true;
            }
            else
            {
                buttonAddExport.Enabled = false;
                buttonRemoveExport.Enabled = false;
            }

            groupBoxBomFilter.Enabled = false;
            ckbConfigNoCfgAll.Enabled = false;
            ckbMissingValuesInConfignameIgnore.Enabled = false;
            ckbConfigCut.Enabled = false;
            ButtonOk.Enabled = false;
            groupBoxPdmSettings.Enabled = false;
        }

        public void PartiallyEnableControls()
        {
            groupBoxTemplate.Enabled = true;
            groupBoxOutputName.Enabled = true;
            groupBoxSheetName.Enabled = true;
            groupBoxExportFolder.Enabled = true;
            groupBoxExportOptions.Enabled = true;
            groupBoxExistingFiles.Enabled = true;
            buttonAddExport.Enabled = true;
            buttonRemoveExport.Enabled = true;

            groupBoxBomFilter.Enabled = true;
            ckbConfigNoCfgAll.Enabled = true;
            ckbMissingValuesInConfignameIgnore.Enabled = true;
            ckbConfigCut.Enabled = true;
            ButtonOk.Enabled = true;

            // The PDM group is enabled only when SwApp is null; otherwise it keeps its current
            // state, which starts out disabled.
            if (bomExporter.SwApp == null)
            {
                groupBoxPdmSettings.Enabled = true;
            }
        }


        /// <summary>
        /// Compares the name exactly (case-sensitively) with the list box entries. If reading the
        /// list throws, the name counts as free.
        /// </summary>
        public bool NameAlreadyTaken(string sName)
        {
            bool retVal = false;
            try
            {
                for (int nExportIndex = 0; nExportIndex <= listBoxExport.Items.Count - 1; nExportIndex++)
                {

                    if (listBoxExport.Items[nExportIndex].ToString() == sName)
                    {
                        retVal = true;
                        break;
                    }
                }
            }
            catch
            {
                return false;
            }
            return retVal;
        }

        /// <summary>
        /// Creates a profile with default values and appends it after all existing entries, so the
        /// indices of earlier list items do not change.
        /// </summary>
        public void AddNewExport(string sName)
        {
            UserProfile item = new UserProfile();

            item.Name = sName;
            item.TemplatePath = StringLookup.Get(9934);
            item.FileName = StringLookup.Get(10012);
            item.WorkSheetName = StringLookup.Get(10054);
            item.ExportFolder = StringLookup.Get(10144);
            item.UsePages = true;
            item.ExportfilterFilterValue = "";
            item.ExportfilterProperty = "";
            item.ExportfilterLogics = "";
            item.ExportfilterLogicalConnection = @"all";
            item.OverwriteMode = @"Revision";
            item.PDM_FileCheckIn = false;
            item.PDM_SetReference = false;
            item.Overwrite = false;
            item.Dissolve = false;
            item.Balloon = false;
            item.ColAmount = StringLookup.Get(1322);
            item.ColBalloon = StringLookup.Get(1336);
            item.PdmTransitions = "";
            item.PdmBomFilterPattern = StringLookup.Get(1348);

            Configurations.Add(item);
            listBoxExport.Items.Add(sName);

            // Must run before the reset below: it saves the edits of the export shown until now,
            // while _OldExportIndex still points at it.
            SaveExportDetails();
            _OldExportIndex = -1;
            FillExportDetails(sName);
            PartiallyEnableControls();
            // Raises the selection handler. Because _OldExportIndex is -1, the new profile's
            // fields are validated but nothing is saved. If validation fails, the selection goes
            // back to -1 and the handler returns on its second call.
            listBoxExport.SelectedIndex = listBoxExport.Items.Count - 1;
        }

        /// <summary>
        /// Removes the first profile and the first list entry whose names match case-insensitively.
        /// </summary>
        private void RemoveExport(string sName)
        {
            UserProfile item = null;

            for (int nExportIndex = 0; nExportIndex <= Configurations.Count - 1; nExportIndex++)
            {
                item = Configurations[nExportIndex];

                if (item.Name.ToLower() == (sName.ToLower()))
                {
                    Configurations.Remove(item);
                    break;
                }
            }

            for (int nExportIndex = 0; nExportIndex <= listBoxExport.Items.Count - 1; nExportIndex++)
            {

                if (listBoxExport.Items[nExportIndex].ToString().ToLower() == sName.ToLower())
                {
                    // Reset first, so that no selection change during the removal saves the
                    // controls into a shifted index.
                    _OldExportIndex = -1;
                    listBoxExport.Items.Remove(listBoxExport.Items[nExportIndex]);
                    break;
                }
            }

            // Selecting the first remaining entry goes through the selection handler, which saves
            // nothing because the index is -1. The explicit fill then makes sure that entry's
            // values are shown.
            if (listBoxExport.Items.Count > 0)
            {
                listBoxExport.SelectedIndex = 0;
                FillExportDetails(listBoxExport.SelectedItem.ToString());
            }

        }

        private void buttonRemoveExport_Click(object sender, EventArgs e)
        {
            string sExportName = "";

            if (listBoxExport.SelectedIndex > -1)
            {
                sExportName = listBoxExport.SelectedItem.ToString();

                // Removal happens only after the user answers Yes.
                if (MessageBox.Show(string.Format(@"Remove '{0}' configuration naming rules?", sExportName), StringLookup.Get(202), MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    RemoveExport(listBoxExport.SelectedItem.ToString());
                }
            }
        }

        private void buttonTemplateBrowse_Click(object sender, EventArgs e)
        {
            // The data path text is treated as a file path, so its parent folder is taken; a path
            // ending in a separator yields the folder itself.
            string _dixPath = new FileInfo(textBoxDataPath.Text).Directory.FullName;
            string selFile = "";
            bool isValidPath = true;
            FileInfo templateFile = null;

            _dixPath = _dixPath + @"\";

            openFileDialog.Filter = @"Microsoft Excel (*.xls;*.xlsx)|*.xls;*.xlsx|(*.*)|*.*";
            openFileDialog.Multiselect = false;

            // FileInfo throws on an empty path or invalid characters, and the dialog then starts
            // in the data folder with bom.xlsx suggested.
            try
            {
                templateFile = new FileInfo(textBoxTemplateFile.Text);
            }
            catch
            {
                isValidPath = false;
            }

            if (isValidPath)
            {
                if (templateFile.Exists)
                {
                    openFileDialog.InitialDirectory = templateFile.Directory.FullName;
                    openFileDialog.FileName = templateFile.Name;
                }
                else
                {
                    openFileDialog.InitialDirectory = _dixPath;
                    openFileDialog.FileName = @"bom.xlsx";
                }
            }
            else
            {
                openFileDialog.InitialDirectory = _dixPath;
                openFileDialog.FileName = @"bom.xlsx";
            }

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                selFile = openFileDialog.FileName;

                // Only a file that exists is accepted into the template box.
                if (File.Exists(selFile))
                {
                    textBoxTemplateFile.Text = selFile;
                }
            }
        }

        /// <summary>
        /// Lists the .ini files in the data folder (extension matched case-insensitively) and
        /// preselects the file recorded in bomExporter.RVal.iniFile, or the first file when none
        /// matches. Changing the selection can raise comboBoxConfigFiles_SelectedValueChanged,
        /// which reloads the form when the name differs from the stored one.
        /// </summary>
        private void FillDirectoryIniFiles()
        {
            DirectoryInfo dirInfo = new DirectoryInfo(textBoxDataPath.Text);

            if (Directory.Exists(textBoxDataPath.Text))
            {

                comboBoxConfigFiles.Items.Clear();
                foreach (FileSystemInfo fsInfo in dirInfo.GetFileSystemInfos())
                {
                    if (fsInfo.Attributes != FileAttributes.Directory)
                    {
                        string sNameOnly = fsInfo.Name;

                        if (fsInfo.Extension.ToLower() == @".ini")
                        {
                            int index = comboBoxConfigFiles.Items.Add(sNameOnly);
                            if (bomExporter.RVal.iniFile == sNameOnly)
                            {
                                comboBoxConfigFiles.SelectedIndex = index;
                            }
                        }
                    }
                }

                if (comboBoxConfigFiles.Items.Count > 0 && comboBoxConfigFiles.SelectedIndex == -1)
                {
                    comboBoxConfigFiles.SelectedIndex = 0;
                }
            }
        }

        private void ButtonIniFolder_Click(object sender, EventArgs e)
        {
            // The starting folder is the folder part of a fixed parameter path under the common
            // application data folder. If that folder is missing, the dialog starts in the user's
            // documents.
            string sInitialDir = new FileInfo(string.Format(@"{0}\DraveTra\parameter\export_landscapemanager_parameter.ini", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData))).Directory.FullName;
            string selPath = "";

            sInitialDir = sInitialDir + @"\";

            cDialog_FolderSelect fb = new cDialog_FolderSelect();

            if (String.IsNullOrEmpty(sInitialDir) == true || Directory.Exists(sInitialDir) == false)
            {
                fb.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
            else
            {
                fb.InitialDirectory = sInitialDir;
            }

            fb.Title = StringLookup.Get(10628);

            if (fb.ShowDialog(this.Handle))
            {
                selPath = fb.FileName;

                if (Directory.Exists(selPath))
                {
                    // The text box and file list are updated only if the exporter accepts the new
                    // data folder; the form is then fully reloaded from it.
                    if (bomExporter.DraveTraLib.SetDataPath(SharedConstants.RENRIMEX_CONST, selPath) == true)
                    {
                        textBoxDataPath.Text = selPath;
                        FillDirectoryIniFiles();
                        FormLoad();
                        if (comboBoxConfigFiles.Items.Count > 0)
                        {
                            this.groupBoxCfgs.Enabled = true;
                        }
                    }
                }
            }
        }

        private void ButtonExportFolder_Click(object sender, EventArgs e)
        {
            DirectoryInfo _dixPath = null;
            bool isValidPath = true;

            // An invalid path in the text box throws here, and the dialog then starts in the
            // user's documents instead.
            try
            {
                _dixPath = new DirectoryInfo(textBoxExportFolder.Text);

            }
            catch
            {
                isValidPath = false;
            }

            string selPath = null;

            cDialog_FolderSelect fb = new cDialog_FolderSelect();

            fb.Title = StringLookup.Get(10684);

            if (isValidPath)
            {
                if (_dixPath.Exists)
                {
                    fb.InitialDirectory = _dixPath.FullName;
                }
                else
                {
                    fb.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
            }
            else
            {
                fb.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }

            if (fb.ShowDialog(this.Handle))
            {
                selPath = fb.FileName;

                if (Directory.Exists(selPath))
                {
                    textBoxExportFolder.Text = selPath;
                }
            }
        }

        /// <summary>
        /// Every failing check appends its message to one text, and a single message box shows them
        /// all. Returns false if any check failed.
        /// </summary>
        private bool ValidateFields()
        {
            bool result = true;
            string sErrText = StringLookup.Get(10728);
            string sDataPath = textBoxDataPath.Text;
            FileInfo fInfo = new FileInfo(sDataPath);
            // For data path C:\data this gives C:\data\, the value put in for the first
            // placeholder in the template path.
            sDataPath = fInfo.FullName + Path.DirectorySeparatorChar;

            if (textBoxTemplateFile.Text != "")
            {
                // The template path is checked after two substitutions: one lookup string is
                // replaced by the data folder and another by the directory separator. Only the
                // resulting path has to exist.
                if (!File.Exists(textBoxTemplateFile.Text.Replace(StringLookup.Get(1572), sDataPath).Replace(StringLookup.Get(1606), Path.DirectorySeparatorChar.ToString())))
                {
                    result = false;
                    sErrText += StringLookup.Get(10820);
                }
            }
            else
            {
                result = false;
                sErrText += StringLookup.Get(10888);
            }

            // Folders whose lowercased path contains ":\dravetra\" skip the folder check entirely.
            if (!this.textBoxExportFolder.Text.ToLower().Contains(@":\dravetra\"))
            {
                try
                {
                    // A missing folder is created. An empty text is not created and then fails the
                    // existence check below.
                    if (!Directory.Exists(textBoxExportFolder.Text) && textBoxExportFolder.Text != string.Empty)
                    {
                        Directory.CreateDirectory(textBoxExportFolder.Text);
                    }

                    if (!Directory.Exists(textBoxExportFolder.Text))
                    {
                        result = false;
                        sErrText += StringLookup.Get(10972);
                    }
                }
                catch (Exception ex)
                {
                    bomExporter.WriteLog(ex.Message, true, true);
                }
            }

            if (!result)
            {
                MessageBox.Show(sErrText, StringLookup.Get(202), MessageBoxButtons.OK);
            }

            return result;
        }

        /// <summary>
        /// Writes every profile into sharedIni, then drops sections that are no longer listed and
        /// writes the file. The flags are stored as "yes", or as the string from
        /// StringLookup.Get(5718) when false.
        /// </summary>
        private void SaveIniFile()
        {
            UserProfile tc = null;
            string sExportItems = "";

            for (int i2 = 0; i2 <= Configurations.Count - 1; i2++)
            {
                tc = Configurations[i2];

                if (tc.Name != "")
                {
                    if (tc.Name.ToLower() == "settings")
                    {
                        if (tc.NoCfgAll)
                        {
                            sharedIni.Sections["Settings"][StringLookup.Get(402)] = "yes";
                        }
                        else
                        {
                            sharedIni.Sections["Settings"][StringLookup.Get(402)] = StringLookup.Get(5718);
                        }

                        if (tc.IgnoreMissingValues)
                        {
                            sharedIni.Sections["Settings"][StringLookup.Get(596)] = "yes";
                        }
                        else
                        {
                            sharedIni.Sections["Settings"][StringLookup.Get(596)] = StringLookup.Get(5718);
                        }

                        if (tc.CfgCut)
                        {
                            sharedIni.Sections["Settings"][StringLookup.Get(786)] = "yes";
                        }
                        else
                        {
                            sharedIni.Sections["Settings"][StringLookup.Get(786)] = StringLookup.Get(5718);
                        }

                        for (int i = 0; i <= listBoxExport.Items.Count - 1; i++)
                        {
                            sExportItems += listBoxExport.Items[i].ToString();
                            if (i != listBoxExport.Items.Count - 1)
                            {
                                sExportItems += ";";
                            }
                        }
                        sharedIni.Sections["Settings"][StringLookup.Get(804)] = sExportItems;
                    }
                    else
                    {
                        // A section is created on first save of a newly added export; existing
                        // sections are updated key by key.
                        if (!sharedIni.Sections.ContainsSection(tc.Name))
                            sharedIni.Sections.AddSection(tc.Name);

                        if (tc.UsePages)
                        {
                            sharedIni.Sections[tc.Name][StringLookup.Get(2396)] = "yes";
                        }
                        else
                        {
                            sharedIni.Sections[tc.Name][StringLookup.Get(2396)] = StringLookup.Get(5718);
                        }

                        if (tc.PDM_FileCheckIn)
                        {
                            sharedIni.Sections[tc.Name][StringLookup.Get(2574)] = "yes";
                        }
                        else
                        {
                            sharedIni.Sections[tc.Name][StringLookup.Get(2574)] = StringLookup.Get(5718);
                        }

                        if (tc.PDM_SetReference)
                        {
                            sharedIni.Sections[tc.Name][StringLookup.Get(2606)] = "yes";
                        }
                        else
                        {
                            sharedIni.Sections[tc.Name][StringLookup.Get(2606)] = StringLookup.Get(5718);
                        }

                        if (tc.Overwrite)
                        {
                            sharedIni.Sections[tc.Name][StringLookup.Get(2674)] = "yes";
                        }
                        else
                        {
                            sharedIni.Sections[tc.Name][StringLookup.Get(2674)] = StringLookup.Get(5718);
                        }

                        if (tc.Dissolve)
                        {
                            sharedIni.Sections[tc.Name][StringLookup.Get(2696)] = "yes";
                        }
                        else
                        {
                            sharedIni.Sections[tc.Name][StringLookup.Get(2696)] = StringLookup.Get(5718);
                        }

                        if (tc.Balloon)
                        {
                            sharedIni.Sections[tc.Name][StringLookup.Get(2716)] = "yes";
                        }
                        else
                        {
                            sharedIni.Sections[tc.Name][StringLookup.Get(2716)] = StringLookup.Get(5718);
                        }

                        if (tc.FormatCondition)
                        {
                            sharedIni.Sections[tc.Name][StringLookup.Get(2640)] = "yes";
                        }
                        else
                        {
                            sharedIni.Sections[tc.Name][StringLookup.Get(2640)] = StringLookup.Get(5718);
                        }

                        sharedIni.Sections[tc.Name][StringLookup.Get(2774)] = tc.ColBalloon;
                        sharedIni.Sections[tc.Name][StringLookup.Get(2752)] = tc.ColAmount;
                        sharedIni.Sections[tc.Name][StringLookup.Get(3026)] = tc.Color1;
                        sharedIni.Sections[tc.Name][StringLookup.Get(3042)] = tc.Color2;
                        sharedIni.Sections[tc.Name][StringLookup.Get(11048)] = tc.PdmTransitions;
                        sharedIni.Sections[tc.Name][StringLookup.Get(11080)] = tc.PdmBomFilterPattern;
                        sharedIni.Sections[tc.Name][StringLookup.Get(2830)] = tc.ExportfilterProperty;
                        sharedIni.Sections[tc.Name][StringLookup.Get(2874)] = tc.ExportfilterFilterValue;
                        sharedIni.Sections[tc.Name][StringLookup.Get(2986)] = tc.ExportfilterLogics;
                        sharedIni.Sections[tc.Name][StringLookup.Get(2924)] = tc.ExportfilterLogicalConnection;
                        sharedIni.Sections[tc.Name][StringLookup.Get(3094)] = tc.ExportBomFilter.ToString();

                        // These four keys are written when the value is non-empty or the key
                        // already exists. An empty value therefore clears an existing key but
                        // never adds a new empty one.
                        if (tc.ExportFolder != "" || sharedIni.Sections[tc.Name].ContainsKey(StringLookup.Get(2140)))
                        {
                            sharedIni.Sections[tc.Name][StringLookup.Get(2140)] = tc.ExportFolder;
                        }
                        if (tc.WorkSheetName != "" || sharedIni.Sections[tc.Name].ContainsKey(StringLookup.Get(2120)))
                        {
                            sharedIni.Sections[tc.Name][StringLookup.Get(2120)] = tc.WorkSheetName;
                        }
                        if (tc.TemplatePath != "" || sharedIni.Sections[tc.Name].ContainsKey(StringLookup.Get(1362)))
                        {
                            sharedIni.Sections[tc.Name][StringLookup.Get(1362)] = tc.TemplatePath;
                        }
                        if (tc.FileName != "" || sharedIni.Sections[tc.Name].ContainsKey(StringLookup.Get(1882)))
                        {
                            sharedIni.Sections[tc.Name][StringLookup.Get(1882)] = tc.FileName;
                        }

                        // An empty mode is saved as "Revision", matching how FillExportDetails
                        // reads an empty mode.
                        if (tc.OverwriteMode == "")
                        {
                            sharedIni.Sections[tc.Name][StringLookup.Get(3058)] = "Revision";
                        }
                        else
                        {
                            sharedIni.Sections[tc.Name][StringLookup.Get(3058)] = tc.OverwriteMode;
                        }

                        if (tc.ExportFormats != "")
                        {
                            sharedIni.Sections[tc.Name][StringLookup.Get(3170)] = tc.ExportFormats;
                        }
                    }
                }
            }

            // ToList takes a snapshot so that sections can be removed while iterating. A section
            // is kept only if a list entry has the same name, ignoring case.
            foreach (SectionData configurationToRemove in sharedIni.Sections.Where(section => section.SectionName != "Settings").ToList())
            {
                if (!listBoxExport.Items.Cast<string>().Where(item => item.ToLower().Equals(configurationToRemove.SectionName.ToLower())).Any())
                {
                    sharedIni.Sections.RemoveSection(configurationToRemove.SectionName);
                }
            }

            var joinedSelectedConfigurations = string.Join(";", sharedIni.Sections.Where(section => section.SectionName != "Settings").Select(section => section.SectionName).ToArray());
            sharedIni.Sections["Settings"].GetKeyData(StringLookup.Get(804)).Value = joinedSelectedConfigurations;

            parser.WriteFile(bomExporter.GetIniPath(), sharedIni, parserEncoding);
        }

        /// <summary>
        /// Nothing is written when the file could not be parsed or validation fails. Otherwise
        /// details must be saved before globals and the file, because SaveIniFile reads only
        /// Configurations.
        /// </summary>
        private void ButtonOk_Click(object sender, EventArgs e)
        {
            if (sharedIni == null || !ValidateFields())
            {
                return;
            }

            SaveExportDetails();
            SaveGlobalSettings();
            SaveIniFile();
        }

        /// <summary>
        /// Rejects an empty property name only during a user edit, which keeps the user in the cell
        /// until it has a value.
        /// </summary>
        private void dataGridViewExportFilter_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex == 0 && _filterCellEditing && e.FormattedValue.Equals(string.Empty))
            {
                e.Cancel = true;
            }
        }

        private void dataGridViewExportFilter_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            _filterCellEditing = true;
            // Editing the value column of the trailing new row is refused while that row has no
            // property yet, so a value cannot be entered before its property.
            if (e.RowIndex == dataGridViewExportFilter.Rows.Count - 1 && Convert.ToString(dataGridViewExportFilter.Rows[e.RowIndex].Cells[0].Value) == "" && e.ColumnIndex == 1)
            {
                e.Cancel = true;
                dataGridViewExportFilter.EndEdit();
            }
        }

        private void dataGridViewExportFilter_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            _filterCellEditing = false;
        }

        /// <summary>
        /// Stores the chosen file name through SaveRegValues and reloads the whole form from it.
        /// Choosing the already active file does nothing.
        /// </summary>
        private void comboBoxConfigFiles_SelectedValueChanged(object sender, EventArgs e)
        {
            if (comboBoxConfigFiles.GetItemText(comboBoxConfigFiles.Items[comboBoxConfigFiles.SelectedIndex]) != bomExporter.RVal.iniFile)
            {
                bomExporter.RVal.iniFile = comboBoxConfigFiles.GetItemText(comboBoxConfigFiles.Items[comboBoxConfigFiles.SelectedIndex]);
                bomExporter.SaveRegValues();
                FormLoad();
            }
        }

        private void panelFirstColor_Click(object sender, EventArgs e)
        {
            if (groupBoxColors.Enabled)
            {
                // The dialog is preset with the panel's colour, so Cancel leaves the colour
                // unchanged even though the dialog result is ignored.
                colorDialog.Color = panelFirstColor.BackColor;
                colorDialog.ShowDialog();
                panelFirstColor.BackColor = colorDialog.Color;
            }
        }

        private void panelSecondColor_Click(object sender, EventArgs e)
        {
            if (groupBoxColors.Enabled)
            {
                colorDialog.Color = panelSecondColor.BackColor;
                colorDialog.ShowDialog();
                panelSecondColor.BackColor = colorDialog.Color;
            }
        }

        /// <summary>
        /// The colour panels react only while this box is checked, because their click handlers
        /// test groupBoxColors.Enabled.
        /// </summary>
        private void checkBoxUseColors_CheckedChanged(object sender, EventArgs e)
        {
            groupBoxColors.Enabled = checkBoxUseColors.Checked;
            panelFirstColor.Enabled = checkBoxUseColors.Checked;
            panelSecondColor.Enabled = checkBoxUseColors.Checked;
        }

        private void buttonTransitions_Click(object sender, EventArgs e)
        {
            frmTransitions transitionsDialog = new frmTransitions(textBoxTransitions.Text);
            if (transitionsDialog.ShowDialog() == DialogResult.OK)
            {
                string sTransitions = string.Empty;
                // Each ID is followed by the separator from StringLookup.Get(5756). Substring then
                // removes the last character, the one after the final ID.
                foreach (frmTransitions.Transition transition in transitionsDialog.watchingTransitions)
                {
                    sTransitions = sTransitions + transition.ID.ToString() + StringLookup.Get(5756);
                }
                if (sTransitions != string.Empty)
                {
                    sTransitions = sTransitions.Substring(0, sTransitions.Length - 1);
                }
                textBoxTransitions.Text = sTransitions;
            }
            // Disposed whether the dialog ended with OK or not.
            transitionsDialog.Dispose();
        }

        private void buttonClearTransitions_Click(object sender, EventArgs e)
        {
            textBoxTransitions.Text = string.Empty;
        }

        private void checkBoxDissolve_CheckedChanged(object sender, EventArgs e)
        {
            textBoxAmountColumn.Enabled = checkBoxDissolve.Checked;
        }

        private void checkBoxBalloon_CheckedChanged(object sender, EventArgs e)
        {
            textBoxBalloonColumn.Enabled = checkBoxBalloon.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Most names and texts come from StringLookup. The PDM and colour groups
        /// start disabled, and the sheet-per-item choice, the colours and the row filter are set
        /// later by FillExportDetails.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSettings));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ButtonOk = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.buttonIniFolder = new System.Windows.Forms.Button();
            this.textBoxDataPath = new System.Windows.Forms.TextBox();
            this.groupBoxDataPath = new System.Windows.Forms.GroupBox();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.groupBoxCfgs = new System.Windows.Forms.GroupBox();
            this.pictureBoxInfoConfigCut = new System.Windows.Forms.PictureBox();
            this.ckbConfigCut = new System.Windows.Forms.CheckBox();
            this.groupBoxExports = new System.Windows.Forms.GroupBox();
            this.groupBoxExportFormats = new System.Windows.Forms.GroupBox();
            this.labelExportFormats = new System.Windows.Forms.Label();
            this.dataGridViewExportFormats = new System.Windows.Forms.DataGridView();
            this.columnFormatActive = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.columnFormat = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnFormatFolder = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBoxPdmSettings = new System.Windows.Forms.GroupBox();
            this.comboBoxBomFilterPattern = new System.Windows.Forms.ComboBox();
            this.labelHidden2 = new System.Windows.Forms.Label();
            this.comboBoxHidden2 = new System.Windows.Forms.ComboBox();
            this.labelHidden1 = new System.Windows.Forms.Label();
            this.comboBoxHidden1 = new System.Windows.Forms.ComboBox();
            this.labelBomFilterPattern = new System.Windows.Forms.Label();
            this.buttonClearTransitions = new System.Windows.Forms.Button();
            this.textBoxTransitions = new System.Windows.Forms.TextBox();
            this.buttonTransitions = new System.Windows.Forms.Button();
            this.pictureBoxInfoPdmSetReference = new System.Windows.Forms.PictureBox();
            this.pictureBoxInfoPdmFileCheckIn = new System.Windows.Forms.PictureBox();
            this.checkBoxPdmSetReference = new System.Windows.Forms.CheckBox();
            this.checkBoxPdmFileCheckIn = new System.Windows.Forms.CheckBox();
            this.groupBoxExistingFiles = new System.Windows.Forms.GroupBox();
            this.checkBoxOverwrite = new System.Windows.Forms.CheckBox();
            this.pictureBoxInfoOverwriteMode = new System.Windows.Forms.PictureBox();
            this.comboBoxOverwriteMode = new System.Windows.Forms.ComboBox();
            this.groupBoxBomFilter = new System.Windows.Forms.GroupBox();
            this.pictureBoxInfoLogicalConnection = new System.Windows.Forms.PictureBox();
            this.groupBoxRowsToExport = new System.Windows.Forms.GroupBox();
            this.pictureBoxInfoRowsToExport = new System.Windows.Forms.PictureBox();
            this.radioButtonPartsOnly = new System.Windows.Forms.RadioButton();
            this.radioButtonAllComponents = new System.Windows.Forms.RadioButton();
            this.radioButtonAssembliesOnly = new System.Windows.Forms.RadioButton();
            this.labelLogicalConnection = new System.Windows.Forms.Label();
            this.comboBoxLogicalConnection = new System.Windows.Forms.ComboBox();
            this.dataGridViewExportFilter = new System.Windows.Forms.DataGridView();
            this.columnProperty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnLogic = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.labelExportFilter = new System.Windows.Forms.Label();
            this.groupBoxExportOptions = new System.Windows.Forms.GroupBox();
            this.labelBalloonColumn = new System.Windows.Forms.Label();
            this.labelAmountColumn = new System.Windows.Forms.Label();
            this.textBoxBalloonColumn = new System.Windows.Forms.TextBox();
            this.pictureBoxInfoSheetWhole = new System.Windows.Forms.PictureBox();
            this.checkBoxBalloon = new System.Windows.Forms.CheckBox();
            this.groupBoxColors = new System.Windows.Forms.GroupBox();
            this.labelFirstColor = new System.Windows.Forms.Label();
            this.labelSecondColor = new System.Windows.Forms.Label();
            this.panelFirstColor = new System.Windows.Forms.Panel();
            this.panelSecondColor = new System.Windows.Forms.Panel();
            this.pictureBoxInfoBalloon = new System.Windows.Forms.PictureBox();
            this.pictureBoxInfoUseColors = new System.Windows.Forms.PictureBox();
            this.textBoxAmountColumn = new System.Windows.Forms.TextBox();
            this.checkBoxUseColors = new System.Windows.Forms.CheckBox();
            this.checkBoxDissolve = new System.Windows.Forms.CheckBox();
            this.pictureBoxInfoDissolve = new System.Windows.Forms.PictureBox();
            this.radioButtonSheetWhole = new System.Windows.Forms.RadioButton();
            this.radioButtonSheetPerItem = new System.Windows.Forms.RadioButton();
            this.pictureBoxInfoSheetPerItem = new System.Windows.Forms.PictureBox();
            this.buttonRemoveExport = new System.Windows.Forms.Button();
            this.buttonAddExport = new System.Windows.Forms.Button();
            this.groupBoxSheetName = new System.Windows.Forms.GroupBox();
            this.textBoxSheetName = new System.Windows.Forms.TextBox();
            this.pictureBoxInfoSheetName = new System.Windows.Forms.PictureBox();
            this.groupBoxTemplate = new System.Windows.Forms.GroupBox();
            this.textBoxTemplateFile = new System.Windows.Forms.TextBox();
            this.pictureBoxInfoTemplate = new System.Windows.Forms.PictureBox();
            this.buttonTemplateBrowse = new System.Windows.Forms.Button();
            this.groupBoxOutputName = new System.Windows.Forms.GroupBox();
            this.textBoxOutputName = new System.Windows.Forms.TextBox();
            this.pictureBoxInfoOutputName = new System.Windows.Forms.PictureBox();
            this.groupBoxExportFolder = new System.Windows.Forms.GroupBox();
            this.textBoxExportFolder = new System.Windows.Forms.TextBox();
            this.pictureBoxInfoExportFolder = new System.Windows.Forms.PictureBox();
            this.buttonExportFolder = new System.Windows.Forms.Button();
            this.listBoxExport = new System.Windows.Forms.ListBox();
            this.pictureBoxInfoMissingValues = new System.Windows.Forms.PictureBox();
            this.pictureBoxInfoConfigNoCfgAll = new System.Windows.Forms.PictureBox();
            this.ckbMissingValuesInConfignameIgnore = new System.Windows.Forms.CheckBox();
            this.ckbConfigNoCfgAll = new System.Windows.Forms.CheckBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.groupBoxConfigFiles = new System.Windows.Forms.GroupBox();
            this.comboBoxConfigFiles = new System.Windows.Forms.ComboBox();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.bottomBar = new System.Windows.Forms.Panel();
            this.bottomBarTopLine = new System.Windows.Forms.Panel();
            this.headerPanel = new System.Windows.Forms.Panel();
            this.headerSubtitleLabel = new System.Windows.Forms.Label();
            this.headerTitleLabel = new System.Windows.Forms.Label();
            this.headerBottomLine = new System.Windows.Forms.Panel();
            this.contentPanel = new System.Windows.Forms.Panel();
            this.lblIniReadonly = new System.Windows.Forms.Label();
            this.groupBoxDataPath.SuspendLayout();
            this.groupBoxCfgs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoConfigCut)).BeginInit();
            this.groupBoxExports.SuspendLayout();
            this.groupBoxExportFormats.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewExportFormats)).BeginInit();
            this.groupBoxPdmSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoPdmSetReference)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoPdmFileCheckIn)).BeginInit();
            this.groupBoxExistingFiles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoOverwriteMode)).BeginInit();
            this.groupBoxBomFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoLogicalConnection)).BeginInit();
            this.groupBoxRowsToExport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoRowsToExport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewExportFilter)).BeginInit();
            this.groupBoxExportOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoSheetWhole)).BeginInit();
            this.groupBoxColors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoBalloon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoUseColors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoDissolve)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoSheetPerItem)).BeginInit();
            this.groupBoxSheetName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoSheetName)).BeginInit();
            this.groupBoxTemplate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoTemplate)).BeginInit();
            this.groupBoxOutputName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoOutputName)).BeginInit();
            this.groupBoxExportFolder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoExportFolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoMissingValues)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoConfigNoCfgAll)).BeginInit();
            this.groupBoxConfigFiles.SuspendLayout();
            this.bottomBar.SuspendLayout();
            this.headerPanel.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonOk
            // 
            this.ButtonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonOk.Location = new System.Drawing.Point(585, 961);
            this.ButtonOk.Name = StringLookup.Get(11122);
            this.ButtonOk.Size = new System.Drawing.Size(75, 23);
            this.ButtonOk.TabIndex = 0;
            this.ButtonOk.Text = StringLookup.Get(11148);
            this.ButtonOk.UseVisualStyleBackColor = true;
            this.ButtonOk.Click += new System.EventHandler(this.ButtonOk_Click);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonCancel.Location = new System.Drawing.Point(666, 961);
            this.ButtonCancel.Name = StringLookup.Get(11170);
            this.ButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.ButtonCancel.TabIndex = 1;
            this.ButtonCancel.Text = StringLookup.Get(11198);
            this.ButtonCancel.UseVisualStyleBackColor = true;
            this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // buttonIniFolder
            // 
            this.buttonIniFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonIniFolder.Location = new System.Drawing.Point(438, 19);
            this.buttonIniFolder.Name = StringLookup.Get(11220);
            this.buttonIniFolder.Size = new System.Drawing.Size(75, 20);
            this.buttonIniFolder.TabIndex = 2;
            this.buttonIniFolder.Text = StringLookup.Get(11262);
            this.buttonIniFolder.UseVisualStyleBackColor = true;
            this.buttonIniFolder.Click += new System.EventHandler(this.ButtonIniFolder_Click);
            // 
            // textBoxDataPath
            // 
            this.textBoxDataPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDataPath.Enabled = false;
            this.textBoxDataPath.Location = new System.Drawing.Point(12, 19);
            this.textBoxDataPath.Name = StringLookup.Get(11272);
            this.textBoxDataPath.Size = new System.Drawing.Size(420, 22);
            this.textBoxDataPath.TabIndex = 3;
            // 
            // groupBoxDataPath
            // 
            this.groupBoxDataPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxDataPath.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxDataPath.Controls.Add(this.textBoxDataPath);
            this.groupBoxDataPath.Controls.Add(this.buttonIniFolder);
            this.groupBoxDataPath.Location = new System.Drawing.Point(12, 13);
            this.groupBoxDataPath.Name = StringLookup.Get(11304);
            this.groupBoxDataPath.Size = new System.Drawing.Size(529, 51);
            this.groupBoxDataPath.TabIndex = 4;
            this.groupBoxDataPath.TabStop = false;
            this.groupBoxDataPath.Text = StringLookup.Get(11338);
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = StringLookup.Get(11388);
            this.openFileDialog.Filter = StringLookup.Get(11410);
            // 
            // groupBoxCfgs
            // 
            this.groupBoxCfgs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxCfgs.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxCfgs.Controls.Add(this.pictureBoxInfoConfigCut);
            this.groupBoxCfgs.Controls.Add(this.ckbConfigCut);
            this.groupBoxCfgs.Controls.Add(this.groupBoxExports);
            this.groupBoxCfgs.Controls.Add(this.pictureBoxInfoMissingValues);
            this.groupBoxCfgs.Controls.Add(this.pictureBoxInfoConfigNoCfgAll);
            this.groupBoxCfgs.Controls.Add(this.ckbMissingValuesInConfignameIgnore);
            this.groupBoxCfgs.Controls.Add(this.ckbConfigNoCfgAll);
            this.groupBoxCfgs.Location = new System.Drawing.Point(12, 70);
            this.groupBoxCfgs.Name = StringLookup.Get(11444);
            this.groupBoxCfgs.Size = new System.Drawing.Size(729, 880);
            this.groupBoxCfgs.TabIndex = 5;
            this.groupBoxCfgs.TabStop = false;
            this.groupBoxCfgs.Text = StringLookup.Get(11486);
            // 
            // pictureBoxInfoConfigCut
            // 
            this.pictureBoxInfoConfigCut.Image = ((System.Drawing.Image)(resources.GetObject(StringLookup.Get(11528))));
            this.pictureBoxInfoConfigCut.Location = new System.Drawing.Point(406, 19);
            this.pictureBoxInfoConfigCut.Name = StringLookup.Get(11562);
            this.pictureBoxInfoConfigCut.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxInfoConfigCut.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxInfoConfigCut.TabIndex = 7;
            this.pictureBoxInfoConfigCut.TabStop = false;
            // 
            // ckbConfigCut
            // 
            this.ckbConfigCut.AutoSize = true;
            this.ckbConfigCut.Location = new System.Drawing.Point(291, 19);
            this.ckbConfigCut.Name = StringLookup.Get(11584);
            this.ckbConfigCut.Size = new System.Drawing.Size(119, 17);
            this.ckbConfigCut.TabIndex = 6;
            this.ckbConfigCut.Text = StringLookup.Get(11606);
            this.ckbConfigCut.UseVisualStyleBackColor = true;
            // 
            // groupBoxExports
            // 
            this.groupBoxExports.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxExports.Controls.Add(this.groupBoxExportFormats);
            this.groupBoxExports.Controls.Add(this.groupBoxPdmSettings);
            this.groupBoxExports.Controls.Add(this.groupBoxExistingFiles);
            this.groupBoxExports.Controls.Add(this.groupBoxBomFilter);
            this.groupBoxExports.Controls.Add(this.groupBoxExportOptions);
            this.groupBoxExports.Controls.Add(this.buttonRemoveExport);
            this.groupBoxExports.Controls.Add(this.buttonAddExport);
            this.groupBoxExports.Controls.Add(this.groupBoxSheetName);
            this.groupBoxExports.Controls.Add(this.groupBoxTemplate);
            this.groupBoxExports.Controls.Add(this.groupBoxOutputName);
            this.groupBoxExports.Controls.Add(this.groupBoxExportFolder);
            this.groupBoxExports.Controls.Add(this.listBoxExport);
            this.groupBoxExports.Location = new System.Drawing.Point(6, 42);
            this.groupBoxExports.Name = StringLookup.Get(11640);
            this.groupBoxExports.Size = new System.Drawing.Size(717, 829);
            this.groupBoxExports.TabIndex = 5;
            this.groupBoxExports.TabStop = false;
            this.groupBoxExports.Text = StringLookup.Get(11674);
            // 
            // groupBoxExportFormats
            // 
            this.groupBoxExportFormats.Controls.Add(this.labelExportFormats);
            this.groupBoxExportFormats.Controls.Add(this.dataGridViewExportFormats);
            this.groupBoxExportFormats.Location = new System.Drawing.Point(253, 436);
            this.groupBoxExportFormats.Name = StringLookup.Get(11692);
            this.groupBoxExportFormats.Size = new System.Drawing.Size(458, 94);
            this.groupBoxExportFormats.TabIndex = 20;
            this.groupBoxExportFormats.TabStop = false;
            this.groupBoxExportFormats.Text = StringLookup.Get(11714);
            // 
            // labelExportFormats
            // 
            this.labelExportFormats.AutoSize = true;
            this.labelExportFormats.Location = new System.Drawing.Point(6, 19);
            this.labelExportFormats.Name = StringLookup.Get(11822);
            this.labelExportFormats.Size = new System.Drawing.Size(0, 13);
            this.labelExportFormats.TabIndex = 19;
            // 
            // dataGridViewExportFormats
            // 
            this.dataGridViewExportFormats.AllowUserToAddRows = false;
            this.dataGridViewExportFormats.AllowUserToDeleteRows = false;
            this.dataGridViewExportFormats.AllowUserToResizeRows = false;
            this.dataGridViewExportFormats.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewExportFormats.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewExportFormats.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewExportFormats.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnFormatActive,
            this.columnFormat,
            this.columnFormatFolder});
            this.dataGridViewExportFormats.Location = new System.Drawing.Point(7, 16);
            this.dataGridViewExportFormats.Name = StringLookup.Get(11838);
            this.dataGridViewExportFormats.RowHeadersVisible = false;
            this.dataGridViewExportFormats.Size = new System.Drawing.Size(444, 69);
            this.dataGridViewExportFormats.TabIndex = 11;
            // 
            // columnFormatActive
            // 
            this.columnFormatActive.HeaderText = StringLookup.Get(11874);
            this.columnFormatActive.Name = StringLookup.Get(11890);
            this.columnFormatActive.Width = 50;
            // 
            // columnFormat
            // 
            this.columnFormat.HeaderText = StringLookup.Get(11912);
            this.columnFormat.Name = StringLookup.Get(11942);
            this.columnFormat.ReadOnly = true;
            this.columnFormat.Width = 90;
            // 
            // columnFormatFolder
            // 
            this.columnFormatFolder.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.columnFormatFolder.HeaderText = StringLookup.Get(11960);
            this.columnFormatFolder.Name = StringLookup.Get(11994);
            // 
            // groupBoxPdmSettings
            // 
            this.groupBoxPdmSettings.Controls.Add(this.comboBoxBomFilterPattern);
            this.groupBoxPdmSettings.Controls.Add(this.labelHidden2);
            this.groupBoxPdmSettings.Controls.Add(this.comboBoxHidden2);
            this.groupBoxPdmSettings.Controls.Add(this.labelHidden1);
            this.groupBoxPdmSettings.Controls.Add(this.comboBoxHidden1);
            this.groupBoxPdmSettings.Controls.Add(this.labelBomFilterPattern);
            this.groupBoxPdmSettings.Controls.Add(this.buttonClearTransitions);
            this.groupBoxPdmSettings.Controls.Add(this.textBoxTransitions);
            this.groupBoxPdmSettings.Controls.Add(this.buttonTransitions);
            this.groupBoxPdmSettings.Controls.Add(this.pictureBoxInfoPdmSetReference);
            this.groupBoxPdmSettings.Controls.Add(this.pictureBoxInfoPdmFileCheckIn);
            this.groupBoxPdmSettings.Controls.Add(this.checkBoxPdmSetReference);
            this.groupBoxPdmSettings.Controls.Add(this.checkBoxPdmFileCheckIn);
            this.groupBoxPdmSettings.Enabled = false;
            this.groupBoxPdmSettings.Location = new System.Drawing.Point(520, 232);
            this.groupBoxPdmSettings.Name = StringLookup.Get(12012);
            this.groupBoxPdmSettings.Size = new System.Drawing.Size(190, 198);
            this.groupBoxPdmSettings.TabIndex = 8;
            this.groupBoxPdmSettings.TabStop = false;
            this.groupBoxPdmSettings.Text = StringLookup.Get(12040);
            // 
            // comboBoxBomFilterPattern
            // 
            this.comboBoxBomFilterPattern.FormattingEnabled = true;
            this.comboBoxBomFilterPattern.Location = new System.Drawing.Point(6, 99);
            this.comboBoxBomFilterPattern.Name = StringLookup.Get(12078);
            this.comboBoxBomFilterPattern.Size = new System.Drawing.Size(178, 21);
            this.comboBoxBomFilterPattern.TabIndex = 23;
            // 
            // labelHidden2
            // 
            this.labelHidden2.AutoSize = true;
            this.labelHidden2.Location = new System.Drawing.Point(6, 240);
            this.labelHidden2.Name = StringLookup.Get(12112);
            this.labelHidden2.Size = new System.Drawing.Size(24, 13);
            this.labelHidden2.TabIndex = 22;
            this.labelHidden2.Text = StringLookup.Get(12128);
            this.labelHidden2.Visible = false;
            // 
            // comboBoxHidden2
            // 
            this.comboBoxHidden2.FormattingEnabled = true;
            this.comboBoxHidden2.Items.AddRange(new object[] {
            StringLookup.Get(12138),
            StringLookup.Get(12170)});
            this.comboBoxHidden2.Location = new System.Drawing.Point(6, 256);
            this.comboBoxHidden2.Name = StringLookup.Get(12238);
            this.comboBoxHidden2.Size = new System.Drawing.Size(121, 21);
            this.comboBoxHidden2.TabIndex = 21;
            this.comboBoxHidden2.Visible = false;
            // 
            // labelHidden1
            // 
            this.labelHidden1.AutoSize = true;
            this.labelHidden1.Location = new System.Drawing.Point(6, 200);
            this.labelHidden1.Name = StringLookup.Get(12260);
            this.labelHidden1.Size = new System.Drawing.Size(45, 13);
            this.labelHidden1.TabIndex = 20;
            this.labelHidden1.Text = StringLookup.Get(12276);
            this.labelHidden1.Visible = false;
            // 
            // comboBoxHidden1
            // 
            this.comboBoxHidden1.FormattingEnabled = true;
            this.comboBoxHidden1.Items.AddRange(new object[] {
            StringLookup.Get(12294),
            StringLookup.Get(12310)});
            this.comboBoxHidden1.Location = new System.Drawing.Point(6, 216);
            this.comboBoxHidden1.Name = StringLookup.Get(12330);
            this.comboBoxHidden1.Size = new System.Drawing.Size(121, 21);
            this.comboBoxHidden1.TabIndex = 19;
            this.comboBoxHidden1.Visible = false;
            // 
            // labelBomFilterPattern
            // 
            this.labelBomFilterPattern.AutoSize = true;
            this.labelBomFilterPattern.Location = new System.Drawing.Point(6, 83);
            this.labelBomFilterPattern.Name = StringLookup.Get(12352);
            this.labelBomFilterPattern.Size = new System.Drawing.Size(172, 13);
            this.labelBomFilterPattern.TabIndex = 18;
            this.labelBomFilterPattern.Text = StringLookup.Get(12368);
            // 
            // buttonClearTransitions
            // 
            this.buttonClearTransitions.Location = new System.Drawing.Point(150, 165);
            this.buttonClearTransitions.Name = StringLookup.Get(12436);
            this.buttonClearTransitions.Size = new System.Drawing.Size(34, 23);
            this.buttonClearTransitions.TabIndex = 7;
            this.buttonClearTransitions.Text = StringLookup.Get(12478);
            this.buttonClearTransitions.UseVisualStyleBackColor = true;
            this.buttonClearTransitions.Click += new System.EventHandler(this.buttonClearTransitions_Click);
            // 
            // textBoxTransitions
            // 
            this.textBoxTransitions.Location = new System.Drawing.Point(6, 165);
            this.textBoxTransitions.Name = StringLookup.Get(12484);
            this.textBoxTransitions.ReadOnly = true;
            this.textBoxTransitions.Size = new System.Drawing.Size(138, 22);
            this.textBoxTransitions.TabIndex = 6;
            // 
            // buttonTransitions
            // 
            this.buttonTransitions.Location = new System.Drawing.Point(6, 136);
            this.buttonTransitions.Name = StringLookup.Get(12516);
            this.buttonTransitions.Size = new System.Drawing.Size(138, 23);
            this.buttonTransitions.TabIndex = 5;
            this.buttonTransitions.Text = StringLookup.Get(12562);
            this.buttonTransitions.UseVisualStyleBackColor = true;
            this.buttonTransitions.Click += new System.EventHandler(this.buttonTransitions_Click);
            // 
            // pictureBoxInfoPdmSetReference
            // 
            this.pictureBoxInfoPdmSetReference.Image = ((System.Drawing.Image)(resources.GetObject(StringLookup.Get(12596))));
            this.pictureBoxInfoPdmSetReference.Location = new System.Drawing.Point(150, 45);
            this.pictureBoxInfoPdmSetReference.Name = StringLookup.Get(12650);
            this.pictureBoxInfoPdmSetReference.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxInfoPdmSetReference.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxInfoPdmSetReference.TabIndex = 4;
            this.pictureBoxInfoPdmSetReference.TabStop = false;
            // 
            // pictureBoxInfoPdmFileCheckIn
            // 
            this.pictureBoxInfoPdmFileCheckIn.Image = ((System.Drawing.Image)(resources.GetObject(StringLookup.Get(12692))));
            this.pictureBoxInfoPdmFileCheckIn.Location = new System.Drawing.Point(150, 22);
            this.pictureBoxInfoPdmFileCheckIn.Name = StringLookup.Get(12742);
            this.pictureBoxInfoPdmFileCheckIn.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxInfoPdmFileCheckIn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxInfoPdmFileCheckIn.TabIndex = 3;
            this.pictureBoxInfoPdmFileCheckIn.TabStop = false;
            // 
            // checkBoxPdmSetReference
            // 
            this.checkBoxPdmSetReference.AutoSize = true;
            this.checkBoxPdmSetReference.Location = new System.Drawing.Point(6, 44);
            this.checkBoxPdmSetReference.Name = StringLookup.Get(12780);
            this.checkBoxPdmSetReference.Size = new System.Drawing.Size(107, 17);
            this.checkBoxPdmSetReference.TabIndex = 1;
            this.checkBoxPdmSetReference.Text = StringLookup.Get(12818);
            this.checkBoxPdmSetReference.UseVisualStyleBackColor = true;
            // 
            // checkBoxPdmFileCheckIn
            // 
            this.checkBoxPdmFileCheckIn.AutoSize = true;
            this.checkBoxPdmFileCheckIn.Location = new System.Drawing.Point(6, 21);
            this.checkBoxPdmFileCheckIn.Name = StringLookup.Get(12852);
            this.checkBoxPdmFileCheckIn.Size = new System.Drawing.Size(138, 17);
            this.checkBoxPdmFileCheckIn.TabIndex = 0;
            this.checkBoxPdmFileCheckIn.Text = StringLookup.Get(12880);
            this.checkBoxPdmFileCheckIn.UseVisualStyleBackColor = true;
            // 
            // groupBoxExistingFiles
            // 
            this.groupBoxExistingFiles.Controls.Add(this.checkBoxOverwrite);
            this.groupBoxExistingFiles.Controls.Add(this.pictureBoxInfoOverwriteMode);
            this.groupBoxExistingFiles.Controls.Add(this.comboBoxOverwriteMode);
            this.groupBoxExistingFiles.Location = new System.Drawing.Point(6, 436);
            this.groupBoxExistingFiles.Name = StringLookup.Get(12926);
            this.groupBoxExistingFiles.Size = new System.Drawing.Size(241, 94);
            this.groupBoxExistingFiles.TabIndex = 10;
            this.groupBoxExistingFiles.TabStop = false;
            this.groupBoxExistingFiles.Text = StringLookup.Get(12948);
            // 
            // checkBoxOverwrite
            // 
            this.checkBoxOverwrite.AutoSize = true;
            this.checkBoxOverwrite.Location = new System.Drawing.Point(6, 48);
            this.checkBoxOverwrite.Name = StringLookup.Get(13030);
            this.checkBoxOverwrite.Size = new System.Drawing.Size(166, 17);
            this.checkBoxOverwrite.TabIndex = 18;
            this.checkBoxOverwrite.Text = StringLookup.Get(13058);
            this.checkBoxOverwrite.UseVisualStyleBackColor = true;
            // 
            // pictureBoxInfoOverwriteMode
            // 
            this.pictureBoxInfoOverwriteMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxInfoOverwriteMode.Image = ((System.Drawing.Image)(resources.GetObject(StringLookup.Get(13110))));
            this.pictureBoxInfoOverwriteMode.Location = new System.Drawing.Point(219, 21);
            this.pictureBoxInfoOverwriteMode.Name = StringLookup.Get(13174);
            this.pictureBoxInfoOverwriteMode.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxInfoOverwriteMode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxInfoOverwriteMode.TabIndex = 16;
            this.pictureBoxInfoOverwriteMode.TabStop = false;
            // 
            // comboBoxOverwriteMode
            // 
            this.comboBoxOverwriteMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxOverwriteMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOverwriteMode.FormattingEnabled = true;
            this.comboBoxOverwriteMode.Items.AddRange(new object[] {
            StringLookup.Get(13226),
            StringLookup.Get(13284),
            StringLookup.Get(13364)});
            this.comboBoxOverwriteMode.Location = new System.Drawing.Point(6, 21);
            this.comboBoxOverwriteMode.Name = StringLookup.Get(13436);
            this.comboBoxOverwriteMode.Size = new System.Drawing.Size(204, 21);
            this.comboBoxOverwriteMode.TabIndex = 0;
            // 
            // groupBoxBomFilter
            // 
            this.groupBoxBomFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxBomFilter.Controls.Add(this.pictureBoxInfoLogicalConnection);
            this.groupBoxBomFilter.Controls.Add(this.groupBoxRowsToExport);
            this.groupBoxBomFilter.Controls.Add(this.labelLogicalConnection);
            this.groupBoxBomFilter.Controls.Add(this.comboBoxLogicalConnection);
            this.groupBoxBomFilter.Controls.Add(this.dataGridViewExportFilter);
            this.groupBoxBomFilter.Controls.Add(this.labelExportFilter);
            this.groupBoxBomFilter.Location = new System.Drawing.Point(6, 536);
            this.groupBoxBomFilter.Name = StringLookup.Get(13472);
            this.groupBoxBomFilter.Size = new System.Drawing.Size(705, 287);
            this.groupBoxBomFilter.TabIndex = 6;
            this.groupBoxBomFilter.TabStop = false;
            this.groupBoxBomFilter.Text = StringLookup.Get(13494);
            // 
            // pictureBoxInfoLogicalConnection
            // 
            this.pictureBoxInfoLogicalConnection.Image = ((System.Drawing.Image)(resources.GetObject(StringLookup.Get(13524))));
            this.pictureBoxInfoLogicalConnection.Location = new System.Drawing.Point(332, 73);
            this.pictureBoxInfoLogicalConnection.Name = StringLookup.Get(13590);
            this.pictureBoxInfoLogicalConnection.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxInfoLogicalConnection.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxInfoLogicalConnection.TabIndex = 9;
            this.pictureBoxInfoLogicalConnection.TabStop = false;
            // 
            // groupBoxRowsToExport
            // 
            this.groupBoxRowsToExport.Controls.Add(this.pictureBoxInfoRowsToExport);
            this.groupBoxRowsToExport.Controls.Add(this.radioButtonPartsOnly);
            this.groupBoxRowsToExport.Controls.Add(this.radioButtonAllComponents);
            this.groupBoxRowsToExport.Controls.Add(this.radioButtonAssembliesOnly);
            this.groupBoxRowsToExport.Location = new System.Drawing.Point(514, 16);
            this.groupBoxRowsToExport.Name = StringLookup.Get(13644);
            this.groupBoxRowsToExport.Size = new System.Drawing.Size(185, 81);
            this.groupBoxRowsToExport.TabIndex = 11;
            this.groupBoxRowsToExport.TabStop = false;
            this.groupBoxRowsToExport.Text = StringLookup.Get(13666);
            // 
            // pictureBoxInfoRowsToExport
            // 
            this.pictureBoxInfoRowsToExport.Image = ((System.Drawing.Image)(resources.GetObject(StringLookup.Get(13728))));
            this.pictureBoxInfoRowsToExport.Location = new System.Drawing.Point(163, 21);
            this.pictureBoxInfoRowsToExport.Name = StringLookup.Get(13794);
            this.pictureBoxInfoRowsToExport.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxInfoRowsToExport.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxInfoRowsToExport.TabIndex = 14;
            this.pictureBoxInfoRowsToExport.TabStop = false;
            // 
            // radioButtonPartsOnly
            // 
            this.radioButtonPartsOnly.AutoSize = true;
            this.radioButtonPartsOnly.Location = new System.Drawing.Point(6, 39);
            this.radioButtonPartsOnly.Name = StringLookup.Get(13848);
            this.radioButtonPartsOnly.Size = new System.Drawing.Size(88, 17);
            this.radioButtonPartsOnly.TabIndex = 11;
            this.radioButtonPartsOnly.Text = StringLookup.Get(13886);
            this.radioButtonPartsOnly.UseVisualStyleBackColor = true;
            // 
            // radioButtonAllComponents
            // 
            this.radioButtonAllComponents.AutoSize = true;
            this.radioButtonAllComponents.Checked = true;
            this.radioButtonAllComponents.Location = new System.Drawing.Point(6, 21);
            this.radioButtonAllComponents.Name = StringLookup.Get(13914);
            this.radioButtonAllComponents.Size = new System.Drawing.Size(106, 17);
            this.radioButtonAllComponents.TabIndex = 13;
            this.radioButtonAllComponents.TabStop = true;
            this.radioButtonAllComponents.Text = StringLookup.Get(13948);
            this.radioButtonAllComponents.UseVisualStyleBackColor = true;
            // 
            // radioButtonAssembliesOnly
            // 
            this.radioButtonAssembliesOnly.AutoSize = true;
            this.radioButtonAssembliesOnly.Location = new System.Drawing.Point(6, 57);
            this.radioButtonAssembliesOnly.Name = StringLookup.Get(13984);
            this.radioButtonAssembliesOnly.Size = new System.Drawing.Size(111, 17);
            this.radioButtonAssembliesOnly.TabIndex = 12;
            this.radioButtonAssembliesOnly.Text = StringLookup.Get(14032);
            this.radioButtonAssembliesOnly.UseVisualStyleBackColor = true;
            // 
            // labelLogicalConnection
            // 
            this.labelLogicalConnection.AutoSize = true;
            this.labelLogicalConnection.Location = new System.Drawing.Point(6, 73);
            this.labelLogicalConnection.Name = StringLookup.Get(14064);
            this.labelLogicalConnection.Size = new System.Drawing.Size(193, 13);
            this.labelLogicalConnection.TabIndex = 5;
            this.labelLogicalConnection.Text = StringLookup.Get(14080);
            // 
            // comboBoxLogicalConnection
            // 
            this.comboBoxLogicalConnection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLogicalConnection.FormattingEnabled = true;
            this.comboBoxLogicalConnection.Items.AddRange(new object[] {
            "all",
            StringLookup.Get(14154),
            StringLookup.Get(14166)});
            this.comboBoxLogicalConnection.Location = new System.Drawing.Point(205, 71);
            this.comboBoxLogicalConnection.Name = StringLookup.Get(14180);
            this.comboBoxLogicalConnection.Size = new System.Drawing.Size(121, 21);
            this.comboBoxLogicalConnection.TabIndex = 4;
            // 
            // dataGridViewExportFilter
            // 
            this.dataGridViewExportFilter.AllowUserToResizeColumns = false;
            this.dataGridViewExportFilter.AllowUserToResizeRows = false;
            this.dataGridViewExportFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewExportFilter.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewExportFilter.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.dataGridViewExportFilter.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewExportFilter.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewExportFilter.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnProperty,
            this.columnValue,
            this.columnLogic});
            this.dataGridViewExportFilter.Location = new System.Drawing.Point(9, 103);
            this.dataGridViewExportFilter.Name = StringLookup.Get(14200);
            this.dataGridViewExportFilter.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dataGridViewExportFilter.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridViewExportFilter.Size = new System.Drawing.Size(690, 178);
            this.dataGridViewExportFilter.TabIndex = 3;
            this.dataGridViewExportFilter.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridViewExportFilter_CellBeginEdit);
            this.dataGridViewExportFilter.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewExportFilter_CellEndEdit);
            this.dataGridViewExportFilter.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridViewExportFilter_CellValidating);
            // 
            // columnProperty
            // 
            this.columnProperty.FillWeight = 93.70731F;
            this.columnProperty.HeaderText = StringLookup.Get(14244);
            this.columnProperty.MinimumWidth = 80;
            this.columnProperty.Name = StringLookup.Get(14270);
            // 
            // columnValue
            // 
            this.columnValue.FillWeight = 109.4314F;
            this.columnValue.HeaderText = StringLookup.Get(14288);
            this.columnValue.MinimumWidth = 80;
            this.columnValue.Name = StringLookup.Get(14300);
            // 
            // columnLogic
            // 
            dataGridViewCellStyle1.NullValue = "Alle";
            this.columnLogic.DefaultCellStyle = dataGridViewCellStyle1;
            this.columnLogic.FillWeight = 66.33613F;
            this.columnLogic.HeaderText = StringLookup.Get(14318);
            this.columnLogic.Items.AddRange(new object[] {
            "Alle",
            StringLookup.Get(14340),
            StringLookup.Get(14364),
            StringLookup.Get(14384),
            StringLookup.Get(14412)});
            this.columnLogic.MaxDropDownItems = 4;
            this.columnLogic.Name = StringLookup.Get(14452);
            // 
            // labelExportFilter
            // 
            this.labelExportFilter.AutoSize = true;
            this.labelExportFilter.Location = new System.Drawing.Point(6, 21);
            this.labelExportFilter.Name = StringLookup.Get(14470);
            this.labelExportFilter.Size = new System.Drawing.Size(406, 13);
            this.labelExportFilter.TabIndex = 1;
            this.labelExportFilter.Text = StringLookup.Get(14486);
            // 
            // groupBoxExportOptions
            // 
            this.groupBoxExportOptions.Controls.Add(this.labelBalloonColumn);
            this.groupBoxExportOptions.Controls.Add(this.labelAmountColumn);
            this.groupBoxExportOptions.Controls.Add(this.textBoxBalloonColumn);
            this.groupBoxExportOptions.Controls.Add(this.pictureBoxInfoSheetWhole);
            this.groupBoxExportOptions.Controls.Add(this.checkBoxBalloon);
            this.groupBoxExportOptions.Controls.Add(this.groupBoxColors);
            this.groupBoxExportOptions.Controls.Add(this.pictureBoxInfoBalloon);
            this.groupBoxExportOptions.Controls.Add(this.pictureBoxInfoUseColors);
            this.groupBoxExportOptions.Controls.Add(this.textBoxAmountColumn);
            this.groupBoxExportOptions.Controls.Add(this.checkBoxUseColors);
            this.groupBoxExportOptions.Controls.Add(this.checkBoxDissolve);
            this.groupBoxExportOptions.Controls.Add(this.pictureBoxInfoDissolve);
            this.groupBoxExportOptions.Controls.Add(this.radioButtonSheetWhole);
            this.groupBoxExportOptions.Controls.Add(this.radioButtonSheetPerItem);
            this.groupBoxExportOptions.Controls.Add(this.pictureBoxInfoSheetPerItem);
            this.groupBoxExportOptions.Location = new System.Drawing.Point(174, 232);
            this.groupBoxExportOptions.Name = StringLookup.Get(14644);
            this.groupBoxExportOptions.Size = new System.Drawing.Size(340, 198);
            this.groupBoxExportOptions.TabIndex = 8;
            this.groupBoxExportOptions.TabStop = false;
            this.groupBoxExportOptions.Text = StringLookup.Get(14676);
            // 
            // labelBalloonColumn
            // 
            this.labelBalloonColumn.AutoSize = true;
            this.labelBalloonColumn.Location = new System.Drawing.Point(34, 168);
            this.labelBalloonColumn.Name = StringLookup.Get(14694);
            this.labelBalloonColumn.Size = new System.Drawing.Size(77, 13);
            this.labelBalloonColumn.TabIndex = 26;
            this.labelBalloonColumn.Text = StringLookup.Get(14710);
            // 
            // labelAmountColumn
            // 
            this.labelAmountColumn.AutoSize = true;
            this.labelAmountColumn.Location = new System.Drawing.Point(34, 117);
            this.labelAmountColumn.Name = StringLookup.Get(14738);
            this.labelAmountColumn.Size = new System.Drawing.Size(77, 13);
            this.labelAmountColumn.TabIndex = 25;
            this.labelAmountColumn.Text = StringLookup.Get(14710);
            // 
            // textBoxBalloonColumn
            // 
            this.textBoxBalloonColumn.Location = new System.Drawing.Point(117, 165);
            this.textBoxBalloonColumn.Name = StringLookup.Get(14754);
            this.textBoxBalloonColumn.Size = new System.Drawing.Size(120, 22);
            this.textBoxBalloonColumn.TabIndex = 24;
            // 
            // pictureBoxInfoSheetWhole
            // 
            this.pictureBoxInfoSheetWhole.Image = ((System.Drawing.Image)(resources.GetObject(StringLookup.Get(14784))));
            this.pictureBoxInfoSheetWhole.Location = new System.Drawing.Point(154, 20);
            this.pictureBoxInfoSheetWhole.Name = StringLookup.Get(14842);
            this.pictureBoxInfoSheetWhole.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxInfoSheetWhole.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxInfoSheetWhole.TabIndex = 2;
            this.pictureBoxInfoSheetWhole.TabStop = false;
            // 
            // checkBoxBalloon
            // 
            this.checkBoxBalloon.AutoSize = true;
            this.checkBoxBalloon.Location = new System.Drawing.Point(11, 142);
            this.checkBoxBalloon.Name = StringLookup.Get(14888);
            this.checkBoxBalloon.Size = new System.Drawing.Size(310, 17);
            this.checkBoxBalloon.TabIndex = 23;
            this.checkBoxBalloon.Text = StringLookup.Get(14910);
            this.checkBoxBalloon.UseVisualStyleBackColor = true;
            this.checkBoxBalloon.CheckedChanged += new System.EventHandler(this.checkBoxBalloon_CheckedChanged);
            // 
            // groupBoxColors
            // 
            this.groupBoxColors.Controls.Add(this.labelFirstColor);
            this.groupBoxColors.Controls.Add(this.labelSecondColor);
            this.groupBoxColors.Controls.Add(this.panelFirstColor);
            this.groupBoxColors.Controls.Add(this.panelSecondColor);
            this.groupBoxColors.Enabled = false;
            this.groupBoxColors.Location = new System.Drawing.Point(229, 14);
            this.groupBoxColors.Name = StringLookup.Get(15016);
            this.groupBoxColors.Size = new System.Drawing.Size(105, 66);
            this.groupBoxColors.TabIndex = 15;
            this.groupBoxColors.TabStop = false;
            this.groupBoxColors.Text = StringLookup.Get(15038);
            // 
            // labelFirstColor
            // 
            this.labelFirstColor.AutoSize = true;
            this.labelFirstColor.Location = new System.Drawing.Point(6, 23);
            this.labelFirstColor.Name = StringLookup.Get(15068);
            this.labelFirstColor.Size = new System.Drawing.Size(43, 13);
            this.labelFirstColor.TabIndex = 13;
            this.labelFirstColor.Text = StringLookup.Get(15096);
            // 
            // labelSecondColor
            // 
            this.labelSecondColor.AutoSize = true;
            this.labelSecondColor.Location = new System.Drawing.Point(6, 45);
            this.labelSecondColor.Name = StringLookup.Get(15116);
            this.labelSecondColor.Size = new System.Drawing.Size(43, 13);
            this.labelSecondColor.TabIndex = 14;
            this.labelSecondColor.Text = StringLookup.Get(15144);
            // 
            // panelFirstColor
            // 
            this.panelFirstColor.BackColor = System.Drawing.Color.DarkGray;
            this.panelFirstColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelFirstColor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panelFirstColor.Location = new System.Drawing.Point(54, 22);
            this.panelFirstColor.Name = StringLookup.Get(15164);
            this.panelFirstColor.Size = new System.Drawing.Size(16, 16);
            this.panelFirstColor.TabIndex = 11;
            this.panelFirstColor.Click += new System.EventHandler(this.panelFirstColor_Click);
            // 
            // panelSecondColor
            // 
            this.panelSecondColor.BackColor = System.Drawing.Color.White;
            this.panelSecondColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelSecondColor.Cursor = System.Windows.Forms.Cursors.Hand;
            this.panelSecondColor.Location = new System.Drawing.Point(54, 44);
            this.panelSecondColor.Name = StringLookup.Get(15184);
            this.panelSecondColor.Size = new System.Drawing.Size(16, 16);
            this.panelSecondColor.TabIndex = 12;
            this.panelSecondColor.Click += new System.EventHandler(this.panelSecondColor_Click);
            // 
            // pictureBoxInfoBalloon
            // 
            this.pictureBoxInfoBalloon.Image = ((System.Drawing.Image)(resources.GetObject(StringLookup.Get(15204))));
            this.pictureBoxInfoBalloon.Location = new System.Drawing.Point(243, 165);
            this.pictureBoxInfoBalloon.Name = StringLookup.Get(15246);
            this.pictureBoxInfoBalloon.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxInfoBalloon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxInfoBalloon.TabIndex = 22;
            this.pictureBoxInfoBalloon.TabStop = false;
            // 
            // pictureBoxInfoUseColors
            // 
            this.pictureBoxInfoUseColors.Image = ((System.Drawing.Image)(resources.GetObject(StringLookup.Get(15276))));
            this.pictureBoxInfoUseColors.Location = new System.Drawing.Point(154, 65);
            this.pictureBoxInfoUseColors.Name = StringLookup.Get(15332);
            this.pictureBoxInfoUseColors.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxInfoUseColors.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxInfoUseColors.TabIndex = 10;
            this.pictureBoxInfoUseColors.TabStop = false;
            // 
            // textBoxAmountColumn
            // 
            this.textBoxAmountColumn.Location = new System.Drawing.Point(117, 114);
            this.textBoxAmountColumn.Name = StringLookup.Get(15376);
            this.textBoxAmountColumn.Size = new System.Drawing.Size(120, 22);
            this.textBoxAmountColumn.TabIndex = 21;
            // 
            // checkBoxUseColors
            // 
            this.checkBoxUseColors.AutoSize = true;
            this.checkBoxUseColors.Location = new System.Drawing.Point(11, 65);
            this.checkBoxUseColors.Name = StringLookup.Get(15404);
            this.checkBoxUseColors.Size = new System.Drawing.Size(131, 17);
            this.checkBoxUseColors.TabIndex = 9;
            this.checkBoxUseColors.Text = StringLookup.Get(15432);
            this.checkBoxUseColors.UseVisualStyleBackColor = true;
            this.checkBoxUseColors.CheckedChanged += new System.EventHandler(this.checkBoxUseColors_CheckedChanged);
            // 
            // checkBoxDissolve
            // 
            this.checkBoxDissolve.AutoSize = true;
            this.checkBoxDissolve.Location = new System.Drawing.Point(11, 91);
            this.checkBoxDissolve.Name = StringLookup.Get(15474);
            this.checkBoxDissolve.Size = new System.Drawing.Size(259, 17);
            this.checkBoxDissolve.TabIndex = 20;
            this.checkBoxDissolve.Text = StringLookup.Get(15498);
            this.checkBoxDissolve.UseVisualStyleBackColor = true;
            this.checkBoxDissolve.CheckedChanged += new System.EventHandler(this.checkBoxDissolve_CheckedChanged);
            // 
            // pictureBoxInfoDissolve
            // 
            this.pictureBoxInfoDissolve.Image = ((System.Drawing.Image)(resources.GetObject(StringLookup.Get(15588))));
            this.pictureBoxInfoDissolve.Location = new System.Drawing.Point(243, 114);
            this.pictureBoxInfoDissolve.Name = StringLookup.Get(15624);
            this.pictureBoxInfoDissolve.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxInfoDissolve.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxInfoDissolve.TabIndex = 19;
            this.pictureBoxInfoDissolve.TabStop = false;
            // 
            // radioButtonSheetWhole
            // 
            this.radioButtonSheetWhole.AutoSize = true;
            this.radioButtonSheetWhole.Location = new System.Drawing.Point(11, 19);
            this.radioButtonSheetWhole.Name = StringLookup.Get(15648);
            this.radioButtonSheetWhole.Size = new System.Drawing.Size(140, 17);
            this.radioButtonSheetWhole.TabIndex = 8;
            this.radioButtonSheetWhole.TabStop = true;
            this.radioButtonSheetWhole.Text = StringLookup.Get(15688);
            this.radioButtonSheetWhole.UseVisualStyleBackColor = true;
            // 
            // radioButtonSheetPerItem
            // 
            this.radioButtonSheetPerItem.AutoSize = true;
            this.radioButtonSheetPerItem.Location = new System.Drawing.Point(11, 42);
            this.radioButtonSheetPerItem.Name = StringLookup.Get(15732);
            this.radioButtonSheetPerItem.Size = new System.Drawing.Size(134, 17);
            this.radioButtonSheetPerItem.TabIndex = 8;
            this.radioButtonSheetPerItem.TabStop = true;
            this.radioButtonSheetPerItem.Text = StringLookup.Get(15774);
            this.radioButtonSheetPerItem.UseVisualStyleBackColor = true;
            // 
            // pictureBoxInfoSheetPerItem
            // 
            this.pictureBoxInfoSheetPerItem.Image = ((System.Drawing.Image)(resources.GetObject(StringLookup.Get(15816))));
            this.pictureBoxInfoSheetPerItem.Location = new System.Drawing.Point(154, 43);
            this.pictureBoxInfoSheetPerItem.Name = StringLookup.Get(15876);
            this.pictureBoxInfoSheetPerItem.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxInfoSheetPerItem.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxInfoSheetPerItem.TabIndex = 2;
            this.pictureBoxInfoSheetPerItem.TabStop = false;
            // 
            // buttonRemoveExport
            // 
            this.buttonRemoveExport.Location = new System.Drawing.Point(95, 338);
            this.buttonRemoveExport.Name = StringLookup.Get(15924);
            this.buttonRemoveExport.Size = new System.Drawing.Size(73, 36);
            this.buttonRemoveExport.TabIndex = 9;
            this.buttonRemoveExport.Text = StringLookup.Get(15964);
            this.buttonRemoveExport.UseVisualStyleBackColor = true;
            this.buttonRemoveExport.Click += new System.EventHandler(this.buttonRemoveExport_Click);
            // 
            // buttonAddExport
            // 
            this.buttonAddExport.Location = new System.Drawing.Point(6, 338);
            this.buttonAddExport.Name = StringLookup.Get(16004);
            this.buttonAddExport.Size = new System.Drawing.Size(83, 36);
            this.buttonAddExport.TabIndex = 9;
            this.buttonAddExport.Text = StringLookup.Get(16038);
            this.buttonAddExport.UseVisualStyleBackColor = true;
            this.buttonAddExport.Click += new System.EventHandler(this.buttonAddExport_Click);
            // 
            // groupBoxSheetName
            // 
            this.groupBoxSheetName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxSheetName.Controls.Add(this.textBoxSheetName);
            this.groupBoxSheetName.Controls.Add(this.pictureBoxInfoSheetName);
            this.groupBoxSheetName.Location = new System.Drawing.Point(174, 124);
            this.groupBoxSheetName.Name = StringLookup.Get(16080);
            this.groupBoxSheetName.Size = new System.Drawing.Size(537, 48);
            this.groupBoxSheetName.TabIndex = 7;
            this.groupBoxSheetName.TabStop = false;
            this.groupBoxSheetName.Text = StringLookup.Get(16116);
            // 
            // textBoxSheetName
            // 
            this.textBoxSheetName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSheetName.Location = new System.Drawing.Point(6, 19);
            this.textBoxSheetName.Name = StringLookup.Get(16138);
            this.textBoxSheetName.Size = new System.Drawing.Size(503, 22);
            this.textBoxSheetName.TabIndex = 3;
            // 
            // pictureBoxInfoSheetName
            // 
            this.pictureBoxInfoSheetName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxInfoSheetName.Image = ((System.Drawing.Image)(resources.GetObject(StringLookup.Get(16172))));
            this.pictureBoxInfoSheetName.Location = new System.Drawing.Point(515, 21);
            this.pictureBoxInfoSheetName.Name = StringLookup.Get(16232);
            this.pictureBoxInfoSheetName.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxInfoSheetName.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxInfoSheetName.TabIndex = 3;
            this.pictureBoxInfoSheetName.TabStop = false;
            // 
            // groupBoxTemplate
            // 
            this.groupBoxTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxTemplate.Controls.Add(this.textBoxTemplateFile);
            this.groupBoxTemplate.Controls.Add(this.pictureBoxInfoTemplate);
            this.groupBoxTemplate.Controls.Add(this.buttonTemplateBrowse);
            this.groupBoxTemplate.Location = new System.Drawing.Point(174, 16);
            this.groupBoxTemplate.Name = StringLookup.Get(16280);
            this.groupBoxTemplate.Size = new System.Drawing.Size(537, 48);
            this.groupBoxTemplate.TabIndex = 7;
            this.groupBoxTemplate.TabStop = false;
            this.groupBoxTemplate.Text = StringLookup.Get(16324);
            // 
            // textBoxTemplateFile
            // 
            this.textBoxTemplateFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxTemplateFile.Location = new System.Drawing.Point(6, 19);
            this.textBoxTemplateFile.Name = StringLookup.Get(16342);
            this.textBoxTemplateFile.Size = new System.Drawing.Size(462, 22);
            this.textBoxTemplateFile.TabIndex = 3;
            // 
            // pictureBoxInfoTemplate
            // 
            this.pictureBoxInfoTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxInfoTemplate.Image = ((System.Drawing.Image)(resources.GetObject(StringLookup.Get(16384))));
            this.pictureBoxInfoTemplate.Location = new System.Drawing.Point(515, 21);
            this.pictureBoxInfoTemplate.Name = StringLookup.Get(16452);
            this.pictureBoxInfoTemplate.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxInfoTemplate.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxInfoTemplate.TabIndex = 3;
            this.pictureBoxInfoTemplate.TabStop = false;
            // 
            // buttonTemplateBrowse
            // 
            this.buttonTemplateBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonTemplateBrowse.Location = new System.Drawing.Point(474, 19);
            this.buttonTemplateBrowse.Name = StringLookup.Get(16508);
            this.buttonTemplateBrowse.Size = new System.Drawing.Size(35, 22);
            this.buttonTemplateBrowse.TabIndex = 2;
            this.buttonTemplateBrowse.Text = StringLookup.Get(11262);
            this.buttonTemplateBrowse.UseVisualStyleBackColor = true;
            this.buttonTemplateBrowse.Click += new System.EventHandler(this.buttonTemplateBrowse_Click);
            // 
            // groupBoxOutputName
            // 
            this.groupBoxOutputName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxOutputName.Controls.Add(this.textBoxOutputName);
            this.groupBoxOutputName.Controls.Add(this.pictureBoxInfoOutputName);
            this.groupBoxOutputName.Location = new System.Drawing.Point(174, 70);
            this.groupBoxOutputName.Name = StringLookup.Get(16560);
            this.groupBoxOutputName.Size = new System.Drawing.Size(537, 48);
            this.groupBoxOutputName.TabIndex = 6;
            this.groupBoxOutputName.TabStop = false;
            this.groupBoxOutputName.Text = StringLookup.Get(16606);
            // 
            // textBoxOutputName
            // 
            this.textBoxOutputName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxOutputName.Location = new System.Drawing.Point(6, 19);
            this.textBoxOutputName.Name = StringLookup.Get(16666);
            this.textBoxOutputName.Size = new System.Drawing.Size(503, 22);
            this.textBoxOutputName.TabIndex = 3;
            // 
            // pictureBoxInfoOutputName
            // 
            this.pictureBoxInfoOutputName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxInfoOutputName.Image = ((System.Drawing.Image)(resources.GetObject(StringLookup.Get(16710))));
            this.pictureBoxInfoOutputName.Location = new System.Drawing.Point(515, 21);
            this.pictureBoxInfoOutputName.Name = StringLookup.Get(16780);
            this.pictureBoxInfoOutputName.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxInfoOutputName.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxInfoOutputName.TabIndex = 3;
            this.pictureBoxInfoOutputName.TabStop = false;
            // 
            // groupBoxExportFolder
            // 
            this.groupBoxExportFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxExportFolder.Controls.Add(this.textBoxExportFolder);
            this.groupBoxExportFolder.Controls.Add(this.pictureBoxInfoExportFolder);
            this.groupBoxExportFolder.Controls.Add(this.buttonExportFolder);
            this.groupBoxExportFolder.Location = new System.Drawing.Point(174, 178);
            this.groupBoxExportFolder.Name = StringLookup.Get(16838);
            this.groupBoxExportFolder.Size = new System.Drawing.Size(537, 48);
            this.groupBoxExportFolder.TabIndex = 6;
            this.groupBoxExportFolder.TabStop = false;
            this.groupBoxExportFolder.Text = StringLookup.Get(16878);
            // 
            // textBoxExportFolder
            // 
            this.textBoxExportFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxExportFolder.Location = new System.Drawing.Point(6, 19);
            this.textBoxExportFolder.Name = StringLookup.Get(16902);
            this.textBoxExportFolder.Size = new System.Drawing.Size(462, 22);
            this.textBoxExportFolder.TabIndex = 3;
            // 
            // pictureBoxInfoExportFolder
            // 
            this.pictureBoxInfoExportFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxInfoExportFolder.Image = ((System.Drawing.Image)(resources.GetObject(StringLookup.Get(16952))));
            this.pictureBoxInfoExportFolder.Location = new System.Drawing.Point(515, 21);
            this.pictureBoxInfoExportFolder.Name = StringLookup.Get(17020);
            this.pictureBoxInfoExportFolder.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxInfoExportFolder.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxInfoExportFolder.TabIndex = 3;
            this.pictureBoxInfoExportFolder.TabStop = false;
            // 
            // buttonExportFolder
            // 
            this.buttonExportFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExportFolder.Location = new System.Drawing.Point(474, 19);
            this.buttonExportFolder.Name = StringLookup.Get(17076);
            this.buttonExportFolder.Size = new System.Drawing.Size(35, 22);
            this.buttonExportFolder.TabIndex = 2;
            this.buttonExportFolder.Text = StringLookup.Get(11262);
            this.buttonExportFolder.UseVisualStyleBackColor = true;
            this.buttonExportFolder.Click += new System.EventHandler(this.ButtonExportFolder_Click);
            // 
            // listBoxExport
            // 
            this.listBoxExport.FormattingEnabled = true;
            this.listBoxExport.Location = new System.Drawing.Point(6, 16);
            this.listBoxExport.Name = StringLookup.Get(17124);
            this.listBoxExport.Size = new System.Drawing.Size(162, 316);
            this.listBoxExport.TabIndex = 4;
            this.listBoxExport.SelectedIndexChanged += new System.EventHandler(this.ListBoxExport_SelectedIndexChanged);
            // 
            // pictureBoxInfoMissingValues
            // 
            this.pictureBoxInfoMissingValues.Image = ((System.Drawing.Image)(resources.GetObject(StringLookup.Get(17164))));
            this.pictureBoxInfoMissingValues.Location = new System.Drawing.Point(259, 19);
            this.pictureBoxInfoMissingValues.Name = StringLookup.Get(17226);
            this.pictureBoxInfoMissingValues.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxInfoMissingValues.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxInfoMissingValues.TabIndex = 3;
            this.pictureBoxInfoMissingValues.TabStop = false;
            // 
            // pictureBoxInfoConfigNoCfgAll
            // 
            this.pictureBoxInfoConfigNoCfgAll.Image = ((System.Drawing.Image)(resources.GetObject(StringLookup.Get(17276))));
            this.pictureBoxInfoConfigNoCfgAll.Location = new System.Drawing.Point(130, 19);
            this.pictureBoxInfoConfigNoCfgAll.Name = StringLookup.Get(17340);
            this.pictureBoxInfoConfigNoCfgAll.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxInfoConfigNoCfgAll.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxInfoConfigNoCfgAll.TabIndex = 2;
            this.pictureBoxInfoConfigNoCfgAll.TabStop = false;
            // 
            // ckbMissingValuesInConfignameIgnore
            // 
            this.ckbMissingValuesInConfignameIgnore.AutoSize = true;
            this.ckbMissingValuesInConfignameIgnore.Location = new System.Drawing.Point(162, 19);
            this.ckbMissingValuesInConfignameIgnore.Name = StringLookup.Get(17392);
            this.ckbMissingValuesInConfignameIgnore.Size = new System.Drawing.Size(101, 17);
            this.ckbMissingValuesInConfignameIgnore.TabIndex = 1;
            this.ckbMissingValuesInConfignameIgnore.Text = StringLookup.Get(17430);
            this.ckbMissingValuesInConfignameIgnore.UseVisualStyleBackColor = true;
            // 
            // ckbConfigNoCfgAll
            // 
            this.ckbConfigNoCfgAll.AutoSize = true;
            this.ckbConfigNoCfgAll.Location = new System.Drawing.Point(24, 19);
            this.ckbConfigNoCfgAll.Name = StringLookup.Get(17462);
            this.ckbConfigNoCfgAll.Size = new System.Drawing.Size(110, 17);
            this.ckbConfigNoCfgAll.TabIndex = 0;
            this.ckbConfigNoCfgAll.Text = StringLookup.Get(17502);
            this.ckbConfigNoCfgAll.UseVisualStyleBackColor = true;
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 15000;
            this.toolTip.InitialDelay = 200;
            this.toolTip.ReshowDelay = 100;
            this.toolTip.ToolTipTitle = "CPWBom";
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.SelectedPath = StringLookup.Get(17536);
            // 
            // groupBoxConfigFiles
            // 
            this.groupBoxConfigFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxConfigFiles.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxConfigFiles.Controls.Add(this.comboBoxConfigFiles);
            this.groupBoxConfigFiles.Location = new System.Drawing.Point(547, 13);
            this.groupBoxConfigFiles.Name = StringLookup.Get(17556);
            this.groupBoxConfigFiles.Size = new System.Drawing.Size(194, 51);
            this.groupBoxConfigFiles.TabIndex = 13;
            this.groupBoxConfigFiles.TabStop = false;
            this.groupBoxConfigFiles.Text = StringLookup.Get(17578);
            // 
            // comboBoxConfigFiles
            // 
            this.comboBoxConfigFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxConfigFiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxConfigFiles.FormattingEnabled = true;
            this.comboBoxConfigFiles.Location = new System.Drawing.Point(6, 19);
            this.comboBoxConfigFiles.Name = StringLookup.Get(17640);
            this.comboBoxConfigFiles.Size = new System.Drawing.Size(181, 21);
            this.comboBoxConfigFiles.TabIndex = 5;
            this.comboBoxConfigFiles.SelectedValueChanged += new System.EventHandler(this.comboBoxConfigFiles_SelectedValueChanged);
            // 
            // bottomBar
            // 
            this.bottomBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringLookup.Get(17662))));
            this.bottomBar.Controls.Add(this.bottomBarTopLine);
            this.bottomBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomBar.Location = new System.Drawing.Point(0, 1046);
            this.bottomBar.Name = StringLookup.Get(8086);
            this.bottomBar.Size = new System.Drawing.Size(753, 15);
            this.bottomBar.TabIndex = 68;
            // 
            // bottomBarTopLine
            // 
            this.bottomBarTopLine.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringLookup.Get(17718))));
            this.bottomBarTopLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.bottomBarTopLine.Location = new System.Drawing.Point(0, 0);
            this.bottomBarTopLine.Name = StringLookup.Get(8110);
            this.bottomBarTopLine.Size = new System.Drawing.Size(753, 3);
            this.bottomBarTopLine.TabIndex = 0;
            // 
            // headerPanel
            // 
            this.headerPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringLookup.Get(17786))));
            this.headerPanel.Controls.Add(this.headerSubtitleLabel);
            this.headerPanel.Controls.Add(this.headerTitleLabel);
            this.headerPanel.Controls.Add(this.headerBottomLine);
            this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerPanel.Location = new System.Drawing.Point(0, 0);
            this.headerPanel.Name = StringLookup.Get(7978);
            this.headerPanel.Size = new System.Drawing.Size(753, 50);
            this.headerPanel.TabIndex = 69;
            // 
            // headerSubtitleLabel
            // 
            this.headerSubtitleLabel.AutoSize = true;
            this.headerSubtitleLabel.BackColor = System.Drawing.Color.Transparent;
            this.headerSubtitleLabel.Font = new System.Drawing.Font(StringLookup.Get(7852), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.headerSubtitleLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(140)))), ((int)(((byte)(140)))));
            this.headerSubtitleLabel.Location = new System.Drawing.Point(12, 24);
            this.headerSubtitleLabel.Name = StringLookup.Get(8002);
            this.headerSubtitleLabel.Size = new System.Drawing.Size(368, 15);
            this.headerSubtitleLabel.TabIndex = 4;
            this.headerSubtitleLabel.Text = StringLookup.Get(17842);
            // 
            // headerTitleLabel
            // 
            this.headerTitleLabel.AutoSize = true;
            this.headerTitleLabel.BackColor = System.Drawing.Color.Transparent;
            this.headerTitleLabel.Font = new System.Drawing.Font(StringLookup.Get(7852), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.headerTitleLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(140)))), ((int)(((byte)(140)))));
            this.headerTitleLabel.Location = new System.Drawing.Point(12, 9);
            this.headerTitleLabel.Name = StringLookup.Get(8030);
            this.headerTitleLabel.Size = new System.Drawing.Size(78, 15);
            this.headerTitleLabel.TabIndex = 3;
            this.headerTitleLabel.Text = StringLookup.Get(17982);
            // 
            // headerBottomLine
            // 
            this.headerBottomLine.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringLookup.Get(18012))));
            this.headerBottomLine.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.headerBottomLine.Location = new System.Drawing.Point(0, 47);
            this.headerBottomLine.Name = StringLookup.Get(8056);
            this.headerBottomLine.Size = new System.Drawing.Size(753, 3);
            this.headerBottomLine.TabIndex = 0;
            // 
            // contentPanel
            // 
            this.contentPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject(StringLookup.Get(18074))));
            this.contentPanel.Controls.Add(this.lblIniReadonly);
            this.contentPanel.Controls.Add(this.ButtonCancel);
            this.contentPanel.Controls.Add(this.ButtonOk);
            this.contentPanel.Controls.Add(this.groupBoxDataPath);
            this.contentPanel.Controls.Add(this.groupBoxConfigFiles);
            this.contentPanel.Controls.Add(this.groupBoxCfgs);
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanel.Font = new System.Drawing.Font(StringLookup.Get(7852), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.contentPanel.Location = new System.Drawing.Point(0, 50);
            this.contentPanel.Name = StringLookup.Get(8146);
            this.contentPanel.Padding = new System.Windows.Forms.Padding(0, 10, 0, 10);
            this.contentPanel.Size = new System.Drawing.Size(753, 996);
            this.contentPanel.TabIndex = 70;
            // 
            // lblIniReadonly
            // 
            this.lblIniReadonly.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblIniReadonly.BackColor = System.Drawing.Color.Transparent;
            this.lblIniReadonly.Location = new System.Drawing.Point(9, 958);
            this.lblIniReadonly.Name = StringLookup.Get(18136);
            this.lblIniReadonly.Size = new System.Drawing.Size(567, 28);
            this.lblIniReadonly.TabIndex = 14;
            this.lblIniReadonly.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // frmSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(753, 1061);
            this.Controls.Add(this.contentPanel);
            this.Controls.Add(this.headerPanel);
            this.Controls.Add(this.bottomBar);
            this.Font = new System.Drawing.Font(StringLookup.Get(7852), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringLookup.Get(18162))));
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(769, 1030);
            this.Name = StringLookup.Get(18186);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = StringLookup.Get(18212);
            this.Load += new System.EventHandler(this.FormSettings_Load);
            this.groupBoxDataPath.ResumeLayout(false);
            this.groupBoxDataPath.PerformLayout();
            this.groupBoxCfgs.ResumeLayout(false);
            this.groupBoxCfgs.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoConfigCut)).EndInit();
            this.groupBoxExports.ResumeLayout(false);
            this.groupBoxExportFormats.ResumeLayout(false);
            this.groupBoxExportFormats.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewExportFormats)).EndInit();
            this.groupBoxPdmSettings.ResumeLayout(false);
            this.groupBoxPdmSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoPdmSetReference)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoPdmFileCheckIn)).EndInit();
            this.groupBoxExistingFiles.ResumeLayout(false);
            this.groupBoxExistingFiles.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoOverwriteMode)).EndInit();
            this.groupBoxBomFilter.ResumeLayout(false);
            this.groupBoxBomFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoLogicalConnection)).EndInit();
            this.groupBoxRowsToExport.ResumeLayout(false);
            this.groupBoxRowsToExport.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoRowsToExport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewExportFilter)).EndInit();
            this.groupBoxExportOptions.ResumeLayout(false);
            this.groupBoxExportOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoSheetWhole)).EndInit();
            this.groupBoxColors.ResumeLayout(false);
            this.groupBoxColors.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoBalloon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoUseColors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoDissolve)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoSheetPerItem)).EndInit();
            this.groupBoxSheetName.ResumeLayout(false);
            this.groupBoxSheetName.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoSheetName)).EndInit();
            this.groupBoxTemplate.ResumeLayout(false);
            this.groupBoxTemplate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoTemplate)).EndInit();
            this.groupBoxOutputName.ResumeLayout(false);
            this.groupBoxOutputName.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoOutputName)).EndInit();
            this.groupBoxExportFolder.ResumeLayout(false);
            this.groupBoxExportFolder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoExportFolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoMissingValues)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoConfigNoCfgAll)).EndInit();
            this.groupBoxConfigFiles.ResumeLayout(false);
            this.bottomBar.ResumeLayout(false);
            this.headerPanel.ResumeLayout(false);
            this.headerPanel.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
