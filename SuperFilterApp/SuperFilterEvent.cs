using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace SuperFilterApp
{
    public class SuperFilterEvent : IExternalEventHandler
    {
        /// <summary>
        /// Runs in Revit's API context after Raise. It does nothing unless the page has flagged a
        /// change.
        /// </summary>
        public void Execute(UIApplication app)
        {
            if (Settings.main.IsChanged == false)            
                return;

            Settings.SuperFilterPane();

            // With SelectByEvent, the selection is applied here, because this handler is where the
            // API may be called. Regenerate and RefreshActiveView run inside the open transaction,
            // before the commit. If one of them throws, disposing rolls the transaction back.
            using (Transaction trans = new Transaction(app.ActiveUIDocument.Document, "Change Selection"))
            {
                trans.Start();

                if (Settings.SelectByEvent)
                {
                    UIDocument uidoc = app.ActiveUIDocument;
                    uidoc.Selection.SetElementIds(Settings.selIds);
                }

                app.ActiveUIDocument.Document.Regenerate();
                app.ActiveUIDocument.RefreshActiveView();

                trans.Commit();
            }

            Settings.main.IsChanged = false;
        }     

        public string GetName()
        {
            return "Super Filter Event";
        }
    }
}
