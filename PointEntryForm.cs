/*
 * Shows a dialog that takes a point as Cartesian X/Y or as polar angle/radius and keeps the two
 * pairs in step, since editing either pair recomputes the other. While each change handler writes,
 * it detaches the opposite pair's handler so the update does not bounce back. The constructor
 * fills the boxes according to a mode from 0 to 3. On an OK close, a closing handler checks the
 * boxes for that mode and copies text into Result1 and Result2 for the caller.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;

namespace SOLLELIX
{
    public class PointEntryForm : Form
    {
        private int mode;
        /// <summary>
        /// In mode 3 this is parsed from the first value, and the closing check measures the
        /// entered angle relative to it.
        /// </summary>
        private double baseAngle;
        /// <summary>
        /// When set, the mode 3 minimum of 0.03125 is scaled by 25.4, giving 0.79375.
        /// </summary>
        private bool isMetric;
        private string result1;
        private string result2;
        private IContainer components;
        private Button btnCancel;
        private Button btnOK;
        private Label label1;
        private Label label2;
        private GroupBox mygroup2;
        private Label label3;
        private Label label4;
        private GroupBox mygroup1;
        private TextBox tbxY;
        private TextBox tbxX;
        private TextBox tbxR;
        private TextBox tbxA;
        private ToolTip toolTip1;

        public PointEntryForm(int entryMode, bool useMetric, string firstValue, string secondValue)
        {
            this.InitializeComponent();
            this.isMetric = useMetric;
            this.mode = entryMode;
            if (((this.mode == 0) || (this.mode == 1)))
            {
                this.tbxX.Text = firstValue;
                this.tbxY.Text = secondValue;
            }
            else if ((this.mode == 2))
            {
                this.tbxA.Text = firstValue;
                this.tbxR.Text = secondValue;
            }
            else if ((this.mode == 3))
            {
                // A failed parse leaves baseAngle at 0. The angle box starts 90 degrees past the
                // base, so the mode 3 result at first equals the radius, because sin 90° is 1.
                Double.TryParse(firstValue, out this.baseAngle);
                this.tbxA.Text = (this.baseAngle + 90d).ToString();
                this.tbxR.Text = secondValue;
            }
            else
            {
                MessageBox.Show(Resources2.ResolveString(1965931990) + mode.ToString());
                this.btnCancel.PerformClick();
            }
        }

        /// <summary>
        /// Set only when the dialog closes with OK: mode 1 stores the X text, mode 2 the angle
        /// text, and mode 3 the projected distance.
        /// </summary>
        public string Result1
        {
            get
            {
                return this.result1;
            }
            set
            {
                this.result1 = value;
            }
        }

        /// <summary>
        /// Set only in mode 1, to the Y text.
        /// </summary>
        public string Result2
        {
            get
            {
                return this.result2;
            }
            set
            {
                this.result2 = value;
            }
        }

        private void CartesianChanged(object sender, EventArgs e)
        {
            // Detaching stops the writes to A and R from firing PolarChanged and rewriting X and Y
            // during the edit. Text that does not parse counts as 0. For example, X 3 and Y 4 give
            // angle 53.1301024 and radius 5.
            this.tbxA.TextChanged -= new EventHandler(this.PolarChanged);
            this.tbxR.TextChanged -= new EventHandler(this.PolarChanged);
            double radius;
            double x;
            Double.TryParse(this.tbxX.Text, out x);
            double y;
            Double.TryParse(this.tbxY.Text, out y);
            double angle;
            try
            {
                angle = (Math.Atan2(y, x) * (180d / Math.PI));
            }
            catch
            {
                angle = 0d;
            }
            radius = Math.Sqrt(((x * x) + (y * y)));
            this.tbxA.Text = Math.Round(((decimal)(angle)), 7).ToString();
            this.tbxR.Text = Math.Round(((decimal)(radius)), 7).ToString();
            this.tbxA.TextChanged += new EventHandler(this.PolarChanged);
            this.tbxR.TextChanged += new EventHandler(this.PolarChanged);
        }

        /// <summary>
        /// Degrees are converted to radians here. For angle 90 and radius 2, X rounds to 0 at seven
        /// decimals and Y comes out as 2.
        /// </summary>
        private void PolarChanged(object sender, EventArgs e)
        {
            this.tbxX.TextChanged -= new EventHandler(this.CartesianChanged);
            this.tbxY.TextChanged -= new EventHandler(this.CartesianChanged);
            double radius;
            double angle;
            Double.TryParse(this.tbxA.Text, out angle);
            Double.TryParse(this.tbxR.Text, out radius);
            angle = ((angle * Math.PI) / 180d);
            double x = (radius * Math.Cos(angle));
            double y = (radius * Math.Sin(angle));
            this.tbxY.Text = Math.Round(((decimal)(y)), 7).ToString();
            this.tbxX.Text = Math.Round(((decimal)(x)), 7).ToString();
            this.tbxX.TextChanged += new EventHandler(this.CartesianChanged);
            this.tbxY.TextChanged += new EventHandler(this.CartesianChanged);
        }

        private void NumericKeyPress(object sender, KeyPressEventArgs e)
        {
            NumberFormatInfo format = CultureInfo.CurrentCulture.NumberFormat;
            string decimalSeparator = format.NumberDecimalSeparator;
            string groupSeparator = format.NumberGroupSeparator;
            string negativeSign = format.NegativeSign;
            string keyText = e.KeyChar.ToString();
            // Any other key except backspace (8) and space is swallowed by marking it handled.
            if (((((!Char.IsDigit(e.KeyChar) && !keyText.Equals(decimalSeparator)) && !keyText.Equals(groupSeparator)) && !keyText.Equals(negativeSign)) && ((e.KeyChar != 8) && (e.KeyChar != ' '))))
            {
                e.Handled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides laying out the controls, this wires the help button to open a help page. It also
        /// adds a closing handler that, on OK, rejects text that does not parse. In mode 3 the form
        /// stays open unless radius × sin(angle − base) has a magnitude of at least the minimum.
        /// For example, radius 2, base 30 and angle 60 give 1.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.mygroup1 = new System.Windows.Forms.GroupBox();
            this.tbxY = new System.Windows.Forms.TextBox();
            this.tbxX = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.mygroup2 = new System.Windows.Forms.GroupBox();
            this.tbxR = new System.Windows.Forms.TextBox();
            this.tbxA = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.mygroup1.SuspendLayout();
            this.mygroup2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(128, 128, 255);
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Location = new System.Drawing.Point(263, 38);
            this.btnCancel.Name = Resources2.ResolveString(1965919210);
            this.btnCancel.Size = new System.Drawing.Size(56, 24);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = Resources2.ResolveString(1965919194);
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.FlatAppearance.BorderSize = 0;
            this.btnOK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(128, 128, 255);
            this.btnOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Location = new System.Drawing.Point(263, 109);
            this.btnOK.Name = Resources2.ResolveString(1965918994);
            this.btnOK.Size = new System.Drawing.Size(56, 24);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = Resources2.ResolveString(1965918982);
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // mygroup1
            // 
            this.mygroup1.Controls.Add(this.tbxY);
            this.mygroup1.Controls.Add(this.tbxX);
            this.mygroup1.Controls.Add(this.label1);
            this.mygroup1.Controls.Add(this.label2);
            this.mygroup1.Location = new System.Drawing.Point(3, 2);
            this.mygroup1.Name = Resources2.ResolveString(1965922009);
            this.mygroup1.Size = new System.Drawing.Size(246, 68);
            this.mygroup1.TabIndex = 5;
            this.mygroup1.TabStop = false;
            this.mygroup1.Text = Resources2.ResolveString(1965931243);
            // 
            // tbxY
            // 
            this.tbxY.Location = new System.Drawing.Point(80, 40);
            this.tbxY.Name = Resources2.ResolveString(1965931227);
            this.tbxY.Size = new System.Drawing.Size(151, 20);
            this.tbxY.TabIndex = 8;
            this.tbxY.Text = Resources2.ResolveString(1965931216);
            this.tbxY.TextChanged += new EventHandler(this.CartesianChanged);
            this.tbxY.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericKeyPress);
            // 
            // tbxX
            // 
            this.tbxX.Location = new System.Drawing.Point(79, 16);
            this.tbxX.Name = Resources2.ResolveString(1965931206);
            this.tbxX.Size = new System.Drawing.Size(153, 20);
            this.tbxX.TabIndex = 7;
            this.tbxX.Text = Resources2.ResolveString(1965931216);
            this.tbxX.TextChanged += new EventHandler(this.CartesianChanged);
            this.tbxX.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericKeyPress);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(6, 36);
            this.label1.Name = Resources2.ResolveString(1965931195);
            this.label1.Size = new System.Drawing.Size(51, 20);
            this.label1.TabIndex = 6;
            this.label1.Text = Resources2.ResolveString(1965931184);
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(6, 16);
            this.label2.Name = Resources2.ResolveString(1965931176);
            this.label2.Size = new System.Drawing.Size(51, 20);
            this.label2.TabIndex = 5;
            this.label2.Text = Resources2.ResolveString(1965931165);
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // mygroup2
            // 
            this.mygroup2.Controls.Add(this.tbxR);
            this.mygroup2.Controls.Add(this.tbxA);
            this.mygroup2.Controls.Add(this.label3);
            this.mygroup2.Controls.Add(this.label4);
            this.mygroup2.Location = new System.Drawing.Point(3, 70);
            this.mygroup2.Name = Resources2.ResolveString(1965931157);
            this.mygroup2.Size = new System.Drawing.Size(246, 68);
            this.mygroup2.TabIndex = 6;
            this.mygroup2.TabStop = false;
            this.mygroup2.Text = Resources2.ResolveString(1965931141);
            // 
            // tbxR
            // 
            this.tbxR.Location = new System.Drawing.Point(82, 39);
            this.tbxR.Name = Resources2.ResolveString(1965931385);
            this.tbxR.Size = new System.Drawing.Size(148, 20);
            this.tbxR.TabIndex = 8;
            this.tbxR.Text = Resources2.ResolveString(1965931216);
            this.tbxR.TextChanged += new EventHandler(this.PolarChanged);
            this.tbxR.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericKeyPress);
            // 
            // tbxA
            // 
            this.tbxA.Location = new System.Drawing.Point(81, 16);
            this.tbxA.Name = Resources2.ResolveString(1965931374);
            this.tbxA.Size = new System.Drawing.Size(149, 20);
            this.tbxA.TabIndex = 7;
            this.tbxA.Text = Resources2.ResolveString(1965931216);
            this.tbxA.TextChanged += new EventHandler(this.PolarChanged);
            this.tbxA.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericKeyPress);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(6, 36);
            this.label3.Name = Resources2.ResolveString(1965931363);
            this.label3.Size = new System.Drawing.Size(51, 20);
            this.label3.TabIndex = 6;
            this.label3.Text = Resources2.ResolveString(1965931352);
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(6, 16);
            this.label4.Name = Resources2.ResolveString(1965931337);
            this.label4.Size = new System.Drawing.Size(51, 20);
            this.label4.TabIndex = 5;
            this.label4.Text = Resources2.ResolveString(1965931326);
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            // 
            // PointEntryForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Gold;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(331, 144);
            this.Controls.Add(this.mygroup2);
            this.Controls.Add(this.mygroup1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = Resources2.ResolveString(1965931314);
            this.Text = Resources2.ResolveString(1965931293);
            this.TopMost = true;
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler((object sender, CancelEventArgs e) => {
                Process.Start(App.HelpUrl + Resources2.ResolveString(1965931018));
                e.Cancel = true;
            } );
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler((object sender, FormClosingEventArgs e) =>
            {
                if (e.CloseReason != System.Windows.Forms.CloseReason.WindowsShutDown && this.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    double angle, distance;
                    if (this.mode == 1)
                    {
                        if (!Double.TryParse(this.tbxX.Text, out distance))
                        {
                            MessageBox.Show(Resources2.ResolveString(1965931972) + this.tbxX.Text);
                            e.Cancel = true;
                            return;
                        }
                        this.Result1 = this.tbxX.Text;
                        if (!Double.TryParse(this.tbxY.Text, out distance))
                        {
                            MessageBox.Show(Resources2.ResolveString(1965931937) + this.tbxY.Text);
                            e.Cancel = true;
                            return;
                        }
                        this.Result2 = this.tbxY.Text;
                        return;
                    }
                    if (this.mode == 2)
                    {
                        if (!Double.TryParse(this.tbxA.Text, out distance))
                        {
                            MessageBox.Show(Resources2.ResolveString(1965931134) + this.tbxA.Text);
                            e.Cancel = true;
                            return;
                        }
                        this.Result1 = this.tbxA.Text;
                        return;
                    }
                    if (this.mode == 3)
                    {
                        e.Cancel = true;
                        if (!Double.TryParse(this.tbxR.Text, out distance))
                        {
                            MessageBox.Show(Resources2.ResolveString(1965931095) + this.tbxR.Text);
                            return;
                        }
                        if (!Double.TryParse(this.tbxA.Text, out angle))
                        {
                            MessageBox.Show(Resources2.ResolveString(1965931134) + this.tbxA.Text);
                            return;
                        }
                        angle = ((angle - this.baseAngle) * Math.PI / 180d);
                        distance *= Math.Sin(angle);
                        double minimum = 0.03125;
                        if (this.isMetric)
                        {
                            minimum *= 25.4;
                        }
                        this.Result1 = distance.ToString();
                        if (Math.Abs(distance) < minimum)
                        {
                            MessageBox.Show(Resources2.ResolveString(1965931053) + this.Result1);
                            return;
                        }
                        e.Cancel = false;
                        return;
                    }
                }
            } );
            this.mygroup1.ResumeLayout(false);
            this.mygroup1.PerformLayout();
            this.mygroup2.ResumeLayout(false);
            this.mygroup2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
