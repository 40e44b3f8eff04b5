namespace PSExplorer
{
    using System;

    /// <summary>
    /// Defines Example class, one example of a Cmdlet's use
    /// </summary>
    [Serializable]
    public class Example
    {
        /// <summary>
        /// These fields store whatever is assigned, including null or empty strings, with no
        /// checks. Because the class is [Serializable], the field names are part of its serialized
        /// form, so renaming them changes that form.
        /// </summary>
        private string title;
        private string code;
        private string remarks;

        /// <summary>
        /// Gets or sets the Example Title
        /// </summary>
        public string Title
        {
            get
            {
                return this.title;
            }

            set
            {
                this.title = value;
            }
        }

        /// <summary>
        /// Gets or sets the Example Code
        /// </summary>
        public string Code
        {
            get
            {
                return this.code;
            }

            set
            {
                this.code = value;
            }
        }

        /// <summary>
        /// Gets or sets the Example Remarks
        /// </summary>
        public string Remarks
        {
            get
            {
                return this.remarks;
            }

            set
            {
                this.remarks = value;
            }
        }
    }
}
