// Stand-in of the Revit API for running the add-in outside Revit (see README).
// Autodesk.Revit.UI and .UI.Selection: commands, applications, documents in the UI,
// the selection, external events and task dialogs.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Application = Autodesk.Revit.ApplicationServices.Application;

namespace Autodesk.Revit.UI
{
    /// <summary>
    /// Imitates Revit's UI layer. ExternalEvent queues raised handlers in a static list until
    /// RunPending runs them, TaskDialog shows a WinForms window or asks the Answer hook, and
    /// Selection keeps plain ids. Result lacks Revit's Cancelled value.
    /// </summary>
    public enum Result
    {
        Failed = -1,
        Succeeded = 0
    }

    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }

    public interface IExternalApplication
    {
        Result OnStartup(UIControlledApplication application);

        Result OnShutdown(UIControlledApplication application);
    }

    public class ExternalCommandData
    {
        public ExternalCommandData(UIApplication application)
        {
            Application = application;
        }

        public UIApplication Application { get; }
    }

    public class UIApplication
    {
        public UIApplication(Application application)
        {
            Application = application;
        }

        public Application Application { get; }

        // Set by the host: the document the user works in.
        public UIDocument ActiveUIDocument { get; set; }
    }

    public class UIDocument
    {
        public UIDocument(Document document)
        {
            Document = document;
            Selection = new Selection.Selection(document);
        }

        public Document Document { get; }

        public Selection.Selection Selection { get; }
    }

    public class UIControlledApplication
    {
        private readonly List<RibbonPanel> panels = new List<RibbonPanel>();

        public UIControlledApplication(Application application)
        {
            ControlledApplication = new ControlledApplication(application);
        }

        public ControlledApplication ControlledApplication { get; }

        public RibbonPanel CreateRibbonPanel(string panelName)
        {
            if (panels.Any(p => p.Name == panelName))
            {
                throw new ArgumentException("A ribbon panel named \"" + panelName + "\" already exists.");
            }
            var panel = new RibbonPanel(panelName);
            panels.Add(panel);
            return panel;
        }
    }

    public interface IExternalEventHandler
    {
        void Execute(UIApplication app);

        string GetName();
    }

    public enum ExternalEventRequest
    {
        Accepted,
        Pending,
        Denied
    }

    public class ExternalEvent : IDisposable
    {
        private static readonly List<ExternalEvent> pending = new List<ExternalEvent>();
        private IExternalEventHandler handler;

        private ExternalEvent(IExternalEventHandler handler)
        {
            this.handler = handler;
        }

        public static ExternalEvent Create(IExternalEventHandler handler)
        {
            if (handler == null)
            {
                throw new ArgumentNullException(nameof(handler));
            }
            return new ExternalEvent(handler);
        }

        public ExternalEventRequest Raise()
        {
            lock (pending)
            {
                if (handler == null)
                {
                    return ExternalEventRequest.Denied;
                }
                if (pending.Contains(this))
                {
                    return ExternalEventRequest.Pending;
                }
                pending.Add(this);
                return ExternalEventRequest.Accepted;
            }
        }

        public void Dispose()
        {
            lock (pending)
            {
                pending.Remove(this);
                handler = null;
            }
        }

        // The stand-in's hook for the host: runs the handlers of the events raised so far, in order,
        // as Revit does between UI events (events raised meanwhile wait for the next call).
        // A transaction a handler leaves open is rolled back. Returns how many handlers ran.
        public static int RunPending(UIApplication application)
        {
            int count;
            lock (pending)
            {
                count = pending.Count;
            }
            int ran = 0;
            for (int i = 0; i < count; i++)
            {
                IExternalEventHandler next;
                lock (pending)
                {
                    if (pending.Count == 0)
                    {
                        break;
                    }
                    next = pending[0].handler;
                    pending.RemoveAt(0);
                }
                try
                {
                    next.Execute(application);
                }
                finally
                {
                    application.ActiveUIDocument?.Document.RollBackOpenTransaction();
                }
                ran++;
            }
            return ran;
        }
    }

    [Flags]
    public enum TaskDialogCommonButtons
    {
        None = 0,
        Ok = 1,
        Yes = 2,
        No = 4,
        Cancel = 8,
        Close = 16
    }

    public enum TaskDialogResult
    {
        Ok = 1,
        Cancel = 2,
        Yes = 6,
        No = 7,
        Close = 8
    }

    public class TaskDialog
    {
        // For tests and the host's scripted runs: when set, it answers instead of a window.
        public static Func<TaskDialog, TaskDialogResult> Answer;

        public TaskDialog(string title)
        {
            Title = title;
        }

        public string Title { get; }

        public string MainInstruction { get; set; }

        public TaskDialogCommonButtons CommonButtons { get; set; }

        public static TaskDialogResult Show(string title, string mainInstruction)
        {
            return Show(title, mainInstruction, TaskDialogCommonButtons.None);
        }

        public static TaskDialogResult Show(string title, string mainInstruction, TaskDialogCommonButtons buttons)
        {
            return new TaskDialog(title) { MainInstruction = mainInstruction, CommonButtons = buttons }.Show();
        }

        // A dialog with no buttons asked for shows Close. Closing the window answers Cancel
        // when Cancel is offered, otherwise Close.
        public TaskDialogResult Show()
        {
            if (Answer != null)
            {
                return Answer(this);
            }
            TaskDialogCommonButtons buttons = CommonButtons == TaskDialogCommonButtons.None ? TaskDialogCommonButtons.Close : CommonButtons;
            var choices = new[]
            {
                (TaskDialogCommonButtons.Ok, TaskDialogResult.Ok, "OK"),
                (TaskDialogCommonButtons.Yes, TaskDialogResult.Yes, "Yes"),
                (TaskDialogCommonButtons.No, TaskDialogResult.No, "No"),
                (TaskDialogCommonButtons.Cancel, TaskDialogResult.Cancel, "Cancel"),
                (TaskDialogCommonButtons.Close, TaskDialogResult.Close, "Close")
            };
            TaskDialogResult result = (buttons & TaskDialogCommonButtons.Cancel) != 0 ? TaskDialogResult.Cancel : TaskDialogResult.Close;
            // The window is a plain WinForms form showing only the title, main instruction and
            // chosen common buttons. Revit's task dialog also offers parts such as main content,
            // command links and a footer, which this class lacks.
            using (var form = new Form())
            {
                form.Text = Title;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ShowInTaskbar = false;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.AutoSize = true;
                form.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                var layout = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoSize = true, Padding = new Padding(12) };
                layout.Controls.Add(new Label { Text = MainInstruction, AutoSize = true, MaximumSize = new Size(440, 0), Margin = new Padding(0, 0, 0, 12) });
                var row = new FlowLayoutPanel { FlowDirection = FlowDirection.LeftToRight, WrapContents = false, AutoSize = true, Anchor = AnchorStyles.Right };
                Button last = null;
                foreach (var choice in choices.Where(c => (buttons & c.Item1) != 0))
                {
                    var button = new Button { Text = choice.Item3 };
                    TaskDialogResult answer = choice.Item2;
                    button.Click += (s, e) => { result = answer; form.Close(); };
                    row.Controls.Add(button);
                    if (form.AcceptButton == null)
                    {
                        form.AcceptButton = button;
                    }
                    last = button;
                }
                form.CancelButton = last;
                layout.Controls.Add(row);
                form.Controls.Add(layout);
                form.ShowDialog();
            }
            return result;
        }
    }
}

namespace Autodesk.Revit.UI.Selection
{
    // The elements the user has selected in a document.
    public class Selection
    {
        private readonly Document document;
        private List<ElementId> ids = new List<ElementId>();

        internal Selection(Document document)
        {
            this.document = document;
        }

        // The selected ids of elements still in the document.
        public ICollection<ElementId> GetElementIds()
        {
            return ids.Where(id => document.GetElement(id) != null).ToList();
        }

        public void SetElementIds(ICollection<ElementId> elementIds)
        {
            ids = elementIds.Distinct().ToList();
        }
    }
}
