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

    /// <summary>
    /// Filled only by the AddAction overloads and kept apart from the plain lists above.
    /// </summary>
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

    /// <summary>
    /// Only stores the position; nothing here validates it.
    /// </summary>
    public void SetReception(Vector3 post)
    {
        reception = post;
    }

    /// <summary>
    /// The overload is chosen by argument type, so each kind of agent lands in its own list.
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

    /// <summary>
    /// False while TargetList is empty.
    /// </summary>
    public bool HaveTarget()
    {
        return TargetList.Count > 0;
    }

    //动画结束时释放
    //飞机落到地面
    void PlaneDownEvent()
    {
        // Unity animation events call these methods by name, so renaming either one stops the
        // plane callbacks.
        PlaneDownOver(Floor);
    }

    /// <summary>
    /// Also invoked by name from an animation event.
    /// </summary>
    void PlaneUpEvent()
    {
        PlaneUpOver();
    }

    //接待位置
    Vector3 reception;

    //目标列表
    List<GameObject> TargetList = new List<GameObject>();

    void PlaneDownOver(int floor)
    {
    }

    void PlaneUpOver()
    {
    }

    public GameObject CrazyStudent()
    {
        return null;
    }

    public GameObject CheckCrazyStudent()
    {
        return null;
    }

    public GameObject CrazyTeacher()
    {
        return null;
    }

    public GameObject BuildFire()
    {
        return null;
    }

    public Vector3 GetCrazyPost()
    {
        return Vector3.zero;
    }

    public void AddLearn(Inflationary item)
    {
    }
}
