// Stand-in for Revit's API here (Autodesk.Revit.UI): what the host hands to a command or an
// application, the ribbon, and a TaskDialog that writes to the console. Not Revit.
using System;
using System.Collections.Generic;
using System.Windows.Media;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public enum Result { Failed = -1, Succeeded = 0, Cancelled = 1 }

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
        public ExternalCommandData(UIApplication application) { Application = application; }
        public UIApplication Application { get; }
    }

    public class UIApplication
    {
        public UIApplication(ApplicationServices.Application application, UIDocument activeUIDocument)
        {
            Application = application;
            ActiveUIDocument = activeUIDocument;
        }
        public ApplicationServices.Application Application { get; }
        public UIDocument ActiveUIDocument { get; }
    }

    public class UIDocument
    {
        public UIDocument(Document document) { Document = document; }
        public Document Document { get; }
        public Selection.Selection Selection { get; } = new Selection.Selection();
    }

    public class UIControlledApplication
    {
        readonly HashSet<string> tabs = new HashSet<string>();

        /// <summary>
        /// Throws when the tab exists, as Revit does.
        /// </summary>
        public void CreateRibbonTab(string tabName)
        {
            if (!tabs.Add(tabName))
            {
                throw new ArgumentException("The tab exists already.", nameof(tabName));
            }
        }

        /// <summary>
        /// Throws when the tab was never created.
        /// </summary>
        public RibbonPanel CreateRibbonPanel(string tabName, string panelName)
        {
            if (!tabs.Contains(tabName))
            {
                throw new ArgumentException("No tab of that name.", nameof(tabName));
            }
            // Panels are not tracked, so a repeated panel name on a tab does not throw here as it
            // does in Revit.
            return new RibbonPanel();
        }
    }

    public class RibbonPanel
    {
        /// <summary>
        /// Any item data gives a new PushButton here, whatever its kind, while Revit returns an
        /// item matching the data, such as a PulldownButton.
        /// </summary>
        public RibbonItem AddItem(RibbonItemData itemData)
        {
            return new PushButton();
        }

        public void AddSeparator()
        {
        }
    }

    public abstract class RibbonItemData
    {
    }

    /// <summary>
    /// Revit creates the class named here from the assembly at that path when the button is clicked.
    /// </summary>
    public class PushButtonData : RibbonItemData
    {
        public PushButtonData(string name, string text, string assemblyName, string className)
        {
        }
    }

    public abstract class RibbonItem
    {
        public string ToolTip { get; set; }
    }

    public class PushButton : RibbonItem
    {
        public ImageSource LargeImage { get; set; }
    }

    public static class TaskDialog
    {
        /// <summary>
        /// Returns nothing here, while Revit's Show opens a modal dialog and returns a
        /// TaskDialogResult.
        /// </summary>
        public static void Show(string title, string mainInstruction)
        {
            Console.WriteLine(title);
            Console.WriteLine(mainInstruction);
        }
    }
}

namespace Autodesk.Revit.UI.Selection
{
    public class Selection
    {
        ICollection<ElementId> elementIds = new List<ElementId>();

        public ICollection<ElementId> GetElementIds() { return elementIds; }

        public void SetElementIds(ICollection<ElementId> ids) { elementIds = new List<ElementId>(ids); }
    }
}
