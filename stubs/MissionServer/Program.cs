// Stand-in for the mission server that LantaLia talks to, which can't be had. It keeps missions
// in memory and answers each request of the client; the game servers it would start are not
// rebuilt, it only prints that it starts them.
// Start: mono MissionServer.exe [--version 1.2.0.0] CODE=STATUS ...
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;
using ShukariCommunicationFramework;

namespace MissionServer
{
    class Mission
    {
        public string status;
        public byte[] data;
        public List<string> mods;
        public string name;
    }

    public static class Program
    {
        static readonly Dictionary<string, Mission> missions = new Dictionary<string, Mission>();
        static readonly HashSet<string> sessions = new HashSet<string>();
        static Version newestClient = new Version(1, 0, 0, 0);

        public static void Main(string[] args)
        {
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--version")
                {
                    newestClient = new Version(args[++i]);
                    continue;
                }
                string[] codeAndStatus = args[i].Split('=');
                missions[codeAndStatus[0]] = new Mission { status = codeAndStatus[1] };
                Console.WriteLine("Code {0}: {1}", codeAndStatus[0], codeAndStatus[1]);
            }
            TcpListener listener = new TcpListener(IPAddress.Loopback, 57491);
            listener.Start();
            Console.WriteLine("Missionsserver wartet auf {0}, neueste Clientversion {1}", listener.LocalEndpoint, newestClient);
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    NetworkStream stream = client.GetStream();
                    SCFPacket request = (SCFPacket)new BinaryFormatter().Deserialize(stream);
                    new BinaryFormatter().Serialize(stream, answer(request));
                }
            }
        }

        /// <summary>
        /// Failures are messages of the form "reason: detail", so the reason is what the client
        /// shows when it reads only the code.
        /// </summary>
        static SCFPacket answer(SCFPacket request)
        {
            string type = request.getMessage(true);
            SCFPacket response;
            if (type == "AUTH")
            {
                if (!request.cointainsAttributes("identifier"))
                {
                    return new SCFPacket("Anmeldung abgelehnt: keine Kennung gesendet");
                }
                string sessionHash = Guid.NewGuid().ToString("N");
                sessions.Add(sessionHash);
                response = new SCFPacket("AUTH_RESPONSE: Willkommen " + request.get<string>("identifier").Split('#')[0]);
                response.Add("sessionHash", sessionHash);
                return response;
            }
            if (!sessions.Contains(request.getSessionHash()))
            {
                return new SCFPacket("Nicht angemeldet: unbekannte Sitzung");
            }
            if (type == "UPDATER")
            {
                return new Version(request.get<string>("version")) < newestClient
                    ? new SCFPacket("UPDATER_RESPONSE: Version " + newestClient + " ist verfügbar")
                    : new SCFPacket("UPDATER_CURRENT: Version ist aktuell");
            }
            string code = request.get<string>("hash");
            Mission mission;
            if (!missions.TryGetValue(code, out mission))
            {
                return new SCFPacket("Unbekannter Code: " + code);
            }
            switch (type)
            {
                case "CHECKOUT":
                    response = new SCFPacket("CHECKOUT_RESPONSE");
                    response.Add("status", mission.status);
                    return response;
                case "UPLOAD":
                    mission.data = request.get<byte[]>("data");
                    mission.mods = request.get<List<string>>("mods");
                    mission.name = request.get<string>("name");
                    mission.status = "HOCHGELADEN";
                    return new SCFPacket(string.Format("UPLOAD_RESPONSE: Mission {0} mit {1} Mods gespeichert", mission.name, mission.mods.Count));
                case "SETSTATUS":
                    mission.status = request.get<string>("status");
                    return new SCFPacket("SETSTATUS_RESPONSE: Status von " + code + " ist jetzt " + mission.status);
            }
            if (mission.data == null)
            {
                return new SCFPacket("Keine Mission hochgeladen: " + code);
            }
            if (type == "DOWNLOAD")
            {
                response = new SCFPacket("DOWNLOAD_RESPONSE");
                response.Add("data", mission.data);
                return response;
            }
            if (type == "STARTSERVER")
            {
                string start = string.Format("Starte {0}-Server mit Mission {1}, Mods {2}", request.get<string>("type"), mission.name, string.Join(" ", mission.mods));
                Console.WriteLine(start);
                return new SCFPacket("STARTSERVER_RESPONSE: " + start);
            }
            return new SCFPacket("Unbekannte Anfrage: " + type);
        }
    }
}
