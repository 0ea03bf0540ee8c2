/*
 * Registers the road-map data prefabs and builds the in-game scene from code. Build creates the
 * player car first, because the game rule, the ride trigger and the exhaust all keep a reference
 * to it. It then adds the park area with its side and center triggers, the road-edge triggers, the
 * coins, the ride, the scenery and finally the road map. Every trigger goes through Trigger<T>,
 * which adds the component and a Collider marked as a trigger. RoadMap fills the loader with map
 * prefabs and gives the creator parallel name, position and angle lists.
 */
using System.Collections.Generic;
using UnityEngine;

// The in-game scene (a level: the user's car, the parking box, road, pick-ups, ride, scenery and road map).
public static class Ingame
{
    public static void Register()
    {
        // Which way a map turns for each way in: (0,1) north, (1,0) east, (-1,0) west, (0,-1) south.
        UnityHost.RegisterPrefab("RoadMapData/0Road", () => MapData("0Road",
            Data(0, 1, 0, 0, 1), Data(1, 0, 90, 1, 0), Data(-1, 0, 270, -1, 0), Data(0, -1, 180, 0, -1)));
        // Each 90Road entry holds two (rotation, out) triples, so every way in has two ways out.
        UnityHost.RegisterPrefab("RoadMapData/90Road", () => MapData("90Road",
            Data(0, 1, 0, 1, 0, 90, -1, 0), Data(1, 0, 90, 0, -1, 180, 0, 1),
            Data(-1, 0, 0, 0, -1, 270, 0, 1), Data(0, -1, 180, -1, 0, 270, 1, 0)));
    }

    public static void Build()
    {
        GameObject car = PlayerCar();
        CarParkGameRule rule = Ui.Node<CarParkGameRule>("GameRule", null);
        rule.userCar = car;

        ParkArea park = Ui.Node<ParkArea>("ParkArea", null);
        park.transform.position = new Vector3(0, 0, 40);
        // The four sides are filled in the order of the sides array: front, back, left and right.
        park.Sides = new ParkTriger[4];
        string[] sides = { "SideFront", "SideBack", "SideLeft", "SideRight" };
        for (int i = 0; i < 4; i++)
            park.Sides[i] = Trigger<ParkTriger>(sides[i], park.transform);
        park.center = Trigger<ParkTriger>("ParkCenter", park.transform);

        Transform road = Ui.Node("Road", null).transform;
        Trigger<OutSideTriger>("RoadEdge", road);
        Trigger<OutSideTriger>("RoadEdgeRight", road);
        GameObject pickups = Ui.Node("Pickups", null);
        for (int i = 1; i <= 3; i++)
        {
            EatItem coin = Trigger<EatItem>("Coin" + i, pickups.transform);
            // The coins sit one unit up at z 10, 20 and 30, short of the park area at z 40.
            coin.transform.position = new Vector3(0, 1, 10 * i);
            coin.postMessage = "EatCoin";
            coin.eatSound = "Coin";
            // Each coin's effect node is created inactive.
            coin.effectItem = Ui.Node("CoinEffect" + i, coin.transform, false);
        }
        DemoScript1 finder = pickups.AddComponent<DemoScript1>();
        // The target type is given as a string, and it names the component that was added to each
        // coin.
        finder.targetTypeName = "EatItem";

        GoUpTriger ride = Trigger<GoUpTriger>("RideTrigger", null);
        ride.car = car;

        Scenery(car);
        RoadMap();
    }

    static GameObject PlayerCar()
    {
        GameObject car = Ui.Node("PlayerCar", null);
        car.tag = "Player";
        car.AddComponent<Rigidbody>();
        car.AddComponent<Collider>();
        car.AddComponent<VehicleController>();
        // A second collider sits on a child node under the car, apart from the car's own collider.
        Ui.Node<Collider>("ParkCube", car.transform);
        return car;
    }

    static T Trigger<T>(string name, Transform parent) where T : Component
    {
        T trigger = Ui.Node<T>(name, parent);
        // Marking the collider as a trigger matches the OnTriggerEnter and OnTriggerExit messages
        // that the enter and exit commands send.
        trigger.gameObject.AddComponent<Collider>().isTrigger = true;
        return trigger;
    }

