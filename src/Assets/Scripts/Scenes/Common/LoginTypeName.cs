/*
 * String identifiers for each account source, each a provider prefix joined to a user kind with a
 * dot, such as facebook.user or lanralia.tempuser.
 */
namespace Assets.Scripts.Scenes.Common
{
    public class LoginTypeName
    {
        public const string LANRALIATempUser = "lanralia.tempuser";     //guest/游客模式

        public const string LANRALIARobot = "lanralia.robot";   //AI

        public const string LANRALIAMobileUser = "lanralia.mobileuser";     //注册用户

        public const string LANRALIAUser = "lanralia.user";     //注册用户

        public const string FacebookUser = "facebook.user";  //Facebook

        public const string TwitterUser = "twitter.user";    //Twitter

        public const string MiguUser = "migu.user";     //咪咕互娱

        /// <summary>
        /// These two keep an upper-case prefix, and string comparison is case-sensitive, so
        /// apus.user would not match.
        /// </summary>
        public const string ApusUser = "APUS.user";     //Apus

        public const string DREAMSKYUser = "DREAMSKY.user";    //量子动力

    }
}
