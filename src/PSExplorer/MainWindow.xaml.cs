/*
 * Builds the command browser window. A search click passes the keyword on, and the lookup loads
 * the bundled help XML and walks every cmd element. For each cmd element whose name contains the
 * keyword, ignoring case, it adds a collapsible panel to psStack showing the name, synopsis,
 * examples, description and syntax. The document is reloaded on every search. An exception during
 * a search is logged and stops it, leaving any panels already added on screen.
 */
namespace PSExplorer
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Xml;
    using System.Windows.Controls;
    using System.Windows.Media;




    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            this.InitializeComponent();
        }



        /// <summary>
        /// Clears the message and earlier panels before searching, so a blank or whitespace-only
        /// keyword leaves an empty panel with no message. The untrimmed text is passed on, so
        /// surrounding spaces take part in matching.
        /// </summary>
        private void Search_Click(object sender, RoutedEventArgs e)
        {
            List<Cmdlet> list = new List<Cmdlet>();
            lblMsg.Content = string.Empty;
            psStack.Children.Clear();
            try
            {
                if (txtCommand.Text.Trim().Length > 0)
                    list = GetData(txtCommand.Text, false);                
            }
            catch (Exception ex)
            {
                LogHelper.log.Error(ex.Message);                
            }
        }

        public List<Cmdlet> GetData(string strCommand, bool includeDetails)
        {
            List<Cmdlet> cmdletList = new List<Cmdlet>();
            try
            {
                var doc = LoadXml();
                Cmdlet cmdlet = null;
                XmlNode node = null;
                Expander exAccord = null;
                bool isPresent = false;
                // The leading // selects cmd elements at any depth in the document, not only those
                // under the root.
                XmlNodeList nodeList = doc.SelectNodes(Constants.CmdLetNodeName_Cmd);
                foreach (XmlNode childNode in nodeList)
                {
                    exAccord = new Expander();
                    // A new Expander and its handlers are created for every cmd element, but the
                    // Expander is only added to psStack when the name matches. Expanding gives the
                    // header a gray background and black text; collapsing restores the initial
                    // light green text.
                    exAccord.Expanded += new RoutedEventHandler((sen, er) =>
                    {
                        Expander expander = sen as Expander;
                        Label header = expander.Header as Label;

                        if (header != null)
                        {
                            header.Background = new SolidColorBrush(Colors.LightGray);
                            header.Foreground = new SolidColorBrush(Colors.Black);
                        }
                    });
                    exAccord.Collapsed += new RoutedEventHandler((sen, er) =>
                    {
                        Expander expander = sen as Expander;
                        Label header = expander.Header as Label;

                        if (header != null)
                        {
                            header.Background = null;
                            header.Foreground = new SolidColorBrush(Colors.LightGreen);
                        }
                    });

                    if (childNode.HasChildNodes)
                    {
                        // Case-insensitive substring match: the keyword "item" matches
                        // "Get-ChildItem", while " item" with a leading space does not. A cmd
                        // element that has children but no name element makes this lookup throw,
                        // which ends the whole search through the catch below.
                        if (childNode.SelectSingleNode(Constants.CmdLetNodeName_Name).InnerText.ToLowerInvariant().Contains(strCommand.ToLowerInvariant()))
                        {
                            cmdlet = new Cmdlet();
                            node = childNode.SelectSingleNode(Constants.CmdLetNodeName_Name);
                            if (node != null)
                            {
                                // Records that at least one match was found, so the no-results
                                // message is not shown.
                                isPresent = true;
                                string cmdletName = node.InnerText.Trim();
                                // Keeps the text after the first hyphen, so "Get-ChildItem" gives
                                // "ChildItem". With no hyphen, IndexOf returns -1 and the whole
                                // name is kept. Expander names must be valid identifiers, so a
                                // remainder containing another hyphen or a space throws and ends
                                // the search.
                                exAccord.Name = cmdletName.Substring(cmdletName.IndexOf('-') + 1);
                                exAccord.Header = new Label()
                                {
                                    Content = node.InnerText.Trim(),
                                    Foreground = new SolidColorBrush(Colors.LightGreen)
                                };
                                StackPanel psSP = new StackPanel();
                                psSP.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#EFEFFF"));
                                Label lblCmdLetName = new Label();
                                lblCmdLetName.Content = "Command Name:  " + cmdletName;

                                node = childNode.SelectSingleNode(Constants.CmdLetNodeName_Synopsis);
                                Label lblSynopsis = new Label();
                                if (node != null)
                                    lblSynopsis.Content = "Synopsis:  " + node.InnerText.Trim();
                                
                                psSP.Children.Add(lblCmdLetName);
                                psSP.Children.Add(lblSynopsis);

                                node = childNode.SelectSingleNode(Constants.CmdLetNodeName_Examples);
                                if (node != null && node.HasChildNodes)
                                {
                                    XmlNodeList nodeExample = node.ChildNodes;
                                    foreach (XmlNode n in nodeExample)
                                    {
                                        Label lblExampleTitle = new Label();
                                        Label lblExampleCode = new Label();
                                        Label lblExampleRemarks = new Label();

                                        // Each child of examples needs title, Code and Remarks
                                        // descendants; a missing one throws here and ends the
                                        // search. Examples are placed after the synopsis and
                                        // before the description and syntax.
                                        lblExampleTitle.Content = n.SelectSingleNode(Constants.CmdLetNodeName_Title).InnerText.Trim();
                                        lblExampleCode.Content = n.SelectSingleNode(Constants.CmdLetNodeName_Code).InnerText.Trim();
                                        lblExampleRemarks.Content = n.SelectSingleNode(Constants.CmdLetNodeName_Remarks).InnerText.Trim();

                                        psSP.Children.Add(lblExampleTitle);
                                        psSP.Children.Add(lblExampleCode);
                                        psSP.Children.Add(lblExampleRemarks);
                                    }
                                }

                                node = childNode.SelectSingleNode(Constants.CmdLetNodeName_Description);
                                if (node != null)
                                {
                                    Label lblDescription = new Label();
                                    lblDescription.Content = node.InnerText.Trim();
                                    psSP.Children.Add(lblDescription);
                                }

                                node = childNode.SelectSingleNode(Constants.CmdLetNodeName_Syntax);
                                if (node != null)
                                {
                                    Label lblSyntax = new Label();
                                    lblSyntax.Content = node.InnerText.Trim();
                                    psSP.Children.Add(lblSyntax);
                                }

                                exAccord.Content = psSP;
                                exAccord.IsEnabled = true;
                            }
                            exAccord.UpdateLayout();
                            psStack.Children.Add(exAccord);
                        }
                    }
                }
                // Skipped when an exception ends the walk, so a failed search shows no message.
                if (!isPresent)
                {
                    lblMsg.Content = "No commands with entered keyword";
                }
            }
            catch (Exception ex)
            {
                // Logs the whole exception, not only its message as Search_Click does.
                LogHelper.log.Error(ex);
            }
            return cmdletList;
        }

        private XmlDocument LoadXml()
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the file are not fetched.
            doc.XmlResolver = null;
            // Reads the file from the application's packaged resources through a relative pack
            // URI, not from a path on disk.
            System.Windows.Resources.StreamResourceInfo info = Application.GetResourceStream(new Uri("XML/SystemCommands.xml", UriKind.Relative));
            doc.Load(info.Stream);
            return doc;
        }
    }
}
