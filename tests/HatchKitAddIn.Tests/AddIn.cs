using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Microsoft.Win32;
using SOLLELIX;
using Xunit;
using RevitApplication = Autodesk.Revit.ApplicationServices.Application;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the add-in as the host example does: a new document, Command3 on it, raised events run.
internal static class AddIn
{
    /// <summary>
    /// Static because every test and helper reaches the same application; tests run one at a time
    /// (assembly attribute above), so there is no sharing across threads.
    /// </summary>
    internal static UIApplication UiApp;

    internal static Document Document;

    // a new document, with no window and the settings and answers of an earlier test gone
    internal static Document NewDocument()
    {
        // A window left open by an earlier test is closed first, because App.PreviewWindow is
        // static and would otherwise carry into this test.
        if (App.PreviewWindow != null && !App.PreviewWindow.IsDisposed)
        {
            App.PreviewWindow.Close();
        }
        App.PreviewWindow = null;
        TaskDialog.Answer = null;
        // CreateSubKey opens the key, or creates it if absent, and the handle is closed at once so
        // no handle stays open afterwards.
        Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall").Close();
        Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall").Close();
        // false: a missing key is not an error, so the first test on a clean machine gets past
        // this.
        Registry.CurrentUser.DeleteSubKeyTree(@"Software\HatchKit\Revit", false);
        var revit = new RevitApplication();
        Document = new Document(revit);
        // A new application and UI document each time, so no selection or active document carries
        // over from an earlier test.
        UiApp = new UIApplication(revit) { ActiveUIDocument = new UIDocument(Document) };
        return Document;
    }

    // Command3 on the document: the pattern window, loaded with its first request done
    internal static MainForm OpenWindow()
    {
        string message = string.Empty;
        Assert.Equal(Result.Succeeded, new Command3().Execute(new ExternalCommandData(UiApp), ref message, new ElementSet()));
        // Runs the event that Command3 raised, so the returned window has already done its first
        // request.
        Run();
        return App.PreviewWindow;
    }

    // what Revit does between UI events: run the raised external events
    internal static void Run()
    {
        Application.DoEvents();
        ExternalEvent.RunPending(UiApp);
    }

    internal static FillGrid Grid(double degrees, double offset, params double[] segments)
    {
        // Degrees become radians (45 gives π/4); offset and segments are in feet, so 0.25 is
        // written out as 3 inches.
        var grid = new FillGrid { Angle = degrees * System.Math.PI / 180, Origin = new UV(0, 0), Offset = offset };
        grid.SetSegments(segments);
        return grid;
    }

    internal static FillPatternElement AddPattern(string name, FillPatternTarget target, params FillGrid[] grids)
    {
        var pattern = new FillPattern(name, target, FillPatternHostOrientation.ToView);
        pattern.SetFillGrids(grids);
        // Revit creates elements only inside a started transaction; the element is returned after
        // Commit.
        using (var transaction = new Transaction(Document, "add " + name))
        {
            transaction.Start();
            FillPatternElement element = FillPatternElement.Create(Document, pattern);
            transaction.Commit();
            return element;
        }
    }

    internal static FillPatternElement Find(string name, FillPatternTarget target = FillPatternTarget.Drafting)
    {
        return FillPatternElement.GetFillPatternElementByName(Document, target, name);
    }

    internal static List<string> PatternNames()
    {
        return new FilteredElementCollector(Document).OfClass(typeof(FillPatternElement)).Select(e => e.Name).OrderBy(n => n).ToList();
    }

    internal static DataGridViewRow Row(string name)
    {
        // First throws if no row has exactly that name.
        return App.PreviewWindow.patternGrid.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["Name"].Value == name);
    }

    // a private field of one of the add-in's forms, as the designer code names it
    internal static T Field<T>(object form, string name)
    {
        // The field must be a non-public instance field of the form's own type; otherwise GetField
        // returns null and the cast call throws.
        return (T)form.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
    }

    // acts on the next form of that type to open, as a user would in its window (for modal dialogs);
    // of several, on the last opened
    internal static void WhenShown<TForm>(System.Action<TForm> act) where TForm : Form
    {
        System.EventHandler idle = null;
        idle = delegate
        {
            // Only visible forms count, so a form that is created but not yet shown is passed
            // over.
            TForm form = Application.OpenForms.OfType<TForm>().LastOrDefault(f => f.Visible);
            if (form != null)
            {
                // Unhooked before act, because act may show a modal dialog whose message loop
                // raises Idle again and would run act twice.
                Application.Idle -= idle;
                act(form);
            }
        };
        // Hooked before the call that shows the dialog, because ShowDialog blocks until the dialog
        // closes.
        Application.Idle += idle;
    }

    internal static void Click(object form, string button)
    {
        Field<Button>(form, button).PerformClick();
    }

    // a private method of the add-in's forms: the work after a file dialog, or a handler of a grid
    // event that a double-click on a cell or leaving it raises
    internal static object Call(object target, string method, params object[] args)
    {
        // Exceptions thrown by the method come back wrapped in TargetInvocationException; args
        // must match its parameters.
        return target.GetType().GetMethod(method, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(target, args);
    }

    // the checkout's root folder
    internal static string Root()
    {
        string root = System.AppDomain.CurrentDomain.BaseDirectory;
        // Walks up from the build folder; if the solution file is never found, GetDirectoryName
        // ends at null and Path.Combine throws.
        while (!System.IO.File.Exists(System.IO.Path.Combine(root, "HatchKit.slnx")))
        {
            root = System.IO.Path.GetDirectoryName(root);
        }
        return root;
    }
}
