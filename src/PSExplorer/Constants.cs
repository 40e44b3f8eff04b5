/*
 * Holds the XPath queries used to read command entries from the help XML. The first query searches
 * the whole document; the ones starting with ".//" search below the current cmd element.
 */
namespace PSExplorer
{
    /// <summary>
    /// All the constants required for this project is placed here.
    /// </summary>
    public class Constants
    {
        public const string CmdLetNodeName_Cmd = "//cmd";

        public const string CmdLetNodeName_Name = ".//name";

        public const string CmdLetNodeName_Synopsis = ".//synopsis";

        public const string CmdLetNodeName_Syntax = ".//syntax";

        public const string CmdLetNodeName_Description = ".//description";

        public const string CmdLetNodeName_Title = ".//title";

        /// <summary>
        /// XPath matching is case-sensitive, so this query and the Remarks query match only
        /// elements spelled with a capital first letter, unlike the other lowercase names.
        /// </summary>
        public const string CmdLetNodeName_Code = ".//Code";

        public const string CmdLetNodeName_Remarks = ".//Remarks";

        public const string CmdLetNodeName_Examples = ".//examples";

        public const string SystemXmlFilePath = "\\XML\\SystemCommands.xml";
    }
}
