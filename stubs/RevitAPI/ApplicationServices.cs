// Stand-in of the Revit API for running the add-in outside Revit (see README).
// Autodesk.Revit.ApplicationServices and Autodesk.Revit.DB.Events: the application and its document events.
using System;
using Autodesk.Revit.DB.Events;

namespace Autodesk.Revit.ApplicationServices
{
    public class Application
    {
        internal EventHandler<DocumentClosingEventArgs> DocumentClosingHandlers;

        // The Revit release the add-in was built for and checks (Command3); another release for a test.
        public string VersionNumber { get; set; } = "2012";

        internal void RaiseDocumentClosing()
        {
            DocumentClosingHandlers?.Invoke(this, new DocumentClosingEventArgs());
        }
    }

    // The application as an IExternalApplication sees it at startup.
    public class ControlledApplication
    {
        private readonly Application application;

        internal ControlledApplication(Application application)
        {
            this.application = application;
        }

        public event EventHandler<DocumentClosingEventArgs> DocumentClosing
        {
            add { application.DocumentClosingHandlers += value; }
            remove { application.DocumentClosingHandlers -= value; }
        }
    }
}

namespace Autodesk.Revit.DB.Events
{
    /// <summary>
    /// Carries no Document here, unlike Revit's DocumentClosingEventArgs, which gives the document
    /// being closed.
    /// </summary>
    public class DocumentClosingEventArgs : EventArgs
    {
        internal DocumentClosingEventArgs()
        {
        }
    }
}

// Imported by the add-in (Clase_Hatch.cs), which uses none of its types; a namespace exists
// in an assembly only through a type, hence this one.
namespace Autodesk.Revit.DB.Architecture
{
    internal static class NamespaceMarker
    {
    }
}
