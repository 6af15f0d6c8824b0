/*
 * Fills one row of a damage list: a hero avatar, plus a bar showing the damage as a fraction of
 * maxValue, with the raw damage as text. setReversal mirrors the row's layout and bar colour for
 * the opposing side.
 */
using System;
using UnityEngine;

public class DamageItemLogic : MonoBehaviour
{
	public HeroAvatarSlot HeroIcon;

	public UISlider DamageProgressBar;

	public UILabel DamageLabel;
	private void Awake ()
	{
		// Disables the avatar's collider so the icon does not take clicks in this row.
		HeroIcon.gameObject.GetComponent<BoxCollider> ().enabled = false;
	}

	public void setData (ShopHeroData data, int currentValue, int maxValue, bool showStars = false)
	{
		if (data != null && data.heroShopConfig != null) {
			// Quality is set only for heroes the player owns; others keep the avatar's existing
			// quality.
			if (Singleton<DataCenter>.Ins.m_PlayerData.m_RoleDatas.ContainsKey (data.heroShopConfig.ActorHeroID))
				HeroIcon.GetComponent<HeroAvatarSlot> ().setQuality (Singleton<DataCenter>.Ins.m_PlayerData.m_RoleDatas [data.heroShopConfig.ActorHeroID].GetQuality ());
		}
		HeroIcon.GetComponent<HeroAvatarSlot> ().SetHeroItemData (data, false, false, false, false, showStars);
		// A maxValue of 0 gives an empty bar instead of dividing by zero; 250 of 1000 gives 0.25.
		DamageProgressBar.sliderValue = maxValue == 0 ? 0f : (float)currentValue / (float)maxValue;
		DamageLabel.text = currentValue.ToString ();
	}

	public void setData (int heroId, int currentValue, int maxValue,int quality, int star,bool showStars = false)
	{
		HeroIcon.GetComponent<HeroAvatarSlot> ().SetHeadTexture (heroId);
		HeroIcon.GetComponent<HeroAvatarSlot> ().SetDegreeState (false);
		HeroIcon.GetComponent<HeroAvatarSlot>().setQuality(quality);
		if(showStars)
			HeroIcon.GetComponent<HeroAvatarSlot>().setStars(star);
		DamageProgressBar.sliderValue = maxValue == 0 ? 0f : (float)currentValue / (float)maxValue;
		DamageLabel.text = currentValue.ToString ();
	}

	public void setReversal (bool reversal = false)
	{
		// False leaves the layout unchanged rather than restoring the normal positions.
		if (reversal) {
			Vector3 _iconPt = HeroIcon.transform.localPosition;
			Vector3 _progressPt = DamageProgressBar.transform.localPosition;
			HeroIcon.transform.localPosition = new Vector3(180,_iconPt.y,_iconPt.z);
			DamageProgressBar.transform.localPosition =new Vector3(-66,_progressPt.y,_progressPt.z);

			setEnemyProgressColor();
		}
	}

	public void setEnemyProgressColor(){
		DamageProgressBar.foreground.GetComponent<UISprite> ().spriteName = "Progress _02";
	}
}
