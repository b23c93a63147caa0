/*
 * Holds one opponent's data. BattleManager reads its dialogue arrays in order: pre-battle lines,
 * verses, then after-battle lines. It also reads the opponent's font, sprite, theme and optional
 * window background. ded sets GlobalHandeler.curEnemy from the static enemies array at index
 * enemyCount.
 */
using UnityEngine;

namespace IXMENIX
{
    public class Enemy : Character
    {
        [SerializeField]
        public string enemyName;
        [SerializeField]
        private int damage;
        [SerializeField]
        public string[] lines;
        public AudioClip themeSong;
        public string[] preBattleLines;
        public string[] afterBattleLines;
        public string[] losingLines;
        [SerializeField]
        private int modifier;

        [SerializeField]
        public int fontID;
        public Sprite graphic;

        public Sprite windowBG;


        public void dealDamage()
        {
            
        }
        public void ded()
        {

           GlobalHandeler.curEnemy = GlobalHandeler.enemies[GlobalHandeler.enemyCount];

        }
    }
}
