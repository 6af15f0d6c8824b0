// Stand-in of the HTMLEngine plug-in for NGUI: NGUIHTML turns a line of simple HTML (text,
// <font color="#RRGGBB">, <a name="..." href="...">, <br>) into child UILabels laid out left to
// right; a link child carries an NGUILinkText and a collider, and a click on it sends
// HtEngine.LinkFunctionName up its parents with the link's object.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

namespace HTMLEngine
{
    public abstract class HtLogger
    {
        public abstract void Log(string message);
    }

    public abstract class HtDevice
    {
    }

    public struct HtColor
    {
        public byte R, G, B, A;

        /// <summary>"#RRGGBB" or "#RRGGBBAA".</summary>
        public static HtColor Parse(string text)
        {
            string hex = text.TrimStart('#');
            HtColor c = new HtColor { A = 255 };
            c.R = System.Convert.ToByte(hex.Substring(0, 2), 16);
            c.G = System.Convert.ToByte(hex.Substring(2, 2), 16);
            c.B = System.Convert.ToByte(hex.Substring(4, 2), 16);
            if (hex.Length >= 8)
                c.A = System.Convert.ToByte(hex.Substring(6, 2), 16);
            return c;
        }
    }

    public static class HtEngine
    {
        public static HtLogger Logger;
        public static HtDevice Device;
        public static HtColor LinkHoverColor;
        public static float LinkPressedFactor = 1f;
        public static string LinkFunctionName = "OnLinkClicked";
        public static int DefaultFontSize = 16;

        public static void RegisterLogger(HtLogger logger) { Logger = logger; }

        public static void RegisterDevice(HtDevice device) { Device = device; }
    }

    namespace Unity3D
    {
        public class Unity3DLogger : HtLogger
        {
            public override void Log(string message) { Debug.Log(message); }
        }
    }

    namespace NGUI
    {
        public class NGUIDevice : HtDevice
        {
        }
    }
}

public class NGUIHTML : MonoBehaviour
{
    private static readonly Regex Token = new Regex(@"<(/?)(\w+)([^>]*)>|[^<]+");
    private static readonly Regex Attribute = new Regex(@"(\w+)\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s>]+))");

    private string mHtml = string.Empty;

    /// <summary>Setting the HTML replaces the children with its labels.</summary>
    public string html
    {
        get { return mHtml; }
        set
        {
            mHtml = value ?? string.Empty;
            foreach (Transform child in transform)
                DestroyImmediate(child.gameObject);
            Build();
        }
    }

    private void Build()
    {
        Stack<string> colors = new Stack<string>();
        Dictionary<string, string> link = null;
        float x = 0f;
        int line = 0;
        foreach (Match m in Token.Matches(mHtml))
        {
            // Only br, font with a color and a are acted on here; any other tag is dropped and its
            // text comes out plain, whereas HTMLEngine itself also lays out tags such as b, i and
            // img.
            if (m.Groups[2].Success)
            {
                string tag = m.Groups[2].Value.ToLowerInvariant();
                bool closing = m.Groups[1].Value == "/";
                Dictionary<string, string> attributes = Attributes(m.Groups[3].Value);
                if (tag == "br")
                {
                    x = 0f;
                    line++;
                }
                else if (tag == "font" && closing && colors.Count > 0)
                    colors.Pop();
                else if (tag == "font")
                    colors.Push(attributes.ContainsKey("color") ? attributes["color"].TrimStart('#') : null);
                else if (tag == "a")
                    link = closing ? null : attributes;
                continue;
            }
            string text = System.Net.WebUtility.HtmlDecode(m.Value);
            GameObject go = new GameObject(link == null ? "text" : link.ContainsKey("name") ? link["name"] : "link");
            go.transform.parent = transform;
            UILabel label = go.AddComponent<UILabel>();
            string color = colors.Count > 0 ? colors.Peek() : null;
            label.text = color != null ? "[" + color + "]" + text + "[-]" : text;
            float width = label.font.CalculatePrintedSize(text, true, UIFont.SymbolStyle.Colored).x * HTMLEngine.HtEngine.DefaultFontSize;
            go.transform.localPosition = new Vector3(x, -line * HTMLEngine.HtEngine.DefaultFontSize, 0);
            if (link != null)
            {
                go.AddComponent<NGUILinkText>().linkText = link.ContainsKey("href") ? link["href"] : text;
                BoxCollider box = go.AddComponent<BoxCollider>();
                box.center = new Vector3(width / 2, 0, 0);
                box.size = new Vector3(width, HTMLEngine.HtEngine.DefaultFontSize, 1);
            }
            x += width;
        }
    }

    private static Dictionary<string, string> Attributes(string text)
    {
        Dictionary<string, string> attributes = new Dictionary<string, string>();
        foreach (Match a in Attribute.Matches(text))
            attributes[a.Groups[1].Value.ToLowerInvariant()] = a.Groups[2].Success ? a.Groups[2].Value : a.Groups[3].Success ? a.Groups[3].Value : a.Groups[4].Value;
        return attributes;
    }
}

/// <summary>A link of an NGUIHTML text; a click sends HtEngine.LinkFunctionName up the parents.</summary>
public class NGUILinkText : MonoBehaviour
{
    public string linkText;

    void OnClick()
    {
        for (Transform t = transform.parent; t != null; t = t.parent)
            t.gameObject.SendMessage(HTMLEngine.HtEngine.LinkFunctionName, gameObject, SendMessageOptions.DontRequireReceiver);
    }
}
