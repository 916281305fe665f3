using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Microsoft.Win32;
using SOLLELIX;
using Xunit;

// The add-in's file work (FillPatternImportForm) behind the install gate: each job starts where
// RequestHandler opens the form with its mode; mode 9 and 10 start after their file dialog.
public class PatternFileTests
{
    /// <summary>
    /// One shared folder; the constructor empties it before each test, which xUnit builds a new
    /// instance for.
    /// </summary>
    private static readonly string Folder = Path.Combine(Path.GetTempPath(), "HatchKitTests");

    // the culture the form's Load sets, and a clean folder for the test's files
    public PatternFileTests()
    {
        // en-US so the decimals in the pattern texts read with "." whatever the machine's culture
        // is.
        System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
        if (Directory.Exists(Folder))
        {
            Directory.Delete(Folder, true);
        }
        Directory.CreateDirectory(Folder);
    }

    /// <summary>
    /// Two patterns with units and target in ;% comments: offsets of 6 inches, and a dash of 0.25
    /// then a gap written as -0.125.
    /// </summary>
    private const string RevitInch = ";%UNITS=INCH\n*Cross,Grid of squares\n;%TYPE=MODEL\n0, 0,0, 0,6\n90, 0,0, 0,6\n*Dots,Dotted lines\n;%TYPE=DRAFTING\n45, 0,0, 0,0.25, 0,-0.125\n";

