/*
 * Constructing the CmdAutoInstance singleton creates one lobby, one table and one game
 * server-command object, in that order, and keeps each in a private field.
 */
using Framework;

namespace Assets.Scripts.Network.Cmd.Server
{
    /// <summary>
    /// 接收响应server协议的自动实例化
    /// </summary>
    public class CmdAutoInstance : Singleton<CmdAutoInstance>
    {
        private CmdServerGame CmdRegisterServerGame;
        private CmdServerLobby CmdRegisterServerLobby;
        private CmdServerTable CmdRegisterServerTable;

        public CmdAutoInstance()
        {
            CmdRegisterServerLobby = new CmdServerLobby();
            CmdRegisterServerTable = new CmdServerTable();
            CmdRegisterServerGame = new CmdServerGame();
        }
    }
}
