using UnityEngine;

namespace IXMENIX
{
    public class GlobalHandeler : MonoBehaviour
    {
        public static Player pInstance;
        public static Enemy curEnemy;

        public static Enemy[] enemies;

        public static int enemyCount;

        // Start is called before the first frame update
        void Start()
        {
            pInstance = new Player();
        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}
