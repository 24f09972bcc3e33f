/*
 * Exposes its reLivePos child, found in Awake, as a respawn point, or null if that child is
 * absent.
 */
using UnityEngine;

public class NormalObject : MonoBehaviour
{
    private Transform reLivePos;
    void Awake()
    {
        reLivePos = transform.Find("reLivePos");
    }

    void Start()
    {

    }
    public Transform GetRelivePos()
    {
        return reLivePos;
    }
}
