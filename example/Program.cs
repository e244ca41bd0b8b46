// Plays the engine's part for one game, from the splash to the game-over advert: builds each scene
// the scripts ask for, steps frames, and acts as the player.
using System;
using System.Linq;
using ChartboostSDK;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static Host;

// One frame gives every behaviour in the splash scene its Start and first Update call, where it
// has them; NextScene then prints the scene asked for and clears every object.
Make("Splash").AddComponent<SplashManager>();
Frames(1);
NextScene();

// Stepping a frame before pressing lets the switch's Start run first; each press is followed by
// the volume and the saved "vol", both static and so kept across later scene changes.
SoundController sound = SoundSwitch();
Frames(1);
sound.OffButton();
Console.WriteLine($"sound off: volume {AudioListener.volume}, vol = {PlayerPrefs.GetInt("vol")}");
sound.OnButton();
Console.WriteLine($"sound on: volume {AudioListener.volume}, vol = {PlayerPrefs.GetInt("vol")}");
SceneManager.LoadScene("Garage"); // the menu's play button
NextScene();

MySelectionScript garage = Garage();
// The shop's saved records: what the bus costs and that it was bought.
PlayerPrefs.SetInt("CostBus", 1500);
PlayerPrefs.SetInt("Bus1", 1);
Frames(1);
garage.NextButton();
garage.Buy_Or_NotBough();
// Single throws unless exactly one of Taxi, Bus and Van is active, so this line also checks that
// the garage shows one vehicle.
string shown = garage.Container.transform.Cast<Transform>().Single(t => t.gameObject.activeSelf).name;
Console.WriteLine($"garage shows {shown}: price {garage.AutoPrice.text}, Next interactable {garage._Next.interactable}");
garage.Next();
Console.WriteLine($"Auto = {PlayerPrefs.GetInt("Auto")}");
NextScene();

LevelSelectionManager episodes = Episodes(3);
Frames(1);
Console.WriteLine($"UnlockedEpisodes = {PlayerPrefs.GetInt("UnlockedEpisodes")}, Episode1 interactable {episodes._Episode_Container.transform.GetChild(0).GetComponent<Button>().interactable}");
episodes.Load_Episode_Clicked("Episode1");
Console.WriteLine($"loading shown {episodes._Loading.activeSelf}, CurrentEpisode = {PlayerPrefs.GetInt("CurrentEpisode")}");
NextScene();

Level level = new Level();
// Four frames of the default 0.5 s are 2 s of game time, after which the clock label and the
// traffic car's position are printed.
Frames(4);
Console.WriteLine($"time {level.clock.TimeString.text}, traffic car at {level.trafficCar.transform.position}");
// Delivers the car underside's trigger entry to the pickup trigger; the next print shows the car
// and the clock one frame later.
Enter(level.parking, level.underside);
Frames(1);
Console.WriteLine($"pickup: car kinematic {level.car.GetComponent<Rigidbody>().isKinematic} at {level.car.transform.position}, controls {level.control.activeSelf}, time {level.clock.TimeString.text}");
// Eight frames of 0.5 s make the 4 seconds the next print names.
Frames(8);
Console.WriteLine($"4 s later: controls {level.control.activeSelf}, car kinematic {level.car.GetComponent<Rigidbody>().isKinematic}, TotalEarning = {PlayerPrefs.GetInt("TotalEarning")}, Earning = {PlayerPrefs.GetInt("Earning")}, drop-off stop shown {level.drop.activeSelf}");
// Enter only reaches the drop-off trigger if its stop, hidden when the level was built, has been
// shown since; otherwise nothing happens and GameOver stays empty.
Enter(level.parkingDrop, level.underside);
Frames(8);
Console.WriteLine($"GameOver = {PlayerPrefs.GetString("GameOver")}");
NextScene();

// The game-over scene holds only the advert script; the print adds up what the three network stubs
// counted over three frames.
Make("Adverts").AddComponent<AdsOnGameDOneOver>();
Frames(3);
Console.WriteLine($"adverts shown: {Advertisement.shown + InterstitialAd.shown + Chartboost.shown}");

public static class Host
{
    /// <summary>
    /// Giving a parent appends the new object as that parent's last child, so the order of Make
    /// calls fixes the indices GetChild relies on throughout this file.
    /// </summary>
    public static GameObject Make(string name, Transform parent = null, string tag = "Untagged")
    {
        GameObject made = new GameObject(name) { tag = tag };
        made.transform.parent = parent;
        return made;
    }

    // The menu's sound switch: child 0 shows sound on, child 1 sound off.
    public static SoundController SoundSwitch()
    {
        SoundController sound = Make("Sound").AddComponent<SoundController>();
        Make("Sound on", sound.transform).SetActive(false);
        Make("Sound off", sound.transform).SetActive(false);
        return sound;
    }

    // The garage's three vehicles, the taxi shown, with the price label and the Next button.
    public static MySelectionScript Garage()
    {
        MySelectionScript garage = Make("Garage").AddComponent<MySelectionScript>();
        garage.Container = Make("Vehicles");
        foreach (string vehicle in new[] { "Taxi", "Bus", "Van" })
            Make(vehicle, garage.Container.transform).SetActive(vehicle == "Taxi");
        garage.AutoPrice = Make("Price").AddComponent<Text>();
        garage._Next = Make("Next").AddComponent<Button>();
        return garage;
    }

