/*
 * Each frame, reads the horizontal input axis, turns the character to face left (y = 180) or right
 * (y = 0), and sets the Animator's "Forward" float to the axis magnitude.
 */
using UnityEngine;

public class CharacterMotion : MonoBehaviour
{
    private Animator animator;
    void Start()
    {
        animator = GetComponent<Animator>();
    }

    void Update()
    {
        float hor = Input.GetAxis("Horizontal");
        Vector3 euler = transform.localEulerAngles;
        // At exactly zero neither branch runs, so the character keeps its last facing.
        if (hor < 0)
        {
            euler.y = 180;
        }
        else if (hor > 0)
        {
            euler.y = 0;
        }
        transform.localRotation = Quaternion.Euler(euler);
        animator.SetFloat("Forward", Mathf.Abs(hor));
    }
}
