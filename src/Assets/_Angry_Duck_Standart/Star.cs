/*
 * Spins its own object around the local Z axis by 0.3 degrees every frame, using the transform
 * cached in Start.
 */
using System;
using UnityEngine;
[Serializable]
public class Star : MonoBehaviour
{
    private GameObject StarO;

    private Transform StarT;

    public virtual void Start()
    {
        StarO = this.gameObject;
        StarT = StarO.transform;
    }

    public virtual void Update()
    {
        StarT.Rotate(0f, 0f, 0.3f);
    }
}
