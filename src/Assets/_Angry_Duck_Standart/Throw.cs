/*
 * Fires copies of a Rigidbody prefab forward from the Player object when another script sets the
 * static ThrowB flag. It allows ItemsToThrow shots, with DelayToNextThrow frames between them.
 * Each shot hides one of the indicator objects Nar_1 to Nar_7, in that order. Once the stock is
 * empty, the next accepted request refills it and shows all seven indicators again. Depending on
 * Har.currentLvl, the refill takes 150 or 250 points from Har.currentPoints, or nothing on level
 * 5.
 */
using System;
using UnityEngine;
[Serializable]
public class Throw : MonoBehaviour
{
    public Rigidbody ItemToThrow;

    public int ItemsToThrow;

    public int DelayToNextThrow;

    private GameObject Player;

    private Transform PlayerT;

    [NonSerialized]
    public static bool ThrowB;

    private int Delay;

    private int Intems;

    private GameObject Nar_1;

    private GameObject Nar_2;

    private GameObject Nar_3;

    private GameObject Nar_4;

    private GameObject Nar_5;

    private GameObject Nar_6;

    private GameObject Nar_7;

    public Throw()
    {
        ItemsToThrow = 7;
        DelayToNextThrow = 60;
    }

    public virtual void Start()
    {
        // Intems is the remaining count, and ItemsToThrow stays unchanged as the refill value.
        Intems = ItemsToThrow;
        Player = GameObject.Find("Player");
        PlayerT = Player.transform;
        Nar_1 = GameObject.Find("Nar_1");
        Nar_2 = GameObject.Find("Nar_2");
        Nar_3 = GameObject.Find("Nar_3");
        Nar_4 = GameObject.Find("Nar_4");
        Nar_5 = GameObject.Find("Nar_5");
        Nar_6 = GameObject.Find("Nar_6");
        Nar_7 = GameObject.Find("Nar_7");
    }

    public virtual void Update()
    {
        // Clearing ThrowB during the cooldown discards requests made then instead of holding them
        // until the delay ends.
        if (Delay != 0)
        {
            Delay--;
            ThrowB = false;
        }
        if (ThrowB == true && Intems != 0 && Delay == 0)
        {
            ThrowB = false;
            Intems--;
            Delay = DelayToNextThrow;
            Rigidbody rigidbody = (Rigidbody)UnityEngine.Object.Instantiate(ItemToThrow, PlayerT.position, PlayerT.rotation);
            // Sets a speed of 30 units per second along the player's forward axis, converted from
            // local to world space.
            rigidbody.velocity = PlayerT.TransformDirection(new Vector3(0f, 0f, 30f));
            // These checks assume ItemsToThrow is 7: the first throw leaves 6 and hides Nar_1, and
            // the seventh leaves 0 and hides Nar_7.
            if (Intems == 6)
            {
                Nar_1.SetActive(false);
            }
            if (Intems == 5)
            {
                Nar_2.SetActive(false);
            }
            if (Intems == 4)
            {
                Nar_3.SetActive(false);
            }
            if (Intems == 3)
            {
                Nar_4.SetActive(false);
            }
            if (Intems == 2)
            {
                Nar_5.SetActive(false);
            }
            if (Intems == 1)
            {
                Nar_6.SetActive(false);
            }
            if (Intems == 0)
            {
                Nar_7.SetActive(false);
            }
        }
        // Reaching the refill needs ThrowB still set with an empty stock and no delay; a shot that
        // empties the stock also sets Delay, so the refill never happens in the same frame as that
        // shot.
        if (ThrowB != true || Intems != 0 || Delay != 0)
        {
            return;
        }
        // The refill branches differ only in cost: level 0 costs 150 points, levels 1 to 4 cost
        // 250 and level 5 is free. Any other level matches no branch, so the stock stays empty.
        if (Har.currentLvl == 0)
        {
            Har.currentPoints -= 150;
            ThrowB = false;
            Intems = ItemsToThrow;
            Delay = DelayToNextThrow;
            Nar_1.SetActive(true);
            Nar_2.SetActive(true);
            Nar_3.SetActive(true);
            Nar_4.SetActive(true);
            Nar_5.SetActive(true);
            Nar_6.SetActive(true);
            Nar_7.SetActive(true);
        }
        if (Har.currentLvl == 5)
        {
            ThrowB = false;
            Intems = ItemsToThrow;
            Delay = DelayToNextThrow;
            Nar_1.SetActive(true);
            Nar_2.SetActive(true);
            Nar_3.SetActive(true);
            Nar_4.SetActive(true);
            Nar_5.SetActive(true);
            Nar_6.SetActive(true);
            Nar_7.SetActive(true);
        }
        if (Har.currentLvl == 1 || Har.currentLvl == 2 || Har.currentLvl == 3 || Har.currentLvl == 4)
        {
            Har.currentPoints -= 250;
            ThrowB = false;
            Intems = ItemsToThrow;
            Delay = DelayToNextThrow;
            Nar_1.SetActive(true);
            Nar_2.SetActive(true);
            Nar_3.SetActive(true);
            Nar_4.SetActive(true);
            Nar_5.SetActive(true);
            Nar_6.SetActive(true);
            Nar_7.SetActive(true);
        }
    }
}
