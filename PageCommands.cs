/*
 * Three ribbon commands, each opening one fixed web page with Process.Start, which hands the
 * address to the system's default handler. None of them reads the document or opens a transaction.
 * A failure to launch is caught and returned as Failed with the exception message, which Revit
 * shows to the user.
 */
using System;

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
  [Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
  [Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
  public class Command0 : IExternalCommand
  {
    /// <summary>
    /// Opens the main page of the site also used as the ribbon's contextual help.
    /// </summary>
    public Result Execute(
      ExternalCommandData commandData, ref string message,
      ElementSet elements)
    {
      try
      {
        Process.Start("https://hatchkit.example");
        return Result.Succeeded;
      }
      catch (Exception ex)
      {
        message = ex.Message;
        return Result.Failed;
      }
    }
  }
  [Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
  [Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
  public class Command1 : IExternalCommand
  {
    public Result Execute(
      ExternalCommandData commandData, ref string message,
      ElementSet elements)
    {
      try
      {
        // Opens the page for the surface pattern standard, matching this button's tooltip.
        Process.Start("https://hatchkit.example/surface-pattern-standard");
        return Result.Succeeded;
      }
      catch (Exception ex)
      {
        message = ex.Message;
        return Result.Failed;
      }
    }
  }
  [Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
  [Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
  public class Command2 : IExternalCommand
  {
    public Result Execute(
      ExternalCommandData commandData, ref string message,
      ElementSet elements)
    {
      try
      {
        // Opens the page for the line pattern standard, matching this button's tooltip.
        Process.Start("https://hatchkit.example/line-pattern-standard");
        return Result.Succeeded;
      }
      catch (Exception ex)
      {
        message = ex.Message;
        return Result.Failed;
      }
    }
  }
}
