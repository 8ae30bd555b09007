/*
 * Sets up the start of the level given by MainMenu.levelNo: which vehicle the player drives, which
 * camera and control canvas are live, where the other vehicles wait, and the truck-slider and
 * plane-door animator values. Start publishes Instance and calls PlayerSpawn. PlayerSpawn switches
 * off all three cameras and canvases, then runs the branch for levels 1 to 10. Parked vehicles are
 * copied onto marker transforms and frozen. Some levels hand over through a coroutine that shows
 * truckInnerCam, or holds the plane kinematic, for 4 seconds. Any other level number leaves every
 * camera and canvas off.
 */
using UnityEngine;
using System.Collections;

public class PlayerSpawnsPoint : MonoBehaviour
{
    /// <summary>
    /// Vehicles shared by all levels. Each branch activates, places or freezes only the ones its
    /// level uses; the rest keep their scene state.
    /// </summary>
    public GameObject Car1, quadBike, Biker, LoaderTruck, Trailer, Trailer2, Jahaaz;

    [Header("  ")]
    public GameObject[] spawnPoints;

    [Header("  ")]
    [Header("  ")]
    public RCC_Camera myRccCam;
    public GameObject BikeCam, MainCam, PlaneCam;
    public GameObject truckInnerCam;
    public GameObject RccCanvas, BikeCanvas, PlaneCanvas;
    /// <summary>
    /// Marker objects. Their position and rotation are copied onto vehicles and never changed.
    /// </summary>
    public GameObject posCar1_onTruck, QuadPos_onTruck, BikerPoint_OnTruck;
    public GameObject truckPointOnPlane, jahaazPoint;
    public GameObject truckPoint_2ndCity, planePoint2ndTo1st;
    /// <summary>
    /// This script writes only the integer parameters "slide" and "planeDoor", with values 1 or 2.
    /// </summary>
    public Animator Slider_of_Truck, Door_Of_Plane;

    public GameObject planeGateCollider;
    /// <summary>
    /// Levels 5 and 10 enable one of these two and disable the other.
    /// </summary>
    public CheckPointController obj1;
    public CheckPointController1 obj2;

    /// <summary>
    /// Levels 1 to 5 each switch on the one object from this set that goes with their setup; levels
    /// 6 to 10 switch none on.
    /// </summary>
    public GameObject carLights, quadLight, bikeLights, truckLights, jahaz_Barish;

    /// <summary>
    /// Assigned in Start, not Awake. Other scripts that read it before this component's Start has
    /// run see null or an earlier value.
    /// </summary>
    public static PlayerSpawnsPoint Instance;

    private void Awake()
    {
    }

    void Start()
    {
        Instance = this;
        PlayerSpawn();
    }

    void Update()
    {
    }

