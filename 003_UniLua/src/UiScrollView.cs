/*
 * Wraps a ScrollView UI that is shown at construction. Add puts each item under it, names it
 * "item" plus a running count and gives it the current click handler, so SetDelegateItemclik must
 * come before Add.
 */
using UnityEngine;


public class UiScrollView
{    
    public int count;

    private GameObject view;
    private UIEventListener.VoidDelegate itemclik;
    
    public UiScrollView ()
    {
        view = UiFactory.Ins.ShowModelessUI( UiPrefabName.ScrollView, true, UIEffectType.None );
    }
    public void Add( GameObject obj )
    {
        obj.name = "item"+count;
        obj.transform.parent = view.transform;
        UIEventListener.Get( obj ).onClick = itemclik;
        count++;
    }

    public void SetDelegateItemclik( UIEventListener.VoidDelegate clik )
    {
        itemclik = clik;
    }

    public void RepositionUiGrid( )
    {
        view.transform.GetComponent<UIGrid>().Reposition();
    }
}
