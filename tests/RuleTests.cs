/*
 * Scene-level tests for the game's MonoBehaviours. Each test builds objects through SceneTest and
 * Host helpers, fires trigger or collision callbacks, advances frames, and asserts on active
 * flags, PlayerPrefs, audio volume and advert show counts. The ad-network fill flags are static,
 * so later calls in the same test see the values set earlier.
 */
using ChartboostSDK;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;
using static Host;

public class RuleTests : SceneTest
{
    [Fact]
    public void Parking_reacts_to_the_underside_and_passengers_only()
    {
        Level level = new Level();
        // The clock is read only after one frame, so a wheel entering parking must not move it
        // from that point on.
        Frames(1);
        float time = level.clock.time;
        Enter(level.parking, Tagged("Wheel"));
        Assert.False(level.car.GetComponent<Rigidbody>().isKinematic);
        Assert.True(level.control.activeSelf && level.parking.GetComponent<Collider>().enabled);
        Assert.Equal(time, level.clock.time);
        Collider passenger = Tagged("People");
        // Entering the parking trigger hides a passenger, while a wheel only leaves the car
        // non-kinematic and the controls in place.
        Enter(level.parking, passenger);
        Assert.False(passenger.gameObject.activeSelf);
        Assert.True(level.control.activeSelf);
    }

    [Fact]
    public void Colliders_of_another_tag_change_nothing()
    {
        polemove barrier = Trigger<polemove>();
        barrier.pole = Make("Pole");
        barrier.pole.AddComponent<Animation>();
        Collider wheel = Tagged("Wheel");
        foreach (Component script in new Component[] { Trigger<LimitOut>(), barrier, Trigger<TargetEntered>() })
            Enter(script.gameObject, wheel);
        // Each script receives an untagged-for-it wheel collider. None may write GameOver, request
        // a scene, raise the pole or hide the wheel.
        Make("Car").AddComponent<collision>().gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = wheel.gameObject });
        // GameOver must read as the empty default, and no scene load may be requested.
        Assert.Equal(("", null), (PlayerPrefs.GetString("GameOver"), SceneManager.requested));
        Assert.False(barrier.pole.GetComponent<Animation>().IsPlaying("PoleUp"));
        Assert.True(wheel.gameObject.activeSelf);
    }

    [Fact]
    public void Vehicle_browser_stays_in_range_and_needs_ownership()
    {
        MySelectionScript garage = Garage();
        Frames(1);
        // Three Next presses over three vehicles stop on the last one rather than wrapping. Three
        // Previous presses stop on the first.
        for (int i = 0; i < 3; i++)
            garage.NextButton();
        Assert.Equal(new[] { false, false, true }, Shown(garage.Container));
        for (int i = 0; i < 3; i++)
            garage.PreviousButton();
        Assert.Equal(new[] { true, false, false }, Shown(garage.Container));
        // The first vehicle is expected to show a price of "0" and lock Next.
        garage.Buy_Or_NotBough();
        Assert.Equal("0", garage.AutoPrice.text);
        Assert.False(garage._Next.interactable);
    }

    [Fact]
    public void Sound_saved_off_starts_silent()
    {
        // A stored vol of 1 is the saved-off state: after one frame, volume is 0 and the second of
        // two children is shown.
        PlayerPrefs.SetInt("vol", 1);
        AudioListener.volume = 1;
        SoundController sound = SoundSwitch();
        Frames(1);
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal(new[] { false, true }, Shown(sound.gameObject));
    }

    [Fact]
    public void Game_over_advert_falls_back_through_the_networks()
    {
        Advertisement.fill = false;
        Assert.Equal((0, 1, 0), ShownAfterGameOver<AdsOnGameDOneOver>());
        InterstitialAd.fill = false;
        Assert.Equal((0, 1, 1), ShownAfterGameOver<AdsOnGameDOneOver>());
        Chartboost.fill = false;
        Assert.Equal((0, 1, 1), ShownAfterGameOver<AdsOnGameDOneOver>());
        // After every network failed, one more frame with Chartboost filled must raise its show
        // count to 2, so the component keeps retrying.
        Chartboost.fill = true;
        Frames(1);
        Assert.Equal(2, Chartboost.shown);
    }

    [Fact]
    public void ChartiCall_prefers_Chartboost_then_Google()
    {
        Assert.Equal((0, 0, 1), ShownAfterGameOver<ChartiCall>());
        Chartboost.fill = false;
        Assert.Equal((0, 1, 1), ShownAfterGameOver<ChartiCall>());
    }

    [Fact]
    public void Traffic_wraps_after_its_last_waypoint()
    {
        Traffic car = TrafficCar();
        // Passing all three waypoints wraps the index to 0. The first one stays shown, and the
        // rest reappear only on the sixth frame after.
        foreach (Transform waypoint in car.waypoints)
            Enter(car.gameObject, waypoint.GetComponent<Collider>());
        Assert.Equal(0, car.i);
        Assert.Equal(new[] { true, false, false }, Shown(car.waypoints.gameObject));
        Frames(5);
        Assert.Equal(new[] { true, false, false }, Shown(car.waypoints.gameObject));
        Frames(1);
        Assert.Equal(new[] { true, true, true }, Shown(car.waypoints.gameObject));
    }

    [Fact]
    public void Waypoint_follower_wraps_after_its_last_WP()
    {
        WPSManager follower = Follower();
        Frames(1);
        Collider waypoint = follower.WPSObj.transform.GetChild(0).GetComponent<Collider>();
        Enter(follower.gameObject, waypoint);
        // Entering the first waypoint twice leaves Target back on it.
        Enter(follower.gameObject, waypoint);
        Assert.Same(follower.WPSObj.transform.GetChild(0), follower.Target);
    }
}
