// Stand-in for Revit's API: the members of Autodesk.Revit.ApplicationServices that the add-in
// calls. Its events are kept; nothing here raises them.
using System;
using Autodesk.Revit.DB.Events;

#pragma warning disable CS0067

namespace Autodesk.Revit.ApplicationServices
{
    public enum LanguageType
    {
        English_USA,
        Russian
    }

    public class ControlledApplication
    {
        public LanguageType Language { get; set; }

        public event EventHandler<DocumentOpenedEventArgs> DocumentOpened;
        public event EventHandler<DocumentCreatedEventArgs> DocumentCreated;
    }
}
