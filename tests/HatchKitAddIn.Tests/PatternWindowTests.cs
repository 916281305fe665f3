using System.Linq;
using Autodesk.Revit.DB;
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
        var region = new FilledRegionType("Hatched") { FillPatternId = diagonal.Id };
        document.AddElement(region);

        MainForm window = AddIn.OpenWindow();

        Assert.Equal(3, window.patternGrid.Rows.Count);
        Assert.Equal(3, window.patternImages.Images.Count);
        Assert.Equal("Model", AddIn.Row("Brick").Cells["Target"].Value);
        Assert.Equal(2, AddIn.Row("Brick").Cells["Grids"].Value);
        Assert.Equal("Filled Region Type = Hatched", AddIn.Row("Diagonal").Cells["Used By"].Value);
        Assert.Equal(0, AddIn.Row("<Solid fill>").Cells["Grids"].Value);
    }
}
