/*
 * Holds inspector-set Text targets, a language id, an Animation reference and timing and state
 * fields; the class declares no methods.
 */
using UnityEngine;
using UnityEngine.UI;
public class ClassroomAnimUI : MonoBehaviour
{
    private Animation animation;

    private float clipLength;
    private float currTime;
    private bool isDo;
    private bool isHor;
    public int LanguageID;

    public Text text1;
    public Text text2;
}
