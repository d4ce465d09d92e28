// Stand-in for Unity's UI: a text.
namespace UnityEngine.UI;

public class Text
{
    public string text = "";
}
