/*
 * Hides a cover panel until the Level_Combat_Cover notification, then shows it fully opaque and
 * fades its alpha to zero over one second.
 */
using UnityEngine;
using Holoville.HOTween;

public class CombatCoverScript : MonoBehaviour {
	UIPanel panel;
	void Awake() {
		panel = GetComponentInChildren<UIPanel> ();
		panel.alpha = 0;
		Singleton<NotificationMG>.Ins.AddListener (AllEvent.Level_Combat_Cover, _OnCover);
	}
	void OnDestroy() {
		Singleton<NotificationMG>.Ins.RemoveListener (AllEvent.Level_Combat_Cover, _OnCover);
	}
	void _OnCover() {
		panel.alpha = 1;
		HOTween.To(panel,1.0f,"alpha",0);
	}
}
