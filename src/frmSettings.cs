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
using App.Profiles;
using StringLookup = StringTable.StringLookup;

namespace DraveTra.RenriMex
{
    public class frmSettings : Form
    {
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

        IniData sharedIni;

        List<UserProfile> Configurations;
        int _OldKitID = 0;
        SetNameExtendForm _SetNameDlg;
        bool importrowvalidated;
        DraveTra.RenriMex.Kernel.BomExporter RenriMex;

        FileIniDataParser parser = new FileIniDataParser();
        Encoding parserEncoding = System.Text.Encoding.GetEncoding("UTF-8");

        private IContainer components;
        private Button ButtonOk;
        private Button ButtonCancel;
        private Button buttonIniFolder;
        private TextBox textBox1;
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
        private GroupBox groupBoxBomPath;
        private TextBox textBoxSolidworksPathBom;
        private Button buttonBomFolder;
        private GroupBox groupBoxTemplate;
        private TextBox textBoxTemplateFile;
        private Button buttonTemplateBrowse;
        private PictureBox pictureBoxInfoTemplate;
        private PictureBox pictureBoxInfoBomPath;
        private PictureBox pictureBoxInfoSheetWhole;
        private PictureBox pictureBoxInfoSheetPerItem;
        private RadioButton radioButtonSheetPerItem;
        private RadioButton radioButtonSheetWhole;
        private GroupBox groupBoxOutputName;
        private TextBox textBoxOutputName;
        private PictureBox pictureBoxInfoOutputName;
        private GroupBox groupBoxSaveAs;
        private TextBox textBoxSaveAs;
        private PictureBox pictureBoxInfoSaveAs;
        private Button btnSIniDelMulti;
        private Button btnSIniAddMulti;
        private GroupBox groupBoxExportOptions;
        private FolderBrowserDialog folderBrowserDialog;
        private GroupBox groupBoxConfigNames;
        private DataGridView dataGridViewConfigNames;
        private Label labelConfigNames;
        private GroupBox groupBoxConfigFiles;
        private ComboBox comboBoxConfigFiles;
        private Label labelActiveConfiguration;
        private ComboBox tcfgpowfiles;
        private PictureBox pictureBoxInfoActiveConfiguration;
        private PictureBox pictureBoxInfoUseColors;
        private CheckBox checkBoxUseColors;
        private Panel panelSecondColor;
        private Panel panelFirstColor;
        private ColorDialog colorDialog;
        private GroupBox groupBoxColors;
        private Label labelFirstColor;
        private Label labelSecondColor;
        private GroupBox groupBoxExportPrio;
        private PictureBox pictureBoxInfoExportPrio;
        private ComboBox comboBoxDeltasieCheckin;
        internal Panel bottomBar;
        internal Panel bottomBarTopLine;
        internal Panel headerPanel;
        internal Label headerSubtitleLabel;
        internal Label headerTitleLabel;
        internal Panel headerBottomLine;
        internal Panel contentPanel;
        private RadioButton radioButtonOutformatDefault;
        private RadioButton radioButtonOutformat2;
        private RadioButton radioButtonOutformat1;
        private PictureBox pictureBoxInfoOutformat;
        private GroupBox groupBoxOutformat;
        private PictureBox pictureBoxInfoConfigCut;
        private CheckBox ckbConfigCut;
        private Label lblIniReadonly;
        private GroupBox groupBoxPdmSettings;
        private PictureBox pictureBoxInfoPdmOption2;
        private PictureBox pictureBoxInfoPdmOption1;
        private CheckBox checkBoxPdmOption2;
        private CheckBox checkBoxPdmOption1;
        private DataGridViewTextBoxColumn columnKeyName;
        private DataGridViewTextBoxColumn columnDescription;
        private DataGridViewComboBoxColumn columnLevel;
        private CheckBox checkBoxExportPrio;
        private Button buttonTransitions;
        private TextBox textBoxTransitions;
        private Button buttonClearTransitions;
        private Label labelConfigurationName;
        private CheckBox checkBoxFirstValue;
        private PictureBox pictureBoxInfoFirstValue;
        private TextBox textBoxSecondValue;
        private CheckBox checkBoxSecondValue;
        private PictureBox pictureBoxInfoSecondValue;
        private TextBox textBoxFirstValue;
        private Label labelSecondValue;
        private Label labelFirstValue;
        private Label labelHidden2;
        private ComboBox comboBoxHidden2;
        private Label labelHidden1;
        private ComboBox comboBoxHidden1;
        private ComboBox comboBoxConfigurationName;
        private DataGridView dataGridViewImports;
        private Label labelImports;
        private GroupBox groupBoxImports;
        private DataGridViewCheckBoxColumn columnImportActive;
        private DataGridViewTextBoxColumn columnImportFileType;
        private DataGridViewTextBoxColumn columnImportRule;

        public frmSettings(DraveTra.RenriMex.Kernel.BomExporter renriMex)
        {
            InitializeComponent();
            RenriMex = renriMex;
        }

        private void FormSettings_Load(object sender, EventArgs e)
        {
            FormLoad();
        }

        private void FormLoad()
        {
            bool bEndProg = false;
            string sIni = "";
            string sFile = "";
            RenriMex.DraveTraLib.GetDataPath("CPWBom", ref sFile);
            Configurations = new List<UserProfile>();

            textBox1.Text = sFile;

            FillDirectoryIniFiles();

            sIni = RenriMex.GetIniPath();

            try
            {
                parser = new FileIniDataParser();
                parser.Parser.Configuration.AssigmentSpacer = "";
                parser.Parser.Configuration.CommentRegex = new Regex("%");

                try
                {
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

                if (!fInfo.Exists || sharedIni == null)
                {
                    if (RenriMex.Mode == Kernel.BomExporter.VisibilityMode.USERINTERFACE)
                    {
                        System.Windows.Forms.MessageBox.Show(
                        string.Format(StringLookup.Get(276), sIni),
                        "CPWBom",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Warning);
                    }
                    bEndProg = true;
                }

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
                if (RenriMex.Mode == Kernel.BomExporter.VisibilityMode.USERINTERFACE)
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
                Config config = new Config(RenriMex, sIni);
                if (!config.Init())
                {
                    if (RenriMex.Mode == Kernel.BomExporter.VisibilityMode.USERINTERFACE)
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
                    RenriMex.config = config;
                }
            }

            _OldKitID = -1;
            listBoxExport.Items.Clear();
            if (!bEndProg)
            {
                try
                {
                    ReadIniFile();
                    FillTableConfigurations();
                }
                catch (Exception ex)
                {
                    RenriMex.WriteLog(@"Error: " + ex.Message, true, true);
                }
                groupBoxCfgs.Enabled = true;
            }
            else
            {
                groupBoxCfgs.Enabled = false;
            }

            _SetNameDlg = new SetNameExtendForm(this);
            Point center = new Point((this.Width / 2) - (_SetNameDlg.Width / 2), (this.Height / 2) - (_SetNameDlg.Height / 2));
            _SetNameDlg.Parent = this;
            _SetNameDlg.Location = center;
        }

        private void ReadIniFile()
        {
            string[] includePowfilenames;
            UserProfile itemSettings = new UserProfile();
            itemSettings.Name = "Settings";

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

            itemSettings.ExportItems = string.Join(";", sharedIni.Sections.Where(section => section.SectionName != "Settings").Select(section => section.SectionName).ToArray());

            Configurations.Add(itemSettings);

            includePowfilenames = itemSettings.ExportItems.Split(";".ToCharArray());
            string itemConfigurationName = "";
            for (int i = 0; i <= includePowfilenames.GetUpperBound(0); i++)
            {
                itemConfigurationName = includePowfilenames.GetValue(i).ToString();
                itemSettings = new UserProfile();
                itemSettings.Name = itemConfigurationName;

                SectionData foundSection = null;
                if (sharedIni.Sections.Cast<SectionData>().Where(section => section.SectionName.Equals(itemConfigurationName)).Any())
                {
                    foundSection = sharedIni.Sections.Cast<SectionData>().Where(section => section.SectionName.Equals(itemConfigurationName)).First();
                }
                if (foundSection != null)
                {
                    foreach (KeyData currentKey in foundSection.Keys)
                    {
                        var key = currentKey.KeyName.ToString().ToLower();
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
                    Configurations.Add(itemSettings);
                }
            }

        }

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
                FillDetailsTable((string)listBoxExport.Items[0]);
                _OldKitID = 0;
                listBoxExport.SelectedIndex = 0;
            }
            else
            {
                listBoxExport.SelectedIndex = -1;
                _OldKitID = -1;
                PartiallyDisableControls(true);
            }
        }


