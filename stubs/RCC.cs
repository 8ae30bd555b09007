// Stand-in for the outside vehicle package's camera and car controller, not the package itself:
// only the members the scripts use. Nothing drives or follows.
using UnityEngine;

public class RCC_Camera : MonoBehaviour
{
    public Transform playerCar;
}

public class RCC_CarControllerV3 : MonoBehaviour { }
