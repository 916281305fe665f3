// The request that MainForm raises and RequestHandler handles: one value under the names of both.
// A value of 7, 8, 9, 10, 23, 24 or 25 is also the mode of the FillPatternImportForm it opens.
internal enum ItemState
{
	None = 0, none = 0, // nothing to do
	EditDLP = 1, Modified = 1, edit = 1, // write the edited pattern back
	New = 2, Created = 2, cre_fl = 2, // create the new pattern
	NewDup = 3, Copied = 3, cre_cs = 3, // create a copy of the edited or merged patterns
	Edit = 4, sel_doc = 4, // ask, then delete the selected patterns
	Dup = 5, del_all = 5, // delete the selected patterns
	Standard = 6, Applied = 6, del = 6, // ask, then delete all unused patterns
	EditModel = 7, Alternate = 7, define = 7, // edit the pattern in Hatch Kit
	Browse = 8, wizrd = 8, // open Hatch Kit, import what it leaves
	Import = 9, del_mlt = 9, // import a .pat file
	Export = 10, hlp_how = 10, // export the selected patterns to a .pat file
	Download = 11, que_doc = 11, // (no mode)
	Reload = 12, fndall = 12, // reload, back at the current row
	ChOri = 13, selorient = 13, // change the orientation
	ChTyp = 14, seltarget = 14, // change the target
	RenS = 15, selname = 15, // rename
	Refresh = 17, size = 17, // reload
	Remove = 23, hlp_abt = 23, // make a pattern from the selected lines in Hatch Kit
	USchemes = 24, hlp_whn = 24, // open Hatch Kit with its schemes, import what it leaves
	RemoveF = 25, cop_fl = 25 // make a pattern from the selected lines, edit it in Hatch Kit
}
