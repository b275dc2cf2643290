/*
 * A modal dialog that lists each configuration of a BomExporter as a checkable tree node and
 * writes the user's choices back to the exporter on Save. The constructor builds the root nodes
 * from renriMex.config and loads the stored option values into the check boxes. Each option check
 * box saves its change at once through SaveRegValues. tvConfigurations_AfterCheck fills in a
 * configuration's active tables as child nodes and keeps parent and child checks consistent. It
 * uses bUpdatingTree to skip the AfterCheck events that its own assignments raise.
 */
using DraveTra.RenriMex.Kernel;
using DraveTraLibrary;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace DraveTra.RenriMex
{
    public class frmConfig : Form
    {
        /// <summary>
        /// Exporter whose config (export flags, folders, table activity) and RVal option values
        /// this dialog reads and writes.
        /// </summary>
        private BomExporter oRenriMex;

        /// <summary>
        /// Local copy of the "toggle in all exports" option; when true, checking a table node
        /// applies the same check to every table node with the same name in every configuration.
        /// </summary>
        private bool bToggleInAllExports = false;

        /// <summary>
        /// Reentrancy guard: set around programmatic Checked changes so that the AfterCheck they
        /// raise returns immediately instead of cascading.
        /// </summary>
        private bool bUpdatingTree;

        private IContainer components;

        private Button btnCancel;

        private Button btnSave;

        private Button btnSelectAll;

        private Button btnUnselectAll;

        private GroupBox grpOutput;

        private CheckBox cb_ExportToFolder;

        private Button btnSelectExportFolder;

        private TextBox tbExportFolder;

        private PictureBox lnk_logo;

        internal Panel bannerPanel;

        internal Panel bannerInnerPanel;

        internal Panel titlePanel;

        internal Label titleLabel;

        internal Label subtitleLabel;

        internal Panel separatorPanel;

        internal Panel bodyPanel;

        private GroupBox grpConfigurations;

        private NoClickTree tvConfigurations;

        private Label lbModelPath;

        private TextBox tbModelPath;

        private Label lbConfigurations;

        private CheckBox cbToggleInAllExports;

        private ToolTip toolTip;

        private CheckBox cbEditTableData;

        private TableLayoutPanel tableLayoutPanel1;

        private CheckBox cbMergeExcelSheets;

        public frmConfig(BomExporter renriMex, string sCurDoc = "")
        {
            InitializeComponent();
            oRenriMex = renriMex;
            // One root node per configuration; its text is the name btnSave_Click later uses as
            // the key into listConfigExportItems, so the two must match exactly.
            foreach (ConfigExportItem config in renriMex.config)
            {
                tvConfigurations.Nodes.Add(config.Name).Checked = config.Export;
            }
            tbModelPath.Text = sCurDoc;
            // Puts the caret at the end of the read-only path so that the tail of a long path
            // stays in view.
            tbModelPath.SelectionStart = tbModelPath.Text.Length;
            tbModelPath.SelectionLength = 0;
            // Must run before RVal is read below, or the check boxes would show stale values;
            // setting them raises their CheckedChanged handlers when the value changes, which save
            // the same values back.
            renriMex.LoadRegValues();
            bToggleInAllExports = renriMex.RVal.toggleInAllExports;
            cbToggleInAllExports.Checked = bToggleInAllExports;
            cbEditTableData.Checked = renriMex.RVal.editTableData;
            cbMergeExcelSheets.Checked = renriMex.RVal.mergeExcelSheets;
            // Sets the initial enabled state of the folder controls and the Save button from the
            // folder check box.
            UpdateExportFolderControls();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Child nodes exist only for configurations that were checked in this session, because
            // AfterCheck adds them; a checked root with no children leaves its tables' Active
            // flags as they were.
            foreach (TreeNode node in tvConfigurations.Nodes)
            {
                // Indexing by node text throws if no configuration has that name.
                ConfigExportItem configExportItem = oRenriMex.config.listConfigExportItems[node.Text];
                configExportItem.Export = node.Checked;
                if (node.Checked && node.Nodes.Count > 0)
                {
                    // The folder is applied only for checked configurations that have table nodes,
                    // and only when it names an existing directory.
                    if (cb_ExportToFolder.Checked && Directory.Exists(tbExportFolder.Text))
                    {
                        configExportItem.ExportFolder = tbExportFolder.Text;
                    }
                    foreach (TreeNode node2 in node.Nodes)
                    {
                        // Each child node's text is the key of its table in BomTables.
                        configExportItem.BomTables[node2.Text].Active = node2.Checked;
                    }
                }
                else
                {
                    if (!node.Checked)
                    {
                        foreach (KeyValuePair<string, BomExporter.CTable> bomTable in configExportItem.BomTables)
                        {
                            bomTable.Value.Active = false;
                        }
                    }
                }
            }
            // With no configuration checked the dialog reports Cancel, although the Export flags
            // above have already been written.
            if (!tvConfigurations.Nodes.Cast<TreeNode>().Where((TreeNode n) => n.Checked).Any())
            {
                base.DialogResult = DialogResult.Cancel;
            }
            else
            {
                base.DialogResult = DialogResult.OK;
            }
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            // Setting Checked outside bUpdatingTree raises AfterCheck for each root, which adds
            // and checks that configuration's active tables.
            tvConfigurations.Nodes.Cast<TreeNode>().ToList().ForEach(delegate (TreeNode x)
            {
                x.Checked = true;
            });
        }

        private void btnUnselectAll_Click(object sender, EventArgs e)
        {
            tvConfigurations.Nodes.Cast<TreeNode>().ToList().ForEach(delegate (TreeNode x)
            {
                x.Checked = false;
            });
        }

        private void cb_ExportToFolder_CheckedChanged(object sender, EventArgs e)
        {
            UpdateExportFolderControls();
        }

        /// <summary>
        /// Save stays disabled while folder export is on and the text box is not an existing
        /// directory, e.g. while it is empty; with folder export off, Save is always enabled.
        /// </summary>
        private void UpdateExportFolderControls()
        {
            if (cb_ExportToFolder.Checked)
            {
                tbExportFolder.Enabled = true;
                btnSelectExportFolder.Enabled = true;
                if (Directory.Exists(tbExportFolder.Text))
                {
                    btnSave.Enabled = true;
                }
                else
                {
                    btnSave.Enabled = false;
                }
            }
            else
            {
                tbExportFolder.Enabled = false;
                btnSelectExportFolder.Enabled = false;
                btnSave.Enabled = true;
            }
        }

        private void btnSelectExportFolder_Click(object sender, EventArgs e)
        {
            cDialog_FolderSelect cDialog_FolderSelect = new cDialog_FolderSelect();
            cDialog_FolderSelect.Title = "i18n:YQbTegIS32EgNEGgL542OMYBLRXxN7xX9Lyc6.Vhg2PozTOT3RlFTLq3Mw==";
            cDialog_FolderSelect.InitialDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "i18n:BBVNHV95j6ZAYtepLWG9FSkHV5OlfkDsEKKzMKnGrKyE2A==");
            // ShowDialog returns false when the user dismisses the dialog; the text box then keeps
            // its current value.
            if (!cDialog_FolderSelect.ShowDialog())
            {
                return;
            }
            if (Directory.Exists(cDialog_FolderSelect.FileName))
            {
                tbExportFolder.Text = cDialog_FolderSelect.FileName;
            }
            else
            {
                // Clearing the text raises TextChanged, which disables Save while folder export is
                // on.
                tbExportFolder.Text = "";
            }
        }

        private void tbExportFolder_TextChanged(object sender, EventArgs e)
        {
            UpdateExportFolderControls();
        }

        private void lnk_logo_MouseClick(object sender, MouseEventArgs e)
        {
            // If building the path throws, text stays empty, File.Exists returns false and nothing
            // is started.
            string text = string.Empty;
            try
            {
                text = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "i18n:YQbTegIS32EgNEGgL542OMYBLRXxN7xX4JOiX.mPcruie3w=";
            }
            catch
            {
            }
            if (File.Exists(text))
            {
                System.Diagnostics.Process.Start(text);
            }
        }

        private void tvConfigurations_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (bUpdatingTree)
            {
                return;
            }
            // Root (configuration) node: checking adds a child for each Active table not already
            // listed by name, then checks all children; unchecking clears the children's checks
            // but leaves the nodes in place.
            if (e.Node.Level == 0)
            {
                if (e.Node.Checked)
                {
                    using (Dictionary<string, BomExporter.CTable>.Enumerator enumerator = oRenriMex.config.listConfigExportItems[e.Node.Text].BomTables.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            KeyValuePair<string, BomExporter.CTable> current = enumerator.Current;
                            if (current.Value.Active)
                            {
                                TreeNode treeNode = new TreeNode(current.Value.TableName);
                                if (!e.Node.Nodes.Cast<TreeNode>().Where((TreeNode x) => x.Text.Equals(current.Value.TableName)).Any())
                                {
                                    e.Node.Nodes.Add(treeNode);
                                }
                            }
                        }
                    }
                    // A configuration with no active tables cannot stay checked, so the check is
                    // undone under the guard.
                    if (e.Node.Nodes.Count == 0)
                    {
                        bUpdatingTree = true;
                        e.Node.Checked = false;
                        bUpdatingTree = false;
                    }
                    bUpdatingTree = true;
                    e.Node.Nodes.Cast<TreeNode>().ToList().ForEach(delegate (TreeNode x)
                    {
                        x.Checked = true;
                    });
                    bUpdatingTree = false;
                    return;
                }
                bUpdatingTree = true;
                e.Node.Nodes.Cast<TreeNode>().ToList().ForEach(delegate (TreeNode x)
                {
                    x.Checked = false;
                });
                bUpdatingTree = false;
                return;
            }
            // Table node: after the change, each affected root is unchecked when none of its
            // children is checked and checked when any is.
            if (e.Node.Level == 1)
            {
                // Example: table "A" exists under configurations X and Y; unchecking A under X
                // also unchecks A under Y, and Y's root is unchecked if A was its only checked
                // table.
                if (bToggleInAllExports)
                {
                    foreach (TreeNode item in tvConfigurations.Nodes.Cast<TreeNode>().ToList())
                    {
                        foreach (TreeNode node in item.Nodes)
                        {
                            if (node.Text == e.Node.Text)
                            {
                                bUpdatingTree = true;
                                node.Checked = e.Node.Checked;
                                bUpdatingTree = false;
                            }
                            if (!node.Checked)
                            {
                                if (!item.Nodes.Cast<TreeNode>().Where((TreeNode n) => n.Checked).Any())
                                {
                                    item.Checked = false;
                                }
                            }
                            else if (!item.Checked && item.Nodes.Cast<TreeNode>().Where((TreeNode n) => n.Checked).Any())
                            {
                                bUpdatingTree = true;
                                item.Checked = true;
                                bUpdatingTree = false;
                            }
                        }
                    }
                    return;
                }
                // Without the toggle option only this table's own parent is re-evaluated.
                if (!e.Node.Checked)
                {
                    if (!e.Node.Parent.Nodes.Cast<TreeNode>().Where((TreeNode n) => n.Checked).Any())
                    {
                        e.Node.Parent.Checked = false;
                    }
                }
                else if (!e.Node.Parent.Checked && e.Node.Parent.Nodes.Cast<TreeNode>().Where((TreeNode n) => n.Checked).Any())
                {
                    bUpdatingTree = true;
                    e.Node.Parent.Checked = true;
                    bUpdatingTree = false;
                }
            }
        }

        private void tvConfigurations_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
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
        /// Builds the controls and their layout; sizes, positions and texts come from the form's
        /// resources through ApplyResources, Enter triggers Save and Escape triggers Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(frmConfig));
            btnCancel = new Button();
            btnSave = new Button();
            btnSelectAll = new Button();
            btnUnselectAll = new Button();
            grpOutput = new GroupBox();
            cbMergeExcelSheets = new CheckBox();
            btnSelectExportFolder = new Button();
            cb_ExportToFolder = new CheckBox();
            tbExportFolder = new TextBox();
            lnk_logo = new PictureBox();
            bannerPanel = new Panel();
            bannerInnerPanel = new Panel();
            titlePanel = new Panel();
            titleLabel = new Label();
            subtitleLabel = new Label();
            separatorPanel = new Panel();
            bodyPanel = new Panel();
            tableLayoutPanel1 = new TableLayoutPanel();
            grpConfigurations = new GroupBox();
            cbEditTableData = new CheckBox();
            cbToggleInAllExports = new CheckBox();
            lbConfigurations = new Label();
            tbModelPath = new TextBox();
            lbModelPath = new Label();
            tvConfigurations = new NoClickTree();
            toolTip = new ToolTip(components);
            grpOutput.SuspendLayout();
            ((ISupportInitialize)lnk_logo).BeginInit();
            bannerPanel.SuspendLayout();
            titlePanel.SuspendLayout();
            bodyPanel.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            grpConfigurations.SuspendLayout();
            SuspendLayout();
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            resources.ApplyResources(btnSave, "btnSave");
            btnSave.Name = "btnSave";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += new EventHandler(btnSave_Click);
            resources.ApplyResources(btnSelectAll, "btnSelectAll");
            btnSelectAll.BackColor = Color.WhiteSmoke;
            btnSelectAll.Name = "btnSelectAll";
            btnSelectAll.UseVisualStyleBackColor = false;
            btnSelectAll.Click += new EventHandler(btnSelectAll_Click);
            resources.ApplyResources(btnUnselectAll, "btnUnselectAll");
            btnUnselectAll.BackColor = Color.WhiteSmoke;
            btnUnselectAll.Name = "btnUnselectAll";
            btnUnselectAll.UseVisualStyleBackColor = false;
            btnUnselectAll.Click += new EventHandler(btnUnselectAll_Click);
            grpOutput.BackColor = Color.WhiteSmoke;
            grpOutput.Controls.Add(cbMergeExcelSheets);
            grpOutput.Controls.Add(btnSelectExportFolder);
            grpOutput.Controls.Add(cb_ExportToFolder);
            grpOutput.Controls.Add(tbExportFolder);
            resources.ApplyResources(grpOutput, "grpOutput");
            grpOutput.FlatStyle = FlatStyle.System;
            grpOutput.Name = "grpOutput";
            grpOutput.TabStop = false;
            resources.ApplyResources(cbMergeExcelSheets, "cbMergeExcelSheets");
            cbMergeExcelSheets.BackColor = Color.WhiteSmoke;
            cbMergeExcelSheets.Name = "cbMergeExcelSheets";
            toolTip.SetToolTip(cbMergeExcelSheets, resources.GetString("cbMergeExcelSheets.ToolTip"));
            cbMergeExcelSheets.UseVisualStyleBackColor = false;
            cbMergeExcelSheets.CheckedChanged += new EventHandler(cbMergeExcelSheets_CheckedChanged);
            resources.ApplyResources(btnSelectExportFolder, "btnSelectExportFolder");
            btnSelectExportFolder.Name = "btnSelectExportFolder";
            btnSelectExportFolder.UseVisualStyleBackColor = true;
            btnSelectExportFolder.Click += new EventHandler(btnSelectExportFolder_Click);
            resources.ApplyResources(cb_ExportToFolder, "cb_ExportToFolder");
            cb_ExportToFolder.BackColor = Color.WhiteSmoke;
            cb_ExportToFolder.Name = "cb_ExportToFolder";
            cb_ExportToFolder.UseVisualStyleBackColor = false;
            cb_ExportToFolder.CheckedChanged += new EventHandler(cb_ExportToFolder_CheckedChanged);
            resources.ApplyResources(tbExportFolder, "tbExportFolder");
            tbExportFolder.Name = "tbExportFolder";
            tbExportFolder.TextChanged += new EventHandler(tbExportFolder_TextChanged);
            resources.ApplyResources(lnk_logo, "lnk_logo");
            lnk_logo.BackColor = Color.Transparent;
            lnk_logo.Name = "lnk_logo";
            lnk_logo.TabStop = false;
            lnk_logo.MouseClick += new MouseEventHandler(lnk_logo_MouseClick);
            resources.ApplyResources(bannerPanel, "bannerPanel");
            bannerPanel.Controls.Add(bannerInnerPanel);
            bannerPanel.Name = "bannerPanel";
            resources.ApplyResources(bannerInnerPanel, "bannerInnerPanel");
            bannerInnerPanel.Name = "bannerInnerPanel";
            resources.ApplyResources(titlePanel, "titlePanel");
            titlePanel.Controls.Add(titleLabel);
            titlePanel.Controls.Add(subtitleLabel);
            titlePanel.Controls.Add(separatorPanel);
            titlePanel.Name = "titlePanel";
            resources.ApplyResources(titleLabel, "titleLabel");
            titleLabel.BackColor = Color.Transparent;
            titleLabel.ForeColor = Color.FromArgb(140, 140, 140);
            titleLabel.Name = "titleLabel";
            resources.ApplyResources(subtitleLabel, "subtitleLabel");
            subtitleLabel.BackColor = Color.WhiteSmoke;
            subtitleLabel.FlatStyle = FlatStyle.System;
            subtitleLabel.ForeColor = Color.FromArgb(140, 140, 140);
            subtitleLabel.Name = "subtitleLabel";
            resources.ApplyResources(separatorPanel, "separatorPanel");
            separatorPanel.Name = "separatorPanel";
            bodyPanel.BackColor = Color.WhiteSmoke;
            resources.ApplyResources(bodyPanel, "bodyPanel");
            bodyPanel.Controls.Add(tableLayoutPanel1);
            bodyPanel.Controls.Add(lnk_logo);
            bodyPanel.Controls.Add(btnCancel);
            bodyPanel.Controls.Add(btnSave);
            bodyPanel.Name = "bodyPanel";
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.BackColor = Color.WhiteSmoke;
            tableLayoutPanel1.Controls.Add(grpConfigurations, 0, 0);
            tableLayoutPanel1.Controls.Add(grpOutput, 0, 1);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            grpConfigurations.BackColor = Color.WhiteSmoke;
            grpConfigurations.Controls.Add(cbEditTableData);
            grpConfigurations.Controls.Add(cbToggleInAllExports);
            grpConfigurations.Controls.Add(lbConfigurations);
            grpConfigurations.Controls.Add(tbModelPath);
            grpConfigurations.Controls.Add(btnSelectAll);
            grpConfigurations.Controls.Add(btnUnselectAll);
            grpConfigurations.Controls.Add(lbModelPath);
            grpConfigurations.Controls.Add(tvConfigurations);
            resources.ApplyResources(grpConfigurations, "grpConfigurations");
            grpConfigurations.FlatStyle = FlatStyle.System;
            grpConfigurations.Name = "grpConfigurations";
            grpConfigurations.TabStop = false;
            resources.ApplyResources(cbEditTableData, "cbEditTableData");
            cbEditTableData.BackColor = Color.WhiteSmoke;
            cbEditTableData.Name = "cbEditTableData";
            toolTip.SetToolTip(cbEditTableData, resources.GetString("cbEditTableData.ToolTip"));
            cbEditTableData.UseVisualStyleBackColor = false;
            cbEditTableData.CheckedChanged += new EventHandler(cbEditTableData_CheckedChanged);
            resources.ApplyResources(cbToggleInAllExports, "cbToggleInAllExports");
            cbToggleInAllExports.BackColor = Color.WhiteSmoke;
            cbToggleInAllExports.Name = "cbToggleInAllExports";
            toolTip.SetToolTip(cbToggleInAllExports, resources.GetString("cbToggleInAllExports.ToolTip"));
            cbToggleInAllExports.UseVisualStyleBackColor = false;
            cbToggleInAllExports.CheckedChanged += new EventHandler(cbToggleInAllExports_CheckedChanged);
            resources.ApplyResources(lbConfigurations, "lbConfigurations");
            lbConfigurations.BackColor = Color.WhiteSmoke;
            lbConfigurations.FlatStyle = FlatStyle.System;
            lbConfigurations.Name = "lbConfigurations";
            resources.ApplyResources(tbModelPath, "tbModelPath");
            tbModelPath.Name = "tbModelPath";
            tbModelPath.ReadOnly = true;
            resources.ApplyResources(lbModelPath, "lbModelPath");
            lbModelPath.BackColor = Color.WhiteSmoke;
            lbModelPath.FlatStyle = FlatStyle.System;
            lbModelPath.Name = "lbModelPath";
            resources.ApplyResources(tvConfigurations, "tvConfigurations");
            tvConfigurations.CheckBoxes = true;
            tvConfigurations.Name = "tvConfigurations";
            tvConfigurations.AfterCheck += new TreeViewEventHandler(tvConfigurations_AfterCheck);
            tvConfigurations.NodeMouseClick += new TreeNodeMouseClickEventHandler(tvConfigurations_NodeMouseClick);
            AcceptButton = btnSave;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            Controls.Add(bodyPanel);
            Controls.Add(titlePanel);
            Controls.Add(bannerPanel);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmConfig";
            Load += new EventHandler(frmConfig_Load);
            grpOutput.ResumeLayout(false);
            grpOutput.PerformLayout();
            ((ISupportInitialize)lnk_logo).EndInit();
            bannerPanel.ResumeLayout(false);
            titlePanel.ResumeLayout(false);
            titlePanel.PerformLayout();
            bodyPanel.ResumeLayout(false);
            bodyPanel.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            grpConfigurations.ResumeLayout(false);
            grpConfigurations.PerformLayout();
            ResumeLayout(false);
        }

        /// <summary>
        /// Uses the same file path as lnk_logo_MouseClick and hides the logo when that file is not
        /// found or the path could not be built.
        /// </summary>
        private void frmConfig_Load(object sender, EventArgs e)
        {
            string text = string.Empty;
            try
            {
                text = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "i18n:YQbTegIS32EgNEGgL542OMYBLRXxN7xX4JOiX.mPcruie3w=";
            }
            catch
            {
            }
            if (!File.Exists(text) || text == string.Empty)
            {
                lnk_logo.Visible = false;
            }
        }

        /// <summary>
        /// The local flag drives AfterCheck; the RVal copy is saved immediately, so it is stored
        /// even if the dialog is then cancelled.
        /// </summary>
        private void cbToggleInAllExports_CheckedChanged(object sender, EventArgs e)
        {
            bToggleInAllExports = cbToggleInAllExports.Checked;
            oRenriMex.RVal.toggleInAllExports = bToggleInAllExports;
            oRenriMex.SaveRegValues();
        }

        private void cbEditTableData_CheckedChanged(object sender, EventArgs e)
        {
            // Like the other option handlers, this saves at once, independently of Save or Cancel.
            oRenriMex.RVal.editTableData = cbEditTableData.Checked;
            oRenriMex.SaveRegValues();
        }

        private void cbMergeExcelSheets_CheckedChanged(object sender, EventArgs e)
        {
            oRenriMex.RVal.mergeExcelSheets = cbMergeExcelSheets.Checked;
            oRenriMex.SaveRegValues();
        }
    }
}
