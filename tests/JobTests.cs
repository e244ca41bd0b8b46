/*
 * Drives each game script through the stub engine, one script or one scene per test. A test builds
 * just the objects the script looks up, using the Host and SceneTest helpers, then steps frames
 * with a chosen time step. It delivers trigger entries or calls button methods, and asserts on
 * objects, PlayerPrefs, the requested scene and the advert counters. All of that state is static,
 * so SceneTest's constructor resets it before each test, and the assembly attribute turns off
 * parallel test runs.
 */
using System.Linq;
using ChartboostSDK;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Host;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The engine's state is global: each test starts from an empty scene, fresh saves and full ad fill.
public abstract class SceneTest
{
    protected SceneTest()
    {
        // xUnit builds a new instance for each test, so this constructor clears the world, saves,
        // requested scene and advert switches and counts before every one.
        GameObject.DestroyAll();
        PlayerPrefs.DeleteAll();
        SceneManager.requested = null;
        Advertisement.fill = InterstitialAd.fill = Chartboost.fill = true;
        Advertisement.shown = InterstitialAd.shown = Chartboost.shown = 0;
    }

    /// <summary>
    /// A root object named and tagged alike, carrying a BoxCollider to pass as the other collider
    /// of a trigger entry.
    /// </summary>
    protected static Collider Tagged(string tag) => Make(tag, null, tag).AddComponent<BoxCollider>();

    // A script on an object that physics can deliver triggers to.
    protected static T Trigger<T>() where T : Component, new()
    {
        GameObject holder = Make(typeof(T).Name);
        // The collider comes first so Enter's collider check on the holder passes.
        holder.AddComponent<BoxCollider>();
        return holder.AddComponent<T>();
    }

    /// <summary>
    /// Reads activeSelf of the direct children in order, so a hidden parent doesn't change the
    /// result.
    /// </summary>
    protected static bool[] Shown(GameObject parent) => parent.transform.Cast<Transform>().Select(t => t.gameObject.activeSelf).ToArray();

    // A traffic car at the origin facing +z, with three "P" waypoints.
    protected static Traffic TrafficCar()
    {
        Traffic car = Trigger<Traffic>();
        car.speed = 5;
        car.waypoints = Make("Waypoints").transform;
        foreach (Vector3 at in new[] { new Vector3(10, 0, 10), new Vector3(20, 0, 0), new Vector3(0, 0, -10) })
            Waypoint("P", at, car.waypoints);
        return car;
    }

    protected static WPSManager Follower()
    {
        WPSManager follower = Trigger<WPSManager>();
        follower.WPSObj = Make("Path");
        foreach (Vector3 at in new[] { new Vector3(6, 0, 8), new Vector3(-6, 0, 8) })
            Waypoint("WP", at, follower.WPSObj.transform);
        return follower;
    }

    static void Waypoint(string tag, Vector3 at, Transform path)
    {
        Transform waypoint = Tagged(tag).transform;
        waypoint.position = at;
        waypoint.parent = path;
    }

    // What each network has shown once a fresh game-over scene holding T has run two frames.
    protected static (int, int, int) ShownAfterGameOver<T>() where T : Component, new()
    {
        // Clears only the objects; the counts returned are cumulative since the constructor zeroed
        // them.
        GameObject.DestroyAll();
        Make("Adverts").AddComponent<T>();
        Frames(2);
        return (Advertisement.shown, InterstitialAd.shown, Chartboost.shown);
    }

    protected static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.Equal(expected.x, actual.x, 3);
        Assert.Equal(expected.y, actual.y, 3);
        Assert.Equal(expected.z, actual.z, 3);
    }
}

public class JobTests : SceneTest
{
    [Fact]
    public void Splash_start()
    {
        Make("Splash").AddComponent<SplashManager>();
        // One frame is enough for the expected sleep setting and the request for "Menu".
        Frames(1);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.Equal("Menu", SceneManager.requested);
    }

    [Fact]
    public void Sound_on_off()
    {
        SoundController sound = SoundSwitch();
        // Set to 0.5 before the first frame, so the check after it shows one frame brought volume
        // back to 1 with no "vol" save, which reads 0.
        AudioListener.volume = 0.5f;
        Frames(1);
        Assert.Equal(1f, AudioListener.volume);
        Assert.Equal(new[] { true, false }, Shown(sound.gameObject));
        sound.OffButton();
        Assert.Equal((0f, 1), (AudioListener.volume, PlayerPrefs.GetInt("vol")));
        Assert.Equal(new[] { false, true }, Shown(sound.gameObject));
        sound.OnButton();
        Assert.Equal((1f, 0), (AudioListener.volume, PlayerPrefs.GetInt("vol")));
        Assert.Equal(new[] { true, false }, Shown(sound.gameObject));
    }

