namespace BrareMex.DirectoryService.Configuration.CSV
{
    /// <summary>
    /// Defines possible dialog types.
    /// </summary>
    public enum CSVListConfigurationType
    {
        /// <summary>
        /// Add CSV configuration.
        /// </summary>
        CSVListConfigurationTypeAdd=0,
        /// <summary>
        /// Edit CSV configuration.
        /// </summary>
        CSVListConfigurationTypeEdit=1,
        /// <summary>
        /// Create a filter criterion.
        /// </summary>
        CSVListConfigurationTypeCreate=2
    }
}
