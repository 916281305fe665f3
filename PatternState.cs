// What DetectInstalls found of the Hatch Kit program (MainForm.pageState, InstallRecord status).
internal enum PatternState
{
	/// <summary>
	/// Negative means nothing was detected; the other states count up from zero.
	/// </summary>
	NotFound = -1,
	Standard = 0,
	Nothing = 1,
	Installed = 2
}

// MainForm.flags, read as an int of flags.
[System.Flags]
internal enum FlagSet
{
	None = 0
}
