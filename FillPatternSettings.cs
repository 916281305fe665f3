/*
 * Holds a fill pattern's name, target and a list of Revit grids, with get and set methods for the
 * name and target. Each constructor starts Grids empty; the FillPattern constructor copies name
 * and target, and the others use an empty name and Drafting.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

internal sealed class FillPatternSettings
{
    /// <summary>
    /// Target used when no FillPattern supplies one.
    /// </summary>
    private const FillPatternTarget DefaultTarget = FillPatternTarget.Drafting;

    private string patternName;

    private FillPatternTarget patternTarget;

    /// <summary>
    /// Public and mutable, so callers add grids after construction.
    /// </summary>
    public List<Autodesk.Revit.DB.Grid> Grids;

    public FillPatternSettings()
    {
        this.SetPatternName(string.Empty);
        this.SetPatternTarget(DefaultTarget);
        this.Grids = new List<Autodesk.Revit.DB.Grid>();
    }

    public FillPatternSettings(FillPattern pattern)
    {
        // Only name and target are copied; the pattern's own grids are not read into Grids.
        this.SetPatternName(pattern.Name);
        this.SetPatternTarget(pattern.Target);
        this.Grids = new List<Autodesk.Revit.DB.Grid>();
    }

    public FillPatternSettings(Selection selection)
    {
        this.SetPatternName(string.Empty);
        this.SetPatternTarget(DefaultTarget);
        this.Grids = new List<Autodesk.Revit.DB.Grid>();
    }

    public string GetPatternName()
    {
        return this.patternName;
    }

    public void SetPatternName(string name)
    {
        // The name is stored as given, with no check for null or empty.
        this.patternName = name;
    }

    public FillPatternTarget GetPatternTarget()
    {
        return this.patternTarget;
    }

    public void SetPatternTarget(FillPatternTarget target)
    {
        this.patternTarget = target;
    }
}
