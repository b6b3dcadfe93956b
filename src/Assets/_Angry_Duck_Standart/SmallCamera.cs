/*
 * Drives an inset camera that follows a target transform. Start picks the level's CamTag object
 * from Har.currentLvl and places a square viewport in the upper left of the screen. Update aims
 * the camera at the target and eases its X and Z toward an offset of 6 units. While Har.GameState
 * is 0, the static CamOff flag switches the camera off and on. NewTarget, which SwimmigBread
 * reaches through SendMessageUpwards, retargets the camera to the duck nearest the bread.
 */
using System;
using UnityEngine;
[Serializable]
public class SmallCamera : MonoBehaviour
{
    private GameObject SmallCam;

    private Camera SmallCamC;

    private Transform SmallCamT;

    private Rect RenderRect;

    private float distToTagdet;

    private GameObject camTargetO;

    private Transform camTarget;

    [NonSerialized]
    public static bool CamOff;

    public SmallCamera()
    {
        this.distToTagdet = 100f;
    }

    public virtual void Start()
    {
        // Levels 0 to 5 map to CamTag1 through CamTag6, and the chosen object must exist in the
        // scene because its transform is read at once.
        if (Har.currentLvl == 0)
        {
            camTargetO = GameObject.Find("CamTag1");
            camTarget = camTargetO.transform;
        }
        if (Har.currentLvl == 1)
        {
            camTargetO = GameObject.Find("CamTag2");
            camTarget = camTargetO.transform;
        }
        if (Har.currentLvl == 2)
        {
            camTargetO = GameObject.Find("CamTag3");
            camTarget = camTargetO.transform;
        }
        if (Har.currentLvl == 3)
        {
            camTargetO = GameObject.Find("CamTag4");
            camTarget = camTargetO.transform;
        }
        if (Har.currentLvl == 4)
        {
            camTargetO = GameObject.Find("CamTag5");
            camTarget = camTargetO.transform;
        }
        if (Har.currentLvl == 5)
        {
            camTargetO = GameObject.Find("CamTag6");
            camTarget = camTargetO.transform;
        }
        SmallCam = this.gameObject;
        SmallCamC = (Camera)SmallCam.GetComponent(typeof(Camera));
        SmallCamT = SmallCam.transform;
        // Both sides of the viewport come from the screen height, so it stays square: on a
        // 1920x1080 screen it starts at x 19.2, y 464.4, is 594 pixels wide and reaches 1058.4
        // pixels up.
        RenderRect = new Rect(Screen.width * 0.01f, Screen.height * 0.43f, Screen.height * 0.55f, Screen.height * 0.55f);
        SmallCamC.pixelRect = RenderRect;
    }

    public virtual void Update()
    {
        if (Har.GameState == 0)
        {
            if (!CamOff)
            {
                SmallCamC.enabled = true;
            }
            if (CamOff == true)
            {
                SmallCamC.enabled = false;
            }
        }
        if (Har.GameState == 1)
        {
            // Deactivating the whole object also stops this Update from running on later frames.
            SmallCam.SetActive(false);
        }
        // Aims one unit above the target's pivot rather than at the pivot itself.
        SmallCamT.LookAt(new Vector3(camTarget.position.x, camTarget.position.y + 1f, camTarget.position.z));
        if (SmallCamT.position.x != camTarget.position.x)
        {
            // Lerp with 5*deltaTime closes that fraction of the remaining gap each frame, about 8%
            // at 60 fps, so the camera approaches target x + 6 gradually rather than snapping to
            // it.
            float newX = Mathf.Lerp(SmallCamT.position.x, camTarget.position.x + 6f, 5f * Time.deltaTime);
            Vector3 position = SmallCamT.position;
            position.x = newX;
            SmallCamT.position = position;
        }
        if (SmallCamT.position.z != camTarget.position.z)
        {
            float newZ = Mathf.Lerp(SmallCamT.position.z, camTarget.position.z + 6f, 5f * Time.deltaTime);
            Vector3 position2 = SmallCamT.position;
            position2.z = newZ;
            SmallCamT.position = position2;
        }
    }

    public virtual void NewTarget(Transform CamTarget)
    {
        this.camTarget = CamTarget;
    }
}
