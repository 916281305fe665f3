using System;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using SOLLELIX;
using Xunit;

public class PatternWindowTests
{
    [Fact]
    public void Command3ListsEveryPatternWithItsPreviewAndUse()
    {
        Document document = AddIn.NewDocument();
        FillPatternElement diagonal = AddIn.AddPattern("Diagonal", FillPatternTarget.Drafting, AddIn.Grid(45, 0.1));
        AddIn.AddPattern("Brick", FillPatternTarget.Model, AddIn.Grid(0, 0.25), AddIn.Grid(90, 0.5, 0.25, 0.25));
        // This type refers to Diagonal, which gives Diagonal its "Used By" text.
        document.AddElement(new FilledRegionType("Hatched") { FillPatternId = diagonal.Id });

        MainForm window = AddIn.OpenWindow();

        // Three rows: the two added patterns plus the <Solid fill> that every new document has.
        Assert.Equal(3, window.patternGrid.Rows.Count);
        Assert.Equal(3, window.patternImages.Images.Count);
        Assert.Equal("Model", AddIn.Row("Brick").Cells["Target"].Value);
        Assert.Equal(2, AddIn.Row("Brick").Cells["Grids"].Value);
        Assert.Equal("Filled Region Type = Hatched", AddIn.Row("Diagonal").Cells["Used By"].Value);
        Assert.Equal(0, AddIn.Row("<Solid fill>").Cells["Grids"].Value);
    }

    [Fact]
    public void Command3RefusesAnotherRevitVersion()
    {
        AddIn.NewDocument();
        AddIn.UiApp.Application.VersionNumber = "2013";
        string message = string.Empty;

        Assert.Equal(Autodesk.Revit.UI.Result.Failed, new Command3().Execute(new ExternalCommandData(AddIn.UiApp), ref message, new ElementSet()));
        Assert.Contains("do not match", message);
        // Refused before any window was created.
        Assert.Null(App.PreviewWindow);
    }

    [Fact]
    public void NewCreatesThePatternOfTheDialog()
    {
        AddIn.NewDocument();
        MainForm window = AddIn.OpenWindow();
        // Hooked before newButton is clicked, because that shows the dialog modally.
        AddIn.WhenShown<FillPatternForm>(dialog =>
        {
            // the origin through the point dialog that a double-click on its cell opens
            var grid = AddIn.Field<DataGridView>(dialog, "gridView");
            // Hooked before the double-click that opens it; the outer handler is already unhooked,
            // so only this one picks up the point form.
            AddIn.WhenShown<PointEntryForm>(entry =>
            {
                AddIn.Field<TextBox>(entry, "tbxX").Text = "2";
                AddIn.Click(entry, "btnOK");
            });
            AddIn.Call(dialog, "gridView_CellContentDoubleClick", grid, new DataGridViewCellEventArgs(grid.Columns["Origin X"].Index, 0));
            // the angle and the spacing typed in their cells, each left for the next
            grid.CurrentCell = grid.Rows[0].Cells["Angle"];
            grid.BeginEdit(true);
            grid.EditingControl.Text = "30";
            grid.CurrentCell = grid.Rows[0].Cells["Spacing"];
            grid.BeginEdit(true);
            grid.EditingControl.Text = "0.25";
            grid.CurrentCell = grid.Rows[0].Cells["Origin X"];
            AddIn.Field<TextBox>(dialog, "nameBox").Text = "Cross";
            AddIn.Click(dialog, "createButton");
        });

        AddIn.Click(window, "newButton");
        AddIn.Run();

        FillPattern created = AddIn.Find("Cross").GetFillPattern();
        Assert.Equal(1, created.GridCount);
        // 30° is π/6; the 0.25 and 2 typed in inches are stored in feet as 0.25/12 and 2/12.
        Assert.Equal(Math.PI / 6, created.GetFillGrid(0).Angle, 6);
        Assert.Equal(0.25 / 12, created.GetFillGrid(0).Offset, 6);
        Assert.Equal(2.0 / 12, created.GetFillGrid(0).Origin.U, 6);
        Assert.NotNull(AddIn.Row("Cross"));
    }

