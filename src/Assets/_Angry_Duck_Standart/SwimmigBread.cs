/*
 * Handles thrown bread once it reaches the water. When the bread falls below -9.5 on Y, its
 * physics is stopped and it then rises slowly toward -9.3. On that landing frame it picks the
 * closest object tagged Duck from the array cached in Start. It then sends that duck DFeed with
 * the bread's transform and tells the SmallCam object, through NewTarget, to follow that duck.
 */
using System;
using UnityEngine;
[Serializable]
public class SwimmigBread : MonoBehaviour
{
    private GameObject Bread;

    public Transform BreadT;

    public Rigidbody BreadRB;

    private GameObject SmallCam;

    private GameObject closestDuck;

    private Transform closestDuckT;

    private GameObject[] allDucks;

    private float distance;

    private bool findCloser;

    private Vector3 position;

    public SwimmigBread()
    {
        // Starting at infinity makes the first duck checked always count as the closest so far.
        distance = float.PositiveInfinity;
    }

    public virtual void Start()
    {
        Bread = this.gameObject;
        BreadT = Bread.transform;
        BreadRB = (Rigidbody)Bread.GetComponent(typeof(Rigidbody));
        allDucks = GameObject.FindGameObjectsWithTag("Duck");
        SmallCam = GameObject.Find("SmallCam");
    }

    public virtual void Update()
    {
        position = BreadT.position;
        // The isKinematic check makes this branch fire only on the frame the bread first crosses
        // -9.5, since the branch itself sets isKinematic.
        if (BreadT.position.y < -9.5f && !BreadRB.isKinematic)
        {
            BreadRB.isKinematic = true;
            BreadT.rotation = new Quaternion(0f, 0f, 0f, 0f);
            findCloser = true;
        }
        // Raises the kinematic bread by 0.001 per frame until it passes -9.3, which takes about
        // 200 frames when starting from -9.5.
        if (BreadT.position.y < -9.3f && BreadRB.isKinematic == true)
        {
            float newY = BreadT.position.y + 0.001f;
            Vector3 raisedPosition = BreadT.position;
            raisedPosition.y = newY;
            BreadT.position = raisedPosition;
        }
        if (findCloser != true)
        {
            return;
        }
        findCloser = false;
        for (int i = 0; i < allDucks.Length; i++)
        {
            // Squared distance skips the square root and ranks ducks the same way true distance
            // would; position is the bread's position captured at the start of this frame.
            float sqrMagnitude = (allDucks[i].transform.position - position).sqrMagnitude;
            if (sqrMagnitude < distance)
            {
                closestDuck = allDucks[i];
                distance = sqrMagnitude;
                closestDuckT = closestDuck.transform;
            }
        }
        // DontRequireReceiver lets these messages go unanswered without an error when no script on
        // the object or its parents has the method.
        closestDuck.SendMessageUpwards("DFeed", BreadT, SendMessageOptions.DontRequireReceiver);
        SmallCam.SendMessageUpwards("NewTarget", closestDuckT, SendMessageOptions.DontRequireReceiver);
    }
}
