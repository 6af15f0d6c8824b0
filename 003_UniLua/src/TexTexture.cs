using UnityEngine;

/// <summary>
/// One picture of a texture atlas: the atlas texture and the picture's name in it.
/// </summary>
public class TexTexture
{
    public string name;
    public string atlasName;
    public Texture texture;

    public TexTexture(string name, string atlasName, Texture texture)
    {
        this.name = name;
        this.atlasName = atlasName;
        this.texture = texture;
    }

    /// <summary>Shows the picture on the widget.</summary>
    public void setUITexture(UITexture uiTexture)
    {
        uiTexture.mainTexture = texture;
    }
}