    static void Scenery(GameObject car)
    {
        MovePlane plane = Trigger<MovePlane>("MovePlane", null);
        plane.speed = 5f;
        plane.points = new Transform[3];
        Transform path = Ui.Node("PlanePath", null).transform;
        for (int i = 0; i < 3; i++)
        {
            plane.points[i] = Ui.Node("PlanePoint" + (i + 1), path).transform;
            // The path points lie at x 0, 20 and 40, all at z 100.
            plane.points[i].position = new Vector3(20 * i, 0, 100);
        }

        SetMassCenter box = Ui.Node<SetMassCenter>("FallingBox", null);
        box.gameObject.AddComponent<Rigidbody>();
        box.gameObject.AddComponent<Collider>();
        box.center = Ui.Node("MassCenter", box.transform).transform;
        // The mass center is placed half a unit below the box's origin.
        box.center.localPosition = new Vector3(0, -0.5f, 0);

        // ShadowCar steps to the next position every 25 fixed frames: 400 last over five minutes.
        ShadowCar shadow = Ui.Node<ShadowCar>("ShadowCar", null);
        shadow.positions = new List<Vector3>();
        for (int i = 0; i < 400; i++)
            shadow.positions.Add(new Vector3(3, 0, 2 * i));

        SmokePar smoke = Ui.Node<SmokePar>("Exhaust", car.transform);
        smoke.smoke = smoke.gameObject.AddComponent<ParticleSystem>();

        DancePeople dancer = Ui.Node<DancePeople>("Dancer", null);
        dancer.gameObject.AddComponent<Animator>();
        dancer.danceArray = new[] { "stand", "dance1", "dance2" };

        RandomStopPosition stops = Ui.Node<RandomStopPosition>("BusStops", null);
        for (int i = 1; i <= 3; i++)
            stops.stopPoints.Add(Ui.Node("StopPoint" + i, stops.transform, false));

        Ui.Node<SetRootParent>("LooseProp", Ui.Node("Props", null).transform);
        LampCull lamp = Ui.Node<LampCull>("Lamp", null);
        lamp.light = lamp.gameObject.AddComponent<Projector>();
        Ui.Node<ColorDoor>("ColorDoor", null).gameObject.AddComponent<MeshRenderer>();
        Ui.Node<LightChange>("DiscoLight", null).gameObject.AddComponent<Light>();
        Ui.Node<Pai>("Sign", null).gameObject.AddComponent<MeshRenderer>();

        LevelCreator levels = Ui.Node<LevelCreator>("LevelCreator", null);
        for (int i = 1; i <= 6; i++)
            levels.missionlist.Add(Ui.Node("Mission" + i, levels.transform));
        for (int i = 1; i <= 2; i++)
            levels.finallist.Add(Ui.Node("Final" + i, levels.transform));
        levels.startpoint = Ui.Node("StartPoint", levels.transform).transform;
    }

    // The road map as saved by RoadMapCreator.CrearWorld in the editor: start, straight, turn right, straight, end.
    static void RoadMap()
    {
        Ui.Node<SavemePanel>("SavemePanel", null);
        RoadMapLoader loader = Ui.Node<RoadMapLoader>("RoadMapLoader", null);
        loader.startMap = UnityHost.MakePrefab(() => Map("StartMap", false, false));
        loader.endMap = UnityHost.MakePrefab(() => Map("EndMap", false, false));
        loader.maps.Add(UnityHost.MakePrefab(() => Map("Straight", false, false)));
        loader.maps.Add(UnityHost.MakePrefab(() => Map("Turn", true, false)));
        // Only StraightBus gets a BusStop child.
        loader.maps.Add(UnityHost.MakePrefab(() => Map("StraightBus", false, true)));

        RoadMapCreator creator = Ui.Node<RoadMapCreator>("RoadMapCreator", null);
        creator.mapLoader = loader;
        creator.easyCount = 2;
        creator.mediumCount = 1;
        // These three lists are read by the same index, so they must stay the same length; for
        // example, index 2 is StraightBus at (220, 0, 440), turned 90 degrees about y.
        creator.mapsName.AddRange(new[] { "Straight", "Turn", "StraightBus" });
        creator.mapsPosition.AddRange(new[] { new Vector3(0, 0, 220), new Vector3(0, 0, 440), new Vector3(220, 0, 440) });
        creator.mapsAnlge.AddRange(new[] { Vector3.zero, Vector3.zero, new Vector3(0, 90, 0) });
        // The end map sits at (440, 0, 440), turned 270 degrees about y.
        creator.endMapPosition = new Vector3(440, 0, 440);
        creator.endMapAngle = new Vector3(0, 270, 0);
        creator.BestTime = 39;
    }

    static GameObject Map(string name, bool turn, bool busStop)
    {
        Map map = Ui.Node<Map>(name, null);
        // A map that turns is marked medium and the others easy, so Straight and StraightBus are
        // the two easy maps and Turn is the one medium map, matching easyCount 2 and mediumCount
        // 1.
        map.is90 = turn;
        map.easy = !turn;
        map.medium = turn;
        map.gameObject.AddComponent<MeshRenderer>();
        // Every map gets a safePoint child, whether or not it turns.
        Ui.Node<safePoint>("safePoint", map.transform);
        if (busStop)
            Ui.Node("BusStop", map.transform);
        return map.gameObject;
    }

    static GameObject MapData(string name, params MapData[] data)
    {
        Map map = Ui.Node<Map>(name, null);
        map.mapDatas = data;
        return map.gameObject;
    }

    // in -> (rotation, out) pairs
    static MapData Data(float inX, float inY, params float[] outs)
    {
        MapData data = new MapData { inMap = new Vector2(inX, inY) };
        // The integer division drops any one or two trailing numbers; for example, Data(0, 1, 0,
        // 0, 1) gets outs {0, 0, 1}, which gives one out with rotation 0 toward (0, 1).
        data.outRotate = new float[outs.Length / 3];
        data.outMap = new Vector2[outs.Length / 3];
        for (int i = 0; i < outs.Length / 3; i++)
        {
            data.outRotate[i] = outs[3 * i];
            // For example, the 90Road triple (90, -1, 0) becomes outRotate 90 with outMap (-1, 0).
            data.outMap[i] = new Vector2(outs[3 * i + 1], outs[3 * i + 2]);
        }
        return data;
    }
}
