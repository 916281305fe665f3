/// <summary>
/// Imports, builds and exports Revit fill patterns through a line-based text format, and shows
/// loaded patterns in a grid with previews before writing them into the current document. The Load
/// handler picks a workflow from the constructor's mode. It may write selected line elements or an
/// existing pattern to a work file, run an external converter and parse that tool's fresh output;
/// it may open a user-chosen file; or it may save the preview window's selected patterns. Parsing
/// fills the `patterns` list, a DataTable and the preview ImageList in step, so a row's index
/// column addresses all three. Writing relies on shared fields (unitFactor, origin, tile vectors,
/// bounds) that the header methods must set first.
/// </summary>
internal sealed class FillPatternImportForm : System.Windows.Forms.Form
{
    /// <summary>
    /// Upper limit for the dash cycle of the target being handled; it and minGridLength are
    /// recomputed from GetMaxGridLength and GetMinGridLength before each use rather than kept per
    /// pattern.
    /// </summary>
    private double maxGridLength;

    private double minGridLength;

    /// <summary>
    /// Set while reading a file when a marker line passes the resolved keyword test. It stays true
    /// for the rest of that file and is what enables the layout prompts in AddPattern.
    /// </summary>
    private bool isAutoCadFile;

    /// <summary>
    /// True once an arc drawn in a tile style has supplied the origin. This stops
    /// BuildPatternFromCurves from replacing the origin with the bounds corner or the tile-line
    /// intersection; ExportSelectedCurves clears it before each build.
    /// </summary>
    private bool originFromArc;

    /// <summary>
    /// Taken just before the converter starts. IsOutputReady accepts an output file only if it was
    /// written after this moment, so a file left by an earlier run is not imported.
    /// </summary>
    private System.DateTime launchTime;

    /// <summary>
    /// Last point list produced by tessellating an arc, ellipse or spline; each measuring or
    /// writing call overwrites it.
    /// </summary>
    private System.Collections.Generic.IList<Autodesk.Revit.DB.XYZ> tessellatedPoints;

    /// <summary>
    /// Reset to false at the start of BuildPatternFromCurves and read in its final checks, where
    /// true together with a page state of 1 or less ends the build with -3.
    /// </summary>
    private bool hasArcGrids;

    /// <summary>
    /// Point that all written coordinates are measured from, because AppendPoint subtracts it
    /// before scaling. It starts at zero in ExportSelectedCurves and is then replaced by an arc
    /// centre, by the tile-line intersection or by the lower corner of the bounds.
    /// </summary>
    private Autodesk.Revit.DB.XYZ origin;

    /// <summary>
    /// Holds the second distinct tile line as a vector (length times direction);
    /// BuildPatternFromCurves uses it with firstVector to set the tile and to reject nearly
    /// parallel pairs.
    /// </summary>
    private Autodesk.Revit.DB.XYZ secondVector;

    private Autodesk.Revit.DB.XYZ firstVector;

    /// <summary>
    /// Tile repeat vectors, written in output units at the end of every grid record; AppendLineGrid
    /// also compares line directions with tileV.
    /// </summary>
    private Autodesk.Revit.DB.XYZ tileU;

    private Autodesk.Revit.DB.XYZ tileV;

    /// <summary>
    /// Running bounding box of measured points, meaningful only once boundsEmpty is false.
    /// AppendHeader replaces both corners and sets boundsEmpty, so each build starts from an empty
    /// box.
    /// </summary>
    private SOLLELIX.RequestHandler.PlanePoint maxPoint = new SOLLELIX.RequestHandler.PlanePoint();

    private SOLLELIX.RequestHandler.PlanePoint minPoint = new SOLLELIX.RequestHandler.PlanePoint();

    private bool boundsEmpty;

    /// <summary>
    /// Multiplier from Revit feet to written units: 304.8 when metric (millimetres per foot) and 12
    /// otherwise (inches per foot). AppendHeader and AppendFileHeader set it, so one of them must
    /// run before any Append method that writes coordinates.
    /// </summary>
    private double unitFactor;

    /// <summary>
    /// Converter output file located by FindOutputFile: either the registry path or its
    /// local-application-data variant.
    /// </summary>
    private string outputFilePath;

    private string patternName;

    /// <summary>
    /// Pattern kind returned by the naming dialog and written after a resolved marker at the top of
    /// BuildPatternFromCurves; in the other naming modes it keeps its previous value.
    /// </summary>
    private string patternType;

    /// <summary>
    /// Workflow selector: an ItemState value cast to int, which the Load handler switches on.
    /// </summary>
    private int mode;

    /// <summary>
    /// Static, so it is shared by every instance. GetSelectedCurves clears it and CollectTileCurve
    /// fills it with lines drawn in a tile style, so BuildPatternFromCurves must run after
    /// GetSelectedCurves.
    /// </summary>
    internal static System.Collections.Generic.List<Autodesk.Revit.DB.Line> collectedLines = new System.Collections.Generic.List<Autodesk.Revit.DB.Line>();

    /// <summary>
    /// Collected tile lines with repeats removed. A line counts as a repeat when its vector matches
    /// an earlier one, or that vector reversed, within 0.001.
    /// </summary>
    internal static System.Collections.Generic.List<Autodesk.Revit.DB.Line> distinctLines = new System.Collections.Generic.List<Autodesk.Revit.DB.Line>();

    /// <summary>
    /// Backing table of the grid, rebuilt for every loaded file. Its column names are the same
    /// resolved keys used by the grid columns' DataPropertyName and by the cell lookups in the
    /// handlers.
    /// </summary>
    private System.Data.DataTable patternTable;

    private ProgressForm progress;

    /// <summary>
    /// Row background colours picked in the CellFormatting handler. The tests run in a fixed order:
    /// existing name, too large, too small, zero minimum, then valid.
    /// </summary>
    private System.Drawing.Color existingColor = System.Drawing.Color.AliceBlue;

    /// <summary>
    /// Parsed patterns in file order. A row's index column is its position here and in
    /// previewImages, because AddPattern appends to both in the same call.
    /// </summary>
    private System.Collections.Generic.List<Autodesk.Revit.DB.FillPattern> patterns;

    private System.Drawing.Color validColor = System.Drawing.Color.Honeydew;

    private System.Drawing.Color tooLargeColor = System.Drawing.Color.Beige;

    private System.Drawing.Color tooSmallColor = System.Drawing.Color.MistyRose;

    private System.Drawing.Color errorColor = System.Drawing.Color.Red;

    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.ImageList previewImages;

    private System.Windows.Forms.DataGridViewCheckBoxColumn importColumn;

    private System.Windows.Forms.DataGridViewTextBoxColumn lineCountColumn;

    private System.Windows.Forms.DataGridViewTextBoxColumn indexColumn;

    private System.Windows.Forms.DataGridViewTextBoxColumn unitsColumn;

    private System.Windows.Forms.DataGridViewTextBoxColumn targetColumn;

    private System.Windows.Forms.DataGridViewTextBoxColumn scaleColumn;

    private System.Windows.Forms.DataGridViewCheckBoxColumn validColumn;

    private System.Windows.Forms.Panel buttonPanel;

    private System.Windows.Forms.GroupBox headerGroup;

    private System.Windows.Forms.ToolTip toolTip;

    private System.Windows.Forms.Button selectNoneButton;

    private System.Windows.Forms.Button selectAllButton;

    private System.Windows.Forms.Button importButton;

    private System.Windows.Forms.Button closeButton;

    private System.Windows.Forms.PictureBox logoPicture;

    private System.Windows.Forms.SplitContainer splitContainer;

    private System.Windows.Forms.DataGridView patternView;

    private System.Windows.Forms.DataGridViewCheckBoxColumn existsColumn;

    private System.Windows.Forms.DataGridViewTextBoxColumn nameColumn;

    private System.Windows.Forms.DataGridViewTextBoxColumn descriptionColumn;

    private System.Windows.Forms.DataGridViewTextBoxColumn maxLengthColumn;

    private System.Windows.Forms.DataGridViewTextBoxColumn minLengthColumn;

    private System.Windows.Forms.DataGridViewTextBoxColumn previewColumn;

    /// <summary>
    /// Only stores the mode; the work happens in the Load handler, so the chosen workflow starts
    /// when the form is shown.
    /// </summary>
    internal FillPatternImportForm(int mode)
    {
        this.InitializeComponent();
        this.mode = mode;
    }

    /// <summary>
    /// Reports whether path holds fresh converter output. Status 1 means the file is missing; 2
    /// means it exists but was last written at or before launchTime; 0 (returned as true) means it
    /// was written after the launch. For example, a file last written before RunConverter set
    /// launchTime gives status 2 and false.
    /// </summary>
    private bool IsOutputReady(string path, out int status)
    {
        status = 0;
        System.IO.FileInfo file = new System.IO.FileInfo(path);
        if (file.Exists)
        {
            if (this.launchTime >= file.LastWriteTime)
            {
                status = 2;
            }
        }
        else
        {
            status = 1;
        }
        return status == 0;
    }

