/*
 * MonoBehaviour with an empty Start, so adding it has no effect.
 */
using UnityEngine;

public class MTest : MonoBehaviour
{
    void Start()
    {

    }

}
