using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The pictures of the texture atlases, by picture and atlas name. An atlas is the texture
/// resource "Atlas/&lt;atlas name&gt;"; where it is missing, a blank texture stands in.
/// </summary>
public class TextureAtlasMG : Singleton<TextureAtlasMG>
{
    private readonly Dictionary<string, Texture> m_Atlases = new Dictionary<string, Texture>();

    /// <summary>Sets the atlases up afresh: each is loaded again on first use.</summary>
    public void initializeSingleton()
    {
        m_Atlases.Clear();
    }

    public TexTexture getTextureByName(string name, string atlasName, Action<TexTexture> onLoaded = null)
    {
        Texture atlas;
        if (!m_Atlases.TryGetValue(atlasName ?? string.Empty, out atlas))
        {
            atlas = Resources.Load("Atlas/" + atlasName, typeof(Texture)) as Texture ?? new Texture2D { name = atlasName };
            m_Atlases[atlasName ?? string.Empty] = atlas;
        }
        TexTexture tex = new TexTexture(atlas);
        if (onLoaded != null)
            onLoaded(tex);
        return tex;
    }
}
