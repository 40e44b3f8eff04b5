/*
 * Builds a cmdlet holding one example, turns it into XML and checks that the text keeps the name
 * and every example field.
 */
namespace PSExplorer.Tests
{
    using Xunit;

    public class CmdletTests
    {
        [Fact]
        public void ToXmlHoldsNameAndExample()
        {
            Cmdlet cmdlet = new Cmdlet();
            cmdlet.Name = "Get-Process";
            cmdlet.Examples = new Examples();
            cmdlet.Examples.Add(new Example() { Title = "List them", Code = "Get-Process -Id 4", Remarks = "Shows one process’s details" });

            string xml = cmdlet.ToXml();

            Assert.StartsWith("<?xml", xml);
            Assert.Contains("<Name>Get-Process</Name>", xml);
            Assert.Contains("<Title>List them</Title>", xml);
            Assert.Contains("<Code>Get-Process -Id 4</Code>", xml);
            // The remark holds a typographic apostrophe, so this also checks that a non-ASCII
            // character comes through ToXml as it is.
            Assert.Contains("<Remarks>Shows one process’s details</Remarks>", xml);
        }
    }
}
