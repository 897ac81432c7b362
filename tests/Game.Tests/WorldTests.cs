/*
 * Checks the moving parts of the first floor. These are students spawning up to the floor's count,
 * drones and lift registered per floor, the NPC and guard state machines, VIP landings, and the
 * picking of crazy students. Students collects every StudentAi under Floor1, so its length is the
 * number of students on that floor.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class WorldTests : GameTest
{
    static StudentAi[] Students() => GameObject.Find("Floor1").GetComponentsInChildren<StudentAi>();

    [Fact]
    public void StudentsComeByThemselvesUpToTheFloorsCountAndWalkToReception()
    {
        StartGame(10);
        StudentAi[] students = Students();
        Assert.Equal(5, students.Length);
        Assert.Equal(5, Data.map[0].studentCount);
        Assert.Equal(new Vector3(0, 0, 5), students[0].GetPost());
        Assert.Empty(GameObject.Find("Floor2").GetComponentsInChildren<StudentAi>());
        // a floor deleted and taken again keeps its own students
        AiMgr.Instance.DeleteFloor(1);
        AiMgr.Instance.RecuitStudent();
        EngineLoop.Run(6);
        Assert.Equal(5, Students().Length);
    }

    [Fact]
    public void EachFloorsDronesAndLiftAreRegisteredUnderItsId()
    {
        StartGame();
        Assert.Same(GameObject.Find("Floor1/Drones").GetComponent<DronesController>(), DroneMgr.Instance.list[1]);
        Assert.Same(GameObject.Find("Floor1/CargoLift").GetComponent<CargoLift>(), CargoLiftMgr.Instance.list[1]);
    }

    [Fact]
    public void TheScenesNpcGuardAndVipMoveOnTheirOwn()
    {
        StartGame();
        NPCCtrl npc = GameObject.Find("Floor1/Npc").GetComponent<NPCCtrl>();
        Transform guard = GameObject.Find("Floor1/Guard").transform;
        var states = new List<NPCFSMState>();
        float nearest = float.MaxValue;
        // Each frame, the NPC's state is added only when it differs from the last recorded one, so
        // the list holds the sequence of states over 15 seconds. The guard's closest approach to
        // (0, 0, 5) is tracked at the same time.
        for (float t = 0; t < 15; t += Time.deltaTime)
        {
            EngineLoop.Step();
            if (states.Count == 0 || states[states.Count - 1] != npc.GetCurrState())
                states.Add(npc.GetCurrState());
            nearest = System.Math.Min(nearest, Vector3.Distance(guard.position, new Vector3(0, 0, 5)));
        }
        Assert.Equal(new[] { NPCFSMState.Walk, NPCFSMState.Talk, NPCFSMState.Leave, NPCFSMState.Idle, NPCFSMState.Walk }, states.Take(5));
        Assert.Equal(SecurityFSMState.Patrol, guard.GetComponent<SecurityCtrl>().GetCurrState());
        Assert.True(nearest < 0.1f);

        // the plane lands a VIP once the students are in, takes off, and lands the next after the interval
        EngineLoop.Run(60);
        Assert.Single(GameObject.Find("Floor1").GetComponentsInChildren<VipAi>());
        Assert.Equal(1, Data.map[0].VipNum);
        EngineLoop.Run(60);
        Assert.Equal(2, Data.map[0].VipNum);
    }

    [Fact]
    public void CrazyStudentIsPickedOnlyAmongCalmOnes()
    {
        StartGame(10);
        // Before any pick, no student is crazy, so the check returns null.
        Assert.Null(AiMgr.Instance.CheckrazyStudent(1));
        GameObject first = AiMgr.Instance.CrazyStudent(1);
        // Five picks among the five students return five different ones, each in state 1; a sixth
        // pick finds no calm student left and returns null.
        var crazy = Enumerable.Range(0, 4).Select(i => AiMgr.Instance.CrazyStudent(1)).Append(first).ToList();
        Assert.Equal(5, crazy.Distinct().Count());
        Assert.All(crazy, c => Assert.Equal(1, c.GetComponent<StudentAi>().GetState()));
        Assert.Null(AiMgr.Instance.CrazyStudent(1));
        Assert.NotNull(AiMgr.Instance.CheckrazyStudent(1));
        Assert.Equal(first.transform.position, AiMgr.Instance.GetCrazyPost(1));
    }
}
