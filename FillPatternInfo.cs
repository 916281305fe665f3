using System.Collections.Generic;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Selection;

/// <summary>
/// Name, target and grid list of one fill pattern. Every constructor starts Grids as an empty list,
/// even the one given a FillPattern, so callers add the grids themselves.
/// </summary>
internal sealed class FillPatternInfo
{
	private string patternName;

	private FillPatternTarget patternTarget;

	public List<Grid> Grids;

	public FillPatternInfo()
	{
		SetPatternName(string.Empty);
		SetPatternTarget(FillPatternTarget.Drafting);
		Grids = new List<Grid>();
	}

	/// <summary>
	/// fillPattern must not be null. Only its Name and Target are copied.
	/// </summary>
	public FillPatternInfo(FillPattern fillPattern)
	{
		SetPatternName(fillPattern.Name);
		SetPatternTarget(fillPattern.Target);
		Grids = new List<Grid>();
	}

	public FillPatternInfo(Selection selection)
	{
		SetPatternName(string.Empty);
		SetPatternTarget(FillPatternTarget.Drafting);
		Grids = new List<Grid>();
	}

	public string GetPatternName()
	{
		return patternName;
	}

	public void SetPatternName(string name)
	{
		patternName = name;
	}

	public FillPatternTarget GetPatternTarget()
	{
		return patternTarget;
	}

	public void SetPatternTarget(FillPatternTarget target)
	{
		patternTarget = target;
	}
}
