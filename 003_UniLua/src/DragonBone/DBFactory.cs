/*
 * Plain data holders for a skeletal animation. One record per bone pairs its display data, sprite,
 * material and transform. One record per animator gathers the skeleton, the atlas, the bone
 * records keyed by string, the clips and the renderers.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DragonBone
{
	public class DBBoneInfo
	{
		public string atlasName;
		public DisplayData displayData;
		public Sprite textureClip;
		public BoneData boneData;
		public Transform boneTransform;
		public Material textureMaterial;
		public static int Compare(DBBoneInfo x, DBBoneInfo y)
		{
			if (x.boneData.transform.z <= y.boneData.transform.z)
				return 0;
			return 1;
		}
	}

    public class DBAnimatorInfo
	{
		public string skeletonName;
		public SkeletonData skeleton;
		
		
		public string atlasName;
		public TextureAtlas atlas;
		
		public Dictionary<string, DBBoneInfo> boneInfos = new Dictionary<string, DBBoneInfo>();
		
		public List<AnimationClip> animClips;
		
		public DBFactory factory;
		
		public DBAnimator animator;
        
        public List<SpriteRenderer> listRender = new List<SpriteRenderer>();//包含的所有的 sprite 

        public Material animatorMaterial;

        public GameObject boneRoot;
	}
	
}
