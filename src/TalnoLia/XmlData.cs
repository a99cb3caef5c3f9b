namespace TalnoLia
{
    /// <summary>
    /// Base of the design data tables read by XmlSerializer. PostProcess runs once after a table
    /// is read, to build its lookups from the rows.
    /// </summary>
    public class XmlData
    {
        public virtual void PostProcess() { }
    }
}
