/*
 * A resizable tool window that draws a FillPattern into its picture box and lets the user zoom
 * with a slider. Every redraw goes through RefreshForm, which runs on construction, on Load, on
 * Resize and when the slider moves. RefreshForm asks RequestHandler.RenderPatternImage for a
 * bitmap the size of the picture box, puts the text it returns into the title bar and disposes the
 * previous image. Double-clicking the picture closes the form.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.ComponentModel;
using System.Windows.Resources;

using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using Autodesk.Revit;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using System.Management;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using SOLLELIX;
using View = Autodesk.Revit.DB.View;
using Parameter = Autodesk.Revit.DB.Parameter;
using MessageBox = System.Windows.MessageBox;

internal sealed class PatternPreviewForm : System.Windows.Forms.Form
{
  #region members
  double scale;
  System.Drawing.Color backgroundColor;
  FillPattern pattern;
  #endregion
  /// <summary>
  /// Leaves pattern unset, so RefreshForm draws nothing useful from this constructor.
  /// </summary>
  internal PatternPreviewForm()
  {
    InitializeComponent();
  }
  /// <summary>
  /// Works on its own FillPattern built from sourcePattern. Any exception here is swallowed, which
  /// can leave the window blank.
  /// </summary>
  internal PatternPreviewForm(int patternIndex, System.Drawing.Color color, FillPattern sourcePattern)
  {
    try
    {
      InitializeComponent();
      pattern = new FillPattern(sourcePattern);
      scale = 1;
      backgroundColor = color;
      RefreshForm();
    }
    catch { }
  }
  void RefreshForm()
  {
    // Skips drawing when the picture box has no area, as happens while the window is minimized, so
    // no zero-size bitmap is requested.
    if (patternPicture.Width > 0 && patternPicture.Height > 0)
    {
      try
      {
        System.Drawing.Bitmap b;

        String t = String.Empty;

        // The render call fills t by reference, and that text becomes the window title.
        b = RequestHandler.
          RenderPatternImage(
           pattern,
           patternPicture.Width,
           patternPicture.Height,
           scale,
           5000,
           true,
           App.UseMetric,
           backgroundColor,
           ref t,
           false);

        this.Text = t;

        // The old bitmap is disposed before being replaced, so repeated resizing and zooming does
        // not keep releasing GDI memory late.
        patternPicture.Image?.Dispose();
        patternPicture.Image = b;
      }
      catch { }
    }
  }
  void PatternPreviewForm_Resize(object sender, EventArgs e)
  {
    RefreshForm();
  }
  void scaleChanged(object sender, EventArgs e)
  {
    // The exponent is −0.1 × (Value − 40). At the default 40 it is 0, at 50 it is −1 and at 30 it
    // is +1, and over the slider's 0 to 80 range it runs from +4 down to −4.
    scale = RequestHandler.Power(2, -0.1 * (scaleBar1.Value - 40));
    RefreshForm();
  }
  #region components
  /// <summary>
  /// Required designer variable.
  /// </summary>
  private System.ComponentModel.IContainer components;
  private System.Windows.Forms.ToolTip toolTip1;
  private System.Windows.Forms.Panel panel1;
  private System.Windows.Forms.PictureBox patternPicture;
  private System.Windows.Forms.TrackBar scaleBar1;
  /// <summary>
  /// Clean up any resources being used.
  /// </summary>
  protected override void Dispose(bool disposing)
  {
    if (disposing && (components != null))
    {
      components.Dispose();
    }
    base.Dispose(disposing);
  }
  /// <summary>
  /// Required method for Designer support - do not modify
  /// the contents of this method with the code editor.
  /// </summary>
  private void InitializeComponent()
  {
    components = new System.ComponentModel.Container();
    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PatternPreviewForm));
    this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
    this.scaleBar1 = new System.Windows.Forms.TrackBar();
    this.panel1 = new System.Windows.Forms.Panel();
    this.patternPicture = new System.Windows.Forms.PictureBox();
    ((System.ComponentModel.ISupportInitialize)(this.scaleBar1)).BeginInit();
    this.panel1.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)(this.patternPicture)).BeginInit();
    this.SuspendLayout();
    // 
    // toolTip1
    // 
    this.toolTip1.ToolTipTitle = Resources2.ResolveString(1965925136);
    // 
    // scaleBar1
    // 
    this.scaleBar1.AutoSize = false;
    this.scaleBar1.BackColor = System.Drawing.Color.Gold;
    this.scaleBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
    this.scaleBar1.Location = new System.Drawing.Point(0, 390);
    this.scaleBar1.Maximum = 80;
    this.scaleBar1.Name = "scaleBar1";
    this.scaleBar1.Size = new System.Drawing.Size(594, 34);
    this.scaleBar1.TabIndex = 4;
    this.scaleBar1.TickFrequency = 10;
    this.toolTip1.SetToolTip(this.scaleBar1, "Drag the Slider to Zoom in and Zoom Out.");
    this.scaleBar1.Value = 40;
    this.scaleBar1.ValueChanged += new System.EventHandler(this.scaleChanged);
    // 
    // panel1
    // 
    this.panel1.Controls.Add(this.patternPicture);
    this.panel1.Controls.Add(this.scaleBar1);
    this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
    this.panel1.Location = new System.Drawing.Point(0, 0);
    this.panel1.Name = "panel1";
    this.panel1.Size = new System.Drawing.Size(594, 424);
    this.panel1.TabIndex = 6;
    // 
    // patternPicture
    // 
    this.patternPicture.Dock = System.Windows.Forms.DockStyle.Fill;
    this.patternPicture.Location = new System.Drawing.Point(0, 0);
    this.patternPicture.Name = "pnl";
    this.patternPicture.Size = new System.Drawing.Size(594, 390);
    this.patternPicture.TabIndex = 5;
    this.patternPicture.TabStop = false;
    this.patternPicture.DoubleClick += delegate(object sender, EventArgs e)
    {
      this.Close();
    };
    // 
    // PatternPreviewForm
    // 
    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
    this.ClientSize = new System.Drawing.Size(594, 424);
    this.Controls.Add(this.panel1);
    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
    this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
    this.Name = "fHK";
    this.ShowInTaskbar = false;
    this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
    this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
    this.Text = "Pattern Viewer";
    this.Load += delegate(object sender, EventArgs e)
    {
      RefreshForm();
    };
    this.Resize += new System.EventHandler(this.PatternPreviewForm_Resize);
    ((System.ComponentModel.ISupportInitialize)(this.scaleBar1)).EndInit();
    this.panel1.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.patternPicture)).EndInit();
    this.ResumeLayout(false);
  }
  #endregion
}
