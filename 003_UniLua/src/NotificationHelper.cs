/*
 * Sealed component whose Awake and OnDisable hooks do nothing.
 */
using UnityEngine;

public sealed class NotificationHelper : MonoBehaviour
{
    void Awake()
    {

    }

    public void OnDisable()
    {

    }
}
