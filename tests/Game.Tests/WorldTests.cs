using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class WorldTests : GameTest
{
    static StudentAi[] Recruit()
    {
        GameObject.Find("AiMgr").SendMessage("RecuitStudent");
        EngineLoop.Run(6);
        return GameObject.Find("Floor1").GetComponentsInChildren<StudentAi>();
    }

    [Fact]
    public void RecruitFillsTheOpenFloorAndStudentsWalkToReception()
    {
        StartGame();
        StudentAi[] students = Recruit();
        Assert.Equal(5, students.Length);
        Assert.Equal(5, Data.map[0].studentCount);
        Assert.Equal(new Vector3(0, 0, 5), students[0].GetPost());
        Assert.Empty(GameObject.Find("Floor2").GetComponentsInChildren<StudentAi>());
        Assert.Equal(5, Recruit().Length);
    }

    [Fact]
    public void CrazyStudentIsPickedOnlyAmongCalmOnes()
    {
        StartGame();
        Recruit();
        Assert.Null(AiMgr.Instance.CheckrazyStudent(1));
        GameObject first = AiMgr.Instance.CrazyStudent(1);
        var crazy = Enumerable.Range(0, 4).Select(i => AiMgr.Instance.CrazyStudent(1)).Append(first).ToList();
        Assert.Equal(5, crazy.Distinct().Count());
        Assert.All(crazy, c => Assert.Equal(1, c.GetComponent<StudentAi>().GetState()));
        Assert.Null(AiMgr.Instance.CrazyStudent(1));
        Assert.NotNull(AiMgr.Instance.CheckrazyStudent(1));
        Assert.Equal(first.transform.position, AiMgr.Instance.GetCrazyPost(1));
    }

    [Fact]
    public void BossLeavesAtZeroHpOnceAndTheGuardDropsIt()
    {
        StartGame();
        BossAi boss = new GameObject("Boss").AddComponent<BossAi>();
        boss.HitNum = 2;
        Data.boss = new DBoss();
        SecurityCtrl guard = new GameObject("Guard").AddComponent<SecurityCtrl>();
        guard.gameObject.AddComponent<NavMeshAgent>();
        guard.OnInit();
        guard.CurrBoss = boss;
        int left = 0;
        EventMgr.Instance.AddListener(GameEvent.eSubBoss, (n, d) => left++);

        boss.underAttackEnd();
        Assert.NotNull(Data.boss);
        Assert.Same(boss, guard.CurrBoss);
        boss.underAttackEnd();
        boss.underAttackEnd();
        Assert.Equal(1, left);
        Assert.Null(Data.boss);
        Assert.Null(guard.CurrBoss);
        Assert.False(boss.gameObject.activeSelf);
    }
}
