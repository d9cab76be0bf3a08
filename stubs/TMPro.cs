// Stand-in for TextMesh Pro: a text component that keeps what is set, to be read back.
namespace TMPro;

public class TextMeshPro : UnityEngine.Component
{
    public string text;
    public void SetText(string sourceText) => text = sourceText;
}
