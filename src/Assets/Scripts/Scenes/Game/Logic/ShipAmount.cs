/*
 * Fixed amounts declared largest first, so member order isn't numeric order.
 */
namespace Assets.Scripts.Scenes.Game.Logic
{
    public enum ShipAmount
    {
        SHIP_AMOUNT_50_W = 500000,
        SHIP_AMOUNT_1_W = 10000,
        SHIP_AMOUNT_250 = 250,
        SHIP_AMOUNT_5 = 5,
    }
}
