using UnityEngine;

/// <summary>
/// buff列表
/// </summary>
public class Item_BuffList_UICtrl : UI_ctrl
{
    /// <summary>
    /// 存档里没有自己按钮（同名子物体）的 buff 显示成事件 buff
    /// </summary>
    private void Start()
    {
        foreach (BuffData data in ConfigMgr.Instance._gdata.buffDatas)
            if (transform.Find(data.BuffKey) == null)
                AddEventBuff(data);
    }

    /// <summary>
    /// 加一个事件 buff 图标
    /// </summary>
    public void AddEventBuff(BuffData data)
    {
        Instantiate(Resources.Load<GameObject>("UI/Item_EventBuff"), transform).GetComponent<Item_EventBuff_UICtrl>().SetData(data);
    }
}
