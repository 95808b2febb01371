// Stand-in for the iTween animation plug-in: a punch ends where it began, so the transform is left
// as it is.
using System.Collections;
using UnityEngine;

public class iTween
{
    public static void PunchScale(GameObject target, Hashtable args) { }

    public static void PunchRotation(GameObject target, Hashtable args) { }
}
