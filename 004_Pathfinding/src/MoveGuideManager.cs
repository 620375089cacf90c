/*
 * Plain holder of two screen positions, an angle, a preset distance and a move flag.
 */
using UnityEngine;


public class MoveGuideManager
{
    public Vector3 _centreScreenPos;
    public Vector3 _currentScreenPos;
    public float m_preSetDis = 50;
    public float m_angle;

    public bool isMove;
}
