/*
 * Carries one chat message: the sender's display name and gender, a type code, and content given
 * as a quick chat ID, an emote ID, typed text, or voice bytes with a length. Each instance takes a
 * fresh ID from CommonFuncManager when it is constructed.
 */
using Framework;

namespace Assets.Scripts.Datas.GameDatas
{
    public class ChatData
    {
        // values of type (game.ChatNtf.type)
        public static class ChatType
        {
            public const int ChatType_QuikeChat = 1;
            public const int ChatType_Emotional = 4;
        }

        public ChatData()
        {
            ID = CommonFuncManager.Instance.GetNewID();
            VoiceHasUse = false;
        }
        public int ID
        {
            get;
            set;
        }

        public string displayname
        {
            get;
            set;
        }

        public bool ismale
        {
            get;
            set;
        }

        public int type
        {
            get;
            set;
        }

        public int QuickChatId
        {
            get;
            set;
        }

        public int EmoChatId
        {
            get;
            set;
        }

        public string TypingChatText
        {
            get;
            set;
        }

        public int voicelength
        {
            get;
            set;
        }

        public byte[] VoiceData
        {
            get;
            set;
        }

        /// <summary>
        /// Starts false in the constructor and changes only when a caller sets it.
        /// </summary>
        public bool VoiceHasUse
        {
            get;
            set;
        }
    }

}
