using UnityEngine;

public class ActorSkillLabelScript : MonoBehaviour {

	private int _SkillID;
	public UILabel SkillLabel;

	/// <summary>
	/// 设置技能展示面板的数据
	/// </summary>
	/// <param name="data">Data.</param>
	public void SetData (int actoruid,int skillid)
	{
		_SkillID = skillid;
		StartFadeInAinim();
	}

	/// <summary>
	/// 淡入动画
	/// </summary>
	void StartFadeInAinim ()
	{
		SkillLabel.text = Localization.instance.Get(Singleton<ConfigMG>.Ins.m_SkillMainTable.GetConfigByKey(_SkillID).Name);
		// Fades in over 0.3 seconds, holds for 0.6 seconds, then fades out over 0.6 seconds and
		// destroys itself.
		TweenAlpha tween = TweenAlpha.Begin (SkillLabel.gameObject, 0.3f, 0f, 1f);
		tween.onFinished = OnFadeInAinimFinished;
	}

	/// <summary>
	/// 淡入动画结束回调
	/// </summary>
	/// <param name="tween">Tween.</param>
	void OnFadeInAinimFinished (UITweener tween)
	{
		base.Invoke ("StartFadeOutAnim",0.6f);

	}

	/// <summary>
	/// 淡出动画
	/// </summary>
	void StartFadeOutAnim ()
	{
		TweenAlpha tween = TweenAlpha.Begin (SkillLabel.gameObject, 0.6f, 1f, 0f);
		tween.onFinished = OnFadeOutAnimFinished;

	}

	/// <summary>
	/// 淡出动画结束
	/// </summary>
	/// <param name="tween">Tween.</param>
	void OnFadeOutAnimFinished (UITweener tween)
	{
		// 删除自己
		Destroy( this.gameObject );
	}

}
