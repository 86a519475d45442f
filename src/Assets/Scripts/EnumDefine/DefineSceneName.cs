/*
 * Scene name strings used to name and compare scenes, plus two checks that classify a name.
 * IsGameScene accepts only the five table scenes (baccarat and the four venue scenes), and
 * IsGlobalScene accepts only GlobalScene.
 */
namespace Assets.Scripts.EnumDefine
{
    public class DefineSceneName
    {
        public const string GlobalScene = "GlobalScene";
        /// <summary>
        /// The constant is named LodingScene but its value is LoadingScene, so compare against the
        /// constant rather than retyping either spelling.
        /// </summary>
        public const string LodingScene = "LoadingScene";
        public const string BaccaratScene = "baccarat";
        public const string GameScene = "GameScene";
        public const string LobbyScene = "LobbyScene";
        public const string LoginScene = "LoginScene";
        public const string MainScene = "MainScene";
        public const string AoMenScene = "aomen";       //澳门场景
        public const string LasvegasScene = "lasvegas"; //拉斯维加斯场景
        public const string BahamasScene = "bahamas";   //巴哈马场景
        public const string HawaiiScene = "hawaii";     //夏威夷场景

        /// <summary>
        /// 是否为游戏内的场景
        /// </summary>
        /// <param name="scenename"></param>
        /// <returns></returns>
        public static bool IsGameScene(string scenename)
        {
            // A null or empty name is never a game scene, so callers can pass an unset scene name
            // without checking it first.
            if (string.IsNullOrEmpty(scenename))
            {
                return false;
            }

            // String == is ordinal and case-sensitive, so "Baccarat" returns false; GameScene,
            // LobbyScene and the other non-table names also return false.
            if (scenename == AoMenScene || scenename == LasvegasScene || scenename == BahamasScene || scenename == HawaiiScene||scenename==BaccaratScene)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 是否为global场景
        /// </summary>
        /// <param name="scenename"></param>
        /// <returns></returns>
        public static bool IsGlobalScene(string scenename)
        {
            if (string.IsNullOrEmpty(scenename))
            {
                return false;
            }

            if (scenename == GlobalScene)
            {
                return true;
            }

            return false;
        }
    }
}
