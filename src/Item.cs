/// <summary>
/// Plain data for one item: its name and which slot it fills.
/// </summary>
public class Item
{
    public enum ItemType
    {
        Head,
        Eyes,
        Moustache
    }

    public string Name;
    public ItemType Type;
}
