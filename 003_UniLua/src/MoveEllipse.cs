using System;
using UnityEngine;

/// <summary>
/// Moves its object round an ellipse about the place it starts at, m_A across and m_B up and down,
/// a turn every m_Period seconds: the guide's arrow bobs so, along the way it points.
/// </summary>
public class MoveEllipse : MonoBehaviour
{
    public float m_A = 0f;
    public float m_B = 10f;
    public float m_Period = 1f;

    private Vector3 m_Centre;
    private float m_Time;

    void Start()
    {
        m_Centre = transform.localPosition;
    }

    void Update()
    {
        m_Time += Time.deltaTime;
        double angle = 2 * Math.PI * m_Time / m_Period;
        transform.localPosition = m_Centre + new Vector3(m_A * (float)Math.Cos(angle), m_B * (float)Math.Sin(angle), 0f);
    }
}
