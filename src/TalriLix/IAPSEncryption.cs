namespace TalriLix
{
    /// <summary>
    /// Contract for GARMENIXEncryption. All three members are settable through the interface.
    /// </summary>
    public interface IAPSEncryption
    {
        /// <summary>
        /// Required, if error was encountered
        /// </summary>
        bool error { get; set; }
        /// <summary>
        /// Required, more details about the status code
        /// </summary>
        string message { get; set; }
        /// <summary>
        /// Required, the value
        /// </summary>
        string value { get; set; }
    }
}
