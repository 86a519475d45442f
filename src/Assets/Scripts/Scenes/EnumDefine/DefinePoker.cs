/*
 * Numeric codes for card suits, ranks, the 52 individual cards and poker hand categories. Each
 * group reserves 0 as its null value and has MIN and MAX bounds for range checks. Card ids run
 * suit by suit in spade, heart, club, diamond order, 13 per suit, from the 2 up to the ace.
 */
namespace Assets.Scripts.Scenes.EnumDefine
{
    internal class DefinePoker
    {
        //花色
        public const uint CARD_COLOR_NULL = 0u;
        /// <summary>
        /// Suits are numbered 1 to 4 in spade, heart, club, diamond order, and this order also
        /// fixes which block of thirteen card ids each suit occupies.
        /// </summary>
        public const uint CARD_COLOR_SPADE = 1u;
        public const uint CARD_COLOR_HEART = 2u;
        public const uint CARD_COLOR_CLUB = 3u;
        public const uint CARD_COLOR_DIAMOND = 4u;
        /// <summary>
        /// MIN and MAX give the inclusive range 1..4 of real suits, so CARD_COLOR_NULL falls
        /// outside it.
        /// </summary>
        public const uint CARD_COLOR_MIN = 1u;
        public const uint CARD_COLOR_MAX = 4u;

        //点数
        public const uint CARD_POINT_NULL = 0u;
        /// <summary>
        /// For number cards the rank code is the face value minus one (CARD_POINT_10 is 9); J, Q
        /// and K follow, and the ace is 13, the highest.
        /// </summary>
        public const uint CARD_POINT_2 = 1u;
        public const uint CARD_POINT_3 = 2u;
        public const uint CARD_POINT_4 = 3u;
        public const uint CARD_POINT_5 = 4u;
        public const uint CARD_POINT_6 = 5u;
        public const uint CARD_POINT_7 = 6u;
        public const uint CARD_POINT_8 = 7u;
        public const uint CARD_POINT_9 = 8u;
        public const uint CARD_POINT_10 = 9u;
        public const uint CARD_POINT_J = 10u;
        public const uint CARD_POINT_Q = 11u;
        public const uint CARD_POINT_K = 12u;
        public const uint CARD_POINT_A = 13u;
        public const uint CARD_POINT_MIN = 1u;
        public const uint CARD_POINT_MAX = 13u;

        //黑桃
        public const uint CARD_SPADE_2 = 1u;
        /// <summary>
        /// Every card id equals (suit - 1) * 13 + rank; for example heart Q is (2 - 1) * 13 + 11 =
        /// 24. Spade ids therefore equal their rank codes.
        /// </summary>
        public const uint CARD_SPADE_3 = 2u;
        public const uint CARD_SPADE_4 = 3u;
        public const uint CARD_SPADE_5 = 4u;
        public const uint CARD_SPADE_6 = 5u;
        public const uint CARD_SPADE_7 = 6u;
        public const uint CARD_SPADE_8 = 7u;
        public const uint CARD_SPADE_9 = 8u;
        public const uint CARD_SPADE_10 = 9u;
        public const uint CARD_SPADE_J = 10u;
        public const uint CARD_SPADE_Q = 11u;
        public const uint CARD_SPADE_K = 12u;
        public const uint CARD_SPADE_A = 13u;

        //红桃
        public const uint CARD_HEART_2 = 14u;
        public const uint CARD_HEART_3 = 15u;
        public const uint CARD_HEART_4 = 16u;
        public const uint CARD_HEART_5 = 17u;
        public const uint CARD_HEART_6 = 18u;
        public const uint CARD_HEART_7 = 19u;
        public const uint CARD_HEART_8 = 20u;
        public const uint CARD_HEART_9 = 21u;
        public const uint CARD_HEART_10 = 22u;
        public const uint CARD_HEART_J = 23u;
        public const uint CARD_HEART_Q = 24u;
        public const uint CARD_HEART_K = 25u;
        public const uint CARD_HEART_A = 26u;

        //梅花
        public const uint CARD_CLUB_2 = 27u;
        public const uint CARD_CLUB_3 = 28u;
        public const uint CARD_CLUB_4 = 29u;
        public const uint CARD_CLUB_5 = 30u;
        public const uint CARD_CLUB_6 = 31u;
        public const uint CARD_CLUB_7 = 32u;
        public const uint CARD_CLUB_8 = 33u;
        public const uint CARD_CLUB_9 = 34u;
        public const uint CARD_CLUB_10 = 35u;
        public const uint CARD_CLUB_J = 36u;
        public const uint CARD_CLUB_Q = 37u;
        public const uint CARD_CLUB_K = 38u;
        public const uint CARD_CLUB_A = 39u;

        //方块
        public const uint CARD_DIAMOND_2 = 40u;
        /// <summary>
        /// Going back from an id: suit = (id - 1) / 13 + 1 and rank = (id - 1) % 13 + 1. For
        /// example, id 40 gives suit 4 (diamond) and rank 1 (the 2), which is CARD_DIAMOND_2.
        /// </summary>
        public const uint CARD_DIAMOND_3 = 41u;
        public const uint CARD_DIAMOND_4 = 42u;
        public const uint CARD_DIAMOND_5 = 43u;
        public const uint CARD_DIAMOND_6 = 44u;
        public const uint CARD_DIAMOND_7 = 45u;
        public const uint CARD_DIAMOND_8 = 46u;
        public const uint CARD_DIAMOND_9 = 47u;
        public const uint CARD_DIAMOND_10 = 48u;
        public const uint CARD_DIAMOND_J = 49u;
        public const uint CARD_DIAMOND_Q = 50u;
        public const uint CARD_DIAMOND_K = 51u;
        public const uint CARD_DIAMOND_A = 52u;

        //牌型
        public const uint HAND_TYPE_NULL = 0u;
        /// <summary>
        /// Hand categories go up in strength, from high card at 1 to royal straight flush at 10, so
        /// a larger code means a stronger category.
        /// </summary>
        public const uint HAND_TYPE_HIGH_CARD = 1u;
        public const uint HAND_TYPE_ONE_PAIR = 2u;
        public const uint HAND_TYPE_TWO_PAIR = 3u;
        public const uint HAND_TYPE_THREE_KIND = 4u;
        public const uint HAND_TYPE_STRAIGHT = 5u;
        public const uint HAND_TYPE_FLUSH = 6u;
        public const uint HAND_TYPE_FULL_HOUSE = 7u;
        public const uint HAND_TYPE_FOUR_KIND = 8u;
        public const uint HAND_TYPE_STRAIGHT_FLUSH = 9u;
        public const uint HAND_TYPE_ROYAL_STRAIGHT_FLUSH = 10u;
        /// <summary>
        /// The inclusive range 1..10 leaves out HAND_TYPE_NULL.
        /// </summary>
        public const uint HAND_TYPE_MIN = 1u;
        public const uint HAND_TYPE_MAX = 10u;
    }
}
