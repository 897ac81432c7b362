public class GoldData
{
    /// <summary>
    /// double holds totals far beyond the int range, but values above 2^53 lose exact whole
    /// numbers.
    /// </summary>
    public double MainAddGold; //主服务器
    public double ExtraAddGold; //副服务器
    public int Floor; //楼层
    public int GoldType; //种类
}
