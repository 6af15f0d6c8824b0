/// <summary>The qualities of items (the Item table's Quality).</summary>
public enum ItemQualityType
{
    kBlueQuality = 3,
    kPurpleQuality = 4,
    kGoldQuality = 5,
}
