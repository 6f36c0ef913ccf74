/*
 * Toggles the filter UI from the ribbon button. In docking mode it shows or hides the registered
 * pane and records this in Settings.IsVisible, which persists at once. Otherwise it opens a modal
 * Window for the active document and, unless that is cancelled, replaces the selection with the
 * elements the dialog returns.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.Attributes;

namespace SuperFilterApp
{
    [Transaction(TransactionMode.Manual)]
    public class Command : IExternalCommand
    {

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            if (Settings.DocablePane)
            {
                if (Settings.IsVisible)
                {
                    Settings.SuperFilterPane().Hide();
                    Settings.IsVisible = false;
                }
                else
                {
                    Settings.SuperFilterPane().Show();
                    Settings.IsVisible = true;
                }
                return Result.Succeeded;
            }
            Window dialog = new Window(commandData.Application.ActiveUIDocument.Document);
            dialog.ShowDialog();
            if (dialog.Canseled)
            {
                return Result.Cancelled;
            }

            // Manual transaction mode lets the command open its own transaction. A cancelled
            // dialog returns before it starts, and the selection change, regeneration and view
            // refresh all run inside it.
            using (Autodesk.Revit.DB.Transaction t = new Transaction(commandData.Application.ActiveUIDocument.Document, "SuperFilter"))
            {
                t.Start();

                UIDocument uidoc = commandData.Application.ActiveUIDocument;

                uidoc.Selection.SetElementIds(dialog.Get_Selected());

                commandData.Application.ActiveUIDocument.Document.Regenerate();
                commandData.Application.ActiveUIDocument.RefreshActiveView();
                t.Commit();
            }
            return Result.Succeeded;
        }

    }
}
