namespace ZalveVex.Runtime.Schema
{
            using Microsoft.VisualStudio.Modeling;
            using Microsoft.VisualStudio.Modeling.Diagrams;
            using Microsoft.Win32;
            using Microsoft.VisualStudio;


    /// <summary>
    /// Provides XML Serialization for PatternElementConnector instances.
    /// </summary>
    class PatternElementConnectorSerializer : PatternElementConnectorSerializerBase
    {
        /// <summary>
        /// PatternElementConnectorSerializer constructor.
        /// </summary>
        public PatternElementConnectorSerializer()
            : base()
        {

        }
    }
}
