/*
 * Holds process-wide state shared by App, Command, the page and the options control, and moves it
 * to and from a persisted SuperFilter store. LoadSettings sets defaults, reloads the store, copies
 * its values in, picks a culture and reads localized UI strings. SaveSettings writes the values
 * back.
 */
using Autodesk.Revit.UI;
using System;
using Autodesk.Revit.DB;
using System.Collections.Generic;
using System.Threading;
using System.Globalization;
using System.Resources;
using Autodesk.Revit.ApplicationServices;
using SuperFilterApp.Properties;

namespace SuperFilterApp
{
    public static class Settings
    {
        /// <summary>
        /// IsVisible writes through to this store at once; the other values reach it only in
        /// SaveSettings.
        /// </summary>
        internal static SuperFilter _settings = new SuperFilter();

        public static MainPage main;

        public static ExternalEvent extEvent { get; set; }
        public static UIControlledApplication UIContrApp { get; set; }

        public static DockablePane SuperFilterPane()
        {
            DockablePaneId paneId = new DockablePaneId(new Guid(Settings.PlaneGuid));
            return UIContrApp.GetDockablePane(paneId);
        }

        public static bool IsVisible
        {
            get
            {
                return _settings.IsShowen;
            }
            set
            {
                _settings.IsShowen = value;
                _settings.Save();
            }
        }

        public static TabbedDialogExtension TabbedExtention { get; set; }

        /// <summary>
        /// UIContrApp must be set first, because the language check reads it.
        /// </summary>
        public static void LoadSettings()
        {
            ByButton = true;
            SelectByButton = true;
            SelectByEvent = true;
            DocablePane = false;
            Refresh_Type = RefreshType.ByButton;

            _settings.Reload();

            // The store's MakeSelectionByButton feeds SelectByButton and its SelectByButton feeds
            // ByButton. SaveSettings mirrors this pairing, so both must change together.
            SelectByButton = _settings.MakeSelectionByButton;
            ByButton = _settings.SelectByButton;
            LanguageByRevit = _settings.LanguageByRevit;
            DocablePane = _settings.DocablePane;
            optioncontrol.DocablePane = DocablePane;

            string s;
            // A Russian Revit UI gives ru-RU and every other language gives en-US; otherwise the
            // stored culture name is used.
            if (LanguageByRevit)
            {
                LanguageType lt = UIContrApp.ControlledApplication.Language;
                if (lt == LanguageType.Russian)
                {
                    s = "ru-RU";
                }
                else
                {
                    s = "en-US";
                }
            }
            else
            {
                s = _settings.Language;
            }
            // The culture is set before the lookups below because GetString without a culture uses
            // the thread's CurrentUICulture.
            CultureInfo ci = CultureInfo.CreateSpecificCulture(s);
            Thread.CurrentThread.CurrentCulture = ci;
            Thread.CurrentThread.CurrentUICulture = ci;

            ResourceManager rm = new ResourceManager("SuperFilterApp.Properties.Resources", typeof(Settings).Assembly);
            refreshString = rm.GetString("Refresh");
            addString = rm.GetString("Add");
            selectString = rm.GetString("Select");
            countString = rm.GetString("Count");
            allstr = rm.GetString("All");
            addAll = rm.GetString("Add_all");

            // Stored numbers differ from the enum values: 0 is ByButton, 1 is ByFocus, 2 is
            // SelectionChanged, and any other number falls back to SelectionChanged.
            switch (_settings.RefreshType)
            {
                case 0:
                    Refresh_Type = RefreshType.ByButton;
                    break;
                case 1:
                    Refresh_Type = RefreshType.ByFocus;
                    break;
                case 2:
                    Refresh_Type = RefreshType.SelectionChanged;
                    break;
                default:
                    Refresh_Type = RefreshType.SelectionChanged;
                    break;
            }

        }

        public static OptionUserControl optioncontrol = new OptionUserControl();
        public static bool ByButton { get; set; }

        public static string PlaneGuid = "85143F40-51C4-4C33-BCF0-2A6459FB7F9D";

        public static bool SelectByButton { get; set; }

        public static string allstr = "All";

        public static RefreshType Refresh_Type { get; set; }

        public static bool SelectByEvent { get; set; }

        public static bool LanguageByRevit { get; set; }

        public static bool DocablePane { get; set; }

        public static string refreshString = "Refresh";
        public static string addString = "Add";
        public static string selectString = "Select";
        public static string countString = "Count:";
        public static string addAll = "Add all";

        public enum RefreshType
        {
            SelectionChanged = 0,
            ByButton = 1,
            ByFocus = 2
        }

        public static void SaveSettings()
        {
            _settings.MakeSelectionByButton = SelectByButton;
            _settings.SelectByButton = ByButton;
            _settings.DocablePane = DocablePane;

            // Reverse of the LoadSettings mapping, so a saved mode reloads unchanged.
            switch (Refresh_Type)
            {
                case RefreshType.ByButton:
                    _settings.RefreshType = 0;
                    break;
                case RefreshType.ByFocus:
                    _settings.RefreshType = 1;
                    break;
                case RefreshType.SelectionChanged:
                    _settings.RefreshType = 2;
                    break;
                default:
                    _settings.RefreshType = 2;
                    break;
            }

            _settings.Save();
        }

        /// <summary>
        /// Last known selection, compared and replaced by App's idle check. It starts empty, so the
        /// first non-empty selection counts as a change.
        /// </summary>
        public static List<ElementId> selIds = new List<ElementId> { };


    }

}
