/*
 * Asks with a Yes/No dialog whether to add colored line styles. On Yes it creates subcategories of
 * the Lines category for the names at indexes 1 to 4 of AddLineStyle's array, each with its own
 * line color. AddLineStyle skips any name that already exists, so running the command again adds
 * nothing. Each new style is committed in its own transaction.
 */
using System;

using Autodesk.Revit;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;

using System.Windows;
using System.Windows.Media;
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
  [Transaction(Autodesk.Revit.Attributes.TransactionMode.Manual)]
  [Regeneration(Autodesk.Revit.Attributes.RegenerationOption.Manual)]
  public class CommandHKLineStyles : IExternalCommand
  {
    UIApplication uiapp;
    UIDocument uidoc;
    Document doc;
    /// <summary>
    /// nameIndex picks from a fixed array of five names, so it must be 0 to 4; for example index 2
    /// gives "Red". Any other index throws and ends up in Execute's catch.
    /// </summary>
    void AddLineStyle(Document doc, int nameIndex, Autodesk.Revit.DB.Color color)
    {
      string[] names =
new string[] { "Magenta", "Gold", "Red", "Black", "Green" };
      string name = names[nameIndex];
      Boolean bExists;
      bExists = false;
      // The existence check is an exact, case-sensitive comparison against every current
      // subcategory of Lines.
      foreach (Category cat in doc.Settings.Categories
        [BuiltInCategory.OST_Lines].SubCategories)
      {
        if (cat.Name == name) { bExists = true; }

      }
      if (bExists == false)
      {
        // One transaction per style: if a later call fails, styles already committed by earlier
        // calls stay in the document.
        Autodesk.Revit.DB.Transaction trans =
          new Autodesk.Revit.DB.Transaction(doc);
        trans.SetName("add SOLLELIX " + name);
        trans.Start();
        Autodesk.Revit.DB.
          Category cc = doc.Settings.Categories
          [BuiltInCategory.OST_Lines];
        Category newCategory = doc.Settings.Categories
          .NewSubcategory(cc, name);
        // The color is applied inside the same transaction that creates the subcategory, so the
        // new style never exists without it.
        newCategory.LineColor = color;
        trans.Commit();
      }
    }
    public Result Execute(
  ExternalCommandData commandData,
  ref string message,
  ElementSet elements)
    {
      try
      {
        // Only Yes has a case; No, or closing the dialog, falls through and returns Succeeded
        // without changing the document.
        switch (TaskDialog.Show("Need Line Style Pattern?",
          "You can add colors and line styles to the file. " +
          "Usually you only need to do this once. Add these?" +
          Environment.NewLine + "(Yellow, " +
          Environment.NewLine + "Green," +
          Environment.NewLine + "Black, " +
          Environment.NewLine + "Magenta Hatched, " +
          Environment.NewLine + "Red Dashed)"
          , TaskDialogCommonButtons.Yes | TaskDialogCommonButtons.No))
        {
          case TaskDialogResult.Yes:
            //  Get document and UI before doing the command
            this.uiapp = commandData.Application;
            this.uidoc = uiapp.ActiveUIDocument;
            this.doc = uidoc.Document;
            //colors
            Autodesk.Revit.DB.Color Red = new Autodesk.Revit.DB.Color(255, 0, 144);
            Autodesk.Revit.DB.Color black = new Autodesk.Revit.DB.Color(0, 0, 0);
            Autodesk.Revit.DB.Color green = new Autodesk.Revit.DB.Color(0, 127, 0);
            Autodesk.Revit.DB.Color yellow = new Autodesk.Revit.DB.Color(255, 215, 0);
            // Each call checks for the name and adds it on its own, so a name that already exists
            // does not stop the rest.
            AddLineStyle(doc, 1, yellow);
            AddLineStyle(doc, 2, Red);
            AddLineStyle(doc, 3, black);
            AddLineStyle(doc, 4, green);
            break;
        }

        return Autodesk.Revit.UI.Result.Succeeded;
      }
      catch (Exception ex)
      {
        message = ex.Message;
        return Autodesk.Revit.UI.Result.Failed;
      }
    }
  }
}
