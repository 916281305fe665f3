using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

// ReSharper disable once CheckNamespace
internal sealed class FillPatternDraft
{
    /// <summary>
    /// Nombre del hatch
    /// </summary>
    private string patternName;

    /// <summary>
    /// Target del hatch: Modelo o Drafter
    /// </summary>
    private FillPatternTarget patternTarget;

    /// <summary>
    /// Lista de ejes
    /// </summary>
    public List<Grid> Grids;

    #region Public Methods

    /// <summary>
    /// Defaults are an empty name and the Drafting target. Every constructor leaves Grids as a new,
    /// empty, non-null list.
    /// </summary>
    public FillPatternDraft()
    {
        SetPatternName(string.Empty);
        SetPatternTarget(FillPatternTarget.Drafting);
        // Inicializo la lista de ejes
        Grids = new List<Grid>();
    }

    public FillPatternDraft(FillPattern fillPattern)
    {
        // fillPattern must not be null, or reading Name throws NullReferenceException. Only name
        // and target are copied; Grids starts empty.
        SetPatternName(fillPattern.Name);
        SetPatternTarget(fillPattern.Target);
        // Inicializo la lista de ejes
        Grids = new List<Grid>();
    }

    public FillPatternDraft(Selection selection)
    {
        SetPatternName(string.Empty);
        SetPatternTarget(FillPatternTarget.Drafting);
        // Inicializo la lista de ejes
        Grids = new List<Grid>();
    }

    #endregion
    #region Get - Set

    public string GetPatternName()
    {
        return patternName;
    }

    /// <summary>
    /// No check is made, so a null or empty name is stored as given.
    /// </summary>
    public void SetPatternName(string value)
    {
        patternName = value;
    }

    public FillPatternTarget GetPatternTarget()
    {
        return patternTarget;
    }

    public void SetPatternTarget(FillPatternTarget value)
    {
        patternTarget = value;
    }

    #endregion
}
