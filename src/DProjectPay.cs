using System;
[Serializable]
public class DProjectPay
{
    public int TypeIndex;   // 项目类型
    public int Level;//项目等级
    public float AddValue;//加成值
    public int payID;//购买id
    public int currTime;//当前天数
    public int targetTime;//需要天数
    public bool isDoing;// 是否正在做
    public int NameIndex;//当前附加属性名称index
    public float IncreaseFactor;//增加因子值


    public float GetIncreaseFactor()
    {
        return IncreaseFactor;
    }
    public DProjectPay()
    {

    }
}
