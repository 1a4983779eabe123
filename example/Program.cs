/*
 * Builds a scene for the scripts, turns typed lines into engine input and runs frames. The
 * constructor makes the camera, the player, the tool list and the jetpack text. It also makes
 * off-scene prefabs with per-level stats, and a table of actions that each add a tool's scripts to
 * a new object. Main hands each console line to Run. Run dispatches on the first word: tool levels
 * go into the shared tool list, enemies are added and tracked, mouse and keys set input, and wait
 * runs frames and returns a report.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for the scripts in src/: builds the scene they look up, places a tool's object the
/// first time the tool is given, feeds input and runs the frames.
/// </summary>
public class Game
{
    /// <summary>
    /// Destroyed enemies stay in the list and compare equal to null, so positions never shift and
    /// Report prints them as gone.
    /// </summary>
    public readonly List<Enemy> Enemies = new List<Enemy>();
    readonly Tool_Spawner_script toolSpawner;
    readonly Player_Script player;
    readonly Text jetpackText;
    /// <summary>
    /// Names missing from this table can still be given a level, but no object is made for them.
    /// </summary>
    readonly Dictionary<string, Action<GameObject>> tools;
    /// <summary>
    /// Holds the names whose object exists, so giving a tool again only changes its level.
    /// </summary>
    readonly HashSet<string> placed = new HashSet<string>();

    public Game()
    {
        // Clears the scene, coroutines and held keys left by an earlier Game, so it must run
        // before any object below is made.
        Engine.Reset();
        new GameObject("Main Camera").AddComponent<Camera>();
        var playerObject = new GameObject("Player");
        playerObject.AddComponent<Rigidbody2D>();
        playerObject.AddComponent<Animator>();
        player = playerObject.AddComponent<Player_Script>();
        toolSpawner = new GameObject("Tool_spawner").AddComponent<Tool_Spawner_script>();
        // Starts empty; GiveTool adds an entry per name.
        toolSpawner.Tools = new List<Tools>();
        var ui = new GameObject("Jetpack");
        jetpackText = ui.AddComponent<Text>();
        jetpackText.text = "Off";
        ui.AddComponent<UI_Jetpack>();

        // Prefabs, each with its stats for levels 1 and 2: Speed, Damage, LifeSpan, DamageCooldown, Size.
        var dagger = Prefab<DaggerScript>("Dagger", 0.2f);
        dagger.weaponStats = Weapon((10, 5, 2, 0, 0), (15, 10, 2, 0, 0));
        dagger.rb = dagger.gameObject.AddComponent<Rigidbody2D>();
        var drone = Prefab<Drone_script>("Drone", 0.5f);
        drone.weaponStats = Weapon((1, 3, 5, 0.5f, 0), (0.5f, 6, 5, 0.25f, 0));
        drone.rb = drone.gameObject.AddComponent<Rigidbody2D>();
        drone.animator = drone.gameObject.AddComponent<Animator>();
        var fireBall = Prefab<Fire_Ball_Script>("Fire Ball", 0.5f);
        fireBall.weaponStats = Weapon((3, 4, 0, 0, 0), (5, 8, 0, 0, 0));
        fireBall.Size = new Vector3(0.02f, 0.02f, 0);
        var missile = Prefab<Missiles>("Missiles", 0.3f);
        missile.weaponStats = Weapon((0, 10, 0, 0, 0), (0, 20, 0, 0, 0));
        missile.duration = 1;
        var poison = Prefab<Poison_script>("Poison", 2);
        poison.weaponStats = Weapon((0, 2, 0, 0, 0.01f), (0, 4, 0, 0, 0.005f));

        // Each tool's object, with its prefab and its stats for levels 1 and 2: NumberOfSpawns, SpawnRate.
        tools = new Dictionary<string, Action<GameObject>>
        {
            ["Dagger"] = o => { var s = o.AddComponent<DaggerSpawner>(); s.Dagger = dagger.gameObject; s.spawnerStats = Spawner((1, 1), (3, 0.5f)); },
            ["Drone"] = o => { var s = o.AddComponent<Drone_spawner>(); s.Drone = drone.gameObject; s.spawnerStats = Spawner((1, 3), (1, 2)); },
            ["Fire Ball"] = o => { var s = o.AddComponent<Fire_Ball_Spawner>(); s.Fire_Ball = fireBall.gameObject; s.spawnerStats = Spawner((1, 2), (1, 1)); },
            ["Missiles"] = o => { var s = o.AddComponent<Missiles_spawner>(); s.Missiles = missile.gameObject; s.spawnerStats = Spawner((1, 1), (2, 1)); },
            ["Poison"] = o => { var s = o.AddComponent<Poison_Spawner>(); s.Posion = poison.gameObject; s.spawnerStats = Spawner((1, 1), (1, 0.5f)); },
            ["Jetpack"] = o => o.AddComponent<Jetpack_Script>().toolStats = new List<ToolStats>
            {
                new ToolStats { FlyTime = 1, Cooldown = 3 },
                new ToolStats { FlyTime = 2, Cooldown = 4 },
            },
        };
    }

    static T Prefab<T>(string name, float radius) where T : MonoBehaviour, new()
    {
        // A prefab stays out of the scene list, so it gets no messages or trigger checks until
        // Instantiate copies it in.
        var prefab = new GameObject(name, prefab: true);
        prefab.AddComponent<CircleCollider2D>().radius = radius;
        return prefab.AddComponent<T>();
    }

    /// <summary>
    /// Index 0 is level 1. Size becomes a square vector, e.g. 0.01 gives (0.01, 0.01, 0).
    /// </summary>
    static List<WeaponStats> Weapon(params (float speed, float damage, float lifeSpan, float cooldown, float size)[] levels) =>
        levels.Select(l => new WeaponStats { Speed = l.speed, Damage = l.damage, LifeSpan = l.lifeSpan, DamageCooldown = l.cooldown, Size = new Vector3(l.size, l.size, 0) }).ToList();

    /// <summary>
    /// Index 0 is level 1; each tuple gives a spawn count and a rate.
    /// </summary>
    static List<SpawnerStats> Spawner(params (int count, float rate)[] levels) =>
        levels.Select(l => new SpawnerStats { NumberOfSpawns = l.count, SpawnRate = l.rate }).ToList();

    /// <summary>Carries out one typed command; returns what to print, or null.</summary>
    public string Run(string line)
    {
        // Dropping empty entries lets repeated spaces pass; a blank line leaves no words and
        // returns null.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.FirstOrDefault())
            {
                case null:
                    return null;
                // The name is every word between the first and the last, so "tool Fire Ball 1"
                // gives name "Fire Ball" and level 1.
                case "tool" when words.Length > 2:
                    return GiveTool(string.Join(" ", words[1..^1]), int.Parse(words[^1], CultureInfo.InvariantCulture));
                case "enemy" when words.Length == 4:
                    return AddEnemy(Number(words[1]), Number(words[2]), Number(words[3]));
                case "mouse" when words.Length == 3:
                    Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]));
                    return null;
                // The guard covers both words; an unknown key name makes Enum.Parse throw an
                // ArgumentException, caught below.
                case "press" or "release" when words.Length == 2:
                    Input.SetKey(Enum.Parse<KeyCode>(words[1]), words[0] == "press");
                    return null;
                // Engine.Run rounds seconds to 0.02 s frames, so "wait 0.5" runs 25 frames before
                // the report.
                case "wait" when words.Length == 2:
                    Engine.Run(Number(words[1]));
                    return Report();
            }
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is OverflowException)
        {
        }
        // Unknown words, wrong word counts and parse failures all end here; other exceptions
        // propagate.
        return "cannot read: " + line;
    }

    /// <summary>
    /// Invariant culture reads "0.5" the same on any machine.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    string GiveTool(string name, int level)
    {
        // Checked before anything is recorded, since each stats list holds two levels.
        if (level < 1 || level > 2) return "levels are 1 and 2";
        var tool = toolSpawner.Tools.Find(t => t.Name == name);
        // The entry is added even when no object answers to the name.
        if (tool == null) toolSpawner.Tools.Add(tool = new Tools { Name = name });
        tool.Level = level;
        if (!tools.TryGetValue(name, out var place)) return name + " is listed, but no object answers to it";
        // HashSet.Add is false for a name already placed, so "tool Dagger 2" after "tool Dagger 1"
        // only raises the level.
        if (placed.Add(name)) place(new GameObject(name + " tool"));
        return null;
    }

    string AddEnemy(float x, float y, float health)
    {
        // Numbered from the count, so the first is "Enemy 1".
        var enemy = new GameObject("Enemy " + (Enemies.Count + 1)) { tag = "Enemy" };
        enemy.transform.position = new Vector3(x, y);
        enemy.AddComponent<CircleCollider2D>();
        Enemies.Add(enemy.AddComponent<Enemy>());
        // Enemies[^1] is the enemy just added.
        Enemies[^1].health = health;
        return null;
    }

    string Report()
    {
        // Counts scene objects only, so prefabs are not counted.
        string Count<T>() where T : Component => UnityEngine.Object.FindObjectsOfType<T>().Length.ToString();
        // Uses the engine's overloaded ==, so a destroyed enemy prints "gone".
        var enemies = Enemies.Select((e, i) => $"{i + 1}:" + (e == null ? "gone" : e.health.ToString(CultureInfo.InvariantCulture)));
        // Time is frame count times 0.02, shown to two decimals, e.g. "t=0.50".
        return FormattableString.Invariant($"t={Time.time:0.00} enemies {string.Join(" ", enemies)} | daggers {Count<DaggerScript>()} drones {Count<Drone_script>()} ")
            + $"fire balls {Count<Fire_Ball_Script>()} missiles {Count<Missiles>()} poison {Count<Poison_script>()} | flying {player.Flying} jetpack {jetpackText.text}";
    }
}

public static class Program
{
    public static void Main()
    {
        var game = new Game();
        // Stops at end of input, when ReadLine returns null.
        for (string line; (line = Console.ReadLine()) != null;)
        {
            string output = game.Run(line);
            if (output != null) Console.WriteLine(output);
        }
    }
}