    [Fact]
    public void EditWritesTheRotatedPatternBack()
    {
        AddIn.NewDocument();
        AddIn.AddPattern("Lines", FillPatternTarget.Drafting, AddIn.Grid(0, 0.1), AddIn.Grid(60, 0.1));
        MainForm window = AddIn.OpenWindow();
        window.patternGrid.CurrentCell = AddIn.Row("Lines").Cells["Name"];
        // Both set because the edit works on the row in the static selectedRowIndex.
        MainForm.selectedRowIndex = AddIn.Row("Lines").Index;
        bool writesOtherTarget = false;
        AddIn.WhenShown<FillPatternForm>(dialog =>
        {
            // another target picked in its list offers to write the pattern with it
            var target = AddIn.Field<ComboBox>(dialog, "targetCombo");
            target.SelectedIndex = target.FindStringExact("Model");
            writesOtherTarget = AddIn.Field<Button>(dialog, "createButton").Visible;
            // Set back to Drafting so Modify writes to the pattern's own target.
            target.SelectedIndex = target.FindStringExact("Drafting");
            // the line deleted is the row shown first when the grid is sorted by angle
            var grid = AddIn.Field<DataGridView>(dialog, "gridView");
            // Descending puts 60° first, so the 0° line is the one kept; rotating it 90 gives π/2,
            // and scale 2 makes its offset 0.1 × 2 = 0.2.
            grid.Sort(grid.Columns["Angle"], System.ComponentModel.ListSortDirection.Descending);
            grid.CurrentCell = grid.Rows[0].Cells["Angle"];
            AddIn.Call(dialog, "deleteRowLabel_Click", null, EventArgs.Empty);
            AddIn.Field<TextBox>(dialog, "rotationBox").Text = "90";
            // the scale's first number cleared to type a new one builds no pattern (the preview does not hang)
            AddIn.Field<RadioButton>(dialog, "transformRadio").Checked = true;
            AddIn.Field<TextBox>(dialog, "scaleNumeratorBox").Text = string.Empty;
            AddIn.Field<TextBox>(dialog, "scaleNumeratorBox").Text = "2";
            AddIn.Click(dialog, "modifyButton");
        });

        AddIn.Click(window, "editButton");
        AddIn.Run();

        Assert.True(writesOtherTarget);
        Assert.Equal(1, AddIn.Find("Lines").GetFillPattern().GridCount);
        Assert.Equal(Math.PI / 2, AddIn.Find("Lines").GetFillPattern().GetFillGrid(0).Angle, 6);
        Assert.Equal(0.2, AddIn.Find("Lines").GetFillPattern().GetFillGrid(0).Offset, 6);
    }

    [Fact]
    public void EditWithNothingListedOpensNoDialog()
    {
        AddIn.NewDocument();
        MainForm window = AddIn.OpenWindow();
        App.FilterByName = true;
        // No pattern name starts with Q, so after the reload the list is empty.
        App.NameFilter = "Q*";
        AddIn.Click(window, "reloadButton");
        AddIn.Run();

        AddIn.Click(window, "editButton");
        // The double-click opens nothing either.
        AddIn.Call(window, "patternGrid_DoubleClick", null, EventArgs.Empty);

        Assert.Equal(0, window.patternGrid.Rows.Count);
        Assert.Empty(Application.OpenForms.OfType<FillPatternForm>());
    }

