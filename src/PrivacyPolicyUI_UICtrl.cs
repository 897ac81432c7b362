/*
 * Three-page privacy prompt built on MonoBehaviour rather than UI_ctrl. ShowTarget activates
 * exactly one of Emp_one, Emp_two or Emp_three, and each button handler selects a page; both OK
 * handlers return to page 1.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class PrivacyPolicyUI_UICtrl : MonoBehaviour
{
    public Button Btn_No;
    public Button Btn_OK;
    public Button Btn_ToTwo;
    public Button Btn_ToThree;
    public Button Btn_ToOne1;
    public Button Btn_ToOne2;
    public GameObject Emp_one;
    public GameObject Emp_two;
    public GameObject Emp_three;
    public GameObject Img_Text;

    private float  currTime = 0;
    private bool isGo = false;

    public Text Txt_SkipUpdates;
    public Text Txt_Updates;
    void ClickBtn_OK()
    {
        ShowTarget(1);
    }
    void ClickBtn_OK2()
    {
        ShowTarget(1);
    }
    void ClickBtn_ToTwo()
    {

        ShowTarget(2);
    }

    void ClickBtn_ToThree()
    {
        ShowTarget(3);
    }
    

    /// <summary>
    /// 显示第 page 页(1/2/3)，隐藏其他页
    /// </summary>
    void ShowTarget(int page)
    {
        // Each page is toggled by comparison, so a page number other than 1, 2 or 3 hides all
        // three.
        Emp_one.SetActive(page == 1);
        Emp_two.SetActive(page == 2);
        Emp_three.SetActive(page == 3);
    }
}
