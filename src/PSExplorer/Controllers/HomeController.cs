/*
 * Serves a page and two JSON actions that look up command entries in an XML file under App_Data.
 * Both actions go through GetData, which reads the document from LoadXml, where it stays in the
 * ASP.NET cache until the file changes. A keyword search returns name and synopsis for each
 * matching command, while a detail lookup returns one exact match with its examples, description
 * and syntax. Errors are logged and give an empty or partial list instead of a failed request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Xml;
using System.Web.Caching;
using System.Reflection;
using log4net;

namespace PSExplorer.Controllers
{
    [HandleError]
    public class HomeController : Controller
    {
        /// <summary>
        /// The logger is named after the declaring type, which is found through reflection.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public ActionResult Index()
        {
            return View();
        }

        public JsonResult ReturnCommands(string keyword)
        {
            List<Cmdlet> commands = new List<Cmdlet>();
            try
            {
                commands = GetData(keyword, false);
            }
            catch (Exception err)
            {
                log.Error(err.Message);
            }
            return GetJSONData(commands);
        }

        /// <summary>
        /// An exception anywhere inside is logged and the list built so far is returned. In detail
        /// mode that list is then empty, because the entry is added only at the end.
        /// </summary>
        public List<Cmdlet> GetData(string strCommand, bool includeDetails)
        {
            List<Cmdlet> cmdLets = new List<Cmdlet>();
            XmlDocument doc;
            try
            {
                doc = LoadXml();
                Cmdlet cmdLet = null;
                XmlNode childNode = null;
                if (includeDetails)
                {
                    // The name text must equal the command with exactly one space on each side,
                    // e.g. " Get-Item " for Get-Item. The match is case-sensitive and only the
                    // first hit is used.
                    XmlNode node = doc.SelectNodes(".//cmd/name").Cast<XmlNode>().FirstOrDefault(name => name.InnerText == " " + strCommand + " ");
                    if (node != null)
                    {
                        node = node.ParentNode;
                        cmdLet = new Cmdlet();
                        cmdLet = GetBasicDetails(cmdLet, node);
                        childNode = node.SelectSingleNode(Constants.CmdLetNodeName_Examples);
                        if (childNode != null && childNode.HasChildNodes)
                        {
                            cmdLet.Examples = new Examples();
                            XmlNodeList examples = childNode.ChildNodes;
                            Example eg = null;
                            foreach (XmlNode example in examples)
                            {
                                eg = new Example();
                                // Each example needs title, code and remarks nodes, and a missing
                                // one throws, so the outer catch returns an empty list. Only the
                                // code is HTML-encoded.
                                eg.Title = example.SelectSingleNode(Constants.CmdLetNodeName_Title).InnerText.Trim();
                                eg.Code = Server.HtmlEncode(example.SelectSingleNode(Constants.CmdLetNodeName_Code).InnerText.Trim());
                                eg.Remarks = example.SelectSingleNode(Constants.CmdLetNodeName_Remarks).InnerText.Trim();
                                cmdLet.Examples.Add(eg);
                            }
                        }
                        childNode = node.SelectSingleNode(Constants.CmdLetNodeName_Description);
                        if (childNode != null)
                        {
                            cmdLet.Description = childNode.InnerText.Trim();
                        }

                        childNode = node.SelectSingleNode(Constants.CmdLetNodeName_Syntax);
                        if (childNode != null)
                        {
                            cmdLet.Syntax = Server.HtmlEncode(childNode.InnerText.Trim());
                        }
                        cmdLets.Add(cmdLet);
                    }
                }
                else
                {
                    XmlNodeList commands = doc.SelectNodes(Constants.CmdLetNodeName_Cmd);

                    foreach (XmlNode command in commands)
                    {
                        // Case-insensitive substring match: "item" matches "Get-Item", and an
                        // empty keyword matches every command that has child nodes.
                        if (command.HasChildNodes && command.SelectSingleNode(Constants.CmdLetNodeName_Name).InnerText.ToLowerInvariant().Contains(strCommand.ToLowerInvariant()))
                        {
                            cmdLet = new Cmdlet();
                            cmdLets.Add(GetBasicDetails(cmdLet, command));
                        }
                    }
                }
            }
            catch (Exception err)
            {
                log.Error(err);
            }

            return cmdLets;
        }

        public JsonResult ReturnExamples(string strCommand)
        {
            List<Cmdlet> commands = null;
            try
            {
                commands = GetData(strCommand,true);
            }
            catch (Exception err)
            {
                log.Error(err);
            }
            return GetJSONData(commands);
        }


        /// <summary>
        /// Json is called without JsonRequestBehavior.AllowGet, so ASP.NET MVC refuses this data to
        /// GET requests.
        /// </summary>
        private JsonResult GetJSONData(List<Cmdlet> commands)
        {
            return Json(commands);
        }

        /// <summary>
        /// Generates Cmdlet object based on the command name and synopsis
        /// </summary>
        private Cmdlet GetBasicDetails(Cmdlet cmdLet, XmlNode node)
        {
            // Fills the given object in place and returns the same instance. A missing name or
            // synopsis node leaves that property unset, and only the synopsis is HTML-encoded.
            XmlNode child = node.SelectSingleNode(Constants.CmdLetNodeName_Name);
            if (child != null)
            {
                cmdLet.Name = child.InnerText.Trim();
            }
            child = node.SelectSingleNode(Constants.CmdLetNodeName_Synopsis);
            if (child != null)
            {
                cmdLet.Synopsis = Server.HtmlEncode(child.InnerText.Trim());
            }
            return cmdLet;
        }

        private XmlDocument LoadXml()
        {
            XmlDocument doc = null;
            if (System.Web.HttpContext.Current.Cache.Get("PSXML") == null)
            {
                doc = new XmlDocument();
                doc.Load(Server.MapPath("~/App_Data/SystemCommands.xml"));
                // The cache dependency on the file evicts the entry when the file changes, so the
                // next call reloads it.
                System.Web.HttpContext.Current.Cache.Insert("PSXML", doc, new CacheDependency(Server.MapPath("~/App_Data/SystemCommands.xml")));
            }
            else
            {
                doc = (XmlDocument)System.Web.HttpContext.Current.Cache.Get("PSXML");
            }

            return doc;
        }
    }
}
