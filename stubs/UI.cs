// Stand-in for Revit's API: the members of Autodesk.Revit.UI that the add-in calls. The ribbon,
// panes, options tabs, events and external events are plain: they keep what they are given, and
// nothing here raises an event or runs an external event.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Events;

#pragma warning disable CS0067

namespace Autodesk.Revit.UI
{
    public enum Result
    {
        Succeeded,
        Cancelled,
        Failed
    }

    public interface IExternalApplication
    {
        Result OnStartup(UIControlledApplication application);
        Result OnShutdown(UIControlledApplication application);
    }

    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }

    public interface IExternalEventHandler
    {
        void Execute(UIApplication app);
        string GetName();
    }

    public interface IDockablePaneProvider
    {
        void SetupDockablePane(DockablePaneProviderData data);
    }

    public class UIControlledApplication
    {
        private readonly Dictionary<Guid, DockablePane> panes = new Dictionary<Guid, DockablePane>();
        private readonly Dictionary<string, List<RibbonPanel>> tabs = new Dictionary<string, List<RibbonPanel>>();

        public ControlledApplication ControlledApplication { get; } = new ControlledApplication();

        public event EventHandler<ViewActivatedEventArgs> ViewActivated;
        public event EventHandler<DisplayingOptionsDialogEventArgs> DisplayingOptionsDialog;
        public event EventHandler<IdlingEventArgs> Idling;

        public void RegisterDockablePane(DockablePaneId id, string title, IDockablePaneProvider provider)
        {
            DockablePaneProviderData data = new DockablePaneProviderData();
            provider.SetupDockablePane(data);
            panes.Add(id.Guid, new DockablePane(title, data));
        }

        public DockablePane GetDockablePane(DockablePaneId id)
        {
            return panes[id.Guid];
        }

        /// <summary>
        /// Throws where the tab is there already.
        /// </summary>
        public void CreateRibbonTab(string tabName)
        {
            tabs.Add(tabName, new List<RibbonPanel>());
        }

        public List<RibbonPanel> GetRibbonPanels(string tabName)
        {
            return new List<RibbonPanel>(tabs[tabName]);
        }

        public RibbonPanel CreateRibbonPanel(string tabName, string panelName)
        {
            RibbonPanel panel = new RibbonPanel(panelName);
            tabs[tabName].Add(panel);
            return panel;
        }
    }

    public class UIApplication
    {
        public UIDocument ActiveUIDocument { get; set; }
    }

    public class UIDocument
    {
        public UIDocument(Document document)
        {
            Document = document;
            Selection = new Autodesk.Revit.UI.Selection.Selection(document);
        }

        public Document Document { get; }
        public Autodesk.Revit.UI.Selection.Selection Selection { get; }

        public void RefreshActiveView()
        {
        }
    }

    public class ExternalCommandData
    {
        public UIApplication Application { get; set; }
    }

    public class ExternalEvent
    {
        private ExternalEvent(IExternalEventHandler handler)
        {
            Handler = handler;
        }

        public IExternalEventHandler Handler { get; }

        public static ExternalEvent Create(IExternalEventHandler handler)
        {
            return new ExternalEvent(handler);
        }

        /// <summary>
        /// Revit runs the handler later in its own API context; this stand-in has none.
        /// </summary>
        public void Raise()
        {
        }
    }

    public class DockablePaneId
    {
        public DockablePaneId(Guid guid)
        {
            Guid = guid;
        }

        public Guid Guid { get; }
    }

    public enum DockPosition
    {
        Left
    }

    public class DockablePaneState
    {
        public DockPosition DockPosition { get; set; }
    }

    public class DockablePaneProviderData
    {
        public FrameworkElement FrameworkElement { get; set; }
        public DockablePaneState InitialState { get; set; }
    }

    public class DockablePane
    {
        internal DockablePane(string title, DockablePaneProviderData data)
        {
            Title = title;
            Data = data;
        }

        public string Title { get; }
        public DockablePaneProviderData Data { get; }
        public bool IsShown { get; private set; }

        /// <summary>
        /// Only sets IsShown; Revit would bring the registered pane onto the screen, and Hide would
        /// take it off.
        /// </summary>
        public void Show()
        {
            IsShown = true;
        }

        public void Hide()
        {
            IsShown = false;
        }
    }

    public class RibbonPanel
    {
        internal RibbonPanel(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public List<PushButtonData> Items { get; } = new List<PushButtonData>();

        /// <summary>
        /// Returns nothing here, whereas Revit's AddItem builds the button and returns it as a
        /// RibbonItem.
        /// </summary>
        public void AddItem(PushButtonData item)
        {
            Items.Add(item);
        }
    }

    public enum ContextualHelpType
    {
        Url
    }

    public class ContextualHelp
    {
        public ContextualHelp(ContextualHelpType helpType, string helpPath)
        {
            HelpType = helpType;
            HelpPath = helpPath;
        }

        public ContextualHelpType HelpType { get; }
        public string HelpPath { get; }
    }

    public class PushButtonData
    {
        public PushButtonData(string name, string text, string assemblyName, string className)
        {
            Name = name;
            Text = text;
            AssemblyName = assemblyName;
            ClassName = className;
        }

        public string Name { get; }
        public string Text { get; }
        public string AssemblyName { get; }
        public string ClassName { get; }
        public ImageSource LargeImage { get; set; }
        public ImageSource Image { get; set; }
        public string LongDescription { get; set; }
        public ContextualHelp ContextualHelp { get; private set; }

        public void SetContextualHelp(ContextualHelp help)
        {
            ContextualHelp = help;
        }
    }

    public delegate void TabbedDialogAction();

    public class TabbedDialogExtension
    {
        public TabbedDialogExtension(UserControl control, TabbedDialogAction onOKAction)
        {
            Control = control;
            OnOKAction = onOKAction;
        }

        public UserControl Control { get; }
        public TabbedDialogAction OnOKAction { get; }
        public ContextualHelp ContextualHelp { get; private set; }

        public void SetContextualHelp(ContextualHelp help)
        {
            ContextualHelp = help;
        }
    }
}

namespace Autodesk.Revit.UI.Selection
{
    /// <summary>
    /// Reads and writes the one selection of its document.
    /// </summary>
    public class Selection
    {
        private readonly Document document;

        internal Selection(Document document)
        {
            this.document = document;
        }

        public ICollection<ElementId> GetElementIds()
        {
            return new List<ElementId>(document.selection);
        }

        /// <summary>
        /// Only stores a copy of the ids in the document; Revit also shows the new selection in the
        /// open views.
        /// </summary>
        public void SetElementIds(ICollection<ElementId> elementIds)
        {
            document.selection = new List<ElementId>(elementIds);
        }
    }
}

namespace Autodesk.Revit.UI.Events
{
    public class ViewActivatedEventArgs : EventArgs
    {
        public Document Document { get; set; }
    }

    public class IdlingEventArgs : EventArgs
    {
    }

    public class DisplayingOptionsDialogEventArgs : EventArgs
    {
        public Dictionary<string, TabbedDialogExtension> Tabs { get; } = new Dictionary<string, TabbedDialogExtension>();

        public void AddTab(string tabName, TabbedDialogExtension tabbedDialogExtension)
        {
            Tabs.Add(tabName, tabbedDialogExtension);
        }
    }
}
