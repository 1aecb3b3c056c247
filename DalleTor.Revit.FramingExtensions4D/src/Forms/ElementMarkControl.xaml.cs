/*
 * WPF user control that lists a mark configuration's stud mark parameters in a data grid.
 */
using System.Windows;
using System.Windows.Controls;

using DalleTor.Revit.FramingExtensions4D.Classes.Mark;

namespace DalleTor.Revit.FramingExtensions4D.Forms
{
    /// <summary>
    /// Interaction logic for ElementMarkControl.xaml
    /// </summary>
    public partial class ElementMarkControl : UserControl
    {
        public ElementMarkControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor so InitializeComponent creates dataGrid1 before
        /// the grid's ItemsSource is set.
        /// </summary>
        public ElementMarkControl(MarkConfig markConf) : this()
        {
            this.dataGrid1.ItemsSource = markConf.StudsMarkParameters;
        }
    }
}
