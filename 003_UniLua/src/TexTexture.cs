using UnityEngine;

/// <summary>
/// One picture of a texture atlas: the atlas texture it is drawn from.
/// </summary>
public class TexTexture
{
    public Texture texture;

    public TexTexture(Texture texture)
    {
        this.texture = texture;
    }

    /// <summary>Shows the picture on the widget.</summary>
    public void setUITexture(UITexture uiTexture)
    {
        uiTexture.mainTexture = texture;
    }
}
