/*
 * Builds the scenes in code for Host.Start to register: scene 2 is the selection screen, scenes 3
 * to 21 all get the same level, and scenes 0 and 1 are empty. Obj, Box and Trigger make plain
 * GameObjects, each with an optional box collider, tag and parent, and the builders hand them to
 * the scripts' public fields. Clicks and trigger checks only see active colliders, so which
 * objects get a box and which start inactive decides what a command can reach.
 */
using UnityEngine;

// The scenes, built in code as the scene files would be; the art is blank: plain GameObjects.
public static class Scenes
{
    public static void Register()
    {
        Engine.scenes[0] = () => { };
        Engine.scenes[1] = () => { };
        Engine.scenes[2] = Selection;
        for (int i = 3; i <= 21; i++) Engine.scenes[i] = Level;
    }

    /// <summary>
    /// Position is set before parent, and setting the parent keeps positions, so the given position
    /// is where the object ends up.
    /// </summary>
    static GameObject Obj(string name, Vector3 position, Transform parent = null, bool active = true)
    {
        var o = new GameObject(name);
        o.transform.position = position;
        o.transform.parent = parent;
        o.SetActive(active);
        return o;
    }

    // An object with a box collider, such as a button.
    static GameObject Box(string name, Vector3 position, Transform parent = null, bool active = true, float size = 1)
    {
        GameObject o = Obj(name, position, parent, active);
        // size is the cube's edge: a size 4 box at x -20 covers x -22 to -18.
        o.AddComponent<BoxCollider>().size = new Vector3(size, size, size);
        return o;
    }

    static GameObject Trigger(string name, Vector3 position, string tag = "Untagged")
    {
        // At size 2 a trigger overlaps a 1-unit box once their centres are less than 1.5 units
        // apart on every axis.
        GameObject o = Box(name, position, null, true, 2);
        o.tag = tag;
        o.GetComponent<BoxCollider>().isTrigger = true;
        return o;
    }

    static Camera MainCamera(Vector3 position)
    {
        GameObject o = Obj("MainCamera", position);
        // Camera.main and Host's click lookup both find the camera by this tag.
        o.tag = "MainCamera";
        return o.AddComponent<Camera>();
    }

    static void Selection()
    {
        MainCamera(new Vector3(0, 0, -10));
        var s = Obj("Selection", Vector3.zero).AddComponent<excavatorselectionscript>();
        s.yellow = Obj("yellow", new Vector3(-5, 5, 0));
        // Objects made inactive stay out of raycasts, trigger checks and GameObject.Find until
        // they are activated.
        s.red = Obj("red", new Vector3(5, 5, 0), null, false);
        s.three = Obj("three", new Vector3(-5, 10, 0), null, false);
        s.four = Obj("four", new Vector3(5, 10, 0), null, false);
        s.left = Box("left", new Vector3(-10, -5, 0));
        s.right = Box("right", new Vector3(10, -5, 0), null, false);
        Box("select", new Vector3(0, -10, 0));
        s.textLocked = Obj("textLocked", new Vector3(0, 0, 0), null, false);
        s.prizeObj = Obj("prizeObj", new Vector3(0, -2, 0), null, false);
        s.prices = Obj("prices", new Vector3(0, -3, 0)).AddComponent<TextMesh>();
        s.totalSCore = Obj("totalSCore", new Vector3(15, 20, 0)).AddComponent<TextMesh>();
    }