    [Fact]
    public void DuplicateMergesTheSelectedPatternsIntoANewOne()
    {
        AddIn.NewDocument();
        AddIn.AddPattern("Horizontal", FillPatternTarget.Drafting, AddIn.Grid(0, 0.1));
        AddIn.AddPattern("Vertical", FillPatternTarget.Drafting, AddIn.Grid(90, 0.1));
        MainForm window = AddIn.OpenWindow();
        AddIn.Row("Horizontal").Selected = true;
        AddIn.Row("Vertical").Selected = true;
        AddIn.WhenShown<FillPatternForm>(dialog =>
        {
            AddIn.Field<TextBox>(dialog, "nameBox").Text = "Grid";
            AddIn.Click(dialog, "createButton");
        });

        AddIn.Click(window, "duplicateButton");
        AddIn.Run();

        Assert.Equal(2, AddIn.Find("Grid").GetFillPattern().GridCount);
        // The source patterns are left as they were.
        Assert.Equal(1, AddIn.Find("Horizontal").GetFillPattern().GridCount);
    }

    [Fact]
    public void RenamingInTheGridRenamesThePatternAndAnEmptyNameIsRefused()
    {
        AddIn.NewDocument();
        AddIn.AddPattern("Old", FillPatternTarget.Drafting, AddIn.Grid(0, 0.1));
        MainForm window = AddIn.OpenWindow();
        string refusal = null;
        TaskDialog.Answer = d => { refusal = d.Title; return TaskDialogResult.Ok; };

        EditCell(window, AddIn.Row("Old").Cells["Name"], string.Empty);
        Assert.NotNull(refusal);
        // The refused edit is cancelled, so the next edit starts from the old name.
        window.patternGrid.CancelEdit();
        EditCell(window, AddIn.Row("Old").Cells["Name"], "New");
        AddIn.Run();

        Assert.Null(AddIn.Find("Old"));
        Assert.NotNull(AddIn.Find("New"));
    }

    [Fact]
    public void ChoosingATargetOrOrientationInTheGridChangesThePattern()
    {
        AddIn.NewDocument();
        AddIn.AddPattern("Tiles", FillPatternTarget.Drafting, AddIn.Grid(0, 0.1));
        MainForm window = AddIn.OpenWindow();

        ChooseInCell(window, AddIn.Row("Tiles").Cells["Orientation"], "AsText");
        Assert.Equal(FillPatternHostOrientation.AsText, AddIn.Find("Tiles").GetFillPattern().HostOrientation);
        // another row's list opens at that row's value, not at the last one picked
        window.patternGrid.CurrentCell = AddIn.Row("<Solid fill>").Cells["Orientation"];
        window.patternGrid.BeginEdit(true);
        Assert.Equal("ToView", window.patternGrid.EditingControl.Text);
        window.patternGrid.EndEdit();
        ChooseInCell(window, AddIn.Row("Tiles").Cells["Target"], "Model");
        Assert.NotNull(AddIn.Find("Tiles", FillPatternTarget.Model));
    }

    [Fact]
    public void DeleteInTheEditDialogAsksThenDeletesThePattern()
    {
        AddIn.NewDocument();
        AddIn.AddPattern("Unused", FillPatternTarget.Drafting, AddIn.Grid(0, 0.1));
        MainForm window = AddIn.OpenWindow();
        window.patternGrid.CurrentCell = AddIn.Row("Unused").Cells["Name"];
        MainForm.selectedRowIndex = AddIn.Row("Unused").Index;
        string question = null;
        TaskDialog.Answer = d => { question = d.MainInstruction; return TaskDialogResult.Ok; };
        AddIn.WhenShown<FillPatternForm>(dialog => AddIn.Click(dialog, "deleteButton"));

        AddIn.Click(window, "editButton");
        AddIn.Run();

        Assert.Contains("Hatch = Unused", question);
        Assert.Null(AddIn.Find("Unused"));
    }

    [Fact]
    public void DeleteUnusedKeepsThePatternsInUseAndTheSolidFill()
    {
        Document document = AddIn.NewDocument();
        AddIn.AddPattern("Unused", FillPatternTarget.Drafting, AddIn.Grid(0, 0.1));
        FillPatternElement used = AddIn.AddPattern("Used", FillPatternTarget.Model, AddIn.Grid(0, 0.1));
        // The material refers to Used, so Used counts as in use.
        document.AddElement(new Material("Concrete") { SurfacePatternId = used.Id });
        MainForm window = AddIn.OpenWindow();
        TaskDialog.Answer = d => TaskDialogResult.Ok;

        AddIn.Click(window, "deleteUnusedButton");
        AddIn.Run();

        Assert.Equal(new[] { "<Solid fill>", "Used" }, AddIn.PatternNames());
        Assert.Equal(2, window.patternGrid.Rows.Count);
    }

