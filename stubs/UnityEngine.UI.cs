// Stand-in for Unity's UI: only what the scripts call.
namespace UnityEngine.UI;

public class Button : MonoBehaviour { }
public class Image : MonoBehaviour { public Sprite sprite; }
