/*
 * Shows the rows of a TableData2 in a grid for review and editing, and writes the grid back into
 * it when the form closes with OK. Column 0 holds the model path, with the configuration appended
 * after '|' when that option is on. The other columns hold cell values looked up by header text.
 * updateTable also builds a RowNode tree from dotted item numbers, so an edit to one row's
 * quantity is multiplied down into the quantity cells of its descendant rows. The merge option
 * collapses rows that share a column 0 text and sums their quantities. bUpdatingCells is set
 * around code-driven cell writes so the value-changed handler ignores them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DraveTra.RenriMex
{
	public class frmCheckTableData : Form
	{
		public object[,] data;

		/// <summary>
		/// Header texts taken from tableData; grid column i shows columnNames[i - columnDataStart].
		/// </summary>
		private object[] columnNames;

		public TableData2 tableData;

		/// <summary>
		/// Count of leading grid columns before the data columns; only column 0, the path column,
		/// comes first.
		/// </summary>
		private int columnDataStart;

		/// <summary>
		/// Grid index of the quantity column, or -1 until a header match or a selected column sets
		/// it.
		/// </summary>
		private int columnQuantity;

		/// <summary>
		/// Grid index of the item number column; while -1, column columnDataStart is read as the
		/// item number.
		/// </summary>
		private int columnItemNumber;

		/// <summary>
		/// Synthetic root of the item tree; it has no grid row, and every top-level item hangs from
		/// it.
		/// </summary>
		private frmCheckTableData.RowNode rootNode;

		private bool bUpdatingCells;

		private IContainer components;

		private DataGridView resultTable;

		private CheckBox viewModelPath;

		private CheckBox mergeData;

		private Button btnOK;

		private Button btnCancel;

		internal Panel headerPanel;

		internal Label titleLabel;

		internal Label noteLabel;

		internal Panel separatorPanel;

		internal Panel middlePanel;

		internal Panel innerPanel;

		internal Panel bodyPanel;

		private CheckBox viewConfiguration;

		/// <summary>
		/// Defaults are set before InitializeComponent; the grid is filled later, from the Load
		/// handler.
		/// </summary>
		public frmCheckTableData(TableData2 tableData)
		{
			this.columnDataStart = 1;
			this.columnQuantity = -1;
			this.columnItemNumber = -1;
			this.InitializeComponent();
			this.tableData = tableData;
		}

		private void frmCheckTableData_Load(object sender, EventArgs e)
		{
			base.BringToFront();
			this.updateTable();
		}

		/// <summary>
		/// Rebuilds all grid columns, rows and the item tree from tableData, so any edits or merges
		/// not yet saved are discarded.
		/// </summary>
		private void updateTable()
		{
			// Clears any result left from a previous rebuild.
			base.DialogResult = DialogResult.None;
			if (this.tableData != null)
			{
				this.columnNames = this.tableData.ColumnNames.ToArray<object>();
				this.resultTable.Columns.Clear();
				this.resultTable.Rows.Clear();
				// One grid column per name plus the path column, e.g. 3 names give 4 columns.
				this.resultTable.ColumnCount = this.columnNames.Count<object>() + this.columnDataStart;
				this.resultTable.Columns[0].HeaderText = "ชิ้นส่วน";
				this.resultTable.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
				this.resultTable.Columns[0].Visible = this.viewModelPath.Checked;
				this.resultTable.Columns[0].DefaultCellStyle.BackColor = Color.LightGoldenrodYellow;
				for (int i = this.columnDataStart; i < this.resultTable.ColumnCount; i++)
				{
					if (this.columnNames.Length >= i)
					{
						this.resultTable.Columns[i].HeaderText = this.columnNames[i - this.columnDataStart].ToString();
					}
				}
				// Header matching only runs while the index is unknown; after that, a selected
				// grid column replaces it on each rebuild.
				if (this.columnQuantity == -1)
				{
					IEnumerable<DataGridViewColumn> quantityColumns = 
						from x in this.resultTable.Columns.Cast<DataGridViewColumn>()
						where x.HeaderText.Equals("จำนวน") || x.HeaderText.Equals("qty.")
						select x;
					if (quantityColumns.Any<DataGridViewColumn>())
					{
						this.columnQuantity = quantityColumns.First<DataGridViewColumn>().Index;
					}
				}
				else if (this.resultTable.SelectedColumns.Count > 0)
				{
					this.columnQuantity = this.resultTable.SelectedColumns[0].Index;
				}
				// Unlike quantity, the item number column is matched only once and never changed
				// by selection.
				if (this.columnItemNumber == -1)
				{
					IEnumerable<DataGridViewColumn> itemNumberColumns = 
						from x in this.resultTable.Columns.Cast<DataGridViewColumn>()
						where x.HeaderText.Equals("Item Number") || x.HeaderText.Equals("👍") || x.HeaderText.Equals("itemno.")
						select x;
					if (itemNumberColumns.Any<DataGridViewColumn>())
					{
						this.columnItemNumber = itemNumberColumns.First<DataGridViewColumn>().Index;
					}
				}
				// The tree is rebuilt on every call and holds only the rows added below.
				this.rootNode = new frmCheckTableData.RowNode("", "all", null);
				for (int j = 0; j < this.tableData.RowCount; j++)
				{
					DataGridViewRow row = new DataGridViewRow();
					row.CreateCells(this.resultTable);
					// viewConfiguration starts checked, so by default column 0 is
					// "path|configuration", and merging then groups by both parts.
					if (!this.viewConfiguration.Checked)
					{
						row.Cells[0].Value = (this.tableData.TableDataRows[j].ModelDocPath ?? "");
					}
					else
					{
						row.Cells[0].Value = string.Concat(this.tableData.TableDataRows[j].ModelDocPath, "|", this.tableData.TableDataRows[j].ModelDocConfiguration);
					}
					for (int k = this.columnDataStart; k < this.resultTable.ColumnCount; k++)
					{
						row.Cells[k].Value = this.tableData.TableDataRows[j].CellValueDict[this.resultTable.Columns[k].HeaderText];
					}
					this.resultTable.Rows.Add(row);
					// Without a quantity column no tree is built, and quantity edits find no node.
					if (this.columnQuantity != -1)
					{
						int itemColumn = this.columnItemNumber == -1 ? this.columnDataStart : this.columnItemNumber;
						string[] itemParts = row.Cells[itemColumn].Value.ToString().Split(new char[] { '.' });
						frmCheckTableData.RowNode rowNode = new frmCheckTableData.RowNode(row.Cells[itemColumn].Value.ToString(), row.Cells[this.columnQuantity].Value.ToString(), row);
						// Drops the last dotted part to get the parent, e.g. "2.3.1" gives "2.3"
						// and "2" gives "", which means the root.
						string parentItemNumber = string.Join(".", itemParts.Take(itemParts.Length - 1).ToArray<string>());
						if (parentItemNumber == string.Empty)
						{
							rowNode.Parent = this.rootNode;
							this.rootNode.Children.Add(rowNode);
						}
						else
						{
							// A parent is found only if its row was added earlier; a row whose
							// parent comes later or is absent stays out of the tree and gets no
							// propagated quantities.
							frmCheckTableData.RowNode parentNode = frmCheckTableData.RowNode.FindNodeByText(this.rootNode, parentItemNumber);
							if (parentNode != null)
							{
								rowNode.Parent = parentNode;
								parentNode.Children.Add(rowNode);
							}
						}
					}
				}
			}
			else
			{
				base.Close();
			}
		}

		/// <summary>
		/// Runs on every close, but only an OK result (btnOK's DialogResult) writes the grid back.
		/// </summary>
		private void frmCheckTableData_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (base.DialogResult == DialogResult.OK)
			{
				// Existing rows are replaced, so rows removed by a merge are gone from tableData
				// too.
				this.tableData.TableDataRows.Clear();
				for (int i = 0; i < this.resultTable.Rows.Count; i++)
				{
					if (!this.resultTable.Rows[i].IsNewRow)
					{
						// The new row gets every grid header, the path column's header included.
						TableDataRow tableDataRow = new TableDataRow(this.resultTable.Columns.Cast<DataGridViewColumn>().Select<DataGridViewColumn, string>((DataGridViewColumn x) => x.HeaderText).ToList<string>());
						// Gives just the path when configurations are hidden, or path and
						// configuration when shown.
						string[] pathAndConfiguration = this.resultTable.Rows[i].Cells[0].Value.ToString().Split(new char[] { '|' });
						if (pathAndConfiguration.Length >= 1)
						{
							tableDataRow.ModelDocPath = pathAndConfiguration[0];
						}
						if (pathAndConfiguration.Length >= 2)
						{
							tableDataRow.ModelDocConfiguration = pathAndConfiguration[1];
						}
						for (int j = this.columnDataStart; j < this.resultTable.Columns.Count; j++)
						{
							tableDataRow.SetCellValue(this.resultTable.Columns[j].HeaderText, this.resultTable.Rows[i].Cells[j].Value.ToString());
						}
						this.tableData.AddTableDataRow(tableDataRow);
					}
				}
			}
		}

		/// <summary>
		/// Reacts to a user edit of any cell in a row by re-reading that row's quantity and pushing
		/// it down to the row's descendants.
		/// </summary>
		private void Cells_ValueChanged(int currentRow)
		{
			if (this.bUpdatingCells)
			{
				return;
			}
			if (currentRow == -1)
			{
				return;
			}
			// Searches by the row's current grid index, not by item number.
			frmCheckTableData.RowNode currentNode = frmCheckTableData.RowNode.FindNodeByRowIndex(this.rootNode, currentRow);
			if (currentNode == null)
			{
				return;
			}
			if (currentNode.Row == null)
			{
				return;
			}
			// A cleared quantity restores the quantities captured at build time for this node and
			// all its descendants, and makes them editable again.
			if (currentNode.Row.Cells[this.columnQuantity].Value == null)
			{
				this.RestoreQuantity(currentNode);
			}
			int num = -1;
			// A non-integer quantity stops here, leaving descendants unchanged.
			if (!int.TryParse(currentNode.Row.Cells[this.columnQuantity].Value.ToString(), out num))
			{
				return;
			}
			this.QtyCalcChildren(currentNode, num);
		}

		/// <summary>
		/// Writes each node's build-time quantity back into its cell, depth first, with
		/// bUpdatingCells set so the writes do not re-enter Cells_ValueChanged.
		/// </summary>
		private void RestoreQuantity(frmCheckTableData.RowNode rowNode)
		{
			if (rowNode == null)
			{
				return;
			}
			if (rowNode.Row == null)
			{
				return;
			}
			this.bUpdatingCells = true;
			rowNode.Row.Cells[this.columnQuantity].Value = rowNode.Value.ToString();
			rowNode.Row.Cells[this.columnQuantity].ReadOnly = false;
			rowNode.Row.Cells[this.columnQuantity].Style.BackColor = this.resultTable.DefaultCellStyle.BackColor;
			this.bUpdatingCells = false;
			if (rowNode.Children.Count > 0)
			{
				foreach (frmCheckTableData.RowNode childNode in rowNode.Children)
				{
					this.RestoreQuantity(childNode);
				}
			}
		}

		/// <summary>
		/// Sets each descendant's quantity to the product of the ancestors' factor and its own
		/// build-time quantity, not its current cell, e.g. parent 3, child Value "2", grandchild
		/// Value "4" gives 6 and 24. A non-integer anywhere passes -1 down, so that whole subtree
		/// is left as it was.
		/// </summary>
		private void QtyCalcChildren(frmCheckTableData.RowNode rowNode, int qtyParent)
		{
			if (rowNode.Children.Count > 0)
			{
				foreach (frmCheckTableData.RowNode childNode in rowNode.Children)
				{
					int num = int.TryParse(childNode.Value, out num) ? num : -1;
					if (qtyParent != -1 && num != -1)
					{
						this.bUpdatingCells = true;
						childNode.Row.Cells[this.columnQuantity].Value = Convert.ToString(qtyParent * num);
						// Computed quantities are locked and tinted until a restore clears them.
						childNode.Row.Cells[this.columnQuantity].ReadOnly = true;
						childNode.Row.Cells[this.columnQuantity].Style.BackColor = Color.LightYellow;
						this.bUpdatingCells = false;
					}
					this.QtyCalcChildren(childNode, qtyParent == -1 || num == -1 ? -1 : qtyParent * num);
				}
			}
		}

		/// <summary>
		/// Checking merges rows with equal column 0 text; unchecking rebuilds from tableData, which
		/// a merge has not yet changed.
		/// </summary>
		private void mergeData_CheckedChanged(object sender, EventArgs e)
		{
			// Same quantity column resolution as in updateTable.
			if (this.columnQuantity == -1)
			{
				IEnumerable<DataGridViewColumn> quantityColumns = 
					from x in this.resultTable.Columns.Cast<DataGridViewColumn>()
					where x.HeaderText.Equals("จำนวน") || x.HeaderText.Equals("qty.")
					select x;
				if (quantityColumns.Any<DataGridViewColumn>())
				{
					this.columnQuantity = quantityColumns.First<DataGridViewColumn>().Index;
				}
			}
			else if (this.resultTable.SelectedColumns.Count > 0)
			{
				this.columnQuantity = this.resultTable.SelectedColumns[0].Index;
			}
			if (this.mergeData.Checked)
			{
				if (this.columnQuantity == -1 && this.resultTable.SelectedColumns.Count == 0)
				{
					MessageBox.Show("เลือกเเละตรวจสอบค่าทีเพิ่มลงในคอลัมน์คอมเเละดับเบิ้ลคลิกเพื่อทำการคำนวณ" + Environment.NewLine + "กรณีให้บวกยอดเมื่อรวมชิ้นส่วน\r\n");
					return;
				}
				// Groups each non-new row by its column 0 text, keeping grid order within each
				// group.
				List<KeyValuePair<string, DataGridViewRow[]>> rowGroups = (
					from DataGridViewRow r in this.resultTable.Rows
					where !r.IsNewRow
					group r by r.Cells[0].Value.ToString()).Select<IGrouping<string, DataGridViewRow>, KeyValuePair<string, DataGridViewRow[]>>((IGrouping<string, DataGridViewRow> g) => new KeyValuePair<string, DataGridViewRow[]>(g.Key, g.ToArray<DataGridViewRow>())).ToList<KeyValuePair<string, DataGridViewRow[]>>();
				List<string> mergedKeys = new List<string>();
				this.resultTable.Columns[0].Visible = this.viewModelPath.Checked;
				// Loops over a copy because rows are removed from the grid during the loop.
				foreach (DataGridViewRow row in this.resultTable.Rows.Cast<DataGridViewRow>().ToList<DataGridViewRow>())
				{
					if (!row.IsNewRow)
					{
						// The first row of each key is kept and updated; later rows with that key
						// are removed.
						if (!mergedKeys.Contains(row.Cells[0].Value.ToString()))
						{
							foreach (KeyValuePair<string, DataGridViewRow[]> group in rowGroups)
							{
								if (!row.Cells[0].Value.ToString().Equals(group.Key))
								{
									continue;
								}
								for (int i = this.columnDataStart; i < this.resultTable.Columns.Count; i++)
								{
									if (i == this.columnQuantity && group.Value.Count<DataGridViewRow>() > 1)
									{
										// Sums only values that parse as decimal, e.g. 2, 3 and
										// "x" give 5; the sum is written only when the group has
										// more than one row.
										row.Cells[i].Value = group.Value.Where<DataGridViewRow>((DataGridViewRow c) => decimal.TryParse(Convert.ToString(c.Cells[this.columnQuantity].Value), out _)).Sum<DataGridViewRow>((DataGridViewRow c) => Convert.ToDecimal(c.Cells[this.columnQuantity].Value)).ToString();
									}
									if (group.Value.Count<DataGridViewRow>() <= 1)
									{
										row.Cells[i].Style.BackColor = this.resultTable.DefaultCellStyle.BackColor;
									}
									else
									{
										// Gray marks every data cell of a row that absorbed
										// others.
										row.Cells[i].Style.BackColor = Color.LightGray;
									}
								}
								mergedKeys.Add(row.Cells[0].Value.ToString());
								break;
							}
						}
						else
						{
							this.resultTable.Rows.Remove(row);
						}
					}
				}
			}
			else
			{
				this.updateTable();
			}
		}

		private void viewModelPath_CheckedChanged(object sender, EventArgs e)
		{
			this.resultTable.Columns[0].Visible = this.viewModelPath.Checked;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		/// <summary>
		/// The button's DialogResult is OK, so closing triggers the write-back in FormClosing.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		/// <summary>
		/// A rebuild is needed because column 0 text, and so the merge key, changes.
		/// </summary>
		private void viewConfiguration_CheckedChanged(object sender, EventArgs e)
		{
			this.updateTable();
		}

		private void resultTable_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			this.Cells_ValueChanged(e.RowIndex);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout; the form stays on top, and the grid lets users reorder columns but not
		/// add rows.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(frmCheckTableData));
			DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
			this.resultTable = new DataGridView();
			this.viewModelPath = new CheckBox();
			this.mergeData = new CheckBox();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.headerPanel = new Panel();
			this.titleLabel = new Label();
			this.noteLabel = new Label();
			this.separatorPanel = new Panel();
			this.middlePanel = new Panel();
			this.innerPanel = new Panel();
			this.bodyPanel = new Panel();
			this.viewConfiguration = new CheckBox();
			((ISupportInitialize)this.resultTable).BeginInit();
			this.headerPanel.SuspendLayout();
			this.middlePanel.SuspendLayout();
			this.bodyPanel.SuspendLayout();
			base.SuspendLayout();
			this.resultTable.AllowUserToAddRows = false;
			this.resultTable.AllowUserToOrderColumns = true;
			this.resultTable.AllowUserToResizeRows = false;
			componentResourceManager.ApplyResources(this.resultTable, "resultTable");
			this.resultTable.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
			this.resultTable.BackgroundColor = SystemColors.Control;
			this.resultTable.BorderStyle = BorderStyle.None;
			this.resultTable.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
			dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle.BackColor = SystemColors.ControlLight;
			dataGridViewCellStyle.Font = new Font("Microsoft Sans Serif", 8.25f);
			dataGridViewCellStyle.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle.SelectionForeColor = SystemColors.HighlightText;
			dataGridViewCellStyle.WrapMode = DataGridViewTriState.True;
			this.resultTable.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle;
			this.resultTable.GridColor = SystemColors.ControlLight;
			this.resultTable.Name = "resultTable";
			this.resultTable.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
			this.resultTable.CellValueChanged += new DataGridViewCellEventHandler(this.resultTable_CellValueChanged);
			componentResourceManager.ApplyResources(this.viewModelPath, "viewModelPath");
			this.viewModelPath.BackColor = Color.Transparent;
			this.viewModelPath.Name = "viewModelPath";
			this.viewModelPath.UseVisualStyleBackColor = false;
			this.viewModelPath.CheckedChanged += new EventHandler(this.viewModelPath_CheckedChanged);
			componentResourceManager.ApplyResources(this.mergeData, "mergeData");
			this.mergeData.BackColor = Color.Transparent;
			this.mergeData.Name = "mergeData";
			this.mergeData.UseVisualStyleBackColor = false;
			this.mergeData.CheckedChanged += new EventHandler(this.mergeData_CheckedChanged);
			componentResourceManager.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			componentResourceManager.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			componentResourceManager.ApplyResources(this.headerPanel, "headerPanel");
			this.headerPanel.Controls.Add(this.titleLabel);
			this.headerPanel.Controls.Add(this.noteLabel);
			this.headerPanel.Controls.Add(this.separatorPanel);
			this.headerPanel.Name = "headerPanel";
			componentResourceManager.ApplyResources(this.titleLabel, "titleLabel");
			this.titleLabel.BackColor = Color.Transparent;
			this.titleLabel.ForeColor = Color.FromArgb(140, 140, 140);
			this.titleLabel.Name = "titleLabel";
			componentResourceManager.ApplyResources(this.noteLabel, "noteLabel");
			this.noteLabel.BackColor = Color.WhiteSmoke;
			this.noteLabel.FlatStyle = FlatStyle.System;
			this.noteLabel.ForeColor = Color.FromArgb(140, 140, 140);
			this.noteLabel.Name = "noteLabel";
			componentResourceManager.ApplyResources(this.separatorPanel, "separatorPanel");
			this.separatorPanel.Name = "separatorPanel";
			componentResourceManager.ApplyResources(this.middlePanel, "middlePanel");
			this.middlePanel.Controls.Add(this.innerPanel);
			this.middlePanel.Name = "middlePanel";
			componentResourceManager.ApplyResources(this.innerPanel, "innerPanel");
			this.innerPanel.Name = "innerPanel";
			this.bodyPanel.BackColor = Color.WhiteSmoke;
			componentResourceManager.ApplyResources(this.bodyPanel, "bodyPanel");
			this.bodyPanel.Controls.Add(this.viewConfiguration);
			this.bodyPanel.Controls.Add(this.btnCancel);
			this.bodyPanel.Controls.Add(this.btnOK);
			this.bodyPanel.Controls.Add(this.resultTable);
			this.bodyPanel.Controls.Add(this.mergeData);
			this.bodyPanel.Controls.Add(this.viewModelPath);
			this.bodyPanel.Name = "bodyPanel";
			componentResourceManager.ApplyResources(this.viewConfiguration, "viewConfiguration");
			this.viewConfiguration.BackColor = Color.Transparent;
			this.viewConfiguration.Checked = true;
			this.viewConfiguration.CheckState = CheckState.Checked;
			this.viewConfiguration.Name = "viewConfiguration";
			this.viewConfiguration.UseVisualStyleBackColor = false;
			this.viewConfiguration.CheckedChanged += new EventHandler(this.viewConfiguration_CheckedChanged);
			componentResourceManager.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.WhiteSmoke;
			base.Controls.Add(this.bodyPanel);
			base.Controls.Add(this.middlePanel);
			base.Controls.Add(this.headerPanel);
			base.Name = "frmCheckTableData";
			base.TopMost = true;
			base.FormClosing += new FormClosingEventHandler(this.frmCheckTableData_FormClosing);
			base.Load += new EventHandler(this.frmCheckTableData_Load);
			((ISupportInitialize)this.resultTable).EndInit();
			this.headerPanel.ResumeLayout(false);
			this.headerPanel.PerformLayout();
			this.middlePanel.ResumeLayout(false);
			this.bodyPanel.ResumeLayout(false);
			this.bodyPanel.PerformLayout();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Tree node for one grid row: Key is the item number text, and Value is the quantity text
		/// read when the tree was built.
		/// </summary>
		private class RowNode
		{
			public string Key;

			public string Value;

			public DataGridViewRow Row;

			public List<frmCheckTableData.RowNode> Children;

			public frmCheckTableData.RowNode Parent;

			public RowNode(string itemNumber, string itemValue, DataGridViewRow row)
			{
				this.Children = new List<frmCheckTableData.RowNode>();
				this.Key = itemNumber;
				this.Value = itemValue;
				this.Row = row;
			}

			/// <summary>
			/// Depth-first search below parent; returns the first node in pre-order whose Key
			/// matches, or null.
			/// </summary>
			public static frmCheckTableData.RowNode FindNodeByText(frmCheckTableData.RowNode parent, string itemNumber)
			{
				if (parent.Children.Count > 0)
				{
					foreach (frmCheckTableData.RowNode rowNode in parent.Children)
					{
						if (rowNode.Key == itemNumber)
						{
							return rowNode;
						}
						if (rowNode.Children.Count > 0)
						{
							frmCheckTableData.RowNode found = frmCheckTableData.RowNode.FindNodeByText(rowNode, itemNumber);
							if (found != null)
							{
								return found;
							}
						}
					}
				}
				return null;
			}

			/// <summary>
			/// Depth-first search by each node's current Row.Index; it assumes every node below
			/// parent has a row, which holds for nodes added in updateTable.
			/// </summary>
			public static frmCheckTableData.RowNode FindNodeByRowIndex(frmCheckTableData.RowNode parent, int rowIndex)
			{
				if (parent.Children.Count > 0)
				{
					foreach (frmCheckTableData.RowNode rowNode in parent.Children)
					{
						if (rowNode.Row.Index == rowIndex)
						{
							return rowNode;
						}
						if (rowNode.Children.Count > 0)
						{
							frmCheckTableData.RowNode found = frmCheckTableData.RowNode.FindNodeByRowIndex(rowNode, rowIndex);
							if (found != null)
							{
								return found;
							}
						}
					}
				}
				return null;
			}
		}
	}
}
