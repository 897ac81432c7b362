/// <summary>
/// 商品类型，对应 goodsShop 的 goodsType
/// </summary>
public enum ItemType
{
    type_Skin = 1,
}
