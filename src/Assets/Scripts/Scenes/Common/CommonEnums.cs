/*
 * Room difficulty, table watermark and money types; room type values skip ranges, so casts must
 * use the numbers shown.
 */
namespace Assets.Scripts.Scenes.Common
{
    public enum EnumRoomType
    {
        None = 0,
        Easy = 1,
        Normal = 2,
        Hard = 3,
        SNG = 10,
        CR = 31,
    }

    public enum GameSceneTableWaterMarkType
    {
        UDDTEXASPOKER = 0,
        TEXASWORLD = 1,
    }

    public enum MoneyTypeEnum
    {
        GOLDEN = 0,
        DIAMOND = 1,
        TICKET = 2,
    }
}
