// The editor's part: the build's two scenes, built in code as their scene files would hold them.
// There are no scene or asset files and no art: each visual is an empty placeholder object.
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Each static field is set as its scene builder runs, so Program reads the scene without
/// searching. Once a scene load removes those objects, the field tests false.
/// </summary>
public static class Scenes
{
    public static GUI_Logic Menu;
    public static PlayerController Player;
    public static EnergyAreaRefill Area;
    public static GameflowMAnager Gameflow;

    public static void Register()
    {
        // Binds build indices 0 and 1 to the builders that SceneManager.LoadScene takes.
        SceneManager.AddScene(0, MainMenu);
        SceneManager.AddScene(1, MainGame);
    }

    /// <summary>
    /// The parent is set before the local position, so x, y and z are relative to it. For example,
    /// Flame1 at (0.3, 0, 2) under the torso at (0, 1.5, 0), on a player at the origin, lands at
    /// (0.3, 1.5, 2) in the world while unrotated.
    /// </summary>
    static GameObject Make(string name, GameObject parent, float x = 0, float y = 0, float z = 0)
    {
        var go = new GameObject(name);
        if (parent)
            go.transform.SetParent(parent.transform);
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    static T Make<T>(string name, GameObject parent, float x = 0, float y = 0, float z = 0) where T : Component, new()
    {
        return Make(name, parent, x, y, z).AddComponent<T>();
    }

    /// <summary>"Main Menu", build index 0.</summary>
    public static void MainMenu()
    {
        // Only Splash starts active, and Click finds Play and Exit only while MainMenu is active.
        Menu = new GameObject("Canvas").AddComponent<GUI_Logic>();
        Menu.Splash = Make("Splash", Menu.gameObject);
        Menu.MainMenu = Make("MainMenu", Menu.gameObject);
        Menu.Control = Make("Control", Menu.gameObject);
        Menu.MainMenu.SetActive(false);
        Menu.Control.SetActive(false);
        Make<Button>("Play", Menu.MainMenu).onClick.AddListener(Menu.OnContinue);
        Make<Button>("Exit", Menu.MainMenu).onClick.AddListener(Menu.OnExit);
    }

    /// <summary>"Main Game", build index 1.</summary>
    public static void MainGame()
    {
        var scene = new GameObject("Scene");
        GameObject floor = Make("Floor", scene, 0, -0.5f, 0);
        floor.layer = 8;
        // An 80 by 80 slab one unit deep, centred at y -0.5, so its top is the ground at y 0.
        floor.AddComponent<BoxCollider>().size = new Vector3(80, 1, 80);
        Camera camera = Make<Camera>("Main Camera", scene, 0, 30, 0);
        camera.gameObject.tag = "MainCamera";
        // From 30 up, the 600 pixel height spans 2 × 20 world units, so a pixel is about 0.067
        // units. The view reaches 20 along z and about 26.7 along x from its centre.
        camera.orthographicSize = 20;

        var hud = new GameObject("HUD");
        ScoreManager score = hud.AddComponent<ScoreManager>();
        score.Enemy1Text = Make<Text>("Enemy1Killed", hud);
        score.Enemy2Text = Make<Text>("Enemy2Killed", hud);
        score.Enemy3Text = Make<Text>("Enemy3Killed", hud);
        score.Heart1 = Make("Heart1", hud);
        score.Heart2 = Make("Heart2", hud);
        score.Heart3 = Make("Heart3", hud);
        // One GameflowMAnager is shared by the score manager, this class and the enemy manager.
        score.gameflow = Gameflow = hud.AddComponent<GameflowMAnager>();
        Gameflow.scene = scene;
        Gameflow.hud = Make("ScoreScreen", hud);
        Gameflow.hud.SetActive(false);
        Gameflow.round = Make<Text>("Round", Gameflow.hud);
        Gameflow.score = Make<Text>("Score", Gameflow.hud);
        Make<Button>("Exit", Gameflow.hud).onClick.AddListener(Gameflow.OnButtExit);

        var prefabs = new GameObject("Prefabs");
        // Prefab originals sit under this inactive root, so they never get Awake, Start or Update
        // and are left out of object searches. A copy of one child takes that child's own active
        // flag and has no parent, so it runs.
        prefabs.SetActive(false);
        GameObject bullet = Make("Bullet", prefabs);
        bullet.tag = "Bullet";
        bullet.AddComponent<Rigidbody>().useGravity = false;
        SphereCollider shell = bullet.AddComponent<SphereCollider>();
        shell.radius = 0.1f;
        shell.isTrigger = true;
        Destroy remains = bullet.AddComponent<Destroy>();
        remains.CreateOnDeath = Make("BulletHit", prefabs);
        remains.AliveTime = 0.5f;
        bullet.AddComponent<DestroyOnCollision>();
        GameObject cube = Make("Cube", prefabs);
        // CubesExplosion sets the velocity on each copy's Rigidbody, so the cube needs one.
        cube.AddComponent<Rigidbody>();
        EnemyAttackParticles effect = Make<EnemyAttackParticles>("AttackEffect", prefabs);
        // Instantiate redirects references that point inside the copied object, so each copy's
        // target is its own child.
        effect.target = Make("target", effect.gameObject);

        GameObject player = Make("Player", scene);
        player.tag = "Player";
        player.AddComponent<CharacterController>().center = new Vector3(0, 1, 0);
        player.AddComponent<AudioSource>();
        EnergyContainer energy = player.AddComponent<EnergyContainer>();
        Player = player.AddComponent<PlayerController>();
        PlayerShooting shooting = player.AddComponent<PlayerShooting>();
        Player.torso = Make<Animator>("torso", player, 0, 1.5f, 0);
        Player.legs = Make<Animator>("legs", player, 0, 0.5f, 0);
        Player.ball = Make<Animator>("ball", player, 0, 1, 0);
        energy.EnergyBall = Player.ball.gameObject.AddComponent<Light>();
        energy.score = score;
        energy.healthSlider = Make<Slider>("Energy", hud);
        energy.damageImage = Make<Image>("Damage", hud);
        energy.damageImage.color = Color.clear;
        GameObject torso = Player.torso.gameObject;
        shooting.Bullet = bullet;
        shooting.Speed = 20;
        shooting.Gun = Make("Gun", torso, 0.3f, 0, 1).transform;
        shooting.Gun2 = Make("Gun2", torso, -0.3f, 0, 1).transform;
        shooting.Flame1 = Flame("Flame1", torso, 0.3f);
        shooting.Flame2 = Flame("Flame2", torso, -0.3f);
        shooting.Flame = Make<AudioSource>("FlameSound", player);
        shooting.shoot = Make<AudioSource>("ShootSound", player);
        Make<FindPlayerBallAndSetTarget>("BallBeam", scene).target = Make("BallBeamTarget", scene);

        // The scene root sits at the origin, so these three pickup points are world positions.
        foreach (Vector3 at in new[] { new Vector3(6, 1, 0), new Vector3(-10, 1, 6), new Vector3(10, 1, -8) })
        {
            GameObject pickup = Make("Energy", scene, at.x, at.y, at.z);
            pickup.AddComponent<Rigidbody>();
            pickup.AddComponent<SphereCollider>();
            pickup.AddComponent<Destroy>();
            pickup.AddComponent<EnergyRefill>();
        }
        Area = Make<EnergyAreaRefill>("EnergyArea", scene, -10, 0, -10);
        BoxCollider zone = Area.gameObject.AddComponent<BoxCollider>();
        zone.isTrigger = true;
        zone.center = new Vector3(0, 1, 0);
        // With the object at (-10, 0, -10), the trigger covers x and z from -12 to -8 and y from 0
        // to 2.
        zone.size = new Vector3(4, 2, 4);
        Area.target = Make("AreaBeam", scene);
        Area.Dummy = Make("AreaDummy", scene, -10, -5, -10);
        Area.Particles = Make("Particles", Area.gameObject);

        // At z 24 the spawner sits beyond the top of the view, which ends at z 20.
        EnemySpawner spawner = Make<EnemySpawner>("Spawner", scene, 0, 0, 24);
        spawner.Enemy1 = Enemy<EnemyChase>("Enemy1", 0, prefabs, effect.gameObject, cube);
        spawner.Enemy2 = Enemy<EnemyBallLaunch>("Enemy2", 1, prefabs, effect.gameObject, cube);
        spawner.Enemy3 = Enemy<EnemyChase>("Enemy3", 2, prefabs, effect.gameObject, cube);
        // Enemy3 uses the same movement script as Enemy1 but has no wait between attacks.
        spawner.Enemy3.GetComponent<EnemyAttack>().TimerBetweenAtck = 0;
        spawner.radius = 3;
        spawner.amount1 = 2;
        spawner.amount2 = 1;
        spawner.amount3 = 1;
        EnemyManager manager = Make<EnemyManager>("EnemyManager", scene);
        manager.Spawners = new[] { spawner };
        manager.round_increase = 0.2f;
        manager.gameflow = Gameflow;
    }

    /// <summary>
    /// A trigger box tagged Fire, 2 units ahead of the torso, that starts inactive so the report
    /// shows flames off.
    /// </summary>
    static GameObject Flame(string name, GameObject torso, float x)
    {
        GameObject flame = Make(name, torso, x, 0, 2);
        flame.tag = "Fire";
        BoxCollider fire = flame.AddComponent<BoxCollider>();
        fire.isTrigger = true;
        fire.size = new Vector3(0.6f, 1, 2);
        flame.SetActive(false);
        return flame;
    }

    /// <summary>
    /// Builds an enemy prefab under the inactive Prefabs root. Components on one object update in
    /// the order they were added, so the movement script T runs before EnemyAttack each frame.
    /// </summary>
    static GameObject Enemy<T>(string name, int id, GameObject prefabs, GameObject effect, GameObject cube) where T : MonoBehaviour, new()
    {
        GameObject enemy = Make(name, prefabs);
        enemy.AddComponent<NavMeshAgent>();
        enemy.AddComponent<CapsuleCollider>().center = new Vector3(0, 1, 0);
        // The animator starts in state Idle. A set Activate trigger moves it to Chase, and
        // Deactivate to Disabled, in that frame's animation step.
        Animator animator = enemy.AddComponent<Animator>();
        animator.transitions["Activate"] = "Chase";
        animator.transitions["Deactivate"] = "Disabled";
        enemy.AddComponent<T>();
        enemy.AddComponent<EnemyAttack>().AttackEffect = effect;
        // The id is 0, 1 or 2, as the three calls from MainGame pass it.
        enemy.AddComponent<EnemyHealth>().ID = id;
        enemy.AddComponent<Destroy>();
        enemy.AddComponent<CubesExplosion>().Cube = cube;
        return enemy;
    }
}
