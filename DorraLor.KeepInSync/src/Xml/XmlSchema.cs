namespace DorraLor.KeepInSync.Xml
{
    /// <summary>
    /// Define some predefined values for the XML schemas used by KeepInSync
    /// </summary>
    public static class XmlSchema
    {
        /// <summary>
        /// URN for custom application XML schema
        /// </summary>
        public const string CustomApplicationSchemaUrn = "urn:schemas-dorralor-com:xml-kiscustomapp-V1_0";

        /// <summary>
        /// URN for application XML schema
        /// </summary>
        public const string ApplicationSchemaUrn = "urn:schemas-dorralor-com:xml-kisapp-V1_0";

        /// <summary>
        /// URN for upgrade XML schema
        /// </summary>
        public const string UpgradeSchemaUrn = "urn:schemas-dorralor-com:xml-kisupg-V1_0";

        /// <summary>
        /// Prefix for custom application XML schema
        /// </summary>
        public const string CustomApplicationSchemaPrefix = "kis";

        /// <summary>
        /// Prefix for application XML schema
        /// </summary>
        public const string ApplicationSchemaPrefix = "kis";

        /// <summary>
        /// Prefix for upgrade XML schema
        /// </summary>
        public const string UpgradeSchemaPrefix = "kis";
    }
}
