public class GoodsAddData
{
    public GoodsAddInfo GoodsType; //加成类型
    public int AddData; //加成大小

    /// <summary>
    /// A negative addData lowers the bonus. By default, C# int addition wraps silently past
    /// int.MaxValue.
    /// </summary>
    public void AddGoodsData(int addData)
    {
        AddData += addData;
    }
}
