public class ResearchData
{
    /// <summary>
    /// Whole units as an int, unlike the float timers in BuffData.
    /// </summary>
    public int SurTime; //剩余时间
    public float Value; //提供业绩
    public bool isSubTime; //是否减时间 
}