        private void FillDetailsTable(string sKeyAsp)
        {
            UserProfile tc = null;

            for (int i = 0; i <= Configurations.Count - 1; i++)
            {
                tc = Configurations[i];

                if (tc.Name == sKeyAsp)
                {
                    dataGridViewConfigNames.Rows.Clear();

                    string[] subkeysf = tc.ExportfilterProperty.Split(';');
                    string[] subkeysd = tc.ExportfilterFilterValue.Split(';');
                    string[] subkeysl = tc.ExportfilterLogics == string.Empty ? new string[subkeysf.Length] : tc.ExportfilterLogics.Split(';');

                    for (int x = 0; x <= subkeysf.GetUpperBound(0); x++)
                    {
                        if (subkeysf[x].ToString() != @"")
                        {
                            DataGridViewRow row = new DataGridViewRow();

                            int r = dataGridViewConfigNames.Rows.Add(row);

                            dataGridViewConfigNames.Rows[r].Cells[0].Value = subkeysf[x].ToString();
                            dataGridViewConfigNames.Rows[r].Cells[1].Value = x < subkeysd.Length ? subkeysd[x].ToString() : "";
                            dataGridViewConfigNames.Rows[r].Cells[2].Value = x >= subkeysl.Length || subkeysl[x] == null ? @"Alle" : subkeysl[x].ToString();
                        }
                    }

                    if (tc.ExportfilterLogicalConnection == "")
                    {
                        tcfgpowfiles.SelectedItem = "all";
                    }
                    else
                    {
                        tcfgpowfiles.SelectedItem = tc.ExportfilterLogicalConnection;
                    }
                    textBoxSaveAs.Text = tc.WorkSheetName;
                    textBoxTemplateFile.Text = tc.TemplatePath;
                    textBoxOutputName.Text = tc.FileName;
                    textBoxSolidworksPathBom.Text = tc.ExportFolder;
                    textBoxTransitions.Text = tc.PdmTransitions;

                    comboBoxConfigurationName.Items.Clear();
                    comboBoxConfigurationName.Items.Add(StringLookup.Get(1348));
                    comboBoxConfigurationName.Items.Add(StringLookup.Get(9618));
                    comboBoxConfigurationName.Items.Add(StringLookup.Get(9656));
                    comboBoxConfigurationName.Items.Add(StringLookup.Get(9738));

                    bool found = false;
                    for (int j = 0; j < comboBoxConfigurationName.Items.Count; j++)
                    {
                        if (comboBoxConfigurationName.Items[j].ToString().ToLower().Equals(tc.PdmBomFilterPattern.ToLower()))
                        {
                            comboBoxConfigurationName.SelectedIndex = j;
                            found = true;
                            break;
                        }

                    }
                    if (!found)
                    {
                        if (tc.PdmBomFilterPattern == string.Empty)
                        {
                            comboBoxConfigurationName.SelectedIndex = 0;
                        }
                        else
                        {
                            comboBoxConfigurationName.Text = tc.PdmBomFilterPattern;
                        }
                    }
                    dataGridViewImports.Rows.Clear();
                    if (tc.ExportFormats == string.Empty || tc.ExportFormats == null)
                    {
                        dataGridViewImports.Rows.Add(false, StringLookup.Get(9842), "");
                        dataGridViewImports.Rows.Add(false, StringLookup.Get(9856), "");
                    }
                    else
                    {

                        List<string> includefilesUsed = new List<string>();

                        foreach (string importSetting in tc.ExportFormats.Split(';'))
                        {
                            string[] importSettingFields = importSetting.Split('|');

                            if (!includefilesUsed.Contains(importSettingFields[1]))
                            {
                                dataGridViewImports.Rows.Add(Convert.ToBoolean(importSettingFields[0]), importSettingFields[1], importSettingFields[2]);

                                includefilesUsed.Add(importSettingFields[1]);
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
                        checkBoxPdmOption1.Checked = true;
                    }
                    else
                    {
                        checkBoxPdmOption1.Checked = false;
                    }

                    if (tc.PDM_SetReference)
                    {
                        checkBoxPdmOption2.Checked = true;
                    }
                    else
                    {
                        checkBoxPdmOption2.Checked = false;
                    }

                    if (tc.Overwrite)
                    {
                        checkBoxExportPrio.Checked = true;
                    }
                    else
                    {
                        checkBoxExportPrio.Checked = false;
                    }

                    if (tc.Dissolve)
                    {
                        checkBoxFirstValue.Checked = true;
                    }
                    else
                    {
                        checkBoxFirstValue.Checked = false;
                    }

                    if (tc.Balloon)
                    {
                        checkBoxSecondValue.Checked = true;
                    }
                    else
                    {
                        checkBoxSecondValue.Checked = false;
                    }

                    textBoxFirstValue.Text = tc.ColAmount;
                    textBoxSecondValue.Text = tc.ColBalloon;
                    textBoxFirstValue.Enabled = checkBoxFirstValue.Checked;
                    textBoxSecondValue.Enabled = checkBoxSecondValue.Checked;

                    string[] rgb = tc.Color1.ToString().Split(',');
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

                    rgb = tc.Color2.ToString().Split(',');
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

                    switch (tc.ExportBomFilter)
                    {
                        case 1:
                            radioButtonOutformat1.Checked = true;
                            break;
                        case 2:
                            radioButtonOutformat2.Checked = true;
                            break;
                        default:
                            radioButtonOutformatDefault.Checked = true;
                            break;
                    }

                    if (tc.OverwriteMode == StringLookup.Get(9870))
                    {
                        comboBoxDeltasieCheckin.SelectedIndex = 0;
                    }
                    else if (tc.OverwriteMode == "Revision")
                    {
                        comboBoxDeltasieCheckin.SelectedIndex = 1;
                    }
                    else if (tc.OverwriteMode == StringLookup.Get(9884))
                    {
                        comboBoxDeltasieCheckin.SelectedIndex = 2;
                    }
                    else if (tc.OverwriteMode == string.Empty)
                    {
                        comboBoxDeltasieCheckin.SelectedIndex = 1;
                    }
                    else
                    {
                        int index = comboBoxDeltasieCheckin.Items.Add(tc.OverwriteMode);
                        comboBoxDeltasieCheckin.SelectedIndex = index;
                    }
                }
            }
        }

        private void ListBoxExport_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBoxExport.SelectedIndex == _OldKitID)
            {
                return;
            }


            if (!ValidateFields())
            {
                listBoxExport.SelectedIndex = _OldKitID;
                return;
            }


            Save4RowDataChanges();

            _OldKitID = listBoxExport.SelectedIndex;
            FillDetailsTable((string)listBoxExport.SelectedItem);
        }

