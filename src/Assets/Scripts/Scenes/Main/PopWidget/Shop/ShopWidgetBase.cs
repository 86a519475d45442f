/*
 * Empty MonoBehaviour base type for shop widgets, with no members.
 */
using UnityEngine;

namespace Assets.Scripts.Scenes.Main.PopWidget.Shop
{
    public class ShopWidgetBase : MonoBehaviour
    {
        public ShopWidgetBase() { }
    }
}
