/*
 * Builds each scene's objects in code and wires the scripts' fields as the editor would; register
 * hands the four builders to engine.scenes under the names the scripts load. One weapon table
 * feeds both scenes. The shop gets display strings and prices from it, and the game gets the stats
 * set on each weapon object, so row i is the same gun in both. The shop's ids i + 1 match the
 * game's weapon slots. Objects that scripts clone are built as inactive prefabs, so only their
 * copies run.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects, scripts and Inspector values, as the editor's scenes would.
/// </summary>
public static class scenes
{
    // name, damage, heat a shot, seconds between shots, price; the shop and the game share them.
    static readonly (string name, int damage, float warm, float rate, int price)[] weapons =
    {
        ("AR23", 20, 8, 0.15f, 0), ("M5", 24, 9, 0.18f, 3), ("MP3", 14, 5, 0.09f, 6),
        ("P90", 12, 4, 0.07f, 9), ("AR23 Carbon", 26, 8, 0.14f, 12), ("M5 Carbon", 30, 9, 0.17f, 15),
        ("MP3 Carbon", 18, 5, 0.08f, 18), ("P90 Carbon", 16, 4, 0.06f, 21), ("AR23 Gold", 34, 9, 0.13f, 24),
    };
    /// <summary>
    /// Weapon row i gets weapon_scripts[i % 4]. Rows 0, 4 and 8 (AR23, AR23 Carbon, AR23 Gold) all
    /// use AR23, and row 5 uses M5_script.
    /// </summary>
    static readonly Type[] weapon_scripts = { typeof(AR23), typeof(M5_script), typeof(MP3_script), typeof(p_90_script) };

    public static void register()
    {
        engine.scenes["0"] = menu;
        engine.scenes["1"] = game;
        engine.scenes["2"] = shop;
        // No builder is registered for "3". engine.load looks the name up with the indexer, so
        // loading a name that is not registered throws KeyNotFoundException.
        engine.scenes["4"] = results;
    }

    static GameObject obj(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        GameObject g = new GameObject(name);
        // The parent is set before localPosition, so x and y are offsets from the parent: a muzzle
        // at 0.9 under a weapon sits 0.9 along that weapon's rotated x axis.
        if (parent != null) g.transform.parent = parent.transform;
        g.transform.localPosition = new Vector3(x, y);
        return g;
    }
    static GameObject prefab(string name)
    {
        GameObject g = obj(name);
        // The engine gives inactive objects no Start or Update, and FindObjectOfType skips them,
        // so a prefab only acts through the copies that Instantiate makes active.
        g.SetActive(false);
        return g;
    }
    static GameObject[] hidden(string name, GameObject parent, int count)
    {
        GameObject[] all = new GameObject[count];
        // Each one starts inactive as a child of parent, so hiding or destroying the parent covers
        // all of them.
        for (int i = 0; i < count; i++) (all[i] = obj(name, parent)).SetActive(false);
        return all;
    }
    static void box(GameObject g, float width, float height, bool trigger = false)
    {
        BoxCollider2D b = g.AddComponent<BoxCollider2D>();
        b.size = new Vector2(width, height);
        b.isTrigger = trigger;
    }
    static AudioClip clip(string name) => new AudioClip { name = name };
    static Text text(string name) => obj(name).AddComponent<Text>();
    /// <summary>Sets a serialized field by name, as the editor does for a script chosen by type.</summary>
    static void set(object script, string field, object value) => script.GetType().GetField(field).SetValue(script, value);

    static void menu()
    {
        GameObject g = obj("menu");
        menu_manager m = g.AddComponent<menu_manager>();
        m.transition = g.AddComponent<Animator>();
        m.source = g.AddComponent<AudioSource>();
        m.clip = clip("click");
        m.texto = text("records");
        m.ad = obj("ads").AddComponent<admob>();
        m.ad.app_id = "app id";
    }

    static void shop()
    {
        GameObject g = obj("shop");
        shop_script s = g.AddComponent<shop_script>();
        s.shop_source = g.AddComponent<AudioSource>();
        // All seven arrays share the length n = 9 and are indexed by table row.
        int n = weapons.Length;
        s.primary_weapons = new GameObject[n];
        s.primary_names = new string[n];
        s.primary_damages = new string[n];
        s.primary_temperature = new string[n];
        s.primary_rates = new string[n];
        s.prices = new int[n];
        s.inv_primary_id = new int[n];
        for (int i = 0; i < n; i++)
        {
            s.primary_weapons[i] = obj(weapons[i].name, g);
            s.primary_names[i] = weapons[i].name;
            s.primary_damages[i] = weapons[i].damage.ToString();
            s.primary_temperature[i] = weapons[i].warm.ToString();
            s.primary_rates[i] = weapons[i].rate.ToString();
            s.prices[i] = weapons[i].price;
            // Ids start at 1: row 0 (AR23) is id 1 and row 8 is id 9, matching the game's
            // items.weapons slots 1 to 9.
            s.inv_primary_id[i] = i + 1;
        }
        s.weapon_name = text("weapon name");
        s.damage = text("damage");
        s.temperature = text("temperature");
        s.rate = text("rate");
        s.buy_Text = text("buy");
        s.bitcoin_quantity = text("money");
        s.clip = clip("no money");
        s.clip2 = clip("click");
        s.clip3 = clip("bought");
        s.clip4 = clip("equipped");
        s.black_screen = obj("black screen", g);
    }

    static void game()
    {
        // Four static boxes on the ground layer fence the play area: a floor at y -3 and a ceiling
        // at y 40, both 700 wide, and walls at x -320 and x 40, both 90 tall.
        foreach ((float x, float y, float width, float height) in new[] { (0f, -3f, 700f, 1f), (0f, 40f, 700f, 1f), (-320f, 0f, 1f, 90f), (40f, 0f, 1f, 90f) })
        {
            GameObject wall = obj("ground", null, x, y);
            wall.layer = LayerMask.NameToLayer("ground");
            box(wall, width, height);
        }

        GameObject player = obj("player");
        player.tag = "player";
        box(player, 1, 2);
        player.AddComponent<Rigidbody2D>();
        AudioSource source = player.AddComponent<AudioSource>();
        GameObject model = obj("model", player);
        // The chain runs player, model, weapon model, weapon parent, then each weapon, so turning
        // the weapon model carries every gun, muzzle flash and spawner below it.
        GameObject weapon_model = obj("weapon model", model, 0.3f, 0.2f);
        GameObject weapon_parent = obj("weapon parent", weapon_model);
        // weapon_script and minigun_player share this one inactive capsule prefab.
        GameObject capsule = prefab("capsule");
        capsule.AddComponent<Rigidbody2D>();

        itens_controller items = player.AddComponent<itens_controller>();
        // The array has one slot more than the table, and slot i + 1 holds row i, matching the
        // shop's ids.
        items.weapons = new GameObject[weapons.Length + 1];
        for (int i = 0; i < weapons.Length; i++)
        {
            GameObject w = obj(weapons[i].name, weapon_parent);
            // AddComponent<T> needs its type at compile time, so the generic method is built by
            // reflection for the script type chosen at run time. All four types share the field
            // names set below.
            Component script = (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(weapon_scripts[i % 4]).Invoke(w, null);
            set(script, "model", w);
            set(script, "damage", weapons[i].damage);
            set(script, "rate", weapons[i].rate);
            set(script, "warm_value", weapons[i].warm);
            set(script, "shot_pitch", 0.9f + i * 0.05f);
            set(script, "capsule_spawner", obj("capsule spawner", w, 0.2f, 0.1f).transform);
            set(script, "raycast_spawner", obj("raycast spawner", w, 0.8f).transform);
            set(script, "muzzle_pos", obj("muzzle", w, 0.9f).transform);
            items.weapons[i + 1] = w;
        }
        // A game started before the shop was ever opened reads active_id 0: the starter weapon.
        items.weapons[0] = items.weapons[1];

        p_movement move = player.AddComponent<p_movement>();
        move.touchpad = obj("touchpad").AddComponent<touchpad_>();
        move.source = source;
        move.clip = clip("step");
        move.player_model = model;
        move.cam = obj("camera");
        move.cam.transform.position = new Vector3(2, -1.24f, -10);
        move.player_weapon_model = weapon_model;
        move.head = obj("head", model, 0, 0.8f);
        move.couch_button = obj("crouch button");
        move.leg_anim = obj("legs", model, 0, -0.6f).AddComponent<Animator>();

        weapon_script weapon = player.AddComponent<weapon_script>();
        weapon.temp_img = obj("heat").AddComponent<Image>();
        weapon.capsule_prefab = capsule;
        weapon.weapon_parent = weapon_parent;
        weapon.lazer = obj("laser", weapon_parent);
        weapon.source = source;
        weapon.clip = clip("shot");
        weapon.muzzle_flash = hidden("muzzle flash", weapon_parent, 3);

        P_Status status = player.AddComponent<P_Status>();
        status.life = 100;
        status.model = model;
        status.ragdoll = prefab("player ragdoll");
        // chest_rb is the ragdoll prefab's own Rigidbody2D, so Instantiate points each copy's
        // chest_rb at that copy's body rather than at the prefab's.
        status.ragdoll.AddComponent<player_ragdoll>().chest_rb = status.ragdoll.AddComponent<Rigidbody2D>();

        minigun_player minigun = player.AddComponent<minigun_player>();
        minigun.clip = clip("minigun shot");
        minigun.clip2 = clip("minigun ready");
        minigun.circle = obj("minigun circle");
        minigun.mouse = obj("minigun mouse");
        minigun.capsule_prefab = capsule;
        minigun.muzzle_flash = hidden("minigun flash", weapon_parent, 2);
        minigun.raycast_spawner = obj("minigun raycast spawner", weapon_parent, 0.9f).transform;
        minigun.capsule_spawner = obj("minigun capsule spawner", weapon_parent, 0.2f, 0.1f).transform;

        pause_manager pause = obj("pause").AddComponent<pause_manager>();
        pause.menu_gameobject = obj("pause menu");
        pause.menu_gameobject.SetActive(false);
        pause.source_2 = pause.gameObject.AddComponent<AudioSource>();
        pause.clips = new[] { clip("pause") };

        scene_1_sounds_manager sounds = obj("sounds").AddComponent<scene_1_sounds_manager>();
        sounds.source = sounds.gameObject.AddComponent<AudioSource>();
        sounds.clips = new[] { clip("wind"), clip("birds"), clip("siren") };

        // The door trigger sits at x 3 and the side trigger at x 1.5. Both lie between the
        // player's start at 0 and the spawn points at 6, 7 and 8.
        GameObject door = obj("round door", null, 3);
        box(door, 1, 3, true);
        door.AddComponent<round_door>();
        GameObject side = obj("side left", null, 1.5f);
        box(side, 0.5f, 3, true);
        side.AddComponent<side_left>();

        enemy_spawner spawner = obj("enemy spawner").AddComponent<enemy_spawner>();
        spawner.spawn_points = new[] { obj("spawn point", null, 6).transform, obj("spawn point", null, 7).transform, obj("spawn point", null, 8).transform };
        GameObject enemy = prefab("enemy");
        enemy.tag = "enemy";
        enemy.layer = LayerMask.NameToLayer("enemy");
        box(enemy, 1, 3);
        enemy_script e = enemy.AddComponent<enemy_script>();
        e.life = 100;
        // The ragdoll prefab is not a child of the enemy, so Instantiate leaves e.ragdoll pointing
        // at this same prefab in every enemy copy.
        e.ragdoll = prefab("enemy ragdoll");
        ragdoll_script ragdoll = e.ragdoll.AddComponent<ragdoll_script>();
        ragdoll.chest_rb = e.ragdoll.AddComponent<Rigidbody2D>();
        ragdoll.value = 1;
        // The array has a single entry, so enemy_spawner's random pick is always index 0.
        spawner.enemies = new[] { enemy };

        // The saw and the missile start far to the left, and close in on the player over a minute.
        GameObject saw_parent = obj("saw parent", null, -60);
        GameObject blade = obj("saw", saw_parent);
        box(blade, 1.5f, 1.5f, true);
        saw_script saw = blade.AddComponent<saw_script>();
        saw.saw = blade;
        saw.saw_parent = saw_parent;
        saw.circle_sprite = obj("saw circle").AddComponent<SpriteRenderer>();
        saw.mouse = obj("saw mouse");
        saw.frame_1_color = new Color(1, 0, 0);
        saw.frame_0_color = new Color(0, 1, 0);

        GameObject missile = obj("missile", null, -250);
        missile_script m = missile.AddComponent<missile_script>();
        m.muzzles = hidden("missile muzzle", missile, 3);
        m.mouse_arrow = obj("missile arrow", missile);
        m.particle = prefab("explosion");
        m.distance = 100;
        m.canvas = obj("missile canvas");
        missile_canvas tap = m.canvas.AddComponent<missile_canvas>();
        tap.missle = m;
        tap.canvas_ = m.canvas;
    }

    static void results()
    {
        scene_4_manager r = obj("results").AddComponent<scene_4_manager>();
        r.source = r.gameObject.AddComponent<AudioSource>();
        r.clip = clip("shot");
        // The three lines are built in the order money earned, enemies killed, rounds survived,
        // which is the order Program prints them in.
        r.scores = new[] { text("money earned"), text("enemies killed"), text("rounds survived") };
        r.black_img = obj("black image");
        r.muzzle_flash = obj("muzzle flash");
        r.arms = obj("arms");
    }
}