    // Scenes 3 to 21. The buttons are children of the main camera, in front of it.
    static void Level()
    {
        Camera cam = MainCamera(new Vector3(0, 50, -50));
        // The UI is parented to the camera, so setting the camera's position moves the UI along
        // with it.
        Transform ui = cam.transform;
        var t = cam.gameObject.AddComponent<TimeController>();
        var d = cam.gameObject.AddComponent<GameDialogs>();
        var c = cam.gameObject.AddComponent<cameraControll>();
        // front is (0, 50, -49). With the camera unrotated, buttonPaused at front + (-30, 20, 0)
        // is screen point (100, 440), and a click there enters its box 0.5 units along the ray.
        Vector3 front = cam.transform.position + new Vector3(0, 0, 1);
        t.cam = cam;
        t.timeTM = Obj("timeTM", front + new Vector3(0, 20, 0), ui).AddComponent<TextMesh>();
        t.buttonPaused = Box("buttonPaused", front + new Vector3(-30, 20, 0), ui);
        t.fire = Box("fire", front + new Vector3(30, -20, 0), ui);
        // firepause shares fire's spot but starts inactive, so until it is activated a click there
        // hits fire.
        t.firepause = Box("firepause", front + new Vector3(30, -20, 0), ui, false);
        t.btn_rebootfly = Box("btn_rebootfly", front + new Vector3(-30, -20, 0), ui);
        t.btn_rebootground = Box("btn_rebootground", front + new Vector3(-20, -20, 0), ui);
        t.btnPoliceCar = Box("btnPoliceCar", front + new Vector3(-10, -20, 0), ui, false);
        t.joyStick1 = Obj("joyStick1", front + new Vector3(-35, -10, 0), ui);
        t.joystick2 = Obj("joystick2", front + new Vector3(35, -10, 0), ui, false);
        t.carControlls = Obj("carControlls", front + new Vector3(0, -15, 0), ui, false);
        d.pausedDialog = Obj("pausedDialog", front + new Vector3(0, 10, 0), ui, false);
        // As a child of pausedDialog, btnResume stays out of raycasts until the dialog is shown.
        d.btnResume = Box("btnResume", front + new Vector3(0, 10, 0), d.pausedDialog.transform);
        d.failedDialog = Obj("failedDialog", front, ui, false);
        d.timesUpDialog = Obj("timesUpDialog", front, ui, false);
        d.successDialog = Obj("successDialog", front, ui, false);

        // The fighter rides in Jet, which carries the crash checks and so outlives it.
        GameObject jet = Obj("Jet", new Vector3(0, 50, 0));
        // Moving Jet moves Fighter by the same offset; moving Fighter leaves Jet in place.
        GameObject fighter = Box("Fighter", jet.transform.position, jet.transform);
        fighter.AddComponent<Rigidbody>();
        fighter.AddComponent<RadarSystem>();
        fighter.AddComponent<CharterScript>();
        var r = fighter.AddComponent<fireRescue>();
        r.fighter = t.fighter = c.targetObject = fighter;
        // The robot models ride on the fighter and start inactive; the same objects go to both
        // fireRescue and TimeController.
        r.robo1 = t.robo1 = Obj("robo1", fighter.transform.position, fighter.transform, false);
        r.robo2 = t.robo2 = Obj("robo2", fighter.transform.position, fighter.transform, false);
        r.robo1fly = t.robo1fly = Obj("robo1fly", fighter.transform.position, fighter.transform, false);
        r.robo2fly = t.robo2fly = Obj("robo2fly", fighter.transform.position, fighter.transform, false);
        c.flyTarget = Obj("flyTarget", fighter.transform.position + Vector3.up, fighter.transform).transform;
        c.groundTarget = Obj("groundTarget", fighter.transform.position + Vector3.down, fighter.transform).transform;
        c.offSets = new Vector3(0, 0, -50);
        r.joystick2 = t.joystick2;
        r.btn_rebootfly = t.btn_rebootfly;
        r.btn_rebootground = t.btn_rebootground;
        GameObject explosion = Obj("Explosion", new Vector3(0, -100, 0));
        explosion.AddComponent<Rigidbody>();
        var fr = jet.AddComponent<frontRaycast>();
        var br = jet.AddComponent<bottomRaycast>();
        fr.fighter = br.fighter = fighter;
        fr.Effect = br.Effect = explosion;
        // The Rock spans z 28 to 32. A ray from Jet's position along +z starts inside the
        // fighter's box, which does not count as a hit, so it first enters the Rock at distance
        // 28.
        Box("Rock", new Vector3(0, 50, 30), null, true, 4).tag = "crash";

        // Door spans x 9 to 11, so after "move Fighter 9 50 0" the next frame sends OnTriggerEnter
        // to both objects.
        Trigger("Door", new Vector3(10, 50, 0), "doorCollider");
        GameObject man = Trigger("Man", new Vector3(20, 50, 0), "manCollider");
        r.character1 = Obj("character1", man.transform.position, man.transform);
        r.character2 = Obj("character2", man.transform.position, man.transform, false);
        r.character3 = Obj("character3", new Vector3(22, 50, 0));
        r.character3.AddComponent<Animation>();
        // finalCube is deactivated after creation, so it joins trigger checks only once it is
        // activated.
        r.finalCube = Trigger("finalCube", new Vector3(30, 50, 0));
        r.finalCube.SetActive(false);
        r.destination = Obj("destination", new Vector3(30, 52, 0), null, false);

        t.policeCar = Obj("policeCar", Vector3.zero, null, false);
        t.robocar1 = Obj("robocar1", Vector3.zero, t.policeCar.transform, false);
        t.robocar2 = Obj("robocar2", Vector3.zero, t.policeCar.transform, false);
        // This second camera is untagged, so it never becomes Camera.main.
        t.policeCarCam = Obj("policeCarCam", new Vector3(0, 2, -10), t.policeCar.transform, false);
        t.policeCarCam.AddComponent<Camera>();
        t.fire1 = Obj("fire1", new Vector3(40, 50, 0));
        t.fire2 = Obj("fire2", new Vector3(45, 50, 0));
        t.fireparticles = Obj("fireparticles", new Vector3(0, 50, 5), null, false);

        // The enemy starts 40 units behind the fighter along z, and both of its scripts get the
        // fighter as their target.
        GameObject enemy = Obj("Enemy", new Vector3(0, 50, -40));
        enemy.AddComponent<enem>().Target = fighter.transform;
        enemy.AddComponent<enemyShootController>().player = fighter;
        var look = Obj("AILook", enemy.transform.position, enemy.transform).AddComponent<AILook>();
        look.target = fighter.transform;
        // AILook is added disabled, so its Update is skipped until it is enabled.
        look.enabled = false;

        GameObject water = Box("water", new Vector3(-20, 40, 0), null, true, 4);
        water.AddComponent<WaterfallButton>().waterfall = Obj("waterfall", new Vector3(-20, 45, 0), water.transform, false);
        Obj("fireArea", new Vector3(40, 40, 0)).AddComponent<firearea>();
        Obj("checkMove", new Vector3(-40, 40, 0)).AddComponent<checkmovefunction>();
    }
}
