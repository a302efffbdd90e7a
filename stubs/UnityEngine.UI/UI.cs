// Stand-in for Unity's engine (UnityEngine.UI): the UI components the game uses: Text, Image, Button, ScrollRect. Nothing is drawn; their state is kept.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        [field: SerializeField] public string text { get; set; } = "";
        [field: SerializeField] public Color color { get; set; } = Color.black;
    }

    public class Image : MonoBehaviour
    {
        [field: SerializeField] public Sprite sprite { get; set; }
        [field: SerializeField] public Color color { get; set; } = Color.white;
        [field: SerializeField] public float fillAmount { get; set; } = 1;

        /// <summary>No pixels here: nothing to size.</summary>
        public void SetNativeSize() { }
    }

    public class Button : MonoBehaviour
    {
    }

    public class ScrollRect : MonoBehaviour
    {
        protected virtual void Start() { }
    }
}
