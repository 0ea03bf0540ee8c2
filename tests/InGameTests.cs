/*
 * Drives loaded scenes through scripted steps (clicks, key presses, trigger enters and exits,
 * waits) and checks the game components behind parking, pickups, riding, moving scenery, colour
 * cycling, road-map building, level creation and the spline mesh makers. Most tests call Load
 * first, then mix Do step strings with direct field changes and single UnityHost.Step calls.
 * Values are read right after the step that should change them, so the order of steps matters. The
 * two static helpers at the end build a spline object from control points and rebuild a maker's
 * mesh, and the mesh tests reuse them for each variant they check.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class InGameTests : World
{
    /// <summary>
    /// Compares vectors within 0.01 units rather than exactly, because positions come out of float
    /// arithmetic; the failure message carries both vectors.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual) => Assert.True(Vector3.Distance(expected, actual) < 0.01f, expected + " != " + actual);

    [Fact]
    public void ParkingStillInTheBoxWinsAndUnlocksTheNextLevel()
    {
        Load("Cover");
        // From the title scene, Play passes through the loading screen during the 1.1 s wait and
        // reaches the level; the cube then sits in the park centre for one second.
        Do("click Play", "wait 1.1", "enter ParkCenter ParkCube", "wait 1");
        // One second into a hold that completes within about 2.1 s, the bar should be roughly half
        // full; the range absorbs frame-time rounding.
        Assert.InRange(Get<ParkInfo>("ParkInfo(Clone)").bar.fillAmount, 0.4f, 0.55f);
        Do("wait 1.1");
        Assert.True(Get<ParkArea>("ParkArea").succeed);
        Assert.True(CarParkGameRule.instance.isWin);
        Assert.False(Shown("ParkInfo(Clone)"));
        // Winning the first level must unlock level 2.
        Assert.True(M.GetLevelData(2).isunlock);
        Assert.Contains("Park complete", Log);
    }

    [Fact]
    public void Parking_StartsOverOnASideOrWhileMovingAndWinningEndsTheLevel()
    {
        Load("ingame");
        ParkArea park = Get<ParkArea>("ParkArea");
        // Touching a side trigger while in the centre resets the hold timer to zero.
        Do("enter ParkCenter ParkCube", "wait 1", "enter SideLeft ParkCube");
        Assert.Equal(0f, park.time);
        // While the side is still touched, even a full 2.1 s wait does not succeed.
        Do("wait 2.1");
        Assert.False(park.succeed);
        Do("exit SideLeft ParkCube");
        // With the side released the timer can run again, but a speed of 2 units per second still
        // keeps parking from completing.
        Get<Rigidbody>("PlayerCar").velocity = new Vector3(0, 0, 2);
        Do("wait 2.1");
        Assert.False(park.succeed);
        // A crawl of 0.05 is slow enough to count as standing still.
        Get<Rigidbody>("PlayerCar").velocity = new Vector3(0, 0, 0.05f);
        Do("wait 2.1");
        Assert.True(park.succeed);
        // Once parked, hitting the road edge no longer fails the level and coins are no longer
        // collected.
        Do("enter RoadEdge PlayerCar", "enter Coin1 PlayerCar");
        Assert.False(CarParkGameRule.instance.isFail);
        Assert.True(Shown("Coin1"));
        Do("exit ParkCenter ParkCube");
        Assert.False(Shown("ParkInfo(Clone)"));
    }

    [Fact]
    public void PickUpsAndLeavingTheRoad()
    {
        Load("ingame");
        // Only the player car collects a coin; the cube entering leaves it in place.
        Do("enter Coin1 ParkCube");
        Assert.True(Shown("Coin1"));
        Do("enter Coin1 PlayerCar");
        Assert.False(Shown("Coin1"));
        // The spawned coin effect is parented under Pickups.
        Assert.Equal("Pickups", Find("CoinEffect1").transform.parent.name);
        Assert.Contains("[sound] Coin", Log);
        // Leaving the road fails the level, and after a failure coins are neither collected nor
        // spawn their effect.
        Do("enter RoadEdge PlayerCar");
        Assert.True(CarParkGameRule.instance.isFail);
        Assert.Contains("level failed", Log);
        Do("enter Coin2 PlayerCar");
        Assert.True(Shown("Coin2"));
        Assert.False(Shown("CoinEffect2"));
    }

    [Fact]
    public void PickUps_SpinOnlyWhenVisibleAndNear()
    {
        Load("ingame");
        Transform near = Find("Coin1").transform, far = Find("Coin3").transform;
        // Coin3 is moved 80 units away to test the distance limit on spinning.
        far.position = new Vector3(0, 1, 80);
        Do("wait 0.2");
        // Before any visibility message arrives, the near coin keeps its starting angle.
        Assert.Equal(0f, near.eulerAngles.y);
        near.gameObject.SendMessage("OnBecameVisible");
        far.gameObject.SendMessage("OnBecameVisible");
        Do("wait 0.2");
        // 0.2 s of spinning lands in 50 to 70 degrees, about 300 degrees per second; the far coin
        // does not turn even though it is visible.
        Assert.InRange(near.eulerAngles.y, 50f, 70f);
        Assert.Equal(0f, far.eulerAngles.y);
        near.gameObject.SendMessage("OnBecameInvisible");
        // After becoming invisible the angle is captured and must stay frozen.
        float angle = near.eulerAngles.y;
        Do("wait 0.2");
        Assert.Equal(angle, near.eulerAngles.y);
    }

    [Fact]
    public void RideAndGetOffAfterTheFade()
    {
        Load("ingame");
        VehicleController car = Get<VehicleController>("PlayerCar");
        // After key C the car is still usable at 0.5 s but no longer at 1.1 s, so the switch
        // happens between those times.
        Do("key C", "wait 0.5");
        Assert.True(car.isCanUse);
        Do("wait 0.6");
        Assert.False(car.isCanUse);
        Do("key V", "wait 1.1");
        Assert.True(car.isCanUse);
        // The C and V actions together must log exactly two Ride sound lines.
        Assert.Equal(2, Log.Split('\n').Count(l => l.Trim() == "[sound] Ride"));
    }

    [Fact]
    public void MovingSceneryCarriesAndAnimates()
    {
        Load("ingame");
        Transform plane = Find("MovePlane").transform, car = Find("PlayerCar").transform;
        // The car faces along x, yet the plane and the car are both expected to move along z.
        car.rotation = Quaternion.Euler(0, 90, 0);
        // The plane does not move during the first 0.9 s after the car enters.
        Do("enter MovePlane PlayerCar", "wait 0.9");
        Assert.Equal(Vector3.zero, plane.position);
        Do("wait 1.1");
        Assert.InRange(plane.position.z, 3f, 6f);
        Assert.InRange(car.position.z, 3f, 6f);
        // After the exit the plane keeps moving away, but the car is no longer carried.
        Do("exit MovePlane PlayerCar");
        float carZ = car.position.z;
        Do("wait 0.5");
        Assert.True(plane.position.z > carZ + 2f);
        Assert.Equal(carZ, car.position.z);

        ShadowCar shadow = Get<ShadowCar>("ShadowCar");
        Assert.InRange(shadow.nowIndex, 4, 5);
        Assert.InRange(shadow.transform.position.z, 5f, 10f);
        // Cutting the recorded path to seven points makes the shadow stop at the last index, 6,
        // sitting on that point.
        shadow.positions.RemoveRange(7, shadow.positions.Count - 7);
        Do("wait 3");
        Assert.Equal(6, shadow.nowIndex);
        Near(shadow.positions[6], shadow.transform.position);

        ParticleSystem smoke = Get<ParticleSystem>("Exhaust");
        Assert.Equal(10f, smoke.emissionRate);
        // Moving the car 10 units within one frame drops emission to zero for that frame only; it
        // is back to 10 on the next.
        car.position += new Vector3(0, 0, 10);
        UnityHost.Step();
        Assert.Equal(0f, smoke.emissionRate);
        UnityHost.Step();
        Assert.Equal(10f, smoke.emissionRate);

        DancePeople dancer = Get<DancePeople>("Dancer");
        Assert.True(dancer.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("stand"));
        // Giving the dancer two targets switches the animator from stand to IdleWalk at once; half
        // a second of walking covers about 0.5 units.
        dancer.WalkToTarget(new[] { Find("PlanePoint1").transform, Find("PlanePoint2").transform });
        Assert.True(dancer.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("IdleWalk"));
        Vector3 start = dancer.transform.position;
        Do("wait 0.5");
        Assert.True(dancer.walkToTarget);
        Assert.InRange(Vector3.Distance(start, dancer.transform.position), 0.3f, 0.7f);
    }

    [Fact]
    public void Scenery_SetsItselfUp()
    {
        Load("ingame");
        Rigidbody box = Get<Rigidbody>("FallingBox");
        // The box's centre of mass sits half a unit below its origin, and the box starts asleep.
        Near(new Vector3(0, -0.5f, 0), box.centerOfMass);
        Assert.True(box.IsSleeping());
        Do("enter FallingBox PlayerCar");
        Assert.True(Get<SetMassCenter>("FallingBox").hasTriggerIn);

        // Exactly one StopPoint root remains and is active, while BusStops ends up with no
        // children.
        GameObject[] stops = UnityHost.SceneRoots().Where(g => g.name.StartsWith("StopPoint")).ToArray();
        Assert.Single(stops);
        Assert.True(stops[0].activeSelf);
        Assert.Equal(0, Find("BusStops").transform.childCount);
        // The loose prop is moved under RootParent.
        Assert.Equal("RootParent", Find("LooseProp").transform.parent.name);

        // The lamp projector is enabled only while the lamp is visible.
        Projector lamp = Get<Projector>("Lamp");
        Assert.False(lamp.enabled);
        Find("Lamp").SendMessage("OnBecameVisible");
        Assert.True(lamp.enabled);
        Find("Lamp").SendMessage("OnBecameInvisible");
        Assert.False(lamp.enabled);

    }

    [Fact]
    public void Scenery_ColoursCycle()
    {
        Load("ingame");
        Material door = Get<Renderer>("ColorDoor").material, sign = Get<Renderer>("Sign").material;
        Light light = Get<Light>("DiscoLight");
        var seen = new System.Collections.Generic.List<(float t, Color door, Color light, Color sign)>();
        // Records the three colours after each of 66 frames together with the elapsed time.
        for (int frame = 1; frame <= 66; frame++)
        {
            UnityHost.Step();
            seen.Add((frame * UnityHost.frameTime, door.color, light.color, sign.color));
        }
        // Reached asks whether any sample inside the open time window has a summed RGB difference
        // below 0.03 from the target; alpha is ignored.
        bool Reached(float from, float to, System.Func<(float t, Color door, Color light, Color sign), Color> part, Color target) =>
            seen.Any(s => s.t > from && s.t < to && Mathf.Abs(part(s).r - target.r) + Mathf.Abs(part(s).g - target.g) + Mathf.Abs(part(s).b - target.b) < 0.03f);
        // The door cycles red, green and yellow at half brightness about every 0.3 s and returns
        // to red; the light steps red, green, blue, green every 0.5 s; the sign goes from half to
        // full white.
        Assert.True(Reached(0.2f, 0.4f, s => s.door, Color.red * 0.5f));
        Assert.True(Reached(0.5f, 0.7f, s => s.door, Color.green * 0.5f));
        Assert.True(Reached(0.8f, 1f, s => s.door, Color.yellow * 0.5f));
        Assert.True(Reached(1.1f, 1.3f, s => s.door, Color.red * 0.5f));
        Assert.True(Reached(0.4f, 0.6f, s => s.light, Color.red));
        Assert.True(Reached(0.9f, 1.1f, s => s.light, Color.green));
        Assert.True(Reached(1.4f, 1.6f, s => s.light, Color.blue));
        Assert.True(Reached(1.9f, 2.1f, s => s.light, Color.green));
        Assert.True(Reached(0.7f, 0.9f, s => s.sign, Color.white * 0.5f));
        Assert.True(Reached(1.5f, 1.7f, s => s.sign, Color.white));
    }

    [Fact]
    public void RoadMapBuildsTheSavedMapsAndChainsNewOnes()
    {
        Load("ingame");
        Do("wait 0.2");
        RoadMapCreator creator = Get<RoadMapCreator>("RoadMapCreator");
        Transform root = creator.transform;
        // After the start-up wait the creator holds Start, End and one clone each of Straight,
        // StraightBus and Turn.
        Assert.Equal(new[] { "End", "Start", "Straight(Clone)", "StraightBus(Clone)", "Turn(Clone)" },
            Enumerable.Range(0, root.childCount).Select(i => root.GetChild(i).name).OrderBy(n => n));
        // End sits at (440, 0, 440), turned to 270 degrees.
        Near(new Vector3(440, 0, 440), Find("End").transform.position);
        Assert.Equal(270f, Find("End").transform.eulerAngles.y, 2);
        Near(new Vector3(220, 0, 440), Find("StraightBus(Clone)").transform.position);
        // Four safe points are registered and the bus stop is detached to the scene root, yet
        // DestoryBusStop still removes it after one frame.
        Assert.Equal(4, SavemePanel._instance.safePoints.Count);
        Assert.Null(Find("BusStop").transform.parent);
        Find("StraightBus(Clone)").GetComponent<Map>().DestoryBusStop();
        UnityHost.Step();
        Assert.False(Shown("BusStop"));
        Assert.Equal("Turn", creator.mapLoader.GetMapPrefab("Turn").name);
        // GetMapPrefab returns null for an unknown name.
        Assert.Null(creator.mapLoader.GetMapPrefab("Nowhere"));

        creator.CrearWorld();
        // CrearWorld picks three maps, exactly one of them Turn, sets BestTime to 39 and loads
        // five maps.
        Assert.Equal(3, creator.mapsName.Count);
        Assert.Equal(2, creator.mapsName.Count(n => n != "Turn"));
        Assert.Equal(39f, creator.BestTime);
        Assert.Equal(5, creator.loadmap.Count);
        Near(new Vector3(0, 0, 220), creator.mapsPosition[0]);
        // Each position is the previous one plus the next map's out vector times 220; for example,
        // out vector (1, 0) after (0, 0, 220) gives (220, 0, 220).
        for (int i = 1; i < 3; i++)
        {
            Vector2 step = creator.loadmap[i].outMapVec * 220;
            Near(creator.mapsPosition[i - 1] + new Vector3(step.x, 0, step.y), creator.mapsPosition[i]);
        }
        Vector2 last = creator.loadmap[3].outMapVec;
        Near(creator.mapsPosition[2] + new Vector3(last.x, 0, last.y) * 220, creator.endMapPosition);
        // The end angle follows the last out vector: +x gives 270, -x gives 90, +z gives 180,
        // otherwise 0.
        float endAngle = last.x == 1 ? 270 : last.x == -1 ? 90 : last.y == 1 ? 180 : 0;
        Assert.Equal(endAngle, creator.endMapAngle.y, 2);

        Map[] made = creator.loadmap.ToArray();
        // Clearing empties the list and destroys every instance by the next frame; Unity's
        // overloaded == makes destroyed maps compare equal to null.
        creator.ClearInstanceMaps();
        UnityHost.Step();
        Assert.Empty(creator.loadmap);
        Assert.All(made, m => Assert.True(m == null));
        // GetWorldPosition adds the root's offset: local (0, 0, 220) under a root at x 100 gives
        // (100, 0, 220).
        root.position = new Vector3(100, 0, 0);
        Near(new Vector3(100, 0, 220), creator.GetWorldPosition(new Vector3(0, 0, 220)));
    }

    [Fact]
    public void LevelCreator_KeepsOneMissionStartAndItemSkinFollowsTheScene()
    {
        Load("ingame");
        // After CreartLevel, four Mission children and one Final child remain, and the start point
        // is raised to y 2.5.
        Find("LevelCreator").SendMessage("CreartLevel");
        Transform levels = Find("LevelCreator").transform;
        Assert.Equal(4, Enumerable.Range(0, levels.childCount).Count(i => levels.GetChild(i).name.StartsWith("Mission")));
        Assert.Equal(1, Enumerable.Range(0, levels.childCount).Count(i => levels.GetChild(i).name.StartsWith("Final")));
        Near(new Vector3(0, 2.5f, 0), Find("StartPoint").transform.position);

        // The garage tree skin follows M.nowScene: the default gives a pine tree and hides the
        // plain Tree, and scene2 gives a palm tree.
        OpenGarage();
        Assert.True(Shown("Garage/PineTree(Clone)"));
        Assert.False(Shown("Garage/Tree"));
        M.nowScene = "scene2";
        OpenGarage();
        Assert.True(Shown("Garage/PalmTree(Clone)"));
    }

    [Fact]
    public void RectangleMakerBuildsTubeMeshes()
    {
        // A straight spline 20 units along z with a 2 by 1 rectangle yields 18 vertices and 72
        // indices, that is 24 triangles.
        CurvySplineRectangleMaker maker = Spline(Vector3.zero, new Vector3(0, 0, 10), new Vector3(0, 0, 20)).AddComponent<CurvySplineRectangleMaker>();
        maker.rectangeSize = new Vector2(2, 1);
        Mesh mesh = Make(maker);
        Assert.Equal(18, mesh.vertexCount);
        Assert.Equal(72, mesh.triangles.Length);
        // Vertex 0 is the top-left corner at the start; u grows along the spline, reaching 10 at
        // vertex 6.
        Near(new Vector3(-1, 0.5f, 0), mesh.vertices[0]);
        Near(new Vector3(1, -0.5f, 20), mesh.vertices[15]);
        Assert.Equal(0f, mesh.uv[0].x);
        Assert.Equal(10f, mesh.uv[6].x, 3);

        // Caps add 24 indices.
        maker.capFlag = true;
        Assert.Equal(96, Make(maker).triangles.Length);
        maker.capFlag = false;
        // A half-size hollow doubles both counts, and the inner ring starts at vertex 18 at half
        // the outer corner's offset.
        maker.hollowShapePercent = new Vector2(0.5f, 0.5f);
        mesh = Make(maker);
        Assert.Equal(36, mesh.vertexCount);
        Assert.Equal(144, mesh.triangles.Length);
        Near(new Vector3(-0.5f, 0.25f, 0), mesh.vertices[18]);
        maker.hollowShapePercent = Vector2.zero;
        // Double-sided normals also double the indices.
        maker.normalDirection = NormalDirection.Both;
        Assert.Equal(144, Make(maker).triangles.Length);
        maker.normalDirection = NormalDirection.Front;
        maker.mirrorDirection = CurvySplineRectangleMaker.MirrorDirection.Vertical;
        Near(new Vector3(1, 0, 0), Make(maker).vertices[2]);
        // Closing the spline raises the vertex count from 18 to 24.
        maker.targetCurvySpline.Closed = true;
        Assert.Equal(24, Make(maker).vertexCount);

        // An upright spline still places vertex 0 at (-1, 0.5, 0).
        CurvySplineRectangleMaker upright = Spline(Vector3.zero, new Vector3(0, 10, 0)).AddComponent<CurvySplineRectangleMaker>();
        upright.rectangeSize = new Vector2(2, 1);
        Near(new Vector3(-1, 0.5f, 0), Make(upright).vertices[0]);

        CurvySplineRectangleMaker bend = Spline(Vector3.zero, new Vector3(0, 0, 10), new Vector3(10, 0, 10)).AddComponent<CurvySplineRectangleMaker>();
        bend.rectangeSize = new Vector2(2, 1);
        // On a bent path, VerticsPosition mode gives vertex 12 a different u than the default
        // mode.
        float byPoint = Make(bend).uv[12].x;
        bend.uvMode = SectionVerticalUvMode.VerticsPosition;
        Assert.NotEqual(byPoint, Make(bend).uv[12].x, 3);

        // CurvySplineCheck links the road maker to the spline the rectangle maker on the same
        // object already uses.
        CurvySplineRoadMaker road = maker.gameObject.AddComponent<CurvySplineRoadMaker>();
        road.CurvySplineCheck();
        Assert.Same(maker.targetCurvySpline, road.targetCurvySpline);
    }

    [Fact]
    public void SectionMaker_BuildsASectionItsPreviewAndUvs()
    {
        CurvySplineSectionAssetMaker maker = Spline(Vector3.zero, new Vector3(1, 0, 0), new Vector3(3, 0, 0)).AddComponent<CurvySplineSectionAssetMaker>();
        // Points at x 0, 1 and 3 with uvUnitLength 2 give uvs -0.25, 0.25 and 1.25, spaced by
        // distance divided by 2.
        maker.uvUnitLength = 2;
        // The preview extrudes the section into 6 vertices and 4 triangles, with vertex 4 at z 1
        // and v 1.
        Mesh preview = Make(maker);
        Assert.Equal(3, maker.sectionMesh.vertexCount);
        Assert.Equal(new[] { -0.25f, 0.25f, 1.25f }, maker.uvList);
        Assert.Equal(6, preview.vertexCount);
        Assert.Equal(12, preview.triangles.Length);
        Near(new Vector3(1, 0, 1), preview.vertices[4]);
        Assert.Equal(1f, preview.uv[4].y);

        // With preViewDistance 0 the output is the section mesh itself; mirrorX puts vertex 0 at x
        // -3 with u 1.25.
        maker.mirrorX = true;
        maker.preViewDistance = 0;
        Mesh section = Make(maker);
        Assert.Same(maker.sectionMesh, section);
        Near(new Vector3(-3, 0, 0), section.vertices[0]);
        Assert.Equal(1.25f, section.uv[0].x);
        maker.mirrorX = false;
        // Closing adds a fourth vertex on top of the first, with u 2 and an upward normal.
        maker.targetCurvySpline.Closed = true;
        section = Make(maker);
        Assert.Equal(4, section.vertexCount);
        Near(section.vertices[0], section.vertices[3]);
        Assert.Equal(2f, section.uv[3].x, 5);
        Assert.Equal(Vector3.up, section.normals[3]);

        // For position 1 of 3, FixLength gives 0.5 and Custom gives 1/3; setting the last two
        // arguments to 2 and 0.1 turns FixLength into 2.2.
        Assert.Equal(0.5f, CurvySplineSectionAssetMaker.CaculateUVValue(1, 3, SectionHorizontalUvAlign.Left, SectionHorizontalUvMode.FixLength, 2, 1, 0));
        Assert.Equal(1f / 3f, CurvySplineSectionAssetMaker.CaculateUVValue(1, 3, SectionHorizontalUvAlign.Left, SectionHorizontalUvMode.Custom, 2, 1, 0), 5);
        Assert.Equal(2.2f, CurvySplineSectionAssetMaker.CaculateUVValue(1, 3, SectionHorizontalUvAlign.Left, SectionHorizontalUvMode.FixLength, 2, 2, 0.1f), 5);

        // A one-point spline must log an error, so errorsExpected is set before it is built.
        errorsExpected = true;
        CurvySplineSectionAssetMaker single = Spline(Vector3.zero).AddComponent<CurvySplineSectionAssetMaker>();
        single.UpdateMesh();
        Assert.Contains("ERROR: Point Count Limit Large Than 1", Log);
    }

    [Fact]
    public void DemoScriptFindsComponentsByTypeName()
    {
        Load("ingame");
        // The script on Pickups gathers the three coins' EatItem components with Coin1 current;
        // deactivating Coin3 drops it unless includeInactive is set.
        DemoScript1 demo = Get<DemoScript1>("Pickups");
        Assert.Equal(3, demo.list.Count);
        Assert.Same(Get<EatItem>("Coin1"), demo.current);
        Find("Coin3").SetActive(false);
        demo.GetComponentList();
        Assert.Equal(2, demo.list.Count);
        demo.includeInactive = true;
        demo.GetComponentList();
        Assert.Equal(3, demo.list.Count);
        // A type name with no matching components leaves the list empty and current null.
        demo.targetTypeName = "ParkArea";
        demo.GetComponentList();
        Assert.Null(demo.current);
        Assert.Empty(demo.list);
    }

    /// <summary>
    /// Adds a spline, a mesh filter and one child segment per point, at local positions in the
    /// given order.
    /// </summary>
    static GameObject Spline(params Vector3[] points)
    {
        GameObject go = new GameObject("Spline");
        go.AddComponent<CurvySpline>();
        go.AddComponent<MeshFilter>();
        foreach (Vector3 p in points)
        {
            GameObject point = new GameObject("ControlPoint");
            point.transform.SetParent(go.transform, false);
            point.transform.localPosition = p;
            point.AddComponent<CurvySplineSegment>();
        }
        return go;
    }

    /// <summary>
    /// Rebuilds the mesh and returns the filter's shared mesh, which the section test shows is the
    /// maker's own sectionMesh when there is no preview.
    /// </summary>
    static Mesh Make(CurvySplineMeshMaker maker)
    {
        maker.UpdateMesh();
        return maker.targetMeshFilter.sharedMesh;
    }
}
