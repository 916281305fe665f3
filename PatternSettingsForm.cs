/*
 * Presents a settings dialog whose controls write each choice into the static App settings as soon
 * as the user makes it. On Load, the dialog reloads the saved values through MainForm.LoadSettings
 * and then sets the controls from App. OK persists App to the current user's registry and closes
 * the dialog. Any other close leaves DialogResult at Cancel, so FormClosed reloads the saved
 * values and discards the clicks. Either way, closing updates the main title and asks the preview
 * window to refresh.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using Autodesk.Revit.DB;
using SOLLELIX;
using Color = System.Drawing.Color;

internal sealed class PatternSettingsForm : Form
{
    #region フィールド

    public int ResultIndex;
    private IContainer components;
    internal RadioButton MetricUnitsRadio;
    internal RadioButton InchUnitsRadio;
    internal RadioButton ModelTargetRadio;
    internal RadioButton DraftingTargetRadio;
    private GroupBox typeCaseGroup;
    internal RadioButton OrientationOneRadio;
    internal RadioButton OrientationTwoRadio;
    internal RadioButton OrientationZeroRadio;
    private Button cancelButton;
    private Button okButton;
    private ToolTip toolTip;
    private RadioButton viewNameRadio;
    private RadioButton askNameRadio;
    private RadioButton fixedNameRadio;
    private Panel buttonPanel;
    private Label caseLabel;
    private Label rotateLabel;
    internal RadioButton AutoRotateRadio;
    internal RadioButton FixedRotateRadio;
    private NumericUpDown scaleUpDown;
    private Label scaleLabel;
    private Panel rotatePanel;
    private Panel scalePanel;
    private CheckBox defaultEnabledCheckBox;
    private ComboBox patternComboBox;
    private GroupBox descriptionGroup;
    private TextBox descriptionTextBox;
    private CheckBox hasPatternCheckBox;
    private GroupBox orientationGroup;
    private GroupBox targetGroup;
    private GroupBox patternGroup;

    #endregion フィールド

    #region コンストラクター

    /// <summary>
    /// DialogResult starts as Cancel so that closing by the title bar or the Cancel button counts
    /// as a cancel in the FormClosed handler.
    /// </summary>
    internal PatternSettingsForm()
    {
        InitializeComponent();
        Text = Resources2.ResolveString(1965925267);
        this.ResultIndex = 0;
        this.DialogResult = DialogResult.Cancel;
    }

    #endregion コンストラクター

    #region メソッド

    /// <summary>
    /// Creates or opens the key under HKEY_CURRENT_USER and stores the value as a string. Any
    /// exception from SetValue is swallowed, so the caller gets no sign of a failed write.
    /// </summary>
    internal static void WriteRegistryValue(string keyPath, string valueName, string value)
    {
        using (var key = Registry.CurrentUser.CreateSubKey(keyPath, RegistryKeyPermissionCheck.ReadWriteSubTree))
        {
            try
            {
                key.SetValue(valueName, value);
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// A missing key or value yields null, which LoadSetting turns into its default. A present
    /// value comes back as its ToString text.
    /// </summary>
    internal static string ReadRegistryValue(string keyPath, string valueName)
    {
        string result = null;

        using (var key = Registry.CurrentUser.OpenSubKey(keyPath, RegistryKeyPermissionCheck.ReadSubTree))
        {
            try
            {
                if (key.GetValue(valueName) != null)
                {
                    result = key.GetValue(valueName)?.ToString() ?? string.Empty;
                }
            }
            catch (Exception)
            {
            }
        }

        return result;
    }

    private void SaveSetting(string name, string value)
    {
        WriteRegistryValue(App.SettingsKeyPath, name, value);
    }

    private string LoadSetting(string name, string defaultValue)
    {
        string result = ReadRegistryValue(App.SettingsKeyPath, name);

        if (result == null)
        {
            result = defaultValue;
        }

        return result;
    }

    /// <summary>
    /// Writes the App settings under App.SettingsKeyPath, storing each flag as one of two resource
    /// strings. While the preview is open, the rotation entry gets the fixed-rotation string
    /// whatever App.AutoRotate holds; this matches Load, which hides the rotation panel in that
    /// case.
    /// </summary>
    private void SaveSettings()
    {
        this.SaveSetting(Resources2.ResolveString(1965924464), App.VersionString);
        this.SaveSetting(Resources2.ResolveString(1965928128), App.FixedPatternName);
        this.SaveSetting(Resources2.ResolveString(1965928091), App.NamingMode);

        if (App.IsPreviewOpen)
        {
            this.SaveSetting(Resources2.ResolveString(1965928249), Resources2.ResolveString(1965928231));
        }
        else if (App.AutoRotate)
        {
            this.SaveSetting(Resources2.ResolveString(1965928249), Resources2.ResolveString(1965928222));
        }
        else
        {
            this.SaveSetting(Resources2.ResolveString(1965928249), Resources2.ResolveString(1965928231));
        }

        if (App.UseScaleAsDefault)
        {
            this.SaveSetting(Resources2.ResolveString(1965924450), Resources2.ResolveString(1965928222));
        }
        else
        {
            this.SaveSetting(Resources2.ResolveString(1965924450), Resources2.ResolveString(1965928231));
        }

        this.SaveSetting(Resources2.ResolveString(1965928276), App.Units);
        this.SaveSetting(Resources2.ResolveString(1965928313), App.PatternTarget.ToString());
        this.SaveSetting(Resources2.ResolveString(1965928298), MainForm.OrientationToText(App.HostOrientation));
        this.SaveSetting(Resources2.ResolveString(1965928212), App.DefaultScale.ToString());

        if (App.FilterByName)
        {
            this.SaveSetting(Resources2.ResolveString(1965928441), Resources2.ResolveString(1965928222));
        }
        else
        {
            this.SaveSetting(Resources2.ResolveString(1965928441), Resources2.ResolveString(1965928231));
        }

        this.SaveSetting(Resources2.ResolveString(1965928422), App.NameFilter);
    }

    /// <summary>
    /// The metric, model and to-host radios use named Click handlers, while their partners are
    /// wired as inline delegates in InitializeComponent; all of them write App at once.
    /// </summary>
    private void MetricUnitsRadio_Click(object sender, EventArgs e)
    {
        App.Units = Resources2.ResolveString(1965917204);
        App.UseMetric = true;
    }

    private void ModelTargetRadio_Click(object sender, EventArgs e)
    {
        App.PatternTarget = FillPatternTarget.Model;
    }

    private void OrientationOneRadio_Click(object sender, EventArgs e)
    {
        App.HostOrientation = FillPatternHostOrientation.ToHost;
    }

    /// <summary>
    /// DialogResult is set before saving and closing so that FormClosed sees OK and does not reload
    /// the old settings over the new ones.
    /// </summary>
    private void OkButton_Click(object sender, EventArgs e)
    {
        this.DialogResult = DialogResult.OK;
        SaveSettings();
        Close();
    }

    /// <summary>
    /// Checks the three naming radios in turn, so if more than one were checked the later one wins.
    /// The pattern combo box is enabled only in fixed-name mode.
    /// </summary>
    private void UpdateNamingMode()
    {
        if (this.askNameRadio.Checked)
        {
            App.NamingMode = Resources2.ResolveString(1965928073);
        }

        if (this.fixedNameRadio.Checked)
        {
            App.NamingMode = Resources2.ResolveString(1965922911);
        }

        if (this.viewNameRadio.Checked)
        {
            App.NamingMode = Resources2.ResolveString(1965922922);
        }

        this.patternComboBox.Enabled = this.fixedNameRadio.Checked;
    }

    private void AskNameRadio_Click(object sender, EventArgs e)
    {
        this.UpdateNamingMode();
    }

    private void ViewNameRadio_Click(object sender, EventArgs e)
    {
        this.UpdateNamingMode();
    }

    /// <summary>
    /// Opens this dialog's help page. Setting Cancel skips the help-cursor mode that the title-bar
    /// help button would otherwise start.
    /// </summary>
    private void Form_HelpButtonClicked(object sender, CancelEventArgs e)
    {
        Process.Start(App.HelpUrl + Resources2.ResolveString(1965919025));
        e.Cancel = true;
    }

    #endregion メソッド

    #region インスタンスメソッド

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout and wires the handlers. The scale up-down allows whole values from 1 to
    /// 50. The Load handler fills the combo box from RequestHandler.GetPatternNames and shows the
    /// naming group only for two values of MainForm.pageState.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new Container();

        ComponentResourceManager resources = new ComponentResourceManager(typeof(PatternSettingsForm));

        this.typeCaseGroup = new GroupBox();
        this.patternComboBox = new ComboBox();
        this.rotatePanel = new Panel();
        this.FixedRotateRadio = new RadioButton();
        this.AutoRotateRadio = new RadioButton();
        this.rotateLabel = new Label();
        this.scalePanel = new Panel();
        this.defaultEnabledCheckBox = new CheckBox();
        this.scaleUpDown = new NumericUpDown();
        this.scaleLabel = new Label();
        this.caseLabel = new Label();
        this.viewNameRadio = new RadioButton();
        this.askNameRadio = new RadioButton();
        this.fixedNameRadio = new RadioButton();
        this.cancelButton = new Button();
        this.okButton = new Button();
        this.toolTip = new ToolTip(this.components);
        this.OrientationOneRadio = new RadioButton();
        this.OrientationTwoRadio = new RadioButton();
        this.OrientationZeroRadio = new RadioButton();
        this.ModelTargetRadio = new RadioButton();
        this.DraftingTargetRadio = new RadioButton();
        this.MetricUnitsRadio = new RadioButton();
        this.InchUnitsRadio = new RadioButton();
        this.hasPatternCheckBox = new CheckBox();
        this.descriptionTextBox = new TextBox();
        this.buttonPanel = new Panel();
        this.descriptionGroup = new GroupBox();
        this.orientationGroup = new GroupBox();
        this.targetGroup = new GroupBox();
        this.patternGroup = new GroupBox();

        this.typeCaseGroup.SuspendLayout();
        this.rotatePanel.SuspendLayout();
        this.scalePanel.SuspendLayout();
        ((ISupportInitialize)(this.scaleUpDown)).BeginInit();
        this.buttonPanel.SuspendLayout();
        this.descriptionGroup.SuspendLayout();
        this.orientationGroup.SuspendLayout();
        this.targetGroup.SuspendLayout();
        this.patternGroup.SuspendLayout();
        this.SuspendLayout();

        this.typeCaseGroup.Controls.Add(this.patternComboBox);
        this.typeCaseGroup.Controls.Add(this.rotatePanel);
        this.typeCaseGroup.Controls.Add(this.scalePanel);
        this.typeCaseGroup.Controls.Add(this.caseLabel);
        this.typeCaseGroup.Controls.Add(this.viewNameRadio);
        this.typeCaseGroup.Controls.Add(this.askNameRadio);
        this.typeCaseGroup.Controls.Add(this.fixedNameRadio);
        this.typeCaseGroup.Dock = DockStyle.Top;
        this.typeCaseGroup.Font = new Font(Resources2.ResolveString(1965918379), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
        this.typeCaseGroup.Location = new Point(0, 199);
        this.typeCaseGroup.Margin = new Padding(4);
        this.typeCaseGroup.Name = Resources2.ResolveString(1965924431);
        this.typeCaseGroup.Padding = new Padding(4);
        this.typeCaseGroup.Size = new Size(344, 170);
        this.typeCaseGroup.TabIndex = 12;

        this.typeCaseGroup.TabStop = false;
        this.typeCaseGroup.Text = Resources2.ResolveString(1965924417);
        this.toolTip.SetToolTip(this.typeCaseGroup, Resources2.ResolveString(1965924392));

        this.patternComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.patternComboBox.FormattingEnabled = true;
        this.patternComboBox.Location = new Point(143, 59);
        this.patternComboBox.Name = Resources2.ResolveString(1965924605);
        this.patternComboBox.Size = new Size(197, 21);
        this.patternComboBox.TabIndex = 32;

        this.rotatePanel.Controls.Add(this.FixedRotateRadio);
        this.rotatePanel.Controls.Add(this.AutoRotateRadio);
        this.rotatePanel.Controls.Add(this.rotateLabel);
        this.rotatePanel.Dock = DockStyle.Bottom;
        this.rotatePanel.Location = new Point(4, 94);
        this.rotatePanel.Name = Resources2.ResolveString(1965918471);
        this.rotatePanel.Size = new Size(336, 36);
        this.rotatePanel.TabIndex = 31;
        this.FixedRotateRadio.FlatAppearance.MouseDownBackColor = Color.FromArgb(128, 128, 255);
        this.FixedRotateRadio.FlatAppearance.MouseOverBackColor = Color.FromArgb(192, 192, 255);
        this.FixedRotateRadio.FlatStyle = FlatStyle.Flat;

        this.FixedRotateRadio.Location = new Point(183, 10);
        this.FixedRotateRadio.Margin = new Padding(0);
        this.FixedRotateRadio.Name = Resources2.ResolveString(1965919107);
        this.FixedRotateRadio.Size = new Size(123, 19);
        this.FixedRotateRadio.TabIndex = 25;

        this.FixedRotateRadio.TabStop = true;
        this.FixedRotateRadio.Text = Resources2.ResolveString(1965918324);
        this.toolTip.SetToolTip(this.FixedRotateRadio, Resources2.ResolveString(1965924588));
        this.FixedRotateRadio.UseVisualStyleBackColor = true;
        this.FixedRotateRadio.CheckedChanged += delegate { App.AutoRotate = !this.FixedRotateRadio.Checked; };

        this.AutoRotateRadio.Checked = true;
        this.AutoRotateRadio.FlatAppearance.MouseDownBackColor = Color.FromArgb(128, 128, 255);
        this.AutoRotateRadio.FlatAppearance.MouseOverBackColor = Color.FromArgb(192, 192, 255);
        this.AutoRotateRadio.FlatStyle = FlatStyle.Flat;

        this.AutoRotateRadio.Location = new Point(63, 10);
        this.AutoRotateRadio.Margin = new Padding(4);
        this.AutoRotateRadio.Name = Resources2.ResolveString(1965918268);
        this.AutoRotateRadio.Size = new Size(107, 19);
        this.AutoRotateRadio.TabIndex = 24;

        this.AutoRotateRadio.TabStop = true;
        this.AutoRotateRadio.Text = Resources2.ResolveString(1965918251);
        this.toolTip.SetToolTip(this.AutoRotateRadio, Resources2.ResolveString(1965924527));
        this.AutoRotateRadio.UseVisualStyleBackColor = true;
        this.AutoRotateRadio.CheckedChanged += delegate { App.AutoRotate = this.AutoRotateRadio.Checked; };

        this.rotateLabel.AutoSize = true;
        this.rotateLabel.Font = new Font(Resources2.ResolveString(1965918379), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);

        this.rotateLabel.Location = new Point(8, 13);
        this.rotateLabel.Name = Resources2.ResolveString(1965918537);
        this.rotateLabel.Size = new Size(48, 13);
        this.rotateLabel.TabIndex = 26;
        this.rotateLabel.Text = Resources2.ResolveString(1965918524);

        this.scalePanel.Controls.Add(this.defaultEnabledCheckBox);
        this.scalePanel.Controls.Add(this.scaleUpDown);
        this.scalePanel.Controls.Add(this.scaleLabel);
        this.scalePanel.Dock = DockStyle.Bottom;
        this.scalePanel.Location = new Point(4, 130);
        this.scalePanel.Name = Resources2.ResolveString(1965918484);
        this.scalePanel.Size = new Size(336, 36);
        this.scalePanel.TabIndex = 30;

        this.defaultEnabledCheckBox.AutoSize = true;
        this.defaultEnabledCheckBox.Location = new Point(183, 12);
        this.defaultEnabledCheckBox.Name = Resources2.ResolveString(1965918697);
        this.defaultEnabledCheckBox.Size = new Size(117, 17);
        this.defaultEnabledCheckBox.TabIndex = 30;
        this.defaultEnabledCheckBox.Text = Resources2.ResolveString(1965924716);
        this.defaultEnabledCheckBox.UseVisualStyleBackColor = true;
        this.defaultEnabledCheckBox.Visible = false;
        this.defaultEnabledCheckBox.CheckedChanged += delegate { App.UseScaleAsDefault = this.defaultEnabledCheckBox.Checked; };

        this.scaleUpDown.Location = new Point(96, 11);
        this.scaleUpDown.Maximum = new decimal(new int[]
        {
            50,
            0,
            0,
            0
        });
        this.scaleUpDown.Minimum = new decimal(new int[]
        {
            1,
            0,
            0,
            0
        });

        this.scaleUpDown.Name = Resources2.ResolveString(1965919159);
        this.scaleUpDown.Size = new Size(42, 20);
        this.scaleUpDown.TabIndex = 29;

        this.toolTip.SetToolTip(this.scaleUpDown, Resources2.ResolveString(1965924691));
        this.scaleUpDown.Value = new decimal(new int[]
        {
            1,
            0,
            0,
            0
        });
        this.scaleUpDown.ValueChanged += delegate { App.DefaultScale = (double)scaleUpDown.Value; };

        this.scaleLabel.AutoSize = true;
        this.scaleLabel.Font = new Font(Resources2.ResolveString(1965918379), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);

        this.scaleLabel.Location = new Point(8, 13);
        this.scaleLabel.Name = Resources2.ResolveString(1965918570);
        this.scaleLabel.Size = new Size(68, 13);
        this.scaleLabel.TabIndex = 28;
        this.scaleLabel.Text = Resources2.ResolveString(1965918557);

        this.caseLabel.AutoSize = true;
        this.caseLabel.Font = new Font(Resources2.ResolveString(1965918379), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);

        this.caseLabel.Location = new Point(12, 18);
        this.caseLabel.Name = Resources2.ResolveString(1965918508);
        this.caseLabel.Size = new Size(35, 13);
        this.caseLabel.TabIndex = 27;
        this.caseLabel.Text = Resources2.ResolveString(1965918339);

        this.viewNameRadio.AutoSize = true;
        this.viewNameRadio.FlatAppearance.MouseDownBackColor = Color.FromArgb(128, 128, 255);
        this.viewNameRadio.FlatAppearance.MouseOverBackColor = Color.FromArgb(192, 192, 255);
        this.viewNameRadio.FlatStyle = FlatStyle.Flat;

        this.viewNameRadio.Location = new Point(53, 17);
        this.viewNameRadio.Name = Resources2.ResolveString(1965924651);
        this.viewNameRadio.Size = new Size(142, 17);
        this.viewNameRadio.TabIndex = 19;

        this.viewNameRadio.Text = Resources2.ResolveString(1965924630);
        this.viewNameRadio.UseVisualStyleBackColor = true;
        this.viewNameRadio.Click += this.ViewNameRadio_Click;

        this.askNameRadio.AutoSize = true;
        this.askNameRadio.Checked = true;
        this.askNameRadio.FlatAppearance.MouseDownBackColor = Color.FromArgb(128, 128, 255);
        this.askNameRadio.FlatAppearance.MouseOverBackColor = Color.FromArgb(192, 192, 255);
        this.askNameRadio.FlatStyle = FlatStyle.Flat;

        this.askNameRadio.Location = new Point(53, 37);
        this.askNameRadio.Name = Resources2.ResolveString(1965924855);
        this.askNameRadio.Size = new Size(114, 17);
        this.askNameRadio.TabIndex = 18;

        this.askNameRadio.TabStop = true;
        this.askNameRadio.Text = Resources2.ResolveString(1965924833);
        this.askNameRadio.UseVisualStyleBackColor = true;
        this.askNameRadio.Click += this.AskNameRadio_Click;

        this.fixedNameRadio.AutoSize = true;
        this.fixedNameRadio.FlatAppearance.MouseDownBackColor = Color.FromArgb(128, 128, 255);
        this.fixedNameRadio.FlatAppearance.MouseOverBackColor = Color.FromArgb(192, 192, 255);
        this.fixedNameRadio.FlatStyle = FlatStyle.Flat;

        this.fixedNameRadio.Location = new Point(53, 61);
        this.fixedNameRadio.Name = Resources2.ResolveString(1965924807);
        this.fixedNameRadio.Size = new Size(84, 17);
        this.fixedNameRadio.TabIndex = 17;

        this.fixedNameRadio.Text = Resources2.ResolveString(1965924783);
        this.fixedNameRadio.UseVisualStyleBackColor = true;
        this.fixedNameRadio.Click += delegate { this.UpdateNamingMode(); };

        this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.cancelButton.FlatAppearance.BorderSize = 0;
        this.cancelButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(128, 128, 255);
        this.cancelButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(192, 192, 255);
        this.cancelButton.FlatStyle = FlatStyle.Flat;

        this.cancelButton.Font = new Font(Resources2.ResolveString(1965918379), 8f, FontStyle.Regular, GraphicsUnit.Point, 0);

        this.cancelButton.Location = new Point(245, 1);
        this.cancelButton.Margin = new Padding(3, 2, 3, 2);
        this.cancelButton.Name = Resources2.ResolveString(1965919210);
        this.cancelButton.Size = new Size(74, 25);
        this.cancelButton.TabIndex = 14;

        this.toolTip.SetToolTip(this.cancelButton, Resources2.ResolveString(1965924763));
        this.cancelButton.Text = Resources2.ResolveString(1965919194);
        this.cancelButton.UseVisualStyleBackColor = true;
        this.cancelButton.Click += delegate { Close(); };

        this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.okButton.FlatAppearance.BorderSize = 0;
        this.okButton.FlatAppearance.MouseDownBackColor = Color.FromArgb(128, 128, 255);
        this.okButton.FlatAppearance.MouseOverBackColor = Color.FromArgb(192, 192, 255);
        this.okButton.FlatStyle = FlatStyle.Flat;

        this.okButton.Font = new Font(Resources2.ResolveString(1965918379), 8f, FontStyle.Regular, GraphicsUnit.Point, 0);

        this.okButton.Location = new Point(143, 1);
        this.okButton.Margin = new Padding(3, 2, 3, 2);
        this.okButton.Name = Resources2.ResolveString(1965932150);
        this.okButton.Size = new Size(74, 25);
        this.okButton.TabIndex = 15;

        this.toolTip.SetToolTip(this.okButton, Resources2.ResolveString(1965932127));
        this.okButton.Text = Resources2.ResolveString(1965932138);
        this.okButton.UseVisualStyleBackColor = true;
        this.okButton.Click += this.OkButton_Click;

        this.toolTip.IsBalloon = true;

        this.OrientationOneRadio.Checked = true;
        this.OrientationOneRadio.FlatAppearance.MouseDownBackColor = Color.FromArgb(128, 128, 255);
        this.OrientationOneRadio.FlatAppearance.MouseOverBackColor = Color.FromArgb(192, 192, 255);
        this.OrientationOneRadio.FlatStyle = FlatStyle.Flat;

        this.OrientationOneRadio.Font = new Font(Resources2.ResolveString(1965918379), 8f, FontStyle.Regular, GraphicsUnit.Point, 0);

        this.OrientationOneRadio.Location = new Point(11, 19);
        this.OrientationOneRadio.Margin = new Padding(4);
        this.OrientationOneRadio.Name = Resources2.ResolveString(1965932099);
        this.OrientationOneRadio.Size = new Size(104, 25);
        this.OrientationOneRadio.TabIndex = 7;

        this.OrientationOneRadio.TabStop = true;
        this.OrientationOneRadio.Text = Resources2.ResolveString(1965932077);
        this.toolTip.SetToolTip(this.OrientationOneRadio, Resources2.ResolveString(1965932057));
        this.OrientationOneRadio.UseVisualStyleBackColor = true;
        this.OrientationOneRadio.Click += this.OrientationOneRadio_Click;

        this.OrientationTwoRadio.FlatAppearance.MouseDownBackColor = Color.FromArgb(128, 128, 255);
        this.OrientationTwoRadio.FlatAppearance.MouseOverBackColor = Color.FromArgb(192, 192, 255);
        this.OrientationTwoRadio.FlatStyle = FlatStyle.Flat;

        this.OrientationTwoRadio.Location = new Point(110, 19);
        this.OrientationTwoRadio.Name = Resources2.ResolveString(1965932272);
        this.OrientationTwoRadio.Size = new Size(124, 25);
        this.OrientationTwoRadio.TabIndex = 6;

        this.OrientationTwoRadio.Text = Resources2.ResolveString(1965921105);
        this.toolTip.SetToolTip(this.OrientationTwoRadio, Resources2.ResolveString(1965932246));
        this.OrientationTwoRadio.UseVisualStyleBackColor = true;
        this.OrientationTwoRadio.Click += delegate { App.HostOrientation = FillPatternHostOrientation.AsText; };

        this.OrientationZeroRadio.FlatAppearance.MouseDownBackColor = Color.FromArgb(128, 128, 255);
        this.OrientationZeroRadio.FlatAppearance.MouseOverBackColor = Color.FromArgb(192, 192, 255);
        this.OrientationZeroRadio.FlatStyle = FlatStyle.Flat;

        this.OrientationZeroRadio.Location = new Point(240, 19);
        this.OrientationZeroRadio.Name = Resources2.ResolveString(1965932200);
        this.OrientationZeroRadio.Size = new Size(92, 25);
        this.OrientationZeroRadio.TabIndex = 5;

        this.OrientationZeroRadio.Text = Resources2.ResolveString(1965932178);
        this.toolTip.SetToolTip(this.OrientationZeroRadio, Resources2.ResolveString(1965932413));
        this.OrientationZeroRadio.UseVisualStyleBackColor = true;
        this.OrientationZeroRadio.Click += delegate { App.HostOrientation = FillPatternHostOrientation.ToView; };

        this.ModelTargetRadio.FlatAppearance.MouseDownBackColor = Color.FromArgb(128, 128, 255);
        this.ModelTargetRadio.FlatAppearance.MouseOverBackColor = Color.FromArgb(192, 192, 255);
        this.ModelTargetRadio.FlatStyle = FlatStyle.Flat;

        this.ModelTargetRadio.Location = new Point(110, 16);
        this.ModelTargetRadio.Margin = new Padding(0);
        this.ModelTargetRadio.Name = Resources2.ResolveString(1965918229);
        this.ModelTargetRadio.Size = new Size(83, 25);
        this.ModelTargetRadio.TabIndex = 6;

        this.ModelTargetRadio.TabStop = true;
        this.ModelTargetRadio.Text = Resources2.ResolveString(1965918214);
        this.toolTip.SetToolTip(this.ModelTargetRadio, Resources2.ResolveString(1965932371));
        this.ModelTargetRadio.UseVisualStyleBackColor = true;
        this.ModelTargetRadio.Click += this.ModelTargetRadio_Click;

        this.DraftingTargetRadio.Checked = true;
        this.DraftingTargetRadio.FlatAppearance.MouseDownBackColor = Color.FromArgb(128, 128, 255);
        this.DraftingTargetRadio.FlatAppearance.MouseOverBackColor = Color.FromArgb(192, 192, 255);
        this.DraftingTargetRadio.FlatStyle = FlatStyle.Flat;

        this.DraftingTargetRadio.Location = new Point(11, 16);
        this.DraftingTargetRadio.Margin = new Padding(4);
        this.DraftingTargetRadio.Name = Resources2.ResolveString(1965918425);
        this.DraftingTargetRadio.Size = new Size(86, 25);
        this.DraftingTargetRadio.TabIndex = 5;

        this.DraftingTargetRadio.TabStop = true;
        this.DraftingTargetRadio.Text = Resources2.ResolveString(1965918407);
        this.toolTip.SetToolTip(this.DraftingTargetRadio, Resources2.ResolveString(1965932342));
        this.DraftingTargetRadio.UseVisualStyleBackColor = true;
        this.DraftingTargetRadio.Click += delegate { App.PatternTarget = FillPatternTarget.Drafting; };

        this.MetricUnitsRadio.FlatAppearance.MouseDownBackColor = Color.FromArgb(128, 128, 255);
        this.MetricUnitsRadio.FlatAppearance.MouseOverBackColor = Color.FromArgb(192, 192, 255);
        this.MetricUnitsRadio.FlatStyle = FlatStyle.Flat;

        this.MetricUnitsRadio.Location = new Point(110, 20);
        this.MetricUnitsRadio.Margin = new Padding(0);
        this.MetricUnitsRadio.Name = Resources2.ResolveString(1965932310);
        this.MetricUnitsRadio.Size = new Size(83, 25);
        this.MetricUnitsRadio.TabIndex = 6;

        this.MetricUnitsRadio.TabStop = true;
        this.MetricUnitsRadio.Text = Resources2.ResolveString(1965917204);
        this.toolTip.SetToolTip(this.MetricUnitsRadio, Resources2.ResolveString(1965932298));
        this.MetricUnitsRadio.UseVisualStyleBackColor = true;
        this.MetricUnitsRadio.Click += this.MetricUnitsRadio_Click;

        this.InchUnitsRadio.Checked = true;
        this.InchUnitsRadio.FlatAppearance.MouseDownBackColor = Color.FromArgb(128, 128, 255);
        this.InchUnitsRadio.FlatAppearance.MouseOverBackColor = Color.FromArgb(192, 192, 255);
        this.InchUnitsRadio.FlatStyle = FlatStyle.Flat;

        this.InchUnitsRadio.Location = new Point(11, 20);
        this.InchUnitsRadio.Margin = new Padding(4);
        this.InchUnitsRadio.Name = Resources2.ResolveString(1965932523);
        this.InchUnitsRadio.Size = new Size(86, 25);
        this.InchUnitsRadio.TabIndex = 5;

        this.InchUnitsRadio.TabStop = true;
        this.InchUnitsRadio.Text = Resources2.ResolveString(1965932507);
        this.toolTip.SetToolTip(this.InchUnitsRadio, Resources2.ResolveString(1965932494));
        this.InchUnitsRadio.UseVisualStyleBackColor = true;
        this.InchUnitsRadio.Click += delegate { App.Units = Resources2.ResolveString(1965928260); App.UseMetric = false; };

        this.hasPatternCheckBox.AutoSize = true;
        this.hasPatternCheckBox.Location = new Point(11, 19);
        this.hasPatternCheckBox.Name = Resources2.ResolveString(1965932468);
        this.hasPatternCheckBox.Size = new Size(119, 17);
        this.hasPatternCheckBox.TabIndex = 0;

        this.hasPatternCheckBox.Text = Resources2.ResolveString(1965932450);
        this.toolTip.SetToolTip(this.hasPatternCheckBox, Resources2.ResolveString(1965932425));
        this.hasPatternCheckBox.UseVisualStyleBackColor = true;
        this.hasPatternCheckBox.CheckedChanged += delegate { App.FilterByName = this.hasPatternCheckBox.Checked; };

        this.descriptionTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        this.descriptionTextBox.Font = new Font(Resources2.ResolveString(1965918379), 11f, FontStyle.Regular, GraphicsUnit.Point, 0);

        this.descriptionTextBox.Location = new Point(128, 13);
        this.descriptionTextBox.Name = Resources2.ResolveString(1965931618);
        this.descriptionTextBox.Size = new Size(204, 24);
        this.descriptionTextBox.TabIndex = 1;

        this.toolTip.SetToolTip(this.descriptionTextBox, Resources2.ResolveString(1965931600));
        this.descriptionTextBox.TextChanged += delegate { App.NameFilter = descriptionTextBox.Text; };

        this.buttonPanel.Controls.Add(this.cancelButton);
        this.buttonPanel.Controls.Add(this.okButton);
        this.buttonPanel.Dock = DockStyle.Bottom;
        this.buttonPanel.Location = new Point(0, 366);
        this.buttonPanel.Name = Resources2.ResolveString(1965918392);
        this.buttonPanel.Size = new Size(344, 28);
        this.buttonPanel.TabIndex = 16;

        this.descriptionGroup.Controls.Add(this.descriptionTextBox);
        this.descriptionGroup.Controls.Add(this.hasPatternCheckBox);
        this.descriptionGroup.Dock = DockStyle.Top;
        this.descriptionGroup.Font = new Font(Resources2.ResolveString(1965918379), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);

        this.descriptionGroup.Location = new Point(0, 0);
        this.descriptionGroup.Name = Resources2.ResolveString(1965922009);
        this.descriptionGroup.Size = new Size(344, 50);
        this.descriptionGroup.TabIndex = 7;

        this.descriptionGroup.TabStop = false;
        this.descriptionGroup.Text = Resources2.ResolveString(1965931524);

        this.orientationGroup.Controls.Add(this.OrientationZeroRadio);
        this.orientationGroup.Controls.Add(this.OrientationTwoRadio);
        this.orientationGroup.Controls.Add(this.OrientationOneRadio);
        this.orientationGroup.Dock = DockStyle.Top;
        this.orientationGroup.Font = new Font(Resources2.ResolveString(1965918379), 8f, FontStyle.Regular, GraphicsUnit.Point, 0);

        this.orientationGroup.Location = new Point(0, 50);
        this.orientationGroup.Name = Resources2.ResolveString(1965931757);
        this.orientationGroup.Size = new Size(344, 54);
        this.orientationGroup.TabIndex = 17;

        this.orientationGroup.TabStop = false;
        this.orientationGroup.Text = Resources2.ResolveString(1965931736);

        this.targetGroup.Controls.Add(this.DraftingTargetRadio);
        this.targetGroup.Controls.Add(this.ModelTargetRadio);
        this.targetGroup.Dock = DockStyle.Top;
        this.targetGroup.Font = new Font(Resources2.ResolveString(1965918379), 8f, FontStyle.Regular, GraphicsUnit.Point, 0);

        this.targetGroup.Location = new Point(0, 104);
        this.targetGroup.Name = Resources2.ResolveString(1965931710);
        this.targetGroup.Size = new Size(344, 49);
        this.targetGroup.TabIndex = 18;

        this.targetGroup.TabStop = false;
        this.targetGroup.Text = Resources2.ResolveString(1965931696);

        this.patternGroup.Controls.Add(this.InchUnitsRadio);
        this.patternGroup.Controls.Add(this.MetricUnitsRadio);
        this.patternGroup.Dock = DockStyle.Top;
        this.patternGroup.Font = new Font(Resources2.ResolveString(1965918379), 8f, FontStyle.Regular, GraphicsUnit.Point, 0);

        this.patternGroup.Location = new Point(0, 153);
        this.patternGroup.Name = Resources2.ResolveString(1965931677);
        this.patternGroup.Size = new Size(344, 46);
        this.patternGroup.TabIndex = 19;

        this.patternGroup.TabStop = false;
        this.patternGroup.Text = Resources2.ResolveString(1965931662);

        this.AutoScaleMode = AutoScaleMode.None;
        this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
        this.BackColor = Color.Gold;
        this.ClientSize = new Size(344, 394);
        this.Controls.Add(this.typeCaseGroup);
        this.Controls.Add(this.patternGroup);
        this.Controls.Add(this.targetGroup);
        this.Controls.Add(this.orientationGroup);
        this.Controls.Add(this.descriptionGroup);
        this.Controls.Add(this.buttonPanel);
        this.Font = new Font(Resources2.ResolveString(1965918379), 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);

        this.HelpButton = true;
        this.Icon = (Icon)resources.GetObject(Resources2.ResolveString(1965920830));
        this.Margin = new Padding(4);
        this.MaximizeBox = false;
        this.MaximumSize = new Size(640, 433);
        this.MinimizeBox = false;
        this.MinimumSize = new Size(360, 433);
        this.Name = Resources2.ResolveString(1965931898);
        this.ShowInTaskbar = false;
        this.Text = Resources2.ResolveString(1965931878);
        HelpButtonClicked += this.Form_HelpButtonClicked;
        FormClosed += delegate { if (this.DialogResult != DialogResult.OK) { MainForm.LoadSettings(); } MainForm.UpdateTitle(); App.PreviewWindow.RaiseRequest(ItemState.Refresh); };

        Load += delegate
        {
            MainForm.LoadSettings();
            this.scaleUpDown.Value = (decimal)App.DefaultScale;
            this.askNameRadio.Checked = App.NamingMode == Resources2.ResolveString(1965928073);
            this.fixedNameRadio.Checked = App.NamingMode == Resources2.ResolveString(1965922911);
            this.viewNameRadio.Checked = App.NamingMode == Resources2.ResolveString(1965922922);
            this.UpdateNamingMode();
            this.MetricUnitsRadio.Checked = App.UseMetric;
            this.hasPatternCheckBox.Checked = App.FilterByName;
            this.descriptionTextBox.Text = App.NameFilter;
            this.InchUnitsRadio.Checked = !App.UseMetric;
            this.AutoRotateRadio.Checked = App.AutoRotate;
            this.defaultEnabledCheckBox.Checked = App.UseScaleAsDefault;
            this.FixedRotateRadio.Checked = !App.AutoRotate;
            this.DraftingTargetRadio.Checked = App.PatternTarget == FillPatternTarget.Drafting;
            this.ModelTargetRadio.Checked = App.PatternTarget == FillPatternTarget.Model;
            this.OrientationZeroRadio.Checked = App.HostOrientation == FillPatternHostOrientation.ToView;
            this.OrientationOneRadio.Checked = App.HostOrientation == FillPatternHostOrientation.ToHost;
            this.OrientationTwoRadio.Checked = App.HostOrientation == FillPatternHostOrientation.AsText;
            this.patternComboBox.Text = App.FixedPatternName;
            List<string> patternNames = RequestHandler.GetPatternNames();

            for (int index = 0; index < patternNames.Count; index++)
            {
                this.patternComboBox.Items.Add(patternNames[index]);
            }

            this.typeCaseGroup.Visible = MainForm.pageState == (PatternState)(-1) || MainForm.pageState == (PatternState)2;

            if (App.IsPreviewOpen)
            {
                this.rotatePanel.Visible = false;
            }
        };
        this.typeCaseGroup.ResumeLayout(false);
        this.typeCaseGroup.PerformLayout();
        this.rotatePanel.ResumeLayout(false);
        this.rotatePanel.PerformLayout();
        this.scalePanel.ResumeLayout(false);
        this.scalePanel.PerformLayout();
        ((ISupportInitialize)(this.scaleUpDown)).EndInit();
        this.buttonPanel.ResumeLayout(false);
        this.descriptionGroup.ResumeLayout(false);
        this.descriptionGroup.PerformLayout();
        this.orientationGroup.ResumeLayout(false);
        this.targetGroup.ResumeLayout(false);
        this.patternGroup.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    #endregion インスタンスメソッド
}
