using UnityEngine;

public class DeviceOrientation : MonoBehaviour {

    //GameObject
    private GameObject Device;
    //Used to Store Device Tilt
    private float orientation;
    public static float verticalorientaion;
    //bool used to know if player has set device
    private bool isset;
    //Filter Size for Averaging Out of Accelerometer Values
    private int sizeFilter;
    //Filter Array that Stores Values of Acceleration to average them out
    private Vector3[] filter;
    //Sum of Filter Values
    private Vector3 filterSum;
    //Position of Filter
    private int posFilter;
    //Quantity of Samples
    private int qSamples;

    void Start()
    {
        sizeFilter = 15;
        filterSum = Vector3.zero;
        posFilter = 0;
        qSamples = 0;
        //To find Device GameObject
        Device = GameObject.FindWithTag("device");
    }

    void Update()
    {
        try
        { // Calibrates Device based on gravity if the player has not set their own orientation
            // Until set() is called, orientation follows the live y tilt; afterwards it stays at
            // the last value read.
            if (!isset)
            {
                orientation = Input.acceleration.y;
            }

            Vector3 dir = -MoveAverage(Input.acceleration.normalized);
            //To avoid unwanted roll
            dir.x = 0;

            Device.transform.forward = -dir.normalized;
        }
        
        catch
        {

        }
    }
    //To average out the Accelerometer Values
    Vector3 MoveAverage(Vector3 sample)
    {
        // Allocated on the first sample only; qSamples is never zero again after that.
        if (qSamples == 0)
        {

            filter = new Vector3[sizeFilter];
        }

        // Removes the sample about to be overwritten; slots stay zero until the buffer wraps after
        // 15 samples.
        filterSum += sample - filter[posFilter];
    
        filter[posFilter++] = sample;

        // qSamples climbs to 15 and stays there, so early averages divide by the samples seen,
        // e.g. three samples give sum/3.
        if (posFilter > qSamples)
        {
            qSamples = posFilter;
        }

        posFilter = posFilter % sizeFilter;

        return (filterSum / qSamples);
    }
    //Used to Set Tilt based on who is carrying the device
    public void set()
    {
        isset = true;
        // Static so ChangeScene can read it after this scene unloads.
        verticalorientaion = orientation;
    }
}
