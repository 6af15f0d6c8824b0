/*
 * Fills the inherited rule panel's title and body with friend-specific localized text.
 */
using UnityEngine;

public class FriendRulePanelLogic : ChallengeRulePanelLogic
{
    public FriendRulePanelLogic()
    {
    }

    public override void Init()
    {
        TitleLabel.text = Localization.Localize("Friend_004");
        rule.text = Localization.Localize("Friend_013");
    }
}
