/*
 * Registers the add-in with Revit at startup by building one ribbon panel. The panel holds a split
 * button whose three items run Command0, Command1 and Command2, and a separate push button bound
 * to Command3 that starts hidden. The static fields act as state shared by the commands and the
 * modeless MainForm, such as the active document, project name and number, and the Revit version.
 * OnDocumentClosing is hooked to the DocumentClosing event at the end of AddRibbon. It and
 * OnShutdown close the preview window when it is showing.
 */
using System;
using System.IO;
using System.Reflection;
using System.Linq;

using Autodesk.Revit;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;

using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Resources;

using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Management;
using System.Net.Sockets;

using View = Autodesk.Revit.DB.View;
using Parameter = Autodesk.Revit.DB.Parameter;
using MessageBox = System.Windows.MessageBox;


namespace SOLLELIX
{
  /// <summary>
  /// Revit calls OnStartup once when it loads the add-in and OnShutdown once when the session ends,
  /// on a single instance of this class.
  /// </summary>
  [TransactionAttribute(TransactionMode.Manual)]
  [RegenerationAttribute(RegenerationOption.Manual)]
  [JournalingAttribute(JournalingMode.UsingCommandData)]
  public class App : IExternalApplication
  {
    /// <summary>
    /// The one modeless MainForm shared by every command; it is null until Command3 first opens it,
    /// and OnStartup sets it to null.
    /// </summary>
    internal static MainForm PreviewWindow;
    /// <summary>
    /// Passed to every PushButtonData so that Revit loads each command class from this same
    /// assembly file.
    /// </summary>
    internal static string AssemblyPath = typeof(App).Assembly.Location;
    internal static string AssemblyDirectory = Path.GetDirectoryName(AssemblyPath);
    internal static string WebsiteUrl = @"https://hatchkit.example";
    /// <summary>
    /// Static initializers run in textual order, so WebsiteUrl must stay above this line and
    /// HelpUrl above HelpIndexUrl, or the concatenation would see null.
    /// </summary>
    internal static string HelpUrl = WebsiteUrl + Resources2.ResolveString(1965919834);
    internal static string HelpIndexUrl = HelpUrl + Resources2.ResolveString(1965919807);
    internal static string SupportUrl = WebsiteUrl + Resources2.ResolveString(1965919785);
    internal static bool IsFirstImport = true;
    /// <summary>
    /// Set by Command3.ToggleWindow just before the form is shown, so the form can reach the
    /// document that was active when it opened.
    /// </summary>
    internal static UIDocument ActiveUiDocument;
    internal static Document CurrentDocument = null;
    /// <summary>
    /// Filled from doc.Application.VersionNumber on every run of Command3 and compared there to
    /// decide whether the window opens.
    /// </summary>
    internal static string RevitVersion;
    internal static bool UseMetric;
    internal static FillPatternHostOrientation HostOrientation;
    internal static FillPatternTarget PatternTarget;
    internal static string VersionString;
    internal static string FixedPatternName;
    internal static string NameFilter;
    internal static bool FilterByName;
    internal static string Units;
    internal static string SettingsKeyPath = Resources2.ResolveString(1965919758);
    internal static int ExportFilterIndex;
    internal static ProjectInfo ProjectInformation;
    internal static string ProjectName;
    internal static string ProjectNumber;
    internal static bool AutoRotate;
    internal static bool IsPreviewOpen;
    internal static bool IsLineStyleReady;
    internal static bool IsCommandEnabled;
    internal static int ButtonIndex;
    internal static string ReselectPatternName;
    internal static string ReselectPatternTarget;
    internal static string NamingMode;
    internal static double DefaultScale;
    internal static bool UseScaleAsDefault;
    internal static PushButton HatchKitButton;
    /// <summary>
    /// Acts only on a visible window: it hides and then closes it. A window that is already hidden
    /// is left alone.
    /// </summary>
    internal void OnDocumentClosing(object sender,
Autodesk.Revit.DB.Events.DocumentClosingEventArgs args)
    {
      if (PreviewWindow != null && PreviewWindow.Visible == true)
      {
        PreviewWindow.Hide();
        PreviewWindow.Close();
      }
    }
    /// <summary>
    /// The ribbon must be built here, because Revit only allows panels and buttons to be added
    /// during startup.
    /// </summary>
    public Result OnStartup(Autodesk.Revit.UI.UIControlledApplication application)
    {
      AddRibbon(application);
      PreviewWindow = null;
      return Result.Succeeded;
    }
    public Result OnShutdown(
      Autodesk.Revit.UI.UIControlledApplication application)
    {
      // Closes the preview window only if it is visible; nothing else needs releasing at shutdown.
      if (App.PreviewWindow != null && App.PreviewWindow.Visible == true) { App.PreviewWindow.Close(); }

      return Result.Succeeded;
    }
    /// <summary>
    /// Builds the whole panel. Each button gets large and small images, a tooltip, a tooltip image
    /// and the same contextual help pointing at WebsiteUrl.
    /// </summary>
    private void AddRibbon(UIControlledApplication a)
    {
      // create ribbon panel
      RibbonPanel dcPanel = a.CreateRibbonPanel("Add Hatches");

      // Base for every icon URI below; the images are built with UriKind.Absolute, so each one
      // loads from this address rather than from files beside the assembly.
      string SchemaFolder=
        @"https://hatchkit.example";

      String rscLargeImageHK = SchemaFolder + @"/pb_large.png";
      String rscSmallImage = SchemaFolder +@"/pb_small.png";

      //== Button data and properties
      //=== SplitButton
      ContextualHelp contextHelp = new ContextualHelp(ContextualHelpType.Url, WebsiteUrl);

      SplitButtonData splitButtonHatchFromFile =
        new SplitButtonData("cmdHatchKit", "Hatch From File");
      splitButtonHatchFromFile.SetContextualHelp(contextHelp);

      SplitButton splitButton = dcPanel.AddItem(splitButtonHatchFromFile)
        as SplitButton;
      // With false, the split button keeps its own text and image instead of taking those of
      // whichever item was clicked last.
      splitButton.IsSynchronizedWithCurrentItem = false;

      splitButton.ItemText = "Hatch From File";
      splitButton.Enabled = true;

      splitButton.LargeImage = new BitmapImage(
        new Uri(rscLargeImageHK, UriKind.Absolute));
      splitButton.Image = new BitmapImage(
        new Uri(rscSmallImage, UriKind.Absolute));

      splitButton.ToolTip =
        "Allows hatching and line styling from hk2010 xml files.";

      splitButton.ToolTipImage = new BitmapImage(
        new Uri(SchemaFolder + "/rsc/pb_schematics.png", UriKind.Absolute)
      );
      splitButton.SetContextualHelp(contextHelp);

      // The arguments are an internal button name, its visible text, the assembly path and the
      // full name of the command class. That class must exist in this assembly and implement
      // IExternalCommand, or the click fails.
      PushButtonData pbTextureStandards = new PushButtonData(
          Resources2.ResolveString(1965920243),
          "Add Detail Tools",
          AssemblyPath,
          "SOLLELIX.Command0");
      PushButton pbOffline = splitButton.AddPushButton(pbTextureStandards);


      pbOffline.LargeImage = new BitmapImage(
        new Uri(rscLargeImageHK, UriKind.Absolute));
      pbOffline.Image = new BitmapImage(
        new Uri(rscSmallImage, UriKind.Absolute));
      pbOffline.ToolTip =
        "Allows hatching and line styling from hk2010 xml files.";

      pbOffline.ToolTipImage = new BitmapImage(
        new Uri(SchemaFolder + "/rsc/pb_schematics.png", UriKind.Absolute)
      );
      pbOffline.SetContextualHelp(contextHelp);

      PushButtonData pbTexturesSchema = new PushButtonData(
        Resources2.ResolveString(1965920197),
        "Add Surface Pattern Standards",
        AssemblyPath,
        "SOLLELIX.Command1");
      PushButton pbOnline = splitButton.AddPushButton(pbTexturesSchema);

      pbOnline.LargeImage = new BitmapImage(
        new Uri(rscLargeImageHK, UriKind.Absolute));
      pbOnline.Image = new BitmapImage(
        new Uri(rscSmallImage, UriKind.Absolute));
      pbOnline.ToolTip =
        "Opens the Surface Pattern Standard explaining all fields.";
      pbOnline.SetContextualHelp(contextHelp);

      PushButtonData pbRefreshData = new PushButtonData(
        Resources2.ResolveString(1965919330),
        "Add Line Pattern Standards",
        AssemblyPath,
        "SOLLELIX.Command2");
      PushButton pbReset = splitButton.AddPushButton(pbRefreshData);

      pbReset.LargeImage = new BitmapImage(
        new Uri(rscLargeImageHK, UriKind.Absolute));
      pbReset.Image = new BitmapImage(
        new Uri(rscSmallImage, UriKind.Absolute));
      pbReset.ToolTip =
        "Opens the Line Pattern Standard explaining all fields.";
      pbReset.SetContextualHelp(contextHelp);

      // The same resolved string serves as both the internal name and the text; ItemText below
      // replaces the text that is shown.
      PushButtonData pbCommand0 = new PushButtonData(
        Resources2.ResolveString(1965919441),
        Resources2.ResolveString(1965919441),
        AssemblyPath,
        "SOLLELIX.Command3");
      pbCommand0.SetContextualHelp(contextHelp);
      HatchKitButton = dcPanel.AddItem(pbCommand0)
        as PushButton;
      // The newline splits the label over two lines under the large image.
      HatchKitButton.ItemText = "Hatch From \nStandards File";
      HatchKitButton.Enabled = true;
      HatchKitButton.LargeImage = new BitmapImage(
        new Uri(SchemaFolder+"/rsc/pb_standards.png", UriKind.Absolute));
      HatchKitButton.Image = new BitmapImage(
        new Uri(SchemaFolder + @"/rsc/small_standards.png", UriKind.Absolute));


      HatchKitButton.ToolTip =
        "Quickly hatch surfaces from Hatch Kit Patterns Standards File.";

      HatchKitButton.ToolTipImage = new BitmapImage(
        new Uri(SchemaFolder + "/rsc/pb_schematics.png", UriKind.Absolute)
      );
      HatchKitButton.SetContextualHelp(contextHelp);
      // The button is created and registered with its command but starts invisible, so it cannot
      // be clicked until Visible is set to true.
      HatchKitButton.Visible = false;

      // The handler is attached after the buttons are built; it closes a visible preview window
      // whenever any document starts closing.
      a.ControlledApplication.DocumentClosing +=
new
      EventHandler<Autodesk.Revit.DB.Events.DocumentClosingEventArgs>(
      OnDocumentClosing);
    }
  }
}
