// Stand-in for TextMesh Pro.
namespace TMPro;

public class TextMeshPro : UnityEngine.Component
{
    public string text;
    public void SetText(string sourceText) => text = sourceText;
}