    [Fact]
    public void ImportListsTheFileAndCreatesTheSelectedPatterns()
    {
        AddIn.NewDocument();
        AddIn.OpenWindow();
        FillPatternImportForm form = Load(RevitInch);
        DataGridView view = AddIn.Field<DataGridView>(form, "patternView");

        // Lines is the grid count; a Scale of 1 means the pattern was not resized for its target.
        Assert.Equal(new[] { "Cross|Grid of squares|Model|INCH|2|1|True", "Dots|Dotted lines|Drafting|INCH|1|1|True" },
            view.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", new[] { "Name", "Description", "Target", "Units", "Lines", "Scale", "Valid" }.Select(c => r.Cells[c].Value))));
        Assert.Equal(2, AddIn.Field<ImageList>(form, "previewImages").Images.Count);
        // Select none, then all, so the import sees exactly every listed row.
        AddIn.Call(form, "SelectNoneButton_Click", null, EventArgs.Empty);
        Assert.Empty(view.SelectedRows);
        AddIn.Call(form, "SelectAllButton_Click", null, EventArgs.Empty);
        AddIn.Call(form, "ImportSelectedPatterns");

        // The gap of -0.125 in the file reads back as 0.125.
        Assert.Equal("0,0,0,0,6 ; 90,0,0,0,6", Grids(AddIn.Find("Cross", FillPatternTarget.Model).GetFillPattern()));
        Assert.Equal("45,0,0,0,0.25,0,0.125", Grids(AddIn.Find("Dots").GetFillPattern()));
        // After an import that asked nothing, the form has closed itself.
        Assert.True(form.IsDisposed);
        // in page state Nothing only the file's first pattern is listed
        MainForm.pageState = PatternState.Nothing;
        Assert.Equal("Cross 2", AddIn.Field<List<FillPattern>>(Load(RevitInch), "patterns").Select(p => p.Name + " " + p.GridCount).Single());
    }

    [Fact]
    public void ImportReplacesOnYesKeepsOnNoAndStopsOnCancel()
    {
        AddIn.NewDocument();
        foreach (string name in new[] { "A", "B", "C" })
        {
            AddIn.AddPattern(name, FillPatternTarget.Drafting, AddIn.Grid(0, 1.0 / 12));
        }
        AddIn.OpenWindow();
        // Only A, B and C exist, so only they are asked about; a fourth question would find the
        // queue empty, and Dequeue would throw.
        var answers = new Queue<TaskDialogResult>(new[] { TaskDialogResult.Yes, TaskDialogResult.No, TaskDialogResult.Cancel });
        var asked = new List<string>();
        TaskDialog.Answer = d => { asked.Add(d.MainInstruction); return answers.Dequeue(); };
        FillPatternImportForm form = Load("*A\n90,0,0,0,2\n*B\n90,0,0,0,2\n*C\n90,0,0,0,2\n*D\n90,0,0,0,2\n");

        Select(form);
        AddIn.Call(form, "ImportSelectedPatterns");

        Assert.Equal(new[] { "A", "B", "C" }.Select(n => "Drafting fill pattern " + n + " already exists. Replace it?"), asked);
        Assert.Equal("90,0,0,0,2", Grids(AddIn.Find("A").GetFillPattern()));
        // B is kept by No; C is kept because Cancel stops the import, so D is never created and
        // the form stays open.
        Assert.Equal("0,0,0,0,1", Grids(AddIn.Find("B").GetFillPattern()));
        Assert.Equal("0,0,0,0,1", Grids(AddIn.Find("C").GetFillPattern()));
        Assert.Null(AddIn.Find("D"));
        Assert.False(form.IsDisposed);
        form.Dispose();
    }

    [Fact]
    public void ImportRefusesTheReservedNameAPatternWithoutGridsAndAnEmptyName()
    {
        AddIn.NewDocument();
        AddIn.OpenWindow();
        var refusals = new List<string>();
        TaskDialog.Answer = d => { refusals.Add(d.Title); return TaskDialogResult.Yes; };
        // "*,no name" gives a pattern with an empty name; "*Empty" has no grid lines.
        FillPatternImportForm form = Load("*<Solid fill>\n0,0,0,0,1\n*Empty\n*,no name\n0,0,0,0,1\n");

        Select(form);
        AddIn.Call(form, "ImportSelectedPatterns");

        Assert.Equal(new[] { "Reserved Name", "Empty Pattern", "Missing Name" }, refusals);
        Assert.Equal(new[] { "<Solid fill>" }, AddIn.PatternNames());
        // The built-in solid fill keeps its zero grids, so it was not replaced.
        Assert.Equal(0, AddIn.Find("<Solid fill>").GetFillPattern().GridCount);
        form.Dispose();
    }

    [Fact]
    public void ImportAppliesTheScaleOfPatternsTooLargeOrTooSmallForTheirTarget()
    {
        AddIn.NewDocument();
        AddIn.OpenWindow();
        // Huge gets a scale of 0.25: offset 2 becomes 0.5 and segments of 24 become 6. Tiny gets
        // 2: 0.001 becomes 0.002.
        FillPatternImportForm form = Load(";%TYPE=DRAFTING\n*Huge\n0, 0,0, 0,2, 24,-24\n*Tiny\n0, 1,0, 0.001,0.01, 0.001,-0.001\n");
        // Rounded so the scales compare exactly as doubles.
        Assert.Equal(new[] { 0.25, 2.0 }, AddIn.Field<DataGridView>(form, "patternView").Rows.Cast<DataGridViewRow>().Select(r => Math.Round((double)r.Cells["Scale"].Value, 9)));

        Select(form);
        AddIn.Call(form, "ImportSelectedPatterns");

        Assert.Equal("0,0,0,0,0.5,6,6", Grids(AddIn.Find("Huge").GetFillPattern()));
        Assert.Equal("0,2,0,0.002,0.02,0.002,0.002", Grids(AddIn.Find("Tiny").GetFillPattern()));
    }

    [Fact]
    public void ExportWritesTheSelectedPatternsInTheFourKindsOfFile()
    {
        AddIn.NewDocument();
        // In feet: 0.25 is 3 inches and 0.5 is 6 inches; the space in the name shows how each kind
        // of file writes names.
        AddIn.AddPattern("Brick red", FillPatternTarget.Model, AddIn.Grid(0, 0.25), AddIn.Grid(90, 0.5, 0.25, 0.25));
        AddIn.AddPattern("Other", FillPatternTarget.Drafting, AddIn.Grid(45, 0.01));
        SelectInWindow("Brick red");

        // Carriage returns are dropped so the expected texts hold whichever line ending the writer
        // uses.
        string[] files = new[] { Export(false, false), Export(true, false), Export(false, true), Export(true, true) }.Select(f => f.Replace("\r", string.Empty)).ToArray();

        Assert.Contains(";%UNITS=INCH\n;\n*Brick red,Made with Hatch Kit for Revit\n;%TYPE=MODEL\n;\n0,0,0,0,3\n90,0,0,0,6,3,-3\n", files[0]);
        // Metric: 3 inches × 25.4 gives 76.2 mm, and 6 inches gives 152.4 mm.
        Assert.Contains(";%UNITS=MM\n;\n*Brick red,Made with Hatch Kit for Revit\n;%TYPE=MODEL\n;\n0,0,0,0,76.2\n90,0,0,0,152.4,76.2,-76.2\n", files[1]);
        // The AutoCAD kind drops the space from the name and leaves out every ;% comment line.
        Assert.Contains(";\n*Brickred,Made with Hatch Kit for Revit\n;\n0,0,0,0,3\n90,0,0,0,6,3,-3\n", files[2]);
        Assert.Contains(";\n*Brickred,Made with Hatch Kit for Revit\n;\n0,0,0,0,76.2\n90,0,0,0,152.4,76.2,-76.2\n", files[3]);
        Assert.DoesNotContain(";%", files[2] + files[3]);
        Assert.DoesNotContain("Other", string.Concat(files));
        // with no pattern selected the save dialog still opens (cancelled here)
        App.PreviewWindow.patternGrid.ClearSelection();
        string shown = null;
        // Form, because only the title of whatever dialog opens is checked; it is closed as if
        // cancelled.
        AddIn.WhenShown<Form>(dialog => { shown = dialog.Text; dialog.Close(); });
        new FillPatternImportForm((int)ItemState.Export).ShowDialog();
        Assert.Equal("Export the selected patterns to a pattern file", shown);
    }

    [Fact]
    public void PreviewOpensFromThePreviewCellZoomsWithItsSliderAndClosesOnDoubleClick()
    {
        AddIn.NewDocument();
        AddIn.OpenWindow();
        FillPatternImportForm form = Load(RevitInch);
        DataGridView view = AddIn.Field<DataGridView>(form, "patternView");

        // Row 1 is Dots; the double-click acts on the current cell.
        view.CurrentCell = view.Rows[1].Cells["Id"];
        DoubleClick(view);
        PatternPreviewForm preview = Application.OpenForms.OfType<PatternPreviewForm>().Single();
        string before = preview.Text;
        AddIn.Field<TrackBar>(preview, "scaleBar1").Value = 60;

        Assert.True(preview.Visible);
        // The title is tab-separated: name, target, then grid count.
        Assert.StartsWith("Dots\tDrafting\t1", before);
        Assert.NotNull(AddIn.Field<PictureBox>(preview, "patternPicture").Image);
        Assert.EndsWith("0.25\"", before);
        Assert.EndsWith("0.06\"", preview.Text);
        DoubleClick(AddIn.Field<PictureBox>(preview, "patternPicture"));
        Assert.True(preview.IsDisposed);
        form.Dispose();
    }

    [Fact]
    public void EditInHatchKitReplacesThePatternWithTheOneHatchKitLeaves()
    {
        AddIn.NewDocument();
        AddIn.AddPattern("Diag", FillPatternTarget.Drafting, AddIn.Grid(45, 0.1));
        AddIn.OpenWindow();
        string profile = UseHatchKit();
        string asked = null;
        TaskDialog.Answer = d => { asked = d.Title; return TaskDialogResult.Yes; };
        // The pattern handed to Hatch Kit is taken from this static, not from the document.
        MainForm.pattern = new FillPattern("Diag", FillPatternTarget.Drafting, FillPatternHostOrientation.ToView);
        MainForm.pattern.SetFillGrids(new[] { AddIn.Grid(45, 0.25, 0.5, 0.25) });

        new FillPatternImportForm((int)ItemState.EditInHatchKit).ShowDialog();

        Assert.Equal("Pattern Already Exists", asked);
        // It matches MainForm.pattern in inches: 0.25, 0.5 and 0.25 feet are 3, 6 and 3.
        Assert.Equal("45,0,0,0,3,6,3", Grids(AddIn.Find("Diag").GetFillPattern()));
        // The output file path is read back from the test's own profile key.
        Assert.EndsWith("HatchKitPattern_out.pat", MainForm.ReadRegistryValue(profile, "OutputFile"));
    }

    [Fact]
    public void BrowseAndSchemesRunHatchKitWithoutInputAndImportNoOlderFile()
    {
        AddIn.NewDocument();
        AddIn.OpenWindow();
        string profile = UseHatchKit();
        string old = Pat("*Old\n0,0,0,0,1\n");
        // Back-dated a minute so it is older than this run; the command must not import it.
        File.SetLastWriteTime(old, DateTime.Now.AddMinutes(-1));
        Registry.CurrentUser.CreateSubKey(profile).SetValue("OutputFile", old);
        var dialogs = new List<string>();
        TaskDialog.Answer = d => { dialogs.Add(d.Title); return TaskDialogResult.Close; };

        var browse = new FillPatternImportForm((int)ItemState.RunHatchKit);
        browse.ShowDialog();
        var schemes = new FillPatternImportForm((int)ItemState.OpenSchemes);
        schemes.ShowDialog();

        Assert.Empty(dialogs);
        Assert.Equal(new[] { "<Solid fill>" }, AddIn.PatternNames());
        // Both forms closed themselves, with no dialog and no new pattern.
        Assert.False(browse.Visible || schemes.Visible);
    }

    [Fact]
    public void PatternsFromSelectedLinesAreTheGridsHatchKitComputes()
    {
        AddIn.NewDocument();
        AddIn.OpenWindow();
        UseHatchKit();
        var dialogs = new List<string>();
        TaskDialog.Answer = d => { dialogs.Add(d.Title); return TaskDialogResult.Close; };
        // The Magenta lines span 0.5 feet each way; Black is a diagonal; Green and Red are
        // horizontals at 0.125 and 0.375 feet.
        Select(Line("Magenta", 0, 0, 0.5, 0), Line("Magenta", 0, 0, 0, 0.5), Line("Black", 0, 0, 0.25, 0.25), Line("Green", 0, 0.125, 0.5, 0.125), Line("Red", 0, 0.375, 0.5, 0.375));
        // WhenShown acts once; the second command, run with naming mode View, must take its name
        // without this dialog or it would block.
        AddIn.WhenShown<FillNameForm>(dialog =>
        {
            AddIn.Field<TextBox>(dialog, "nameBox").Text = "Tiles";
            AddIn.Field<ComboBox>(dialog, "typeCombo").SelectedItem = "MODEL";
            dialog.DialogResult = DialogResult.OK;
        });

        new FillPatternImportForm((int)ItemState.PatternFromLines).ShowDialog();
        App.NamingMode = "View";
        new FillPatternImportForm((int)ItemState.EditFromLines).ShowDialog();

        // In inches: the diagonal's dash is 0.25·√2 feet = 4.242641, its offset is 6/√2 =
        // 4.242641, and the horizontals sit at 1.5 and 4.5, each repeating at 6.
        string expected = "45,0,0,4.242641,4.242641,4.242641,4.242641 ; 0,0,1.5,0,6 ; 0,0,4.5,0,6";
        Assert.Empty(dialogs);
        Assert.Equal(expected, Grids(AddIn.Find("Tiles", FillPatternTarget.Model).GetFillPattern()));
        Assert.Equal(expected, Grids(AddIn.Find("Level 1").GetFillPattern()));
    }

    [Fact]
    public void ParsePatternGridsReadsInchAndMillimetreLines()
    {
        var inch = new FillPattern();
        var mm = new FillPattern();
        double max, min;

        // Values are in inches; 11/12 is 11 inches expressed in feet.
        Assert.True(FillPatternImportForm.ParsePatternGrids(inch, "Inch", "INCH", new List<string> { "30, 1,2, 3,4, 5,-6", "0,0,0,0,1" }, out max, out min));
        Assert.Equal(11.0 / 12, max, 9);
        Assert.Equal(11.0 / 12, min, 9);
        // Lower-case "mm" is accepted; each value is 25.4 times the inch line, so both give the
        // same grids.
        Assert.True(FillPatternImportForm.ParsePatternGrids(mm, "Mm", "mm", new List<string> { "30, 25.4,50.8, 76.2,101.6, 127,-152.4" }, out max, out min));

        // The gap of -6 reads back as 6.
        Assert.Equal("30,1,2,3,4,5,6 ; 0,0,0,0,1", Grids(inch));
        Assert.Equal("30,1,2,3,4,5,6", Grids(mm));
    }

    [Fact]
    public void RevitFilesTakeUnitsAndTargetFromCommentsAndAutoCadFilesFromTheSettings()
    {
        AddIn.NewDocument();
        // The Units setting applies only to files with no ;%UNITS line, such as the AutoCAD one.
        Registry.CurrentUser.CreateSubKey(@"Software\HatchKit\Revit").SetValue("Units", "MM");
        AddIn.OpenWindow();

        List<FillPattern> revit = AddIn.Field<List<FillPattern>>(Load(RevitInch), "patterns");
        List<FillPattern> autoCad = AddIn.Field<List<FillPattern>>(Load(";; AutoCAD pattern\n*DASHDOT, __ . __\n0, 0,0, 0,12.7, -3.175,12.7,-3.175,0\n"), "patterns");

        Assert.Equal(new[] { "Cross Model 0,0,0,0,6 ; 90,0,0,0,6", "Dots Drafting 45,0,0,0,0.25,0,0.125" }, revit.Select(p => p.Name + " " + p.Target + " " + Grids(p)));
        // 12.7 mm is 0.5 inch and 3.175 mm is 0.125 inch. The leading gap moves to the end of the
        // segment list, and the origin moves 0.125 along the line. The target defaults to
        // Drafting.
        Assert.Equal("DASHDOT Drafting 0,0.125,0,0,0.5,0.5,0.125,0,0.125", autoCad.Select(p => p.Name + " " + p.Target + " " + Grids(p)).Single());
    }

    [Fact]
    public void ALineThatDoesNotParseIsReportedAndLeavesThePatternWithoutGrids()
    {
        AddIn.NewDocument();
        AddIn.OpenWindow();
        string reported = null;
        TaskDialog.Answer = d => { reported = d.Title + ": " + d.MainInstruction; return TaskDialogResult.Close; };

        FillPatternImportForm form = Load("*Broken\n0,0,0,0,1\n0, 0,0, 0,one\n");

        // The message holds the pattern name, then a tab, then the line as written.
        Assert.Equal("Pattern Line Error: Invalid grid line in pattern Broken\t0, 0,0, 0,one", reported);
        Assert.False((bool)AddIn.Field<DataGridView>(form, "patternView").Rows[0].Cells["Valid"].Value);
        // The valid first line is dropped as well: an error leaves the pattern with no grids at
        // all.
        Assert.Equal(0, AddIn.Field<List<FillPattern>>(form, "patterns")[0].GridCount);
    }

    [Fact]
    public void ExportedFilesOfEachKindReadBackToTheSameGrids()
    {
        AddIn.NewDocument();
        // Origin, shift and a zero-length dash are all non-default, so the round trip checks every
        // field.
        FillGrid shifted = AddIn.Grid(30, 0.2, 0.05, 0.02, 0, 0.02);
        shifted.Origin = new UV(0.01, 0.03);
        shifted.Shift = 0.07;
        AddIn.AddPattern("Shifted", FillPatternTarget.Model, AddIn.Grid(0, 0.25), shifted);
        SelectInWindow("Shifted");
        string expected = Grids(AddIn.Find("Shifted", FillPatternTarget.Model).GetFillPattern());

        foreach (bool metric in new[] { false, true })
        {
            foreach (bool cad in new[] { false, true })
            {
                string file = Export(metric, cad);
                // The AutoCAD kind carries no units line, so the reader is set to the units it was
                // written in.
                App.Units = metric ? "MM" : "INCH";
                Assert.Equal(expected, Grids(AddIn.Field<List<FillPattern>>(Load(file), "patterns").Single()));
            }
        }
    }

    [Fact]
    public void PatternFromLinesRefusesOneTileLineParallelTileLinesAndShortTileLines()
    {
        AddIn.NewDocument();
        AddIn.OpenWindow();
        App.NamingMode = "View";
        var refusals = new List<string>();
        TaskDialog.Answer = d => { refusals.Add(d.Title); return TaskDialogResult.Close; };
        ElementId dash = Line("Black", 0, 0, 0.5, 0.5);
        var written = new List<object>();
        foreach (ElementId[] tiles in new[]
        {
            new[] { Line("Magenta", 0, 0, 1, 0) },
            new[] { Line("Magenta", 0, 0, 1, 0), Line("Magenta", 0, 1, 2, 1) },
            new[] { Line("Magenta", 0, 0, 1, 0), Line("Magenta", 0, 0, 0, 0.005) },
        })
        {
            Select(tiles.Concat(new[] { dash }).ToArray());
            // Each set also holds the shared Black line; ExportSelectedCurves returns false and
            // writes no pattern.
            written.Add(AddIn.Call(new FillPatternImportForm((int)ItemState.PatternFromLines), "ExportSelectedCurves", Pat(string.Empty)));
        }

        Assert.Equal(new object[] { false, false, false }, written);
        // The last case's second tile line is 0.005 feet, 0.06 inch, long.
        Assert.Equal(new[] { "Only One Tile Line Found", "Parallel Tile Lines", "Tile Line Too Short" }, refusals);
    }

    // the stand-in Hatch Kit as the selected install (never registered as installed), with a profile
    // key of its own: Mono keeps a registry key as first read while a handle to it is open, and the
    // tests leave some open
    private static string UseHatchKit()
    {
        // Profiles left by earlier tests are removed first.
        Registry.CurrentUser.DeleteSubKeyTree(@"Software\HatchKit\Test", false);
        string profile = @"Software\HatchKit\Test\" + Guid.NewGuid().ToString("N");
        var install = new MainForm.InstallRecord();
        install.SetExecutablePath(Path.Combine(AddIn.Root(), "stubs", "HatchKit", "bin", "Debug", "net48", "HatchKit.exe"));
        install.SetProfile(profile);
        MainForm.selectedInstall = install;
        // Also set in this process's environment, which a process started from here inherits.
        Environment.SetEnvironmentVariable("HATCHKIT_PROFILE", profile);
        return profile;
    }

    private static string Pat(string text)
    {
        // A unique name, so files written within one test never overwrite each other.
        string path = Path.Combine(Folder, Guid.NewGuid().ToString("N") + ".pat");
        File.WriteAllText(path, text);
        return path;
    }

    // mode 9 after its open dialog: the form with what its Load sets, then the chosen file read
    private static FillPatternImportForm Load(string text)
    {
        var form = new FillPatternImportForm((int)ItemState.Import);
        // Set by hand because the form is never shown, so its Load does not run.
        typeof(FillPatternImportForm).GetField("patterns", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, new List<FillPattern>());
        AddIn.Call(form, "LoadPatternFile", Pat(text));
        return form;
    }

    // mode 10 after its save dialog, of the kind chosen there; returns the file's text
    private static string Export(bool metric, bool cad)
    {
        string path = Pat(string.Empty);
        AddIn.Call(new FillPatternImportForm((int)ItemState.Export), "ExportSelectedPatterns", path, metric, cad);
        return File.ReadAllText(path);
    }

    private static void SelectInWindow(string name)
    {
        // OpenWindow opens the window; the selection is cleared so only the named row is selected.
        AddIn.OpenWindow().patternGrid.ClearSelection();
        AddIn.Row(name).Selected = true;
    }

    private static void Select(FillPatternImportForm form)
    {
        AddIn.Field<DataGridView>(form, "patternView").SelectAll();
    }

    private static void Select(params ElementId[] ids)
    {
        AddIn.UiApp.ActiveUIDocument.Selection.SetElementIds(ids);
    }

    private static void DoubleClick(Control control)
    {
        // OnDoubleClick is protected; calling it raises the control's DoubleClick handlers.
        typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
    }

    // a detail line drawn with a line style (a subcategory of Lines)
    private static ElementId Line(string style, double x0, double y0, double x1, double y1)
    {
        Document document = AddIn.Document;
        Category lines = document.Settings.Categories[BuiltInCategory.OST_Lines];
        using (var transaction = new Transaction(document, "draw"))
        {
            transaction.Start();
            // An existing style is reused, so drawing the same style twice does not add a second
            // subcategory.
            Category category = lines.SubCategories[style] ?? document.Settings.Categories.NewSubcategory(lines, style);
            var line = new DetailLine(Autodesk.Revit.DB.Line.CreateBound(new XYZ(x0, y0, 0), new XYZ(x1, y1, 0)), category.GetGraphicsStyle(GraphicsStyleType.Projection));
            document.AddElement(line);
            transaction.Commit();
            return line.Id;
        }
    }

    // each grid as degrees, then origin, shift, offset and segments in inches
    private static string Grids(FillPattern pattern)
    {
        // Radians become degrees and feet become inches (×12). Values are rounded to 6 digits and
        // written in invariant culture, so "," only separates values.
        return string.Join(" ; ", pattern.GetFillGrids().Select(g => string.Join(",", new[] { g.Angle * 180 / Math.PI, g.Origin.U * 12, g.Origin.V * 12, g.Shift * 12, g.Offset * 12 }
            .Concat(g.GetSegments().Select(s => s * 12)).Select(v => Math.Round(v, 6).ToString(System.Globalization.CultureInfo.InvariantCulture)))));
    }
}
