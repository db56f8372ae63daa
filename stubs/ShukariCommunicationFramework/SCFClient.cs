// Stand-in for the ShukariCommunicationFramework library: see SCFPacket.cs.
using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;

namespace ShukariCommunicationFramework
{
    public static class SCFClient
    {
        /// <summary>
        /// Sends one packet over a new TCP connection and returns the one packet answered. On
        /// failure the answer is a packet whose message is "ERROR: " and the exception's message.
        /// </summary>
        public static SCFPacket send(IPAddress address, int port, SCFPacket packet)
        {
            try
            {
                using (TcpClient client = new TcpClient(address.AddressFamily))
                {
                    client.Connect(address, port);
                    NetworkStream stream = client.GetStream();
                    new BinaryFormatter().Serialize(stream, packet);
                    return (SCFPacket)new BinaryFormatter().Deserialize(stream);
                }
            }
            catch (Exception e)
            {
                return new SCFPacket("ERROR: " + e.Message);
            }
        }
    }
}
