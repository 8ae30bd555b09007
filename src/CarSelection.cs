/*
 * Puts one of three texture pairs on the quad and biker renderers, chosen once in Start by
 * carNumber.
 */
using UnityEngine;

public class CarSelection : MonoBehaviour
{
    public Texture quad1, biker1, quad2, biker2, quad3, biker3;
    public GameObject quad, biker;

    public int carNumber;



    void Start()
    {
        selectCars();
    }

    void Update()
    {

    }

    /// <summary>
    /// carNumber 1, 2 or 3 picks the matching quadN and bikerN pair; any other value leaves both
    /// materials unchanged. Reading Renderer.material gives each object its own material instance,
    /// so other users of that material keep their texture.
    /// </summary>
    void selectCars()
    {
        if (carNumber == 1)
        {
            quad.GetComponent<Renderer>().material.mainTexture = quad1;
            biker.GetComponent<Renderer>().material.mainTexture = biker1;
        }
        else if (carNumber == 2)
        {
            quad.GetComponent<Renderer>().material.mainTexture = quad2;
            biker.GetComponent<Renderer>().material.mainTexture = biker2;
        }
        else if (carNumber == 3)
        {
            quad.GetComponent<Renderer>().material.mainTexture = quad3;
            biker.GetComponent<Renderer>().material.mainTexture = biker3;
        }
    }
}
