/*
 * Plain record of one friend's id, name, picture link and texture.
 */
using UnityEngine;

public class FacebookData
{
    public string Id;
    public string Name;
    public string PicUrl;
    public Texture tex;
    public bool IsDefaultPic;
}
