// Stand-in for the ShukariCommunicationFramework library, which can't be had: only the members
// that LantaLia and the mission server stand-in call, written from those callers.
using System;
using System.Collections.Generic;

namespace ShukariCommunicationFramework
{
    /// <summary>
    /// One request or answer: a message such as "CHECKOUT_RESPONSE" or
    /// "UPLOAD_RESPONSE: Mission ... gespeichert", the sender's session hash and named attributes.
    /// </summary>
    [Serializable]
    public class SCFPacket
    {
        readonly string message;
        readonly string sessionHash;
        readonly Dictionary<string, object> attributes = new Dictionary<string, object>();

        public SCFPacket(string message) : this(message, "")
        {
        }

        public SCFPacket(string message, string sessionHash)
        {
            this.message = message;
            this.sessionHash = sessionHash;
        }

        public string getSessionHash()
        {
            return sessionHash;
        }

        public void Add(string key, object value)
        {
            attributes[key] = value;
        }

        public T get<T>(string key)
        {
            return (T)attributes[key];
        }

        public bool cointainsAttributes(string key)
        {
            return attributes.ContainsKey(key);
        }

        /// <summary>
        /// With onlyCode, the part before the first ": " (the whole message when it has none);
        /// otherwise the whole message.
        /// </summary>
        public string getMessage(bool onlyCode)
        {
            int end = message.IndexOf(": ");
            return onlyCode && end >= 0 ? message.Substring(0, end) : message;
        }
    }
}