    private bool FindOutputFile()
    {
        // Looks up the output path in the selected install's profile under one registry value and
        // falls back to a second. A null or empty value counts as missing, and if both are missing
        // the search ends with false.
        this.outputFilePath = MainForm.ReadRegistryValue(MainForm.selectedInstall.GetProfile(), Resources2.ResolveString(1965917802));
        if (this.outputFilePath == string.Empty || this.outputFilePath == null)
        {
            this.outputFilePath = MainForm.ReadRegistryValue(MainForm.selectedInstall.GetProfile(), Resources2.ResolveString(1965917792));
            if (this.outputFilePath == string.Empty || this.outputFilePath == null)
            {
                return false;
            }
        }
        int status;
        if (this.IsOutputReady(this.outputFilePath, out status))
        {
            return true;
        }
        // If the stored path holds no fresh file, a resolved fragment of it is replaced by the
        // LocalApplicationData folder plus a resolved suffix, and that variant is tried. Only a
        // fresh file there updates outputFilePath.
        string localPath = this.outputFilePath.Replace(Resources2.ResolveString(1965917782), System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + Resources2.ResolveString(1965917759));
        if (this.IsOutputReady(localPath, out status))
        {
            this.outputFilePath = localPath;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Runs after the converter has exited. It loads the fresh output into the grid, then imports
    /// whichever rows are selected at that moment; with no fresh output the form closes.
    /// </summary>
    private void ImportOutput()
    {
        if (this.FindOutputFile())
        {
            this.LoadPatternFile(this.outputFilePath);
            this.ImportSelectedPatterns();
            return;
        }
        this.Close();
    }

    private void FillPatternImportForm_Load(object sender, System.EventArgs e)
    {
        System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture(Resources2.ResolveString(1965917725));
        // Default work file in the application data folder; the pattern-edit branch swaps in a
        // different file name.
        MainForm.workFilePath = MainForm.appDataFolder + Resources2.ResolveString(1965917713);
        if (SOLLELIX.App.IsFirstImport)
        {
            SOLLELIX.App.IsFirstImport = false;
        }
        // A fresh list on each load; if it is still empty after the switch, the form closes at the
        // end.
        this.patterns = new System.Collections.Generic.List<Autodesk.Revit.DB.FillPattern>();
        switch (this.mode)
        {
            // Converter modes launch the tool, wait for it and import its fresh output. Without an
            // input file, Quote(string.Empty) still passes an empty quoted argument.
            case (int)ItemState.RunHatchKit:
                this.RunConverter(MainForm.selectedInstall.GetExecutablePath(), string.Empty, string.Empty, true, true);
                this.ImportOutput();
                break;
            case (int)ItemState.OpenSchemes:
                this.RunConverter(MainForm.selectedInstall.GetExecutablePath(), string.Empty, Resources2.ResolveString(1965917945), true, true);
                this.ImportOutput();
                break;
            // Both curve modes first write the selected curves to the work file and skip the
            // converter when that fails, for example when the name prompt is cancelled or
            // BuildPatternFromCurves returns a negative code. plainArguments is the inverse of
            // AutoRotate, so with AutoRotate on the converter may receive an extra resolved
            // argument.
            case (int)ItemState.EditFromLines:
                if (this.ExportSelectedCurves(MainForm.workFilePath))
                {
                    this.RunConverter(MainForm.selectedInstall.GetExecutablePath(), MainForm.workFilePath, Resources2.ResolveString(1965917936), true, !SOLLELIX.App.AutoRotate);
                    this.ImportOutput();
                }
                break;
            case (int)ItemState.PatternFromLines:
                if (this.ExportSelectedCurves(MainForm.workFilePath))
                {
                    this.RunConverter(MainForm.selectedInstall.GetExecutablePath(), MainForm.workFilePath, Resources2.ResolveString(1965917927), true, !SOLLELIX.App.AutoRotate);
                    this.ImportOutput();
                }
                break;
            // Writes the pattern held in MainForm.pattern to its own work file in the current unit
            // system, then hands it to the converter with the same option as the edit-from-lines
            // mode.
            case (int)ItemState.EditInHatchKit:
                MainForm.workFilePath = MainForm.appDataFolder + Resources2.ResolveString(1965917918);
                if (this.ExportPattern(MainForm.workFilePath, MainForm.pattern, SOLLELIX.App.UseMetric))
                {
                    this.RunConverter(MainForm.selectedInstall.GetExecutablePath(), MainForm.workFilePath, Resources2.ResolveString(1965917936), true, true);
                    this.ImportOutput();
                }
                break;
            // Import only fills the grid; the user then chooses rows and presses Import. A
            // cancelled dialog leaves FileName empty, and the form closes.
            case (int)ItemState.Import:
                System.Windows.Forms.OpenFileDialog openDialog = new System.Windows.Forms.OpenFileDialog();
                openDialog.Filter = Resources2.ResolveString(1965917889);
                openDialog.FilterIndex = 1;
                openDialog.Title = Resources2.ResolveString(1965917850);
                openDialog.ShowDialog();
                if (openDialog.FileName != string.Empty)
                {
                    this.LoadPatternFile(openDialog.FileName);
                }
                else
                {
                    this.Close();
                }
                openDialog.Dispose();
                break;
            // Export never fills the grid: it writes the preview window's selected patterns and
            // then closes.
            case (int)ItemState.Export:
                System.Windows.Forms.SaveFileDialog saveDialog = new System.Windows.Forms.SaveFileDialog();
                saveDialog.Filter = Resources2.ResolveString(1965918075);
                saveDialog.Title = Resources2.ResolveString(1965918203);
                saveDialog.FilterIndex = SOLLELIX.App.ExportFilterIndex;
                // Default file name is the first selected row's name. With more rows, the count of
                // the others is added between two resolved strings, so three selected rows add the
                // number 2.
                if (SOLLELIX.App.PreviewWindow.patternGrid.SelectedRows.Count > 0)
                {
                    saveDialog.FileName = SOLLELIX.App.PreviewWindow.patternGrid.SelectedRows[0].Cells[Resources2.ResolveString(1965918147)].Value.ToString();
                }
                int selectedCount = SOLLELIX.App.PreviewWindow.patternGrid.SelectedRows.Count;
                if (selectedCount > 1)
                {
                    saveDialog.FileName = saveDialog.FileName + Resources2.ResolveString(1965918133) + (selectedCount - 1).ToString() + Resources2.ResolveString(1965918124);
                }
                if (saveDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK && saveDialog.FileName != string.Empty)
                {
                    // The filter index picks the format. Index 1 writes (metric false, CAD false),
                    // 2 writes (true, false), 3 writes (false, true) and 4 writes (true, true).
                    // The chosen index is stored so the next export starts on it.
                    if (saveDialog.FilterIndex == 1)
                    {
                        this.ExportSelectedPatterns(saveDialog.FileName, false, false);
                    }
                    else if (saveDialog.FilterIndex == 2)
                    {
                        this.ExportSelectedPatterns(saveDialog.FileName, true, false);
                    }
                    else if (saveDialog.FilterIndex == 3)
                    {
                        this.ExportSelectedPatterns(saveDialog.FileName, false, true);
                    }
                    else if (saveDialog.FilterIndex == 4)
                    {
                        this.ExportSelectedPatterns(saveDialog.FileName, true, true);
                    }
                    SOLLELIX.App.ExportFilterIndex = saveDialog.FilterIndex;
                }
                saveDialog.Dispose();
                this.Close();
                break;
        }
        // Patterns were loaded: the logo is raised above the panel, the splitter is placed, the
        // form is sized to the grid and every row is selected, so a plain Import imports all of
        // them.
        if (this.patterns.Count > 0)
        {
            this.logoPicture.BringToFront();
            this.Form_Resize(this, e);
            this.FitWidth();
            this.patternView.SelectAll();
            return;
        }
        this.Close();
    }

    /// <summary>
    /// Wraps text between two copies of one resolved string; used for the input path argument.
    /// </summary>
    private string Quote(string text)
    {
        return Resources2.ResolveString(1965918116) + text + Resources2.ResolveString(1965918116);
    }

    /// <summary>
    /// Starts the external converter at exePath and, when waitForExit is true, blocks until it
    /// exits. launchTime is taken before the start so IsOutputReady can tell new output from old.
    /// </summary>
    private void RunConverter(string exePath, string inputPath, string option, bool waitForExit, bool plainArguments)
    {
        MainForm.Log(string.Empty);
        MainForm.Log(Resources2.ResolveString(1965918108) + exePath);
        MainForm.Log(Resources2.ResolveString(1965918093) + inputPath);
        MainForm.Log(Resources2.ResolveString(1965917310) + option);
        MainForm.Log(Resources2.ResolveString(1965917294) + waitForExit.ToString());
        MainForm.Log(Resources2.ResolveString(1965917277) + plainArguments.ToString());
        this.launchTime = System.DateTime.Now;
        System.Diagnostics.ProcessStartInfo startInfo;
        // In page state 1 the process runs through the shell with a resolved verb and only the
        // quoted input path. Otherwise it starts directly with the quoted path, a resolved
        // separator and the option. When plainArguments is false and no preview window is open, a
        // further resolved suffix is added.
        if (MainForm.pageState == (PatternState)1)
        {
            startInfo = new System.Diagnostics.ProcessStartInfo(exePath, this.Quote(inputPath));
            startInfo.UseShellExecute = true;
            startInfo.CreateNoWindow = true;
            startInfo.Verb = Resources2.ResolveString(1965917261);
        }
        else
        {
            if (plainArguments)
            {
                startInfo = new System.Diagnostics.ProcessStartInfo(exePath, this.Quote(inputPath) + Resources2.ResolveString(1965917249) + option);
            }
            else
            {
                if (SOLLELIX.App.IsPreviewOpen)
                {
                    startInfo = new System.Diagnostics.ProcessStartInfo(exePath, this.Quote(inputPath) + Resources2.ResolveString(1965917249) + option);
                }
                else
                {
                    startInfo = new System.Diagnostics.ProcessStartInfo(exePath, this.Quote(inputPath) + Resources2.ResolveString(1965917249) + option + Resources2.ResolveString(1965917241));
                }
            }
            startInfo.UseShellExecute = false;
            startInfo.CreateNoWindow = true;
        }
        System.Diagnostics.Process process = new System.Diagnostics.Process();
        process.StartInfo = startInfo;
        try
        {
            process.Start();
            if (waitForExit)
            {
                process.WaitForExit();
            }
        }
        catch (System.Exception ex)
        {
            // A failed start or wait shows the command line and the message, then closes the form;
            // the process object is disposed either way.
            Autodesk.Revit.UI.TaskDialog.Show(Resources2.ResolveString(1965917231), exePath + startInfo.Arguments + Resources2.ResolveString(1965917212) + ex.Message);
            this.Close();
        }
        process.Dispose();
    }

    /// <summary>
    /// Turns comma-separated grid lines into FillGrids on pattern and reports the longest and
    /// shortest total dash cycle among grids that have dashes. The fields are angle in degrees,
    /// origin X, origin Y, shift, offset, then dash and gap lengths, so each line needs at least
    /// five numbers. All lengths are scaled to Revit's internal feet. A field that fails to parse
    /// shows a dialog naming the pattern and line, and the method returns false before
    /// SetFillGrids, leaving the pattern without grids.
    /// </summary>
    internal static bool ParsePatternGrids(Autodesk.Revit.DB.FillPattern pattern, string name, string units, System.Collections.Generic.List<string> lines, out double maxLength, out double minLength)
    {
        System.Collections.Generic.List<double> values;
        Autodesk.Revit.DB.FillGrid grid;
        double factor;
        int index;
        double totalLength;
        double value;
        double parsed = 0d;
        // One resolved units string selects 1/304.8 (millimetres to feet); every other value
        // selects 1/12 (inches to feet).
        if (units.ToUpper() == Resources2.ResolveString(1965917204))
        {
            factor = 0.0032808398950131237;
        }
        else
        {
            factor = 0.08333333333333333;
        }
        System.Collections.Generic.List<Autodesk.Revit.DB.FillGrid> grids = new System.Collections.Generic.List<Autodesk.Revit.DB.FillGrid>();
        maxLength = 0d;
        // Starts at 1e300 so the first cycle replaces it. If no grid has dashes, it stays at 1e300
        // and maxLength stays 0.
        minLength = 1e+300;
        foreach (string line in lines)
        {
            values = new System.Collections.Generic.List<double>();
            string[] parts = line.Split(new char[]
            {
                ','
            });
            bool valid = true;
            foreach (string part in parts)
            {
                // Once a field fails, valid stays false, but the loop keeps adding values; the
                // result is checked once per line.
                valid = (valid && double.TryParse(part, out parsed));
                values.Add(parsed);
            }
            if (valid)
            {
                grid = new Autodesk.Revit.DB.FillGrid();
                // Example with inch units: '0,0,0,0,6,3,-3' gives angle 0, origin (0,0), shift 0,
                // offset 0.5 ft and two segments of 0.25 ft each, so the total cycle is 0.5 ft.
                grid.Origin = new Autodesk.Revit.DB.UV(values[1] * factor, values[2] * factor);
                grid.Offset = values[4] * factor;
                grid.Angle = SOLLELIX.RequestHandler.ToRadians(values[0]);
                grid.Shift = values[3] * factor;
                System.Collections.Generic.List<double> segments = new System.Collections.Generic.List<double>();
                if (values.Count > 5)
                {
                    totalLength = 0d;
                    for (index = 5; index < values.Count; index++)
                    {
                        value = values[index];
                        // A leading negative entry is a gap before the first dash. It is appended
                        // to the end of values, and the loop still reaches it because the bound
                        // reads values.Count on each pass. The origin is moved along the grid
                        // angle by the gap's length. Example at angle 0 with origin X 0 and
                        // entries -2, 4: origin U becomes 2 times factor, and the segments become
                        // 4 and 2 times factor.
                        if (value < 0d && index == 5)
                        {
                            grid.Origin = new Autodesk.Revit.DB.UV(factor * (values[1] - value * SOLLELIX.RequestHandler.CosineSnapped(grid.Angle)), factor * (values[2] - value * SOLLELIX.RequestHandler.SineSnapped(grid.Angle)));
                            values.Add(values[index]);
                        }
                        else
                        {
                            // Signs are dropped here, so dashes and gaps are told apart only by
                            // their position in the list.
                            double segment = SOLLELIX.RequestHandler.AbsoluteValue(value) * factor;
                            totalLength += segment;
                            segments.Add(segment);
                        }
                    }
                    // Only grids with dash entries update the range; continuous grids, which have
                    // five fields, leave both values unchanged.
                    maxLength = SOLLELIX.RequestHandler.MaxOf(maxLength, totalLength);
                    minLength = SOLLELIX.RequestHandler.MinOf(minLength, totalLength);
                }
                grid.SetSegments(segments);
                grids.Add(grid);
            }
            else
            {
                Autodesk.Revit.UI.TaskDialog.Show(Resources2.ResolveString(1965917195), Resources2.ResolveString(1965917431) + name + Resources2.ResolveString(1965917404) + line);
                return false;
            }
        }
        pattern.SetFillGrids(grids);
        return true;
    }

    /// <summary>
    /// Adds one parsed pattern to the list, the preview images and the table. It returns false only
    /// when the user declines a layout prompt, which happens before anything is added. layoutCheck
    /// is the product computed in LoadPatternFile: marker 1, longest run 3 and angle sign -1 give
    /// -3, which triggers the second prompt, while 1 × 3 × 1 = 3 triggers the first. Both prompts
    /// appear only for files flagged by isAutoCadFile.
    /// </summary>
    private bool AddPattern(string name, string description, Autodesk.Revit.DB.FillPatternTarget target, string units, System.Collections.Generic.List<string> gridLines, int index, int layoutCheck)
    {
        if (this.isAutoCadFile)
        {
            if (layoutCheck > 1)
            {
                string message = Resources2.ResolveString(1965917396) + System.Environment.NewLine + Resources2.ResolveString(1965917328) + layoutCheck.ToString() + Resources2.ResolveString(1965917544) + System.Environment.NewLine + Resources2.ResolveString(1965917500) + System.Environment.NewLine + System.Environment.NewLine + Resources2.ResolveString(1965917637) + System.Environment.NewLine + Resources2.ResolveString(1965917574) + this.Text + System.Environment.NewLine + System.Environment.NewLine + Resources2.ResolveString(1965916768);
                if (Autodesk.Revit.UI.TaskDialog.Show(name, message, Autodesk.Revit.UI.TaskDialogCommonButtons.Yes | Autodesk.Revit.UI.TaskDialogCommonButtons.No) == Autodesk.Revit.UI.TaskDialogResult.No)
                {
                    return false;
                }
            }
            else
            {
                if (layoutCheck < -1)
                {
                    string message = Resources2.ResolveString(1965916746) + name + Resources2.ResolveString(1965916719) + System.Environment.NewLine + Resources2.ResolveString(1965916711) + System.Environment.NewLine + Resources2.ResolveString(1965916854) + System.Environment.NewLine + System.Environment.NewLine + Resources2.ResolveString(1965916805) + System.Environment.NewLine + this.Text + System.Environment.NewLine + System.Environment.NewLine + Resources2.ResolveString(1965916768);
                    if (Autodesk.Revit.UI.TaskDialog.Show(name, message, Autodesk.Revit.UI.TaskDialogCommonButtons.Yes | Autodesk.Revit.UI.TaskDialogCommonButtons.No) == Autodesk.Revit.UI.TaskDialogResult.No)
                    {
                        return false;
                    }
                }
            }
        }
        // The progress bar's colour marks the stage: blue while parsing, red while checking the
        // document, and green once the preview is drawn.
        this.progress.messageText.Text = Resources2.ResolveString(1965916995) + name;
        this.progress.progressBar.ForeColor = System.Drawing.Color.Blue;
        this.progress.Refresh();
        System.Drawing.Color background = System.Drawing.Color.White;
        System.Data.DataRow row = this.patternTable.NewRow();
        Autodesk.Revit.DB.FillPattern pattern = new Autodesk.Revit.DB.FillPattern(name, target, SOLLELIX.App.HostOrientation);
        double maxLength;
        double minLength;
        // A parse failure still adds the pattern and its row, with the valid column false and no
        // grids.
        bool parsed = FillPatternImportForm.ParsePatternGrids(pattern, name, units, gridLines, out maxLength, out minLength);
        this.progress.progressBar.ForeColor = System.Drawing.Color.Red;
        this.progress.Refresh();
        this.patterns.Add(pattern);
        // The import column defaults to true only when no pattern with this name and target exists
        // yet; the exists column holds the opposite value.
        Autodesk.Revit.DB.FillPatternElement existing = Autodesk.Revit.DB.FillPatternElement.GetFillPatternElementByName(SOLLELIX.App.CurrentDocument, target, name);
        // index is a local copy, so the post-increment only affects the preview text below, which
        // gets index + 1; the caller keeps its own count.
        row[Resources2.ResolveString(1965916980)] = index++;
        row[Resources2.ResolveString(1965918147)] = name;
        row[Resources2.ResolveString(1965916965)] = description;
        row[Resources2.ResolveString(1965916948)] = (existing == null);
        row[Resources2.ResolveString(1965916933)] = (existing != null);
        row[Resources2.ResolveString(1965917170)] = target.ToString();
        row[Resources2.ResolveString(1965917156)] = units;
        row[Resources2.ResolveString(1965917141)] = gridLines.Count;
        row[Resources2.ResolveString(1965917126)] = parsed;
        row[Resources2.ResolveString(1965917108)] = maxLength;
        row[Resources2.ResolveString(1965917091)] = minLength;
        // The preview cell needs a non-null value for PatternView_CellPainting to draw it; the
        // image itself is chosen by the index column.
        row[Resources2.ResolveString(1965917074)] = index.ToString();
        this.maxGridLength = FillPatternImportForm.GetMaxGridLength(target.ToString());
        this.minGridLength = FillPatternImportForm.GetMinGridLength(target.ToString());
        // Suggested scale. A cycle longer than the target's maximum is shrunk to fit: maximum 1 ft
        // and longest cycle 4 ft give 0.25. Otherwise a cycle shorter than the minimum is
        // enlarged: minimum 0.01 and shortest 0.005 give 2. Otherwise the scale is 1. Patterns
        // without dashes keep minLength at 1e300 and are never enlarged.
        if (maxLength > this.maxGridLength)
        {
            row[Resources2.ResolveString(1965917058)] = this.maxGridLength / maxLength;
        }
        else
        {
            if (minLength < this.minGridLength)
            {
                row[Resources2.ResolveString(1965917058)] = this.minGridLength / minLength;
            }
            else
            {
                row[Resources2.ResolveString(1965917058)] = 1d;
            }
        }
        string previewError = string.Empty;
        // Draws a 100 by 75 preview, the ImageList's image size; the image's position in the list
        // matches the pattern's index.
        this.previewImages.Images.Add(SOLLELIX.RequestHandler.RenderPatternImage(pattern, 100, 75, 1d, 5000, false, SOLLELIX.App.UseMetric, background, ref previewError, true));
        this.progress.progressBar.ForeColor = System.Drawing.Color.Green;
        this.progress.Refresh();
        // gridLines is the caller's list and is reused for the next pattern, so clearing it here
        // is what empties it between patterns.
        gridLines.Clear();
        this.patternTable.Rows.Add(row);
        this.patternTable.AcceptChanges();
        return true;
    }

    /// <summary>
    /// Builds the grid's backing table. Each column name is a resolved key that AddPattern writes
    /// through and a grid column binds to via DataPropertyName, so adding or renaming a column
    /// means changing all three places. Columns without a type hold strings.
    /// </summary>
    private System.Data.DataTable CreatePatternTable()
    {
        this.patternTable = new System.Data.DataTable();
        this.patternTable.Columns.Add(Resources2.ResolveString(1965916948), typeof(bool));
        this.patternTable.Columns.Add(Resources2.ResolveString(1965916933), typeof(bool));
        this.patternTable.Columns.Add(Resources2.ResolveString(1965916980), typeof(int));
        this.patternTable.Columns.Add(Resources2.ResolveString(1965918147));
        this.patternTable.Columns.Add(Resources2.ResolveString(1965916965));
        this.patternTable.Columns.Add(Resources2.ResolveString(1965917170));
        this.patternTable.Columns.Add(Resources2.ResolveString(1965917156));
        this.patternTable.Columns.Add(Resources2.ResolveString(1965917141), typeof(int));
        this.patternTable.Columns.Add(Resources2.ResolveString(1965917058), typeof(double));
        this.patternTable.Columns.Add(Resources2.ResolveString(1965917126), typeof(bool));
        this.patternTable.Columns.Add(Resources2.ResolveString(1965917108), typeof(double));
        this.patternTable.Columns.Add(Resources2.ResolveString(1965917091), typeof(double));
        this.patternTable.Columns.Add(Resources2.ResolveString(1965917074));
        return this.patternTable;
    }

    /// <summary>
    /// Reads a pattern file into the grid in one pass, treating each line as a header, a marker
    /// line or a grid record. A header ends the pattern before it, which is passed to AddPattern
    /// with its gathered grid lines; units and target set by marker lines carry over to later
    /// patterns. The last pattern is added after the loop. Any exception shows a dialog and closes
    /// the form, and the progress window is closed in every case.
    /// </summary>
    private void LoadPatternFile(string path)
    {
        this.progress = new ProgressForm();
        this.progress.progressBar.Value = 0;
        this.Text = path;
        this.progress.Show();
        this.patterns.Clear();
        this.patternView.DataSource = this.CreatePatternTable();
        string line = string.Empty;
        int position = 0;
        int patternIndex = 0;
        string name = string.Empty;
        int runLength = 0;
        int longestRun = 0;
        int angleSign = 0;
        string description = string.Empty;
        // Defaults from the App settings apply until a marker line overrides them.
        string units = SOLLELIX.App.Units;
        this.isAutoCadFile = false;
        Autodesk.Revit.DB.FillPatternTarget target = SOLLELIX.App.PatternTarget;
        System.Collections.Generic.List<string> gridLines = new System.Collections.Generic.List<string>();
        int hatchKitMarker = 0;
        string firstAngle = string.Empty;
        try
        {
            this.previewImages.Images.Clear();
            // The file is read once just to count lines for the progress bar; with 4 lines the bar
            // moves to 25, 50, 75 and 100.
            int lineCount = System.Linq.Enumerable.Count<string>(System.IO.File.ReadLines(path));
            int progressSum = 0;
            using (System.IO.StreamReader reader = System.IO.File.OpenText(path))
            {
                while ((line = reader.ReadLine()) != null)
                {
                    progressSum += 100;
                    this.progress.progressBar.Value = progressSum / lineCount;
                    // Text from an ASCII SUB (Ctrl-Z) character onwards is dropped, so a trailing
                    // end-of-file mark is not read as data.
                    int endMarker = line.IndexOf('\u001A');
                    if (endMarker >= 0)
                    {
                        line = line.Substring(0, endMarker);
                    }
                    if (line.Trim() != string.Empty)
                    {
                        line = line.Trim();
                        // Header line: the name and description are split at the first resolved
                        // separator, the same separator that AppendHeader and AppendPattern write
                        // between them.
                        if (line.Substring(0, 1) == Resources2.ResolveString(1965916275))
                        {
                            line = line.Substring(1);
                            // The run lengths and angle sign are reset only after the previous
                            // pattern has been added with them. patternIndex advances only when
                            // AddPattern accepted the pattern, so it stays equal to
                            // patterns.Count.
                            if (name != string.Empty)
                            {
                                if (this.AddPattern(name, description, target, units, gridLines, patternIndex, hatchKitMarker * longestRun * angleSign))
                                {
                                    patternIndex++;
                                }
                                // In page state 1 only the first pattern is read; the break leaves
                                // line non-null, so the final AddPattern after the loop is
                                // skipped.
                                if (MainForm.pageState == (PatternState)1)
                                {
                                    break;
                                }
                            }
                            runLength = 0;
                            longestRun = 0;
                            angleSign = 0;
                            if (line.Contains(Resources2.ResolveString(1965916267)))
                            {
                                position = line.IndexOf(Resources2.ResolveString(1965916267));
                                name = line.Substring(0, position).Trim();
                                description = line.Substring(position + 1).Trim();
                            }
                            else
                            {
                                name = line;
                                description = string.Empty;
                            }
                        }
                        else if (line.Substring(0, 1) == Resources2.ResolveString(1965916259))
                        {
                            // Marker line: it closes the current run of grid lines and records the
                            // longest run so far. It may also set units or target from the text
                            // after a resolved separator, flag the hatch-tool marker, or flag the
                            // file for the layout prompts.
                            if (runLength > longestRun)
                            {
                                longestRun = runLength;
                            }
                            if (line.ToUpper().Contains(Resources2.ResolveString(1965916251)))
                            {
                                if (line.ToUpper().Contains(Resources2.ResolveString(1965916242)))
                                {
                                    position = line.IndexOf(Resources2.ResolveString(1965916230));
                                    units = line.Substring(position + 1).Trim();
                                }
                                else if (line.ToUpper().Contains(Resources2.ResolveString(1965916222)))
                                {
                                    position = line.IndexOf(Resources2.ResolveString(1965916230));
                                    target = MainForm.TextToTarget(line.Substring(position + 1).Trim());
                                }
                            }
                            else if (line.Contains(Resources2.ResolveString(1965916211)))
                            {
                                // Matched on the same resolved string that AppendLineGrid writes
                                // before each record; once set, hatchKitMarker stays 1 for the
                                // rest of the file.
                                hatchKitMarker = 1;
                            }
                            else if (!line.ToLower().Contains(Resources2.ResolveString(1965916200)) && !line.ToLower().Contains(Resources2.ResolveString(1965916184)) && !line.ToLower().Contains(Resources2.ResolveString(1965916170)) && line.ToLower().Contains(Resources2.ResolveString(1965916406)))
                            {
                                this.isAutoCadFile = true;
                            }
                            runLength = 0;
                        }
                        else
                        {
                            // Grid record: angleSign becomes 1 on a run's first line and -1 when
                            // the second line's text before the first resolved separator, its
                            // angle field, differs from the first line's. For example, angle 0
                            // followed by angle 90 gives -1.
                            runLength++;
                            if (runLength == 1)
                            {
                                position = line.IndexOf(Resources2.ResolveString(1965916267));
                                if (position > 0)
                                {
                                    firstAngle = line.Substring(0, position).Trim();
                                }
                                else
                                {
                                    firstAngle = string.Empty;
                                }
                                angleSign = 1;
                            }
                            else if (runLength == 2)
                            {
                                position = line.IndexOf(Resources2.ResolveString(1965916267));
                                if (position > 0 && firstAngle != line.Substring(0, position).Trim())
                                {
                                    angleSign = -1;
                                }
                            }
                            gridLines.Add(line);
                        }
                    }
                }
                // the last pattern, unless the loop stopped at the header of the next one
                if (line == null)
                {
                    this.AddPattern(name, description, target, units, gridLines, patternIndex, hatchKitMarker * longestRun * angleSign);
                }
            }
        }
        catch (System.Exception ex)
        {
            Autodesk.Revit.UI.TaskDialog.Show(Resources2.ResolveString(1965916391), Resources2.ResolveString(1965916368) + ex.Message);
            this.Close();
        }
        this.progress.progressBar.Value = 100;
        this.progress.Close();
    }

    /// <summary>
    /// Deletes one element and throws when Revit reports that nothing was deleted. Document.Delete
    /// needs an open transaction, which the caller must provide.
    /// </summary>
    internal static void DeleteElement(Autodesk.Revit.DB.Document document, Autodesk.Revit.DB.Element element)
    {
        Autodesk.Revit.DB.ElementId elementId = element.Id;
        System.Collections.Generic.ICollection<Autodesk.Revit.DB.ElementId> deleted = document.Delete(elementId);
        if (deleted.Count == 0)
        {
            throw new System.Exception(Resources2.ResolveString(1965916354));
        }
    }

    /// <summary>
    /// Writes each selected row's pattern into the current document. The row's index column picks
    /// the FillPattern, whose name is replaced with the edited cell and whose grids are scaled in
    /// place by the scale column. A reserved name, a pattern with no grids or an empty name is
    /// reported and skipped; an existing name brings up a replace question. The form closes at the
    /// end unless some row was rejected or declined.
    /// </summary>
    private void ImportSelectedPatterns()
    {
        bool closeForm = true;
        for (int rowIndex = 0; rowIndex < this.patternView.Rows.Count; rowIndex++)
        {
            if (this.patternView.Rows[rowIndex].Selected)
            {
                System.Data.DataRow row = ((System.Data.DataRowView)this.patternView.Rows[rowIndex].DataBoundItem).Row;
                int patternIndex = (int)row[Resources2.ResolveString(1965916980)];
                Autodesk.Revit.DB.FillPattern pattern = this.patterns[patternIndex];
                pattern.Name = (string)row[Resources2.ResolveString(1965918147)];
                double scale = (double)row[Resources2.ResolveString(1965917058)];
                // The scale applies to origin, offset, shift and each dash, so 0.5 turns a 0.2 ft
                // offset into 0.1. Values within 1e-8 of 1 leave the grids untouched. The stored
                // pattern itself changes, so the scale stays applied to that object.
                if (SOLLELIX.RequestHandler.AbsoluteValue(scale - 1d) > 1E-08)
                {
                    for (int gridIndex = 0; gridIndex < pattern.GridCount; gridIndex++)
                    {
                        Autodesk.Revit.DB.FillGrid grid = pattern.GetFillGrid(gridIndex);
                        grid.Origin = scale * grid.Origin;
                        grid.Offset = scale * grid.Offset;
                        grid.Shift = scale * grid.Shift;
                        System.Collections.Generic.IList<double> segments = grid.GetSegments();
                        for (int segmentIndex = 0; segmentIndex < segments.Count; segmentIndex++)
                        {
                            segments[segmentIndex] = scale * segments[segmentIndex];
                        }
                        grid.SetSegments(segments);
                        pattern.SetFillGrid(gridIndex, grid);
                    }
                }
                this.maxGridLength = FillPatternImportForm.GetMaxGridLength(pattern.Target.ToString());
                this.minGridLength = FillPatternImportForm.GetMinGridLength(pattern.Target.ToString());
                if (pattern.Name.ToUpper() == Resources2.ResolveString(1965916301))
                {
                    Autodesk.Revit.UI.TaskDialog.Show(Resources2.ResolveString(1965916289), Resources2.ResolveString(1965916511));
                    closeForm = false;
                }
                else
                {
                    if (pattern.GridCount <= 0)
                    {
                        Autodesk.Revit.UI.TaskDialog.Show(Resources2.ResolveString(1965916474), pattern.Name + Resources2.ResolveString(1965916442));
                        closeForm = false;
                    }
                    else
                    {
                        if (pattern.Name == string.Empty)
                        {
                            Autodesk.Revit.UI.TaskDialog.Show(Resources2.ResolveString(1965916425), Resources2.ResolveString(1965916662));
                            closeForm = false;
                        }
                        else
                        {
                            Autodesk.Revit.DB.FillPatternElement existing = Autodesk.Revit.DB.FillPatternElement.GetFillPatternElementByName(SOLLELIX.App.CurrentDocument, pattern.Target, pattern.Name);
                            // A new name is created inside a transaction, as Revit requires for
                            // document changes, and remembered in App so the preview can select it
                            // again.
                            if (existing == null)
                            {
                                using (Autodesk.Revit.DB.Transaction createTransaction = new Autodesk.Revit.DB.Transaction(SOLLELIX.App.CurrentDocument))
                                {
                                    createTransaction.SetName(Resources2.ResolveString(1965916636) + pattern.Name);
                                    createTransaction.Start();
                                    Autodesk.Revit.DB.FillPatternElement.Create(SOLLELIX.App.CurrentDocument, pattern);
                                    createTransaction.Commit();
                                }
                                SOLLELIX.App.ReselectPatternName = pattern.Name;
                                SOLLELIX.App.ReselectPatternTarget = pattern.Target.ToString();
                            }
                            else
                            {
                                string question = pattern.Target.ToString() + Resources2.ResolveString(1965916617) + pattern.Name + Resources2.ResolveString(1965916595);
                                // Yes replaces the existing element's pattern in its own
                                // transaction. No skips this row and keeps the form open. Cancel
                                // stops the loop, leaving closeForm as the earlier rows set it.
                                Autodesk.Revit.UI.TaskDialogResult answer = Autodesk.Revit.UI.TaskDialog.Show(Resources2.ResolveString(1965916559), question, Autodesk.Revit.UI.TaskDialogCommonButtons.Yes | Autodesk.Revit.UI.TaskDialogCommonButtons.No | Autodesk.Revit.UI.TaskDialogCommonButtons.Cancel);
                                if (answer == Autodesk.Revit.UI.TaskDialogResult.Yes)
                                {
                                    using (Autodesk.Revit.DB.Transaction replaceTransaction = new Autodesk.Revit.DB.Transaction(SOLLELIX.App.CurrentDocument))
                                    {
                                        replaceTransaction.SetName(Resources2.ResolveString(1965923953) + pattern.Name);
                                        replaceTransaction.Start();
                                        existing.SetFillPattern(pattern);
                                        replaceTransaction.Commit();
                                    }
                                    SOLLELIX.App.ReselectPatternName = pattern.Name;
                                    SOLLELIX.App.ReselectPatternTarget = pattern.Target.ToString();
                                }
                                else
                                {
                                    if (answer == Autodesk.Revit.UI.TaskDialogResult.Cancel)
                                    {
                                        break;
                                    }
                                    if (answer == Autodesk.Revit.UI.TaskDialogResult.No)
                                    {
                                        closeForm = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        if (closeForm)
        {
            this.Close();
        }
    }

    /// <summary>
    /// Imports the rows currently selected in the grid.
    /// </summary>
    private void ImportButton_Click(object sender, System.EventArgs e)
    {
        this.ImportSelectedPatterns();
    }

    /// <summary>
    /// Ticks the hidden import column and selects every row; EndEdit commits the checkbox values
    /// before FitWidth resizes the form. Import itself follows the row selection, not the ticks.
    /// </summary>
    private void SelectAllButton_Click(object sender, System.EventArgs e)
    {
        for (int rowIndex = 0; rowIndex < this.patternView.RowCount; rowIndex++)
        {
            this.patternView.Rows[rowIndex].Cells[Resources2.ResolveString(1965916948)].Value = true;
            this.patternView.Rows[rowIndex].Selected = true;
        }
        this.patternView.EndEdit();
        this.FitWidth();
    }

    /// <summary>
    /// Clears every tick and row selection; a following Import then imports nothing and closes the
    /// form.
    /// </summary>
    private void SelectNoneButton_Click(object sender, System.EventArgs e)
    {
        for (int rowIndex = 0; rowIndex < this.patternView.RowCount; rowIndex++)
        {
            this.patternView.Rows[rowIndex].Cells[Resources2.ResolveString(1965916948)].Value = false;
            this.patternView.Rows[rowIndex].Selected = false;
        }
        this.patternView.EndEdit();
        this.FitWidth();
    }

    internal static double GetMinGridLength(string target)
    {
        double divisor = System.Convert.ToDouble(Resources2.ResolveString(1965923933));
        if (target.ToUpper() == Resources2.ResolveString(1965923922))
        {
            return System.Convert.ToDouble(Resources2.ResolveString(1965923910)) / divisor;
        }
        return System.Convert.ToDouble(Resources2.ResolveString(1965923900)) / divisor;
    }

    /// <summary>
    /// Largest allowed dash cycle, read the same way as GetMinGridLength but from its own pair of
    /// resolved numbers.
    /// </summary>
    internal static double GetMaxGridLength(string target)
    {
        double divisor = System.Convert.ToDouble(Resources2.ResolveString(1965923933));
        if (target.ToUpper() == Resources2.ResolveString(1965923922))
        {
            return System.Convert.ToDouble(Resources2.ResolveString(1965923888)) / divisor;
        }
        return System.Convert.ToDouble(Resources2.ResolveString(1965923876)) / divisor;
    }

    /// <summary>
    /// Draws the preview column as an image. Cells with no value and cells of other columns keep
    /// the default painting; the picture comes from previewImages at the row's index column. An
    /// index outside 0 to RowCount-1 leaves Handled false, so the cell's text is drawn instead.
    /// </summary>
    private void PatternView_CellPainting(object sender, System.Windows.Forms.DataGridViewCellPaintingEventArgs e)
    {
        if (e.RowIndex == -1 && e.ColumnIndex == 0)
        {
            return;
        }
        if (e.Value == null)
        {
            return;
        }
        if (this.patternView.Columns[e.ColumnIndex].Name != Resources2.ResolveString(1965917074))
        {
            return;
        }
        if (e.RowIndex > -1)
        {
            e.PaintBackground(e.ClipBounds, false);
            int imageIndex = (int)this.patternView.Rows[e.RowIndex].Cells[Resources2.ResolveString(1965916980)].Value;
            if (imageIndex > -1 && imageIndex < this.patternView.RowCount)
            {
                System.Drawing.Point location = e.CellBounds.Location;
                this.previewImages.Draw(e.Graphics, location, imageIndex);
                e.Handled = true;
            }
        }
    }

    /// <summary>
    /// Rejects edits before they are committed. In the scale column an empty entry passes, while a
    /// non-number or a value within 1e-8 of zero is refused with a dialog; in the name column an
    /// empty name is refused. e.Cancel keeps the cell in edit mode.
    /// </summary>
    private void PatternView_CellValidating(object sender, System.Windows.Forms.DataGridViewCellValidatingEventArgs e)
    {
        string columnName = this.patternView.Columns[e.ColumnIndex].Name;
        string text = e.FormattedValue.ToString().Trim();
        if (columnName == Resources2.ResolveString(1965917058))
        {
            if (text == string.Empty)
            {
                return;
            }
            double scale;
            if (double.TryParse(text, out scale))
            {
                if (SOLLELIX.RequestHandler.AbsoluteValue(scale) < 1E-08)
                {
                    e.Cancel = true;
                    Autodesk.Revit.UI.TaskDialog.Show(Resources2.ResolveString(1965923864), Resources2.ResolveString(1965923842));
                    return;
                }
            }
            else
            {
                e.Cancel = true;
                Autodesk.Revit.UI.TaskDialog.Show(Resources2.ResolveString(1965924046), Resources2.ResolveString(1965924032));
                return;
            }
        }
        else
        {
            if (columnName == Resources2.ResolveString(1965918147) && text == string.Empty)
            {
                e.Cancel = true;
                Autodesk.Revit.UI.TaskDialog.Show(Resources2.ResolveString(1965923986), Resources2.ResolveString(1965924213));
            }
        }
    }

    /// <summary>
    /// Clears any row error and restores the default cursor when an edit ends.
    /// </summary>
    private void PatternView_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
    {
        this.patternView.Rows[e.RowIndex].ErrorText = string.Empty;
        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
    }

    /// <summary>
    /// Writes a point as X,Y relative to origin, in output units; for example, origin (1, 0), point
    /// (1.5, 0.25) and unitFactor 12 give 6 and 3.
    /// </summary>
    private void AppendPoint(System.Text.StringBuilder text, Autodesk.Revit.DB.XYZ point)
    {
        text.AppendFormat(Resources2.ResolveString(1965924166), (point.X - this.origin.X) * this.unitFactor);
        text.Append(',');
        text.AppendFormat(Resources2.ResolveString(1965924166), (point.Y - this.origin.Y) * this.unitFactor);
    }

    /// <summary>
    /// Writes one grid record: the resolved prefix, the direction's angle in degrees, the start
    /// point, a length field, then tileU X and Y and tileV X and Y, all scaled by unitFactor.
    /// </summary>
    private void AppendLineGrid(System.Text.StringBuilder text, Autodesk.Revit.DB.XYZ direction, Autodesk.Revit.DB.XYZ start, double length)
    {
        text.Append(Resources2.ResolveString(1965916211));
        double angle = SOLLELIX.RequestHandler.Atan2Angle(direction.Y, direction.X);
        text.AppendFormat(Resources2.ResolveString(1965924144), SOLLELIX.RequestHandler.ToDegrees(angle));
        text.Append(',');
        this.AppendPoint(text, start);
        text.Append(',');
        // A negative length, used by WriteInfiniteLine, writes -1 when the direction lies within
        // 0.01 rad of tileV or its reverse, and -2 otherwise. A length of 0 or more is written
        // scaled.
        if (length < 0d)
        {
            if (direction.AngleTo(this.tileV) < 0.01)
            {
                text.AppendFormat(Resources2.ResolveString(1965924120), -1d);
            }
            else
            {
                if (direction.AngleTo(-this.tileV) < 0.01)
                {
                    text.AppendFormat(Resources2.ResolveString(1965924120), -1d);
                }
                else
                {
                    text.AppendFormat(Resources2.ResolveString(1965924120), -2d);
                }
            }
        }
        else
        {
            text.AppendFormat(Resources2.ResolveString(1965924120), length * this.unitFactor);
        }
        text.Append(',');
        text.AppendFormat(Resources2.ResolveString(1965924120), this.tileU.X * this.unitFactor);
        text.Append(',');
        text.AppendFormat(Resources2.ResolveString(1965924120), this.tileU.Y * this.unitFactor);
        text.Append(',');
        text.AppendFormat(Resources2.ResolveString(1965924120), this.tileV.X * this.unitFactor);
        text.Append(',');
        text.AppendFormat(Resources2.ResolveString(1965924120), this.tileV.Y * this.unitFactor);
        text.Append(System.Environment.NewLine);
    }

    /// <summary>
    /// Writes the same record as AppendLineGrid, but the length field is the distance from start to
    /// end.
    /// </summary>
    private void AppendSegmentGrid(System.Text.StringBuilder text, Autodesk.Revit.DB.XYZ direction, Autodesk.Revit.DB.XYZ start, Autodesk.Revit.DB.XYZ end)
    {
        text.Append(Resources2.ResolveString(1965916211));
        double angle = SOLLELIX.RequestHandler.Atan2Angle(direction.Y, direction.X);
        text.AppendFormat(Resources2.ResolveString(1965924144), SOLLELIX.RequestHandler.ToDegrees(angle));
        text.Append(',');
        this.AppendPoint(text, start);
        text.Append(',');
        text.AppendFormat(Resources2.ResolveString(1965924120), start.DistanceTo(end) * this.unitFactor);
        text.Append(',');
        text.AppendFormat(Resources2.ResolveString(1965924120), this.tileU.X * this.unitFactor);
        text.Append(',');
        text.AppendFormat(Resources2.ResolveString(1965924120), this.tileU.Y * this.unitFactor);
        text.Append(',');
        text.AppendFormat(Resources2.ResolveString(1965924120), this.tileV.X * this.unitFactor);
        text.Append(',');
        text.AppendFormat(Resources2.ResolveString(1965924120), this.tileV.Y * this.unitFactor);
        text.Append(System.Environment.NewLine);
    }

    /// <summary>
    /// Writes one segment record per pair of neighbouring points, so n points give n-1 records;
    /// with fewer than two points nothing is written.
    /// </summary>
    private void AppendPolyline(System.Text.StringBuilder text, System.Collections.Generic.IList<Autodesk.Revit.DB.XYZ> points)
    {
        if (points.Count > 1)
        {
            Autodesk.Revit.DB.XYZ previous = points[0];
            int index = 1;
            while (index < points.Count)
            {
                Autodesk.Revit.DB.XYZ current = points[index];
                text.Append(Resources2.ResolveString(1965916211));
                double angle = SOLLELIX.RequestHandler.Atan2Angle(current.Y - previous.Y, current.X - previous.X);
                text.AppendFormat(Resources2.ResolveString(1965924144), SOLLELIX.RequestHandler.ToDegrees(angle));
                text.Append(',');
                this.AppendPoint(text, previous);
                text.Append(',');
                text.AppendFormat(Resources2.ResolveString(1965924120), previous.DistanceTo(current) * this.unitFactor);
                text.Append(',');
                text.AppendFormat(Resources2.ResolveString(1965924120), this.tileU.X * this.unitFactor);
                text.Append(',');
                text.AppendFormat(Resources2.ResolveString(1965924120), this.tileU.Y * this.unitFactor);
                text.Append(',');
                text.AppendFormat(Resources2.ResolveString(1965924120), this.tileV.X * this.unitFactor);
                text.Append(',');
                text.AppendFormat(Resources2.ResolveString(1965924120), this.tileV.Y * this.unitFactor);
                text.Append(System.Environment.NewLine);
                previous = current;
                index++;
            }
        }
    }

    /// <summary>
    /// Grows the bounding box to include point, using only X and Y; the first point after
    /// AppendHeader sets both corners to itself.
    /// </summary>
    private void ExtendBounds(Autodesk.Revit.DB.XYZ point)
    {
        if (this.boundsEmpty)
        {
            this.maxPoint.SetX(point.X);
            this.minPoint.SetX(point.X);
            this.maxPoint.SetY(point.Y);
            this.minPoint.SetY(point.Y);
            this.boundsEmpty = false;
            return;
        }
        this.maxPoint.SetX(SOLLELIX.RequestHandler.MaxOf(this.maxPoint.GetX(), point.X));
        this.minPoint.SetX(SOLLELIX.RequestHandler.MinOf(this.minPoint.GetX(), point.X));
        this.maxPoint.SetY(SOLLELIX.RequestHandler.MaxOf(this.maxPoint.GetY(), point.Y));
        this.minPoint.SetY(SOLLELIX.RequestHandler.MinOf(this.minPoint.GetY(), point.Y));
    }

    /// <summary>
    /// Lists with fewer than two points are ignored.
    /// </summary>
    private void ExtendBoundsByPoints(System.Collections.Generic.IList<Autodesk.Revit.DB.XYZ> points)
    {
        if (points.Count > 1)
        {
            foreach (Autodesk.Revit.DB.XYZ point in points)
            {
                this.ExtendBounds(point);
            }
        }
    }

    /// <summary>
    /// Bounds pass for centre-line styles: only straight lines count, each adding both end points;
    /// other curve shapes and non-curve elements are skipped.
    /// </summary>
    private void MeasureLine(System.Text.StringBuilder text, Autodesk.Revit.DB.CurveElement curveElement)
    {
        if (curveElement == null)
        {
            return;
        }
        if (!(curveElement is Autodesk.Revit.DB.DetailCurve) && !(curveElement is Autodesk.Revit.DB.ModelCurve))
        {
            return;
        }
        Autodesk.Revit.DB.Curve curve = curveElement.GeometryCurve;
        if (!(curveElement is Autodesk.Revit.DB.DetailLine) && !(curveElement is Autodesk.Revit.DB.ModelLine))
        {
            return;
        }
        Autodesk.Revit.DB.Line line = curve as Autodesk.Revit.DB.Line;
        this.ExtendBounds(line.GetEndPoint(0));
        this.ExtendBounds(line.GetEndPoint(1));
    }

    /// <summary>
    /// Bounds pass for centre-point styles: arcs and ellipses add only their centre, straight lines
    /// add both end points, and splines are skipped.
    /// </summary>
    private void MeasureCenter(System.Text.StringBuilder text, Autodesk.Revit.DB.CurveElement curveElement)
    {
        if (curveElement == null)
        {
            return;
        }
        if (!(curveElement is Autodesk.Revit.DB.DetailCurve) && !(curveElement is Autodesk.Revit.DB.ModelCurve))
        {
            return;
        }
        Autodesk.Revit.DB.Curve curve = curveElement.GeometryCurve;
        if (curveElement is Autodesk.Revit.DB.DetailArc || curveElement is Autodesk.Revit.DB.ModelArc)
        {
            Autodesk.Revit.DB.Arc arc = curve as Autodesk.Revit.DB.Arc;
            this.ExtendBounds(arc.Center);
            return;
        }
        if (!(curveElement is Autodesk.Revit.DB.DetailLine) && !(curveElement is Autodesk.Revit.DB.ModelLine))
        {
            if (curveElement is Autodesk.Revit.DB.DetailEllipse || curveElement is Autodesk.Revit.DB.ModelEllipse)
            {
                Autodesk.Revit.DB.Ellipse ellipse = curve as Autodesk.Revit.DB.Ellipse;
                this.ExtendBounds(ellipse.Center);
            }
            return;
        }
        Autodesk.Revit.DB.Line line = curve as Autodesk.Revit.DB.Line;
        this.ExtendBounds(line.GetEndPoint(0));
        this.ExtendBounds(line.GetEndPoint(1));
    }

    /// <summary>
    /// Tile-style curves: straight lines go into the static collectedLines list. An arc makes its
    /// centre the origin and sets originFromArc, so with several arcs the last one wins.
    /// </summary>
    private void CollectTileCurve(System.Text.StringBuilder text, Autodesk.Revit.DB.CurveElement curveElement)
    {
        if (curveElement == null)
        {
            return;
        }
        if (!(curveElement is Autodesk.Revit.DB.DetailCurve) && !(curveElement is Autodesk.Revit.DB.ModelCurve))
        {
            return;
        }
        Autodesk.Revit.DB.Curve curve = curveElement.GeometryCurve;
        if (curveElement is Autodesk.Revit.DB.DetailLine || curveElement is Autodesk.Revit.DB.ModelLine)
        {
            FillPatternImportForm.collectedLines.Add(curve as Autodesk.Revit.DB.Line);
            return;
        }
        if (curveElement is Autodesk.Revit.DB.DetailArc || curveElement is Autodesk.Revit.DB.ModelArc)
        {
            Autodesk.Revit.DB.Arc arc = curve as Autodesk.Revit.DB.Arc;
            this.origin = arc.Center;
            this.originFromArc = true;
        }
    }

    /// <summary>
    /// Bounds pass for segment styles: lines add their end points, while arcs, ellipses and splines
    /// add every point of Revit's default tessellation.
    /// </summary>
    private void MeasureCurve(System.Text.StringBuilder text, Autodesk.Revit.DB.CurveElement curveElement)
    {
        if (curveElement == null)
        {
            return;
        }
        if (!(curveElement is Autodesk.Revit.DB.DetailCurve) && !(curveElement is Autodesk.Revit.DB.ModelCurve))
        {
            return;
        }
        Autodesk.Revit.DB.Curve curve = curveElement.GeometryCurve;
        if (curveElement is Autodesk.Revit.DB.DetailLine || curveElement is Autodesk.Revit.DB.ModelLine)
        {
            Autodesk.Revit.DB.Line line = curve as Autodesk.Revit.DB.Line;
            this.ExtendBounds(line.GetEndPoint(0));
            this.ExtendBounds(line.GetEndPoint(1));
            return;
        }
        if (curveElement is Autodesk.Revit.DB.DetailArc || curveElement is Autodesk.Revit.DB.ModelArc)
        {
            this.tessellatedPoints = curve.Tessellate();
            this.ExtendBoundsByPoints(this.tessellatedPoints);
            return;
        }
        if (curveElement is Autodesk.Revit.DB.DetailEllipse || curveElement is Autodesk.Revit.DB.ModelEllipse)
        {
            this.tessellatedPoints = curve.Tessellate();
            this.ExtendBoundsByPoints(this.tessellatedPoints);
            return;
        }
        if (curveElement is Autodesk.Revit.DB.ModelHermiteSpline)
        {
            this.tessellatedPoints = curve.Tessellate();
            this.ExtendBoundsByPoints(this.tessellatedPoints);
            return;
        }
        if (curveElement is Autodesk.Revit.DB.DetailNurbSpline || curveElement is Autodesk.Revit.DB.ModelNurbSpline)
        {
            this.tessellatedPoints = curve.Tessellate();
            this.ExtendBoundsByPoints(this.tessellatedPoints);
        }
    }

    /// <summary>
    /// Writes a line as an unbounded record with a length field of -1 or -2; other curve kinds
    /// write nothing.
    /// </summary>
    private void WriteInfiniteLine(System.Text.StringBuilder text, Autodesk.Revit.DB.CurveElement curveElement)
    {
        if (curveElement == null)
        {
            return;
        }
        if (!(curveElement is Autodesk.Revit.DB.DetailCurve) && !(curveElement is Autodesk.Revit.DB.ModelCurve))
        {
            return;
        }
        Autodesk.Revit.DB.Curve curve = curveElement.GeometryCurve;
        if (curveElement is Autodesk.Revit.DB.DetailLine || curveElement is Autodesk.Revit.DB.ModelLine)
        {
            Autodesk.Revit.DB.Line line = curve as Autodesk.Revit.DB.Line;
            this.AppendLineGrid(text, line.Direction, line.GetEndPoint(0), -1d);
        }
    }

    /// <summary>
    /// Writes a continuous record with length 0. A line uses its own direction and start point; an
    /// arc or ellipse uses a horizontal line through its centre; splines write nothing.
    /// </summary>
    private void WriteContinuousLine(System.Text.StringBuilder text, Autodesk.Revit.DB.CurveElement curveElement)
    {
        if (curveElement == null)
        {
            return;
        }
        if (!(curveElement is Autodesk.Revit.DB.DetailCurve) && !(curveElement is Autodesk.Revit.DB.ModelCurve))
        {
            return;
        }
        Autodesk.Revit.DB.Curve curve = curveElement.GeometryCurve;
        if (curveElement is Autodesk.Revit.DB.DetailArc || curveElement is Autodesk.Revit.DB.ModelArc)
        {
            Autodesk.Revit.DB.Arc arc = curve as Autodesk.Revit.DB.Arc;
            Autodesk.Revit.DB.XYZ direction = new Autodesk.Revit.DB.XYZ(1d, 0d, 0d);
            this.AppendLineGrid(text, direction, arc.Center, 0d);
            return;
        }
        if (!(curveElement is Autodesk.Revit.DB.DetailLine) && !(curveElement is Autodesk.Revit.DB.ModelLine))
        {
            if (curveElement is Autodesk.Revit.DB.DetailEllipse || curveElement is Autodesk.Revit.DB.ModelEllipse)
            {
                Autodesk.Revit.DB.Ellipse ellipse = curve as Autodesk.Revit.DB.Ellipse;
                Autodesk.Revit.DB.XYZ direction = new Autodesk.Revit.DB.XYZ(1d, 0d, 0d);
                this.AppendLineGrid(text, direction, ellipse.Center, 0d);
            }
            return;
        }
        Autodesk.Revit.DB.Line line = curve as Autodesk.Revit.DB.Line;
        this.AppendLineGrid(text, line.Direction, line.GetEndPoint(0), 0d);
    }

    /// <summary>
    /// Smallest distance between neighbouring points, or 0 for fewer than two points; for example,
    /// (0,0), (1,0), (1,0.5) gives 0.5.
    /// </summary>
    private double ShortestSpacing(System.Collections.Generic.IList<Autodesk.Revit.DB.XYZ> points)
    {
        double shortest;
        if (points.Count > 1)
        {
            Autodesk.Revit.DB.XYZ previous = points[0];
            Autodesk.Revit.DB.XYZ current = points[1];
            shortest = previous.DistanceTo(current);
            previous = current;
            for (int index = 2; index < points.Count; index++)
            {
                current = points[index];
                double distance = previous.DistanceTo(current);
                if (distance < shortest)
                {
                    shortest = distance;
                }
                previous = current;
            }
        }
        else
        {
            shortest = 0d;
        }
        return shortest;
    }

    /// <summary>
    /// Bisects a scale between 1 and App.DefaultScale. The curve is scaled about the origin,
    /// tessellated, and its points divided back, so coordinates match the unscaled curve. A scale
    /// whose points stay at least 1/384 ft (1/32 inch) apart becomes the new lower bound, otherwise
    /// the new upper bound. The search ends when the bounds are within 0.1 and returns the last
    /// tessellation. With DefaultScale 10 it tries 10, then 5.5 if 10 was too dense. If
    /// DefaultScale is within 0.1 of 1, the loop never runs and the plain tessellation is returned.
    /// </summary>
    private System.Collections.Generic.IList<Autodesk.Revit.DB.XYZ> TessellateFinely(Autodesk.Revit.DB.Curve curve)
    {
        System.Collections.Generic.IList<Autodesk.Revit.DB.XYZ> points = curve.Tessellate();
        double scale;
        double upper = scale = SOLLELIX.App.DefaultScale;
        double lower = 1d;
        while (System.Math.Abs(upper - lower) > 0.1)
        {
            Autodesk.Revit.DB.Transform transform = Autodesk.Revit.DB.Transform.Identity.ScaleBasis(scale);
            points = curve.CreateTransformed(transform).Tessellate();
            for (int index = 0; index < points.Count; index++)
            {
                points[index] = points[index].Divide(scale);
            }
            if (this.ShortestSpacing(points) >= 0.0026041666666666665)
            {
                lower = scale;
            }
            else
            {
                upper = scale;
            }
            scale = (upper + lower) / 2d;
        }
        return points;
    }

    /// <summary>
    /// Segment styles: a line becomes one bounded record, while arcs, ellipses and splines are
    /// finely tessellated and written as chains of short records.
    /// </summary>
    private void WriteSegments(System.Text.StringBuilder text, Autodesk.Revit.DB.CurveElement curveElement)
    {
        if (curveElement == null)
        {
            return;
        }
        if (!(curveElement is Autodesk.Revit.DB.DetailCurve) && !(curveElement is Autodesk.Revit.DB.ModelCurve))
        {
            return;
        }
        Autodesk.Revit.DB.Curve curve = curveElement.GeometryCurve;
        if (curveElement is Autodesk.Revit.DB.DetailLine || curveElement is Autodesk.Revit.DB.ModelLine)
        {
            Autodesk.Revit.DB.Line line = curve as Autodesk.Revit.DB.Line;
            this.AppendSegmentGrid(text, line.Direction, line.GetEndPoint(0), line.GetEndPoint(1));
            return;
        }
        if (curveElement is Autodesk.Revit.DB.DetailArc || curveElement is Autodesk.Revit.DB.ModelArc)
        {
            this.tessellatedPoints = this.TessellateFinely(curve);
            this.AppendPolyline(text, this.tessellatedPoints);
            return;
        }
        if (curveElement is Autodesk.Revit.DB.DetailEllipse || curveElement is Autodesk.Revit.DB.ModelEllipse)
        {
            this.tessellatedPoints = this.TessellateFinely(curve);
            this.AppendPolyline(text, this.tessellatedPoints);
            return;
        }
        if (curveElement is Autodesk.Revit.DB.ModelHermiteSpline)
        {
            this.tessellatedPoints = this.TessellateFinely(curve);
            this.AppendPolyline(text, this.tessellatedPoints);
            return;
        }
        if (curveElement is Autodesk.Revit.DB.DetailNurbSpline || curveElement is Autodesk.Revit.DB.ModelNurbSpline)
        {
            this.tessellatedPoints = this.TessellateFinely(curve);
            this.AppendPolyline(text, this.tessellatedPoints);
        }
    }

    /// <summary>
    /// Intersects the infinite lines through two segments, using parameter t1 along the first and
    /// t2 along the second. Parallel lines give a zero denominator, so t1 becomes infinite and all
    /// output points are NaN. Otherwise the intersection comes from t1, segmentsIntersect requires
    /// both parameters to lie in 0..1, and each closest point uses its parameter clamped to 0..1.
    /// Example: (0,0)-(2,0) and (1,-1)-(1,1) give denominator -4, t1 = 0.5, t2 = 0.5 and
    /// intersection (1,0).
    /// </summary>
    private void IntersectSegments(System.Drawing.PointF start1, System.Drawing.PointF end1, System.Drawing.PointF start2, System.Drawing.PointF end2, out bool linesIntersect, out bool segmentsIntersect, out System.Drawing.PointF intersection, out System.Drawing.PointF closest1, out System.Drawing.PointF closest2)
    {
        float dx1 = end1.X - start1.X;
        float dy1 = end1.Y - start1.Y;
        float dx2 = end2.X - start2.X;
        float dy2 = end2.Y - start2.Y;
        float denominator = dy1 * dx2 - dx1 * dy2;
        float t1 = ((start1.X - start2.X) * dy2 + (start2.Y - start1.Y) * dx2) / denominator;
        if (float.IsInfinity(t1))
        {
            linesIntersect = false;
            segmentsIntersect = false;
            intersection = new System.Drawing.PointF(float.NaN, float.NaN);
            closest1 = new System.Drawing.PointF(float.NaN, float.NaN);
            closest2 = new System.Drawing.PointF(float.NaN, float.NaN);
            return;
        }
        linesIntersect = true;
        float t2 = ((start2.X - start1.X) * dy1 + (start1.Y - start2.Y) * dx1) / -denominator;
        intersection = new System.Drawing.PointF(start1.X + dx1 * t1, start1.Y + dy1 * t1);
        segmentsIntersect = (t1 >= 0f && t1 <= 1f && t2 >= 0f && t2 <= 1f);
        if (t1 < 0f)
        {
            t1 = 0f;
        }
        else
        {
            if (t1 > 1f)
            {
                t1 = 1f;
            }
        }
        if (t2 < 0f)
        {
            t2 = 0f;
        }
        else
        {
            if (t2 > 1f)
            {
                t2 = 1f;
            }
        }
        closest1 = new System.Drawing.PointF(start1.X + dx1 * t1, start1.Y + dy1 * t1);
        closest2 = new System.Drawing.PointF(start2.X + dx2 * t2, start2.Y + dy2 * t2);
    }

    /// <summary>
    /// Turns the selected curves into grid records in text and returns the count of distinct tile
    /// lines or a negative code. A first pass sorts curves by line style name into tile lines and
    /// bounds; the tile vectors and origin are then fixed, an origin record is written, and a
    /// second pass writes records for the non-tile styles. The codes are -1 for one tile line, -2
    /// for nearly parallel tile vectors, -3 for arc grids in page state 1 or less, and -4 for a
    /// tile line shorter than 0.1 inch. For -1, -2 and -3 the form is closed.
    /// </summary>
    private int BuildPatternFromCurves(System.Collections.Generic.ICollection<Autodesk.Revit.DB.Element> elements, System.Text.StringBuilder text)
    {
        int lineCount = 0;
        this.hasArcGrids = false;
        text.Append(Resources2.ResolveString(1965924334) + this.patternType);
        text.Append(System.Environment.NewLine);
        // A null selection returns 0 after writing only the type line, which ExportSelectedCurves
        // treats as success.
        if (elements == null)
        {
            return 0;
        }
        // First pass: tile styles collect lines or the arc origin, while the centre, centre-line
        // and segment styles only extend the bounds.
        foreach (Autodesk.Revit.DB.CurveElement curveElement in elements)
        {
            if (curveElement != null)
            {
                string styleName = curveElement.LineStyle.Name;
                if (styleName == Resources2.ResolveString(1965918754) || styleName == Resources2.ResolveString(1965924320) || styleName.ToLower().Contains(Resources2.ResolveString(1965924295)))
                {
                    this.CollectTileCurve(text, curveElement);
                }
                else
                {
                    if (styleName == Resources2.ResolveString(1965918726) || styleName == Resources2.ResolveString(1965924282))
                    {
                        this.MeasureCenter(text, curveElement);
                    }
                    else
                    {
                        if (styleName == Resources2.ResolveString(1965918939) || styleName == Resources2.ResolveString(1965924262))
                        {
                            this.MeasureLine(text, curveElement);
                        }
                        else
                        {
                            if (styleName.ToLower().Contains(Resources2.ResolveString(1965924235)))
                            {
                                if (curveElement is Autodesk.Revit.DB.DetailCurve || curveElement is Autodesk.Revit.DB.ModelCurve)
                                {
                                    if (curveElement is Autodesk.Revit.DB.DetailLine || curveElement is Autodesk.Revit.DB.ModelLine)
                                    {
                                        this.MeasureLine(text, curveElement);
                                    }
                                    else
                                    {
                                        this.MeasureCenter(text, curveElement);
                                    }
                                }
                            }
                            else
                            {
                                if (styleName == Resources2.ResolveString(1965918961) || styleName == Resources2.ResolveString(1965924224) || styleName.ToLower().Contains(Resources2.ResolveString(1965923433)))
                                {
                                    this.MeasureCurve(text, curveElement);
                                }
                            }
                        }
                    }
                }
            }
        }
        // Removes repeated tile lines: a line is dropped when its vector equals an earlier one, or
        // its reverse, within 0.001, so a rectangle drawn as four lines leaves two.
        FillPatternImportForm.distinctLines.Clear();
        foreach (Autodesk.Revit.DB.Line line in FillPatternImportForm.collectedLines)
        {
            Autodesk.Revit.DB.XYZ vector = line.Length * line.Direction;
            bool isNew = true;
            foreach (Autodesk.Revit.DB.Line known in FillPatternImportForm.distinctLines)
            {
                Autodesk.Revit.DB.XYZ knownVector = known.Length * known.Direction;
                if (vector.IsAlmostEqualTo(knownVector, 0.001))
                {
                    isNew = false;
                    break;
                }
                if (vector.IsAlmostEqualTo(-knownVector, 0.001))
                {
                    isNew = false;
                    break;
                }
            }
            if (isNew)
            {
                FillPatternImportForm.distinctLines.Add(line);
            }
        }
        lineCount = FillPatternImportForm.distinctLines.Count;
        // No tile lines: the tile comes from the bounds. For example, bounds (0,0) to (2,1) give
        // tileU (2,0,0), tileV (0,-1,0) and, unless an arc set it, origin (0,0).
        if (lineCount == 0)
        {
            this.tileU = new Autodesk.Revit.DB.XYZ(this.maxPoint.GetX() - this.minPoint.GetX(), 0d, 0d);
            this.tileV = new Autodesk.Revit.DB.XYZ(0d, this.minPoint.GetY() - this.maxPoint.GetY(), 0d);
            if (!this.originFromArc)
            {
                this.origin = new Autodesk.Revit.DB.XYZ(this.minPoint.GetX(), this.minPoint.GetY(), 0d);
            }
        }
        else if (lineCount == 1)
        {
            lineCount = -1;
            Autodesk.Revit.UI.TaskDialog.Show(Resources2.ResolveString(1965923421), Resources2.ResolveString(1965923387) + System.Environment.NewLine + Resources2.ResolveString(1965923577));
            this.Close();
            return lineCount;
        }
        else if (lineCount > 1)
        {
            // With two or more tile lines, the first two give the tile vectors, and unless an arc
            // set the origin, the intersection of their infinite lines becomes it; further
            // distinct lines only raise the count.
            this.firstVector = FillPatternImportForm.distinctLines[0].Length * FillPatternImportForm.distinctLines[0].Direction;
            this.secondVector = FillPatternImportForm.distinctLines[1].Length * FillPatternImportForm.distinctLines[1].Direction;
            this.tileU = new Autodesk.Revit.DB.XYZ(this.firstVector.X, this.firstVector.Y, 0d);
            this.tileV = new Autodesk.Revit.DB.XYZ(this.secondVector.X, this.secondVector.Y, 0d);
            if (!this.originFromArc)
            {
                Autodesk.Revit.DB.Line firstLine = FillPatternImportForm.distinctLines[0];
                Autodesk.Revit.DB.Line secondLine = FillPatternImportForm.distinctLines[1];
                System.Drawing.PointF firstStart = new System.Drawing.PointF((float)firstLine.GetEndPoint(0).X, (float)firstLine.GetEndPoint(0).Y);
                System.Drawing.PointF firstEnd = new System.Drawing.PointF((float)firstLine.GetEndPoint(1).X, (float)firstLine.GetEndPoint(1).Y);
                System.Drawing.PointF secondStart = new System.Drawing.PointF((float)secondLine.GetEndPoint(0).X, (float)secondLine.GetEndPoint(0).Y);
                System.Drawing.PointF secondEnd = new System.Drawing.PointF((float)secondLine.GetEndPoint(1).X, (float)secondLine.GetEndPoint(1).Y);
                bool linesIntersect;
                bool segmentsIntersect;
                System.Drawing.PointF intersectionPoint;
                System.Drawing.PointF closestPointFirst;
                System.Drawing.PointF closestPointSecond;
                this.IntersectSegments(firstStart, firstEnd, secondStart, secondEnd, out linesIntersect, out segmentsIntersect, out intersectionPoint, out closestPointFirst, out closestPointSecond);
                this.origin = new Autodesk.Revit.DB.XYZ(intersectionPoint.X, intersectionPoint.Y, 0d);
            }
        }
        // AppendPoint measures from this.origin, so this record's coordinates come out as zero;
        // every later record is relative to the same point.
        text.Append(Resources2.ResolveString(1965923511));
        this.AppendPoint(text, this.origin);
        text.Append(System.Environment.NewLine);
        // The second pass uses the same style tests as the first but skips tile styles, so each
        // curve measured for bounds is written by the matching writer.
        foreach (Autodesk.Revit.DB.CurveElement curveElement in elements)
        {
            if (curveElement != null)
            {
                string styleName = curveElement.LineStyle.Name;
                if (!(styleName == Resources2.ResolveString(1965918754)) && !(styleName == Resources2.ResolveString(1965924320)) && !styleName.ToLower().Contains(Resources2.ResolveString(1965924295)))
                {
                    if (styleName == Resources2.ResolveString(1965918726) || styleName == Resources2.ResolveString(1965924282))
                    {
                        this.WriteContinuousLine(text, curveElement);
                    }
                    else
                    {
                        if (styleName == Resources2.ResolveString(1965918939) || styleName == Resources2.ResolveString(1965924262))
                        {
                            this.WriteInfiniteLine(text, curveElement);
                        }
                        else
                        {
                            if (styleName.ToLower().Contains(Resources2.ResolveString(1965924235)))
                            {
                                if (curveElement is Autodesk.Revit.DB.DetailCurve || curveElement is Autodesk.Revit.DB.ModelCurve)
                                {
                                    if (curveElement is Autodesk.Revit.DB.DetailLine || curveElement is Autodesk.Revit.DB.ModelLine)
                                    {
                                        this.WriteInfiniteLine(text, curveElement);
                                    }
                                    else
                                    {
                                        this.WriteContinuousLine(text, curveElement);
                                    }
                                }
                            }
                            else
                            {
                                if (styleName == Resources2.ResolveString(1965918961) || styleName == Resources2.ResolveString(1965924224) || styleName.ToLower().Contains(Resources2.ResolveString(1965923433)))
                                {
                                    this.WriteSegments(text, curveElement);
                                }
                            }
                        }
                    }
                }
            }
        }
        double minimumLength = 0.008333333333333335;
        if (this.hasArcGrids && (int)MainForm.pageState <= 1)
        {
            lineCount = -3;
            Autodesk.Revit.UI.TaskDialog.Show(Resources2.ResolveString(1965923497), Resources2.ResolveString(1965923474));
            this.Close();
        }
        else
        {
            // Nearly-parallel test: the cross product's length is |a||b| times the sine of the
            // angle between them, so the pair is rejected when that sine is below 0.1, roughly 5.7
            // degrees.
            if (lineCount > 1 && SOLLELIX.RequestHandler.AbsoluteValue(this.secondVector.CrossProduct(this.firstVector).GetLength()) < 0.1 * this.secondVector.GetLength() * this.firstVector.GetLength())
            {
                lineCount = -2;
                Autodesk.Revit.UI.TaskDialog.Show(Resources2.ResolveString(1965923630), Resources2.ResolveString(1965923585));
                this.Close();
            }
            else
            {
                // minimumLength is 1/120 ft, i.e. 0.1 inch. A -4 result is only reported; the form
                // stays open.
                foreach (Autodesk.Revit.DB.Line line in FillPatternImportForm.distinctLines)
                {
                    if (line.Length < minimumLength)
                    {
                        lineCount = -4;
                        Autodesk.Revit.UI.TaskDialog.Show(Resources2.ResolveString(1965923783), Resources2.ResolveString(1965923752));
                        break;
                    }
                }
            }
        }
        return lineCount;
    }

    /// <summary>
    /// Drops every comma, so 'A,B' becomes 'AB'; commas separate the fields in the records this
    /// class writes.
    /// </summary>
    private string RemoveCommas(string text)
    {
        System.Text.StringBuilder result = new System.Text.StringBuilder(text.Length);
        for (int index = 0; index < text.Length; index++)
        {
            char character = text[index];
            if (character != ',')
            {
                result.Append(character);
            }
        }
        return result.ToString();
    }

    /// <summary>
    /// Gets the new pattern's name according to the naming mode: the active view's name or a fixed
    /// name, both with commas removed, or a dialog that also sets patternType, AutoRotate and
    /// DefaultScale. Cancel or an empty name returns false.
    /// </summary>
    private bool AskPatternName()
    {
        bool result = true;
        if (SOLLELIX.App.NamingMode == Resources2.ResolveString(1965922922))
        {
            this.patternName = SOLLELIX.App.CurrentDocument.ActiveView.Name;
            this.patternName = this.RemoveCommas(this.patternName);
        }
        else
        {
            if (SOLLELIX.App.NamingMode == Resources2.ResolveString(1965922911))
            {
                this.patternName = this.RemoveCommas(SOLLELIX.App.FixedPatternName);
            }
            else
            {
                using (SOLLELIX.FillNameForm fillNameForm = new SOLLELIX.FillNameForm())
                {
                    fillNameForm.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                    fillNameForm.Text = Resources2.ResolveString(1965922897);
                    System.Windows.Forms.DialogResult dialogResult = fillNameForm.ShowDialog();
                    // Keeps this form's DialogResult at None, since on a modal form any other
                    // value closes it.
                    this.DialogResult = System.Windows.Forms.DialogResult.None;
                    if (dialogResult == System.Windows.Forms.DialogResult.OK)
                    {
                        this.patternName = fillNameForm.PatternName;
                        this.patternType = fillNameForm.PatternType;
                        SOLLELIX.App.AutoRotate = fillNameForm.RotateWithLines;
                        SOLLELIX.App.DefaultScale = fillNameForm.PatternScale;
                    }
                    if (dialogResult == System.Windows.Forms.DialogResult.Cancel)
                    {
                        result = false;
                    }
                }
            }
        }
        if (this.patternName == string.Empty)
        {
            result = false;
        }
        return result;
    }

    private string PatternDescription()
    {
        return Resources2.ResolveString(1965922864);
    }

    /// <summary>
    /// Starts the curve work file with four fixed lines, the units line and then the name line. It
    /// also sets unitFactor and clears the bounds, so it must run before BuildPatternFromCurves. A
    /// cancelled name returns false before the name line is written.
    /// </summary>
    private bool AppendHeader(System.Text.StringBuilder text)
    {
        text.Append(Resources2.ResolveString(1965922832));
        text.Append(System.Environment.NewLine);
        text.Append(Resources2.ResolveString(1965923049));
        text.Append(System.Environment.NewLine);
        text.Append(Resources2.ResolveString(1965922967));
        text.Append(System.Environment.NewLine);
        text.Append(Resources2.ResolveString(1965923148));
        text.Append(System.Environment.NewLine);
        if (SOLLELIX.App.UseMetric)
        {
            this.unitFactor = 304.79999999999995;
        }
        else
        {
            this.unitFactor = 12d;
        }
        text.Append(Resources2.ResolveString(1965923136) + SOLLELIX.App.Units);
        text.Append(System.Environment.NewLine);
        this.maxPoint = new SOLLELIX.RequestHandler.PlanePoint();
        this.minPoint = new SOLLELIX.RequestHandler.PlanePoint();
        this.boundsEmpty = true;
        if (this.AskPatternName())
        {
            text.Append(Resources2.ResolveString(1965916275) + this.patternName);
            text.Append(Resources2.ResolveString(1965916267) + this.PatternDescription());
            text.Append(System.Environment.NewLine);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the selected elements in the line category, or null when nothing is selected or the
    /// collector cannot be built (the latter after a dialog). It also clears the static
    /// collectedLines, which BuildPatternFromCurves depends on.
    /// </summary>
    internal static System.Collections.Generic.ICollection<Autodesk.Revit.DB.Element> GetSelectedCurves()
    {
        FillPatternImportForm.collectedLines.Clear();
        int selectedCount = 0;
        Autodesk.Revit.UI.Selection.Selection selection = null;
        System.Collections.Generic.ICollection<Autodesk.Revit.DB.Element> result = null;
        Autodesk.Revit.DB.FilteredElementCollector collector = null;
        Autodesk.Revit.UI.UIDocument uiDocument = SOLLELIX.App.ActiveUiDocument;
        if (uiDocument.Selection != null)
        {
            selection = uiDocument.Selection;
            selectedCount = selection.GetElementIds().Count;
        }
        else
        {
            selectedCount = 0;
            selection = null;
        }
        try
        {
            if (selectedCount > 0)
            {
                collector = new Autodesk.Revit.DB.FilteredElementCollector(SOLLELIX.App.CurrentDocument, selection.GetElementIds());
            }
        }
        catch (System.Exception ex)
        {
            Autodesk.Revit.UI.TaskDialog.Show(Resources2.ResolveString(1965923121), Resources2.ResolveString(1965916368) + ex.Message);
            return null;
        }
        if (collector != null)
        {
            result = collector.OfCategory(Autodesk.Revit.DB.BuiltInCategory.OST_Lines).ToElements();
        }
        return result;
    }

    /// <summary>
    /// Runs the curve workflow in order: origin reset, header and name, selection, build. The text
    /// is written to path even when the build fails, but only a code of 0 or more lets the
    /// converter run.
    /// </summary>
    private bool ExportSelectedCurves(string path)
    {
        this.origin = new Autodesk.Revit.DB.XYZ(0d, 0d, 0d);
        this.originFromArc = false;
        System.Text.StringBuilder text = new System.Text.StringBuilder();
        if (this.AppendHeader(text))
        {
            System.Collections.Generic.ICollection<Autodesk.Revit.DB.Element> elements = FillPatternImportForm.GetSelectedCurves();
            int lineCount = this.BuildPatternFromCurves(elements, text);
            System.IO.File.WriteAllText(path, text.ToString());
            return lineCount >= 0;
        }
        return false;
    }

    /// <summary>
    /// Counts the selected line-category elements, returning 0 when there are none; as a side
    /// effect, collectedLines is cleared.
    /// </summary>
    internal static int CountSelectedCurves()
    {
        int result = 0;
        System.Collections.Generic.ICollection<Autodesk.Revit.DB.Element> elements = FillPatternImportForm.GetSelectedCurves();
        if (elements != null)
        {
            result = elements.Count;
        }
        return result;
    }

    /// <summary>
    /// Builds a name from letters and digits, keeping '_', '-' and '$' only after the first kept
    /// character and stopping once more than 30 are kept, so the result has at most 31. For
    /// example, '_My pattern-1' becomes 'Mypattern-1'. An empty result becomes a resolved default
    /// name.
    /// </summary>
    private string ToSafeName(string name)
    {
        System.Text.StringBuilder result = new System.Text.StringBuilder(name.Length);
        int length = 0;
        for (int index = 0; index < name.Length; index++)
        {
            char character = name[index];
            if (char.IsLetterOrDigit(character))
            {
                result.Append(character);
                length++;
            }
            else
            {
                if (character == '_' && length > 0)
                {
                    result.Append(character);
                    length++;
                }
                else
                {
                    if (character == '-' && length > 0)
                    {
                        result.Append(character);
                        length++;
                    }
                    else
                    {
                        if (character == '$' && length > 0)
                        {
                            result.Append(character);
                            length++;
                        }
                    }
                }
            }
            if (length > 30)
            {
                break;
            }
        }
        string text = result.ToString();
        if (text == string.Empty)
        {
            text = Resources2.ResolveString(1965923093);
        }
        return text;
    }

    /// <summary>
    /// Appends one pattern: a resolved line, the name line (made safe in CAD format), the type line
    /// outside CAD format, another resolved line, then one record per grid. unitFactor must already
    /// be set by AppendFileHeader.
    /// </summary>
    private void AppendPattern(System.Text.StringBuilder text, Autodesk.Revit.DB.FillPattern pattern, bool cadFormat)
    {
        text.Append(Resources2.ResolveString(1965923323));
        text.Append(System.Environment.NewLine);
        if (cadFormat)
        {
            text.Append(Resources2.ResolveString(1965916275) + this.ToSafeName(pattern.Name));
        }
        else
        {
            text.Append(Resources2.ResolveString(1965916275) + pattern.Name);
        }
        text.Append(Resources2.ResolveString(1965916267) + this.PatternDescription());
        text.Append(System.Environment.NewLine);
        if (!cadFormat)
        {
            text.Append(Resources2.ResolveString(1965924334));
            // Drafting targets write one resolved type string; every other target writes the
            // other.
            if (pattern.Target == Autodesk.Revit.DB.FillPatternTarget.Drafting)
            {
                text.Append(Resources2.ResolveString(1965923294));
            }
            else
            {
                text.Append(Resources2.ResolveString(1965923922));
            }
            text.Append(System.Environment.NewLine);
        }
        text.Append(Resources2.ResolveString(1965923323));
        text.Append(System.Environment.NewLine);
        if (pattern.GetFillGrids().Count > 0)
        {
            System.Collections.Generic.IList<Autodesk.Revit.DB.FillGrid> fillGrids = pattern.GetFillGrids();
            foreach (Autodesk.Revit.DB.FillGrid fillGrid in fillGrids)
            {
                double angle = fillGrid.Angle;
                text.AppendFormat(Resources2.ResolveString(1965924144), SOLLELIX.RequestHandler.ToDegrees(angle));
                text.Append(',');
                // The field order angle, origin U, origin V, shift, offset matches the order in
                // which ParsePatternGrids reads them back.
                double originU = fillGrid.Origin.U;
                text.AppendFormat(Resources2.ResolveString(1965924166), originU * this.unitFactor);
                text.Append(',');
                double originV = fillGrid.Origin.V;
                text.AppendFormat(Resources2.ResolveString(1965924166), originV * this.unitFactor);
                text.Append(',');
                double shift = fillGrid.Shift;
                text.AppendFormat(Resources2.ResolveString(1965924120), shift * this.unitFactor);
                text.Append(',');
                double offset = fillGrid.Offset;
                text.AppendFormat(Resources2.ResolveString(1965924120), offset * this.unitFactor);
                if (fillGrid.GetSegments().Count > 0)
                {
                    // Segments are written with alternating signs, dashes positive and gaps
                    // negative; for example, 0.5 and 0.25 ft with unitFactor 12 become 6 and -3.
                    int sign = 1;
                    foreach (double segment in fillGrid.GetSegments())
                    {
                        text.Append(',');
                        text.AppendFormat(Resources2.ResolveString(1965924120), sign * this.unitFactor * segment);
                        sign = -sign;
                    }
                }
                text.Append(System.Environment.NewLine);
            }
        }
    }

    /// <summary>
    /// Writes the file header: a title whose middle part depends on the format and on whether count
    /// is above one, some fixed lines, the project name and number, and, for non-CAD format, a unit
    /// line. It sets unitFactor last: 304.8 for metric and 12 otherwise.
    /// </summary>
    private void AppendFileHeader(System.Text.StringBuilder text, bool metric, bool cadFormat, int count)
    {
        string title;
        if (cadFormat)
        {
            title = Resources2.ResolveString(1965923279);
            if (count > 1)
            {
                title += Resources2.ResolveString(1965923261);
            }
            title += Resources2.ResolveString(1965923252);
        }
        else
        {
            title = Resources2.ResolveString(1965923224);
            if (count > 1)
            {
                title += Resources2.ResolveString(1965923207);
            }
            title += Resources2.ResolveString(1965922431);
        }
        text.Append(title + Resources2.ResolveString(1965922415));
        text.Append(System.Environment.NewLine);
        text.Append(Resources2.ResolveString(1965922375));
        text.Append(System.Environment.NewLine);
        text.Append(Resources2.ResolveString(1965922323));
        text.Append(System.Environment.NewLine);
        text.Append(Resources2.ResolveString(1965923148));
        text.Append(System.Environment.NewLine);
        text.Append(Resources2.ResolveString(1965922547) + SOLLELIX.App.ProjectName);
        text.Append(System.Environment.NewLine);
        text.Append(Resources2.ResolveString(1965922515) + SOLLELIX.App.ProjectNumber);
        text.Append(System.Environment.NewLine);
        text.Append(Resources2.ResolveString(1965923148));
        text.Append(System.Environment.NewLine);
        if (!cadFormat)
        {
            text.Append(Resources2.ResolveString(1965922483));
            text.Append(System.Environment.NewLine);
            if (metric)
            {
                text.Append(Resources2.ResolveString(1965922463));
            }
            else
            {
                text.Append(Resources2.ResolveString(1965922446));
            }
            text.Append(System.Environment.NewLine);
        }
        if (metric)
        {
            this.unitFactor = 304.79999999999995;
            return;
        }
        this.unitFactor = 12d;
    }

    /// <summary>
    /// Writes a single pattern to path in non-CAD format; it returns true unless writing throws.
    /// </summary>
    private bool ExportPattern(string path, Autodesk.Revit.DB.FillPattern pattern, bool metric)
    {
        System.Text.StringBuilder text = new System.Text.StringBuilder();
        this.AppendFileHeader(text, metric, false, 1);
        this.AppendPattern(text, pattern, false);
        System.IO.File.WriteAllText(path, text.ToString());
        return true;
    }

    /// <summary>
    /// Writes the preview window's selected patterns, each looked up by name and target in the
    /// current document. With no rows selected it shows a dialog and returns false without creating
    /// a file.
    /// </summary>
    private bool ExportSelectedPatterns(string path, bool metric, bool cadFormat)
    {
        System.Text.StringBuilder text = new System.Text.StringBuilder();
        int selectedCount = SOLLELIX.App.PreviewWindow.patternGrid.SelectedRows.Count;
        this.AppendFileHeader(text, metric, cadFormat, selectedCount);
        if (selectedCount > 0)
        {
            System.Windows.Forms.DataGridViewSelectedRowCollection selectedRows = SOLLELIX.App.PreviewWindow.patternGrid.SelectedRows;
            foreach (System.Windows.Forms.DataGridViewRow dataGridViewRow in selectedRows)
            {
                string name = dataGridViewRow.Cells[Resources2.ResolveString(1965918147)].Value.ToString();
                string target = dataGridViewRow.Cells[Resources2.ResolveString(1965917170)].Value.ToString();
                Autodesk.Revit.DB.FillPatternElement fillPatternElement = Autodesk.Revit.DB.FillPatternElement.GetFillPatternElementByName(SOLLELIX.App.CurrentDocument, MainForm.TextToTarget(target), name);
                this.AppendPattern(text, fillPatternElement.GetFillPattern(), cadFormat);
            }
            System.IO.File.WriteAllText(path, text.ToString());
            return true;
        }
        Autodesk.Revit.UI.TaskDialog.Show(Resources2.ResolveString(1965922683), Resources2.ResolveString(1965922654));
        return false;
    }

    /// <summary>
    /// Sizes the form to fit the grid plus the button panel.
    /// </summary>
    private void FitWidth()
    {
        base.Width = this.patternView.Width + this.buttonPanel.Width;
        base.Refresh();
    }

    /// <summary>
    /// Keeps the splitter 117 pixels from the form's right edge, so the fixed button panel keeps
    /// its width while the grid takes the rest.
    /// </summary>
    private void Form_Resize(object sender, System.EventArgs e)
    {
        this.splitContainer.SplitterDistance = base.Width - 117;
    }

    /// <summary>
    /// The logo is lowered behind the button while the pointer is over Close, and raised again when
    /// the pointer leaves.
    /// </summary>
    private void CloseButton_MouseEnter(object sender, System.EventArgs e)
    {
        this.logoPicture.SendToBack();
    }

    private void CloseButton_MouseLeave(object sender, System.EventArgs e)
    {
        this.logoPicture.BringToFront();
    }

    /// <summary>
    /// Disposing the designer container also releases previewImages and toolTip, which were created
    /// inside it.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the designer layout: a split view with the pattern grid on the left and a button
    /// panel on the right. Grid columns bind through DataPropertyName to the table columns from
    /// CreatePatternTable. Clicking a cell toggles row selection, and CellFormatting colours rows
    /// by existence and by the scaled length limits. Editing a name rechecks whether it exists, and
    /// double-clicking a preview opens a preview form. The help button opens the help index and
    /// cancels the default help behaviour.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FillPatternImportForm));
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
        this.previewImages = new System.Windows.Forms.ImageList(this.components);
        this.importColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
        this.lineCountColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.indexColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.unitsColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.targetColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.scaleColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.validColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
        this.buttonPanel = new System.Windows.Forms.Panel();
        this.headerGroup = new System.Windows.Forms.GroupBox();
        this.selectNoneButton = new System.Windows.Forms.Button();
        this.selectAllButton = new System.Windows.Forms.Button();
        this.importButton = new System.Windows.Forms.Button();
        this.closeButton = new System.Windows.Forms.Button();
        this.logoPicture = new System.Windows.Forms.PictureBox();
        this.splitContainer = new System.Windows.Forms.SplitContainer();
        this.patternView = new System.Windows.Forms.DataGridView();
        this.existsColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
        this.nameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.descriptionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.maxLengthColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.minLengthColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.previewColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
        this.toolTip = new System.Windows.Forms.ToolTip(this.components);
        this.buttonPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.logoPicture)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
        this.splitContainer.Panel1.SuspendLayout();
        this.splitContainer.Panel2.SuspendLayout();
        this.splitContainer.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.patternView)).BeginInit();
        base.SuspendLayout();
        this.previewImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
        this.previewImages.ImageSize = new System.Drawing.Size(100, 75);
        this.previewImages.TransparentColor = System.Drawing.Color.Transparent;
        this.importColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
        this.importColumn.DataPropertyName = Resources2.ResolveString(1965916948);
        this.importColumn.FalseValue = Resources2.ResolveString(1965922616);
        this.importColumn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.importColumn.HeaderText = Resources2.ResolveString(1965922604);
        this.importColumn.IndeterminateValue = Resources2.ResolveString(1965922616);
        this.importColumn.Name = Resources2.ResolveString(1965916948);
        this.importColumn.ToolTipText = Resources2.ResolveString(1965922593);
        this.importColumn.TrueValue = Resources2.ResolveString(1965922815);
        this.importColumn.Visible = false;
        this.lineCountColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
        this.lineCountColumn.DataPropertyName = Resources2.ResolveString(1965917141);
        this.lineCountColumn.HeaderText = Resources2.ResolveString(1965922804);
        this.lineCountColumn.Name = Resources2.ResolveString(1965917141);
        this.lineCountColumn.ReadOnly = true;
        this.lineCountColumn.ToolTipText = Resources2.ResolveString(1965922792);
        this.lineCountColumn.Width = 57;
        this.indexColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
        this.indexColumn.DataPropertyName = Resources2.ResolveString(1965916980);
        this.indexColumn.HeaderText = Resources2.ResolveString(1965922754);
        this.indexColumn.Name = Resources2.ResolveString(1965916980);
        this.indexColumn.ToolTipText = Resources2.ResolveString(1965922742);
        this.indexColumn.Visible = false;
        this.unitsColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
        this.unitsColumn.DataPropertyName = Resources2.ResolveString(1965917156);
        this.unitsColumn.HeaderText = Resources2.ResolveString(1965922716);
        this.unitsColumn.Name = Resources2.ResolveString(1965917156);
        this.unitsColumn.ReadOnly = true;
        this.unitsColumn.ToolTipText = Resources2.ResolveString(1965922704);
        this.unitsColumn.Width = 56;
        this.targetColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
        this.targetColumn.DataPropertyName = Resources2.ResolveString(1965917170);
        this.targetColumn.HeaderText = Resources2.ResolveString(1965918495);
        this.targetColumn.Name = Resources2.ResolveString(1965917170);
        this.targetColumn.ReadOnly = true;
        this.targetColumn.ToolTipText = Resources2.ResolveString(1965921905);
        this.targetColumn.Width = 56;
        this.scaleColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
        this.scaleColumn.DataPropertyName = Resources2.ResolveString(1965917058);
        dataGridViewCellStyle.Format = Resources2.ResolveString(1965921875);
        dataGridViewCellStyle.NullValue = null;
        this.scaleColumn.DefaultCellStyle = dataGridViewCellStyle;
        this.scaleColumn.HeaderText = Resources2.ResolveString(1965921866);
        this.scaleColumn.Name = Resources2.ResolveString(1965917058);
        this.scaleColumn.ToolTipText = Resources2.ResolveString(1965921854);
        this.scaleColumn.Visible = false;
        this.validColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
        this.validColumn.DataPropertyName = Resources2.ResolveString(1965917126);
        this.validColumn.FalseValue = Resources2.ResolveString(1965922616);
        this.validColumn.HeaderText = Resources2.ResolveString(1965921810);
        this.validColumn.Name = Resources2.ResolveString(1965917126);
        this.validColumn.ReadOnly = true;
        this.validColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
        this.validColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
        this.validColumn.ToolTipText = Resources2.ResolveString(1965921795);
        this.validColumn.TrueValue = Resources2.ResolveString(1965922815);
        this.validColumn.Visible = false;
        this.buttonPanel.BackColor = System.Drawing.Color.Gold;
        this.buttonPanel.Controls.Add(this.headerGroup);
        this.buttonPanel.Controls.Add(this.selectNoneButton);
        this.buttonPanel.Controls.Add(this.selectAllButton);
        this.buttonPanel.Controls.Add(this.importButton);
        this.buttonPanel.Controls.Add(this.closeButton);
        this.buttonPanel.Controls.Add(this.logoPicture);
        this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.buttonPanel.Location = new System.Drawing.Point(0, 0);
        this.buttonPanel.Name = Resources2.ResolveString(1965922026);
        this.buttonPanel.Size = new System.Drawing.Size(84, 505);
        this.buttonPanel.TabIndex = 2;
        this.headerGroup.BackColor = System.Drawing.Color.Gold;
        this.headerGroup.Dock = System.Windows.Forms.DockStyle.Top;
        this.headerGroup.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.headerGroup.Location = new System.Drawing.Point(0, 0);
        this.headerGroup.Name = Resources2.ResolveString(1965922009);
        this.headerGroup.Size = new System.Drawing.Size(84, 122);
        this.headerGroup.TabIndex = 5;
        this.headerGroup.TabStop = false;
        this.selectNoneButton.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.selectNoneButton.FlatAppearance.BorderSize = 0;
        this.selectNoneButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(128, 128, 255);
        this.selectNoneButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(192, 192, 255);
        this.selectNoneButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.selectNoneButton.Location = new System.Drawing.Point(0, 361);
        this.selectNoneButton.Name = Resources2.ResolveString(1965921993);
        this.selectNoneButton.Size = new System.Drawing.Size(84, 36);
        this.selectNoneButton.TabIndex = 3;
        this.selectNoneButton.Text = Resources2.ResolveString(1965921979);
        this.toolTip.SetToolTip(this.selectNoneButton, Resources2.ResolveString(1965921960));
        this.selectNoneButton.UseVisualStyleBackColor = true;
        this.selectNoneButton.Click += new System.EventHandler(this.SelectNoneButton_Click);
        this.selectAllButton.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.selectAllButton.FlatAppearance.BorderSize = 0;
        this.selectAllButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(128, 128, 255);
        this.selectAllButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(192, 192, 255);
        this.selectAllButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.selectAllButton.Location = new System.Drawing.Point(0, 397);
        this.selectAllButton.Name = Resources2.ResolveString(1965921935);
        this.selectAllButton.Size = new System.Drawing.Size(84, 36);
        this.selectAllButton.TabIndex = 2;
        this.selectAllButton.Text = Resources2.ResolveString(1965921922);
        this.toolTip.SetToolTip(this.selectAllButton, Resources2.ResolveString(1965922161));
        this.selectAllButton.UseVisualStyleBackColor = true;
        this.selectAllButton.Click += new System.EventHandler(this.SelectAllButton_Click);
        this.importButton.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.importButton.FlatAppearance.BorderSize = 0;
        this.importButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(128, 128, 255);
        this.importButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(192, 192, 255);
        this.importButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.importButton.Font = new System.Drawing.Font(Resources2.ResolveString(1965918379), 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        this.importButton.Location = new System.Drawing.Point(0, 433);
        this.importButton.Name = Resources2.ResolveString(1965922128);
        this.importButton.Size = new System.Drawing.Size(84, 36);
        this.importButton.TabIndex = 1;
        this.importButton.Text = Resources2.ResolveString(1965922114);
        this.toolTip.SetToolTip(this.importButton, Resources2.ResolveString(1965922094));
        this.importButton.UseVisualStyleBackColor = true;
        this.importButton.Click += new System.EventHandler(this.ImportButton_Click);
        this.closeButton.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.closeButton.FlatAppearance.BorderSize = 0;
        this.closeButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(128, 128, 255);
        this.closeButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(192, 192, 255);
        this.closeButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.closeButton.Location = new System.Drawing.Point(0, 469);
        this.closeButton.Name = Resources2.ResolveString(1965922207);
        this.closeButton.Size = new System.Drawing.Size(84, 36);
        this.closeButton.TabIndex = 0;
        this.closeButton.Text = Resources2.ResolveString(1965922193);
        this.toolTip.SetToolTip(this.closeButton, Resources2.ResolveString(1965922180));
        this.closeButton.UseMnemonic = false;
        this.closeButton.UseVisualStyleBackColor = true;
        this.closeButton.Click += new System.EventHandler(delegate(object sender, System.EventArgs e)
        {
            this.Close();
        });
        this.closeButton.MouseEnter += new System.EventHandler(this.CloseButton_MouseEnter);
        this.closeButton.MouseLeave += new System.EventHandler(this.CloseButton_MouseLeave);
        this.logoPicture.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
        this.logoPicture.BackColor = System.Drawing.Color.Transparent;
        this.logoPicture.ErrorImage = ((System.Drawing.Image)resources.GetObject(Resources2.ResolveString(1965921370)));
        this.logoPicture.Image = ((System.Drawing.Image)resources.GetObject(Resources2.ResolveString(1965921342)));
        this.logoPicture.Location = new System.Drawing.Point(68, 488);
        this.logoPicture.Name = Resources2.ResolveString(1965921319);
        this.logoPicture.Size = new System.Drawing.Size(17, 17);
        this.logoPicture.TabIndex = 13;
        this.logoPicture.TabStop = false;
        this.toolTip.SetToolTip(this.logoPicture, Resources2.ResolveString(1965921302));
        this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
        this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
        this.splitContainer.IsSplitterFixed = true;
        this.splitContainer.Location = new System.Drawing.Point(0, 0);
        this.splitContainer.Name = Resources2.ResolveString(1965921281);
        this.splitContainer.Panel1.Controls.Add(this.patternView);
        this.splitContainer.Panel2.Controls.Add(this.buttonPanel);
        this.splitContainer.Size = new System.Drawing.Size(638, 505);
        this.splitContainer.SplitterDistance = 553;
        this.splitContainer.SplitterWidth = 1;
        this.splitContainer.TabIndex = 1;
        this.patternView.AllowUserToAddRows = false;
        this.patternView.AllowUserToResizeRows = false;
        this.patternView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
        this.patternView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
        dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
        dataGridViewCellStyle2.Font = new System.Drawing.Font(Resources2.ResolveString(1965918379), 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
        dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.patternView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
        this.patternView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]
        {
            this.existsColumn,
            this.nameColumn,
            this.descriptionColumn,
            this.targetColumn,
            this.unitsColumn,
            this.indexColumn,
            this.lineCountColumn,
            this.importColumn,
            this.scaleColumn,
            this.validColumn,
            this.maxLengthColumn,
            this.minLengthColumn,
            this.previewColumn
        });
        dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
        dataGridViewCellStyle3.Font = new System.Drawing.Font(Resources2.ResolveString(1965918379), 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
        dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
        dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        this.patternView.DefaultCellStyle = dataGridViewCellStyle3;
        this.patternView.Dock = System.Windows.Forms.DockStyle.Fill;
        this.patternView.Location = new System.Drawing.Point(0, 0);
        this.patternView.MinimumSize = new System.Drawing.Size(400, 300);
        this.patternView.Name = Resources2.ResolveString(1965921517);
        this.patternView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
        dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
        dataGridViewCellStyle4.Font = new System.Drawing.Font(Resources2.ResolveString(1965918379), 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
        dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Window;
        dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
        dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
        this.patternView.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
        this.patternView.RowHeadersVisible = false;
        this.patternView.RowTemplate.Height = 75;
        this.patternView.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
        this.patternView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
        this.patternView.Size = new System.Drawing.Size(553, 505);
        this.patternView.TabIndex = 4;
        this.toolTip.SetToolTip(this.patternView, Resources2.ResolveString(1965921498));
        this.patternView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(delegate(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                this.patternView.Rows[e.RowIndex].Selected = !this.patternView.Rows[e.RowIndex].Selected;
            }
        });
        this.patternView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.PatternView_CellEndEdit);
        this.patternView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(delegate(object sender, System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
            this.maxGridLength = FillPatternImportForm.GetMaxGridLength(this.patternView.Rows[e.RowIndex].Cells[Resources2.ResolveString(1965917170)].Value.ToString());
            this.minGridLength = FillPatternImportForm.GetMinGridLength(this.patternView.Rows[e.RowIndex].Cells[Resources2.ResolveString(1965917170)].Value.ToString());
            if ((bool)this.patternView.Rows[e.RowIndex].Cells[Resources2.ResolveString(1965916933)].Value)
            {
                e.CellStyle.BackColor = this.existingColor;
                return;
            }
            if ((double)this.patternView.Rows[e.RowIndex].Cells[Resources2.ResolveString(1965917108)].Value * (double)this.patternView.Rows[e.RowIndex].Cells[Resources2.ResolveString(1965917058)].Value > this.maxGridLength)
            {
                e.CellStyle.BackColor = this.tooLargeColor;
                return;
            }
            if ((double)this.patternView.Rows[e.RowIndex].Cells[Resources2.ResolveString(1965917091)].Value * (double)this.patternView.Rows[e.RowIndex].Cells[Resources2.ResolveString(1965917058)].Value < this.minGridLength)
            {
                e.CellStyle.BackColor = this.tooSmallColor;
                return;
            }
            if (SOLLELIX.RequestHandler.AbsoluteValue((double)this.patternView.Rows[e.RowIndex].Cells[Resources2.ResolveString(1965917091)].Value) < 1E-06)
            {
                e.CellStyle.BackColor = this.errorColor;
                return;
            }
            if ((bool)this.patternView.Rows[e.RowIndex].Cells[Resources2.ResolveString(1965917126)].Value)
            {
                e.CellStyle.BackColor = this.validColor;
            }
        });
        this.patternView.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.PatternView_CellPainting);
        this.patternView.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.PatternView_CellValidating);
        this.patternView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(delegate(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (this.patternView.Columns[e.ColumnIndex].Name == Resources2.ResolveString(1965918147))
            {
                string text = this.patternView.CurrentCell.EditedFormattedValue.ToString();
                if (text != string.Empty)
                {
                    string targetText = this.patternView.CurrentRow.Cells[Resources2.ResolveString(1965917170)].Value.ToString();
                    Autodesk.Revit.DB.FillPatternElement fillPatternElementByName = Autodesk.Revit.DB.FillPatternElement.GetFillPatternElementByName(SOLLELIX.App.CurrentDocument, MainForm.TextToTarget(targetText), text);
                    this.patternView.CurrentRow.Cells[Resources2.ResolveString(1965916933)].Value = (fillPatternElementByName != null);
                }
            }
        });
        this.patternView.DoubleClick += new System.EventHandler(delegate(object sender, System.EventArgs e)
        {
            System.Windows.Forms.DataGridViewCell currentCell = this.patternView.CurrentCell;
            if (currentCell.OwningColumn.Name == Resources2.ResolveString(1965917074))
            {
                int patternIndex = (int)currentCell.OwningRow.Cells[Resources2.ResolveString(1965916980)].Value;
                if (patternIndex > -1 && patternIndex < this.patternView.RowCount)
                {
                    new PatternPreviewForm(patternIndex, System.Drawing.Color.White, this.patterns[patternIndex]).Show(this);
                }
            }
        });
        this.existsColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
        this.existsColumn.DataPropertyName = Resources2.ResolveString(1965916933);
        this.existsColumn.FalseValue = Resources2.ResolveString(1965922616);
        this.existsColumn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.existsColumn.HeaderText = Resources2.ResolveString(1965921624);
        this.existsColumn.IndeterminateValue = Resources2.ResolveString(1965922616);
        this.existsColumn.Name = Resources2.ResolveString(1965916933);
        this.existsColumn.ReadOnly = true;
        this.existsColumn.ToolTipText = Resources2.ResolveString(1965921611);
        this.existsColumn.TrueValue = Resources2.ResolveString(1965922815);
        this.existsColumn.Visible = false;
        this.nameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
        this.nameColumn.DataPropertyName = Resources2.ResolveString(1965918147);
        this.nameColumn.HeaderText = Resources2.ResolveString(1965918339);
        this.nameColumn.Name = Resources2.ResolveString(1965918147);
        this.nameColumn.ToolTipText = Resources2.ResolveString(1965921574);
        this.nameColumn.Width = 60;
        this.descriptionColumn.DataPropertyName = Resources2.ResolveString(1965916965);
        this.descriptionColumn.HeaderText = Resources2.ResolveString(1965921544);
        this.descriptionColumn.Name = Resources2.ResolveString(1965916965);
        this.descriptionColumn.ReadOnly = true;
        this.descriptionColumn.ToolTipText = Resources2.ResolveString(1965921786);
        this.descriptionColumn.Width = 76;
        this.maxLengthColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
        this.maxLengthColumn.DataPropertyName = Resources2.ResolveString(1965917108);
        dataGridViewCellStyle5.Format = Resources2.ResolveString(1965921875);
        this.maxLengthColumn.DefaultCellStyle = dataGridViewCellStyle5;
        this.maxLengthColumn.HeaderText = Resources2.ResolveString(1965921740);
        this.maxLengthColumn.Name = Resources2.ResolveString(1965917108);
        this.maxLengthColumn.ToolTipText = Resources2.ResolveString(1965921726);
        this.maxLengthColumn.Visible = false;
        this.minLengthColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
        this.minLengthColumn.DataPropertyName = Resources2.ResolveString(1965917091);
        dataGridViewCellStyle6.Format = Resources2.ResolveString(1965921875);
        this.minLengthColumn.DefaultCellStyle = dataGridViewCellStyle6;
        this.minLengthColumn.HeaderText = Resources2.ResolveString(1965921702);
        this.minLengthColumn.Name = Resources2.ResolveString(1965917091);
        this.minLengthColumn.ToolTipText = Resources2.ResolveString(1965921688);
        this.minLengthColumn.Visible = false;
        this.previewColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
        this.previewColumn.DataPropertyName = Resources2.ResolveString(1965917074);
        this.previewColumn.HeaderText = Resources2.ResolveString(1965921664);
        this.previewColumn.MinimumWidth = 100;
        this.previewColumn.Name = Resources2.ResolveString(1965917074);
        this.previewColumn.ToolTipText = Resources2.ResolveString(1965920883);
        this.toolTip.ToolTipTitle = Resources2.ResolveString(1965920857);
        base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        base.ClientSize = new System.Drawing.Size(638, 505);
        base.Controls.Add(this.splitContainer);
        base.DoubleBuffered = true;
        this.HelpButton = true;
        base.Icon = ((System.Drawing.Icon)resources.GetObject(Resources2.ResolveString(1965920830)));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.MinimumSize = new System.Drawing.Size(499, 395);
        base.Name = Resources2.ResolveString(1965920813);
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = Resources2.ResolveString(1965920792);
        this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(delegate(object sender, System.ComponentModel.CancelEventArgs e)
        {
            System.Diagnostics.Process.Start(SOLLELIX.App.HelpIndexUrl);
            e.Cancel = true;
        });
        this.Load += new System.EventHandler(this.FillPatternImportForm_Load);
        this.Resize += new System.EventHandler(this.Form_Resize);
        this.buttonPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.logoPicture)).EndInit();
        this.splitContainer.Panel1.ResumeLayout(false);
        this.splitContainer.Panel2.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
        this.splitContainer.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.patternView)).EndInit();
        base.ResumeLayout(false);
    }
}
