/*
 * Handles a car reaching a parking trigger. It freezes the car, snaps it to a fixed spot and hides
 * the controls, map and traffic for four seconds while a sibling object walks forward, then
 * restores everything. A trigger named ParkingDrop also ends the mission with MissionCompleted
 * after those four seconds, and one named Parking adds 80 to the timer. Siblings under the parent
 * and children of the car root are reached by fixed child indices, so both hierarchies must keep
 * that order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ParkingManager : MonoBehaviour
{

    Transform[] people;
    public GameObject Hud;

    bool _Move_People;
    int j;
    GameObject vcol;

    GameObject Control;

    public GameObject Map;
    Rigidbody rig_Body;
    public GameObject Traffic;
    float t = 50f;

    /// <summary>
    /// These flags make Update move sibling 2 forward at one unit per second.
    /// </summary>
    bool pickup_check,drope_check;
    TimeScript TimeIncrement;

    // Use this for initialization
    void Start()
    {
        Control = GameObject.FindGameObjectWithTag("control");
        TimeIncrement = FindObjectOfType<TimeScript>();
        PlayerPrefs.SetInt("Earning", 500);
        j = 1;
    }
    // Update is called once per frame
    void Update()
    {
        if (pickup_check)
        {
            transform.parent.GetChild(2).Translate(Vector3.forward * Time.deltaTime);
        }
        if (drope_check)
        {
            transform.parent.GetChild(2).Translate(Vector3.forward * Time.deltaTime);
        }
       
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Underside")
        {
            // The car is kept so Auto_Resume can reach the same car after the delay.
            vcol = col.gameObject;
            // Turning off its own box collider stops the trigger from firing again for this car.
            GetComponent<BoxCollider>().enabled = false;
            PlayerPrefs.SetFloat("race", 0);
            // Two levels up from the Underside collider is the car root. Making it kinematic stops
            // physics from pushing the car while it is repositioned.
            col.transform.parent.parent.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            transform.parent.GetChild(1).gameObject.SetActive(false);
            transform.parent.GetChild(2).gameObject.SetActive(true);
            col.transform.parent.parent.GetChild(7).gameObject.SetActive(true);
            col.transform.parent.parent.GetChild(2).gameObject.SetActive(true);
            col.transform.parent.parent.GetChild(9).gameObject.SetActive(false);
            Hud.transform.GetChild(17).gameObject.SetActive(true);
            // The car snaps to the position and rotation of sibling 5.
            col.transform.parent.parent.position = transform.parent.GetChild(5).position;
            col.transform.parent.parent.rotation = transform.parent.GetChild(5).rotation;
            rig_Body = col.transform.parent.parent.gameObject.GetComponent<Rigidbody>();
            transform.parent.GetChild(0).gameObject.SetActive(true);
            
            Control.SetActive(false);
            Hud.GetComponent<Rotation>().enabled = false;
            Map.SetActive(false);
            Traffic.SetActive(false);
            // Runs for both trigger names, so the car is always released four seconds later.
            StartCoroutine("Auto_Resume");
            if (transform.name == "ParkingDrop")
            {
                drope_check = true;
                StartCoroutine("Complete");
                transform.parent.GetChild(0).gameObject.SetActive(true);
                for (int i = 0; i < transform.childCount; i++)
                {
                    transform.GetChild(i).gameObject.SetActive(false);
                }
            }
            else if (transform.name == "Parking")
            {
                pickup_check = true;
                // Adds 80 to the shared timer on TimeScript.
                TimeIncrement.time = TimeIncrement.time + 80;
                for (int i = 0; i < transform.childCount; i++)
                {
                    transform.GetChild(i).gameObject.SetActive(false);
                }
            }
            _Move_People = true;

        }

        // Objects tagged People are hidden on contact.
        if (col.tag == "People")
        {
            col.gameObject.SetActive(false);
        }
    }
    IEnumerator Auto_Resume()
    {
        yield return new WaitForSeconds(4);
        Control.SetActive(true);
        // Adds 500 each stop. A missing key reads 0, so the first stop gives 500, and a stored
        // 1000 becomes 1500.
        PlayerPrefs.SetInt("TotalEarning", PlayerPrefs.GetInt("TotalEarning") + 500);
        PlayerPrefs.SetInt("Earning", 500);
        // rig_Body and vcol were set in OnTriggerEnter before this coroutine began.
        rig_Body.isKinematic = false;
        transform.parent.GetChild(2).gameObject.SetActive(false);
        vcol.transform.parent.parent.GetChild(9).gameObject.SetActive(true);
        Hud.transform.GetChild(17).gameObject.SetActive(false);
        transform.parent.GetChild(1).gameObject.SetActive(false);
        vcol.transform.parent.parent.GetChild(6).gameObject.SetActive(true);
        vcol.transform.parent.parent.GetChild(7).gameObject.SetActive(false);
        transform.parent.GetChild(0).gameObject.SetActive(false);
        transform.parent.GetChild(1).gameObject.SetActive(false);
        FindObjectOfType<GameManager>().Set_Drop_Stop();
        Hud.GetComponent<Rotation>().enabled = true;
        Map.SetActive(true);
        Traffic.SetActive(true);
        // Only the pickup flag is cleared. After a drop, Complete leaves the scene at the same
        // moment.
        pickup_check = false;
        StopCoroutine("Auto_Resume");
    }
    IEnumerator Complete()
    {
        // Waits the same four seconds as Auto_Resume before showing the GameOver scene.
        yield return new WaitForSeconds(4);
        PlayerPrefs.SetString("GameOver", "MissionCompleted");
        Application.LoadLevelAsync("GameOver");
        StopCoroutine("Complete");
    }
}
