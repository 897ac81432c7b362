// Stand-in for TextMeshPro (TMPro): TMP_Text and TextMeshProUGUI hold text; nothing is drawn.
using UnityEngine.UI;

namespace TMPro
{
    public abstract class TMP_Text : MaskableGraphic { public string text { get; set; } = ""; }
    public class TextMeshProUGUI : TMP_Text { }
}
