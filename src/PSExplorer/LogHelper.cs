namespace PSExplorer
{
    using log4net;

    /// <summary>
    /// Performs log helper related actions
    /// </summary>
    class LogHelper
    {
        /// <summary>
        /// Shared logger, configured through the XmlConfigurator attribute in App.xaml.cs.
        /// </summary>
        public static readonly ILog log = LogManager.GetLogger("PSExplorerApp");
    }
}
