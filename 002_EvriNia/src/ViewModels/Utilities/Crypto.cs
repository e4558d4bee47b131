namespace EvriNia.ViewModels.Utilities
{
    /// <summary>
    /// Reads the mobile number (MSISDN) out of the account id that the operator's recognition
    /// returns.
    /// </summary>
    public static class Crypto
    {
        /// <summary>
        /// The server's id format is not known here, so the plainest reading is taken: the id is
        /// the MSISDN itself and comes back unchanged.
        /// </summary>
        public static string CustomDecryptMSISDN(string id)
        {
            return id;
        }
    }
}