    /// <summary>
    /// Runs one branch per call, chosen by MainMenu.levelNo at the time of the call.
    /// </summary>
    public void PlayerSpawn()
    {
        // Everything is switched off first, so each branch only has to switch on its own camera
        // and canvas.
        MainCam.SetActive(false);
        BikeCam.SetActive(false);
        PlaneCam.SetActive(false);

        RccCanvas.SetActive(false);
        BikeCanvas.SetActive(false);
        PlaneCanvas.SetActive(false);

        // Level 1: the player drives Car1 with MainCam and the RCC canvas.
        if (MainMenu.levelNo == 1)
        {
            carLights.SetActive(true);
            Slider_of_Truck.SetInteger("slide", 1);
            MainCam.SetActive(true);
            Car1.SetActive(true);
            myRccCam.playerCar = Car1.transform;
            RccCanvas.SetActive(true);

        }
        else if (MainMenu.levelNo == 2)
        {
            Slider_of_Truck.SetInteger("slide", 1);
            quadLight.SetActive(true);

            MainCam.SetActive(true);
            quadBike.SetActive(true);
            myRccCam.playerCar = quadBike.transform;
            RccCanvas.SetActive(true);

            // Car1 waits on the truck. Its controller is off and its Rigidbody kinematic, so
            // neither input nor physics moves it off the marker.
            Car1.transform.position = posCar1_onTruck.transform.position;
            Car1.transform.rotation = posCar1_onTruck.transform.rotation;
            Car1.GetComponent<RCC_CarControllerV3>().enabled = false;
            Car1.GetComponent<Rigidbody>().isKinematic = true;
            Car1.SetActive(true);
        }

        else if (MainMenu.levelNo == 3)
        {
            // Level 3: the player rides Biker with BikeCam and BikeCanvas, so myRccCam is not
            // retargeted. The quad and the car both wait frozen on the truck.
            Slider_of_Truck.SetInteger("slide", 1);
            bikeLights.SetActive(true);

            BikeCam.SetActive(true);
            BikeCanvas.SetActive(true);
            Biker.SetActive(true);

            quadBike.transform.position = QuadPos_onTruck.transform.position;
            quadBike.transform.rotation = QuadPos_onTruck.transform.rotation;
            quadBike.GetComponent<RCC_CarControllerV3>().enabled = false;
            quadBike.GetComponent<Rigidbody>().isKinematic = true;
            quadBike.SetActive(true);

            Car1.transform.position = posCar1_onTruck.transform.position;
            Car1.transform.rotation = posCar1_onTruck.transform.rotation;
            Car1.GetComponent<RCC_CarControllerV3>().enabled = false;
            Car1.GetComponent<Rigidbody>().isKinematic = true;
            Car1.SetActive(true);
        }

        else if (MainMenu.levelNo == 4)
        {
            // Level 4: the player drives LoaderTruck. The three other vehicles are placed on their
            // truck markers and then attached to Trailer.
            truckLights.SetActive(true);

            MainCam.SetActive(true);
            LoaderTruck.SetActive(true);
            LoaderTruck.GetComponent<RCC_CarControllerV3>().enabled = true;
            myRccCam.playerCar = LoaderTruck.transform;
            RccCanvas.SetActive(true);

            Door_Of_Plane.SetInteger("planeDoor", 1);

            quadBike.transform.position = QuadPos_onTruck.transform.position;
            quadBike.transform.rotation = QuadPos_onTruck.transform.rotation;
            quadBike.GetComponent<RCC_CarControllerV3>().enabled = false;
            quadBike.SetActive(true);

            Car1.transform.position = posCar1_onTruck.transform.position;
            Car1.transform.rotation = posCar1_onTruck.transform.rotation;
            Car1.GetComponent<RCC_CarControllerV3>().enabled = false;
            Car1.SetActive(true);

            Biker.transform.position = BikerPoint_OnTruck.transform.position;
            Biker.transform.rotation = BikerPoint_OnTruck.transform.rotation;
            Biker.SetActive(true);

            // Parenting to Trailer makes the vehicle follow the trailer. Destroying its Rigidbody
            // stops physics from simulating it on its own; Unity carries out the Destroy after the
            // current frame's update.
            Biker.transform.SetParent(Trailer.transform);
            Destroy(Biker.GetComponent<Rigidbody>());

            Car1.transform.SetParent(Trailer.transform);
            Destroy(Car1.GetComponent<Rigidbody>());

            quadBike.transform.SetParent(Trailer.transform);
            Destroy(quadBike.GetComponent<Rigidbody>());


            // Level 4 is the only level that sets slide to 2; the other levels that touch it set
            // 1.
            Slider_of_Truck.SetInteger("slide", 2);
        }

        else if (MainMenu.levelNo == 5)
        {
            // Level 5: the player controls Jahaaz with PlaneCam and PlaneCanvas, with obj1 enabled
            // and obj2 disabled. Making the Rigidbody non-kinematic lets physics move the plane.
            jahaz_Barish.SetActive(true);

            PlaneCam.SetActive(true);
            PlaneCanvas.SetActive(true);

            obj1.enabled = true;
            obj2.enabled = false;

            Door_Of_Plane.SetInteger("planeDoor", 2);

            Jahaaz.GetComponent<Rigidbody>().isKinematic = false;
        }

        else if (MainMenu.levelNo == 6)
        {
            // Level 6: the plane is parked kinematic at jahaazPoint. The player drives the truck
            // from truckPointOnPlane with physics on, and planeGateCollider is switched off.
            Jahaaz.transform.position = jahaazPoint.transform.position;
            Jahaaz.transform.rotation = jahaazPoint.transform.rotation;
            Jahaaz.SetActive(true);
            Door_Of_Plane.SetInteger("planeDoor", 1);
            Jahaaz.GetComponent<Rigidbody>().isKinematic = true;

            LoaderTruck.transform.position = truckPointOnPlane.transform.position;
            LoaderTruck.transform.rotation = truckPointOnPlane.transform.rotation;
            LoaderTruck.GetComponent<RCC_CarControllerV3>().enabled = true;
            LoaderTruck.GetComponent<Rigidbody>().isKinematic = false;

            MainCam.SetActive(true);
            PlaneCam.SetActive(false);
            myRccCam.playerCar = LoaderTruck.transform;
            planeGateCollider.SetActive(false);
            RccCanvas.SetActive(true);

            quadBike.transform.position = QuadPos_onTruck.transform.position;
            quadBike.transform.rotation = QuadPos_onTruck.transform.rotation;
            quadBike.GetComponent<RCC_CarControllerV3>().enabled = false;
            quadBike.SetActive(true);

            Car1.transform.position = posCar1_onTruck.transform.position;
            Car1.transform.rotation = posCar1_onTruck.transform.rotation;
            Car1.GetComponent<RCC_CarControllerV3>().enabled = false;
            Car1.SetActive(true);

            Biker.transform.position = BikerPoint_OnTruck.transform.position;
            Biker.transform.rotation = BikerPoint_OnTruck.transform.rotation;
            Biker.SetActive(true);

            Biker.transform.SetParent(Trailer.transform);
            Destroy(Biker.GetComponent<Rigidbody>());

            Car1.transform.SetParent(Trailer.transform);
            Destroy(Car1.GetComponent<Rigidbody>());

            quadBike.transform.SetParent(Trailer.transform);
            Destroy(quadBike.GetComponent<Rigidbody>());

        }

        else if (MainMenu.levelNo == 7)
        {
            // Levels 7 to 9 start the same way: the plane is hidden, and the truck and Trailer2
            // sit frozen at truckPoint_2ndCity. The player then leaves the truck on a different
            // vehicle.
            Jahaaz.SetActive(false);
            LoaderTruck.transform.position = truckPoint_2ndCity.transform.position;
            LoaderTruck.transform.rotation = truckPoint_2ndCity.transform.rotation;
            LoaderTruck.GetComponent<RCC_CarControllerV3>().enabled = false;
            LoaderTruck.GetComponent<Rigidbody>().isKinematic = true;

            Trailer2.GetComponent<Rigidbody>().isKinematic = true;
            Slider_of_Truck.SetInteger("slide", 1);

            MainCam.SetActive(false);
            PlaneCam.SetActive(false);

            // BikeCam comes on only after loadBikeCam's 4 seconds of truckInnerCam; BikeCanvas is
            // live from the start.
            StartCoroutine(loadBikeCam());

            BikeCanvas.SetActive(true);
            quadBike.transform.position = QuadPos_onTruck.transform.position;
            quadBike.transform.rotation = QuadPos_onTruck.transform.rotation;
            quadBike.GetComponent<RCC_CarControllerV3>().enabled = false;
            quadBike.SetActive(true);

            Car1.transform.position = posCar1_onTruck.transform.position;
            Car1.transform.rotation = posCar1_onTruck.transform.rotation;
            Car1.GetComponent<RCC_CarControllerV3>().enabled = false;
            Car1.SetActive(true);

            // Unlike the car and the quad, Biker is not parented to Trailer and keeps its
            // Rigidbody, so physics acts on it at the marker.
            Biker.transform.position = BikerPoint_OnTruck.transform.position;
            Biker.transform.rotation = BikerPoint_OnTruck.transform.rotation;
            Biker.SetActive(true);
            Car1.transform.SetParent(Trailer.transform);
            Destroy(Car1.GetComponent<Rigidbody>());

            quadBike.transform.SetParent(Trailer.transform);
            Destroy(quadBike.GetComponent<Rigidbody>());
        }

        else if (MainMenu.levelNo == 8)
        {
            Jahaaz.SetActive(false);
            LoaderTruck.transform.position = truckPoint_2ndCity.transform.position;
            LoaderTruck.transform.rotation = truckPoint_2ndCity.transform.rotation;
            LoaderTruck.GetComponent<RCC_CarControllerV3>().enabled = false;
            LoaderTruck.GetComponent<Rigidbody>().isKinematic = true;

            Trailer2.GetComponent<Rigidbody>().isKinematic = true;
            Slider_of_Truck.SetInteger("slide", 1);

            PlaneCam.SetActive(false);

            // The follow target is set now, so MainCam already tracks the quad when loadRccCam
            // turns it on 4 seconds later.
            myRccCam.playerCar = quadBike.transform;
            StartCoroutine(loadRccCam());

            RccCanvas.SetActive(true);

            quadBike.transform.position = QuadPos_onTruck.transform.position;
            quadBike.transform.rotation = QuadPos_onTruck.transform.rotation;
            // The quad's controller is on and it keeps its Rigidbody, so it can drive off the
            // truck; only Car1 stays parented.
            quadBike.GetComponent<RCC_CarControllerV3>().enabled = true;
            quadBike.SetActive(true);

            Car1.transform.position = posCar1_onTruck.transform.position;
            Car1.transform.rotation = posCar1_onTruck.transform.rotation;
            Car1.GetComponent<RCC_CarControllerV3>().enabled = false;
            Car1.SetActive(true);

            Car1.transform.SetParent(Trailer.transform);
            Destroy(Car1.GetComponent<Rigidbody>());

        }

        else if (MainMenu.levelNo == 9)
        {
            // Level 9: starts like level 8, but the player drives Car1 from its truck marker, and
            // the quad and Biker are not placed.
            Jahaaz.SetActive(false);
            LoaderTruck.transform.position = truckPoint_2ndCity.transform.position;
            LoaderTruck.transform.rotation = truckPoint_2ndCity.transform.rotation;
            LoaderTruck.GetComponent<RCC_CarControllerV3>().enabled = false;
            LoaderTruck.GetComponent<Rigidbody>().isKinematic = true;

            Trailer2.GetComponent<Rigidbody>().isKinematic = true;
            Slider_of_Truck.SetInteger("slide", 1);

            PlaneCam.SetActive(false);

            myRccCam.playerCar = Car1.transform;
            StartCoroutine(loadRccCam());

            RccCanvas.SetActive(true);

            Car1.transform.position = posCar1_onTruck.transform.position;
            Car1.transform.rotation = posCar1_onTruck.transform.rotation;
            Car1.GetComponent<RCC_CarControllerV3>().enabled = true;
            Car1.SetActive(true);
        }


        else if (MainMenu.levelNo == 10)
        {
            // Level 10: the plane starts at planePoint2ndTo1st with obj2 enabled instead of obj1.
            PlaneCam.SetActive(true);
            PlaneCanvas.SetActive(true);

            Jahaaz.transform.position = planePoint2ndTo1st.transform.position;
            Jahaaz.transform.rotation = planePoint2ndTo1st.transform.rotation;

            obj1.enabled = false;
            obj2.enabled = true;

            Door_Of_Plane.SetInteger("planeDoor", 2);

            Jahaaz.SetActive(true);

            // loadJahaaz keeps the plane kinematic for its first 4 seconds.
            StartCoroutine(loadJahaaz());
        }
    }

    /// <summary>
    /// Shows truckInnerCam for 4 seconds of scaled time, then switches to BikeCam; only level 7
    /// uses it.
    /// </summary>
    IEnumerator loadBikeCam()
    {
        truckInnerCam.SetActive(true);
        BikeCam.SetActive(false);
        yield return new WaitForSeconds(4);
        truckInnerCam.SetActive(false);
        BikeCam.SetActive(true);
    }

    /// <summary>
    /// Same handover as loadBikeCam but ends on MainCam; levels 8 and 9 use it.
    /// </summary>
    IEnumerator loadRccCam()
    {
        truckInnerCam.SetActive(true);
        MainCam.SetActive(false);
        yield return new WaitForSeconds(4);
        truckInnerCam.SetActive(false);
        MainCam.SetActive(true);

    }

    /// <summary>
    /// Holds the plane still for 4 seconds, then lets physics move it.
    /// </summary>
    IEnumerator loadJahaaz()
    {
        Jahaaz.GetComponent<Rigidbody>().isKinematic = true;
        yield return new WaitForSeconds(4f);
        Jahaaz.GetComponent<Rigidbody>().isKinematic = false;
    }


}
