using System;
using System.Xml.Serialization;

namespace ProjectTaskDriver
{
    /// <summary>
    /// Serialized with XmlSerializer, so every public property here round-trips under the element
    /// name given in its XmlElement attribute; renaming an element name changes the stored format.
    /// </summary>
    [Serializable]
    public class PrimaveraAuxData
    {

        /// <summary>
        /// Base Cost of work complete
        /// </summary>
        [XmlElement("BCWP")]
        public double BCWP { get; set; }

        /// <summary>
        /// Base cost of work scheduled
        /// </summary>
        [XmlElement("BCWS")]
        public double BCWS { get; set; }

        /// <summary>
        /// Property representing the Actual work done
        /// </summary>
        [XmlElement("ActualWorkQty")]
        public double ActualWorkQty { get; set; }

        /// <summary>
        /// Property representing the summary flag 
        /// </summary>
        [XmlElement("Summary")]
        public bool Summary { get; set; }

    }
}
