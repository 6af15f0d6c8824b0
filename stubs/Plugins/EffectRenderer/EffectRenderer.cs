// Stand-in of the effect renderer that the test scene's TestTrack drives: its mesh factory, effect
// manager and resource manager. Nothing is rendered here: a loaded effect is a blank placeholder,
// and its render element a blank object named after it.
using UnityEngine;

public class MeshFactory
{
    public void Init()
    {
    }
}

public class EffectManager
{
    public void Init()
    {
    }
}

public class UserResourceManager
{
    /// <summary>The manager last set up with Init.</summary>
    public static UserResourceManager Instance { get; private set; }

    public void Init()
    {
        Instance = this;
    }

    /// <summary>The effect at that path (every resource is an effect here).</summary>
    public object LoadResource(string path)
    {
        return new EffectResource(path);
    }
}

public class EffectResource
{
    private readonly string m_Path;

    public EffectResource(string path)
    {
        m_Path = path;
    }

    /// <summary>A blank object in the scene named after the effect (the flag changes nothing here).</summary>
    public GameObject CreateRenderElement(bool flag)
    {
        return new GameObject(System.IO.Path.GetFileName(m_Path));
    }
}
