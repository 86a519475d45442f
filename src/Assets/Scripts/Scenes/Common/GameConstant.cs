/*
 * Shared constants for the height of one chip and the name length limit of 5.
 */
using Assets.Scripts.Scenes.Common;
using UnityEngine;

namespace Assets.Scripts.Scenes.Common
{
    public class GameConstant
    {
        //筹码高度
        public const float ChipHeight = 0.014f;
        public const int NameLengthLimit = 5;
    }
}
