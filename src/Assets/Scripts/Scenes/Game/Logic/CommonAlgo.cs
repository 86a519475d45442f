/*
 * Static helpers with no shared state: one converts a seat number into a position counted from the
 * local user's seat, and the other splits a coin amount into counts of fixed chip values, largest
 * first.
 */
using System.Collections.Generic;

namespace Assets.Scripts.Scenes.Game.Logic
{
    /// <summary>
    /// 通用的算法
    /// </summary>
    public class CommonAlgo
    {
        private const int DefaultOwnerSeatId = 5; // 用户的座位编号

        private static List<int> MoneyValues =
            new List<int> { 5 * 100000, 1 * 10000, 1 * 250, 1 * 5 }; // 可用的筹码面额值

        /// <summary>
        /// Calculates the relative seat od.
        /// </summary>
        /// <returns>The relative seat od.</returns>
        /// <param name="ownerSeatId">自己的座位编号.</param>
        /// <param name="otherSeatId">其它人的座位编号.</param>
        public static int CalcSeatId(int ownerSeatId, int otherSeatId)
        {
            var result = 0;

            // Seats wrap around the user. With the owner at seat 3, seat 4 gives 0, seat 1 gives 5
            // - 2 = 3, and seat 3 itself gives 5.
            if (otherSeatId < ownerSeatId)
            {
                result = DefaultOwnerSeatId - (ownerSeatId - otherSeatId);
            }
            else if (otherSeatId > ownerSeatId)
            {
                result = otherSeatId - ownerSeatId - 1;
            }
            else
            {
                result = DefaultOwnerSeatId;
            }

            return result;
        }

        /// <summary>
        /// 按面额分解筹码.
        /// </summary>
        public static Dictionary<int, int> SplitChip(long coinNum)
        {
            var result = new Dictionary<int, int>();

            // The greedy split depends on the list order, largest value first. For example,
            // 1,012,260 gives 2×500000, 1×10000, 9×250 and 2×5; any remainder below 5 is dropped.
            foreach (var value in MoneyValues)
            {
                var chipNum = (int)(coinNum / value);
                coinNum -= (long)chipNum * value;
                // Add throws on a repeated key, so the chip values must be distinct.
                result.Add(value, chipNum);
            }

            return result;
        }
    }
}
