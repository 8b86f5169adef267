namespace SilverlightApplication2
{
    public partial class Page
    {
        internal System.Windows.Controls.Grid LayoutRoot;

        internal Telerik.Windows.Controls.RadGridView RadGridView1;

        public void InitializeComponent()
        {
            System.Windows.Application.LoadComponent(this, new System.Uri("Page.xaml", System.UriKind.Relative));
        }
    }
}
