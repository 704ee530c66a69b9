/*
 * Builds small objects by hand, with no scenes or commands, and checks the added classes one at a
 * time. Engine.Run(seconds) advances frames so that Update-driven code runs. Methods such as Shoot
 * and Zoom are called directly. The Play base resets the world before each test.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules of the game's own added classes, on small objects built here.</summary>
public class RuleTests : Play
{
    /// <summary>
    /// DeathCounter counts the Death calls the object receives, so a test can check that an enemy
    /// dies exactly once.
    /// </summary>
    class DeathCounter : MonoBehaviour
    {
        public int deaths;
        void Death() { deaths++; }
    }

    /// <summary>
    /// The camera is tagged MainCamera because Camera.main finds the camera by that tag. The gun
    /// deals 30, so each hit in these tests takes 100 down to 70.
    /// </summary>
    static GunHanddle Shooter()
    {
        var cam = new GameObject("camera") { tag = "MainCamera" };
        cam.AddComponent<Camera>();
        var gun = new GameObject("gun").AddComponent<Gun>();
        gun.damage = 30;
        var hands = new GameObject("player").AddComponent<GunHanddle>();
        hands.CurrentGun = gun;
        return hands;
    }

    /// <summary>
    /// The BoxCollider gives the shot something to hit at (x, 0, z).
    /// </summary>
    static GameObject Target(float x, float z)
    {
        var go = new GameObject("target");
        go.transform.position = new Vector3(x, 0, z);
        go.AddComponent<BoxCollider>();
        return go;
    }

    [Fact]
    public void A_shot_takes_damage_from_the_nearest_health_it_reaches_and_misses_off_centre()
    {
        var hands = Shooter();
        var near = Target(0, 5).AddComponent<DamageManager>();
        var far = Target(0, 10).AddComponent<DamageManager>();
        var aside = Target(3, 5).AddComponent<DamageManager>();
        hands.Shoot();
        // Only the nearest target in line takes the 30 damage. The one 5 units further behind it
        // and the one 3 units to the side stay at 100.
        Assert.Equal(new[] { 70f, 100f, 100f }, new[] { near.hp, far.hp, aside.hp });

        // Each earlier target is moved 50 units to the side before the next shot, so that only the
        // new target at z = 4 is in line.
        near.transform.position = aside.transform.position = far.transform.position = new Vector3(50, 0, 0);
        var elephant = Target(0, 4);
        var health = elephant.AddComponent<Health_Manager>();
        health.HealthValue = 100;
        hands.Shoot();
        Assert.Equal(70f, health.HealthValue);

        elephant.transform.position = new Vector3(50, 0, 0);
        var drum = Target(0, 4).AddComponent<OilDrum>();
        drum.drumStrength = 100;
        hands.Shoot();
        Assert.Equal(70, drum.drumStrength);

        drum.transform.position = new Vector3(50, 0, 0);
        var truck = Target(0, 4);
        truck.AddComponent<TruckHealth>().truckHealth = 100;
        var voice = truck.AddComponent<RandomlyActivate>();
        voice.zombieAD = truck.GetComponent<AudioSource>();
        voice.hitSound = new AudioClip { name = "hit" };
        hands.Shoot();
        Assert.Equal(70, truck.GetComponent<TruckHealth>().truckHealth);
        // A hit on the truck also switches its RandomlyActivate voice to the hit clip and plays
        // it.
        Assert.Equal("hit", voice.zombieAD.clip.name);
        Assert.True(voice.zombieAD.isPlaying);
    }

    [Fact]
    public void An_enemy_dies_once_releases_the_drums_enemies_and_is_removed_after_its_delay()
    {
        var drum = new GameObject("drum").AddComponent<OilDrum>();
        drum.onceFlag = true;
        var waiting = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            waiting[i] = new GameObject("soldier");
            waiting[i].AddComponent<Animation>();
            waiting[i].AddComponent<FollowPath>().enabled = false;
            waiting[i].GetComponent<FollowPath>().waypoints = new Transform[0];
        }
        // The drum's enemies start with FollowPath disabled and empty waypoints.
        drum.Enemy1 = waiting[0]; drum.Enemy2 = waiting[1]; drum.Enemy3 = waiting[2]; drum.Enemy4 = waiting[3]; drum.Enemy5 = waiting[4];

        var enemy = new GameObject("bull");
        var counter = enemy.AddComponent<DeathCounter>();
        var damage = enemy.AddComponent<DamageManager>();
        damage.destroyDelay = 1;
        Engine.Run(0.1f);
        Assert.Equal(0, counter.deaths);
        // Setting hp below zero kills the enemy. After 0.5 seconds Death has been called once, the
        // drum's five enemies are running, and the body is still present.
        damage.hp = -5;
        Engine.Run(0.5f);
        Assert.Equal(1, counter.deaths);
        Assert.True(enemy);
        Assert.All(waiting, w => Assert.True(w.GetComponent<FollowPath>().enabled));
        Assert.Equal("RunForwardFastNoGun", waiting[0].GetComponent<Animation>().playing);
        // This makes 1.1 seconds since death, which is past destroyDelay of 1, so the enemy is
        // gone, and the death count is still 1.
        Engine.Run(0.6f);
        Assert.False(enemy);
        Assert.Equal(1, counter.deaths);
    }

    [Fact]
    public void Zoom_toggles_the_scope_whose_view_follows_a_step_kept_in_range()
    {
        var hands = Shooter();
        // A first frame runs before zooming.
        Engine.Run(0.02f);
        hands.Zoom();
        Assert.Equal(40f, Camera.main.fieldOfView);
        // Zoom steps are kept between 0 and 3: adjusting by +10 stops at 3 (field of view 10) and
        // by -10 stops at 0.
        hands.ZoomAdjust(10);
        Engine.Run(0.02f);
        Assert.Equal(3, hands.CurrentGun.IndexZoom);
        Assert.Equal(10f, Camera.main.fieldOfView);
        hands.ZoomAdjust(-10);
        Assert.Equal(0, hands.CurrentGun.IndexZoom);
        // The zoom index is set directly, and the view follows it on the next frame: index 2 gives
        // a field of view of 20.
        hands.CurrentGun.IndexZoom = 2;
        Engine.Run(0.02f);
        Assert.Equal(20f, Camera.main.fieldOfView);
        hands.Zoom();
        Assert.Equal(60f, Camera.main.fieldOfView);
    }

    [Fact]
    public void A_path_is_followed_point_by_point_until_its_end_or_speed_zero()
    {
        var a = new GameObject("a");
        var b = new GameObject("b");
        a.transform.position = new Vector3(0, 0, 2);
        b.transform.position = new Vector3(2, 0, 2);
        var path = new GameObject("truck").AddComponent<FollowPath>();
        path.waypoints = new[] { a.transform, b.transform };
        path.speed = 2;
        // At speed 2 for 0.5 seconds the truck covers 1 unit toward a, ending at z = 1. At speed 0
        // it stays there.
        Engine.Run(0.5f);
        Assert.Equal(1f, path.transform.position.z, 3);
        path.speed = 0;
        Engine.Run(1f);
        Assert.Equal(1f, path.transform.position.z, 3);
        path.speed = 2;
        // The remaining distance is 1 unit to a plus 2 to b, which is 3 units and takes 1.5
        // seconds, so after 3 seconds the truck stands at b.
        Engine.Run(3f);
        Assert.Equal(new Vector3(2, 0, 2), path.transform.position);
        // Moving b after the truck has arrived does not move the truck, because the path has
        // ended.
        b.transform.position = new Vector3(2, 0, 20);
        Engine.Run(1f);
        Assert.Equal(new Vector3(2, 0, 2), path.transform.position);
    }
}
