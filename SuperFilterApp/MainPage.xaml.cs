/*
 * Shows the Revit elements gathered from the current selection, or from the whole document, as a
 * tree split by category, then by the type's family-and-type parameter, then by its family
 * parameter, and sends the ids selected in that tree back to Revit. Redraw sets up the buttons and
 * a fresh ElementsControl from Settings. Refresh, Add and Add all fill _currentSelection, and
 * AddExpands turns it into a tree: the SelGroup classes group the ids, and CreateExpand builds
 * nested SuperExpand items from those groups. ChangeSelected reads the selected ids back and
 * either sets the Revit selection at once or leaves that to Settings.extEvent. The page shares
 * this state through Settings: selIds and the IsChanged flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using superFilter;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace SuperFilterApp
{
    /// <summary>
    /// Interaction logic for MainPage.xaml
    /// </summary>
    public partial class MainPage : Page, IDockablePaneProvider
    {
        /// <summary>
        /// Set when the user applies a selection from this page; SuperFilterEvent does nothing
        /// while Settings.main.IsChanged is false and clears it when it is done.
        /// </summary>
        public bool IsChanged { get; internal set; }
        /// <summary>
        /// Ids gathered so far. GetSelection and GetAll only append to it, so it grows across Add
        /// clicks until Refresh, the Select button or Add all with SelectByButton replaces it with
        /// an empty list.
        /// </summary>
        List<ElementId> _currentSelection;
        /// <summary>
        /// Replaced on every Redraw, so any tree built before a Redraw is dropped.
        /// </summary>
        ElementsControl _control;
        Document _currentDoc;
        public Document CurrentDocument 
        {
            get { return _currentDoc; }
            set { _currentDoc = value; }
        }

        public MainPage()
        {
            InitializeComponent();
            IsChanged = false;
            // Redraw uses the named XAML controls, so it must run after InitializeComponent.
            Redraw();
        }

        public void Redraw()
        {
            // Select shows only in the docked pane with ByButton; Add and Refresh only in the pane
            // with the ByButton refresh type.
            if (Settings.ByButton && Settings.DocablePane)
                SelectBtn.Visibility = System.Windows.Visibility.Visible;
            else
                SelectBtn.Visibility = System.Windows.Visibility.Collapsed;

            if (Settings.Refresh_Type == Settings.RefreshType.ByButton && Settings.DocablePane)
            {
                AddBtn.Visibility = System.Windows.Visibility.Visible;
                RefreshBtn.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                AddBtn.Visibility = System.Windows.Visibility.Collapsed;
                RefreshBtn.Visibility = System.Windows.Visibility.Collapsed;
            }

            // Row 1 holds the buttons: 80 units high in the pane, 5 otherwise.
            if (Settings.DocablePane)
                MainGrid.RowDefinitions[1].Height = new GridLength(80);
            else
                MainGrid.RowDefinitions[1].Height = new GridLength(5);

            _control = new ElementsControl();
            _control.VerticalContentAlignment = VerticalAlignment.Top;
            _control.VerticalAlignment = VerticalAlignment.Stretch;
            mainStack.Content = _control;

            RefreshBtn.Content = Settings.refreshString;
            AddBtn.Content = Settings.addString;
            SelectBtn.Content = Settings.selectString;
            AddAllbutton.Content = Settings.addAll;
        }

        #region docable pane
        /// <summary>
        /// The page itself is the pane content, docked on the left at first.
        /// </summary>
        public void SetupDockablePane(DockablePaneProviderData data)
        {
            data.FrameworkElement = this;
            data.InitialState = new DockablePaneState();
            data.InitialState.DockPosition = DockPosition.Left;
        }
        #endregion
        #region control
        /// <summary>
        /// Starts from an empty list, so the tree shows only what is selected in Revit now, unlike
        /// AddBtn_Click, which keeps earlier ids.
        /// </summary>
        public void Refresh()
        {
            _currentSelection = new List<ElementId>();
            AddSelectedToList();
        }
        void AddSelectedToList()
        {
            // Clears the old tree; AddExpands then adds a single new root.
            _control.Children.Clear();
            AddExpands(GetSelection());
        }
        void AddAlltoList()
        {
            _control.Children.Clear();
            AddExpands(GetAll());
        }
        public List<ElementId> Get_Selected()
        {
            List<ElementId> res = new List<ElementId>();

            // The typed range variable casts each item that _control.GetSelected() returns to
            // ElementId.
            var q = from ElementId id in _control.GetSelected() select id;

            res.AddRange(q);

            return res;
        }
        public void ChangeSelected()
        {
            List<ElementId> res = Get_Selected();
            // Without SelectByEvent the Revit selection is set here at once; with it, the event
            // handler sets it from Settings.selIds. Either way selIds is refilled before the event
            // is raised, so the handler sees this list and not an older one.
            if (Settings.SelectByEvent == false)
            {
                UIDocument uidoc = new UIDocument(_currentDoc);
                uidoc.Selection.SetElementIds(res);
            }
            Settings.selIds.Clear();
            Settings.selIds.AddRange(res);
            Settings.extEvent.Raise();
        }
        List<ElementId> GetSelection()
        {
            if (_currentSelection == null)
                _currentSelection = new List<ElementId>();

            if (_currentDoc != null)
            {
                UIDocument uidoc = new UIDocument(_currentDoc);

                // Appends only ids not yet gathered. Example: gathered [1, 2] and Revit selection
                // [2, 3] give [1, 2, 3], with no duplicate leaf for 2.
                var q = from ElementId id in uidoc.Selection.GetElementIds().ToList()
                        where !_currentSelection.Contains(id)
                        select id;

                _currentSelection.AddRange(q);
              
            }
            return _currentSelection;
        }

        List<ElementId> GetAll()
        {
            if (_currentSelection == null)
                _currentSelection = new List<ElementId>();

            if (_currentDoc != null)
            {
                // Element instances only; element types are left out.
                FilteredElementCollector col = new FilteredElementCollector(_currentDoc).WhereElementIsNotElementType();

                var q = from ElementId id in col.ToElementIds()
                        where !_currentSelection.Contains(id)
                        select id;

                _currentSelection.AddRange(q);

            }
            return _currentSelection;
        }

        void AddExpands(List<ElementId> ids)
        {
            // The root, named Settings.allstr, holds every gathered id; CreateGroups builds the
            // whole tree beneath it before CreateExpand converts it.
            AllGroup gr = new AllGroup(_currentDoc);
            gr.Elements = ids;
            gr.Name = Settings.allstr;
            gr.CreateGroups();
            SuperExpand exp = CreateExpand(gr);
            exp.IsExpanded = true;
            exp.IsSelected = true;
            _control.Children.Add(exp);
        }
        SuperExpand CreateExpand(SelGroup gr)
        {
            SuperExpand ex = new SuperExpand();
            ex.CountText = Settings.countString;
            ex.MainText = gr.Name;
            // A group with subgroups becomes nested expanders, one without becomes a list of
            // element items. TypeGroup never has subgroups, and a CategoryGroup whose elements all
            // lack a type has none either, so its ids appear directly under the category.
            if (gr.Groups.Count > 0)
            {
                foreach (SelGroup sel in gr.Groups)
                {
                    SuperExpand ss = CreateExpand(sel);
                    ex.AddItem(ss);
                }
            }
            else
            {
                foreach (ElementId id in gr.Elements)
                    ex.AddItem(id);
            }
            // Every level, the root included, reports selection changes to exp_OnSelected.
            ex.OnSelected += new EventHandler(exp_OnSelected);
            return ex;


        }
        void exp_OnSelected(object sender, EventArgs e)
        {
            // With ByButton nothing happens here; the Select button applies the change instead.
            if (Settings.ByButton == false)
            {
                IsChanged = true;
                // In the pane a tree change applies the selection as the Select button does; the
                // dialog applies its selection on OK alone.
                if (Settings.main == this)
                    ChangeSelected();
            }
        }
        #region Groups

        /// <summary>
        /// Node of the grouping tree: Elements holds the node's ids and Groups its children, which
        /// the subclasses fill in CreateGroups.
        /// </summary>
        internal class SelGroup
        {
            internal List<ElementId> Elements { get; set; }
            internal List<SelGroup> Groups { get; set; }
            internal string Name { get; set; }
            internal Document vnDocument;
            internal virtual void CreateGroups() { }
            internal void SortGroups()
            {
                Groups.Sort(new GroupComparier());
            }
            public class GroupComparier : IComparer<SelGroup>
            {
                public int Compare(SelGroup x, SelGroup y)
                {
                    // Siblings are ordered by name with culture-sensitive string comparison.
                    return x.Name.CompareTo(y.Name);
                }
            }
        }
        internal class AllGroup : SelGroup
        {

            internal AllGroup(Document doc)
                : base()
            {
                vnDocument = doc;
                Groups = new List<SelGroup>();
            }
            internal override void CreateGroups()
            {
                // Works on a copy, so the caller's list, which is _currentSelection itself, loses
                // no ids.
                List<ElementId> ids = new List<ElementId>();
                // Ids no longer in the document (GetElement returns null) are left out, so el below
                // is never null.
                ids.AddRange(Elements.Where(id => vnDocument.GetElement(id) != null));
                // Each pass takes the first id, puts every remaining id of that category into one
                // CategoryGroup and removes them. The first id is always among them, so the list
                // shrinks and the loop ends. Example: [wall A, door B, wall C] gives Walls {A, C},
                // then Doors {B}; SortGroups then puts Doors before Walls.
                while (ids.Count != 0)
                {
                    Element el = vnDocument.GetElement(ids.First());
                    Category cat = el.Category;
                    // Elements with no category are dropped from the tree.
                    if(cat == null)
                    {
                        ids.Remove(el.Id);
                        continue;
                    }
                    // Restricting the collector to ids counts only gathered elements, never other
                    // elements of that category in the document.
                    ICollection<ElementId> filt = new FilteredElementCollector(vnDocument, ids).OfCategoryId(cat.Id).ToElementIds();
                    CategoryGroup gr = new CategoryGroup(vnDocument);
                    gr.Elements = filt.ToList();
                    gr.CreateGroups();
                    gr.Name = cat.Name;
                    Groups.Add(gr);
                    foreach (ElementId idd in filt)
                    {
                        ids.Remove(idd);
                    }
                    continue;
                }
                SortGroups();
                base.CreateGroups();
            }
        }
        internal class CategoryGroup : SelGroup
        {
            internal CategoryGroup(Document doc)
                : base()
            {
                Groups = new List<SelGroup>();
                vnDocument = doc;
            }
            internal override void CreateGroups()
            {                               
                IList<Element> elements= new FilteredElementCollector(vnDocument, Elements).WhereElementIsNotElementType().ToElements() ;
                var q = from Element el in elements
                        select new {el = el, t = vnDocument.GetElement(el.GetTypeId()) };
                // Elements whose type element cannot be found are left out; the rest are grouped
                // by the type's ELEM_FAMILY_AND_TYPE_PARAM string, one FamilyGroup for each
                // distinct value.
                var res = from e in q
                          where e.t != null
                          group e.el by e.t.get_Parameter(BuiltInParameter.ELEM_FAMILY_AND_TYPE_PARAM).AsString() into gr
                          orderby gr.Key
                          select gr;

                Groups = new List<SelGroup>();

                if (res != null)
                {
                    foreach (var gr in res)
                    {
                        FamilyGroup g = new FamilyGroup(vnDocument);
                        g.Name = gr.Key;
                        g.Elements = new List<ElementId>();
                        foreach (var e in gr.ToList())
                        {
                            g.Elements.Add(e.Id);
                        }
                        Groups.Add(g);
                        // Each child is split down to its TypeGroup leaves at once.
                        g.CreateGroups();
                    }
                }
                SortGroups();
                base.CreateGroups();
            }
        }
        internal class FamilyGroup : SelGroup
        {
            internal FamilyGroup(Document doc)
                : base()
            {
                Groups = new List<SelGroup>();
                vnDocument = doc;
            }
            internal override void CreateGroups()
            {
                IList<Element> col =  new FilteredElementCollector(vnDocument, Elements).WhereElementIsNotElementType().ToElements();

                var q = from Element el in col
                        select new { el = el, t = vnDocument.GetElement(el.GetTypeId()) };

                // e.t is not checked for null because every id here comes from a CategoryGroup,
                // which kept only elements that have a type.
                var res = from e in q
                          group e.el by e.t.get_Parameter(BuiltInParameter.ELEM_FAMILY_PARAM).AsString() into gr
                          orderby gr.Key
                          select gr;
                Groups = new List<SelGroup>();
                foreach (var gr in res)
                {
                    // TypeGroup leaves are not split further; their Groups list stays empty, so
                    // CreateExpand lists their ids as items.
                    TypeGroup g = new TypeGroup(vnDocument);
                    g.Name = gr.Key;
                    g.Elements = new List<ElementId>();
                    foreach (var e in gr.ToList())
                    {
                        g.Elements.Add(e.Id);
                    }
                    Groups.Add(g);                    
                }
                SortGroups();
                base.CreateGroups();
            }
        }
        /// <summary>
        /// Bottom level of the tree; its CreateGroups adds nothing.
        /// </summary>
        internal class TypeGroup : SelGroup
        {
            internal TypeGroup(Document doc)
                : base()
            {
                Groups = new List<SelGroup>();
                vnDocument = doc;
            }
            internal override void CreateGroups()
            {
                base.CreateGroups();
            }
        }
        #endregion

        #endregion

        #region Click handlers
        private void UserControl_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // With the ByFocus refresh type, moving the mouse onto the page rebuilds the tree from
            // the current Revit selection; exceptions are swallowed silently.
            if (Settings.Refresh_Type == Settings.RefreshType.ByFocus)
            {
                try
                {
                    _currentSelection = new List<ElementId>();
                    Refresh();
                }
                catch { }                
            }
        }
        private void Page_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
        }
        private void button1_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (Settings.ByButton && Settings.DocablePane)
            {
                try
                {
                    // Marks the change and applies the tree's selection, then empties the gathered
                    // list so the next Add starts fresh; the tree itself stays until it is
                    // rebuilt.
                    IsChanged = true;
                    ChangeSelected();
                    _currentSelection = new List<ElementId>();
                }
                catch { }
            }
        }

        private void AddBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (Settings.SelectByButton)
            {
                try
                {
                    // Keeps the earlier ids and appends the current Revit selection.
                    AddSelectedToList();
                }
                catch { }
                
            }
        }

        private void RefreshBtn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            if (Settings.SelectByButton)
            {
                try
                {
                    Refresh();
                }
                catch { }
            }
        }

        private void AddAllbutton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // With SelectByButton the list is emptied first, so the tree holds just the document's
            // elements; otherwise they are appended to the ids already gathered.
            if (Settings.SelectByButton)
            {
                _currentSelection = new List<ElementId>();
            }
            AddAlltoList();
        }
        #endregion
    }


}
