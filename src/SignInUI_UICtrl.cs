/*
 * Runs the daily sign-in window. Rewards come from the SignInData JSON in Resources, with one row
 * per entry. The count of signed days and the last sign-in day, packed as a yyyyMMdd number, are
 * kept in PlayerPrefs through LocalStorageMgr. Each calendar day allows one sign-in, which adds
 * the next day's reward to Money and moves the count on. After the last entry, the count starts
 * over on the next new day.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// 签到界面：按天领奖励，一天一次
/// </summary>
public class SignInUI_UICtrl : UI_ctrl
{
    public const string SignIn_Count = "SignIn_Count"; //已经签到的天数
    public const string SignIn_Time = "SignIn_Time";   //上次签到的日期 yyyyMMdd

    private Transform Emp_Days;
    private List<SignInItem> signInItems;
    private List<Item_SignInItem_UICtrl> items = new List<Item_SignInItem_UICtrl>();

    public override void OnInit()
    {
        base.OnInit();
        signInItems = JsonConvert.DeserializeObject<List<SignInItem>>(Resources.Load<TextAsset>("SignInData").text);
        foreach (SignInItem item in signInItems)
            items.Add(Instantiate(Resources.Load<GameObject>("UI/Item_SignInItem"), Emp_Days).GetComponent<Item_SignInItem_UICtrl>());
        Refresh();
    }

    private static int Today()
    {
        // Packs year, month and day into one yyyyMMdd number, so a single comparison with the
        // stored value tells whether today was already used.
        return DateMgr.getYear() * 10000 + DateMgr.getMonth() * 100 + DateMgr.getDay();
    }

    /// <summary>
    /// 今天还没签到
    /// </summary>
    public static bool CanSignIn()
    {
        // Only compares against the stored day, so skipping days does not reset the count. The
        // device clock decides what day it is.
        return LocalStorageMgr.Get_Int_AB(SignIn_Time) != Today();
    }

    /// <summary>
    /// 已签到天数；签满后新的一天从第一天开始
    /// </summary>
    private int SignedDays()
    {
        int days = LocalStorageMgr.Get_Int_AB(SignIn_Count);
        // With 7 entries and 7 days stored, this gives 0 on a new day, so the cycle restarts. On
        // the same day it stays 7, so every row shows as taken.
        return days >= signInItems.Count && CanSignIn() ? 0 : days;
    }

    private void Refresh()
    {
        int days = SignedDays();
        for (int i = 0; i < items.Count; i++)
        {
            signInItems[i].isGet = i < days;
            // Only the row at index days can be claimed, and only while today is still unused.
            items[i].SetData(signInItems[i], i == days && CanSignIn());
        }
    }

    /// <summary>
    /// 领今天那一天的奖励
    /// </summary>
    private void OnClickGet()
    {
        if (!CanSignIn())
        {
            ShowMsgBoxTran.Show("101106");
            return;
        }
        // Read before saving, so after a full cycle this is 0 and the stored count becomes 1.
        int days = SignedDays();
        ConfigMgr.Instance._gdata.Money += signInItems[days].reward;
        LocalStorageMgr.Save_Int_AB(SignIn_Count, days + 1);
        // Storing today makes CanSignIn return false until the date changes.
        LocalStorageMgr.Save_Int_AB(SignIn_Time, Today());
        Refresh();
    }

    private void OnClickClose()
    {
        UnitySingleton<UI_manager>.Instance.RemoveUIView(this);
        EventMgr.Instance.Emit("UIEvent_CheckShowCanGet", null);
    }
}
