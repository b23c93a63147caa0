// Stands in for Unity's UI, event system and scene manager, and for TextMesh Pro, which can't be had
// here: only the members the game's scripts call and the few the example host needs.
using UnityEngine;

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public interface IPointerEnterHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Replaces the scene's objects with that scene at the end of the frame.
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.sceneToLoad = sceneBuildIndex;
        }
    }
}

namespace TMPro
{
    public class TMP_FontAsset : Object
    {
    }

    public class TextMeshProUGUI : Component
    {
        public string text = string.Empty;
        public TMP_FontAsset font;
        public float fontSize = 36;
    }
}
