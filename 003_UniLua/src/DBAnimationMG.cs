using System.Collections.Generic;
using DragonBone;
using UnityEngine;

/// <summary>
/// The actors' skeleton animations: a skeleton and its texture atlas are loaded once, by the
/// animation's name, before the animators are made from them. Missing art loads as a blank.
/// </summary>
public class DBAnimationMG
{
    private static DBAnimationMG s_Instance;

    public static DBAnimationMG Instance
    {
        get
        {
            if (s_Instance == null)
                s_Instance = new DBAnimationMG();
            return s_Instance;
        }
    }

    /// <summary>The animations loaded, by name.</summary>
    public readonly Dictionary<string, DBAnimatorInfo> m_AnimatorInfos = new Dictionary<string, DBAnimatorInfo>();

    public void preloadSkeletonAndAtlas(string atlasName, string skeletonName)
    {
        if (m_AnimatorInfos.ContainsKey(skeletonName))
            return;
        DBAnimatorInfo info = new DBAnimatorInfo();
        info.skeletonName = skeletonName;
        info.skeleton = new SkeletonData { name = skeletonName };
        info.atlasName = atlasName;
        info.atlas = new TextureAtlas { name = atlasName };
        DynamicResourceMG.Ins.WWWLoadAssetbundlePrefab("DragonBone/" + skeletonName, typeof(TextAsset));
        DynamicResourceMG.Ins.WWWLoadAssetbundlePrefab("DragonBone/" + atlasName, typeof(Texture2D));
        m_AnimatorInfos.Add(skeletonName, info);
    }
}
