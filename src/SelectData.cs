/// <summary>
/// Carries build selection details, a map creator, and an untyped payload.
/// </summary>
public class SelectData
{
    #region 建造使用

    public int TypeID; //id号
    public itemPro CurrItemPro;
    public bool IsBuild;//是否建造？
    public int CurrBuildLevel;
    public MapCreator mapCreator;
    #endregion 
    public object Data; //传递的数据
}
