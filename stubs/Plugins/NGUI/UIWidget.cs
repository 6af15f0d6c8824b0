// Stand-in of NGUI 2.x widgets (UIWidget, UILabel, UISprite, UITexture) and UIFont: they keep
// their state; nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    [SerializeField] protected Color mColor = Color.white;
    [SerializeField] protected int mDepth;

    public Color color { get { return mColor; } set { mColor = value; } }

    public float alpha { get { return mColor.a; } set { mColor.a = value; } }

    public int depth { get { return mDepth; } set { mDepth = value; } }
}

public class UILabel : UIWidget
{
    public enum Effect { None, Shadow, Outline }

    [SerializeField] private string mText = string.Empty;
    [SerializeField] private UIFont mFont;

    public string text { get { return mText; } set { mText = value ?? string.Empty; } }

    /// <summary>A blank font when none is set, as missing art is a blank placeholder.</summary>
    public UIFont font
    {
        get
        {
            if (mFont == null)
                mFont = UIFont.Blank;
            return mFont;
        }
        set { mFont = value; }
    }

    public Effect effectStyle = Effect.None;
    public Color effectColor = Color.black;
    public Vector2 effectDistance = Vector2.one;
}

public class UISprite : UIWidget
{
    [SerializeField] private string mSpriteName;

    public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }
}

public class UITexture : UIWidget
{
    [SerializeField] private Texture mTexture;

    public Texture mainTexture { get { return mTexture; } set { mTexture = value; } }
}

/// <summary>A font whose glyphs are all half an em wide and one em high.</summary>
public class UIFont : MonoBehaviour
{
    public enum SymbolStyle { None, Uncolored, Colored }

    private static UIFont s_Blank;

    internal static UIFont Blank
    {
        get
        {
            if (s_Blank == null)
                s_Blank = new GameObject("Blank Font").AddComponent<UIFont>();
            return s_Blank;
        }
    }

    /// <summary>The size of the printed text in ems; with encoding, [RRGGBB] and [-] colour tags print nothing.</summary>
    public Vector2 CalculatePrintedSize(string text, bool encoding, SymbolStyle symbolStyle)
    {
        if (encoding)
            text = NGUITools.StripSymbols(text);
        string[] lines = text.Split('\n');
        int longest = 0;
        foreach (string line in lines)
            longest = line.Length > longest ? line.Length : longest;
        return new Vector2(longest * 0.5f, lines.Length);
    }
}

public class UIPanel : MonoBehaviour
{
    /// <summary>Centre x, centre y, width and height of the clipped area.</summary>
    public Vector4 clipRange;

    /// <summary>The opacity of the panel's widgets, 0 to 1.</summary>
    public float alpha = 1f;
}

/// <summary>A text field; the host types into it and submits it. Its label (when set) shows the text.</summary>
public class UIInput : MonoBehaviour
{
    [SerializeField] private string mText = string.Empty;
    public UILabel label;

    public string text
    {
        get { return mText; }
        set
        {
            mText = value ?? string.Empty;
            if (label != null)
                label.text = mText;
        }
    }
}
