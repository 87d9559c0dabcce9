// The engine's part that a scene file and a keyboard would do: builds the scene, plays input lines, prints the state.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        // Interpolated numbers in State use the current culture, so setting it to invariant keeps
        // a dot as the decimal sign on any machine.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Build();
        string line;
        // ReadLine gives null at the end of input, which ends the run; each line becomes one Play
        // and one printed state.
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Play(line));
        }
    }

    // The scene, replacing any earlier one, with the clock at 0.
    public static void Build()
    {
        // Every new GameObject adds itself to Engine.Scene, so the scene and its trigger pairs
        // must be emptied before anything is built.
        Engine.Clear();
        GameObject joe = Body("EskimoJoe", "KillZone", Vector3.zero, 1.5f);
        joe.AddComponent<Rigidbody>();
        joe.AddComponent<Animator>();
        // AddComponent sends Awake at once, so Awake does not see the fields set after it; Start
        // runs in the first Engine.Step and does see them.
        Blaster blaster = joe.AddComponent<Blaster>();
        PlayerScript player = joe.AddComponent<PlayerScript>();
        player.playerSpeed = 20f;
        player.blaster = blaster;
        player.killZone = joe.GetComponent<Collider>();
        player.healthSlider = new GameObject("HealthSlider").AddComponent<Slider>();
        player.damageImage = new GameObject("DamageImage").AddComponent<Image>();

        // The bullet and the mite are templates, deactivated once their components are in place.
        // Step, GameObject.Find and State skip them, while Instantiate makes active copies.
        blaster.bullet = Body("Bullet", "Bullet", Vector3.zero, 0.5f);
        blaster.bullet.AddComponent<Rigidbody>();
        blaster.bullet.AddComponent<Bullet>();
        blaster.bullet.SetActive(false);
        GameObject mite = Body("waterMite", "Enemy", Vector3.zero, 2f);
        Mite(mite, 40f, 10f);
        mite.SetActive(false);

        // The boss starts 80 units along z. With its radius of 4 and the player's 1.5, the two
        // touch only within 5.5 units.
        GameObject boss = Body("waterMiteBoss", "Enemy", new Vector3(0, 0, 80), 4f);
        Enemy_AI_basic bossAI = Mite(boss, 30f, 5f);
        bossAI.isBoss = true;
        bossAI.bossAttackDistance = 20f;
        // The spawner sits on the boss itself and copies the inactive mite template.
        EnemyManager spawner = boss.AddComponent<EnemyManager>();
        spawner.maxEnemies = 3;
        spawner.spawnRate = 1f;
        spawner.zOffest = -10f;
        spawner.waterMite = mite;
        spawner.spawnFrom = boss.transform;

        new GameObject("Main Camera").AddComponent<CameraMovement>().playerPos = joe.transform;
        // The Boundary sphere has radius 120 and the Arena 150, both placed at the origin; the
        // Wall at x=-40 has radius 5.
        Body("Boundary", "Untagged", Vector3.zero, 120f).AddComponent<Boundary>().playerPos = joe.transform;
        Body("Arena", "Untagged", Vector3.zero, 150f).AddComponent<DestroyBullets>();
        Body("Wall", "Wall", new Vector3(-40, 0, 0), 5f);
        new GameObject("Game").AddComponent<GameScript>().player1 = player;
    }

    /// <summary>
    /// Every actor gets a position and one sphere Collider of the given radius.
    /// </summary>
    static GameObject Body(string name, string tag, Vector3 position, float radius)
    {
        GameObject body = new GameObject(name) { tag = tag };
        body.transform.position = position;
        body.AddComponent<Collider>().radius = radius;
        return body;
    }

    /// <summary>
    /// Shared setup for mite and boss: only the distance and speed differ, and damping is 5 for
    /// both.
    /// </summary>
    static Enemy_AI_basic Mite(GameObject body, float attackDistance, float enemyMoveSpeed)
    {
        body.AddComponent<Rigidbody>();
        body.AddComponent<MeshRenderer>();
        Enemy_AI_basic ai = body.AddComponent<Enemy_AI_basic>();
        ai.attackDistance = attackDistance;
        ai.enemyMoveSpeed = enemyMoveSpeed;
        ai.damping = 5f;
        return ai;
    }

    // One line: the keys held (Space W A S D), axes as Name=value, and a number of frames of 0.02 s (default 1).
    public static string Play(string line)
    {
        // Input is reset for every line, so a key or axis held on one line is released on the next
        // unless listed again.
        Input.keys.Clear();
        Input.axes.Clear();
        int frames = 1;
        // Name=value sets an axis, and a bare integer sets the frame count, the last one winning.
        // Anything else must be a KeyCode name, matched case-sensitively; a bad float or an
        // unknown key throws. "Space W 49" holds Space and W for 49 frames, 0.98 s.
        foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            string[] axis = word.Split('=');
            if (axis.Length == 2)
            {
                Input.axes[axis[0]] = float.Parse(axis[1], CultureInfo.InvariantCulture);
            }
            else if (int.TryParse(word, out int count))
            {
                frames = count;
            }
            else
            {
                Input.keys.Add(Enum.Parse<KeyCode>(word));
            }
        }
        // A count of 0 or less steps no frames and only prints the state.
        for (int i = 0; i < frames; i++)
        {
            Engine.Step(0.02f);
        }
        return State();
    }

    static string State()
    {
        // Searched in the scene list without the active check, so the player is still found after
        // being deactivated.
        GameObject joe = Engine.Scene.Find(g => g.name == "EskimoJoe");
        PlayerScript player = joe.GetComponent<PlayerScript>();
        GameScript game = GameObject.Find("Game").GetComponent<GameScript>();
        // Lists every active object with Enemy_AI_basic in scene order, the boss included and the
        // inactive template left out.
        string mites = string.Concat(Engine.Scene.Where(g => g.activeSelf).Select(g => g.GetComponent<Enemy_AI_basic>()).Where(e => e != null)
            .Select(e => $" {e.gameObject.name}{Show(e.transform.position)} ticks={e.damageTicks} frozen={e.isFrozen}"));
        // Only active bullets are counted; the template is inactive, so 0 means no fired bullet is
        // left.
        return $"t={Time.time:0.00} joe{Show(joe.transform.position)} health={player.playerHealth} slider={player.healthSlider.value}"
            + $" dashing={player.isDashing} bullets={Engine.Scene.Count(g => g.activeSelf && g.GetComponent<Bullet>() != null)}{mites}"
            + $" game: player={game.playerHealth} boss={game.bossHealth}";
    }

    static string Show(Vector3 v) => $"({v.x:0.0},{v.y:0.0},{v.z:0.0})";
}
