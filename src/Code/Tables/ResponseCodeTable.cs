/*
 * Defines a fixed list of call outcome codes, each an Entry pairing a number with a readable text:
 * 0 is success, and 1 to 9 are failures, one for each kind of trouble. The entries are instance
 * fields, so they are read through a ResponseCodeTable instance, and each instance builds its own
 * Entry objects.
 */
namespace VallaLio.Solution.LoyaltyPosProvider.Service.Code.Tables
{
    /// <summary>
    /// The codes a call can end with: Ok, or the kind of trouble met on the way to the server.
    /// </summary>
    public class ResponseCodeTable
    {
        public class Entry
        {
            public Entry(int code, string description)
            {
                Code = code;
                Description = description;
            }

            public int Code { get; private set; }
            public string Description { get; private set; }
        }

        /// <summary>
        /// Compare entries by Code, not by reference, since two table instances hold different
        /// Entry objects for the same code.
        /// </summary>
        public readonly Entry Ok = new Entry(0, "Ok");
        public readonly Entry Fail = new Entry(1, "The call failed");
        public readonly Entry EndpointNotFoundException = new Entry(2, "The server address was not found");
        public readonly Entry ProtocoloException = new Entry(3, "The server answered outside the protocol");
        public readonly Entry SecurityNegotiationException = new Entry(4, "The security negotiation with the server failed");
        public readonly Entry MessageSecurityException = new Entry(5, "The server refused the credentials");
        public readonly Entry ServiceActivationException = new Entry(6, "The service could not be activated");
        public readonly Entry InvalidOperationException = new Entry(7, "The call was not valid in the proxy's state");
        public readonly Entry CryptographicException = new Entry(8, "A cryptographic operation failed");
        public readonly Entry ServiceNotInitializedException = new Entry(9, "The service proxy was not created");
    }
}
