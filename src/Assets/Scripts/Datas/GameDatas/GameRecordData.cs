/*
 * Client-side state of the current table: the pre-selected action, the SNG blinds now and next
 * (taken from the latest blind-raise notice), the SNG players still in and first-game flags.
 */
namespace Assets.Scripts.Datas.GameDatas
{
    public class GameRecordData
    {
        public enum PreOperationType
        {
            PreOperation_None,
            PreOperation_CheckUp,
            PreOperation_Follow,
            PreOperation_Cover,
            PreOperation_FollowAll,
            PreOperation_Liangpai,
        }

        /// <summary>
        /// Latest blind-raise notice; kept across table scenes until the game scene is destroyed.
        /// </summary>
        public static game.AddBlindsByTimeNtf NewAddBlindsByTimeNtf;

        public PreOperationType UserPreOperation = PreOperationType.PreOperation_None;
        public long SngCurrentSbChips;
        public long SngCurrentBbChips;
        public long SngNextSbChips;
        public long SngNextBbChips;
        public int SngGamingPlayerCount;
        public bool SngFristStartGame = true;
        public bool NewTableFristGame = true;

        /// <summary>
        /// Takes the current and next blinds from NewAddBlindsByTimeNtf, if one has arrived.
        /// </summary>
        public void RefreshNewBlinds()
        {
            if (NewAddBlindsByTimeNtf == null)
            {
                return;
            }
            SngCurrentSbChips = NewAddBlindsByTimeNtf.nowsbblinds;
            SngCurrentBbChips = NewAddBlindsByTimeNtf.nowbbblinds;
            SngNextSbChips = NewAddBlindsByTimeNtf.nextsbblinds;
            SngNextBbChips = NewAddBlindsByTimeNtf.nextbbblinds;
        }
    }
}
