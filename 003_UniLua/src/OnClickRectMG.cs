/*
 * Routes NGUI presses to registered click entries. Init installs OnPress as UICamera's press hook,
 * and Release removes it. On each press, every entry whose rect holds the touch point, or whose
 * object is the pressed one, is called back. SubGuide adds and removes the entries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ClickData
{
    public Rect _Rect;
    public GameObject _Obj;
    public CallbackDelegate _CallBack;
}

public class OnClickRectMG : Singleton<OnClickRectMG>
{
    private List<ClickData> m_ClickCallbacks = new List<ClickData>();

    public OnClickRectMG() { }

    public void Init()
    {
        UICamera.OnPress = new PressFunc(this.OnPress);
    }

    public void Release()
    {
        UICamera.OnPress = null;
    }

    public void OnPress() 
    {
        UnityEngine.Object tmpObj = UICamera.currentTouch.pressed;
        Vector2 tmpPos = UICamera.currentTouch.pos;
        // Flips y to a top-left origin for the rect test; on a 720-pixel-high screen, a touch at y
        // 700 becomes 20.
        tmpPos.y = UnityEngine.Screen.height - tmpPos.y;
        // Walks backwards so a callback that removes its own entry through Del does not shift
        // entries not yet visited.
        for (int i = this.m_ClickCallbacks.Count - 1; i >= 0; i--)
        {
            // An entry with no object matches by its rect alone.
            if (this.m_ClickCallbacks[i]._Rect.Contains(tmpPos)
                || (this.m_ClickCallbacks[i]._Obj != null && this.m_ClickCallbacks[i]._Obj == tmpObj))
            {
                this.m_ClickCallbacks[i]._CallBack(null);
            }
        }
    }

    public void Add(ClickData _Data)
    {
        this.m_ClickCallbacks.Add(_Data);
    }

    public void Del(ClickData _Data)
    {
        this.m_ClickCallbacks.Remove(_Data);
    }
}
