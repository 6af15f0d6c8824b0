/// <summary>The main kinds of items (the Item table's MainType).</summary>
public enum ItenMainType
{
    Equipment = 1,
}
