// Stand-in for the game server: the console program, which reads the operator's lines (Server.Operate) until "quit". TCP port from GAME_SERVER_PORT or Configs/ConfigServerIP.xml, HTTP port from GAME_HTTP_PORT.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace GameServer
{
    static class Program
    {
        static void Main()
        {
            string resources = Path.Combine(AppContext.BaseDirectory, "Resources");
            var row = XDocument.Load(Path.Combine(resources, "Configs", "ConfigServerIP.xml")).Root.Elements()
                .First(e => (string)e.Attribute("Default") == "1");
            string http = Environment.GetEnvironmentVariable("GAME_HTTP_PORT"), tcp = Environment.GetEnvironmentVariable("GAME_SERVER_PORT");
            var server = new Server(resources);
            server.Start(string.IsNullOrEmpty(tcp) ? (int)row.Attribute("Port") : int.Parse(tcp), string.IsNullOrEmpty(http) ? 18080 : int.Parse(http));
            Console.WriteLine($"Game server stand-in: TCP 127.0.0.1:{server.TcpPort}, HTTP 127.0.0.1:{server.HttpPort}");
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit") Console.WriteLine(server.Operate(line));
            server.Stop();
        }
    }
}
