namespace PSExplorer
{
    using System.Collections.Generic;

    /// <summary>
    /// Defines Examples class, a list of Example items
    /// </summary>
    public class Examples : List<Example>
    {
    }
}
