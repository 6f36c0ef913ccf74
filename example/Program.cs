using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using SuperFilterApp;

namespace SuperFilterExample
{
    /// <summary>
    /// Does Revit's part on the stand-in of stubs/: starts the add-in, selects a few elements and
    /// presses the SuperFilter button.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            // Revit starts the add-in.
            UIControlledApplication application = new UIControlledApplication();
            App app = new App();
            app.OnStartup(application);

            // A document with walls and doors of several family types, all selected.
            Document doc = new Document();
            Category walls = new Category(-2000011, "Walls");
            Category doors = new Category(-2000023, "Doors");
            ElementType[] types =
            {
                new ElementType(doc, walls, "Basic Wall", "Generic - 200mm"),
                new ElementType(doc, walls, "Basic Wall", "Exterior - Brick"),
                new ElementType(doc, doors, "Single-Flush", "0915 x 2134mm"),
                new ElementType(doc, doors, "Double-Glass", "1830 x 2134mm"),
            };
            List<ElementId> ids = new List<ElementId>();
            foreach (ElementType type in types)
            {
                for (int i = 0; i < 3; i++)
                {
                    ids.Add(new Element(doc, type.Category, type).Id);
                }
            }
            UIDocument uidoc = new UIDocument(doc);
            uidoc.Selection.SetElementIds(ids);

            // The user presses the button: the dialog opens over the selection, and OK applies
            // what stays checked.
            ExternalCommandData commandData = new ExternalCommandData { Application = new UIApplication { ActiveUIDocument = uidoc } };
            string message = "";
            Result result = new Command().Execute(commandData, ref message, new ElementSet());

            Console.WriteLine("Result: " + result);
            Console.WriteLine("Selection: " + string.Join(", ", uidoc.Selection.GetElementIds().Select(id => id.IntegerValue)));
            app.OnShutdown(application);
        }
    }
}
