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
        /// <summary>
        /// Shares value 0 with Health, so the two compare equal.
        /// </summary>
        StaminaCost = 0,
        /// <summary>
        /// Value 3 stays unassigned; later members continue from 4.
        /// </summary>
        DefenseRate = 4,
        DefenseRange,
        AmmoCount,
        MaxHealth,
        MaxStamina
    }
}
