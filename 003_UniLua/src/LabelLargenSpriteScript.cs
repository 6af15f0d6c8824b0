using UnityEngine;

/// <summary>
/// Fits a sprite (a talk bubble) to its label: the sprite takes the label's printed size, in the
/// label's scale, and a border.
/// </summary>
public class LabelLargenSpriteScript : MonoBehaviour
{
    public UILabel m_Label;
    public UISprite m_Sprite;
    public Vector2 m_Border = new Vector2(20f, 20f);

    public void Enlarge()
    {
        Vector2 size = m_Label.font.CalculatePrintedSize(m_Label.text, true, UIFont.SymbolStyle.None);
        Vector3 scale = m_Label.transform.localScale;
        m_Sprite.transform.localScale = new Vector3(size.x * scale.x + m_Border.x, size.y * scale.y + m_Border.y, 1f);
    }
}
