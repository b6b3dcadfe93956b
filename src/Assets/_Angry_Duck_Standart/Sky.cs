/*
 * Slowly spins the first child of this object around its local Z axis, 0.01 degrees each frame.
 */
using System;
using UnityEngine;
[Serializable]
public class Sky : MonoBehaviour
{
    private Transform overSky;

    public virtual void Start()
    {
        overSky = this.transform.GetChild(0).transform;
    }

    public virtual void Update()
    {
        overSky.Rotate(0f, 0f, 0.01f);
    }
}
