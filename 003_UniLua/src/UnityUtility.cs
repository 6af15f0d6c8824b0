using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Helpers of the UI scripts.
/// </summary>
public static class UnityUtility
{
    /// <summary>Sets the text of the label on the child at the path.</summary>
    public static void SetChildObjectValue(GameObject parent, string childPath, string value)
    {
        Transform child = parent.transform.Find(childPath);
        if (child == null || child.GetComponent<UILabel>() == null)
        {
            DebugEx.Error("No label " + childPath + " under " + parent.name);
            return;
        }
        child.GetComponent<UILabel>().text = value;
    }

    /// <summary>Finds the descendant of that name (depth first) and puts it in found; found stays as it is when there is none.</summary>
    public static bool FindChildTraversing(Transform parent, string name, ref GameObject found)
    {
        foreach (Transform child in parent)
        {
            if (child.name == name)
            {
                found = child.gameObject;
                return true;
            }
            if (FindChildTraversing(child, name, ref found))
                return true;
        }
        return false;
    }

    /// <summary>The message written in the text as base-64 protocol bytes.</summary>
    public static T StringToObject<T>(string text)
    {
        return ProtoBuf.SerializerFunc.Deserialize<T>(Convert.FromBase64String(text));
    }

    /// <summary>The seconds from 1970-01-01 UTC to the date.</summary>
    public static double ConvertToUnixTimestamp(DateTime date)
    {
        return Math.Floor((date.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds);
    }

    /// <summary>A count of seconds as minutes and seconds, "mm:ss".</summary>
    public static string GetFormatedTimeCountStringNoHour(float seconds)
    {
        int total = (int)Math.Ceiling(seconds);
        return string.Format("{0:D2}:{1:D2}", total / 60, total % 60);
    }

    /// <summary>A time of the server (seconds from 1970 UTC) as the local date and time, without the seconds.</summary>
    public static string GetSerTimeToLocalTimeStringNotSeconds(int serverTime)
    {
        return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(serverTime).ToLocalTime().ToString("yyyy-MM-dd HH:mm");
    }

    /// <summary>Lays the list's rows out again and scrolls its panel (when given) back to the top.</summary>
    public static void ResetScrollListView(GameObject list, GameObject draggablePanel)
    {
        UIGrid grid = list.GetComponent<UIGrid>();
        if (grid != null)
            grid.Reposition();
        if (draggablePanel != null)
            draggablePanel.GetComponent<UIDraggablePanelEx>().ResetPosition();
    }

    /// <summary>The text in the colour of the hero quality (the AdvancedNew table's).</summary>
    public static string GetColourStringByQuality(string text, int quality)
    {
        return "[" + Singleton<ConfigMG>.Ins.m_AdvancedNewTable.GetConfigByKey(quality).Colour + "]" + text + "[-]";
    }

    /// <summary>Tints the sprite in the colour of the hero quality (the AdvancedNew table's).</summary>
    public static void SetHeroColourByEvolveStar(UISprite sprite, int quality)
    {
        AdvancedNewConfig config = Singleton<ConfigMG>.Ins.m_AdvancedNewTable.GetConfigByKey(quality);
        if (config == null)
            return;
        int rgb = Convert.ToInt32(config.Colour, 16);
        sprite.color = new Color32((byte)(rgb >> 16), (byte)(rgb >> 8), (byte)rgb, 255);
    }

    /// <summary>
    /// Lays count objects of the list out from start, interval apart and centred on the centre: in
    /// a row when horizontal, else in a column.
    /// </summary>
    public static void SetUIGameObjectPosCenter(bool horizontal, Vector3 center, float interval, List<Transform> list, int start, int count)
    {
        for (int i = 0; i < count && start + i < list.Count; i++)
        {
            float offset = (i - (count - 1) / 2f) * interval;
            list[start + i].localPosition = horizontal ? new Vector3(center.x + offset, center.y, center.z) : new Vector3(center.x, center.y - offset, center.z);
        }
    }

    /// <summary>Shows or hides the child at the path.</summary>
    public static void SetChildObjectVisible(GameObject parent, string childPath, bool visible)
    {
        Transform child = parent.transform.Find(childPath);
        if (child != null)
            child.gameObject.SetActive(visible);
    }
}
