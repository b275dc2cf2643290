/*
 * Collects a name for a new export entry inside a small panel that a settings form places over
 * itself. Each constructor binds the panel to one of two owner forms, and the buttons call back
 * into that owner. Typing strips characters that are not allowed in file names. Ok refuses an
 * empty or taken name by turning the box red; otherwise it asks the owner to add the export. Both
 * buttons then reset the box, re-enable the owner's controls and hide the panel, so the same
 * instance can be shown again.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DraveTra;

namespace DraveTra.RenriMex
{
    /// <summary>
    /// This is a User Control class for entering the name of a new export model
    /// </summary>
    public class SetNameExtendForm : UserControl
    {
        /// <summary>
        /// Matches any single one of \ / : * ? " &lt; &gt; |, the characters removed from the name
        /// while it is typed.
        /// </summary>
        private Regex NonFilenameRegex; //Non Filename character match

        private IContainer components = null;
        /// <summary>
        /// Only one of the two owner references is set, by whichever constructor ran, so every call
        /// into an owner checks for null first.
        /// </summary>
        private frmSettings originForm = null;
        private frmSettings2 originForm2 = null;

        /// <summary>
        /// This is the constructor for SetNameExtendForm class
        /// </summary>
        /// <param name="parentForm">parentForm frmSettings instance</param>
        public SetNameExtendForm(frmSettings parentForm)
        {
            NonFilenameRegex = new Regex("[\\\\/:*?\"<>|]");
            InitializeComponent();
            originForm = parentForm;
            edtValue.Focus();
            edtValue.SelectionStart = 0;
        }

        /// <summary>
        /// This is the constructor for SetNameExtendForm class
        /// </summary>
        /// <param name="parentForm">parentForm frmSettings 2 instance</param>
        public SetNameExtendForm(frmSettings2 parentForm)
        {
            NonFilenameRegex = new Regex("[\\\\/:*?\"<>|]");
            InitializeComponent();
            originForm2 = parentForm;
            edtValue.Focus();
            edtValue.SelectionStart = 0;
        }
		
        /// <summary>
        /// Handles the btnCancel_Click event
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Resetting colour and text here makes the panel reappear blank and uncoloured the
            // next time the owner shows it.
            edtValue.BackColor = Color.White;
            edtValue.Text = "";
            if (originForm != null)
            {
                originForm.FullyEnableControls();
            }
            if (originForm2 != null)
            {
                originForm2.FullyEnableControls();
            }
            Hide();
        }

        /// <summary>
        /// Handles the btnOk_Click event
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // The owner decides whether the name is taken; with neither owner set, the name counts
            // as free.
            bool bNameTaken = false;

            if (originForm != null)
            {
                
                bNameTaken = originForm.NameAlreadyTaken(edtValue.Text);
            }
            if (originForm2 != null)
            {

                bNameTaken = originForm2.NameAlreadyTaken(edtValue.Text);
            }

            // An empty name, a slash or a taken name fails. The red background marks the refusal,
            // and the panel stays open for another try.
            if (edtValue.Text == "" || edtValue.Text.Contains("\\") || edtValue.Text.Contains("/") || bNameTaken == true)
            {
                edtValue.BackColor = Color.Tomato;
                return;
            }

            // Reached only for an accepted name; the owner creates the entry and selects it.
            if (originForm != null)
            {
                originForm.AddNewExport(edtValue.Text);
            }
            if (originForm2 != null)
            {
                originForm2.AddNewExport(edtValue.Text);
            }
                    
            // Cleared only after a successful add, so a refused name stays in the box for
            // correction.
            edtValue.BackColor = Color.White;
            edtValue.Text = "";

            if (originForm != null)
            {
                originForm.FullyEnableControls();
            }
            if (originForm2 != null)
            {
                originForm2.FullyEnableControls();
            }
            // Hidden, not disposed, so the owner can show this instance again.
            Hide();
        }

        /// <summary>
        /// Handles the edtValue_TextChanged event
        /// </summary>
        private void edtValue_TextChanged(object sender, EventArgs e)
        {
            // Assigning Text inside this handler raises TextChanged again. The second pass finds
            // no match, so it stops there; for example, typing "a:b" leaves "ab".
            if (NonFilenameRegex.IsMatch(edtValue.Text))
            {
                edtValue.Text = NonFilenameRegex.Replace(edtValue.Text, "");
            }
        }

        /// <summary>
        /// Sets Focus on txt control
        /// </summary>
		public void FocusValue()
		{
			// Gives the box keyboard focus and puts the caret at the start, so the user can type
			// as soon as the panel is shown.
			edtValue.Focus();
			edtValue.Select();
			edtValue.SelectionStart = 0;
		}

        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        
        private void InitializeComponent()
        {
            lblPrompt = new Label();
            btnCancel = new Button();
            btnOk = new Button();
            edtValue = new TextBox();
            SuspendLayout();
            //
            //lblPrompt
            //
            lblPrompt.AutoSize = true;
            lblPrompt.Location = new Point(3, 11);
            lblPrompt.Name = "lblPrompt";
            lblPrompt.Size = new Size(134, 13);
            lblPrompt.TabIndex = 0;
            lblPrompt.Text = "New Export Model Name:";
            //
            //btnCancel
            //
            btnCancel.Location = new Point(248, 54);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 1;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            //
            //btnOk
            //
            btnOk.Location = new Point(167, 54);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(75, 23);
            btnOk.TabIndex = 1;
            btnOk.Text = "Ok";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += new EventHandler(btnOk_Click);
            //
            //edtValue
            //
            edtValue.BackColor = Color.White;
            edtValue.Location = new Point(6, 28);
            edtValue.Name = "edtValue";
            edtValue.Size = new Size(317, 22);
            edtValue.TabIndex = 2;
            edtValue.TextChanged += new EventHandler(edtValue_TextChanged);
            //
            //SetNameExtendForm
            //
            Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            AutoScaleDimensions = new SizeF(6, 13);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.LemonChiffon;
            BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(edtValue);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            Controls.Add(lblPrompt);
            Name = "SetNameExtendForm";
            Size = new Size(330, 85);
            ResumeLayout(false);
            PerformLayout();
        }

        private Label lblPrompt;
        private Button btnCancel;
        private Button btnOk;
        private TextBox edtValue;
    }
}
