// Stand-in of the DragonBones skeleton animation plug-in: the data types of a skeleton and its
// texture atlas, the factory and the animator component, blank: nothing is parsed or drawn here.
namespace DragonBone
{
    public class SkeletonData
    {
        public string name;
    }

    public class TextureAtlas
    {
        public string name;
    }

    public class DisplayData
    {
    }

    public class DBTransform
    {
        public float z;
    }

    public class BoneData
    {
        public DBTransform transform = new DBTransform();
    }

    public class DBFactory
    {
    }

    public class DBAnimator : UnityEngine.MonoBehaviour
    {
    }
}
