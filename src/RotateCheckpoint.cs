/*
 * Spins the object every frame about one local axis by rotateSpeed degrees. If several flags are
 * set, X wins over Y and Y wins over Z.
 */
using UnityEngine;

public class RotateCheckpoint : MonoBehaviour
{
    public bool rotateX;
    public bool rotateY;
    public bool rotateZ;

    public float rotateSpeed = 2;


    void Start()
    {

    }

    void Update()
    {
        rotateMethod();
    }

    /// <summary>
    /// The step is per frame and not scaled by Time.deltaTime: a speed of 2 at 60 frames per second
    /// turns 120 degrees per second.
    /// </summary>
    private void rotateMethod()
    {
        if (rotateX)
        {
            transform.Rotate(rotateSpeed, 0, 0);
        }
        else if (rotateY)
        {
            transform.Rotate(0, rotateSpeed, 0);
        }
        else if (rotateZ)
        {
            transform.Rotate(0, 0, rotateSpeed);
        }

    }
}
