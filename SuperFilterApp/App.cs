/*
 * Sets up the Revit add-in at startup. It loads saved settings, registers the dockable filter page
 * under a fixed pane GUID, creates an external event, adds a ribbon button that runs Command, and
 * prepares a tab for the Options dialog. Shared state lives in the static Settings class. Document
 * open, document create and view activation events keep the page's CurrentDocument current. In
 * SelectionChanged mode each Idling tick compares the live selection with Settings.selIds and
 * refreshes the page on a difference.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using System.Windows.Media.Imaging;
using SuperFilterApp.Properties;
using Autodesk.Revit.DB;
using System.Reflection;
using Autodesk.Revit.DB.Events;

namespace SuperFilterApp
{
	public class App : IExternalApplication
	{
        private UIControlledApplication app;
        /// <summary>
        /// The one page instance, registered as the dockable pane and also stored in Settings.main,
        /// so every handler here and the options close action work on the same object.
        /// </summary>
        private MainPage _mainpage = null;
        private static string tabName = "TaldaTor";
        private bool firstLunch = true;
        /// <summary>
        /// Passed to the ribbon button so Revit loads the command class from this assembly.
        /// </summary>
        private static string ExecutingAssemblyPath = Assembly.GetExecutingAssembly().Location;

        public Result OnShutdown(UIControlledApplication application)
        {
            Settings.SaveSettings();
            return Result.Succeeded;
        }

        public Result OnStartup(UIControlledApplication application)
        {
            // Must come before LoadSettings, which reads Revit's language through UIContrApp.
            Settings.UIContrApp = application;
            Settings.LoadSettings();

            // Settings.SuperFilterPane and GetPane build their ids from the same GUID, so all of
            // them address this one registered pane.
            DockablePaneId paneId = new DockablePaneId(new Guid(Settings.PlaneGuid));
            app = application;

            _mainpage = new MainPage();
            application.RegisterDockablePane(paneId, "Super Filter", _mainpage);
            Settings.main = _mainpage;

            SuperFilterEvent superFilterEvent = new SuperFilterEvent();
            Settings.extEvent = ExternalEvent.Create(superFilterEvent);

            string panelName = "Edit";

            // Any exception from creating the tab is ignored, so startup goes on and the lookup
            // below uses whatever tab of that name exists.
            try
            {
                application.CreateRibbonTab(tabName);
            }
            catch { };
            List<RibbonPanel> profileRibbonPanels = application.GetRibbonPanels(tabName);
            RibbonPanel Tif_Tool_Panel = null;

            // An existing panel named Edit on the tab is reused, and a new one is created only
            // when none is found.
            bool hasPanel = false;
            foreach (RibbonPanel tf in profileRibbonPanels)
            {
                if (tf.Name == panelName)
                {
                    hasPanel = true;
                    Tif_Tool_Panel = tf;
                }
            }
            if (!hasPanel)
            {
                Tif_Tool_Panel = application.CreateRibbonPanel(tabName, panelName);
            }

            // The last argument names the class Revit creates when the button is clicked, the
            // Command class in this assembly.
            var buttonData = new PushButtonData("Filter selected elements by category, family and type.", "SuperFilter", ExecutingAssemblyPath, "SuperFilterApp.Command")
            {
                LargeImage = LoadBitmap(Resources.SupFiltIcon32),
                Image = LoadBitmap(Resources.SupFiltIcon16),
                LongDescription = "Filter selected elements by category, family and type.",
            };

            ContextualHelp csHelp = new ContextualHelp(ContextualHelpType.Url, "http://www.taldator.example/software/superfilterhelp/");
            buttonData.SetContextualHelp(csHelp);

            Tif_Tool_Panel.AddItem(buttonData);


            application.ControlledApplication.DocumentOpened += ControlledApplication_DocumentOpened;
            application.ViewActivated += application_ViewActivated;
            application.ControlledApplication.DocumentCreated += ControlledApplication_DocumentCreated;
            application.Idling += application_Idling;
            SelectionCanged += App_SelectionCanged;
            CreateOptionTab();
            app.DisplayingOptionsDialog += new EventHandler<DisplayingOptionsDialogEventArgs>(app_DisplayingOptionsDialog);
            return Result.Succeeded;
        }

        /// <summary>
        /// Runs each time the Options dialog opens and adds the extension that CreateOptionTab
        /// built once at startup.
        /// </summary>
        void app_DisplayingOptionsDialog(object sender, DisplayingOptionsDialogEventArgs e)
        {
            e.AddTab("SuperFilter", Settings.TabbedExtention);
        }

        private void CreateOptionTab()
        {
            // create external tab in options dialog //

            TabbedDialogAction onClose = delegate
            {
                // Only the docking choice is copied from the control here. Everything is then
                // saved and the page is redrawn.
                Settings.DocablePane = Settings.optioncontrol.DocablePane;
                Settings.SaveSettings();

                Settings.main.Redraw();

            };

            TabbedDialogExtension tabExt = new TabbedDialogExtension(Settings.optioncontrol, onClose);
            tabExt.SetContextualHelp(new ContextualHelp(ContextualHelpType.Url, "http://www.taldator.example/software/superfilterhelp/"));
            Settings.TabbedExtention = tabExt;

        }

        private void App_SelectionCanged(System.Object sender, System.EventArgs e)
        {
            _mainpage.Refresh();
        }
        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);
        private BitmapSource LoadBitmap(System.Drawing.Bitmap source)
        {
            // The HBITMAP from GetHbitmap is copied into the BitmapSource, then released.
            IntPtr hBitmap = source.GetHbitmap();
            BitmapSource bitmap = System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, System.Windows.Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            DeleteObject(hBitmap);
            return bitmap;
        }
        private void application_Idling(object sender, IdlingEventArgs e)
        {
            // In ByButton and ByFocus modes idle ticks do nothing here.
            if (Settings.Refresh_Type == Settings.RefreshType.SelectionChanged)
            {
                var app = sender as UIApplication;
                // Revit idles also while no document is open.
                if (app.ActiveUIDocument != null)
                    Check_Selection(app.ActiveUIDocument.Document);
            }
        }

        public event EventHandler SelectionCanged;

        /// <summary>
        /// The selection counts as changed when the count differs or when any stored id is missing
        /// from the live one. Example: stored {5, 7} and live {5, 9} have the same count, 5 is
        /// found but 7 is not, so selIds becomes {5, 9} and the event fires once. The same ids in
        /// another order fire nothing.
        /// </summary>
        private void Check_Selection(Document doc)
        {
            UIDocument doc1 = new UIDocument(doc);
            ICollection<ElementId> ids = doc1.Selection.GetElementIds();
            // A count mismatch alone proves a change and skips the element-by-element scan.
            if (Settings.selIds.Count != ids.Count)
            {
                // The live selection becomes the last known one, so each change rebuilds the tree
                // once.
                Settings.selIds = new List<ElementId>(ids);
                SelectionCanged(doc1, new EventArgs());
                return;
            }
            bool rez;
            // With equal counts, finding every stored id means the two sets match. Ids are
            // compared by IntegerValue.
            foreach (ElementId id in Settings.selIds)
            {
                rez = false;
                foreach (ElementId idd in ids)
                {
                    if (id.IntegerValue == idd.IntegerValue)
                    {
                        rez = true;
                        break;
                    }

                }
                if (!rez)
                {
                    Settings.selIds = new List<ElementId>(ids);
                    SelectionCanged(doc1, new EventArgs());
                    return;
                }
            }
        }


        private void ControlledApplication_DocumentCreated(object sender, DocumentCreatedEventArgs e)
        {
            Newdocument(e.Document);

        }

        private void application_ViewActivated(object sender, ViewActivatedEventArgs e)
        {
            if (_mainpage.CurrentDocument != e.Document)
            {
                _mainpage.CurrentDocument = e.Document;
            }
        }

        private void ControlledApplication_DocumentOpened(object sender, DocumentOpenedEventArgs e)
        {
            Newdocument(e.Document);
        }

        /// <summary>
        /// Shared by the open and create handlers, so a new document becomes the page's document at
        /// once.
        /// </summary>
        private void Newdocument(Document doc)
        {
            _mainpage.CurrentDocument = doc;
            GetPane();


        }

        private DockablePane GetPane()
        {
            DockablePaneId paneId = new DockablePaneId(new Guid(Settings.PlaneGuid));
            return app.GetDockablePane(paneId);
        }
    }
}
