namespace SilverlightApplication2
{
    public partial class App
    {
        public void InitializeComponent()
        {
            System.Windows.Application.LoadComponent(this, new System.Uri("App.xaml", System.UriKind.Relative));
        }
    }
}
