using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace superFilter
{
    /// <summary>
    /// Interaction logic for ElementsControl.xaml
    /// </summary>
    public partial class ElementsControl : UserControl
    {
        public ElementsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Die enthaltenen Elemente (SuperExpands und andere wie Label etc.)
        /// </summary>
        public UIElementCollection Children
        {
            get
            {
                return this.stakContent.Children;
            }
        }

        /// <summary>
        /// Liste der ausgewählten Elemente
        /// </summary>
        /// <returns></returns>
        public List<object> GetSelected()
        {
            // Only direct SuperExpand children contribute; labels and other elements in the panel
            // are skipped, and each group adds its own nested selection.
            List<object> returnList = new List<object>();
            foreach (object o in this.Children)
            {
                if (o is SuperExpand)
                {
                    SuperExpand se = o as SuperExpand;
                    // Order follows the panel order, so the result lists groups top to bottom; an
                    // empty panel returns an empty list.
                    returnList.AddRange(se.Get_SelectedItems());
                }
            }

            return returnList;
        }
    }
}
