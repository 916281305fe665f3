// Stand-in of the Revit API for running the add-in outside Revit (see README).
// Autodesk.Revit.UI: ribbon panels and buttons.
// Images are WPF ImageSources, kept in fields of type object, so that these types also load
// where WPF does not (Mono): only a call of an image property needs PresentationCore.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace Autodesk.Revit.UI
{
    /// <summary>
    /// Imitates Revit ribbon panels as lists of button objects that keep names, text, flags and
    /// images but draw nothing and run no command.
    /// </summary>
    public enum ContextualHelpType
    {
        Url
    }

    public class ContextualHelp
    {
        public ContextualHelp(ContextualHelpType helpType, string helpPath)
        {
        }
    }

    public abstract class RibbonItemData
    {
        protected RibbonItemData(string name, string text)
        {
            Name = name;
            Text = text;
        }

        public string Name { get; }

        public string Text { get; set; }

        public void SetContextualHelp(ContextualHelp contextualHelp)
        {
        }
    }

    public class PushButtonData : RibbonItemData
    {
        /// <summary>
        /// assemblyName and className are ignored here; in Revit they name the command class the
        /// button runs.
        /// </summary>
        public PushButtonData(string name, string text, string assemblyName, string className) : base(name, text)
        {
        }
    }

    public class SplitButtonData : RibbonItemData
    {
        public SplitButtonData(string name, string text) : base(name, text)
        {
        }
    }

    public abstract class RibbonItem
    {
        private object toolTipImage;

        internal RibbonItem(RibbonItemData data)
        {
            Name = data.Name;
            ItemText = data.Text;
        }

        public string Name { get; }

        public string ItemText { get; set; }

        public bool Enabled { get; set; } = true;

        public bool Visible { get; set; } = true;

        public string ToolTip { get; set; }

        public ImageSource ToolTipImage
        {
            get { return (ImageSource)toolTipImage; }
            set { toolTipImage = value; }
        }

        public void SetContextualHelp(ContextualHelp contextualHelp)
        {
        }
    }

    public abstract class RibbonButton : RibbonItem
    {
        private object image;
        private object largeImage;

        internal RibbonButton(RibbonItemData data) : base(data)
        {
        }

        public ImageSource Image
        {
            get { return (ImageSource)image; }
            set { image = value; }
        }

        public ImageSource LargeImage
        {
            get { return (ImageSource)largeImage; }
            set { largeImage = value; }
        }
    }

    public class PushButton : RibbonButton
    {
        internal PushButton(PushButtonData data) : base(data)
        {
        }
    }

    public class SplitButton : RibbonButton
    {
        internal SplitButton(SplitButtonData data) : base(data)
        {
        }

        public bool IsSynchronizedWithCurrentItem { get; set; } = true;

        /// <summary>
        /// The button is made but kept nowhere, whereas Revit adds it to the split button.
        /// </summary>
        public PushButton AddPushButton(PushButtonData buttonData)
        {
            return new PushButton(buttonData);
        }
    }

    public class RibbonPanel
    {
        private readonly List<RibbonItem> items = new List<RibbonItem>();

        internal RibbonPanel(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public RibbonItem AddItem(RibbonItemData itemData)
        {
            if (items.Any(i => i.Name == itemData.Name))
            {
                throw new ArgumentException("The panel already has an item named \"" + itemData.Name + "\".");
            }
            RibbonItem item;
            if (itemData is PushButtonData pushButtonData)
            {
                item = new PushButton(pushButtonData);
            }
            else if (itemData is SplitButtonData splitButtonData)
            {
                item = new SplitButton(splitButtonData);
            }
            else
            {
                throw new ArgumentException("Unsupported ribbon item data.");
            }
            items.Add(item);
            return item;
        }
    }
}
