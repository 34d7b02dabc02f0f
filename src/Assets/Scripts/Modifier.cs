/*
 * Data-only component: a title string and five float fields.
 */
using UnityEngine;

public class Modifier : MonoBehaviour
{
    public string title;
    public float damageAMP;
    public float speedAMP;
    public float rangeAMP;
    public float knockBackAMP;
    public float cleaveAMP;
}
