/*
 * Hosts a MainPage inside a Frame in the window's grid and passes it the Revit document. Selected
 * element ids come from the page through Get_Selected, and Canseled records whether the dialog
 * closed through OK.
 */
using System.Collections.Generic;
using System.Windows;
using Autodesk.Revit.DB;

namespace SuperFilterApp
{
    /// <summary>
    /// Логика взаимодействия для Window.xaml
    /// </summary>
    public partial class Window
    {
        private MainPage _control;

        public Window(Document doc)
        {
            InitializeComponent();
            _control = new MainPage();
            var frame = new System.Windows.Controls.Frame();
            Maingrid.Children.Add(frame);
            frame.Content = _control;
            System.Windows.Controls.Grid.SetRow(frame, 0);
            System.Windows.Controls.Grid.SetColumn(frame, 0);

            _control.CurrentDocument = doc;

            // Starts as true, so any close other than the OK button, including the title-bar
            // close, counts as cancelled.
            Canseled = true;
            _control.Refresh();
        }


        public Document CurrentDocument
        {
            get => _control.CurrentDocument;
           
            set => _control.CurrentDocument = value;
            
        }

        public List<ElementId> Get_Selected()
        {
            return _control.Get_Selected();
        }

        public bool Canseled { get; private set; }
        private void OKBtn_Click(object sender, RoutedEventArgs e)
        {
            // Cleared before Close so callers see false once the window has closed.
            Canseled = false;
            Close();

        }

        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
