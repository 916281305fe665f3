using System;
using System.Drawing;
using System.Windows.Forms;

namespace SOLLELIX
{
    // Asks the name, type, rotation and scale of a pattern made from the selected lines.
    internal sealed class FillNameForm : Form
    {
        /// <summary>
        /// All four outputs are written in FormClosing whichever button closed the form. Callers
        /// must check DialogResult before using them.
        /// </summary>
        internal string PatternName;

        // pattern type: MODEL or DRAFTING
        internal string PatternType;

        internal bool RotateWithLines;

        internal double PatternScale;

        private TextBox nameBox;
        private ComboBox typeCombo;
        private CheckBox rotateCheck;
        private NumericUpDown scaleUpDown;

        internal FillNameForm()
        {
            nameBox = new TextBox { Location = new Point(90, 12), Width = 200, Name = "nameBox" };
            typeCombo = new ComboBox { Location = new Point(90, 40), Width = 200, DropDownStyle = ComboBoxStyle.DropDownList, Name = "typeCombo" };
            typeCombo.Items.AddRange(new object[] { "MODEL", "DRAFTING" });
            // Model selects MODEL. Every other App.PatternTarget value selects DRAFTING.
            typeCombo.SelectedIndex = App.PatternTarget == Autodesk.Revit.DB.FillPatternTarget.Model ? 0 : 1;
            rotateCheck = new CheckBox { Location = new Point(90, 68), Width = 200, Text = "Rotate with the lines", Checked = App.AutoRotate, Name = "rotateCheck" };
            scaleUpDown = new NumericUpDown { Location = new Point(90, 96), Width = 80, Minimum = 1, Maximum = 50, DecimalPlaces = 2, Name = "scaleUpDown" };
            // NumericUpDown.Value throws outside Minimum..Maximum, so the default is clamped
            // first. For example, 0 becomes 1 and 80 becomes 50.
            scaleUpDown.Value = (decimal)Math.Max(1, Math.Min(50, App.DefaultScale));
            Button okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(134, 130), Name = "okButton" };
            Button cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(215, 130), Name = "cancelButton" };
            Controls.AddRange(new Control[] {
                new Label { Text = "Name", Location = new Point(12, 15), AutoSize = true },
                new Label { Text = "Type", Location = new Point(12, 43), AutoSize = true },
                new Label { Text = "Scale", Location = new Point(12, 98), AutoSize = true },
                nameBox, typeCombo, rotateCheck, scaleUpDown, okButton, cancelButton });
            // Enter triggers OK and Esc triggers Cancel.
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new Size(304, 165);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            FormClosing += delegate
            {
                // The name is trimmed, so "  A " becomes "A". It may end up empty.
                PatternName = nameBox.Text.Trim();
                PatternType = typeCombo.Text;
                RotateWithLines = rotateCheck.Checked;
                PatternScale = (double)scaleUpDown.Value;
            };
        }
    }
}
