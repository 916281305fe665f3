using System;
using System.Security.Permissions;
using System.Windows.Forms;

internal sealed class SuppressingTabControl : TabControl
{
	protected override void WndProc(ref Message message)
	{
		// Outside the designer, TCM_ADJUSTRECT (4904) is answered without base handling.
		if (message.Msg == 4904 && !base.DesignMode)
		{
			message.Result = (IntPtr)1;
		}
		else
		{
			base.WndProc(ref message);
		}
	}
}
