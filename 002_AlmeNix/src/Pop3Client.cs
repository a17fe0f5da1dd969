using System;
using System.Net.Sockets;

namespace AlmeNix {
    /// <summary>
    /// Exception class for POP3 client.
    /// </summary>
    public class Pop3Exception : System.ApplicationException {
        /// <summary>
        /// Carries only a message string, passed unchanged to ApplicationException; there is no
        /// inner exception or error code.
        /// </summary>
        public Pop3Exception(string str) : base(str) {
        }
    }

    /// <summary>
    /// Represents POP3 message.
    /// </summary>
    public class Pop3Message {
        // Message number at POP3 server
        public long number;
        // Message size in octets (bytes)
        public long bytes;
        // Flag that shows whether the message
        // has been retrieved from POP3 server
        public bool retrieved;
        // Message contents
        public string message;
    }
}
