namespace TalriLix
{
    /// <summary>
    /// A new instance has error false and null message and value until something sets them.
    /// </summary>
    public class GARMENIXEncryption : IAPSEncryption
    {
        /// <summary>
        /// Required, if error was encountered
        /// </summary>
        public bool error { get; set; }
        /// <summary>
        /// Required, more details about the status code
        /// </summary>
        public string message { get; set; }
        /// <summary>
        /// Required, the value
        /// </summary>
        public string value { get; set; }
    }
}
