/// <summary>
/// One wheel slot: weight sets draw odds, Pos the stop angle, OtherValue the countdown.
/// </summary>
public class TurntableData
{
    public int index;
    public int RewardNum;
    public int weight;
    public int Pos;
    public int OtherValue;

    public float x;
    public float y;
}
