// The request that MainForm raises and RequestHandler handles.
// A value of 7, 8, 9, 10, 23, 24 or 25 is also the mode of the FillPatternImportForm it opens.
internal enum ItemState
{
	/// <summary>
	/// TakeState leaves None behind, so reading None means nothing is pending.
	/// </summary>
	None = 0, // nothing to do
	ModifyPattern = 1, // write the edited pattern back
	CreatePattern = 2, // create the new pattern
	CopyPattern = 3, // create a copy of the edited or merged patterns
	AskDeleteSelected = 4, // ask, then delete the selected patterns
	DeleteSelected = 5, // delete the selected patterns
	DeleteUnused = 6, // ask, then delete all unused patterns
	EditInHatchKit = 7, // edit the pattern in Hatch Kit
	RunHatchKit = 8, // open Hatch Kit, import what it leaves
	Import = 9, // import a .pat file
	Export = 10, // export the selected patterns to a .pat file
	/// <summary>
	/// Members carry fixed numbers, not positions. 16 and 18 to 22 are not assigned, so keep
	/// existing numbers when adding members.
	/// </summary>
	Download = 11, // (no mode)
	Reload = 12, // reload, back at the current row
	ChangeOrientation = 13, // change the orientation
	ChangeTarget = 14, // change the target
	Rename = 15, // rename
	Refresh = 17, // reload
	PatternFromLines = 23, // make a pattern from the selected lines in Hatch Kit
	OpenSchemes = 24, // open Hatch Kit with its schemes, import what it leaves
	EditFromLines = 25 // make a pattern from the selected lines, edit it in Hatch Kit
}
