/*
 * Plays a hero card reveal. The card starts at 0.01 scale and tweens to full size while Update
 * spins it about z at a slowing speed. When the spin ends, the card snaps upright, a sound plays,
 * and three timers start: one shows the effect, one shrinks and destroys the card, and one runs
 * the callback given to setData.
 */
using UnityEngine;
using Holoville.HOTween.Core;
using Holoville.HOTween;

public class HeroCardPanelLogic : MonoBehaviour {

	public GameObject m_HeroAttributeInfoPanel;
	public GameObject m_Effect;
	//这些变量是从 FurnaceRight 脚本中抄过来的, 为了实现英雄卡片界面上按缩小, 转开, 淡出的动作
	public float rotateDuration = 0.5f;
	public int m_rotateTurns;
	public float interval = 0.5f;
	public float speed;
	public float Acceleration;//加速度
	public float delayCallbackFuncDuration = 0.5f;
	public float delayShowEffectDuration;
	public float disappearDuration = 0.5f;
	public float volume = 1f;
	public float pitch = 1f;
	public AudioClip audioClip;
	
	private Callback m_CallBack;
	private float totalRotations = 0;
	private bool  rotateOver = false;

	// Use this for initialization
	void Awake () {
		m_HeroAttributeInfoPanel.transform.localScale = new Vector3(0.01f, 0.01f, 1);
		
	}
	
	void Start () {
		GameObject go = null;
		UnityUtility.FindChildTraversing(m_HeroAttributeInfoPanel.transform, "starLayer", ref go);
		if (null != go)
		{
			go.SetActive(false);
		}
		HOTween.To(m_HeroAttributeInfoPanel.transform, rotateDuration, new TweenParms().Prop("localScale", new Vector3 (1, 1, 1)));
	}
	
	void Update()
	{
		if (rotateOver) {
			return;
		}

		// The spin stops 25 degrees short of the full turns and snaps to zero, which for whole
		// turns is the same angle; for example, 2 turns stop past 695 degrees.
		if( (totalRotations < m_rotateTurns*360 - 25))
		{
			float xAngle = speed * Time.deltaTime;
			totalRotations += xAngle;
			speed -= Acceleration * Time.deltaTime;
			// If deceleration stops the spin early, the card snaps to zero and finishes.
			if (speed < 0) {
				m_HeroAttributeInfoPanel.transform.eulerAngles = new Vector3(0,0,0);
				
				rotateComplete();
					
				rotateOver = true;
				return;
			}
		    //取得物体的欧拉角
			Vector3 originalEulerAngles = m_HeroAttributeInfoPanel.transform.eulerAngles;
			//根据 originalEulerAngles 可以对物体进行旋转
			m_HeroAttributeInfoPanel.transform.eulerAngles = new Vector3(originalEulerAngles.x, 
				originalEulerAngles.y, originalEulerAngles.z + xAngle);
		}
		else 
		{
			m_HeroAttributeInfoPanel.transform.eulerAngles = new Vector3(0,0,0);
			rotateComplete();
			rotateOver = true;
		}

	}
	
	void rotateComplete()
	{
		//播放音效
		if (null != audioClip)
		{
			NGUITools.PlaySound(audioClip);
		}

		// The three delays are counted from this same moment, so with the defaults the shrink and
		// the callback start together.
		Invoke("DelayShowEffect", delayShowEffectDuration);
		Invoke ("stayInInterval", interval);
		Invoke("callBackFunc", delayCallbackFuncDuration);
	}

	void stayInInterval()
	{
		HOTween.To (m_HeroAttributeInfoPanel.transform, disappearDuration, new TweenParms().Prop("localScale", new Vector3(0.01f, 0.01f, 1))
			.OnComplete(new TweenDelegate.TweenCallback(Complete)));
	}
	
	void Complete(){
		
		Destroy(gameObject);	
		
	}
	
	void DelayShowEffect()
	{
		m_Effect.SetActive(true);
	}

	/// <summary>
	/// Clearing the callback means it runs at most once.
	/// </summary>
	void callBackFunc()
	{
		if(m_CallBack != null)
		{
			m_CallBack();
			m_CallBack = null;
		}
	}
	
	/// <summary>
	/// Passes the hero id to the attribute panel and stores the callback, which must be set before
	/// the callback delay ends if it is to run.
	/// </summary>
	public void setData(int heroId,Callback call)
	{
		HeroAttributeInfoPanelLogic script = m_HeroAttributeInfoPanel.GetComponent<HeroAttributeInfoPanelLogic>();
		script.setData(heroId);
		m_CallBack = call;
	}
}
