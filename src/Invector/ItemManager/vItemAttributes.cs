/*
 * Names the kinds of attribute an item can carry, as a plain integer-backed enum.
 */
using UnityEngine;
using Invector.vCharacterController;
using Invector.IK;
using Invector.Utils;

namespace Invector.ItemManager
{
    public enum vItemAttributes
    {
        Health,
        Stamina,
        Damage,
        StaminaCost,
        /// <summary>
        /// The explicit 4 matches the implicit count, so values run 0 to 8 without gaps.
        /// </summary>
        DefenseRate = 4,
        DefenseRange,
        AmmoCount,
        MaxHealth,
        MaxStamina
    }
}
