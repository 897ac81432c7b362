/*
 * Shows one wheel slot: SetIndex stores the slot data and at once fills the value text, the
 * localized name and the icon, all keyed by the slot index.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public partial class TurntableItem : MonoBehaviour
{
    public int ItemIndex;
    public Image icon;
    public Text ItemName;
    public Text ItemValue;
    private TurntableData turntableData;

    public void SetIndex(TurntableData turntableData)
    {
        this.turntableData = turntableData;
        SetData();
    }

    private void SetData()
    {
        ItemValue.text = turntableData.RewardNum.ToString();
        // Name ids run on from 101120, so index 3 reads entry 101123.
        ItemName.text = ConfigMgr.Instance.GetLanguage(101120 + turntableData.index);
        icon.sprite = Resources.Load<Sprite>("Turntable/" + turntableData.index);
    }
}
