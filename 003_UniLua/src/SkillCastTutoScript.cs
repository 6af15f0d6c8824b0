using UnityEngine;

/// <summary>
/// The first level's marker on a skill button: shown at the place given, over the button.
/// </summary>
public class SkillCastTutoScript : MonoBehaviour
{
    public void ShowDisplay(Vector3 _LocalPosition)
    {
        transform.localPosition = _LocalPosition;
        gameObject.SetActive(true);
    }
}
