using System.Collections.Generic;
using Assets.Scripts.Scenes.Game.Logic;
using Xunit;

namespace Game.Tests
{
    public class LogicTests
    {
        [Theory]
        [InlineData(3, 3, 5)]   // the user's own seat is always drawn at seat 5
        [InlineData(3, 4, 0)]   // the next seat after the user comes first
        [InlineData(3, 5, 1)]
        [InlineData(3, 0, 2)]   // seats before the user wrap round
        [InlineData(3, 2, 4)]
        public void CalcSeatIdPlacesSeatsRelativeToTheUser(int owner, int other, int expected)
        {
            Assert.Equal(expected, CommonAlgo.CalcSeatId(owner, other));
        }

        [Fact]
        public void SplitChipBreaksCoinsIntoTheLargestDenominationsFirst()
        {
            Dictionary<int, int> chips = CommonAlgo.SplitChip(1510257);

            Assert.Equal(3, chips[(int)ShipAmount.SHIP_AMOUNT_50_W]);
            Assert.Equal(1, chips[(int)ShipAmount.SHIP_AMOUNT_1_W]);
            Assert.Equal(1, chips[(int)ShipAmount.SHIP_AMOUNT_250]);
            Assert.Equal(1, chips[(int)ShipAmount.SHIP_AMOUNT_5]);   // the 2 left over is below the smallest chip
        }
    }
}
