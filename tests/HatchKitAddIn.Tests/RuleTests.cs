using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using SOLLELIX;
using Xunit;

public class RuleTests
{
    [Fact]
    public void LineStylesAddsEachColourUnderItsNameOnYesAndNothingOnNo()
    {
        Document document = AddIn.NewDocument();
        string message = string.Empty;
        // Answering No first must add no styles, and the Gold check below only holds because this
        // run comes before any Yes.
        TaskDialog.Answer = d => TaskDialogResult.No;
        new CommandHKLineStyles().Execute(new ExternalCommandData(AddIn.UiApp), ref message, new ElementSet());
        Category lines = document.Settings.Categories[BuiltInCategory.OST_Lines];
        Assert.Empty(lines.SubCategories.Cast<Category>().Where(c => c.Name == "Gold"));

        TaskDialog.Answer = d => TaskDialogResult.Yes;
        new CommandHKLineStyles().Execute(new ExternalCommandData(AddIn.UiApp), ref message, new ElementSet());
        // Running twice on Yes must still leave one sub-category per name, because Single below
        // throws on a duplicate.
        new CommandHKLineStyles().Execute(new ExternalCommandData(AddIn.UiApp), ref message, new ElementSet());

        Func<string, string> colour = name =>
        {
            Autodesk.Revit.DB.Color c = lines.SubCategories.Cast<Category>().Single(s => s.Name == name).LineColor;
            return c.Red + "," + c.Green + "," + c.Blue;
        };
        Assert.Equal("255,215,0", colour("Gold"));
        Assert.Equal("255,0,144", colour("Red"));
        Assert.Equal("0,0,0", colour("Black"));
        Assert.Equal("0,127,0", colour("Green"));
    }

    [Fact]
    public void RemovePatternRefusesAPatternInUseAndTheSolidFill()
    {
        Document document = AddIn.NewDocument();
        FillPatternElement used = AddIn.AddPattern("Used", FillPatternTarget.Drafting, AddIn.Grid(0, 0.1));
        document.AddElement(new FilledRegionType("Region") { FillPatternId = used.Id });
        AddIn.OpenWindow();
        string refusals = string.Empty;
        // Each refusal dialog appends its title, so the expected string also fixes the order: the
        // in-use refusal comes before the solid fill refusal.
        TaskDialog.Answer = d => { refusals += d.Title + ";"; return TaskDialogResult.Ok; };

        using (var transaction = new Transaction(document, "remove"))
        {
            transaction.Start();
            RequestHandler.RemovePattern("Used", FillPatternTarget.Drafting, true);
            RequestHandler.RemovePattern("<Solid fill>", FillPatternTarget.Drafting, true);
            transaction.Commit();
        }

        Assert.Equal("Hatch In Use;Solid Reserved Hatch;", refusals);
        // Both refused patterns must still exist after the commit.
        Assert.Equal(new[] { "<Solid fill>", "Used" }, AddIn.PatternNames());
    }

    [Fact]
    public void DescribeUsageNamesEachUseUpToItsLimitThenCounts()
    {
        Document document = AddIn.NewDocument();
        FillPatternElement pattern = AddIn.AddPattern("Shared", FillPatternTarget.Model, AddIn.Grid(0, 0.1));
        document.AddElement(new FilledRegionType("Region") { FillPatternId = pattern.Id });
        document.AddElement(new Material("Brick") { CutPatternId = pattern.Id, SurfacePatternId = pattern.Id });
        document.AddElement(new Material("Stone") { SurfacePatternId = pattern.Id });
        AddIn.OpenWindow();

        string[] all = RequestHandler.DescribeUsage("Shared", FillPatternTarget.Model, 10, true).Split(new[] { Environment.NewLine }, StringSplitOptions.None);
        string limited = RequestHandler.DescribeUsage("Shared", FillPatternTarget.Model, 3, true);

        // A material that uses the pattern for both cut and surface is listed once per use, so
        // Brick appears twice.
        Assert.Equal(new[] { "Filled Region Type = Region", "Material = Brick", "Material = Brick", "Material = Stone" }, all);
        // With a limit of 3, the four uses end in a total count instead of a fourth line.
        Assert.EndsWith("etc. ... (4 Total)", limited);
        // A pattern with no uses gives an empty string, not a header.
        Assert.Equal(string.Empty, RequestHandler.DescribeUsage("<Solid fill>", FillPatternTarget.Drafting, 10, true));
    }

    [Fact]
    public void TargetAndOrientationTextsReadBackAsTheyAreShown()
    {
        Assert.Equal(FillPatternTarget.Model, MainForm.TextToTarget(MainForm.TargetToText(FillPatternTarget.Model)));
        Assert.Equal(FillPatternTarget.Drafting, MainForm.TextToTarget("Drafting"));
        // Any unrecognised text falls back to Drafting, and for orientation to AsText.
        Assert.Equal(FillPatternTarget.Drafting, MainForm.TextToTarget("anything else"));
        Assert.Equal(FillPatternHostOrientation.ToHost, MainForm.TextToOrientation("tohost"));
        Assert.Equal(FillPatternHostOrientation.ToView, MainForm.TextToOrientation(MainForm.OrientationToText(FillPatternHostOrientation.ToView)));
        Assert.Equal(FillPatternHostOrientation.AsText, MainForm.TextToOrientation("anything else"));
    }

    [Fact]
    public void PreviewDrawsDashedLinesAndMarksASolidFillAsNotRepeating()
    {
        string summary = string.Empty;
        var dashed = new FillPattern("Dashed", FillPatternTarget.Drafting, FillPatternHostOrientation.ToView);
        dashed.SetFillGrids(new[] { AddIn.Grid(0, 0.1, 0.05, 0.05) });

        Bitmap lines = RequestHandler.RenderPatternImage(dashed, 100, 75, 1.0, 5000, false, false, System.Drawing.Color.White, ref summary, false);
        Bitmap solid = RequestHandler.RenderPatternImage(new FillPattern("<Solid fill>", FillPatternTarget.Drafting, FillPatternHostOrientation.ToView), 100, 75, 1.0, 5000, false, false, System.Drawing.Color.White, ref summary, false);

        // Rows 37 and 38 straddle the middle of the 75-pixel-high image. A dashed line should
        // blacken some but not all of the 100 columns, hence the 10 to 90 range.
        int black = Enumerable.Range(0, 100).Count(x => lines.GetPixel(x, 37).ToArgb() == System.Drawing.Color.Black.ToArgb() || lines.GetPixel(x, 38).ToArgb() == System.Drawing.Color.Black.ToArgb());
        Assert.InRange(black, 10, 90);
        Assert.Equal(System.Drawing.Color.Black.ToArgb(), solid.GetPixel(2, 2).ToArgb());
    }

    [Fact]
    public void EveryStringIdOfTheSourcesResolvesFromTheTable()
    {
        string root = AddIn.Root();
        var ids = Directory.GetFiles(root, "*.cs")
            .SelectMany(f => Regex.Matches(File.ReadAllText(f), @"ResolveString\((\d+)\)").Cast<Match>())
            .Select(m => m.Groups[1].Value).Distinct().ToList();

        // This fails if the regex or the root folder matches nothing, which would otherwise let
        // the next check pass on an empty list.
        Assert.True(ids.Count > 600);
        Assert.Empty(ids.Where(id => ResourceStrings.GetResourceManager().GetString(id) == null));
        Assert.Equal("Name", Resources2.ResolveString(1965918147));
    }
}
