using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public partial class AiMgr : UnitySingleton<AiMgr>
{
    GameObject PrefabBoy; //男学生
    GameObject PrefabGirl; //女学生
    GameObject PlanePrefab; //plane
    GameObject VipPrefab; //vip
    GameObject TeacherPrefab; //Teacher
    GameObject BossPrefab; //Boss
    GameObject IceBossPrefab; //Icepower
    public GameObject IcePrefab;  //冰效果
    /// <summary>
    /// Keyed by floor number. Lookups go through GetFloor, which fills in a floor it has not
    /// seen; DeleteFloor removes one directly.
    /// </summary>
    Dictionary<int, FloorAi> FloorDic; //楼层AI
    Dictionary<int, float> AnimatorTimeDic; //学生animator的时间

    public float CurrTime; //当前运行时间
    int randomNum;
    int sex;

    /// <summary>
    /// Auto-property with no logic: callers set and read it directly.
    /// </summary>
    public bool IsRandomCreateVIP { get; set; }

    public void AddPlaneAnimator(int Floor, Animator ani)
    {
        GetFloor(Floor).AddPlaneParing(ani);
    }

    /// <summary>
    /// 设置疯狂学生
    /// </summary>
    /// <param name="floor"></param>
    /// <returns></returns>
    public GameObject CrazyStudent(int floor)
    {
        return GetFloor(floor).CrazyStudent();
    }
    /// <summary>
    /// 检测所有的疯狂学生
    /// </summary>
    /// <param name="floor"></param>
    /// <returns></returns>

    public GameObject CheckrazyStudent(int floor)
    {
        return GetFloor(floor).CheckCrazyStudent();
    }

    /// <summary>
    /// 设置疯狂老师
    /// </summary>
    /// <param name="floor"></param>
    /// <returns></returns>
    public GameObject CrazyTeacher(int floor)
    {
        return GetFloor(floor).CrazyTeacher();
    }


    /// <summary>
    /// 放火
    /// </summary>
    /// <param name="floor"></param>
    /// <returns></returns>
    public GameObject BuildFire(int floor)
    {
        return GetFloor(floor).BuildFire();
    }

    /// <summary>
    /// 得到修理位置
    /// </summary>
    /// <param name="Floor"></param>
    public Vector3 GetCrazyPost(int Floor)
    {
        return GetFloor(Floor).GetCrazyPost();
    }

    /// <summary>
    /// 删除楼层
    /// </summary>
    /// <param name="Floor"></param>
    public void DeleteFloor(int Floor)
    {
        // Dictionary.Remove does nothing and returns false if the floor is not present. Calling it
        // twice is harmless.
        FloorDic.Remove(Floor);
    }

    /// <summary>
    /// 设置携带值
    /// </summary>
    /// <param name="Floor"></param>
    /// <param name="post"></param>
    public void AddReception(int Floor, Vector3 post)
    {
        GetFloor(Floor).SetReception(post);
    }


    /// <summary>
    /// 设置培训对象
    /// </summary>
    /// <param name="Item"></param>
    public void AddLearnInflationary(int Floor, Inflationary Item)
    {
        GetFloor(Floor).AddLearn(Item);
    }



    /// <summary>
    /// 生成学生
    /// </summary>
    public void RecuitStudent()
    {
        // Each call starts a new coroutine, so overlapping calls run RecuitStudentCon side by
        // side.
        StartCoroutine(RecuitStudentCon());
    }

    /// <summary>
    /// 当携带钞票的人数增加时
    /// </summary>
    public void SetStudentSpeed(int Floor)
    {
        GetFloor(Floor).SetStudentSpeed();
    }

    /// <summary>
    /// 生成vip
    /// </summary>
    public void CreateVipAi(int Floor)
    {
        // Each call starts its own CreatVip coroutine. Repeated calls for one floor run at the
        // same time, and they stop if this object is disabled.
        StartCoroutine(CreatVip(Floor));
    }

    /// <summary>
    /// 改造Teacher
    /// </summary>
    public void ChangeTeacherLook()
    {
    }

    /// <summary>
    /// 建楼层表，读学生、VIP 的预制体
    /// </summary>
    public override void Awake()
    {
        base.Awake();
        FloorDic = new Dictionary<int, FloorAi>();
        PrefabBoy = Resources.Load<GameObject>("Ai/Boy");
        PrefabGirl = Resources.Load<GameObject>("Ai/Girl");
        VipPrefab = Resources.Load<GameObject>("Ai/Vip");
        BossPrefab = Resources.Load<GameObject>("Ai/Boss");
    }

    //boss 要挨几次打才离开
    const int BossHitNum = 3;

    /// <summary>
    /// boss 来到 floor 层的出生点
    /// </summary>
    public void CreateBoss(int floor)
    {
        Vector3 pos = GameObject.Find("Floor" + floor).transform.Find("BirthPoint").position;
        LoadBoss(new DBoss() { floor = floor, PostX = pos.x, PostY = pos.y, PostZ = pos.z });
    }

    /// <summary>
    /// 按 DBoss 生成 boss（读档时用存档里的）：记进存档，本层有了 boss，本层保安盯上它，主界面显示擦除
    /// </summary>
    public void LoadBoss(DBoss data)
    {
        ConfigMgr.Instance._gdata.boss = data;
        FloorAi floorAi = GetFloor(data.floor);
        floorAi.have_boss = true;
        BossAi boss = Instantiate(BossPrefab, new Vector3(data.PostX, data.PostY, data.PostZ), Quaternion.identity, floorAi.transform).GetComponent<BossAi>();
        boss.HitNum = BossHitNum;
        foreach (SecurityCtrl guard in floorAi.GetComponentsInChildren<SecurityCtrl>())
        {
            guard.CurrBoss = boss;
            guard.haveBoss = true;
        }
        EventMgr.Instance.Emit("UIEvent_ShowAttack", null);
    }

    /// <summary>
    /// 取楼层AI：第一次用到时挂到楼层物体 "Floor"+楼层号 上；删掉后再取，用回楼层上已有的那个
    /// </summary>
    FloorAi GetFloor(int floor)
    {
        FloorAi floorAi;
        if (!FloorDic.TryGetValue(floor, out floorAi))
        {
            GameObject floorObj = GameObject.Find("Floor" + floor);
            floorAi = floorObj.GetComponent<FloorAi>();
            if (floorAi == null)
            {
                floorAi = floorObj.AddComponent<FloorAi>();
                floorAi.Init(floor);
            }
            FloorDic[floor] = floorAi;
        }
        return floorAi;
    }

    /// <summary>
    /// 一个 VIP 来到本层，记进本层 VIP 数
    /// </summary>
    IEnumerator CreatVip(int floor)
    {
        GetFloor(floor).AddVip(VipPrefab);
        ConfigMgr.Instance._gdata.map[floor - 1].VipNum++;
        yield return null;
        // VIP 下了飞机，飞机起飞(同降落一样发动画事件 PlaneUpEvent)
        GetFloor(floor).SendMessage("PlaneUpEvent");
    }

    /// <summary>
    /// 每个已解锁楼层招学生，直到人数到本层学生上限；男女随机，每秒来一个
    /// </summary>
    IEnumerator RecuitStudentCon()
    {
        DMap[] maps = ConfigMgr.Instance._gdata.map;
        for (int i = 0; i < maps.Length; i++)
        {
            if (maps[i].CurrFloor <= 0)
                continue;
            FloorAi floorAi = GetFloor(i + 1);
            while (floorAi.GetStudentNum() < maps[i].GetStudentMax())
            {
                sex = Random.Range(0, 2);
                maps[i].studentCount = floorAi.AddStudent(sex == 0 ? PrefabBoy : PrefabGirl);
                Debug.Log("招生: " + (i + 1) + "楼 学生 " + maps[i].studentCount + "/" + maps[i].GetStudentMax());
                yield return new WaitForSeconds(1f);
            }
        }
        IsRandomCreateVIP = true;
    }

    //VIP 飞机多久来一次
    const float VipTime = 60f;

    /// <summary>
    /// 招满学生后开始来 VIP：每 VipTime 秒一楼的飞机降落一次（动画事件 PlaneDownEvent 放下一个 VIP），飞机停着时不再来
    /// </summary>
    private void Update()
    {
        if (!IsRandomCreateVIP)
            return;
        CurrTime += Time.deltaTime;
        FloorAi floorAi = GetFloor(1);
        if (CurrTime < VipTime || floorAi.is_have_plane)
            return;
        CurrTime = 0;
        floorAi.SendMessage("PlaneDownEvent");
    }
}
