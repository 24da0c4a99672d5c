namespace PelroRio.Services.DocGen.ReverseDocumentGeneration 
{
    /// <summary>
    /// Entity Config for DocGen
    /// </summary>
    internal class ConfigDataList
    {
        /// <summary>
        /// Folder for work files; set from the entity setting or a fallback.
        /// </summary>
        internal string TempDirectory {
            get;
            set;
        }
        
    }
}
