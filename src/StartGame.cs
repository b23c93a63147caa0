using UnityEngine;
using UnityEngine.SceneManagement;

public class StartGame : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    { 
        if (Input.GetKeyDown(KeyCode.Return))
        {
            // Loads build index 1 in single mode, unloading every currently open scene.
            SceneManager.LoadScene(1);
        }
    }
}
