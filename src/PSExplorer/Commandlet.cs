namespace PSExplorer
{
    using System;
    using System.IO;
    using System.Text;
    using System.Xml.Serialization;

    /// <summary>
    /// Defines Commandlet class
    /// </summary>
    [Serializable]
    public class Cmdlet
    {
        private string name;
        private Examples examples;
        private string description;
        private string synopsis;
        private string syntax;

        /// <summary>
        /// Gets or sets explicit name for the Cmdlet
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// Gets or sets explicit name for the Examples
        /// </summary>
        public Examples Examples
        {
            get
            {
                return this.examples;
            }

            set
            {
                this.examples = value;
            }
        }

        /// <summary>
        /// Gets or sets the Cmdlet Description
        /// </summary>
        public string Description
        {
            get
            {
                return this.description;
            }

            set
            {
                this.description = value;
            }
        }

        /// <summary>
        /// Gets or sets the Cmdlet Synopsis
        /// </summary>
        public string Synopsis
        {
            get
            {
                return this.synopsis;
            }

            set
            {
                this.synopsis = value;
            }
        }

        /// <summary>
        /// Gets or sets the Cmdlet Syntax
        /// </summary>
        public string Syntax
        {
            get
            {
                return this.syntax;
            }

            set
            {
                this.syntax = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the Cmdlet class
        /// </summary>
        public Cmdlet()
        {
            // Strings start empty rather than null so the serializer writes an empty element for
            // each; Examples stays null and is left out of the XML.
            this.Name = string.Empty;
            this.Description = string.Empty;
            this.Synopsis = string.Empty;
            this.Syntax = string.Empty;
        }

        /// <summary>
        /// Converts a Cmdlet’s properties into XML
        /// </summary>
        /// <returns>Returns Cmdlet's XML data, otherwise returns empty string</returns>
        public string ToXml()
        {
            string productXML = string.Empty;
            try
            {
                // XmlSerializer needs the public parameterless constructor above and writes only
                // public read-write properties.
                XmlSerializer xs = new XmlSerializer(typeof(Cmdlet));
                using (System.IO.Stream stream = new MemoryStream())
                {
                    xs.Serialize(stream, this);
                    byte[] data = new byte[stream.Length];
                    // Serialize leaves the position at the end, so rewind before reading the bytes
                    // back.
                    stream.Seek(0, SeekOrigin.Begin);
                    stream.Read(data, 0, (int)stream.Length);
                    UTF8Encoding enc = new UTF8Encoding();
                    // The serializer writes a UTF-8 byte order mark, which decodes to a leading
                    // U+FEFF character and is stripped here.
                    productXML = enc.GetString(data).TrimStart('\uFEFF');
                }

                return productXML;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
