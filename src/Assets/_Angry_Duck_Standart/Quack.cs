/*
 * Plays one of two quack sounds when another script sets the static QuackB flag, with a 30-frame
 * cooldown between plays. Start caches the AudioSources found on the objects named Quack_1 and
 * Quack_2, and Update counts the cooldown down and consumes the flag.
 */
using System;
using UnityEngine;
[Serializable]
public class Quack : MonoBehaviour
{
    private GameObject Sound_1;

    private GameObject Sound_2;

    public AudioSource Sound_1S;

    public AudioSource Sound_2S;

    private int random;

    private int dalayQ;

    [NonSerialized]
    public static bool QuackB;

    public virtual void Start()
    {
        this.Sound_1 = GameObject.Find("Quack_1");
        this.Sound_1S = (AudioSource)this.Sound_1.GetComponent(typeof(AudioSource));
        this.Sound_2 = GameObject.Find("Quack_2");
        this.Sound_2S = (AudioSource)this.Sound_2.GetComponent(typeof(AudioSource));
    }

    public virtual void Update()
    {
        if (dalayQ != 0)
        {
            dalayQ--;
        }
        // A request made during the cooldown stays pending, because QuackB is cleared only once
        // dalayQ has reached zero.
        if (!QuackB || dalayQ != 0)
        {
            return;
        }
        dalayQ = 30;
        QuackB = false;
        // Integer Range excludes the upper bound, so this yields 0, 1 or 2, and a 0 plays no sound
        // at all.
        random = UnityEngine.Random.Range(0, 3);
        switch (random)
        {
        case 1:
            this.Sound_1S.Play();
            break;
        case 2:
            this.Sound_2S.Play();
            break;
        }
    }
}
