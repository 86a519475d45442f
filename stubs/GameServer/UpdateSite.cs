// Stand-in for the game's update server over HTTP on loopback: the asset-bundle config list, the config files
// from Resources/Configs (ConfigServerIP with the server's real TCP port), and a blank PNG for any other path
// (pictures and the activities' asset bundles).
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace GameServer
{
    class UpdateSite
    {
        const string IndexName = "aseet_bundle_config_xml.xml", ServerIPName = "ConfigServerIP.xml";
        // Index = the UseType by which UtilWWWDownLoad.ReadServerXmlText hands the file to its config manager.
        static readonly string[] ConfigsByUseType =
        {
            null, "ConfigTaskListData", "ConfigSignListData", "ConfigActivityListData", "ConfigAdvertisementListData",
            "ConfigTipBoxListData", "ConfigServerIP", "ConfigRechargeListData", "ConfigAnnouncementData", "ConfigTipsListData",
            "ConfigItemListData", "ConfigShopListData", "ConfigCreateRoleListData", "ConfigEmoListData", "ConfigVIPPowersListData",
            "ConfigQuickChatListData", "ConfigRankRewardData", "ConfigTxtListData", "ConfigCustomRoomListData",
            "ConfigVersionControlData", "ConfigAwardPlayerData",
        };
        static readonly byte[] BlankPng = Convert.FromBase64String(
            "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAQAAAC1HAwCAAAAC0lEQVR42mNkYAAAAAYAAjCB0C8AAAAASUVORK5CYII=");

        readonly Server server;
        readonly string configs;
        HttpListener http;

        public UpdateSite(Server server)
        {
            this.server = server;
            configs = Path.Combine(server.ResourcesDir, "Configs");
        }

        public int Start(int port)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            http = new HttpListener();
            http.Prefixes.Add($"http://127.0.0.1:{port}/");
            http.Start();
            new Thread(Serve) { IsBackground = true, Name = "GameServerHttp" }.Start();
            return port;
        }

        public void Stop()
        {
            http?.Close();
        }

        void Serve()
        {
            try
            {
                while (true)
                {
                    HttpListenerContext ctx = http.GetContext();
                    ThreadPool.QueueUserWorkItem(_ => Answer(ctx));
                }
            }
            catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException) { }
        }

        void Answer(HttpListenerContext ctx)
        {
            try
            {
                string name = Path.GetFileName(ctx.Request.Url.AbsolutePath);
                string path = Path.Combine(configs, name);
                byte[] body = name == IndexName ? Index()
                    : name == ServerIPName ? ServerIP(path)
                    : name.Length > 0 && File.Exists(path) ? File.ReadAllBytes(path)
                    : BlankPng;
                ctx.Response.ContentLength64 = body.Length;
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            }
            catch (Exception e) when (e is HttpListenerException || e is IOException || e is ObjectDisposedException) { }
        }

        byte[] Index()
        {
            var root = new XElement("ArrayOfAssetBundleData");
            for (int useType = 1; useType < ConfigsByUseType.Length; useType++)
            {
                string id = ConfigsByUseType[useType];
                if (File.Exists(Path.Combine(configs, id + ".xml"))) root.Add(Entry(id, id + ".xml", 2, useType));
            }
            // The activities' pictures: an asset bundle each (a blank one), named in the activity config.
            string activities = Path.Combine(configs, "ConfigActivityListData.xml");
            if (File.Exists(activities))
                foreach (XElement a in XDocument.Load(activities).Root.Elements())
                    foreach (string id in new[] { (string)a.Attribute("ServerResID"), (string)a.Attribute("BigItemServerResID") })
                        root.Add(Entry(id, id + ".assetbundle", 1, 0));
            return Encoding.UTF8.GetBytes(root.ToString());
        }

        XElement Entry(string id, string fileName, int type, int useType)
        {
            return new XElement("AssetBundleData",
                new XAttribute("ID", id), new XAttribute("FileName", fileName), new XAttribute("Version", 1),
                new XAttribute("Type", type), new XAttribute("UseType", useType),
                new XAttribute("ServerUrl", $"http://127.0.0.1:{server.HttpPort}/Configs/"),
                new XAttribute("ExtendedData", ""), new XAttribute("Explain", ""));
        }

        byte[] ServerIP(string path)
        {
            XDocument doc = XDocument.Load(path);
            foreach (XElement row in doc.Root.Elements())
            {
                row.SetAttributeValue("IP", "127.0.0.1");
                row.SetAttributeValue("Port", server.TcpPort);
            }
            return Encoding.UTF8.GetBytes(doc.Root.ToString());
        }
    }
}
