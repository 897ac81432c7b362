/// <summary>
/// Describes one selectable entry: click event key, icon and type names, tips, cost and close
/// flags, and linked item data.
/// </summary>
public class SelectItemData
{
    public string EventKey; //点击事件
    public string IcoName; //icon名字
    public string TypeName; //物品类型
    public string Tips; //物品附加属性
    public string NoCloseTips;
    public bool IsCost; //是否扣费
    public bool IsClose; //是否关闭
    public bool isAudio; 

    public bool isOne;

    public itemPro itemPro;
    public SelectData selectData;
}
