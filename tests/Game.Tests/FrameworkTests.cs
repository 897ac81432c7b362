using System.Collections.Generic;
using System.Reflection;
using PRIBEVAN;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class FrameworkTests : GameTest
{
    public FrameworkTests()
    {
        EngineLoop.Reset();
    }

    [Fact]
    public void EventReachesItsListenersWithItsData()
    {
        var got = new List<string>();
        EventMgr.Instance.AddListener("e", (name, data) => got.Add(name + ":" + data));
        EventMgr.Instance.AddListener<int>(GameEvent.eReadlyQuest + 1, floor => got.Add("floor " + floor));
        EventMgr.Instance.Emit("e", "x");
        EventMgr.Instance.Emit(GameEvent.eReadlyQuest + 1, 1);
        EventMgr.Instance.Emit("nobody", null);
        Assert.Equal(new[] { "e:x", "floor 1" }, got);
    }

    class State : FSMState<string>
    {
        public List<string> Log;
        public string Name;
        public override void OnEnter() { Log.Add("enter " + Name); }
        public override void OnLeave() { Log.Add("leave " + Name); }
    }

    [Fact]
    public void FsmChangesStateAndKeepsData()
    {
        var log = new List<string>();
        var fsm = new FSM<string>();
        fsm.AddState(0, new State { Log = log, Name = "idle" });
        fsm.AddState(1, new State { Log = log, Name = "walk" });
        fsm.ChangeState(0);
        fsm.SetData("target", 7);
        fsm.ChangeState(1);
        fsm.ChangeState(1);
        fsm.ChangeStateBySpecial(1);
        Assert.Equal(1, fsm.CurrStateIndex);
        Assert.Equal(7, fsm.GetData<int>("target"));
        Assert.Equal(new[] { "enter idle", "leave idle", "enter walk", "leave walk", "enter walk" }, log);
    }

    [Fact]
    public void PanelIsBoundFromItsViewAndItsButtonReachesItsHandler()
    {
        StartGame(); // NoticeUI lists its notices against the loaded game's floors
        int left = 0;
        EventMgr.Instance.AddListener("UIEvent_SpecialLeaveQueue", (name, data) => left++);
        GameObject panel = UI_manager.Instance.ShowUIView("NoticeUI");
        var ctrl = panel.GetComponent<NoticeUI_UICtrl>();
        var title = (Text)typeof(NoticeUI_UICtrl).GetField("Txt_Title", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(ctrl);
        Assert.Same(panel.transform.Find("Txt_Title").GetComponent<Text>(), title);

        panel.transform.Find("Btn_Close").GetComponent<Button>().onClick.Invoke();
        EngineLoop.Step();
        Assert.True(panel == null);
        Assert.Equal(1, left);
        Assert.NotNull(UI_manager.Instance.ShowUIView("NoticeUI"));
    }
}
