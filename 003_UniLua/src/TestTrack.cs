/*
 * Creates and initializes a mesh factory, an effect manager and a user resource manager, then
 * loads two particle effects and builds their render elements.
 */
using UnityEngine;

public class TestTrack : MonoBehaviour {

    UserResourceManager m_ResourceManager;
    EffectManager m_EffectManager;
    MeshFactory m_MeshFactory;
	// Use this for initialization
	void Start () 
    {
        m_MeshFactory = new MeshFactory();
        m_MeshFactory.Init();

        m_EffectManager = new EffectManager();
        m_EffectManager.Init();

        m_ResourceManager = new UserResourceManager();
        m_ResourceManager.Init();



        // The load goes through the static UserResourceManager.Instance; the as cast yields null
        // for any other resource type, so the next call would then throw.
        EffectResource resource = UserResourceManager.Instance.LoadResource("TestData/Particle/SceneBlueRay") as EffectResource;
        resource.CreateRenderElement(false);


        EffectResource resource2 = UserResourceManager.Instance.LoadResource("TestData/Particle/Fire") as EffectResource;
        resource2.CreateRenderElement(false);


	}
	
	// Update is called once per frame
	void Update () 
    {
        
         
	}
}
