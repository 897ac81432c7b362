/*
 * Runs one floor's NPCs and incidents. Init records the floor number and collects the MapCreator
 * build points. AddStudent and AddVip spawn a prefab as a child and send it toward the point that
 * SetReception stores, which is Vector3.zero until set. CrazyStudent, CrazyTeacher and BuildFire
 * each pick a random eligible target, mark it and append it to TargetList, and GetCrazyPost
 * reports the first target. Plane animation events toggle is_have_plane, and landing asks AiMgr
 * for a VIP.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using BehaviorDesigner.Runtime;
using UnityEngine.Events;

public partial class FloorAi : MonoBehaviour
{


    float queueDis = 2f;

    int MaxQueueNum = 8;

    //学生列表
    List<StudentAi> StudentList = new List<StudentAi>();
    //VIP学生列表
    List<VipAi> VipStudentList = new List<VipAi>();
    List<VipAi_1> VipStudentList_1 = new List<VipAi_1>();

    List<StudentAi> StudentActList = new List<StudentAi>();

    List<VipAi> VipStudentActList = new List<VipAi>();

    List<VipAi_1> VipStudentActList_1 = new List<VipAi_1>();

    //老师名单
    public List<TeacherAi> TeacherActList = new List<TeacherAi>();

    //建筑列表
    public List<MapCreator> BuildList = new List<MapCreator>();

    //是否拥有飞机
    public bool is_have_plane = false;

    //飞机停泊点
    Transform PlanPoint;

    //VIP座位
    public Transform VipStartPoint;

    //飞机
    GameObject Plane;

    //飞机动画
    Animator planeAnimator;

    Animator planeParkingAnimator;

    //是否全权掌控
    bool is_uncontroll;

    public void AddPlaneParing(Animator ani)
    {
        planeParkingAnimator = ani;
    }

    public void SetReception(Vector3 post)
    {
        reception = post;
    }

    /// <summary>
    /// These action lists are separate from StudentList and VipStudentList, which are the lists
    /// that AddStudent and AddVip fill.
    /// </summary>
    public void AddAction(StudentAi Ai)
    {
        StudentActList.Add(Ai);
    }

    public void AddAction(VipAi Ai)
    {
        VipStudentActList.Add(Ai);
    }

    public void AddAction(VipAi_1 Ai)
    {
        VipStudentActList_1.Add(Ai);
    }

    public void SetStudentSpeed()
    {
    }


    int Floor;

    public int classroom;

    public bool is_ready = false;

    public bool have_boss = false;

    float time;

    float item_time;

    void Awake()
    {

    }

    public bool HaveTarget()
    {
        // True once any incident is recorded; GetCrazyPost uses it to choose between the first
        // target and the reception point.
        return TargetList.Count > 0;
    }

    //动画结束时释放
    //飞机落到地面
    void PlaneDownEvent()
    {
        PlaneDownOver(Floor);
    }

    void PlaneUpEvent()
    {
        PlaneUpOver();
    }

    //接待位置
    Vector3 reception;

    //目标列表
    List<GameObject> TargetList = new List<GameObject>();

    //培训对象
    List<Inflationary> LearnList = new List<Inflationary>();

    //疯狂状态(0 为平静)
    const int Crazy = 1;

    /// <summary>
    /// 接上楼层：楼层号、本层的建造点、VIP 起点
    /// </summary>
    public void Init(int floor)
    {
        Floor = floor;
        // Includes inactive children, so build points hidden at start are listed too; calling Init
        // twice lists them twice.
        BuildList.AddRange(GetComponentsInChildren<MapCreator>(true));
        VipStartPoint = transform.Find("VipStartPoint");
    }

    public int GetStudentNum()
    {
        return StudentList.Count;
    }

    /// <summary>
    /// 新学生从出生点走向接待处，返回本层学生数
    /// </summary>
    public int AddStudent(GameObject prefab)
    {
        // Throws if the floor has no child named BirthPoint, since Create reads its position.
        return Create(prefab, transform.Find("BirthPoint"), StudentList);
    }

    public int AddVip(GameObject prefab)
    {
        return Create(prefab, VipStartPoint, VipStudentList);
    }

    int Create<T>(GameObject prefab, Transform from, List<T> list) where T : AIBase
    {
        // The prefab root must carry T, and T's Awake must fill Nav, as StudentAi and VipAi do,
        // because Awake runs inside Instantiate before SetDestination.
        T ai = Instantiate(prefab, from.position, Quaternion.identity, transform).GetComponent<T>();
        ai.Nav.SetDestination(reception);
        list.Add(ai);
        return list.Count;
    }

    //随机取一个，没有时为空
    static T Pick<T>(List<T> list) where T : class
    {
        // Random.Range with ints excludes the upper bound, so a list of 3 gives index 0, 1 or 2.
        return list.Count == 0 ? null : list[Random.Range(0, list.Count)];
    }

    //飞机落地：VIP 下飞机
    void PlaneDownOver(int floor)
    {
        is_have_plane = true;
        AiMgr.Instance.CreateVipAi(floor);
    }

    void PlaneUpOver()
    {
        is_have_plane = false;
    }

    /// <summary>
    /// 随机让一个平静的学生发疯，记进目标列表；没有平静的学生时为空
    /// </summary>
    public GameObject CrazyStudent()
    {
        // Only students in state 0 qualify; setting them to Crazy keeps the same student from
        // being picked twice.
        StudentAi ai = Pick(StudentList.FindAll(s => s.GetState() == 0));
        if (ai == null)
            return null;
        ai.SetState(Crazy);
        TargetList.Add(ai.gameObject);
        return ai.gameObject;
    }

    /// <summary>
    /// 第一个还在发疯的学生
    /// </summary>
    public GameObject CheckCrazyStudent()
    {
        // Scans StudentList in order rather than TargetList, so it returns the earliest-added
        // student that is still crazy.
        StudentAi ai = StudentList.Find(s => s.GetState() == Crazy);
        return ai == null ? null : ai.gameObject;
    }

    public GameObject CrazyTeacher()
    {
        // Reads TeacherAi.State, the field that TeacherAi.SetState writes, not GetState.
        TeacherAi ai = Pick(TeacherActList.FindAll(t => t.State == 0));
        if (ai == null)
            return null;
        ai.SetState(Crazy);
        TargetList.Add(ai.gameObject);
        return ai.gameObject;
    }

    /// <summary>
    /// 随机一个建好的、没着火的建造点着火，挂上火焰特效
    /// </summary>
    public GameObject BuildFire()
    {
        // A level above 0 means the point is built; the IsFire check keeps a burning point from
        // being picked again.
        MapCreator build = Pick(BuildList.FindAll(b => b.GetLevel() > 0 && !b.IsFire));
        if (build == null)
            return null;
        build.IsFire = true;
        EffectMgr.Instance.GetEffect("effects_fire").transform.parent = build.transform;
        TargetList.Add(build.gameObject);
        return build.gameObject;
    }

    /// <summary>
    /// 要去处理的第一个目标的位置，没有目标时是接待处
    /// </summary>
    public Vector3 GetCrazyPost()
    {
        return HaveTarget() ? TargetList[0].transform.position : reception;
    }

    public void AddLearn(Inflationary item)
    {
        LearnList.Add(item);
    }
}
