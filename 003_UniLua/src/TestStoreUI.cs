using UnityEngine;



public class TestStoreUI : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
        // The texture atlas and prefab paths are set up before the store UI is used.
        Singleton<TextureAtlasMG>.Ins.initializeSingleton();
        UiFactory.Ins.InitPrefabPath();	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
}
