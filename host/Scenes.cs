/*
 * Builds each scene in code: a builder makes the objects, adds the game's components and fills
 * their fields, private ones through Set. Register must run before the first LoadScene, since
 * scenes are built from what it registers by name. Objects meant only to be copied go through
 * Prefab, and every collider comes from Box.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The game's four scenes, built from code as the engine builds them from scene files. Art and
/// sound are blank placeholders: named clips, and plain boxes where something must touch them.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Program.Take checks these keys first, so a step naming a scene loads it even if a button
    /// shares the name.
    /// </summary>
    public static readonly Dictionary<string, Action> All = new Dictionary<string, Action>
    {
        { "Loading", LoadingScene }, { "Main", MainScene }, { "Menu", MenuScene }, { "Quit", QuitScene },
    };

    /// <summary>
    /// Its length of six also bounds the tag loop below, so PlatformCase3, which has seven kinds,
    /// gets no tags.
    /// </summary>
    static readonly string[] Six = { "A", "B", "C", "D", "E", "F" };

    public static void Register()
    {
        foreach (var scene in All)
        {
            SceneManager.Register(scene.Key, scene.Value);
        }
    }

    static void LoadingScene()
    {
        new GameObject("Loader").AddComponent<LoadScene>();
        NewBird(1);
        // The boxes touch once their centres are under (0.6 + 0.3) / 2 = 0.45 apart, so the bird
        // falling from y 1 meets the platform at y -0.55.
        Box("Platform", 0, -1, 1.5f, 0.3f).AddComponent<LoadJumping>();
    }

    static void MainScene()
    {
        GameObject camera = new GameObject("Main Camera");
        camera.transform.position = new Vector3(0, 0, -10);
        Camera view = camera.AddComponent<Camera>();
        camera.AddComponent<CameraFollow>();

        // The bird starts 0.8 above the ground's centre; the boxes, 0.6 and 0.5 high, begin to
        // touch when that gap drops below 0.55.
        NewBird(3.8f).AddComponent<Bird>().BirdDiePrefab = Prefab(new GameObject("BirdDie"));
        Box("Ground", 0, 3, 2.5f, 0.5f).AddComponent<PlatformBase>();

        SoundManager sound = new GameObject("SoundManager").AddComponent<SoundManager>();
        // Each name is the SoundManager field that Set fills, so a misspelt one throws while the
        // scene builds.
        foreach (string source in new[] { "Suara", "JumpSound", "SFXforItem" })
        {
            Set(sound, source, new GameObject(source).AddComponent<AudioSource>());
        }
        foreach (string clip in new[] { "Jump", "BirdExplosionSFX", "ItemSFX", "EnemyDestroySFX", "BirdDieSFX", "PlatformCrashSFX" })
        {
            Set(sound, clip, new AudioClip { name = clip });
        }
        sound.BirdFallSFX = Clips("BirdFallSFX", 3);
        sound.PlatformSFX = Clips("PlatformSFX", 3);
        sound.BirdItemSFX = Clips("BirdItemSFX", 6);

        Score score = new GameObject("ScoreManager").AddComponent<Score>();
        foreach (string text in new[] { "ScoreText", "PointText", "Score_Panel", "Highscore_Panel", "Point_Panel", "Live_Panel" })
        {
            Set(score, text, NewText(text));
        }

        LevelGenerator level = new GameObject("LevelGenerator").AddComponent<LevelGenerator>();
        level.Regenerated = 85;
        level.PointWidht = new GameObject("PointWidht").transform;
        level.PointWidht.position = new Vector3(view.pixelWidth, 0, 0);
        level.TebingKiri = Prefab(new GameObject("TebingKiri"));
        level.TebingKanan = Prefab(new GameObject("TebingKanan"));
        level.PlatformCase0 = Platforms<PlatformCase0>("PlatformCase0_", Six);
        level.PlatformCase1 = Platforms<PlatformCase1>("PlatformCase1_", Six);
        level.PlatformCase2 = Platforms<PlatformCase2>("PlatformCase2_", Six);
        level.PlatformCase3 = Platforms<PlatformCase3>("PlatformCase3_", new[] { "A", "B", "C1", "C2", "D", "E", "F" });
        // Case1 alternates RED and GREEN from index 0; Case2 cycles Untagged, SINE, MOVEDOWN, so
        // index 4 gets SINE.
        for (int i = 0; i < Six.Length; i++)
        {
            level.PlatformCase1[i].tag = i % 2 == 0 ? "RED" : "GREEN";
            level.PlatformCase2[i].tag = new[] { "Untagged", "SINE", "MOVEDOWN" }[i % 3];
        }
        level.Item = Array.ConvertAll(new[] { "Apple", "Banana", "Donat", "Egg", "Meat", "Strawberry", "Watermelon" }, item => Prefab(new GameObject(item)));
        level.Enemy = new GameObject[14];
        for (int i = 0; i < level.Enemy.Length; i++)
        {
            // Even entries are saw blades, odd ones (Enemy[7] among them) spikes; both kill.
            GameObject enemy = Prefab(Box(i % 2 == 0 ? "SawBlade" : "Spike", 0, 0, 0.6f, 0.6f));
            enemy.AddComponent<Spike>();
            if (i % 2 == 0)
            {
                enemy.AddComponent<Animator>();
                enemy.AddComponent<SawBlade>();
            }
            level.Enemy[i] = enemy;
        }

        // Example: a 1080 by 1920 pixel view of size 5 gives 10 / 1920 units a pixel, so edge =
        // (1080 - 540) × 10 / 1920 = 2.8125; CameraFollow moves only y, so the edge holds.
        float edge = view.ScreenToWorldPoint(level.PointWidht.position).x;
        // Triggers 100000 high reach any height the bird climbs to and report it through
        // OnTriggerEnter2D.
        Box("SideLeft", -edge, 0, 0.2f, 100000).GetComponent<BoxCollider2D>().isTrigger = true;
        Box("SideRight", edge, 0, 0.2f, 100000).GetComponent<BoxCollider2D>().isTrigger = true;
    }

    static void MenuScene()
    {
        // Each ad scene builds its own AdManager; the Menu object must keep the name Menu, since
        // the ad's reward and close handlers find it by that name.
        new GameObject("AdManager").AddComponent<AdmobControler>();
        Menu menu = new GameObject("Menu").AddComponent<Menu>();
        menu.txtpoint = NewText("txtpoint");
        menu.txtbird = NewText("txtbird");
        menu.ButtonWatchAd = NewButton("TontonIklan", menu.TontonIklan);
        NewButton("AmbilPoint", menu.AmbilPoint);
        NewButton("ToMain", menu.ToMain);
    }

    static void QuitScene()
    {
        new GameObject("AdManager").AddComponent<AdmobControler>();
        QuitControl quit = new GameObject("QuitControl").AddComponent<QuitControl>();
        NewButton("YesQuit", quit.YesQuit);
        NewButton("CancelQuit", quit.CancelQuit);
    }

    /// <summary>
    /// Program and CameraFollow find the bird by this name; the Rigidbody2D is what makes it fall.
    /// </summary>
    static GameObject NewBird(float y)
    {
        GameObject bird = Box("Bird", 0, y, 0.6f, 0.6f);
        bird.tag = "Player";
        bird.AddComponent<Rigidbody2D>();
        return bird;
    }

    static GameObject Box(string name, float x, float y, float width, float height)
    {
        GameObject box = new GameObject(name);
        box.transform.position = new Vector3(x, y, 0);
        box.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        return box;
    }

    /// <summary>
    /// A prefab is an inactive object: only its copies take part.
    /// </summary>
    static GameObject Prefab(GameObject prefab)
    {
        prefab.SetActive(false);
        return prefab;
    }

    static GameObject[] Platforms<T>(string name, string[] kinds) where T : Component, new()
    {
        // Names join prefix and kind, such as PlatformCase3_C1; each platform is an inactive 1.5
        // by 0.3 box carrying one T.
        return Array.ConvertAll(kinds, kind =>
        {
            GameObject platform = Prefab(Box(name + kind, 0, 0, 1.5f, 0.3f));
            platform.AddComponent<T>();
            return platform;
        });
    }

    static AudioClip[] Clips(string name, int count)
    {
        AudioClip[] clips = new AudioClip[count];
        // Clips("BirdItemSFX", 6) gives BirdItemSFX0 up to BirdItemSFX5; a count of 0 gives an
        // empty array.
        for (int i = 0; i < count; i++)
        {
            clips[i] = new AudioClip { name = name + i };
        }
        return clips;
    }

    static Text NewText(string name)
    {
        return new GameObject(name).AddComponent<Text>();
    }

    static Button NewButton(string name, UnityAction onClick)
    {
        Button button = new GameObject(name).AddComponent<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }

    /// <summary>
    /// Sets a serialized field, private ones too, as the engine's loader does.
    /// </summary>
    static void Set(object target, string field, object value)
    {
        // Private fields of a base class are not found; a name with no field makes GetField return
        // null, and SetValue then throws.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }
}
