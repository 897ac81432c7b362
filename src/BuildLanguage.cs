using UnityEngine;

public class BuildLanguage : MonoBehaviour
{
    public int LanguageID;
    public TextMesh text1;
    public TextMesh text2;
}
