/*
 * Shows a window listing Revit fill patterns in a grid, with a side panel of buttons that turn
 * user actions into ItemState requests. Each request is stored in the RequestHandler's pending
 * request, and then the ExternalEvent is raised so Revit can run the handler in an API context;
 * the controls stay disabled until EnableControls is called. On load, the form clears a log folder
 * under the roaming application data folder and probes WMI and the registry for installs. It
 * derives pageState from the last install record, styles the buttons to match, reads settings from
 * the registry and raises a Refresh request. Static fields carry the edited values, the selected
 * row, the dialog and the pattern between this form and other code, and a 500 ms timer keeps the
 * button states current.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using SOLLELIX;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Management;
using System.Windows.Forms;
using static System.Reflection.Assembly;
using Button = System.Windows.Forms.Button;
using Color = System.Drawing.Color;
using ComboBox = System.Windows.Forms.ComboBox;
using Control = System.Windows.Forms.Control;
using Form = System.Windows.Forms.Form;
using Point = System.Drawing.Point;
using TextBox = System.Windows.Forms.TextBox;

/// <summary>
/// Modeless pattern manager; most of its state is static, so it outlives an instance and is shared
/// with other classes that read it by name.
/// </summary>
internal sealed class MainForm : Form
{
    /// <summary>
    /// Plain value type with paired getters and setters; because it is a struct, the copy added to
    /// installRecords and the copy a method returns are independent, so changing one afterwards
    /// does not affect the other.
    /// </summary>
    internal struct InstallRecord
    {
        private PatternState status;
        private string version;
        private string executablePath;
        private string installFolder;
        private string productName;
        private string profile;
        private bool installed;

        internal PatternState GetStatus()
        {
            return status;
        }
        internal void SetStatus(PatternState value)
        {
            status = value;
        }
        internal string GetVersion()
        {
            return version;
        }
        internal void SetVersion(string value)
        {
            version = value;
        }
        internal string GetExecutablePath()
        {
            return executablePath;
        }
        internal void SetExecutablePath(string value)
        {
            executablePath = value;
        }
        internal string GetInstallFolder()
        {
            return installFolder;
        }
        internal void SetInstallFolder(string value)
        {
            installFolder = value;
        }
        internal string GetProductName()
        {
            return productName;
        }
        internal void SetProductName(string value)
        {
            productName = value;
        }
        internal string GetProfile()
        {
            return profile;
        }
        internal void SetProfile(string value)
        {
            profile = value;
        }
        internal bool IsInstalled()
        {
            return installed;
        }
        internal void SetInstalled(bool value)
        {
            installed = value;
        }
    }

    /// <summary>
    /// Filled during DetectInstalls: CheckLocalInstall always appends one record first, then
    /// ReadInstallRecord appends one per matching registry entry in call order, so the last element
    /// is the last match or the local record when nothing matched.
    /// </summary>
    internal static List<InstallRecord> installRecords = new List<InstallRecord>();

    internal static bool installed0 = false;
    /// <summary>
    /// Each of these holds IsInstalled() from one ReadInstallRecord call in DetectInstalls and
    /// feeds nothingInstalled, IsPreviewOpen or IsLineStyleReady.
    /// </summary>
    internal static bool installed1 = false;
    internal static bool installed2 = false;
    internal static bool installed3 = false;
    internal static bool installed4 = false;
    internal static bool installed5 = false;
    internal static bool installed6 = false;
    internal static bool installed7 = false;
    internal static bool installed8 = false;
    internal static bool installed9 = false;
    internal static bool installed10 = false;
    internal static bool installed11 = false;
    /// <summary>
    /// Result of CheckLocalInstall; DetectInstalls only logs it, and it does not take part in
    /// nothingInstalled.
    /// </summary>
    internal static bool localInstallFound = false;
    /// <summary>
    /// True only when all twelve installedN flags are false; MainForm_Load then chooses the
    /// Standard page state and hides App.HatchKitButton.
    /// </summary>
    internal static bool nothingInstalled = false;

    /// <summary>
    /// Combo editing control currently shown by the grid; it is subscribed in EditingControlShowing
    /// and unsubscribed in CellEndEdit, so at most one subscription is active per edit.
    /// </summary>
    private ComboBox editingComboBox;
    /// <summary>
    /// Cell that owned the combo when it was shown, read later by the deferred
    /// CheckSelectedIndexChanged once the current cell may already have moved.
    /// </summary>
    private DataGridViewCell editingCell;

    /// <summary>
    /// Receives each request state before externalEvent is raised; it is set to null on close.
    /// </summary>
    private RequestHandler requestHandler;
    private ExternalEvent externalEvent;

    /// <summary>
    /// Row last clicked in CellMouseClick, which can be -1 for a header click; EditSelectedRow and
    /// ShowPatternDialog use it instead of CurrentRow.
    /// </summary>
    internal static int selectedRowIndex;

    /// <summary>
    /// Static, but assigned only inside using blocks, so it refers to a live dialog only while
    /// ShowPatternDialog runs and to a disposed one afterwards.
    /// </summary>
    internal static FillPatternForm patternDialog;

    /// <summary>
    /// New FillPattern built from the dialog result just before a create, copy, modify or delete
    /// request is raised.
    /// </summary>
    internal static FillPattern pattern;
    /// <summary>
    /// Text of the last edit (name, target or orientation), set immediately before the matching
    /// Rename, ChangeTarget or ChangeOrientation request is raised.
    /// </summary>
    internal static string editedValue;
    /// <summary>
    /// Name and target captured in CellBeginEdit so the values before the edit are still available
    /// after the cell changes.
    /// </summary>
    internal static string editStartName;
    internal static FillPatternTarget editStartTarget;
    internal static FillPatternHostOrientation editStartOrientation;

    /// <summary>
    /// Whether the row under the mouse was selected when the pointer entered the cell; CellClick
    /// uses it to toggle the selection.
    /// </summary>
    internal static bool rowWasSelected;

    /// <summary>
    /// Bit set tested through HasFlag.
    /// </summary>
    internal static FlagSet flags;

    /// <summary>
    /// Page mode chosen in MainForm_Load; it decides button styling in StyleButton, which buttons
    /// UpdateButtons manages, and which click handlers act.
    /// </summary>
    internal static PatternState pageState;

    /// <summary>
    /// Copy of the last entry of installRecords taken in MainForm_Load.
    /// </summary>
    internal static InstallRecord selectedInstall;

    /// <summary>
    /// Paths are set in MainForm_Load; Log needs logFilePath, so it must not be called before the
    /// form has loaded.
    /// </summary>
    internal static StreamWriter logWriter;
    internal static string appDataFolder;
    internal static string workFilePath;
    internal static string logFilePath;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ToolTip tooltip;
    internal System.Windows.Forms.ImageList patternImages;
    internal System.Windows.Forms.DataGridView patternGrid;
    private System.Windows.Forms.Button reloadButton;
    private System.Windows.Forms.Button deleteUnusedButton;
    private System.Windows.Forms.PictureBox pictureBox1;
    private System.Windows.Forms.Button importButton;
    private System.Windows.Forms.Button runHatchKitButton;
    private System.Windows.Forms.Button editFromLinesButton;
    private System.Windows.Forms.Button schemesButton;
    private System.Windows.Forms.Button patternFromLinesButton;
    private System.Windows.Forms.Button abort;
    private System.Windows.Forms.Button helpButton;
    public System.Windows.Forms.Panel sidePanel;
    public System.Windows.Forms.SplitContainer splitContainer;
    private System.Windows.Forms.Button settingsButton;
    private System.Windows.Forms.DataGridViewTextBoxColumn imageIndexColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn nameColumn;
    private System.Windows.Forms.DataGridViewComboBoxColumn targetColumn;
    private System.Windows.Forms.DataGridViewComboBoxColumn orientationColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn detailColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn keyColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn descriptionColumn;
    private System.Windows.Forms.DataGridViewTextBoxColumn previewColumn;
    private System.Windows.Forms.Button editButton;
    private System.Windows.Forms.Button duplicateButton;
    private System.Windows.Forms.Panel legendPanel;
    private System.Windows.Forms.Button newButton;
    private System.Windows.Forms.Button downloadButton;
    private System.Windows.Forms.Button exportButton;
    private System.Windows.Forms.Label selectedLegend;
    private System.Windows.Forms.Label plainLegend;
    private System.Windows.Forms.Label markedLegend;
    private System.Windows.Forms.Label legendTitle;
    /// <summary>
    /// Enabled in InitializeComponent with a 500 ms interval; each tick re-evaluates the button
    /// states.
    /// </summary>
    private System.Windows.Forms.Timer tim;

    /// <summary>
    /// The test is true only when every bit of flag is set: with flags 5 (binary 101), flag 4 gives
    /// 5&amp;4=4, so true, while flag 6 gives 4≠6, so false; flag 0 is always true.
    /// </summary>
    internal bool HasFlag(int flag)
    {
        return ((int)flags & flag) == flag;
    }

    /// <summary>
    /// Builds the designer layout, then swaps the designer's target and orientation columns for
    /// combo columns bound to small DataTables, and resets the selection and reselection state.
    /// </summary>
    internal MainForm(ExternalEvent ev, RequestHandler handler)
    {
        // Kept hidden while the controls are created and reconfigured below.
        Visible = false;
        InitializeComponent();

        // Changes the culture of the current thread, which later affects DateTime.Now.ToString in
        // Log and the Double.TryParse of the scale in LoadSettings.
        System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(Resources2.ResolveString(1965917725));
        // The version is stored on App so UpdateTitle can rebuild the same title later for the
        // preview window.
        App.VersionString = GetVersionString();
        Text = Resources2.ResolveString(1965921019) + App.VersionString;

        requestHandler = handler;
        externalEvent = ev;

        // The list is static, so records from an earlier window would otherwise remain and change
        // which record MainForm_Load treats as the last one.
        installRecords.Clear();

        // Three columns: an integer key, a display text and the enum value. Rows 0 and 1 hold the
        // drafting and model texts that TargetToText and TextToTarget also use.
        DataTable targetTable = new DataTable();
        targetTable.Columns.Add(Resources2.ResolveString(1965920996), typeof(int));
        targetTable.Columns.Add(Resources2.ResolveString(1965920981));
        targetTable.Columns.Add(Resources2.ResolveString(1965920964), typeof(FillPatternTarget));
        targetTable.Rows.Add(new object[] { 0, Resources2.ResolveString(1965918407), FillPatternTarget.Drafting });
        targetTable.Rows.Add(new object[] { 1, Resources2.ResolveString(1965918214), FillPatternTarget.Model });
        targetTable.AcceptChanges();

        // Same layout as the target table, with three rows for the host, view and text
        // orientations.
        DataTable orientationTable = new DataTable();
        orientationTable.Columns.Add(Resources2.ResolveString(1965920943), typeof(int));
        orientationTable.Columns.Add(Resources2.ResolveString(1965920928));
        orientationTable.Columns.Add(Resources2.ResolveString(1965920911), typeof(FillPatternHostOrientation));
        orientationTable.Rows.Add(new object[] { 0, Resources2.ResolveString(1965921146), FillPatternHostOrientation.ToHost });
        orientationTable.Rows.Add(new object[] { 1, Resources2.ResolveString(1965921126), FillPatternHostOrientation.ToView });
        orientationTable.Rows.Add(new object[] { 2, Resources2.ResolveString(1965921105), FillPatternHostOrientation.AsText });
        orientationTable.AcceptChanges();

        // DisplayMember and ValueMember both name the text column, so cell values are display
        // strings that TextToTarget must turn back into enum values.
        DataGridViewComboBoxColumn coltarget = new DataGridViewComboBoxColumn();
        coltarget.DataPropertyName = Resources2.ResolveString(1965917170);
        coltarget.DisplayMember = Resources2.ResolveString(1965920981);
        coltarget.ValueMember = Resources2.ResolveString(1965920981);
        coltarget.DataSource = targetTable;
        coltarget.HeaderText = Resources2.ResolveString(1965918495);
        coltarget.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
        coltarget.Name = Resources2.ResolveString(1965917170);
        coltarget.Resizable = DataGridViewTriState.True;
        coltarget.SortMode = DataGridViewColumnSortMode.Automatic;
        coltarget.ToolTipText = Resources2.ResolveString(1965921080);
        coltarget.Width = 54;
        // Replaces the designer column at the same index; this relies on the designer order image
        // index, name, target, orientation, so reordering the columns in InitializeComponent would
        // replace the wrong column.
        patternGrid.Columns.RemoveAt(2);
        patternGrid.Columns.Insert(2, coltarget);

        // Built in the same way as the target column, bound to the orientation table, with its
        // text column as both display and value member.
        DataGridViewComboBoxColumn colorientation = new DataGridViewComboBoxColumn();
        colorientation.DataPropertyName = Resources2.ResolveString(1965921038);
        colorientation.DisplayMember = Resources2.ResolveString(1965920928);
        colorientation.ValueMember = Resources2.ResolveString(1965920928);
        colorientation.DataSource = orientationTable;
        colorientation.HeaderText = Resources2.ResolveString(1965921278);
        colorientation.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
        colorientation.Name = Resources2.ResolveString(1965921038);
        colorientation.Resizable = DataGridViewTriState.True;
        colorientation.SortMode = DataGridViewColumnSortMode.Automatic;
        colorientation.ToolTipText = Resources2.ResolveString(1965921260);
        colorientation.Width = 54;
        // Orientation must stay at index 3 for the same reason that target stays at index 2.
        patternGrid.Columns.RemoveAt(3);
        patternGrid.Columns.Insert(3, colorientation);

        // Both the handler's index and this form's index start at the first row.
        RequestHandler.SelectedRowIndex = 0;
        selectedRowIndex = 0;

        // Cleared so no row from a previous session is reselected after the first refresh.
        App.ReselectPatternName = null;
        App.ReselectPatternTarget = null;
    }

    /// <summary>
    /// Version of the assembly containing this code, in major.minor.build.revision form; it is used
    /// in the window titles.
    /// </summary>
    internal static string GetVersionString()
    {
        return GetExecutingAssembly().GetName().Version.ToString();
    }

    /// <summary>
    /// Looks the value up under LocalMachine first and reads CurrentUser only when LocalMachine
    /// gave nothing. It returns null when neither hive has the value and an empty string when a
    /// value exists but converts to null. Errors while reading are swallowed, and the key is still
    /// closed afterwards.
    /// </summary>
    internal static string ReadRegistryValue(string keyPath, string Name)
    {
        string st = null;
        RegistryKey rk = Registry.LocalMachine.OpenSubKey(keyPath, RegistryKeyPermissionCheck.ReadSubTree);

        if (rk != null)
        {
            try
            {
                if (rk.GetValue(Name) != null)
                {
                    // The null-coalescing makes a present value non-null, so it is never mistaken
                    // for an absent one, which would trigger the CurrentUser fallback.
                    st = rk.GetValue(Name)?.ToString() ?? string.Empty;
                }
            }
            catch (Exception) { }
            rk.Close();
        }

        if (st == null)
        {
            RegistryKey rk2 = Registry.CurrentUser.OpenSubKey(keyPath, RegistryKeyPermissionCheck.ReadSubTree);

            if (rk2 != null)
            {
                try
                {
                    if (rk2.GetValue(Name) != null)
                    {
                        st = rk2.GetValue(Name)?.ToString() ?? string.Empty;
                    }
                }
                catch (Exception) { }
                rk2.Close();
            }
        }

        return st;
    }

    /// <summary>
    /// Scans subkeys under a path chosen by process bitness for the first whose name contains the
    /// given text plus a fixed suffix. It returns the named value only when a second, fixed value
    /// is also present there, and returns an empty string otherwise.
    /// </summary>
    internal static string ReadUninstallValue(string Revit, string Name)
    {
        string st = string.Empty;
        string sLocalMachine = Environment.Is64BitProcess ? Resources2.ResolveString(1965921217) : Resources2.ResolveString(1965920379);

        using (RegistryKey _rkLocalMachine = Registry.LocalMachine.OpenSubKey(sLocalMachine))
        {
            foreach (string _sSubKeyName in _rkLocalMachine.GetSubKeyNames())
            {
                if (_sSubKeyName.Contains(Revit + Resources2.ResolveString(1965920321)))
                {
                    using (RegistryKey _rkRevit = _rkLocalMachine.OpenSubKey(_sSubKeyName))
                    {
                        try
                        {
                            if ((_rkRevit.GetValue(Resources2.ResolveString(1965920310)) != null) && (_rkRevit.GetValue(Name) != null))
                            {
                                st = _rkRevit.GetValue(Name)?.ToString() ?? string.Empty;
                            }
                            // The loop stops at the first subkey whose name matches, even if the
                            // required values are missing there, so later matching subkeys are
                            // never examined.
                            break;
                        }

                        catch (Exception)
                        {
                            break;
                        }
                    }
                }
            }
        }
        return st;
    }

    /// <summary>
    /// Connects to a fixed WMI scope, builds the query by concatenating fixed text with Name and
    /// source, and returns the Name property of the last object enumerated. No results, a null
    /// property or any failure leaves the empty string.
    /// </summary>
    public static string QueryWmiProperty(string source, string Name)
    {
        string st = string.Empty;

        try
        {
            var scope = new ManagementScope(Resources2.ResolveString(1965920292));
            scope.Connect();

            var query = new ObjectQuery(Resources2.ResolveString(1965920271) + Name + Resources2.ResolveString(1965920257) + source);
            var searcher = new ManagementObjectSearcher(scope, query);
            
            foreach (var process in searcher.Get())
            {
                st = ((ManagementObject)process)[Name].ToString();
            }
        }
        catch (Exception) { }

        return st;
    }

    /// <summary>
    /// Always 0; DetectInstalls stores it in App.ButtonIndex.
    /// </summary>
    public static int GetDefaultCount()
    {
        return 0;
    }

    /// <summary>
    /// Releases the ExternalEvent and drops both references; RaiseRequest must not be called after
    /// this, since both fields are then null.
    /// </summary>
    protected override void OnFormClosed(FormClosedEventArgs e)
    {
        externalEvent.Dispose();
        externalEvent = null;
        requestHandler = null;

        base.OnFormClosed(e);
    }

    /// <summary>
    /// Applies to every direct child of the side panel, including the legend panel and picture box,
    /// and to the grid. When disabling, abort is switched back on so the window can still be closed
    /// while a request is pending.
    /// </summary>
    private void SetControlsEnabled(bool enabled)
    {
        foreach (var ctl in sidePanel.Controls)
        {
            ((Control)ctl).Enabled = enabled;
        }
        patternGrid.Enabled = enabled;
        if (!enabled)
        {
            abort.Enabled = true;
        }
    }

    /// <summary>
    /// The state must be stored before Raise so the handler finds it when Revit runs it; the
    /// controls are then disabled, and nothing in this class turns them back on except through
    /// EnableControls.
    /// </summary>
    internal void RaiseRequest(ItemState request)
    {
        requestHandler.GetPendingRequest().SetState(request);
        externalEvent.Raise();
        DisableControls();
    }

    private void DisableControls()
    {
        SetControlsEnabled(false);
    }

    public void EnableControls()
    {
        SetControlsEnabled(true);
    }

    /// <summary>
    /// Reads from the path in App.SettingsKeyPath through ReadRegistryValue; Default is used only
    /// when the value is absent in both hives, so an empty stored value stays empty.
    /// </summary>
    internal static string ReadSetting(string Name, string Default)
    {
        // Try local machine
        string st = ReadRegistryValue(App.SettingsKeyPath, Name);

        // TryDefault
        if (st == null) st = Default;

        return st;
    }

    /// <summary>
    /// Model maps to the model text, and every other target maps to the drafting text, matching the
    /// rows of the constructor's target table.
    /// </summary>
    internal static string TargetToText(FillPatternTarget fpt)
    {
        if (fpt == FillPatternTarget.Model) return Resources2.ResolveString(1965918214); else return Resources2.ResolveString(1965918407);
    }

    /// <summary>
    /// Only a lower-cased match against one fixed string gives Model; any other text, including an
    /// empty one, gives Drafting, and null input throws.
    /// </summary>
    internal static FillPatternTarget TextToTarget(string textFillPatternTarget)
    {
        if (textFillPatternTarget.ToLower() == Resources2.ResolveString(1965920500)) return FillPatternTarget.Model; else return FillPatternTarget.Drafting;
    }

    /// <summary>
    /// ToHost and ToView each get their own text, and any other value falls back to the
    /// text-orientation string.
    /// </summary>
    internal static string OrientationToText(FillPatternHostOrientation fpo)
    {
        if (fpo == FillPatternHostOrientation.ToHost) return Resources2.ResolveString(1965921146); else if (fpo == FillPatternHostOrientation.ToView) return Resources2.ResolveString(1965921126); else return Resources2.ResolveString(1965921105);
    }

    /// <summary>
    /// Both sides are lower-cased, so "TOHOST"-style differences in case still match; text matching
    /// neither string becomes AsText.
    /// </summary>
    internal static FillPatternHostOrientation TextToOrientation(string textFillPatternHostOrientation)
    {
        if (textFillPatternHostOrientation.ToLower() == Resources2.ResolveString(1965921146).ToLower()) return FillPatternHostOrientation.ToHost; else if (textFillPatternHostOrientation.ToLower() == Resources2.ResolveString(1965921126).ToLower()) return FillPatternHostOrientation.ToView; else return FillPatternHostOrientation.AsText;
    }       

    /// <summary>
    /// Sets the press colour, a state-specific tooltip and a fore colour from pageState, then logs
    /// the button name. The fore colour matters because several click handlers treat only
    /// SystemColors.ControlText as enabled, so Cornsilk or Gray blocks them until SetButtonEnabled
    /// sets it again.
    /// </summary>
    internal void StyleButton(Button btn)
    {
        btn.FlatAppearance.MouseDownBackColor = Color.Gold;

        if (pageState == PatternState.Nothing)
        {
            tooltip.SetToolTip(btn, Resources2.ResolveString(1965920488));
            btn.ForeColor = Color.Cornsilk;
        }
        else if (pageState == PatternState.NotFound)
        {
            tooltip.SetToolTip(btn, Resources2.ResolveString(1965920455));
            btn.ForeColor = Color.Gray;
        }
        else if (pageState == PatternState.Installed)
        {
            tooltip.SetToolTip(btn, Resources2.ResolveString(1965920409));
            btn.ForeColor = Color.Cornsilk;
        }
        else if (pageState == PatternState.Standard)
        {
            tooltip.SetToolTip(btn, Resources2.ResolveString(1965920632));
            btn.ForeColor = Color.Cornsilk;
        }

        Log(Resources2.ResolveString(1965920582) + btn.Name);
    }

    /// <summary>
    /// Leaves Control.Enabled alone and changes only ForeColor, which the duplicate,
    /// pattern-from-lines, edit-from-lines and run buttons check as their enabled marker before
    /// acting.
    /// </summary>
    internal void SetButtonEnabled(Button btn, bool enabled)
    {
        if (enabled)
        {
            btn.ForeColor = SystemColors.ControlText;
        }
        else
        {
            btn.ForeColor = Color.Gray;
        }
    }

    /// <summary>
    /// Writes to App.PreviewWindow rather than this instance; when the name filter is on, a
    /// separator and App.NameFilter are appended to the usual title.
    /// </summary>
    public static void UpdateTitle()
    {
        if (App.PreviewWindow != null)
        {
            if (App.FilterByName)
            {
                App.PreviewWindow.Text = Resources2.ResolveString(1965921019) + App.VersionString + Resources2.ResolveString(1965920560) + App.NameFilter;
            }
            else
            {
                App.PreviewWindow.Text = Resources2.ResolveString(1965921019) + App.VersionString;
            }
        }
    }

    /// <summary>
    /// Called on each timer tick. A selected-curve count above zero enables edit-from-lines in
    /// every state except Standard, and pattern-from-lines except in Standard and Nothing. Then a
    /// selected row enables duplicate in NotFound or Installed, and run in NotFound only. Buttons
    /// outside these states keep the colours StyleButton gave them.
    /// </summary>
    private void UpdateButtons()
    {
        UpdateTitle();

        bool enableRows = FillPatternImportForm.CountSelectedCurves() > 0;

        if (!pageState.Equals(PatternState.Standard))
        {
            SetButtonEnabled(editFromLinesButton, enableRows);
            if (enableRows)
            {
                tooltip.SetToolTip(editFromLinesButton, Resources2.ResolveString(1965920538));
            }
            else
            {
                tooltip.SetToolTip(editFromLinesButton, Resources2.ResolveString(1965920455));
            }
        }

        if (!pageState.Equals(PatternState.Standard) && !pageState.Equals(PatternState.Nothing))
        {
            SetButtonEnabled(patternFromLinesButton, enableRows);
            if (enableRows)
            {
                tooltip.SetToolTip(patternFromLinesButton, Resources2.ResolveString(1965920723));
            }
            else
            {
                tooltip.SetToolTip(patternFromLinesButton, Resources2.ResolveString(1965920455));
            }
        }

        // The same flag is reused; it now means at least one grid row is selected on
        // App.PreviewWindow.
        enableRows = App.PreviewWindow.patternGrid.SelectedRows.Count > 0;

        if (pageState.Equals(PatternState.NotFound) || pageState.Equals(PatternState.Installed))
        {
            SetButtonEnabled(duplicateButton, enableRows);
            if (enableRows)
            {
                tooltip.SetToolTip(duplicateButton, Resources2.ResolveString(1965920647));
            }
            else
            {
                tooltip.SetToolTip(duplicateButton, Resources2.ResolveString(1965928022));
            }
        }

        if (pageState.Equals(PatternState.NotFound))
        {
            SetButtonEnabled(runHatchKitButton, enableRows);
            if (enableRows)
            {
                tooltip.SetToolTip(runHatchKitButton, Resources2.ResolveString(1965927967));
            }
            else
            {
                tooltip.SetToolTip(runHatchKitButton, Resources2.ResolveString(1965928170));
            }
        }
    }

    /// <summary>
    /// Reads each setting with a fallback default and stores the parsed result on App.
    /// DetectInstalls must run first, because App.IsPreviewOpen chooses the default for the
    /// rotation setting.
    /// </summary>
    internal static void LoadSettings()
    {
        // Try local machine (deployed settings)
        App.FixedPatternName = ReadSetting(Resources2.ResolveString(1965928128), Resources2.ResolveString(1965928110));
        App.NamingMode = ReadSetting(Resources2.ResolveString(1965928091), Resources2.ResolveString(1965928073));
        App.PatternTarget = TextToTarget(ReadSetting(Resources2.ResolveString(1965928313), Resources2.ResolveString(1965918407)));
        App.HostOrientation = TextToOrientation(ReadSetting(Resources2.ResolveString(1965928298), Resources2.ResolveString(1965921126)));
        // Upper-cased, so the unit comparison on the next line is case-insensitive for the stored
        // value.
        App.Units = ReadSetting(Resources2.ResolveString(1965928276), Resources2.ResolveString(1965928260)).ToUpper();
        App.UseMetric = App.Units == Resources2.ResolveString(1965917204);
        if (App.IsPreviewOpen)
        {
            App.AutoRotate = ReadSetting(Resources2.ResolveString(1965928249), Resources2.ResolveString(1965928231)).ToUpper() == Resources2.ResolveString(1965928222);
        }
        else
        {
            App.AutoRotate = ReadSetting(Resources2.ResolveString(1965928249), Resources2.ResolveString(1965928222)).ToUpper() == Resources2.ResolveString(1965928222);
        }
        // Always reset here, whatever was set before.
        App.UseScaleAsDefault = false;
        // A failed parse leaves 0, which the range check then raises to 1. For example, "75"
        // becomes 1 because it exceeds 50, while "2.5" stays 2.5, parsed with the culture set in
        // the constructor.
        Double.TryParse(ReadSetting(Resources2.ResolveString(1965928212), Resources2.ResolveString(1965928193)), out App.DefaultScale);
        if (App.DefaultScale > 50 || App.DefaultScale < 1)
        {
            App.DefaultScale = 1;
        }
        // The filter is on only when the stored text equals the fixed comparison string exactly,
        // with no case folding.
        App.FilterByName = ReadSetting(Resources2.ResolveString(1965928441), Resources2.ResolveString(1965928231)) == Resources2.ResolveString(1965928222);
        App.NameFilter = ReadSetting(Resources2.ResolveString(1965928422), Resources2.ResolveString(1965916275));
    }

    /// <summary>
    /// Opens, appends and closes the file on each call, so no handle stays open. An empty message
    /// writes a blank separator line; anything else is prefixed with the current time and wrapped
    /// in fixed text.
    /// </summary>
    internal static void Log(string information)
    {
        using (StreamWriter Errorlog = File.AppendText(logFilePath))
        {
            Errorlog.WriteLine(information == string.Empty ? string.Empty : DateTime.Now.ToString() + Resources2.ResolveString(1965917249) + information + Resources2.ResolveString(1965917404));
        }
    }

    /// <summary>
    /// Builds a record for an executable next to this assembly, marks it Installed if the file
    /// exists or Standard if not, and always appends it. That is why installRecords is never empty
    /// after DetectInstalls. It also resets two App flags that DetectInstalls sets again
    /// afterwards.
    /// </summary>
    internal bool CheckLocalInstall()
    {
        InstallRecord rpath;
        rpath = new InstallRecord();

        rpath.SetInstallFolder(App.AssemblyDirectory);
        Log(Resources2.ResolveString(1965928403) + rpath.GetInstallFolder());
        rpath.SetExecutablePath(Path.Combine(App.AssemblyDirectory, Resources2.ResolveString(1965928371)));
        Log(Resources2.ResolveString(1965928352) + rpath.GetExecutablePath());

        // File exists?
        bool fileFound = File.Exists(rpath.GetExecutablePath());
        Log(Resources2.ResolveString(1965928332) + fileFound.ToString());

        App.IsPreviewOpen = false;
        App.IsLineStyleReady = false;
        // The installed flag is left at its default false here; only the status reflects whether
        // the file exists.
        rpath.SetStatus(fileFound ? PatternState.Installed : PatternState.Standard);

        installRecords.Add(rpath);
        return fileFound;
    }

    /// <summary>
    /// Scans subkeys whose names contain two fixed texts and compares each subkey's product-name
    /// value, trimmed and case-insensitive, with year. The first match fills version, folder,
    /// executable path and profile, is appended to installRecords and ends the scan. Without a
    /// match, the returned record has Installed false and keeps the product name of the last subkey
    /// read.
    /// </summary>
    private InstallRecord ReadInstallRecord(string year, string version)
    {
        Log(string.Empty);
        Log(Resources2.ResolveString(1965927544) + year + Resources2.ResolveString(1965917404) + version);
        InstallRecord rpath;
        rpath = new InstallRecord();

        // Set installed as false
        rpath.SetInstalled(false);

        // Get registry information
        string sLocalMachine = Environment.Is64BitProcess ? Resources2.ResolveString(1965921217) : Resources2.ResolveString(1965920379);
        using (RegistryKey _rkLocalMachine = Registry.LocalMachine.OpenSubKey(sLocalMachine))
        {
            foreach (string _sSubKeyName in _rkLocalMachine.GetSubKeyNames())
            {
                if (_sSubKeyName.Contains(Resources2.ResolveString(1965920125)) && (_sSubKeyName.Contains(Resources2.ResolveString(1965920321))))
                {
                    using (RegistryKey _rkRevit = _rkLocalMachine.OpenSubKey(_sSubKeyName))
                    {
                        // Log
                        Log(Resources2.ResolveString(1965927521) + _sSubKeyName);
                        // Overwritten for every subkey scanned, so it only shows the matching
                        // product once the match below succeeds.
                        rpath.SetProductName(_rkRevit.GetValue(Resources2.ResolveString(1965927506)).ToString());

                        if (rpath.GetProductName().Trim().ToUpper() == year.Trim().ToUpper())
                        {
                            rpath.SetInstalled(true);

                            // Version
                            rpath.SetVersion(_rkRevit.GetValue(Resources2.ResolveString(1965920310)).ToString().Trim());

                            // Log
                            Log(Resources2.ResolveString(1965927477) + rpath.GetVersion());

                            // Path
                            rpath.SetInstallFolder(_rkRevit.GetValue(Resources2.ResolveString(1965927458)).ToString().Trim());

                            // Log
                            Log(Resources2.ResolveString(1965927436) + rpath.GetInstallFolder());

                            // The executable is expected under the install folder with the same
                            // file name that CheckLocalInstall uses.
                            rpath.SetExecutablePath(Path.Combine(rpath.GetInstallFolder(), Resources2.ResolveString(1965928371)));

                            // Log
                            Log(Resources2.ResolveString(1965927669) + rpath.GetExecutablePath());

                            // The profile is a fixed prefix joined to the version argument, not
                            // the version read from the registry.
                            rpath.SetProfile(Resources2.ResolveString(1965927654) + version);

                            // Log
                            Log(Resources2.ResolveString(1965927632) + rpath.GetProfile());

                            // Add
                            installRecords.Add(rpath);
                            // Stopping here keeps a single record per call, even if several
                            // subkeys match.
                            break;
                        }
                    }
                }
            }
        }

        return rpath;
    }

    /// <summary>
    /// Sets App.IsCommandEnabled from a lower-cased WMI result, records the local install, then
    /// probes eleven product and version pairs. Matched records are appended in this call order, so
    /// the last match becomes the record MainForm_Load selects.
    /// </summary>
    private void DetectInstalls()
    {
        App.IsCommandEnabled = (QueryWmiProperty(Resources2.ResolveString(1965927620), Resources2.ResolveString(1965927593)).ToLower() == Resources2.ResolveString(1965922815));
        Log(Resources2.ResolveString(1965927574) + App.IsCommandEnabled);

        localInstallFound = CheckLocalInstall();
        Log(Resources2.ResolveString(1965927554) + localInstallFound);

        // Try to get installed Revit versions
        installed1 = ReadInstallRecord(Resources2.ResolveString(1965927787), Resources2.ResolveString(1965927758)).IsInstalled();
        installed2 = ReadInstallRecord(Resources2.ResolveString(1965927724), Resources2.ResolveString(1965927685)).IsInstalled();
        installed3 = ReadInstallRecord(Resources2.ResolveString(1965927897), Resources2.ResolveString(1965927872)).IsInstalled();
        installed4 = ReadInstallRecord(Resources2.ResolveString(1965927842), Resources2.ResolveString(1965927818)).IsInstalled();
        installed5 = ReadInstallRecord(Resources2.ResolveString(1965927023), Resources2.ResolveString(1965927006)).IsInstalled();
        installed6 = ReadInstallRecord(Resources2.ResolveString(1965926984), Resources2.ResolveString(1965926962)).IsInstalled();
        installed7 = ReadInstallRecord(Resources2.ResolveString(1965926935), Resources2.ResolveString(1965926918)).IsInstalled();
        installed8 = ReadInstallRecord(Resources2.ResolveString(1965927152), Resources2.ResolveString(1965927118)).IsInstalled();
        installed9 = ReadInstallRecord(Resources2.ResolveString(1965927079), Resources2.ResolveString(1965927051)).IsInstalled();
        installed10 = ReadInstallRecord(Resources2.ResolveString(1965927274), Resources2.ResolveString(1965927254)).IsInstalled();
        installed11 = ReadInstallRecord(Resources2.ResolveString(1965927229), Resources2.ResolveString(1965927201)).IsInstalled();

        // Installed?
        nothingInstalled = !installed0 && !installed1 && !installed2 && !installed3 && !installed4 && !installed5 && !installed6 && !installed7 && !installed8 && !installed9 && !installed10 && !installed11;

        // Set Info
        App.ButtonIndex = GetDefaultCount();
        // The preview flag depends on the fourth and fifth probes, and LoadSettings later reads it
        // to pick the rotation default.
        App.IsPreviewOpen = installed4 || installed5;
        App.IsLineStyleReady = installed0;
    }

    /// <summary>
    /// Stores the name and target of the row after the current one, or of the row before it when
    /// the current row is last. For example, with 5 rows and the current at index 4, index 5 is not
    /// below 5, so row 3 is used. With a single row, nothing is stored and earlier values remain.
    /// </summary>
    private void RememberNeighbourRow(int row)
    {
        int index = patternGrid.CurrentRow.Index + 1;
        if (index < patternGrid.RowCount)
        {
            DataGridViewRow nextrow = patternGrid.Rows[index];
            if (nextrow != null)
            {
                App.ReselectPatternName = nextrow.Cells[Resources2.ResolveString(1965918147)].Value.ToString();
                App.ReselectPatternTarget = nextrow.Cells[Resources2.ResolveString(1965917170)].Value.ToString();
            }
        }
        else
        {
            index = patternGrid.CurrentRow.Index - 1;
            if (index >= 0)
            {
                DataGridViewRow prevrow = patternGrid.Rows[index];
                if (prevrow != null)
                {
                    App.ReselectPatternName = prevrow.Cells[Resources2.ResolveString(1965918147)].Value.ToString();
                    App.ReselectPatternTarget = prevrow.Cells[Resources2.ResolveString(1965917170)].Value.ToString();
                }
            }
        }
    }

    /// <summary>
    /// Keeps the current row's name and target text in App so the grid can reselect it after a
    /// request rebuilds the rows; it does nothing when there is no current row.
    /// </summary>
    private void RememberCurrentRow()
    {
        DataGridViewRow row = patternGrid.CurrentRow;
        if (row != null)
        {
            App.ReselectPatternName = row.Cells[Resources2.ResolveString(1965918147)].Value.ToString();
            App.ReselectPatternTarget = row.Cells[Resources2.ResolveString(1965917170)].Value.ToString();
        }
    }

    private void deleteUnusedButton_Click(object sender, System.EventArgs e)
    {
        // A neighbour is remembered because the current row may be among the patterns removed.
        RememberNeighbourRow(1);
        RaiseRequest(ItemState.DeleteUnused);
    }

    /// <summary>
    /// Acts only when the dialog ends with OK. It stores the result pattern, clears the selection
    /// and hands the first visible row index to the handler, then raises the request matching the
    /// chosen action. For modify, external edit and deletes, the row at selectedRowIndex is
    /// reselected first. Any other action raises nothing.
    /// </summary>
    private void ShowPatternDialog()
    {
        if (patternDialog.ShowDialog() == DialogResult.OK)
        {
            pattern = new FillPattern(patternDialog.GetResultPattern());

            App.PreviewWindow.patternGrid.ClearSelection();

            // The first visible row is passed on instead of the current row, presumably for the
            // handler to restore scrolling.
            RequestHandler.SelectedRowIndex = patternGrid.FirstDisplayedScrollingRowIndex;

            if (patternDialog.GetChosenAction().Equals(ItemState.CreatePattern))
            {
                RaiseRequest(ItemState.CreatePattern);
            }
            else if (patternDialog.GetChosenAction().Equals(ItemState.CopyPattern))
            {
                RaiseRequest(ItemState.CopyPattern);
            }
            else if (patternDialog.GetChosenAction().Equals(ItemState.ModifyPattern))
            {
                App.PreviewWindow.patternGrid.Rows[selectedRowIndex].Selected = true;
                RaiseRequest(ItemState.ModifyPattern);
            }
            else if (patternDialog.GetChosenAction().Equals(ItemState.EditInHatchKit))
            {
                App.PreviewWindow.patternGrid.Rows[selectedRowIndex].Selected = true;
                RaiseRequest(ItemState.EditInHatchKit);
            }
            else if (patternDialog.GetChosenAction().Equals(ItemState.DeleteSelected))
            {
                App.PreviewWindow.patternGrid.Rows[selectedRowIndex].Selected = true;
                RaiseRequest(ItemState.DeleteSelected);
            }
            else if (patternDialog.GetChosenAction().Equals(ItemState.DeleteUnused))
            {
                App.PreviewWindow.patternGrid.Rows[selectedRowIndex].Selected = true;
                // A DeleteUnused choice in the dialog becomes an AskDeleteSelected request here,
                // not a DeleteUnused one.
                RaiseRequest(ItemState.AskDeleteSelected);
            }
        }
    }

    private void newButton_Click(object sender, System.EventArgs e)
    {
        // The using block disposes the dialog once ShowPatternDialog returns, while the static
        // field keeps pointing at it.
        using (patternDialog = new FillPatternForm())
        {
            RememberCurrentRow();
            ShowPatternDialog();
        }
    }

    private void EditSelectedRow()
    {
        // A header click leaves -1, and that case is skipped here.
        if (selectedRowIndex >= 0)
        {
            using (patternDialog = new FillPatternForm(patternGrid.Rows[selectedRowIndex]))
            {
                ShowPatternDialog();
            }
        }
    }

    private void duplicateButton_Click(object sender, System.EventArgs e)
    {
        // Proceeds only when UpdateButtons has marked the button enabled through its fore colour.
        if (duplicateButton.ForeColor == SystemColors.ControlText)
        {
            using (patternDialog = new FillPatternForm(patternGrid.SelectedRows))
            {
                RememberCurrentRow();
                ShowPatternDialog();
            }
        }
    }

    private void patternGrid_DoubleClick(object sender, System.EventArgs e)
    {
        RememberCurrentRow();
        // The null-conditional makes the comparison false when there is no current cell; the edit
        // then uses selectedRowIndex from the last cell click.
        if (patternGrid.CurrentCell?.RowIndex >= 0)
        {
            EditSelectedRow();
        }
    }

    private void patternFromLinesButton_Click(object sender, System.EventArgs e)
    {
        // Checks both the enabled colour and the page state, so a click is ignored in the Standard
        // and Nothing states.
        if (patternFromLinesButton.ForeColor == SystemColors.ControlText && !pageState.Equals(PatternState.Standard) && !pageState.Equals(PatternState.Nothing))
        {
            RememberCurrentRow();
            RaiseRequest(ItemState.PatternFromLines);
        }
    }

    private void editFromLinesButton_Click(object sender, EventArgs e)
    {
        if (editFromLinesButton.ForeColor == System.Drawing.SystemColors.ControlText && pageState != PatternState.Standard)
        {
            RememberCurrentRow();
            RaiseRequest(ItemState.EditFromLines);
        }
    }

    private void downloadButton_Click(object sender, System.EventArgs e)
    {
        // Only the Standard state blocks the download request.
        if (!pageState.Equals(PatternState.Standard))
        {
            RememberCurrentRow();
            RaiseRequest(ItemState.Download);
        }
    }

    private void schemesButton_Click(object sender, System.EventArgs e)
    {
        // Schemes and import act only in the Installed or NotFound states.
        if (pageState.Equals(PatternState.Installed) || pageState.Equals(PatternState.NotFound))
        {
            RememberCurrentRow();
            RaiseRequest(ItemState.OpenSchemes);
        }
    }

    private void runHatchKitButton_Click(object sender, EventArgs e)
    {
        if (runHatchKitButton.ForeColor == SystemColors.ControlText)
        {
            // Needs both the enabled colour and one of the two listed states.
            if (pageState.Equals(PatternState.Nothing) || pageState.Equals(PatternState.NotFound))
            {
                RememberCurrentRow();
                RaiseRequest(ItemState.RunHatchKit);
            }
        }
    }

    private void importButton_Click(object sender, EventArgs e)
    {
        if (pageState.Equals(PatternState.Installed) || pageState.Equals(PatternState.NotFound))
        {
            RememberCurrentRow();
            RaiseRequest(ItemState.Import);
        }
    }

    private void reloadButton_Click(object sender, EventArgs e)
    {
        RememberCurrentRow();
        RaiseRequest(ItemState.Reload);
    }

    private void exportButton_Click(object sender, EventArgs e)
    {
        RememberCurrentRow();
        RaiseRequest(ItemState.Export);
    }

    private void editButton_Click(object sender, EventArgs e)
    {
        RememberCurrentRow();
        if (patternGrid.CurrentCell?.RowIndex >= 0)
        {
            EditSelectedRow();
        }
    }

    private void settingsButton_Click(object sender, EventArgs e)
    {
        RememberCurrentRow();
        using (PatternSettingsForm settings = new PatternSettingsForm())
        {
            settings.ShowDialog(this);
        }
    }

    private void helpButton_Click(object sender, EventArgs e)
    {
        RememberCurrentRow();
        // Opens App.HelpIndexUrl with the shell's default handler.
        System.Diagnostics.Process.Start(App.HelpIndexUrl);
    }

    private void abort_Click(object sender, EventArgs e)
    {
        // Closing runs OnFormClosed, which disposes the external event.
        Close();
    }

    private void abort_MouseEnter(object sender, EventArgs e)
    {
        // Hovering over the close button moves the picture box behind it, and MouseLeave brings it
        // back to the front.
        pictureBox1.SendToBack();
    }

    /// <summary>
    /// Skips header clicks and rows whose marker cell, trimmed, equals a fixed text. rowWasSelected
    /// was captured when the pointer entered the cell, so a row already selected on entry is
    /// deselected and any other row is selected. The stored flag is then refreshed so a second
    /// click without leaving the cell toggles again.
    /// </summary>
    private void patternGrid_CellClick(object sender, DataGridViewCellEventArgs e)
    {
        int row = e.RowIndex;
        if (row >= 0 && patternGrid.Rows[row].Cells[Resources2.ResolveString(1965926494)].Value.ToString().Trim() != Resources2.ResolveString(1965926479))
        {
            if (rowWasSelected)
            {
                patternGrid.Rows[e.RowIndex].Selected = false;
            }
            else
            {
                patternGrid.Rows[e.RowIndex].Selected = true;
            }
            rowWasSelected = patternGrid.Rows[e.RowIndex].Selected;
        }
    }

    private void patternGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
    {
        // Any description other than the empty string, null included, tints the row AliceBlue, the
        // same colour as the marked legend label.
        if (e.RowIndex > -1 && (string)patternGrid.Rows[e.RowIndex].Cells[Resources2.ResolveString(1965927331)].Value != string.Empty)
        {
            e.CellStyle.BackColor = Color.AliceBlue;
        }
    }

    private void patternGrid_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
    {
        // The index is stored even for a header click (-1); a right-click on a real row opens the
        // edit dialog straight away.
        RememberCurrentRow();
        selectedRowIndex = e.RowIndex;
        if (e.Button == MouseButtons.Right && e.RowIndex != -1)
        {
            EditSelectedRow();
        }
    }

    private void patternGrid_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
    {
        if (e.RowIndex >= 0)
        {
            // Captured before any click changes the selection, which lets CellClick tell a click
            // on an already selected row from a click on an unselected one.
            rowWasSelected = patternGrid.Rows[e.RowIndex].Selected;
        }
        else
        {
            rowWasSelected = false;
        }
    }

    /// <summary>
    /// Every validated cell overwrites editedValue with its trimmed text. A blank name cancels the
    /// edit, keeping the user in the cell, and shows a Revit TaskDialog.
    /// </summary>
    private void patternGrid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
    {
        if (e.ColumnIndex > -1)
        {
            string columnName = patternGrid.Columns[e.ColumnIndex].Name;
            editedValue = e.FormattedValue.ToString().Trim();
            if (columnName == Resources2.ResolveString(1965918147) && editedValue == string.Empty)
            {
                e.Cancel = true;
                TaskDialog.Show(Resources2.ResolveString(1965923986), Resources2.ResolveString(1965927317));
            }
        }
    }
    
    private void patternGrid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
    {
        if (e.Value != null)
        {
            // Only the preview column is painted by hand; its image index comes from the hidden
            // image-index column and must be a boxed int, or the cast throws.
            if (patternGrid.Columns[e.ColumnIndex].Name == Resources2.ResolveString(1965917074) && e.RowIndex > -1)
            {
                // The background is painted first so selection colours still appear under the
                // image.
                e.PaintBackground(e.ClipBounds, false);

                int val = (int)patternGrid.Rows[e.RowIndex].Cells[Resources2.ResolveString(1965916980)].Value;
                Point point = e.CellBounds.Location;

                // Img
                patternImages.Draw(e.Graphics, point, val);

                // Marks the cell as painted so the grid does not draw the cell value as text over
                // the image.
                e.Handled = true;
            }                
        }
    }

    private void patternGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
        if (e.ColumnIndex > -1)
        {
            // The name was edited: ask the handler to rename the pattern
            if (patternGrid.Columns[e.ColumnIndex].Name == Resources2.ResolveString(1965918147) &&
                patternGrid.CurrentCell.Value.ToString().Trim() != string.Empty)
            {
                // Change value
                editedValue = patternGrid.CurrentCell.EditedFormattedValue.ToString();
                // The name sent is the untrimmed edited text, which replaces the trimmed value
                // CellValidating stored a moment earlier.
                RaiseRequest(ItemState.Rename);
            }
        }
    }

    private void OnComboSelectionChanged(object sender, EventArgs e)
    {
        // Deferred with BeginInvoke so the request and EndEdit run after the combo has finished
        // its own selection event.
        BeginInvoke(new MethodInvoker(CheckSelectedIndexChanged));
    }

    private void patternGrid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
    {
        // Captured before any edit so the original name and target are still known when a rename
        // or target change is handled.
        editStartName = patternGrid.CurrentRow.Cells[Resources2.ResolveString(1965918147)].Value.ToString();
        editStartTarget = TextToTarget(patternGrid.CurrentRow.Cells[Resources2.ResolveString(1965917170)].Value.ToString());
    }

    private void patternGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
    {
        if (editingComboBox != null)
        {
            // The grid can reuse the same combo control for later edits, so without this each edit
            // would add another subscription and raise duplicate requests.
            editingComboBox.SelectedIndexChanged -= OnComboSelectionChanged;
        }
        Cursor.Current = Cursors.Default;
    }

    private void patternGrid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
    {
        if (e.Control is ComboBox)
        {
            editingComboBox = e.Control as ComboBox;
            if (editingComboBox != null)
            {
                // The matching item is selected before subscribing, so this programmatic change
                // does not raise a request; FindStringExact returns -1 when no item matches, which
                // clears the selection.
                editingComboBox.SelectedIndex = editingComboBox.FindStringExact(patternGrid.CurrentCell.Value.ToString());
                editingComboBox.SelectedIndexChanged += OnComboSelectionChanged;
            }
            // Remembered for the deferred check, which runs after the current cell may have
            // changed.
            editingCell = this.patternGrid.CurrentCell;
        }
        else if (e.Control is TextBox)
        {
            ((TextBox)e.Control).Multiline = true;
        }
    }

    /// <summary>
    /// Acts only when the selected item is a row from one of the bound DataTables. A target column
    /// raises ChangeTarget and an orientation column raises ChangeOrientation, each with the edited
    /// display text. EndEdit then commits the cell so the edit does not stay open.
    /// </summary>
    private void CheckSelectedIndexChanged()
    {
        if (editingComboBox != null)
        {
            if (editingComboBox.SelectedItem is DataRowView)
            {
                if (this.patternGrid.Columns[editingCell.ColumnIndex].Name == Resources2.ResolveString(1965917170))
                {
                    editedValue = editingCell.EditedFormattedValue.ToString();
                    RaiseRequest(ItemState.ChangeTarget);
                }
                else if (this.patternGrid.Columns[editingCell.ColumnIndex].Name == Resources2.ResolveString(1965921038))
                {
                    editedValue = editingCell.EditedFormattedValue.ToString();
                    RaiseRequest(ItemState.ChangeOrientation);
                }
                patternGrid.EndEdit();
            }
        }
    }

    private void abort_MouseLeave(object sender, EventArgs e)
    {
        pictureBox1.BringToFront();
    }

    private void OnIdle(object source, EventArgs e)
    {
        // Does the same refresh as the timer tick.
        UpdateButtons();
    }

    private void MainForm_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
    {
        System.Diagnostics.Process.Start(App.HelpIndexUrl);
        // Cancelling stops the form from entering its help-cursor mode after the help page has
        // been opened.
        e.Cancel = true;
    }

    private void MainForm_Resize(object sender, EventArgs e)
    {
        // Minimized windows are skipped because their width is too small for the subtraction
        // below.
        if (WindowState != FormWindowState.Minimized)
        {
            // Keeps the right panel, which holds the 110-pixel side panel, at a fixed width. For
            // example, a width of 742 puts the splitter at 632.
            splitContainer.SplitterDistance = this.Width - 110;
        }
    }

    private void tim_Tick(object sender, EventArgs e)
    {
        UpdateButtons();
    }

    private void MainForm_Load(object sender, EventArgs e)
    {
        // Creates or reuses a subfolder of the roaming application data folder and deletes every
        // file in it, so each session starts with a fresh log and work file.
        DirectoryInfo appData = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
        DirectoryInfo logFolder = appData.CreateSubdirectory(Resources2.ResolveString(1965927399));
        foreach (FileInfo file in logFolder.GetFiles())
        {
            file.Delete();
        }
        appDataFolder = logFolder.FullName;
        workFilePath = appDataFolder + Resources2.ResolveString(1965917713);
        logFilePath = appDataFolder + Resources2.ResolveString(1965927373);
        // Creates an empty log file and closes it at once; Log later appends to it by path.
        logWriter = File.CreateText(logFilePath);
        logWriter.Close();

        // Must run before any state logic, since it fills installRecords, the installedN flags and
        // the App flags that the code below and LoadSettings read.
        DetectInstalls();
        if (App.HatchKitButton != null)
        {
            App.HatchKitButton.Visible = !nothingInstalled;
        }

        if (!nothingInstalled)
        {
            // CheckLocalInstall guarantees at least one record, so this index is always valid.
            selectedInstall = installRecords[installRecords.Count - 1];
            PatternState state = selectedInstall.GetStatus();
            // Installed, Nothing and every other status map to three page states, and each
            // restyles a different set of buttons.
            if (state == PatternState.Installed)
            {
                pageState = PatternState.Installed;
                StyleButton(runHatchKitButton);
            }
            else if (state == PatternState.Nothing)
            {
                pageState = PatternState.Nothing;
                StyleButton(patternFromLinesButton);
                StyleButton(schemesButton);
                StyleButton(importButton);
                StyleButton(runHatchKitButton);
                StyleButton(duplicateButton);
            }
            else
            {
                pageState = PatternState.NotFound;
            }
        }
        else
        {
            // With no install detected, the install-dependent buttons are greyed through
            // StyleButton, and the run button gets the Installed-state tooltip instead of the
            // NotFound one.
            pageState = PatternState.Standard;
            StyleButton(editFromLinesButton);
            StyleButton(patternFromLinesButton);
            StyleButton(downloadButton);
            StyleButton(schemesButton);
            StyleButton(importButton);
            StyleButton(runHatchKitButton);
            tooltip.SetToolTip(runHatchKitButton, Resources2.ResolveString(1965920409));
        }

        Log(string.Empty);
        Log(Resources2.ResolveString(1965927345) + pageState.ToString());
        // Settings are read after DetectInstalls because the rotation default depends on
        // App.IsPreviewOpen.
        LoadSettings();
        UpdateButtons();
        // The initial Refresh request also disables the controls until the handler's work
        // re-enables them.
        RaiseRequest(ItemState.Refresh);
    }

    protected override void Dispose(bool disposing)
    {
        // components owns the tooltip, image list and timer, so disposing it also stops the timer.
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the grid with its eight columns in the order the constructor relies on: image index,
    /// name, target, orientation, detail, key, description, preview. The side panel is docked in
    /// the fixed right-hand pane of the split container. The method also wires all grid and button
    /// events, and starts the 500 ms timer.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.Windows.Forms.DataGridViewCellStyle alternatingStyle = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle headerStyle = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle defaultStyle = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle nameStyle = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle targetStyle = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle orientationStyle = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle detailStyle = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle descriptionStyle = new System.Windows.Forms.DataGridViewCellStyle();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
        this.tooltip = new System.Windows.Forms.ToolTip(this.components);
        this.patternGrid = new System.Windows.Forms.DataGridView();
        this.imageIndexColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.nameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.targetColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
        this.orientationColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
        this.detailColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.keyColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.descriptionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.previewColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.sidePanel = new System.Windows.Forms.Panel();
        this.downloadButton = new System.Windows.Forms.Button();
        this.schemesButton = new System.Windows.Forms.Button();
        this.patternFromLinesButton = new System.Windows.Forms.Button();
        this.editFromLinesButton = new System.Windows.Forms.Button();
        this.runHatchKitButton = new System.Windows.Forms.Button();
        this.importButton = new System.Windows.Forms.Button();
        this.reloadButton = new System.Windows.Forms.Button();
        this.deleteUnusedButton = new System.Windows.Forms.Button();
        this.exportButton = new System.Windows.Forms.Button();
        this.duplicateButton = new System.Windows.Forms.Button();
        this.editButton = new System.Windows.Forms.Button();
        this.newButton = new System.Windows.Forms.Button();
        this.settingsButton = new System.Windows.Forms.Button();
        this.legendPanel = new System.Windows.Forms.Panel();
        this.selectedLegend = new System.Windows.Forms.Label();
        this.plainLegend = new System.Windows.Forms.Label();
        this.markedLegend = new System.Windows.Forms.Label();
        this.legendTitle = new System.Windows.Forms.Label();
        this.pictureBox1 = new System.Windows.Forms.PictureBox();
        this.helpButton = new System.Windows.Forms.Button();
        this.abort = new System.Windows.Forms.Button();
        this.patternImages = new System.Windows.Forms.ImageList(this.components);
        this.splitContainer = new System.Windows.Forms.SplitContainer();
        this.tim = new System.Windows.Forms.Timer(this.components);
        ((System.ComponentModel.ISupportInitialize)(this.patternGrid)).BeginInit();
        this.sidePanel.SuspendLayout();
        this.legendPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
        this.splitContainer.Panel1.SuspendLayout();
        this.splitContainer.Panel2.SuspendLayout();
        this.splitContainer.SuspendLayout();
        this.SuspendLayout();
        // 
        // tooltip
        // 
        this.tooltip.IsBalloon = true;
        this.tooltip.ShowAlways = true;
        // 
        // patternGrid
        // 
        this.patternGrid.AllowUserToAddRows = false;
        this.patternGrid.AllowUserToDeleteRows = false;
        this.patternGrid.AllowUserToResizeRows = false;
        alternatingStyle.BackColor = System.Drawing.Color.White;
        this.patternGrid.AlternatingRowsDefaultCellStyle = alternatingStyle;
        this.patternGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
        this.patternGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.patternGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
        headerStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
        headerStyle.BackColor = System.Drawing.SystemColors.Control;
        headerStyle.Font = new System.Drawing.Font(Resources2.ResolveString(1965918379), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        headerStyle.ForeColor = System.Drawing.SystemColors.WindowText;
        headerStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        headerStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        headerStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.patternGrid.ColumnHeadersDefaultCellStyle = headerStyle;
        this.patternGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.patternGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
        this.imageIndexColumn,
        this.nameColumn,
        this.targetColumn,
        this.orientationColumn,
        this.detailColumn,
        this.keyColumn,
        this.descriptionColumn,
        this.previewColumn});
        defaultStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        defaultStyle.BackColor = System.Drawing.SystemColors.Window;
        defaultStyle.Font = new System.Drawing.Font(Resources2.ResolveString(1965918379), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        defaultStyle.ForeColor = System.Drawing.SystemColors.ControlText;
        defaultStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        defaultStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        defaultStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        this.patternGrid.DefaultCellStyle = defaultStyle;
        this.patternGrid.Dock = System.Windows.Forms.DockStyle.Fill;
        this.patternGrid.Location = new System.Drawing.Point(0, 0);
        this.patternGrid.Name = Resources2.ResolveString(1965926471);
        this.patternGrid.RowHeadersVisible = false;
        this.patternGrid.RowHeadersWidth = 21;
        this.patternGrid.RowTemplate.Height = 75;
        this.patternGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        this.patternGrid.ShowCellToolTips = false;
        this.patternGrid.Size = new System.Drawing.Size(665, 568);
        this.patternGrid.TabIndex = 1;
        this.tooltip.SetToolTip(this.patternGrid, Resources2.ResolveString(1965926455));
        this.patternGrid.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.patternGrid_CellBeginEdit);
        this.patternGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.patternGrid_CellClick);
        this.patternGrid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.patternGrid_CellEndEdit);
        this.patternGrid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.patternGrid_CellFormatting);
        this.patternGrid.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.patternGrid_CellMouseClick);
        this.patternGrid.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.patternGrid_CellMouseEnter);
        this.patternGrid.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.patternGrid_CellPainting);
        this.patternGrid.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.patternGrid_CellValidating);
        this.patternGrid.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.patternGrid_CellValueChanged);
        this.patternGrid.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.patternGrid_EditingControlShowing);
        this.patternGrid.DoubleClick += new System.EventHandler(this.patternGrid_DoubleClick);
        // 
        // imageIndexColumn
        // 
        this.imageIndexColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
        this.imageIndexColumn.DataPropertyName = Resources2.ResolveString(1965916980);
        this.imageIndexColumn.HeaderText = Resources2.ResolveString(1965922754);
        this.imageIndexColumn.Name = Resources2.ResolveString(1965916980);
        this.imageIndexColumn.ReadOnly = true;
        this.imageIndexColumn.Visible = false;
        this.imageIndexColumn.Width = 5;
        // 
        // nameColumn
        // 
        this.nameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
        this.nameColumn.DataPropertyName = Resources2.ResolveString(1965918147);
        nameStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
        this.nameColumn.DefaultCellStyle = nameStyle;
        this.nameColumn.HeaderText = Resources2.ResolveString(1965918339);
        this.nameColumn.Name = Resources2.ResolveString(1965918147);
        this.nameColumn.ToolTipText = Resources2.ResolveString(1965926645);
        this.nameColumn.Width = 150;
        // 
        // targetColumn
        // 
        this.targetColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
        this.targetColumn.DataPropertyName = Resources2.ResolveString(1965917170);
        targetStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
        this.targetColumn.DefaultCellStyle = targetStyle;
        this.targetColumn.HeaderText = Resources2.ResolveString(1965918495);
        this.targetColumn.Name = Resources2.ResolveString(1965917170);
        this.targetColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
        this.targetColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
        this.targetColumn.ToolTipText = Resources2.ResolveString(1965926610);
        this.targetColumn.Width = 40;
        // 
        // orientationColumn
        // 
        this.orientationColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
        this.orientationColumn.DataPropertyName = Resources2.ResolveString(1965921038);
        orientationStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
        this.orientationColumn.DefaultCellStyle = orientationStyle;
        this.orientationColumn.HeaderText = Resources2.ResolveString(1965921278);
        this.orientationColumn.Items.AddRange(new object[] {
        Resources2.ResolveString(1965921126),
        Resources2.ResolveString(1965921146),
        Resources2.ResolveString(1965921105)});
        this.orientationColumn.Name = Resources2.ResolveString(1965921038);
        this.orientationColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
        this.orientationColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
        this.orientationColumn.ToolTipText = Resources2.ResolveString(1965926575);
        this.orientationColumn.Width = 60;
        // 
        // detailColumn
        // 
        this.detailColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
        this.detailColumn.DataPropertyName = Resources2.ResolveString(1965926534);
        detailStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
        this.detailColumn.DefaultCellStyle = detailStyle;
        this.detailColumn.HeaderText = Resources2.ResolveString(1965926775);
        this.detailColumn.Name = Resources2.ResolveString(1965926534);
        this.detailColumn.ReadOnly = true;
        this.detailColumn.ToolTipText = Resources2.ResolveString(1965926759);
        this.detailColumn.Width = 55;
        // 
        // keyColumn
        // 
        this.keyColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
        this.keyColumn.DataPropertyName = Resources2.ResolveString(1965926726);
        this.keyColumn.HeaderText = Resources2.ResolveString(1965926710);
        this.keyColumn.Name = Resources2.ResolveString(1965926726);
        this.keyColumn.ReadOnly = true;
        this.keyColumn.ToolTipText = Resources2.ResolveString(1965926693);
        this.keyColumn.Visible = false;
        this.keyColumn.Width = 5;
        // 
        // descriptionColumn
        // 
        this.descriptionColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
        this.descriptionColumn.DataPropertyName = Resources2.ResolveString(1965927331);
        descriptionStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
        descriptionStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.descriptionColumn.DefaultCellStyle = descriptionStyle;
        this.descriptionColumn.HeaderText = Resources2.ResolveString(1965926908);
        this.descriptionColumn.MinimumWidth = 200;
        this.descriptionColumn.Name = Resources2.ResolveString(1965927331);
        this.descriptionColumn.ReadOnly = true;
        this.descriptionColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
        this.descriptionColumn.ToolTipText = Resources2.ResolveString(1965926890);
        // 
        // previewColumn
        // 
        this.previewColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
        this.previewColumn.DataPropertyName = Resources2.ResolveString(1965917074);
        this.previewColumn.HeaderText = Resources2.ResolveString(1965921664);
        this.previewColumn.MinimumWidth = 100;
        this.previewColumn.Name = Resources2.ResolveString(1965917074);
        this.previewColumn.ReadOnly = true;
        this.previewColumn.ToolTipText = Resources2.ResolveString(1965925993);
        // 
        // sidePanel
        // 
        this.sidePanel.BackColor = System.Drawing.Color.Gold;
        this.sidePanel.Controls.Add(this.downloadButton);
        this.sidePanel.Controls.Add(this.schemesButton);
        this.sidePanel.Controls.Add(this.patternFromLinesButton);
        this.sidePanel.Controls.Add(this.editFromLinesButton);
        this.sidePanel.Controls.Add(this.runHatchKitButton);
        this.sidePanel.Controls.Add(this.importButton);
        this.sidePanel.Controls.Add(this.reloadButton);
        this.sidePanel.Controls.Add(this.deleteUnusedButton);
        this.sidePanel.Controls.Add(this.exportButton);
        this.sidePanel.Controls.Add(this.duplicateButton);
        this.sidePanel.Controls.Add(this.editButton);
        this.sidePanel.Controls.Add(this.newButton);
        this.sidePanel.Controls.Add(this.settingsButton);
        this.sidePanel.Controls.Add(this.legendPanel);
        this.sidePanel.Controls.Add(this.pictureBox1);
        this.sidePanel.Controls.Add(this.helpButton);
        this.sidePanel.Controls.Add(this.abort);
        this.sidePanel.Dock = System.Windows.Forms.DockStyle.Right;
        this.sidePanel.Location = new System.Drawing.Point(-34, 0);
        this.sidePanel.Name = Resources2.ResolveString(1965922026);
        this.sidePanel.Size = new System.Drawing.Size(110, 568);
        this.sidePanel.TabIndex = 13;
        this.tooltip.SetToolTip(this.sidePanel, Resources2.ResolveString(1965925957));
        // 
        // downloadButton
        // 
        this.downloadButton.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.downloadButton.Enabled = false;
        this.downloadButton.FlatAppearance.BorderSize = 0;
        this.downloadButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(128, 128, 255);
        this.downloadButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(192, 192, 255);
        this.downloadButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.downloadButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.downloadButton.Location = new System.Drawing.Point(0, 388);
        this.downloadButton.Name = Resources2.ResolveString(1965925900);
        this.downloadButton.Size = new System.Drawing.Size(110, 30);
        this.downloadButton.TabIndex = 10;
        this.downloadButton.Text = Resources2.ResolveString(1965926138);
        this.downloadButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        this.tooltip.SetToolTip(this.downloadButton, Resources2.ResolveString(1965926113));
        this.downloadButton.UseVisualStyleBackColor = true;
        this.downloadButton.Visible = false;
        this.downloadButton.Click += new System.EventHandler(this.downloadButton_Click);
        // 
        // schemesButton
        // 
        this.schemesButton.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.schemesButton.FlatAppearance.BorderSize = 0;
        this.schemesButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(128, 128, 255);
        this.schemesButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(192, 192, 255);
        this.schemesButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.schemesButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.schemesButton.Location = new System.Drawing.Point(0, 418);
        this.schemesButton.Name = Resources2.ResolveString(1965926086);
        this.schemesButton.Size = new System.Drawing.Size(110, 30);
        this.schemesButton.TabIndex = 11;
        this.schemesButton.Text = Resources2.ResolveString(1965926067);
        this.schemesButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        this.tooltip.SetToolTip(this.schemesButton, Resources2.ResolveString(1965926038));
        this.schemesButton.UseVisualStyleBackColor = true;
        this.schemesButton.Click += new System.EventHandler(this.schemesButton_Click);
        // 
        // patternFromLinesButton
        // 
        this.patternFromLinesButton.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.patternFromLinesButton.FlatAppearance.BorderSize = 0;
        this.patternFromLinesButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(128, 128, 255);
        this.patternFromLinesButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(192, 192, 255);
        this.patternFromLinesButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.patternFromLinesButton.ForeColor = System.Drawing.SystemColors.ControlText;
        this.patternFromLinesButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.patternFromLinesButton.Location = new System.Drawing.Point(0, 448);
        this.patternFromLinesButton.Name = Resources2.ResolveString(1965926233);
        this.patternFromLinesButton.Size = new System.Drawing.Size(110, 30);
        this.patternFromLinesButton.TabIndex = 12;
        this.patternFromLinesButton.Text = Resources2.ResolveString(1965926214);
        this.patternFromLinesButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        this.tooltip.SetToolTip(this.patternFromLinesButton, Resources2.ResolveString(1965926187));
        this.patternFromLinesButton.UseVisualStyleBackColor = true;
        this.patternFromLinesButton.Click += new System.EventHandler(this.patternFromLinesButton_Click);
        // 
        // editFromLinesButton
        // 
        this.editFromLinesButton.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.editFromLinesButton.FlatAppearance.BorderSize = 0;
        this.editFromLinesButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(128, 128, 255);
        this.editFromLinesButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(192, 192, 255);
        this.editFromLinesButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.editFromLinesButton.ForeColor = System.Drawing.SystemColors.ControlText;
        this.editFromLinesButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.editFromLinesButton.Location = new System.Drawing.Point(0, 478);
        this.editFromLinesButton.Name = Resources2.ResolveString(1965926365);
        this.editFromLinesButton.Size = new System.Drawing.Size(110, 30);
        this.editFromLinesButton.TabIndex = 13;
        this.editFromLinesButton.Text = Resources2.ResolveString(1965926349);
        this.editFromLinesButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        this.tooltip.SetToolTip(this.editFromLinesButton, Resources2.ResolveString(1965926328));
        this.editFromLinesButton.UseVisualStyleBackColor = true;
        this.editFromLinesButton.Click += new System.EventHandler(this.editFromLinesButton_Click);
        // 
        // runHatchKitButton
        // 
        this.runHatchKitButton.Dock = System.Windows.Forms.DockStyle.Top;
        this.runHatchKitButton.FlatAppearance.BorderSize = 0;
        this.runHatchKitButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(128, 128, 255);
        this.runHatchKitButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(192, 192, 255);
        this.runHatchKitButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.runHatchKitButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.runHatchKitButton.Location = new System.Drawing.Point(0, 335);
        this.runHatchKitButton.Name = Resources2.ResolveString(1965925487);
        this.runHatchKitButton.Size = new System.Drawing.Size(110, 30);
        this.runHatchKitButton.TabIndex = 9;
        this.runHatchKitButton.Text = Resources2.ResolveString(1965925471);
        this.runHatchKitButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        this.tooltip.SetToolTip(this.runHatchKitButton, Resources2.ResolveString(1965925457));
        this.runHatchKitButton.UseVisualStyleBackColor = true;
        this.runHatchKitButton.Click += new System.EventHandler(this.runHatchKitButton_Click);
        // 
        // importButton
        // 
        this.importButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.importButton.Dock = System.Windows.Forms.DockStyle.Top;
        this.importButton.FlatAppearance.BorderSize = 0;
        this.importButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(128, 128, 255);
        this.importButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(192, 192, 255);
        this.importButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.importButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.importButton.Location = new System.Drawing.Point(0, 305);
        this.importButton.Name = Resources2.ResolveString(1965925415);
        this.importButton.Size = new System.Drawing.Size(110, 30);
        this.importButton.TabIndex = 8;
        this.importButton.Text = Resources2.ResolveString(1965925399);
        this.importButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        this.tooltip.SetToolTip(this.importButton, Resources2.ResolveString(1965925385));
        this.importButton.UseVisualStyleBackColor = true;
        this.importButton.Click += new System.EventHandler(this.importButton_Click);
        // 
        // reloadButton
        // 
        this.reloadButton.Dock = System.Windows.Forms.DockStyle.Top;
        this.reloadButton.FlatAppearance.BorderSize = 0;
        this.reloadButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(128, 128, 255);
        this.reloadButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(192, 192, 255);
        this.reloadButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.reloadButton.Location = new System.Drawing.Point(0, 275);
        this.reloadButton.Name = Resources2.ResolveString(1965925594);
        this.reloadButton.Size = new System.Drawing.Size(110, 30);
        this.reloadButton.TabIndex = 7;
        this.reloadButton.Text = Resources2.ResolveString(1965925576);
        this.tooltip.SetToolTip(this.reloadButton, Resources2.ResolveString(1965925564));
        this.reloadButton.UseVisualStyleBackColor = true;
        this.reloadButton.Click += new System.EventHandler(this.reloadButton_Click);
        // 
        // deleteUnusedButton
        // 
        this.deleteUnusedButton.Dock = System.Windows.Forms.DockStyle.Top;
        this.deleteUnusedButton.FlatAppearance.BorderSize = 0;
        this.deleteUnusedButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(128, 128, 255);
        this.deleteUnusedButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(192, 192, 255);
        this.deleteUnusedButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.deleteUnusedButton.Location = new System.Drawing.Point(0, 245);
        this.deleteUnusedButton.Name = Resources2.ResolveString(1965925539);
        this.deleteUnusedButton.Size = new System.Drawing.Size(110, 30);
        this.deleteUnusedButton.TabIndex = 6;
        this.deleteUnusedButton.Text = Resources2.ResolveString(1965925523);
        this.tooltip.SetToolTip(this.deleteUnusedButton, Resources2.ResolveString(1965925510));
        this.deleteUnusedButton.UseVisualStyleBackColor = true;
        this.deleteUnusedButton.Click += new System.EventHandler(this.deleteUnusedButton_Click);
        // 
        // exportButton
        // 
        this.exportButton.Dock = System.Windows.Forms.DockStyle.Top;
        this.exportButton.Enabled = false;
        this.exportButton.FlatAppearance.BorderSize = 0;
        this.exportButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(128, 128, 255);
        this.exportButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(192, 192, 255);
        this.exportButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.exportButton.Location = new System.Drawing.Point(0, 215);
        this.exportButton.Name = Resources2.ResolveString(1965925730);
        this.exportButton.Size = new System.Drawing.Size(110, 30);
        this.exportButton.TabIndex = 5;
        this.exportButton.Text = Resources2.ResolveString(1965925713);
        this.tooltip.SetToolTip(this.exportButton, Resources2.ResolveString(1965925693));
        this.exportButton.UseVisualStyleBackColor = true;
        this.exportButton.Visible = false;
        this.exportButton.Click += new System.EventHandler(this.exportButton_Click);
        // 
        // duplicateButton
        // 
        this.duplicateButton.Dock = System.Windows.Forms.DockStyle.Top;
        this.duplicateButton.FlatAppearance.BorderSize = 0;
        this.duplicateButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(128, 128, 255);
        this.duplicateButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(192, 192, 255);
        this.duplicateButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.duplicateButton.Location = new System.Drawing.Point(0, 185);
        this.duplicateButton.Name = Resources2.ResolveString(1965925666);
        this.duplicateButton.Size = new System.Drawing.Size(110, 30);
        this.duplicateButton.TabIndex = 4;
        this.duplicateButton.Text = Resources2.ResolveString(1965925649);
        this.tooltip.SetToolTip(this.duplicateButton, Resources2.ResolveString(1965925693));
        this.duplicateButton.UseVisualStyleBackColor = true;
        this.duplicateButton.Click += new System.EventHandler(this.duplicateButton_Click);
        // 
        // editButton
        // 
        this.editButton.Dock = System.Windows.Forms.DockStyle.Top;
        this.editButton.FlatAppearance.BorderSize = 0;
        this.editButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(128, 128, 255);
        this.editButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(192, 192, 255);
        this.editButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.editButton.Location = new System.Drawing.Point(0, 155);
        this.editButton.Name = Resources2.ResolveString(1965925635);
        this.editButton.Size = new System.Drawing.Size(110, 30);
        this.editButton.TabIndex = 3;
        this.editButton.Text = Resources2.ResolveString(1965925877);
        this.tooltip.SetToolTip(this.editButton, Resources2.ResolveString(1965925866));
        this.editButton.UseVisualStyleBackColor = true;
        this.editButton.Click += new System.EventHandler(this.editButton_Click);
        // 
        // newButton
        // 
        this.newButton.Dock = System.Windows.Forms.DockStyle.Top;
        this.newButton.FlatAppearance.BorderSize = 0;
        this.newButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(128, 128, 255);
        this.newButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(192, 192, 255);
        this.newButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.newButton.ForeColor = System.Drawing.SystemColors.ControlText;
        this.newButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
        this.newButton.Location = new System.Drawing.Point(0, 125);
        this.newButton.Name = Resources2.ResolveString(1965925842);
        this.newButton.Size = new System.Drawing.Size(110, 30);
        this.newButton.TabIndex = 2;
        this.newButton.Text = Resources2.ResolveString(1965925829);
        this.newButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
        this.tooltip.SetToolTip(this.newButton, Resources2.ResolveString(1965925819));
        this.newButton.UseVisualStyleBackColor = true;
        this.newButton.Click += new System.EventHandler(this.newButton_Click);
        // 
        // settingsButton
        // 
        this.settingsButton.Dock = System.Windows.Forms.DockStyle.Top;
        this.settingsButton.FlatAppearance.BorderSize = 0;
        this.settingsButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(128, 128, 255);
        this.settingsButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(192, 192, 255);
        this.settingsButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.settingsButton.Location = new System.Drawing.Point(0, 95);
        this.settingsButton.Name = Resources2.ResolveString(1965925804);
        this.settingsButton.Size = new System.Drawing.Size(110, 30);
        this.settingsButton.TabIndex = 1;
        this.settingsButton.Text = Resources2.ResolveString(1965925786);
        this.tooltip.SetToolTip(this.settingsButton, Resources2.ResolveString(1965925771));
        this.settingsButton.UseVisualStyleBackColor = true;
        this.settingsButton.Click += new System.EventHandler(this.settingsButton_Click);
        // 
        // legendPanel
        // 
        this.legendPanel.Controls.Add(this.selectedLegend);
        this.legendPanel.Controls.Add(this.plainLegend);
        this.legendPanel.Controls.Add(this.markedLegend);
        this.legendPanel.Controls.Add(this.legendTitle);
        this.legendPanel.Dock = System.Windows.Forms.DockStyle.Top;
        this.legendPanel.Location = new System.Drawing.Point(0, 0);
        this.legendPanel.Name = Resources2.ResolveString(1965918392);
        this.legendPanel.Size = new System.Drawing.Size(110, 95);
        this.legendPanel.TabIndex = 18;
        // 
        // selectedLegend
        // 
        this.selectedLegend.BackColor = System.Drawing.SystemColors.Highlight;
        this.selectedLegend.Dock = System.Windows.Forms.DockStyle.Top;
        this.selectedLegend.ForeColor = System.Drawing.Color.White;
        this.selectedLegend.Location = new System.Drawing.Point(0, 71);
        this.selectedLegend.Name = Resources2.ResolveString(1965918352);
        this.selectedLegend.Size = new System.Drawing.Size(110, 23);
        this.selectedLegend.TabIndex = 10;
        this.selectedLegend.Text = Resources2.ResolveString(1965924968);
        this.selectedLegend.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.tooltip.SetToolTip(this.selectedLegend, Resources2.ResolveString(1965924953));
        // 
        // plainLegend
        // 
        this.plainLegend.BackColor = System.Drawing.Color.White;
        this.plainLegend.Dock = System.Windows.Forms.DockStyle.Top;
        this.plainLegend.Location = new System.Drawing.Point(0, 48);
        this.plainLegend.Name = Resources2.ResolveString(1965918570);
        this.plainLegend.Size = new System.Drawing.Size(110, 23);
        this.plainLegend.TabIndex = 9;
        this.plainLegend.Text = Resources2.ResolveString(1965924914);
        this.plainLegend.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.tooltip.SetToolTip(this.plainLegend, Resources2.ResolveString(1965924897));
        // 
        // markedLegend
        // 
        this.markedLegend.BackColor = System.Drawing.Color.AliceBlue;
        this.markedLegend.Dock = System.Windows.Forms.DockStyle.Top;
        this.markedLegend.Location = new System.Drawing.Point(0, 25);
        this.markedLegend.Name = Resources2.ResolveString(1965918508);
        this.markedLegend.Size = new System.Drawing.Size(110, 23);
        this.markedLegend.TabIndex = 8;
        this.markedLegend.Text = Resources2.ResolveString(1965925113);
        this.markedLegend.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.tooltip.SetToolTip(this.markedLegend, Resources2.ResolveString(1965925100));
        // 
        // legendTitle
        // 
        this.legendTitle.Dock = System.Windows.Forms.DockStyle.Top;
        this.legendTitle.Font = new System.Drawing.Font(Resources2.ResolveString(1965918379), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.legendTitle.Location = new System.Drawing.Point(0, 0);
        this.legendTitle.Name = Resources2.ResolveString(1965918537);
        this.legendTitle.Size = new System.Drawing.Size(110, 25);
        this.legendTitle.TabIndex = 7;
        this.legendTitle.Text = Resources2.ResolveString(1965925062);
        this.legendTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.tooltip.SetToolTip(this.legendTitle, Resources2.ResolveString(1965925049));
        // 
        // pictureBox1
        // 
        this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
        this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject(Resources2.ResolveString(1965921342))));
        this.pictureBox1.Location = new System.Drawing.Point(93, 551);
        this.pictureBox1.Name = Resources2.ResolveString(1965921319);
        this.pictureBox1.Size = new System.Drawing.Size(17, 17);
        this.pictureBox1.TabIndex = 13;
        this.pictureBox1.TabStop = false;
        this.tooltip.SetToolTip(this.pictureBox1, Resources2.ResolveString(1965925020));
        // 
        // helpButton
        // 
        this.helpButton.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.helpButton.FlatAppearance.BorderSize = 0;
        this.helpButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(128, 128, 255);
        this.helpButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(192, 192, 255);
        this.helpButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.helpButton.Location = new System.Drawing.Point(0, 508);
        this.helpButton.Name = Resources2.ResolveString(1965925243);
        this.helpButton.Size = new System.Drawing.Size(110, 30);
        this.helpButton.TabIndex = 14;
        this.helpButton.Text = Resources2.ResolveString(1965920178);
        this.tooltip.SetToolTip(this.helpButton, Resources2.ResolveString(1965925226));
        this.helpButton.UseVisualStyleBackColor = true;
        this.helpButton.Visible = false;
        this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
        // 
        // abort
        // 
        this.abort.BackColor = System.Drawing.Color.Gold;
        this.abort.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.abort.FlatAppearance.BorderSize = 0;
        this.abort.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(128, 128, 255);
        this.abort.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(192, 192, 255);
        this.abort.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.abort.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
        this.abort.Location = new System.Drawing.Point(0, 538);
        this.abort.Name = Resources2.ResolveString(1965925208);
        this.abort.Size = new System.Drawing.Size(110, 30);
        this.abort.TabIndex = 15;
        this.abort.Text = Resources2.ResolveString(1965925194);
        this.tooltip.SetToolTip(this.abort, Resources2.ResolveString(1965925183));
        this.abort.UseVisualStyleBackColor = false;
        this.abort.Click += new System.EventHandler(this.abort_Click);
        this.abort.MouseEnter += new System.EventHandler(this.abort_MouseEnter);
        this.abort.MouseLeave += new System.EventHandler(this.abort_MouseLeave);
        // 
        // patternImages
        // 
        this.patternImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
        this.patternImages.ImageSize = new System.Drawing.Size(100, 75);
        this.patternImages.TransparentColor = System.Drawing.Color.Transparent;
        // 
        // splitContainer
        // 
        this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
        this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
        this.splitContainer.ForeColor = System.Drawing.SystemColors.ControlText;
        this.splitContainer.IsSplitterFixed = true;
        this.splitContainer.Location = new System.Drawing.Point(0, 0);
        this.splitContainer.Name = Resources2.ResolveString(1965921281);
        this.splitContainer.Panel1.Controls.Add(this.patternGrid);
        this.splitContainer.Panel1MinSize = 0;
        this.splitContainer.Panel2.Controls.Add(this.sidePanel);
        this.splitContainer.Panel2MinSize = 0;
        this.splitContainer.Size = new System.Drawing.Size(742, 568);
        this.splitContainer.SplitterDistance = 665;
        this.splitContainer.SplitterWidth = 1;
        this.splitContainer.TabIndex = 0;
        // 
        // tim
        // 
        this.tim.Enabled = true;
        this.tim.Interval = 500;
        this.tim.Tick += new System.EventHandler(this.tim_Tick);
        // 
        // MainForm
        // 
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.BackColor = System.Drawing.Color.LightYellow;
        this.ClientSize = new System.Drawing.Size(742, 568);
        this.Controls.Add(this.splitContainer);
        this.DoubleBuffered = true;
        this.HelpButton = true;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject(Resources2.ResolveString(1965920830))));
        this.Location = new System.Drawing.Point(1200, 200);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.MinimumSize = new System.Drawing.Size(700, 500);
        this.Name = Resources2.ResolveString(1965925155);
        this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.MainForm_HelpButtonClicked);
        this.Load += new System.EventHandler(this.MainForm_Load);
        this.Resize += new System.EventHandler(this.MainForm_Resize);
        ((System.ComponentModel.ISupportInitialize)(this.patternGrid)).EndInit();
        this.sidePanel.ResumeLayout(false);
        this.legendPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
        this.splitContainer.Panel1.ResumeLayout(false);
        this.splitContainer.Panel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
        this.splitContainer.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
