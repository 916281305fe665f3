// Host example: a stand-in of Revit's part for the add-in, and no more (see README).
// It reads the add-in manifest, starts each Application entry, opens a new document, runs the
// command named on its command line, runs raised ExternalEvents when the window is idle, and ends
// (calling OnShutdown) when the last window closes.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Microsoft.Win32;
using RevitApplication = Autodesk.Revit.ApplicationServices.Application;

internal static class Program
{
    // usage: RevitHost.exe <manifest.addin> [command class, default SOLLELIX.Command3]
    [STAThread]
    private static int Main(string[] args)
    {
        string manifestPath = Path.GetFullPath(args.Length > 0 ? args[0] : "HatchKitAddIn.addin");
        string commandName = args.Length > 1 ? args[1] : "SOLLELIX.Command3";

        // A Windows machine always has these keys; the add-in reads them when its window loads.
        Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall").Close();
        Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall").Close();

        // Revit resolves an add-in's dependencies from the add-in's folder.
        AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
        {
            string path = Path.Combine(Path.GetDirectoryName(manifestPath), new AssemblyName(e.Name).Name + ".dll");
            return File.Exists(path) ? Assembly.LoadFrom(path) : null;
        };
        System.Windows.Forms.Application.EnableVisualStyles();
        var addIns = XDocument.Load(manifestPath).Root.Elements("AddIn").ToList();
        var revit = new RevitApplication();
        var controlled = new UIControlledApplication(revit);
        var applications = new System.Collections.Generic.List<IExternalApplication>();
        foreach (XElement entry in addIns.Where(a => (string)a.Attribute("Type") == "Application"))
        {
            try
            {
                var application = (IExternalApplication)Load(manifestPath, entry);
                applications.Add(application);
                Console.WriteLine("OnStartup " + entry.Element("FullClassName").Value + ": " + application.OnStartup(controlled));
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("OnStartup " + entry.Element("FullClassName").Value + " failed: " + (ex.InnerException ?? ex).Message);
            }
        }

        var document = new Document(revit);
        var uiApplication = new UIApplication(revit) { ActiveUIDocument = new UIDocument(document) };
        XElement command = addIns.FirstOrDefault(a => (string)a.Attribute("Type") == "Command" && a.Element("FullClassName").Value == commandName);
        if (command == null)
        {
            Console.Error.WriteLine("No command " + commandName + " in " + manifestPath);
            return 2;
        }
        string message = string.Empty;
        Result result = ((IExternalCommand)Load(manifestPath, command)).Execute(new ExternalCommandData(uiApplication), ref message, new ElementSet());
        Console.WriteLine(commandName + ": " + result + (message == string.Empty ? string.Empty : " (" + message + ")"));

        // Revit runs the handlers of raised external events between its UI events.
        System.Windows.Forms.Application.Idle += delegate
        {
            ExternalEvent.RunPending(uiApplication);
            if (System.Windows.Forms.Application.OpenForms.Count == 0)
            {
                System.Windows.Forms.Application.ExitThread();
            }
        };
        if (System.Windows.Forms.Application.OpenForms.Count > 0)
        {
            System.Windows.Forms.Application.Run();
        }
        document.Close(false);
        foreach (IExternalApplication application in applications)
        {
            Console.WriteLine("OnShutdown: " + application.OnShutdown(controlled));
        }
        return result == Result.Succeeded ? 0 : 1;
    }

    private static object Load(string manifestPath, XElement entry)
    {
        string assemblyPath = Path.Combine(Path.GetDirectoryName(manifestPath), entry.Element("Assembly").Value);
        return Assembly.LoadFrom(assemblyPath).CreateInstance(entry.Element("FullClassName").Value, false);
    }
}
