/*
 * Makes a grid column whose cells are buttons. Each cell gets a 30-high button with the column's
 * caption, width and click handler. CopyPropertiesFrom carries those three settings over when the
 * grid copies the column.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Telerik.Windows.Controls.GridView;

namespace SilverlightApplication2
{
    public class ButtonDataColumn : Telerik.Windows.Controls.GridViewDataColumn
    {
        public string Content { get; set; }

        public RoutedEventHandler ButtonClick { get; set; }

        public int ButtonWidth { get; set; }

        public override FrameworkElement CreateCellElement(Telerik.Windows.Controls.GridView.GridViewCell cell, object dataItem)
        {
            Button button = new Button();
            button.Content = this.Content;
            button.Height = 30;
            // Every button in the column shares this one handler.
            button.Click += this.ButtonClick;
            button.Width = this.ButtonWidth;
            return button;
        }

        public override void CopyPropertiesFrom(Telerik.Windows.Controls.GridViewColumn source)
        {
            base.CopyPropertiesFrom(source);
            // The cast expects the source to be a ButtonDataColumn; any other column type throws
            // InvalidCastException.
            this.Content = ((ButtonDataColumn)source).Content;
            this.ButtonClick = ((ButtonDataColumn)source).ButtonClick;
            this.ButtonWidth = ((ButtonDataColumn)source).ButtonWidth;
        }
    }
}