        private void Save4RowDataChanges()
        {
            string sKitName = "";
            int index = -1;

            if (_OldKitID == -1 || _OldKitID >= listBoxExport.Items.Count)
            {
                return;
            }

            sKitName = (string)listBoxExport.Items[_OldKitID];

            UserProfile tc = null;

            for (int i = 0; i <= Configurations.Count - 1; i++)
            {

                if (Configurations[i].Name == sKitName)
                {
                    tc = Configurations[i];
                    index = i;
                    break;
                }

            }

            tc.PdmBomFilterPattern = comboBoxConfigurationName.Text;
            tc.TemplatePath = textBoxTemplateFile.Text;
            tc.FileName = textBoxOutputName.Text;
            tc.WorkSheetName = textBoxSaveAs.Text;
            tc.ExportFolder = textBoxSolidworksPathBom.Text;
            tc.PDM_FileCheckIn = checkBoxPdmOption1.Checked;
            tc.PDM_SetReference = checkBoxPdmOption2.Checked;
            tc.Overwrite = checkBoxExportPrio.Checked;
            tc.Dissolve = checkBoxFirstValue.Checked;
            tc.Balloon = checkBoxSecondValue.Checked;
            tc.ColAmount = textBoxFirstValue.Text;
            tc.ColBalloon = textBoxSecondValue.Text;
            tc.PdmTransitions = textBoxTransitions.Text;

            string[] keysf = new string[dataGridViewConfigNames.Rows.Count];
            string[] keysd = new string[dataGridViewConfigNames.Rows.Count];
            string[] keysl = new string[dataGridViewConfigNames.Rows.Count];

            for (int i = 0; i < dataGridViewConfigNames.Rows.Count; i++)
            {
                DataGridViewRow row = dataGridViewConfigNames.Rows[i];

                keysf[i] = row.Cells[0].FormattedValue.ToString();
                keysd[i] = row.Cells[1].FormattedValue.ToString();
                keysl[i] = row.Cells[2].FormattedValue.ToString();
            }
            string sStrKeyf = string.Join(";", keysf);
            string sStrKeyd = string.Join(";", keysd);
            string sStrKeyl = string.Join(";", keysl);
            tc.ExportfilterProperty = sStrKeyf;
            tc.ExportfilterFilterValue = sStrKeyd;
            tc.ExportfilterLogics = sStrKeyl;
            tc.ExportfilterLogicalConnection = tcfgpowfiles.Text;

            int i2;
            List<string> strInclFiles = new List<string>();

            for (i2 = 0; i2 < dataGridViewImports.Rows.Count; i2++)
            {
                DataGridViewRow row = dataGridViewImports.Rows[i2];

                strInclFiles.Add(row.Cells[0].FormattedValue.ToString() + StringLookup.Get(7610) + row.Cells[1].FormattedValue.ToString() + StringLookup.Get(7610) + row.Cells[2].FormattedValue.ToString());
            }
            tc.ExportFormats = string.Join(";", strInclFiles.ToArray());

            tc.FormatCondition = checkBoxUseColors.Checked;

            string sRGBColors = string.Format(@"{0},{1},{2}", panelFirstColor.BackColor.R, panelFirstColor.BackColor.G, panelFirstColor.BackColor.B);
            string hGbColors = string.Format(@"{0},{1},{2}", panelSecondColor.BackColor.R, panelSecondColor.BackColor.G, panelSecondColor.BackColor.B);
            tc.Color1 = sRGBColors;
            tc.Color2 = hGbColors;

            switch (comboBoxDeltasieCheckin.SelectedIndex)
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
                        tc.OverwriteMode = comboBoxDeltasieCheckin.Items[comboBoxDeltasieCheckin.SelectedIndex].ToString();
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

            if (radioButtonOutformat1.Checked)
            {
                tc.ExportBomFilter = 1;
            }
            else if (radioButtonOutformat2.Checked)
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

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnSIniAddMulti_Click(object sender, EventArgs e)
        {
            FullyDisableControls();
            _SetNameDlg.BringToFront();
            _SetNameDlg.Show();
        }

        public void FullyDisableControls()
        {
            groupBoxCfgs.Enabled = false;
            groupBoxExports.Enabled = false;
            groupBoxConfigNames.Enabled = false;
            ButtonOk.Enabled = false;
        }

        public void FullyEnableControls()
        {
            groupBoxCfgs.Enabled = true;
            groupBoxExports.Enabled = true;
            groupBoxConfigNames.Enabled = true;
            ButtonOk.Enabled = true;
        }

        public void PartiallyDisableControls(bool bEnableExportAddRemove = false)
        {
            groupBoxTemplate.Enabled = false;
            groupBoxOutputName.Enabled = false;
            groupBoxSaveAs.Enabled = false;
            groupBoxBomPath.Enabled = false;
            groupBoxExportOptions.Enabled = false;
            groupBoxExportPrio.Enabled = false;

            if (bEnableExportAddRemove)
            {
                btnSIniAddMulti.Enabled = true;
                btnSIniDelMulti.Enabled = true;
            }
            else
            {
                btnSIniAddMulti.Enabled = false;
                btnSIniDelMulti.Enabled = false;
            }

            groupBoxConfigNames.Enabled = false;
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
            groupBoxSaveAs.Enabled = true;
            groupBoxBomPath.Enabled = true;
            groupBoxExportOptions.Enabled = true;
            groupBoxExportPrio.Enabled = true;
            btnSIniAddMulti.Enabled = true;
            btnSIniDelMulti.Enabled = true;

            groupBoxConfigNames.Enabled = true;
            ckbConfigNoCfgAll.Enabled = true;
            ckbMissingValuesInConfignameIgnore.Enabled = true;
            ckbConfigCut.Enabled = true;
            ButtonOk.Enabled = true;

            if (RenriMex.SwApp == null)
            {
                groupBoxPdmSettings.Enabled = true;
            }
        }


        public bool NameAllreadyTaken(string sNameIN)
        {
            bool retVal = false;
            try
            {
                for (int nKitCnt = 0; nKitCnt <= listBoxExport.Items.Count - 1; nKitCnt++)
                {

                    if (listBoxExport.Items[nKitCnt].ToString() == sNameIN)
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

            Save4RowDataChanges();
            _OldKitID = -1;
            FillDetailsTable(sName);
            PartiallyEnableControls();
            listBoxExport.SelectedIndex = listBoxExport.Items.Count - 1;
        }

        private void RemoveNewExport(string sName)
        {
            UserProfile item = null;

            for (int nKitCnt = 0; nKitCnt <= Configurations.Count - 1; nKitCnt++)
            {
                item = Configurations[nKitCnt];

                if (item.Name.ToLower() == (sName.ToLower()))
                {
                    Configurations.Remove(item);
                    break;
                }
            }

            for (int nKitCnt = 0; nKitCnt <= listBoxExport.Items.Count - 1; nKitCnt++)
            {

                if (listBoxExport.Items[nKitCnt].ToString().ToLower() == sName.ToLower())
                {
                    _OldKitID = -1;
                    listBoxExport.Items.Remove(listBoxExport.Items[nKitCnt]);
                    break;
                }
            }

            if (listBoxExport.Items.Count > 0)
            {
                listBoxExport.SelectedIndex = 0;
                FillDetailsTable(listBoxExport.SelectedItem.ToString());
            }

        }

        private void btnSIniDelMulti_Click(object sender, EventArgs e)
        {
            string sCurrINI = "";

            if (listBoxExport.SelectedIndex > -1)
            {
                sCurrINI = listBoxExport.SelectedItem.ToString();

                if (MessageBox.Show(string.Format(@"Remove '{0}' configuration naming rules?", sCurrINI), StringLookup.Get(202), MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    RemoveNewExport(listBoxExport.SelectedItem.ToString());
                }
            }
        }

        private void buttonTemplateBrowse_Click(object sender, EventArgs e)
        {
            string _dixPath = new FileInfo(textBox1.Text).Directory.FullName;
            string selFile = "";
            bool isExists = true;
            FileInfo templateFile = null;

            _dixPath = _dixPath + @"\";

            openFileDialog.Filter = @"Microsoft Excel (*.xls;*.xlsx)|*.xls;*.xlsx|(*.*)|*.*";
            openFileDialog.Multiselect = false;

            try
            {
                templateFile = new FileInfo(textBoxTemplateFile.Text);
            }
            catch
            {
                isExists = false;
            }

            if (isExists)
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

                if (File.Exists(selFile))
                {
                    textBoxTemplateFile.Text = selFile;
                }
            }
        }

        private void FillDirectoryIniFiles()
        {
            DirectoryInfo dirInfo = new DirectoryInfo(textBox1.Text);

            if (Directory.Exists(textBox1.Text))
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
                            if (RenriMex.RVal.iniFile == sNameOnly)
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
            string _settinfPath = new FileInfo(string.Format(@"{0}\DraveTra\parameter\export_landscapemanager_parameter.ini", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData).ToString())).Directory.FullName;
            string selPath = "";

            _settinfPath = _settinfPath + @"\";

            cDialog_FolderSelect fb = new cDialog_FolderSelect();

            if (String.IsNullOrEmpty(_settinfPath) == true || Directory.Exists(_settinfPath) == false)
            {
                fb.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
            else
            {
                fb.InitialDirectory = _settinfPath;
            }

            fb.Title = StringLookup.Get(10628);

            if (fb.ShowDialog(this.Handle))
            {
                selPath = fb.FileName;

                if (Directory.Exists(selPath))
                {
                    if (RenriMex.DraveTraLib.SetDataPath(@"CPWBom", selPath) == true)
                    {
                        textBox1.Text = selPath;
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

        private void ButtonBomFolder_Click(object sender, EventArgs e)
        {
            DirectoryInfo _dixPath = null;
            bool isExists = true;

            try
            {
                _dixPath = new DirectoryInfo(textBoxSolidworksPathBom.Text);

            }
            catch
            {
                isExists = false;
            }

            string selPath = null;

            cDialog_FolderSelect fb = new cDialog_FolderSelect();

            fb.Title = StringLookup.Get(10684);

            if (isExists)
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
                    textBoxSolidworksPathBom.Text = selPath;
                }
            }
        }

        private bool ValidateFields()
        {
            bool result = true;
            string sErrText = StringLookup.Get(10728);
            string sDataPath = textBox1.Text;
            FileInfo fInfo = new FileInfo(sDataPath);
            sDataPath = fInfo.FullName + Path.DirectorySeparatorChar;

            if (textBoxTemplateFile.Text != "")
            {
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

            if (!this.textBoxSolidworksPathBom.Text.ToLower().Contains(@":\dravetra\"))
            {
                try
                {
                    if (!Directory.Exists(textBoxSolidworksPathBom.Text) && textBoxSolidworksPathBom.Text != string.Empty)
                    {
                        Directory.CreateDirectory(textBoxSolidworksPathBom.Text);
                    }

                    if (!Directory.Exists(textBoxSolidworksPathBom.Text))
                    {
                        result = false;
                        sErrText += StringLookup.Get(10972);
                    }
                }
                catch (Exception ex)
                {
                    RenriMex.WriteLog(ex.Message, true, true);
                }
            }

            if (!result)
            {
                MessageBox.Show(sErrText, StringLookup.Get(202), MessageBoxButtons.OK);
            }

            return result;
        }

        private void SaveIniFile()
        {
            UserProfile tc = null;
            string sIncludeNames = "";

            for (int i2 = 0; i2 <= Configurations.Count - 1; i2++)
            {
                tc = Configurations[i2];

                if (tc.Name != "")
                {
                    if (tc.Name.ToLower() == "settings")
                    {
                        if (tc.NoCfgAll)
                        {
                            sharedIni.Sections["Settings"].TryAddOrSet(StringLookup.Get(402), "yes");
                        }
                        else
                        {
                            sharedIni.Sections["Settings"].TryAddOrSet(StringLookup.Get(402), StringLookup.Get(5718));
                        }

                        if (tc.IgnoreMissingValues)
                        {
                            sharedIni.Sections["Settings"].TryAddOrSet(StringLookup.Get(596), "yes");
                        }
                        else
                        {
                            sharedIni.Sections["Settings"].TryAddOrSet(StringLookup.Get(596), StringLookup.Get(5718));
                        }

                        if (tc.CfgCut)
                        {
                            sharedIni.Sections["Settings"].TryAddOrSet(StringLookup.Get(786), "yes");
                        }
                        else
                        {
                            sharedIni.Sections["Settings"].TryAddOrSet(StringLookup.Get(786), StringLookup.Get(5718));
                        }

                        for (int i = 0; i <= listBoxExport.Items.Count - 1; i++)
                        {
                            sIncludeNames += listBoxExport.Items[i].ToString();
                            if (i != listBoxExport.Items.Count - 1)
                            {
                                sIncludeNames += ";";
                            }
                        }
                        sharedIni.Sections["Settings"].TryAddOrSet(StringLookup.Get(804), sIncludeNames);
                    }
                    else
                    {
                        if (!sharedIni.Sections.ContainsSection(tc.Name))
                            sharedIni.Sections.AddSection(tc.Name);

                        if (tc.UsePages)
                        {
                            sharedIni.Sections[tc.Name].TryAddOrSet(StringLookup.Get(2396), "yes");
                        }
                        else
                        {
                            sharedIni.Sections[tc.Name].TryAddOrSet(StringLookup.Get(2396), StringLookup.Get(5718));
                        }

                        if (tc.PDM_FileCheckIn)
                        {
                            sharedIni.Sections[tc.Name].TryAddOrSet(StringLookup.Get(2574), "yes");
                        }
                        else
                        {
                            sharedIni.Sections[tc.Name].TryAddOrSet(StringLookup.Get(2574), StringLookup.Get(5718));
                        }

                        if (tc.PDM_SetReference)
                        {
                            sharedIni.Sections[tc.Name].TryAddOrSet(StringLookup.Get(2606), "yes");
                        }
                        else
                        {
                            sharedIni.Sections[tc.Name].TryAddOrSet(StringLookup.Get(2606), StringLookup.Get(5718));
                        }

                        if (tc.Overwrite)
                        {
                            sharedIni.Sections[tc.Name].TryAddOrSet(StringLookup.Get(2674), "yes");
                        }
                        else
                        {
                            sharedIni.Sections[tc.Name].TryAddOrSet(StringLookup.Get(2674), StringLookup.Get(5718));
                        }

                        if (tc.Dissolve)
                        {
                            sharedIni.Sections[tc.Name].TryAddOrSet(StringLookup.Get(2696), "yes");
                        }
                        else
                        {
                            sharedIni.Sections[tc.Name].TryAddOrSet(StringLookup.Get(2696), StringLookup.Get(5718));
                        }

                        if (tc.Balloon)
                        {
                            sharedIni.Sections[tc.Name].TryAddOrSet(StringLookup.Get(2716), "yes");
                        }
                        else
                        {
                            sharedIni.Sections[tc.Name].TryAddOrSet(StringLookup.Get(2716), StringLookup.Get(5718));
                        }

                        if (tc.FormatCondition)
                        {
                            sharedIni.Sections[tc.Name].TryAddOrSet(StringLookup.Get(2640), "yes");
                        }
                        else
                        {
                            sharedIni.Sections[tc.Name].TryAddOrSet(StringLookup.Get(2640), StringLookup.Get(5718));
                        }

                        sharedIni.Sections[tc.Name].TryAddOrSet(StringLookup.Get(2774), tc.ColBalloon);
                        sharedIni.Sections[tc.Name].TryAddOrSet(StringLookup.Get(2752), tc.ColAmount);
                        sharedIni.Sections[tc.Name].TryAddOrSet(StringLookup.Get(3026), tc.Color1);
                        sharedIni.Sections[tc.Name].TryAddOrSet(StringLookup.Get(3042), tc.Color2);
                        sharedIni.Sections[tc.Name].TryAddOrSet(StringLookup.Get(11048), tc.PdmTransitions);
                        sharedIni.Sections[tc.Name].TryAddOrSet(StringLookup.Get(11080), tc.PdmBomFilterPattern);
                        sharedIni.Sections[tc.Name].TryAddOrSet(StringLookup.Get(2830), tc.ExportfilterProperty);
                        sharedIni.Sections[tc.Name].TryAddOrSet(StringLookup.Get(2874), tc.ExportfilterFilterValue);
                        sharedIni.Sections[tc.Name].TryAddOrSet(StringLookup.Get(2986), tc.ExportfilterLogics);
                        sharedIni.Sections[tc.Name].TryAddOrSet(StringLookup.Get(2924), tc.ExportfilterLogicalConnection);
                        sharedIni.Sections[tc.Name].TryAddOrSet(StringLookup.Get(3094), tc.ExportBomFilter.ToString());

                        if (tc.ExportFolder != "" || sharedIni.Sections[tc.Name].ContainsKey(StringLookup.Get(2140)))
                        {
                            sharedIni.Sections[tc.Name].TryAddOrSet(StringLookup.Get(2140), tc.ExportFolder);
                        }
                        if (tc.WorkSheetName != "" || sharedIni.Sections[tc.Name].ContainsKey(StringLookup.Get(2120)))
                        {
                            sharedIni.Sections[tc.Name].TryAddOrSet(StringLookup.Get(2120), tc.WorkSheetName);
                        }
                        if (tc.TemplatePath != "" || sharedIni.Sections[tc.Name].ContainsKey(StringLookup.Get(1362)))
                        {
                            sharedIni.Sections[tc.Name].TryAddOrSet(StringLookup.Get(1362), tc.TemplatePath);
                        }
                        if (tc.FileName != "" || sharedIni.Sections[tc.Name].ContainsKey(StringLookup.Get(1882)))
                        {
                            sharedIni.Sections[tc.Name].TryAddOrSet(StringLookup.Get(1882), tc.FileName);
                        }

                        if (tc.OverwriteMode == "")
                        {
                            sharedIni.Sections[tc.Name].TryAddOrSet(StringLookup.Get(3058), "Revision");
                        }
                        else
                        {
                            sharedIni.Sections[tc.Name].TryAddOrSet(StringLookup.Get(3058), tc.OverwriteMode);
                        }

                        if (tc.ExportFormats != "")
                        {
                            sharedIni.Sections[tc.Name].TryAddOrSet(StringLookup.Get(3170), tc.ExportFormats);
                        }
                    }
                }
            }

            foreach (SectionData configurationToRemove in sharedIni.Sections.Where(section => section.SectionName != "Settings").ToList())
            {
                if (!listBoxExport.Items.Cast<string>().Where(item => item.ToLower().Equals(configurationToRemove.SectionName.ToLower())).Any())
                {
                    sharedIni.Sections.RemoveSection(configurationToRemove.SectionName);
                }
            }

            var joinedSelectedConfigurations = string.Join(";", sharedIni.Sections.Where(section => section.SectionName != "Settings").Select(section => section.SectionName).ToArray());
            sharedIni.Sections["Settings"].GetKeyData(StringLookup.Get(804)).Value = joinedSelectedConfigurations;

            parser.WriteFile(RenriMex.GetIniPath(), sharedIni, parserEncoding);
        }

        private void ButtonOk_Click(object sender, EventArgs e)
        {
            if (sharedIni == null || !ValidateFields())
            {
                return;
            }

            Save4RowDataChanges();
            SaveGlobalSettings();
            SaveIniFile();
        }

        private void dataGridViewConfigNames_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex == 0 && importrowvalidated && e.FormattedValue.Equals(string.Empty))
            {
                e.Cancel = true;
            }
        }

        private void dataGridViewConfigNames_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            importrowvalidated = true;
            if (e.RowIndex == dataGridViewConfigNames.Rows.Count - 1 && Convert.ToString(dataGridViewConfigNames.Rows[e.RowIndex].Cells[0].Value) == "" && e.ColumnIndex == 1)
            {
                e.Cancel = true;
                dataGridViewConfigNames.EndEdit();
            }
        }

        private void dataGridViewConfigNames_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            importrowvalidated = false;
        }

        private void comboBoxConfigFiles_SelectedValueChanged(object sender, EventArgs e)
        {
            if (comboBoxConfigFiles.GetItemText(comboBoxConfigFiles.Items[comboBoxConfigFiles.SelectedIndex]) != RenriMex.RVal.iniFile)
            {
                RenriMex.RVal.iniFile = comboBoxConfigFiles.GetItemText(comboBoxConfigFiles.Items[comboBoxConfigFiles.SelectedIndex]);
                RenriMex.SaveRegValues();
                FormLoad();
            }
        }

        private void panelFirstColor_Click(object sender, EventArgs e)
        {
            if (groupBoxColors.Enabled)
            {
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
            transitionsDialog.Dispose();
        }

        private void buttonClearTransitions_Click(object sender, EventArgs e)
        {
            textBoxTransitions.Text = string.Empty;
        }

        private void checkBoxFirstValue_CheckedChanged(object sender, EventArgs e)
        {
            textBoxFirstValue.Enabled = checkBoxFirstValue.Checked;
        }

        private void checkBoxSecondValue_CheckedChanged(object sender, EventArgs e)
        {
            textBoxSecondValue.Enabled = checkBoxSecondValue.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSettings));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ButtonOk = new System.Windows.Forms.Button();
            this.ButtonCancel = new System.Windows.Forms.Button();
            this.buttonIniFolder = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.groupBoxDataPath = new System.Windows.Forms.GroupBox();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.groupBoxCfgs = new System.Windows.Forms.GroupBox();
            this.pictureBoxInfoConfigCut = new System.Windows.Forms.PictureBox();
            this.ckbConfigCut = new System.Windows.Forms.CheckBox();
            this.groupBoxExports = new System.Windows.Forms.GroupBox();
            this.groupBoxImports = new System.Windows.Forms.GroupBox();
            this.labelImports = new System.Windows.Forms.Label();
            this.dataGridViewImports = new System.Windows.Forms.DataGridView();
            this.columnImportActive = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.columnImportFileType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnImportRule = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBoxPdmSettings = new System.Windows.Forms.GroupBox();
            this.comboBoxConfigurationName = new System.Windows.Forms.ComboBox();
            this.labelHidden2 = new System.Windows.Forms.Label();
            this.comboBoxHidden2 = new System.Windows.Forms.ComboBox();
            this.labelHidden1 = new System.Windows.Forms.Label();
            this.comboBoxHidden1 = new System.Windows.Forms.ComboBox();
            this.labelConfigurationName = new System.Windows.Forms.Label();
            this.buttonClearTransitions = new System.Windows.Forms.Button();
            this.textBoxTransitions = new System.Windows.Forms.TextBox();
            this.buttonTransitions = new System.Windows.Forms.Button();
            this.pictureBoxInfoPdmOption2 = new System.Windows.Forms.PictureBox();
            this.pictureBoxInfoPdmOption1 = new System.Windows.Forms.PictureBox();
            this.checkBoxPdmOption2 = new System.Windows.Forms.CheckBox();
            this.checkBoxPdmOption1 = new System.Windows.Forms.CheckBox();
            this.groupBoxExportPrio = new System.Windows.Forms.GroupBox();
            this.checkBoxExportPrio = new System.Windows.Forms.CheckBox();
            this.pictureBoxInfoExportPrio = new System.Windows.Forms.PictureBox();
            this.comboBoxDeltasieCheckin = new System.Windows.Forms.ComboBox();
            this.groupBoxConfigNames = new System.Windows.Forms.GroupBox();
            this.pictureBoxInfoActiveConfiguration = new System.Windows.Forms.PictureBox();
            this.groupBoxOutformat = new System.Windows.Forms.GroupBox();
            this.pictureBoxInfoOutformat = new System.Windows.Forms.PictureBox();
            this.radioButtonOutformat1 = new System.Windows.Forms.RadioButton();
            this.radioButtonOutformatDefault = new System.Windows.Forms.RadioButton();
            this.radioButtonOutformat2 = new System.Windows.Forms.RadioButton();
            this.labelActiveConfiguration = new System.Windows.Forms.Label();
            this.tcfgpowfiles = new System.Windows.Forms.ComboBox();
            this.dataGridViewConfigNames = new System.Windows.Forms.DataGridView();
            this.columnKeyName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnLevel = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.labelConfigNames = new System.Windows.Forms.Label();
            this.groupBoxExportOptions = new System.Windows.Forms.GroupBox();
            this.labelSecondValue = new System.Windows.Forms.Label();
            this.labelFirstValue = new System.Windows.Forms.Label();
            this.textBoxSecondValue = new System.Windows.Forms.TextBox();
            this.pictureBoxInfoSheetWhole = new System.Windows.Forms.PictureBox();
            this.checkBoxSecondValue = new System.Windows.Forms.CheckBox();
            this.groupBoxColors = new System.Windows.Forms.GroupBox();
            this.labelFirstColor = new System.Windows.Forms.Label();
            this.labelSecondColor = new System.Windows.Forms.Label();
            this.panelFirstColor = new System.Windows.Forms.Panel();
            this.panelSecondColor = new System.Windows.Forms.Panel();
            this.pictureBoxInfoSecondValue = new System.Windows.Forms.PictureBox();
            this.pictureBoxInfoUseColors = new System.Windows.Forms.PictureBox();
            this.textBoxFirstValue = new System.Windows.Forms.TextBox();
            this.checkBoxUseColors = new System.Windows.Forms.CheckBox();
            this.checkBoxFirstValue = new System.Windows.Forms.CheckBox();
            this.pictureBoxInfoFirstValue = new System.Windows.Forms.PictureBox();
            this.radioButtonSheetWhole = new System.Windows.Forms.RadioButton();
            this.radioButtonSheetPerItem = new System.Windows.Forms.RadioButton();
            this.pictureBoxInfoSheetPerItem = new System.Windows.Forms.PictureBox();
            this.btnSIniDelMulti = new System.Windows.Forms.Button();
            this.btnSIniAddMulti = new System.Windows.Forms.Button();
            this.groupBoxSaveAs = new System.Windows.Forms.GroupBox();
            this.textBoxSaveAs = new System.Windows.Forms.TextBox();
            this.pictureBoxInfoSaveAs = new System.Windows.Forms.PictureBox();
            this.groupBoxTemplate = new System.Windows.Forms.GroupBox();
            this.textBoxTemplateFile = new System.Windows.Forms.TextBox();
            this.pictureBoxInfoTemplate = new System.Windows.Forms.PictureBox();
            this.buttonTemplateBrowse = new System.Windows.Forms.Button();
            this.groupBoxOutputName = new System.Windows.Forms.GroupBox();
            this.textBoxOutputName = new System.Windows.Forms.TextBox();
            this.pictureBoxInfoOutputName = new System.Windows.Forms.PictureBox();
            this.groupBoxBomPath = new System.Windows.Forms.GroupBox();
            this.textBoxSolidworksPathBom = new System.Windows.Forms.TextBox();
            this.pictureBoxInfoBomPath = new System.Windows.Forms.PictureBox();
            this.buttonBomFolder = new System.Windows.Forms.Button();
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
            this.groupBoxImports.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewImports)).BeginInit();
            this.groupBoxPdmSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoPdmOption2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoPdmOption1)).BeginInit();
            this.groupBoxExportPrio.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoExportPrio)).BeginInit();
            this.groupBoxConfigNames.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoActiveConfiguration)).BeginInit();
            this.groupBoxOutformat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoOutformat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewConfigNames)).BeginInit();
            this.groupBoxExportOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoSheetWhole)).BeginInit();
            this.groupBoxColors.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoSecondValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoUseColors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoFirstValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoSheetPerItem)).BeginInit();
            this.groupBoxSaveAs.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoSaveAs)).BeginInit();
            this.groupBoxTemplate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoTemplate)).BeginInit();
            this.groupBoxOutputName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoOutputName)).BeginInit();
            this.groupBoxBomPath.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoBomPath)).BeginInit();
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
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.Enabled = false;
            this.textBox1.Location = new System.Drawing.Point(12, 19);
            this.textBox1.Name = StringLookup.Get(11272);
            this.textBox1.Size = new System.Drawing.Size(420, 22);
            this.textBox1.TabIndex = 3;
            // 
            // groupBoxDataPath
            // 
            this.groupBoxDataPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxDataPath.BackColor = System.Drawing.Color.Transparent;
            this.groupBoxDataPath.Controls.Add(this.textBox1);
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
            this.groupBoxExports.Controls.Add(this.groupBoxImports);
            this.groupBoxExports.Controls.Add(this.groupBoxPdmSettings);
            this.groupBoxExports.Controls.Add(this.groupBoxExportPrio);
            this.groupBoxExports.Controls.Add(this.groupBoxConfigNames);
            this.groupBoxExports.Controls.Add(this.groupBoxExportOptions);
            this.groupBoxExports.Controls.Add(this.btnSIniDelMulti);
            this.groupBoxExports.Controls.Add(this.btnSIniAddMulti);
            this.groupBoxExports.Controls.Add(this.groupBoxSaveAs);
            this.groupBoxExports.Controls.Add(this.groupBoxTemplate);
            this.groupBoxExports.Controls.Add(this.groupBoxOutputName);
            this.groupBoxExports.Controls.Add(this.groupBoxBomPath);
            this.groupBoxExports.Controls.Add(this.listBoxExport);
            this.groupBoxExports.Location = new System.Drawing.Point(6, 42);
            this.groupBoxExports.Name = StringLookup.Get(11640);
            this.groupBoxExports.Size = new System.Drawing.Size(717, 829);
            this.groupBoxExports.TabIndex = 5;
            this.groupBoxExports.TabStop = false;
            this.groupBoxExports.Text = StringLookup.Get(11674);
            // 
            // groupBoxImports
            // 
            this.groupBoxImports.Controls.Add(this.labelImports);
            this.groupBoxImports.Controls.Add(this.dataGridViewImports);
            this.groupBoxImports.Location = new System.Drawing.Point(253, 436);
            this.groupBoxImports.Name = StringLookup.Get(11692);
            this.groupBoxImports.Size = new System.Drawing.Size(458, 94);
            this.groupBoxImports.TabIndex = 20;
            this.groupBoxImports.TabStop = false;
            this.groupBoxImports.Text = StringLookup.Get(11714);
            // 
            // labelImports
            // 
            this.labelImports.AutoSize = true;
            this.labelImports.Location = new System.Drawing.Point(6, 19);
            this.labelImports.Name = StringLookup.Get(11822);
            this.labelImports.Size = new System.Drawing.Size(0, 13);
            this.labelImports.TabIndex = 19;
            // 
            // dataGridViewImports
            // 
            this.dataGridViewImports.AllowUserToAddRows = false;
            this.dataGridViewImports.AllowUserToDeleteRows = false;
            this.dataGridViewImports.AllowUserToResizeRows = false;
            this.dataGridViewImports.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewImports.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewImports.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewImports.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnImportActive,
            this.columnImportFileType,
            this.columnImportRule});
            this.dataGridViewImports.Location = new System.Drawing.Point(7, 16);
            this.dataGridViewImports.Name = StringLookup.Get(11838);
            this.dataGridViewImports.RowHeadersVisible = false;
            this.dataGridViewImports.Size = new System.Drawing.Size(444, 69);
            this.dataGridViewImports.TabIndex = 11;
            // 
            // columnImportActive
            // 
            this.columnImportActive.HeaderText = StringLookup.Get(11874);
            this.columnImportActive.Name = StringLookup.Get(11890);
            this.columnImportActive.Width = 50;
            // 
            // columnImportFileType
            // 
            this.columnImportFileType.HeaderText = StringLookup.Get(11912);
            this.columnImportFileType.Name = StringLookup.Get(11942);
            this.columnImportFileType.ReadOnly = true;
            this.columnImportFileType.Width = 90;
            // 
            // columnImportRule
            // 
            this.columnImportRule.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.columnImportRule.HeaderText = StringLookup.Get(11960);
            this.columnImportRule.Name = StringLookup.Get(11994);
            // 
            // groupBoxPdmSettings
            // 
            this.groupBoxPdmSettings.Controls.Add(this.comboBoxConfigurationName);
            this.groupBoxPdmSettings.Controls.Add(this.labelHidden2);
            this.groupBoxPdmSettings.Controls.Add(this.comboBoxHidden2);
            this.groupBoxPdmSettings.Controls.Add(this.labelHidden1);
            this.groupBoxPdmSettings.Controls.Add(this.comboBoxHidden1);
            this.groupBoxPdmSettings.Controls.Add(this.labelConfigurationName);
            this.groupBoxPdmSettings.Controls.Add(this.buttonClearTransitions);
            this.groupBoxPdmSettings.Controls.Add(this.textBoxTransitions);
            this.groupBoxPdmSettings.Controls.Add(this.buttonTransitions);
            this.groupBoxPdmSettings.Controls.Add(this.pictureBoxInfoPdmOption2);
            this.groupBoxPdmSettings.Controls.Add(this.pictureBoxInfoPdmOption1);
            this.groupBoxPdmSettings.Controls.Add(this.checkBoxPdmOption2);
            this.groupBoxPdmSettings.Controls.Add(this.checkBoxPdmOption1);
            this.groupBoxPdmSettings.Enabled = false;
            this.groupBoxPdmSettings.Location = new System.Drawing.Point(520, 232);
            this.groupBoxPdmSettings.Name = StringLookup.Get(12012);
            this.groupBoxPdmSettings.Size = new System.Drawing.Size(190, 198);
            this.groupBoxPdmSettings.TabIndex = 8;
            this.groupBoxPdmSettings.TabStop = false;
            this.groupBoxPdmSettings.Text = StringLookup.Get(12040);
            // 
            // comboBoxConfigurationName
            // 
            this.comboBoxConfigurationName.FormattingEnabled = true;
            this.comboBoxConfigurationName.Location = new System.Drawing.Point(6, 99);
            this.comboBoxConfigurationName.Name = StringLookup.Get(12078);
            this.comboBoxConfigurationName.Size = new System.Drawing.Size(178, 21);
            this.comboBoxConfigurationName.TabIndex = 23;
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
            // labelConfigurationName
            // 
            this.labelConfigurationName.AutoSize = true;
            this.labelConfigurationName.Location = new System.Drawing.Point(6, 83);
            this.labelConfigurationName.Name = StringLookup.Get(12352);
            this.labelConfigurationName.Size = new System.Drawing.Size(172, 13);
            this.labelConfigurationName.TabIndex = 18;
            this.labelConfigurationName.Text = StringLookup.Get(12368);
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
            // pictureBoxInfoPdmOption2
            // 
            this.pictureBoxInfoPdmOption2.Image = ((System.Drawing.Image)(resources.GetObject(StringLookup.Get(12596))));
            this.pictureBoxInfoPdmOption2.Location = new System.Drawing.Point(150, 45);
            this.pictureBoxInfoPdmOption2.Name = StringLookup.Get(12650);
            this.pictureBoxInfoPdmOption2.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxInfoPdmOption2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxInfoPdmOption2.TabIndex = 4;
            this.pictureBoxInfoPdmOption2.TabStop = false;
            // 
            // pictureBoxInfoPdmOption1
            // 
            this.pictureBoxInfoPdmOption1.Image = ((System.Drawing.Image)(resources.GetObject(StringLookup.Get(12692))));
            this.pictureBoxInfoPdmOption1.Location = new System.Drawing.Point(150, 22);
            this.pictureBoxInfoPdmOption1.Name = StringLookup.Get(12742);
            this.pictureBoxInfoPdmOption1.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxInfoPdmOption1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxInfoPdmOption1.TabIndex = 3;
            this.pictureBoxInfoPdmOption1.TabStop = false;
            // 
            // checkBoxPdmOption2
            // 
            this.checkBoxPdmOption2.AutoSize = true;
            this.checkBoxPdmOption2.Location = new System.Drawing.Point(6, 44);
            this.checkBoxPdmOption2.Name = StringLookup.Get(12780);
            this.checkBoxPdmOption2.Size = new System.Drawing.Size(107, 17);
            this.checkBoxPdmOption2.TabIndex = 1;
            this.checkBoxPdmOption2.Text = StringLookup.Get(12818);
            this.checkBoxPdmOption2.UseVisualStyleBackColor = true;
            // 
            // checkBoxPdmOption1
            // 
            this.checkBoxPdmOption1.AutoSize = true;
            this.checkBoxPdmOption1.Location = new System.Drawing.Point(6, 21);
            this.checkBoxPdmOption1.Name = StringLookup.Get(12852);
            this.checkBoxPdmOption1.Size = new System.Drawing.Size(138, 17);
            this.checkBoxPdmOption1.TabIndex = 0;
            this.checkBoxPdmOption1.Text = StringLookup.Get(12880);
            this.checkBoxPdmOption1.UseVisualStyleBackColor = true;
            // 
            // groupBoxExportPrio
            // 
            this.groupBoxExportPrio.Controls.Add(this.checkBoxExportPrio);
            this.groupBoxExportPrio.Controls.Add(this.pictureBoxInfoExportPrio);
            this.groupBoxExportPrio.Controls.Add(this.comboBoxDeltasieCheckin);
            this.groupBoxExportPrio.Location = new System.Drawing.Point(6, 436);
            this.groupBoxExportPrio.Name = StringLookup.Get(12926);
            this.groupBoxExportPrio.Size = new System.Drawing.Size(241, 94);
            this.groupBoxExportPrio.TabIndex = 10;
            this.groupBoxExportPrio.TabStop = false;
            this.groupBoxExportPrio.Text = StringLookup.Get(12948);
            // 
            // checkBoxExportPrio
            // 
            this.checkBoxExportPrio.AutoSize = true;
            this.checkBoxExportPrio.Location = new System.Drawing.Point(6, 48);
            this.checkBoxExportPrio.Name = StringLookup.Get(13030);
            this.checkBoxExportPrio.Size = new System.Drawing.Size(166, 17);
            this.checkBoxExportPrio.TabIndex = 18;
            this.checkBoxExportPrio.Text = StringLookup.Get(13058);
            this.checkBoxExportPrio.UseVisualStyleBackColor = true;
            // 
            // pictureBoxInfoExportPrio
            // 
            this.pictureBoxInfoExportPrio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxInfoExportPrio.Image = ((System.Drawing.Image)(resources.GetObject(StringLookup.Get(13110))));
            this.pictureBoxInfoExportPrio.Location = new System.Drawing.Point(219, 21);
            this.pictureBoxInfoExportPrio.Name = StringLookup.Get(13174);
            this.pictureBoxInfoExportPrio.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxInfoExportPrio.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxInfoExportPrio.TabIndex = 16;
            this.pictureBoxInfoExportPrio.TabStop = false;
            // 
            // comboBoxDeltasieCheckin
            // 
            this.comboBoxDeltasieCheckin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxDeltasieCheckin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDeltasieCheckin.FormattingEnabled = true;
            this.comboBoxDeltasieCheckin.Items.AddRange(new object[] {
            StringLookup.Get(13226),
            StringLookup.Get(13284),
            StringLookup.Get(13364)});
            this.comboBoxDeltasieCheckin.Location = new System.Drawing.Point(6, 21);
            this.comboBoxDeltasieCheckin.Name = StringLookup.Get(13436);
            this.comboBoxDeltasieCheckin.Size = new System.Drawing.Size(204, 21);
            this.comboBoxDeltasieCheckin.TabIndex = 0;
            // 
            // groupBoxConfigNames
            // 
            this.groupBoxConfigNames.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxConfigNames.Controls.Add(this.pictureBoxInfoActiveConfiguration);
            this.groupBoxConfigNames.Controls.Add(this.groupBoxOutformat);
            this.groupBoxConfigNames.Controls.Add(this.labelActiveConfiguration);
            this.groupBoxConfigNames.Controls.Add(this.tcfgpowfiles);
            this.groupBoxConfigNames.Controls.Add(this.dataGridViewConfigNames);
            this.groupBoxConfigNames.Controls.Add(this.labelConfigNames);
            this.groupBoxConfigNames.Location = new System.Drawing.Point(6, 536);
            this.groupBoxConfigNames.Name = StringLookup.Get(13472);
            this.groupBoxConfigNames.Size = new System.Drawing.Size(705, 287);
            this.groupBoxConfigNames.TabIndex = 6;
            this.groupBoxConfigNames.TabStop = false;
            this.groupBoxConfigNames.Text = StringLookup.Get(13494);
            // 
            // pictureBoxInfoActiveConfiguration
            // 
            this.pictureBoxInfoActiveConfiguration.Image = ((System.Drawing.Image)(resources.GetObject(StringLookup.Get(13524))));
            this.pictureBoxInfoActiveConfiguration.Location = new System.Drawing.Point(332, 73);
            this.pictureBoxInfoActiveConfiguration.Name = StringLookup.Get(13590);
            this.pictureBoxInfoActiveConfiguration.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxInfoActiveConfiguration.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxInfoActiveConfiguration.TabIndex = 9;
            this.pictureBoxInfoActiveConfiguration.TabStop = false;
            // 
            // groupBoxOutformat
            // 
            this.groupBoxOutformat.Controls.Add(this.pictureBoxInfoOutformat);
            this.groupBoxOutformat.Controls.Add(this.radioButtonOutformat1);
            this.groupBoxOutformat.Controls.Add(this.radioButtonOutformatDefault);
            this.groupBoxOutformat.Controls.Add(this.radioButtonOutformat2);
            this.groupBoxOutformat.Location = new System.Drawing.Point(514, 16);
            this.groupBoxOutformat.Name = StringLookup.Get(13644);
            this.groupBoxOutformat.Size = new System.Drawing.Size(185, 81);
            this.groupBoxOutformat.TabIndex = 11;
            this.groupBoxOutformat.TabStop = false;
            this.groupBoxOutformat.Text = StringLookup.Get(13666);
            // 
            // pictureBoxInfoOutformat
            // 
            this.pictureBoxInfoOutformat.Image = ((System.Drawing.Image)(resources.GetObject(StringLookup.Get(13728))));
            this.pictureBoxInfoOutformat.Location = new System.Drawing.Point(163, 21);
            this.pictureBoxInfoOutformat.Name = StringLookup.Get(13794);
            this.pictureBoxInfoOutformat.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxInfoOutformat.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxInfoOutformat.TabIndex = 14;
            this.pictureBoxInfoOutformat.TabStop = false;
            // 
            // radioButtonOutformat1
            // 
            this.radioButtonOutformat1.AutoSize = true;
            this.radioButtonOutformat1.Location = new System.Drawing.Point(6, 39);
            this.radioButtonOutformat1.Name = StringLookup.Get(13848);
            this.radioButtonOutformat1.Size = new System.Drawing.Size(88, 17);
            this.radioButtonOutformat1.TabIndex = 11;
            this.radioButtonOutformat1.Text = StringLookup.Get(13886);
            this.radioButtonOutformat1.UseVisualStyleBackColor = true;
            // 
            // radioButtonOutformatDefault
            // 
            this.radioButtonOutformatDefault.AutoSize = true;
            this.radioButtonOutformatDefault.Checked = true;
            this.radioButtonOutformatDefault.Location = new System.Drawing.Point(6, 21);
            this.radioButtonOutformatDefault.Name = StringLookup.Get(13914);
            this.radioButtonOutformatDefault.Size = new System.Drawing.Size(106, 17);
            this.radioButtonOutformatDefault.TabIndex = 13;
            this.radioButtonOutformatDefault.TabStop = true;
            this.radioButtonOutformatDefault.Text = StringLookup.Get(13948);
            this.radioButtonOutformatDefault.UseVisualStyleBackColor = true;
            // 
            // radioButtonOutformat2
            // 
            this.radioButtonOutformat2.AutoSize = true;
            this.radioButtonOutformat2.Location = new System.Drawing.Point(6, 57);
            this.radioButtonOutformat2.Name = StringLookup.Get(13984);
            this.radioButtonOutformat2.Size = new System.Drawing.Size(111, 17);
            this.radioButtonOutformat2.TabIndex = 12;
            this.radioButtonOutformat2.Text = StringLookup.Get(14032);
            this.radioButtonOutformat2.UseVisualStyleBackColor = true;
            // 
            // labelActiveConfiguration
            // 
            this.labelActiveConfiguration.AutoSize = true;
            this.labelActiveConfiguration.Location = new System.Drawing.Point(6, 73);
            this.labelActiveConfiguration.Name = StringLookup.Get(14064);
            this.labelActiveConfiguration.Size = new System.Drawing.Size(193, 13);
            this.labelActiveConfiguration.TabIndex = 5;
            this.labelActiveConfiguration.Text = StringLookup.Get(14080);
            // 
            // tcfgpowfiles
            // 
            this.tcfgpowfiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tcfgpowfiles.FormattingEnabled = true;
            this.tcfgpowfiles.Items.AddRange(new object[] {
            "all",
            StringLookup.Get(14154),
            StringLookup.Get(14166)});
            this.tcfgpowfiles.Location = new System.Drawing.Point(205, 71);
            this.tcfgpowfiles.Name = StringLookup.Get(14180);
            this.tcfgpowfiles.Size = new System.Drawing.Size(121, 21);
            this.tcfgpowfiles.TabIndex = 4;
            // 
            // dataGridViewConfigNames
            // 
            this.dataGridViewConfigNames.AllowUserToResizeColumns = false;
            this.dataGridViewConfigNames.AllowUserToResizeRows = false;
            this.dataGridViewConfigNames.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewConfigNames.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridViewConfigNames.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.dataGridViewConfigNames.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewConfigNames.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridViewConfigNames.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnKeyName,
            this.columnDescription,
            this.columnLevel});
            this.dataGridViewConfigNames.Location = new System.Drawing.Point(9, 103);
            this.dataGridViewConfigNames.Name = StringLookup.Get(14200);
            this.dataGridViewConfigNames.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dataGridViewConfigNames.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridViewConfigNames.Size = new System.Drawing.Size(690, 178);
            this.dataGridViewConfigNames.TabIndex = 3;
            this.dataGridViewConfigNames.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridViewConfigNames_CellBeginEdit);
            this.dataGridViewConfigNames.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewConfigNames_CellEndEdit);
            this.dataGridViewConfigNames.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridViewConfigNames_CellValidating);
            // 
            // columnKeyName
            // 
            this.columnKeyName.FillWeight = 93.70731F;
            this.columnKeyName.HeaderText = StringLookup.Get(14244);
            this.columnKeyName.MinimumWidth = 80;
            this.columnKeyName.Name = StringLookup.Get(14270);
            // 
            // columnDescription
            // 
            this.columnDescription.FillWeight = 109.4314F;
            this.columnDescription.HeaderText = StringLookup.Get(14288);
            this.columnDescription.MinimumWidth = 80;
            this.columnDescription.Name = StringLookup.Get(14300);
            // 
            // columnLevel
            // 
            dataGridViewCellStyle1.NullValue = "Alle";
            this.columnLevel.DefaultCellStyle = dataGridViewCellStyle1;
            this.columnLevel.FillWeight = 66.33613F;
            this.columnLevel.HeaderText = StringLookup.Get(14318);
            this.columnLevel.Items.AddRange(new object[] {
            "Alle",
            StringLookup.Get(14340),
            StringLookup.Get(14364),
            StringLookup.Get(14384),
            StringLookup.Get(14412)});
            this.columnLevel.MaxDropDownItems = 4;
            this.columnLevel.Name = StringLookup.Get(14452);
            // 
            // labelConfigNames
            // 
            this.labelConfigNames.AutoSize = true;
            this.labelConfigNames.Location = new System.Drawing.Point(6, 21);
            this.labelConfigNames.Name = StringLookup.Get(14470);
            this.labelConfigNames.Size = new System.Drawing.Size(406, 13);
            this.labelConfigNames.TabIndex = 1;
            this.labelConfigNames.Text = StringLookup.Get(14486);
            // 
            // groupBoxExportOptions
            // 
            this.groupBoxExportOptions.Controls.Add(this.labelSecondValue);
            this.groupBoxExportOptions.Controls.Add(this.labelFirstValue);
            this.groupBoxExportOptions.Controls.Add(this.textBoxSecondValue);
            this.groupBoxExportOptions.Controls.Add(this.pictureBoxInfoSheetWhole);
            this.groupBoxExportOptions.Controls.Add(this.checkBoxSecondValue);
            this.groupBoxExportOptions.Controls.Add(this.groupBoxColors);
            this.groupBoxExportOptions.Controls.Add(this.pictureBoxInfoSecondValue);
            this.groupBoxExportOptions.Controls.Add(this.pictureBoxInfoUseColors);
            this.groupBoxExportOptions.Controls.Add(this.textBoxFirstValue);
            this.groupBoxExportOptions.Controls.Add(this.checkBoxUseColors);
            this.groupBoxExportOptions.Controls.Add(this.checkBoxFirstValue);
            this.groupBoxExportOptions.Controls.Add(this.pictureBoxInfoFirstValue);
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
            // labelSecondValue
            // 
            this.labelSecondValue.AutoSize = true;
            this.labelSecondValue.Location = new System.Drawing.Point(34, 168);
            this.labelSecondValue.Name = StringLookup.Get(14694);
            this.labelSecondValue.Size = new System.Drawing.Size(77, 13);
            this.labelSecondValue.TabIndex = 26;
            this.labelSecondValue.Text = StringLookup.Get(14710);
            // 
            // labelFirstValue
            // 
            this.labelFirstValue.AutoSize = true;
            this.labelFirstValue.Location = new System.Drawing.Point(34, 117);
            this.labelFirstValue.Name = StringLookup.Get(14738);
            this.labelFirstValue.Size = new System.Drawing.Size(77, 13);
            this.labelFirstValue.TabIndex = 25;
            this.labelFirstValue.Text = StringLookup.Get(14710);
            // 
            // textBoxSecondValue
            // 
            this.textBoxSecondValue.Location = new System.Drawing.Point(117, 165);
            this.textBoxSecondValue.Name = StringLookup.Get(14754);
            this.textBoxSecondValue.Size = new System.Drawing.Size(120, 22);
            this.textBoxSecondValue.TabIndex = 24;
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
            // checkBoxSecondValue
            // 
            this.checkBoxSecondValue.AutoSize = true;
            this.checkBoxSecondValue.Location = new System.Drawing.Point(11, 142);
            this.checkBoxSecondValue.Name = StringLookup.Get(14888);
            this.checkBoxSecondValue.Size = new System.Drawing.Size(310, 17);
            this.checkBoxSecondValue.TabIndex = 23;
            this.checkBoxSecondValue.Text = StringLookup.Get(14910);
            this.checkBoxSecondValue.UseVisualStyleBackColor = true;
            this.checkBoxSecondValue.CheckedChanged += new System.EventHandler(this.checkBoxSecondValue_CheckedChanged);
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
            // pictureBoxInfoSecondValue
            // 
            this.pictureBoxInfoSecondValue.Image = ((System.Drawing.Image)(resources.GetObject(StringLookup.Get(15204))));
            this.pictureBoxInfoSecondValue.Location = new System.Drawing.Point(243, 165);
            this.pictureBoxInfoSecondValue.Name = StringLookup.Get(15246);
            this.pictureBoxInfoSecondValue.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxInfoSecondValue.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxInfoSecondValue.TabIndex = 22;
            this.pictureBoxInfoSecondValue.TabStop = false;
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
            // textBoxFirstValue
            // 
            this.textBoxFirstValue.Location = new System.Drawing.Point(117, 114);
            this.textBoxFirstValue.Name = StringLookup.Get(15376);
            this.textBoxFirstValue.Size = new System.Drawing.Size(120, 22);
            this.textBoxFirstValue.TabIndex = 21;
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
            // checkBoxFirstValue
            // 
            this.checkBoxFirstValue.AutoSize = true;
            this.checkBoxFirstValue.Location = new System.Drawing.Point(11, 91);
            this.checkBoxFirstValue.Name = StringLookup.Get(15474);
            this.checkBoxFirstValue.Size = new System.Drawing.Size(259, 17);
            this.checkBoxFirstValue.TabIndex = 20;
            this.checkBoxFirstValue.Text = StringLookup.Get(15498);
            this.checkBoxFirstValue.UseVisualStyleBackColor = true;
            this.checkBoxFirstValue.CheckedChanged += new System.EventHandler(this.checkBoxFirstValue_CheckedChanged);
            // 
            // pictureBoxInfoFirstValue
            // 
            this.pictureBoxInfoFirstValue.Image = ((System.Drawing.Image)(resources.GetObject(StringLookup.Get(15588))));
            this.pictureBoxInfoFirstValue.Location = new System.Drawing.Point(243, 114);
            this.pictureBoxInfoFirstValue.Name = StringLookup.Get(15624);
            this.pictureBoxInfoFirstValue.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxInfoFirstValue.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxInfoFirstValue.TabIndex = 19;
            this.pictureBoxInfoFirstValue.TabStop = false;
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
            // btnSIniDelMulti
            // 
            this.btnSIniDelMulti.Location = new System.Drawing.Point(95, 338);
            this.btnSIniDelMulti.Name = StringLookup.Get(15924);
            this.btnSIniDelMulti.Size = new System.Drawing.Size(73, 36);
            this.btnSIniDelMulti.TabIndex = 9;
            this.btnSIniDelMulti.Text = StringLookup.Get(15964);
            this.btnSIniDelMulti.UseVisualStyleBackColor = true;
            this.btnSIniDelMulti.Click += new System.EventHandler(this.btnSIniDelMulti_Click);
            // 
            // btnSIniAddMulti
            // 
            this.btnSIniAddMulti.Location = new System.Drawing.Point(6, 338);
            this.btnSIniAddMulti.Name = StringLookup.Get(16004);
            this.btnSIniAddMulti.Size = new System.Drawing.Size(83, 36);
            this.btnSIniAddMulti.TabIndex = 9;
            this.btnSIniAddMulti.Text = StringLookup.Get(16038);
            this.btnSIniAddMulti.UseVisualStyleBackColor = true;
            this.btnSIniAddMulti.Click += new System.EventHandler(this.btnSIniAddMulti_Click);
            // 
            // groupBoxSaveAs
            // 
            this.groupBoxSaveAs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxSaveAs.Controls.Add(this.textBoxSaveAs);
            this.groupBoxSaveAs.Controls.Add(this.pictureBoxInfoSaveAs);
            this.groupBoxSaveAs.Location = new System.Drawing.Point(174, 124);
            this.groupBoxSaveAs.Name = StringLookup.Get(16080);
            this.groupBoxSaveAs.Size = new System.Drawing.Size(537, 48);
            this.groupBoxSaveAs.TabIndex = 7;
            this.groupBoxSaveAs.TabStop = false;
            this.groupBoxSaveAs.Text = StringLookup.Get(16116);
            // 
            // textBoxSaveAs
            // 
            this.textBoxSaveAs.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSaveAs.Location = new System.Drawing.Point(6, 19);
            this.textBoxSaveAs.Name = StringLookup.Get(16138);
            this.textBoxSaveAs.Size = new System.Drawing.Size(503, 22);
            this.textBoxSaveAs.TabIndex = 3;
            // 
            // pictureBoxInfoSaveAs
            // 
            this.pictureBoxInfoSaveAs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxInfoSaveAs.Image = ((System.Drawing.Image)(resources.GetObject(StringLookup.Get(16172))));
            this.pictureBoxInfoSaveAs.Location = new System.Drawing.Point(515, 21);
            this.pictureBoxInfoSaveAs.Name = StringLookup.Get(16232);
            this.pictureBoxInfoSaveAs.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxInfoSaveAs.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxInfoSaveAs.TabIndex = 3;
            this.pictureBoxInfoSaveAs.TabStop = false;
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
            // groupBoxBomPath
            // 
            this.groupBoxBomPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxBomPath.Controls.Add(this.textBoxSolidworksPathBom);
            this.groupBoxBomPath.Controls.Add(this.pictureBoxInfoBomPath);
            this.groupBoxBomPath.Controls.Add(this.buttonBomFolder);
            this.groupBoxBomPath.Location = new System.Drawing.Point(174, 178);
            this.groupBoxBomPath.Name = StringLookup.Get(16838);
            this.groupBoxBomPath.Size = new System.Drawing.Size(537, 48);
            this.groupBoxBomPath.TabIndex = 6;
            this.groupBoxBomPath.TabStop = false;
            this.groupBoxBomPath.Text = StringLookup.Get(16878);
            // 
            // textBoxSolidworksPathBom
            // 
            this.textBoxSolidworksPathBom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSolidworksPathBom.Location = new System.Drawing.Point(6, 19);
            this.textBoxSolidworksPathBom.Name = StringLookup.Get(16902);
            this.textBoxSolidworksPathBom.Size = new System.Drawing.Size(462, 22);
            this.textBoxSolidworksPathBom.TabIndex = 3;
            // 
            // pictureBoxInfoBomPath
            // 
            this.pictureBoxInfoBomPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxInfoBomPath.Image = ((System.Drawing.Image)(resources.GetObject(StringLookup.Get(16952))));
            this.pictureBoxInfoBomPath.Location = new System.Drawing.Point(515, 21);
            this.pictureBoxInfoBomPath.Name = StringLookup.Get(17020);
            this.pictureBoxInfoBomPath.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxInfoBomPath.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxInfoBomPath.TabIndex = 3;
            this.pictureBoxInfoBomPath.TabStop = false;
            // 
            // buttonBomFolder
            // 
            this.buttonBomFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBomFolder.Location = new System.Drawing.Point(474, 19);
            this.buttonBomFolder.Name = StringLookup.Get(17076);
            this.buttonBomFolder.Size = new System.Drawing.Size(35, 22);
            this.buttonBomFolder.TabIndex = 2;
            this.buttonBomFolder.Text = StringLookup.Get(11262);
            this.buttonBomFolder.UseVisualStyleBackColor = true;
            this.buttonBomFolder.Click += new System.EventHandler(this.ButtonBomFolder_Click);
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
            this.groupBoxImports.ResumeLayout(false);
            this.groupBoxImports.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewImports)).EndInit();
            this.groupBoxPdmSettings.ResumeLayout(false);
            this.groupBoxPdmSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoPdmOption2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoPdmOption1)).EndInit();
            this.groupBoxExportPrio.ResumeLayout(false);
            this.groupBoxExportPrio.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoExportPrio)).EndInit();
            this.groupBoxConfigNames.ResumeLayout(false);
            this.groupBoxConfigNames.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoActiveConfiguration)).EndInit();
            this.groupBoxOutformat.ResumeLayout(false);
            this.groupBoxOutformat.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoOutformat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewConfigNames)).EndInit();
            this.groupBoxExportOptions.ResumeLayout(false);
            this.groupBoxExportOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoSheetWhole)).EndInit();
            this.groupBoxColors.ResumeLayout(false);
            this.groupBoxColors.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoSecondValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoUseColors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoFirstValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoSheetPerItem)).EndInit();
            this.groupBoxSaveAs.ResumeLayout(false);
            this.groupBoxSaveAs.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoSaveAs)).EndInit();
            this.groupBoxTemplate.ResumeLayout(false);
            this.groupBoxTemplate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoTemplate)).EndInit();
            this.groupBoxOutputName.ResumeLayout(false);
            this.groupBoxOutputName.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoOutputName)).EndInit();
            this.groupBoxBomPath.ResumeLayout(false);
            this.groupBoxBomPath.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInfoBomPath)).EndInit();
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
