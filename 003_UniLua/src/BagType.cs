/// <summary>The player's bags, by the main type (the Item table's MainType) of the items they hold.</summary>
public enum BagType
{
    Consumable = 2,
}