    [Fact]
    public void SettingsAreSavedReadBackAndTheirNameFilterNarrowsTheList()
    {
        AddIn.NewDocument();
        AddIn.AddPattern("Brick", FillPatternTarget.Drafting, AddIn.Grid(0, 0.1));
        AddIn.AddPattern("Block", FillPatternTarget.Drafting, AddIn.Grid(0, 0.1));
        AddIn.AddPattern("Stone", FillPatternTarget.Drafting, AddIn.Grid(0, 0.1));
        MainForm window = AddIn.OpenWindow();
        AddIn.WhenShown<PatternSettingsForm>(settings =>
        {
            AddIn.Field<CheckBox>(settings, "hasPatternCheckBox").Checked = true;
            // Together with the Drafting target, this filter matches Brick and Block but not
            // Stone, which gives two rows.
            AddIn.Field<TextBox>(settings, "descriptionTextBox").Text = "b*";
            settings.DraftingTargetRadio.PerformClick();
            settings.FixedRotateRadio.Checked = true;
            AddIn.Click(settings, "okButton");
        });

        AddIn.Click(window, "settingsButton");
        AddIn.Run();
        bool fixedRotation = false;
        AddIn.WhenShown<PatternSettingsForm>(settings =>
        {
            // The second opening must show the saved choice, with App.AutoRotate off.
            fixedRotation = settings.FixedRotateRadio.Checked && !settings.AutoRotateRadio.Checked && !App.AutoRotate;
            AddIn.Click(settings, "okButton");
        });
        AddIn.Click(window, "settingsButton");
        AddIn.Run();

        Assert.Equal(2, window.patternGrid.Rows.Count);
        Assert.True(fixedRotation);
        // Statics are cleared first, so LoadSettings must read the values back from the registry.
        App.NameFilter = null;
        App.PatternTarget = FillPatternTarget.Model;
        MainForm.LoadSettings();
        Assert.Equal("b*", App.NameFilter);
        Assert.Equal(FillPatternTarget.Drafting, App.PatternTarget);
    }

    [Fact]
    public void ReloadShowsWhatChangedInTheDocument()
    {
        AddIn.NewDocument();
        MainForm window = AddIn.OpenWindow();
        AddIn.AddPattern("Later", FillPatternTarget.Drafting, AddIn.Grid(0, 0.1));

        AddIn.Click(window, "reloadButton");
        AddIn.Run();

        Assert.NotNull(AddIn.Row("Later"));
    }

    [Fact]
    public void CloseAndClosingTheDocumentCloseTheWindow()
    {
        AddIn.NewDocument();
        MainForm window = AddIn.OpenWindow();
        AddIn.Click(window, "abort");
        Assert.True(window.IsDisposed);

        window = AddIn.OpenWindow();
        // Null arguments: the handler is called directly here, not by Revit.
        new App().OnDocumentClosing(null, null);
        Assert.False(window.Visible);
    }

    private static void EditCell(MainForm window, DataGridViewCell cell, string text)
    {
        window.patternGrid.CurrentCell = cell;
        window.patternGrid.BeginEdit(true);
        window.patternGrid.EditingControl.Text = text;
        window.patternGrid.EndEdit();
    }

    private static void ChooseInCell(MainForm window, DataGridViewCell cell, string text)
    {
        window.patternGrid.CurrentCell = cell;
        window.patternGrid.BeginEdit(true);
        var combo = (ComboBox)window.patternGrid.EditingControl;
        combo.SelectedIndex = combo.FindStringExact(text);
        AddIn.Run();
        AddIn.Run();
    }
}
