/*
 * Tracks hit points; takeDamage subtracts damage times modifier, so 5 and 2 remove 10.
 */
using UnityEngine;

namespace IXMENIX
{
    public class Character : MonoBehaviour
    {
        [SerializeField]
        private int health;

        public void takeDamage(int damage, int modifier)
        {
            health -= (damage * modifier);

          
        }
    }
}
