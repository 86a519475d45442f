/*
 * Boots the game in a Harness and follows its start in order: the login scene, the finished
 * resource update, the closed update panel, then the login widget and a TCP connection to the
 * harness server's port.
 */
using Assets.Scripts.Network;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    [Collection("Engine")]
    public class StartTests
    {
        const string UpdatePanel = "LoginScene/PopPanel/download_assetbundles_panel";

        [Fact]
        public void GameStartsUpdatesItsConfigsAndConnectsOnTheLoginScreen()
        {
            using (var game = new Harness())
            {
                game.RunUntil(() => EngineHost.CurrentScene == "LoginScene", 5, "the login scene");
                game.RunUntil(() => game.Label(UpdatePanel + "/mLabelDownLoadTips") == "更新游戏资源完成！", 20, "the update finishing");
                game.RunUntil(() => !game.Shows(UpdatePanel), 5, "the update panel closing");

                Assert.True(game.Shows("LoginScene/CenterFristWidget"));
                // SystemSocket.Instance is a static instance, so this reads the client the game
                // itself connected during start-up.
                var client = SystemSocket.Instance.TcpClient;
                Assert.True(client.Sock.Connected);
                Assert.Equal(game.Server.TcpPort, client.RemoteServerPort);
            }
        }
    }
}
