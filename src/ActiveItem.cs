/*
 * Serializable delay-and-Transform pair, so lists of it can be edited in the Inspector.
 */
using System;
using UnityEngine;

[Serializable]
public class ActiveItem
{
    public float m_Delay;
    public Transform m_Trans;
}
