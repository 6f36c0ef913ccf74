using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace superFilter
{
    /// <summary>
    /// Interaction logic for SuperExpand.xaml
    /// </summary>
    public partial class SuperExpand : UserControl
    {
        public SuperExpand()
        {
            // Items is set first: the box starts checked, and its handler reads Items.
            this.Items = new List<object>();

            this.InitializeComponent();
        }

        /// <summary>
        /// Raised when the selection state changes
        /// </summary>
        public event EventHandler OnSelected;

        /// <summary>
        /// The expansion status
        /// </summary>
        public bool IsExpanded
        {
            get
            {
                return this.Exp.IsExpanded;
            }
            set
            {
                this.Exp.IsExpanded = value;
            }
        }

        /// <summary>
        /// The selection status
        /// </summary>
        public bool? IsSelected {
            get
            {
                return this._isSelected;
            }
            set
            {
                // Writing the checkbox only on change avoids re-raising Checked and re-entering
                // the push-down logic.
                if (value != this._isSelected)
                {
                    this._isSelected = value;
                    this.IsSelectedChk.IsChecked = value;
                }  
            }
        }
        /// <summary>
        /// Starts selected, matching a checkbox that must also begin checked for the setter's
        /// comparison to stay in step.
        /// </summary>
        private bool? _isSelected = true;
        

        /// <summary>
        /// The Item-expander head text
        /// </summary>
        public string MainText
        {
            get
            {
                return MainTextblock.Text;
            }
            set
            {
                MainTextblock.Text = value;
            }
        }

        /// <summary>
        /// The count text on the head
        /// </summary>
        public string CountText
        {
            get
            {
                return this._countText.Text;
            }
            set
            {
                this._countText.Text = value;
            }
        }

        /// <summary>
        /// The contents (other item-expanders or text blocks etc.)
        /// </summary>
        public List<object> Items
        {
            get;
            set;
        }

        /// <summary>
        /// The # of  items calculated
        /// </summary>
        public int Count
        {
            get
            {
                int i = 0;
                // Counts leaves only: a nested group contributes its own leaf count, not itself,
                // so a group with two leaves and a subgroup of three gives 5.
                foreach (object o in Items)
                {
                    if (o is SuperExpand)
                    {
                        SuperExpand se = o as SuperExpand;
                        i += se.Count;
                    }
                    else
                    {
                        i++;
                    }
                }

                return i;
            }
        }

        /// <summary>
        /// Adds an item to the collection
        /// </summary>
        /// <param name="item"></param>
        public void AddItem(object item)
        {
            if (item is SuperExpand)
            {
                SuperExpand se = item as SuperExpand;
                // Subscribing here makes the parent recompute its tri-state whenever a child
                // reports a change; items added straight to Items get no such link.
                se.OnSelected += new EventHandler(itemexp_OnSelected);
            }
            Items.Add(item);
            // The items shown under the header: UIElements as themselves, others as their text.
            this.ItemsList.Items.Add(item);
            this.CountTextblock.Text = this.Count.ToString();
        }

        /// <summary>
        /// Change when ANY sub item changes state
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void itemexp_OnSelected(object sender, EventArgs e)
        {
            this.IsSelected = this.SubSelect();
        }

        /// <summary>
        /// Combined selection state of the sub items
        /// </summary>
        /// <returns></returns>
        public bool? SubSelect()
        {
            // Null doubles as "no group seen yet" and "mixed", so a list without any SuperExpand
            // returns null.
            bool? sel = null;
            foreach (object o in Items)
            {
                if (o is SuperExpand)
                {
                    SuperExpand se = o as SuperExpand;

                    bool? childSelected = se.IsSelected;
                    if (sel == null)
                    {
                        sel = childSelected;
                    }
                    // Returns null as soon as one child differs from the first or any child is
                    // itself mixed; e.g. true, true, false yields null.
                    if ((sel != childSelected) || sel == null)
                    {
                        return null;
                    }
                }
                
            }
            return sel;
        }

        /// <summary>
        /// # of selected items (recursive, bottom-up)
        /// </summary>
        public int CountSelected
        {
            get
            {
                int retVal = 0;

                // A fully selected group counts every leaf; an unselected one counts none.
                if (this.IsSelected == true)
                {
                    return this.Count;
                }
                else if (this.IsSelected == null)
                {
                    // When mixed, only subgroups are summed, so plain items directly inside a
                    // mixed group count as unselected.
                    foreach (SuperExpand se in this.Items.OfType<SuperExpand>())
                    {
                        retVal += se.CountSelected;
                    }
                }
                return retVal;
            }
        }

        /// <summary>
        /// List of selected items
        /// </summary>
        /// <returns></returns>
        public List<object> Get_SelectedItems()
        {
            List<object> retObject = new List<object>();

            // Wenn the return values are actually interesting
            if (this.IsSelected == true || this.IsSelected == null)
            {
                foreach (object o in this.Items)
                {
                    if (o is SuperExpand)
                    {
                        SuperExpand se = o as SuperExpand;
                        retObject.AddRange(se.Get_SelectedItems());
                    }
                    else
                    {
                        // Plain items are added only when the whole group is selected; in a mixed
                        // group only subgroups can contribute.
                        if (this.IsSelected == true)
                        {
                            retObject.Add(o);
                        }
                    }
                }
            }
            else
            {
                return new List<object>();
            }
            return retObject;
        }

        /// <summary>
        /// Click on the checkbox at the left
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IsSelectedChk_Checked(object sender, RoutedEventArgs e)
        {
            this._isSelected = this.IsSelectedChk.IsChecked;
            bool claimedPushDown;

            // Going indeterminate does not push down, since a mixed state comes from children
            // rather than the user.
            if (this.IsSelectedChk.IsChecked != null)
            {
                // Only the outermost handler claims the flag; nested handlers triggered by child
                // setters see it set and leave clearing to the outermost one.
                if (triggers.IsPushedDown)
                {
                    claimedPushDown = false;
                }
                else
                {
                    triggers.IsPushedDown = true;
                    claimedPushDown = true;
                }

                foreach (object o in this.Items)
                {
                    if (o is SuperExpand)
                    {
                        SuperExpand se = o as SuperExpand;

                        // Children get the parent's state, which fires their own handlers
                        // recursively down the tree.
                        if (se.IsSelected != this.IsSelectedChk.IsChecked)
                        {
                            se.IsSelected = this.IsSelectedChk.IsChecked;
                        }

                        se.UpdateLayout();
                        se.InvalidateVisual();
                    }
                }

                if (claimedPushDown)
                {
                    triggers.IsPushedDown = false;
                }
            }
            // OK, notify the stakcontrol
            {
                // While a push-down is in progress children stay silent, so parents are not
                // recomputed from half-updated children; the outermost group notifies once
                // afterwards.
                if (!triggers.IsPushedDown)
                {
                    EventArgs eArgs = new EventArgs();

                    if (OnSelected != null)
                    {
                        OnSelected.Invoke(this, eArgs);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Helper
    /// </summary>
    public static class triggers
    {
        /// <summary>
        /// A push is being in progress
        /// </summary>
        public static bool IsPushedDown
        {
            // Shared by every SuperExpand, so one push-down suppresses notifications across all
            // trees at once.
            get;
            internal set;
        }
    }

}