    /// <summary>
    /// Builds buttons Episode1 to Episode{count} as children 0 to count-1 of one container, each
    /// starting not interactable because the stub's Button field defaults to false.
    /// </summary>
    public static LevelSelectionManager Episodes(int count)
    {
        LevelSelectionManager episodes = Make("Episodes").AddComponent<LevelSelectionManager>();
        episodes._Loading = Make("Loading");
        episodes._Loading.SetActive(false);
        episodes._Episode_Container = Make("Episode buttons");
        for (int i = 1; i <= count; i++)
            Make("Episode" + i, episodes._Episode_Container.transform).AddComponent<Button>();
        return episodes;
    }

    /// <summary>
    /// Each step advances every live behaviour by the same deltaTime; with the default 0.5 s,
    /// Frames(8) is 4 seconds of game time.
    /// </summary>
    public static void Frames(int count, float deltaTime = 0.5f)
    {
        for (int i = 0; i < count; i++)
            MonoBehaviour.Step(deltaTime);
    }

    // A trigger entry as physics delivers it: only to an active object whose collider is enabled.
    public static void Enter(GameObject target, Collider other)
    {
        // activeInHierarchy also checks every parent, so a trigger under a hidden stop gets
        // nothing; the target must carry a Collider, or GetComponent gives null and this check
        // throws.
        if (target.activeInHierarchy && target.GetComponent<Collider>().enabled)
            target.SendMessage("OnTriggerEnter", other);
    }

    public static void NextScene()
    {
        // PlayerPrefs, AudioListener.volume and the advert counters are static and survive the
        // clear, which is how saves carry from scene to scene; a scene that asked for nothing
        // prints an empty name.
        Console.WriteLine("scene asked for: " + SceneManager.requested);
        SceneManager.requested = null;
        GameObject.DestroyAll();
    }
}

// The level scene "temp", holding just what its scripts look up.
public class Level
{
    public readonly GameObject car, hud, map, traffic, control, pickup, drop, parking, parkingDrop;
    public readonly Collider underside;
    public readonly TimeScript clock;
    public readonly Traffic trafficCar;

    public Level()
    {
        // Ten parts under the car; the underside collider, tagged "Underside", sits on part 0 and
        // is what the level's triggers receive.
        car = Make("Car");
        car.AddComponent<Rigidbody>();
        for (int i = 0; i < 10; i++)
            Make("Car part " + i, car.transform);
        underside = Make("Underside", car.transform.GetChild(0), "Underside").AddComponent<BoxCollider>();
        clock = Make("Clock").AddComponent<TimeScript>();
        clock.TimeString = Make("Time label").AddComponent<Text>();
        hud = Make("HUD");
        hud.AddComponent<Rotation>().speed = 90;
        for (int i = 0; i < 18; i++)
            Make("HUD part " + i, hud.transform).SetActive(i < 17);
        map = Make("Map");
        traffic = Make("Traffic");
        trafficCar = Make("Traffic car", traffic.transform).AddComponent<Traffic>();
        trafficCar.speed = 5;
        trafficCar.waypoints = Make("Waypoints").transform;
        // Waypoints P0 to P3 zig-zag forward: i = 0 to 3 give (0,0,20), (20,0,40), (0,0,60),
        // (20,0,80).
        for (int i = 0; i < 4; i++)
            Make("P" + i, trafficCar.waypoints, "P").transform.position = new Vector3(20 * (i % 2), 0, 20 * (i + 1));
        control = Make("Control", null, "control");
        // The stops must be built after hud, map and traffic, because Stop hands those fields to
        // each ParkingManager; built earlier, the managers would get null.
        pickup = Stop("Parking", new Vector3(10, 0, 40));
        drop = Stop("ParkingDrop", new Vector3(-30, 0, 5));
        drop.SetActive(false);
        Make("Game manager").AddComponent<GameManager>().Drop_Stop = drop;
        parking = pickup.transform.GetChild(3).gameObject;
        parkingDrop = drop.transform.GetChild(3).gameObject;
    }

    // A stop: marker, sign, passengers (out of sight until the car arrives), the trigger, kerb, bay.
    GameObject Stop(string trigger, Vector3 bay)
    {
        GameObject stop = Make(trigger + " stop");
        foreach (string part in new[] { "Marker", "Sign", "Passengers", trigger, "Kerb", "Bay" })
            Make(part, stop.transform).SetActive(part != "Marker" && part != "Passengers");
        // Only the bay, child 5, gets a position; the stub's transforms don't move children with
        // their parent, so the other parts stay at the origin.
        stop.transform.GetChild(5).position = bay;
        GameObject spot = stop.transform.GetChild(3).gameObject;
        spot.AddComponent<BoxCollider>();
        Make("Arrow", spot.transform);
        // The trigger part carries the collider Enter checks, an Arrow child and the
        // ParkingManager that receives the entry.
        ParkingManager manager = spot.AddComponent<ParkingManager>();
        manager.Hud = hud;
        manager.Map = map;
        manager.Traffic = traffic;
        return stop;
    }
}