    [Fact]
    public void Vehicle_choice_in_the_garage()
    {
        MySelectionScript garage = Garage();
        PlayerPrefs.SetInt("CostBus", 1500);
        PlayerPrefs.SetInt("Bus1", 1);
        Frames(1);
        garage.NextButton();
        garage.Buy_Or_NotBough();
        Assert.Equal(new[] { false, true, false }, Shown(garage.Container));
        Assert.Equal("1500", garage.AutoPrice.text);
        Assert.True(garage._Next.interactable);
        garage.Next();
        Assert.Equal(1, PlayerPrefs.GetInt("Auto"));
        Assert.Equal("EpisodeSelection", SceneManager.requested);
    }

    [Fact]
    public void Episode_choice()
    {
        LevelSelectionManager episodes = Episodes(5);
        Frames(1);
        // With no UnlockedEpisodes save, which reads 0, only the first of five buttons is expected
        // to be interactable.
        Assert.Equal(new[] { true, false, false, false, false },
            episodes._Episode_Container.transform.Cast<Transform>().Select(t => t.GetComponent<Button>().interactable));
        // Calling the method directly skips the button, so a locked episode can still be chosen; 5
        // is expected as CurrentEpisode.
        episodes.Load_Episode_Clicked("Episode5");
        Assert.True(episodes._Loading.activeSelf);
        Assert.Equal(5, PlayerPrefs.GetInt("CurrentEpisode"));
        Assert.Equal("temp", SceneManager.requested);
        episodes.Back();
        Assert.Equal("Garage", SceneManager.requested);
    }

    [Fact]
    public void Countdown()
    {
        TimeScript clock = Make("Clock").AddComponent<TimeScript>();
        clock.TimeString = Make("Label").AddComponent<Text>();
        clock.time = 2;
        // With time 2, two frames of 0.75 s make 1.5 s: the label reads "1" and no scene is asked
        // for; the third frame, at 2.25 s, asks for GameOver, and the last frame checks it isn't
        // asked for again.
        Frames(2, 0.75f);
        Assert.Equal(("1", null), (clock.TimeString.text, SceneManager.requested));
        Frames(1, 0.75f);
        Assert.Equal("GameOver", SceneManager.requested);
        SceneManager.requested = null;
        Frames(1);
        Assert.Null(SceneManager.requested);
    }

    [Fact]
    public void Passenger_pickup_and_drop_off()
    {
        Level level = new Level();
        Frames(1);
        // Read after one frame so only the entry's effect is compared: exactly 80 more is
        // expected.
        float time = level.clock.time;
        Transform passengers = level.pickup.transform.GetChild(2);
        Enter(level.parking, level.underside);
        Assert.True(level.car.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(level.pickup.transform.GetChild(5).position, level.car.transform.position);
        Assert.True(level.hud.transform.GetChild(17).gameObject.activeSelf);
        Assert.False(level.hud.GetComponent<Rotation>().enabled || level.map.activeSelf || level.traffic.activeSelf || level.control.activeSelf);
        Assert.Equal(time + 80, level.clock.time);
        // Seven frames of 0.5 s are 3.5 s: the passengers, starting at the origin, are expected
        // 3.5 units along +z with the controls still off; the eighth frame, at 4 s, is expected to
        // restore everything.
        Frames(7);
        Near(new Vector3(0, 0, 3.5f), passengers.position);
        Assert.False(level.control.activeSelf);
        Frames(1);
        Assert.True(level.hud.GetComponent<Rotation>().enabled && level.map.activeSelf && level.traffic.activeSelf && level.control.activeSelf);
        Assert.False(level.car.GetComponent<Rigidbody>().isKinematic);
        // One fare of 500 is expected in both the running total and the level's earnings, with the
        // drop-off stop shown.
        Assert.Equal((500, 500, true), (PlayerPrefs.GetInt("TotalEarning"), PlayerPrefs.GetInt("Earning"), level.drop.activeSelf));
        Assert.Equal(("", null), (PlayerPrefs.GetString("GameOver"), SceneManager.requested));

        Frames(1);
        time = level.clock.time;
        Enter(level.parkingDrop, level.underside);
        // The drop-off entry is expected to leave the clock unchanged, unlike the pickup.
        Assert.Equal(time, level.clock.time);
        Frames(8);
        Assert.Equal(("MissionCompleted", "GameOver"), (PlayerPrefs.GetString("GameOver"), SceneManager.requested));
    }

    [Fact]
    public void Crash_and_leaving_the_road()
    {
        PlayerPrefs.SetInt("Earning", 500);
        collision car = Make("Car").AddComponent<collision>();
        // An "army"-tagged object hitting the car is expected to end the game as a crash and zero
        // the level's earnings.
        car.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = Make("Tank", null, "army") });
        Assert.Equal(("Crashed", 0, "GameOver"), (PlayerPrefs.GetString("GameOver"), PlayerPrefs.GetInt("Earning"), SceneManager.requested));

