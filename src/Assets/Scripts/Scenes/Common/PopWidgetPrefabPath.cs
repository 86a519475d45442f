/*
 * Folder prefixes for pop-up widget prefabs, grouped by scene area. Each ends with a slash so a
 * prefab name can be appended directly, as in LobbyUIPrefabPath plus the name.
 */
using Assets.Scripts.Manager.Common;

namespace Assets.Scripts.Scenes.Common
{
    public class PopWidgetPrefabPath
    
    {
        public const string LobbyUIPrefabPath = "Prefab/PopWidget/Lobby/";
        public const string LobbyUIItemPrefabPath = "Prefab/PopWidget/LobbyItem/";
        public const string GameUIPrefabPath = "Prefab/PopWidget/Game/";
        public const string GameUIItemPrefabPath = "Prefab/PopWidget/GameItem/";
        public const string LoginUIPrefabPath = "Prefab/PopWidget/Login/";
        
    }
}
