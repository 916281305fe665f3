using System.Drawing;
using System.Windows.Forms;

// The small window that shows progress while a pattern file is read or a preview is drawn.
internal sealed class ProgressForm : Form
{
	internal ProgressBar progressBar;

	internal Label messageText;

	internal ProgressForm()
	{
		progressBar = new ProgressBar();
		progressBar.Dock = DockStyle.Top;
		messageText = new Label();
		messageText.Dock = DockStyle.Fill;
		messageText.TextAlign = ContentAlignment.MiddleCenter;
		// Adding the label before the bar lets the Top-docked bar claim its strip first, leaving
		// the Fill label the rest.
		Controls.Add(messageText);
		Controls.Add(progressBar);
		ClientSize = new Size(320, 48);
		FormBorderStyle = FormBorderStyle.FixedToolWindow;
		StartPosition = FormStartPosition.CenterScreen;
		ShowInTaskbar = false;
		Text = "Hatch Kit";
	}
}