        PlayerPrefs.DeleteAll();
        SceneManager.requested = null;
        Enter(Trigger<LimitOut>().gameObject, Tagged("Underside"));
        Assert.Equal(("Crashed", "GameOver"), (PlayerPrefs.GetString("GameOver"), SceneManager.requested));
    }

    [Fact]
    public void Traffic_cars()
    {
        Traffic car = TrafficCar();
        Frames(1, 0.25f);
        // At speed 5 for 0.25 s the car moves 1.25 along its starting +z, while its facing is
        // expected to turn 0.5 rad toward the first waypoint at (10,0,10).
        Near(new Vector3(0, 0, 1.25f), car.transform.position);
        Near(new Vector3((float)System.Math.Sin(0.5), 0, (float)System.Math.Cos(0.5)), car.transform.forward);
        // Entering the first waypoint's collider is expected to move the index to 1 and hide that
        // waypoint.
        Enter(car.gameObject, car.waypoints.GetChild(0).GetComponent<Collider>());
        Assert.Equal(1, car.i);
        Assert.Equal(new[] { false, true, true }, Shown(car.waypoints.gameObject));
    }

    [Fact]
    public void Waypoint_follower()
    {
        WPSManager follower = Follower();
        Frames(1, 0.5f);
        Near(new Vector3(0.6f, 0, 0.8f), follower.transform.forward);
        // The first point (6,0,8) is 10 units away in direction (0.6,0,0.8); 4 units along it
        // gives (2.4,0,3.2).
        Near(new Vector3(2.4f, 0, 3.2f), follower.transform.position);
        Enter(follower.gameObject, follower.WPSObj.transform.GetChild(0).GetComponent<Collider>());
        Assert.Same(follower.WPSObj.transform.GetChild(1), follower.Target);
    }

    [Fact]
    public void Cameras()
    {
        GameObject target = Make("Target");
        target.transform.position = new Vector3(0, 0, -5);
        CamTarget camera = Make("Camera").AddComponent<CamTarget>();
        camera.target = target;
        LookTar watcher = Make("Watcher").AddComponent<LookTar>();
        watcher._Tar = target.transform;
        watcher.transform.position = new Vector3(5, 0, -5);
        cam_circle orbit = Make("Orbit").AddComponent<cam_circle>();
        orbit.centerpoint = Make("Centre");
        orbit.centerpoint.transform.position = new Vector3(0, 0, 10);
        // One 22.5 s frame: the camera at the origin faces the target at (0,0,-5), the watcher at
        // (5,0,-5) faces it along -x, and the orbit is expected a quarter turn round (0,0,10),
        // from the origin to (-10,0,10).
        Frames(1, 22.5f);
        Near(new Vector3(0, 0, -1), camera.transform.forward);
        Near(new Vector3(-1, 0, 0), watcher.transform.forward);
        Near(new Vector3(-10, 0, 10), orbit.transform.position);
        Near(new Vector3(1, 0, 0), orbit.transform.forward);
        target.transform.position = new Vector3(3, 0, 4);
        // A zero-length frame: the camera is still expected to face the moved target at once,
        // (3,0,4) / 5 = (0.6,0,0.8).
        Frames(1, 0);
        Near(new Vector3(0.6f, 0, 0.8f), camera.transform.forward);
    }

    [Fact]
    public void Passengers_reaching_a_target()
    {
        TargetEntered target = Trigger<TargetEntered>();
        Collider passenger = Tagged("People");
        Enter(target.gameObject, passenger);
        Assert.False(passenger.gameObject.activeSelf);
    }

    [Fact]
    public void Barrier_pole()
    {
        polemove barrier = Trigger<polemove>();
        barrier.pole = Make("Pole");
        Animation animation = barrier.pole.AddComponent<Animation>();
        Enter(barrier.gameObject, Tagged("Underside"));
        Assert.True(animation.IsPlaying("PoleUp"));
    }

    [Fact]
    public void Game_over_advert()
    {
        // Only Unity Ads is expected to show, once, although all three networks have fill.
        Assert.Equal((1, 0, 0), ShownAfterGameOver<AdsOnGameDOneOver>());
    }

    [Fact]
    public void Screen_scaling_and_back_key()
    {
        Screen.width = 1600;
        Screen.height = 960;
        // At 1600 × 960 both expected values are twice the inputs.
        Assert.Equal((800f, 480f), (Utilss.getX(400), Utilss.getY(240)));
        Input.Press(KeyCode.Escape);
        Assert.True(new Utilss().isBackKeyPressed());
        Frames(1);
        // Step clears pressed keys at the end of each frame, so the press no longer reads as down.
        Assert.False(new Utilss().isBackKeyPressed());
    }
}
