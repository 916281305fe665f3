/*
 * Runs the command behind the hidden ribbon button. It copies the active document's project name
 * and number and the Revit version into App's static fields. Only when that version string equals
 * "2012" does it go on to toggle the modeless MainForm. ToggleWindow builds a new RequestHandler,
 * ExternalEvent and MainForm whenever the window is missing or hidden, and hides it otherwise, so
 * repeated clicks alternate between showing and hiding.
 */
using System;
using System.IO;

using Autodesk.Revit;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;

using System.Windows;
using System.Diagnostics;
using System.Windows.Resources;

using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Management;
using System.Net.Sockets;

using View = Autodesk.Revit.DB.View;
using Parameter = Autodesk.Revit.DB.Parameter;
using MessageBox = System.Windows.MessageBox;

namespace SOLLELIX
{
  /// <summary>
  /// Add-in provides a command to run UI application
  /// </summary>
  [TransactionAttribute(TransactionMode.Manual)]
  [RegenerationAttribute(RegenerationOption.Manual)]
  public class Command3 : IExternalCommand
  {
    UIApplication uiapp;
    UIDocument uidoc;
    Document doc;
    /// <summary>
    /// RevitAddInWizard provides method for external command of Revit 
    /// </summary>
    public Result Execute(
      ExternalCommandData commandData,
      ref string message,
      ElementSet elements)
    {
      // Any exception, including a missing active document, is caught and returned as Failed with
      // its message for Revit to display.
      try
      {
        uiapp = commandData.Application;
        uidoc = uiapp.ActiveUIDocument;
        doc = uidoc.Document;
        App.ProjectInformation = doc.ProjectInformation;
        // When ProjectInformation is null, both fields become empty strings so that later readers
        // never get null.
        if (App.ProjectInformation != null)
        {
          App.ProjectName = App.ProjectInformation.Name;
          App.ProjectNumber = App.ProjectInformation.Number;
        }
        else
        {
          App.ProjectName = string.Empty;
          App.ProjectNumber = string.Empty;
        }

        App.RevitVersion = doc.Application.VersionNumber;


        // For any other version string the window is not opened, and Revit shows the message text
        // to the user.
        if (App.RevitVersion == "2012")
        {
          ToggleWindow(commandData.Application);
          return Result.Succeeded;
        }
        else
        {
          message = "For Hatch Kit: Plugin version and Revit version do not match.";
          return Result.Failed;
        }
      }
      catch (Exception ex)
      {
        message = ex.Message;
        return Result.Failed;
      }
    }
    internal void ToggleWindow(UIApplication uiapp)
    {
      if (App.PreviewWindow == null || App.PreviewWindow.Visible == false)
      {
        // Closes a hidden earlier form before replacing it; the null-conditional call covers the
        // first run, when there is no form yet.
        App.PreviewWindow?.Close();
        RequestHandler handler = new RequestHandler();
        // A modeless form cannot call the Revit API directly, so it gets an ExternalEvent and the
        // handler that Revit will run in API context when the event is raised.
        App.PreviewWindow = new MainForm(ExternalEvent.Create(handler), handler);
        IntPtr handle = System.Diagnostics.Process.GetCurrentProcess()
          .MainWindowHandle;
        App.ActiveUiDocument = uiapp.ActiveUIDocument;
        App.CurrentDocument = uiapp.ActiveUIDocument.Document;
        // A zero handle means the main window was not found, and the form is then shown without an
        // owner.
        App.PreviewWindow.Show(handle == IntPtr.Zero ? null : new JtWindowHandle(handle));
      }
      else
      {
        App.PreviewWindow.Hide();
      }
    }
    /// <summary>
    /// Wraps a raw window handle as IWin32Window so that Show can take Revit's main window as the
    /// form's owner.
    /// </summary>
    public class JtWindowHandle : System.Windows.Forms.IWin32Window
    {
      IntPtr _hWnd;
      internal JtWindowHandle(IntPtr h)
      {
        _hWnd = h;
      }
      public IntPtr Handle
      {
        get { return _hWnd; }
      }
    }
  }
}
