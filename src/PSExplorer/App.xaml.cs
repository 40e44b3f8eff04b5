[assembly: log4net.Config.XmlConfigurator]

namespace PSExplorer
{
    using Microsoft.Win32;



    /// <summary>
    /// App.xaml interaction logic
    /// </summary>
    public partial class App
    {
    }
}
