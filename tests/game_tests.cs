using System;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// Plays the scenes that example/ builds, pressing buttons by the public methods the buttons call.
/// </summary>
public class game_tests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so this runs before each one; without DeleteAll,
    /// money, records and owned weapons would leak between tests.
    /// </summary>
    public game_tests()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        scenes.register();
    }
    /// <summary>
    /// Loads the scene and runs two steps, so assertions see a scene that has already had frames to
    /// start.
    /// </summary>
    static void load(string name)
    {
        SceneManager.LoadScene(name);
        engine.run(2);
    }
    /// <summary>
    /// Turns seconds into engine.run steps at 60 a second, rounded; for example 2.9 gives 174 steps
    /// and 0.2 gives 12.
    /// </summary>
    static void seconds(float s) => engine.run((int)Math.Round(s * 60));
    static T find<T>() where T : Component => Object.FindObjectOfType<T>();
    static int count<T>() where T : Component => Object.FindObjectsOfType<T>().Length;
    static int pref(string key) => PlayerPrefs.GetInt(key);
    static string console(Action play)
    {
        TextWriter was = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try { play(); }
        finally { Console.SetOut(was); }
        return output.ToString();
    }

    [Fact]
    public void menu_shows_records_and_loads_the_game_and_the_shop()
    {
        PlayerPrefs.SetInt("max_kills", 4);
        PlayerPrefs.SetInt("max_rounds", 2);
        PlayerPrefs.SetInt("times_played", 7);
        load("0");
        menu_manager menu = find<menu_manager>();
        Assert.Equal("MAX KILLS: 4 | MAX ROUNDS: 2 | TIMES PLAYED: 7", menu.texto.text);
        // While an ad is still loading, neither game nor shop may change scene, even after 4
        // seconds.
        menu.ad.isloadingads = true;
        menu.game();
        menu.shop();
        seconds(4);
        Assert.Equal("0", engine.scene);
        menu.ad.isloadingads = false;
        menu.game();
        // The game scene must open between 2.9 and 3.1 seconds after the press, checked as 174
        // steps and then 12 more.
        seconds(2.9f);
        Assert.Equal("0", engine.scene);
        seconds(0.2f);
        Assert.Equal("1", engine.scene);
        load("0");
        find<menu_manager>().shop();
        // The shop opens between 0.9 and 1.1 seconds after the press.
        seconds(0.9f);
        Assert.Equal("0", engine.scene);
        seconds(0.2f);
        Assert.Equal("2", engine.scene);
    }

    [Fact]
    public void menu_requests_an_ad_and_stops_loading_on_the_answer()
    {
        Assert.Contains("ad failed to load", console(() => load("0")));
        Assert.False(find<admob>().isloadingads);
    }

    [Fact]
    public void shop_browses_buys_and_equips()
    {
        // Loaded twice, so the checks run against a shop opened for a second time with whatever
        // the first visit stored.
        load("2");
        load("2");
        shop_script shop = find<shop_script>();
        // In these prefs "2" marks the equipped weapon, "1" an owned one and "" one not bought, as
        // the later asserts show.
        Assert.Equal("2", PlayerPrefs.GetString("primary_weapon_0"));
        Assert.Equal(1, pref("active_id"));
        Assert.Equal(" Equipped", shop.buy_Text.text);
        shop.right_B();
        engine.run(1);
        Assert.Equal(shop.primary_names[1], shop.weapon_name.text);
        Assert.Equal("Damage: " + shop.primary_damages[1], shop.damage.text);
        // With no money set, the pref reads 0, so this purchase must fail.
        shop.buy_button();
        Assert.Equal("", PlayerPrefs.GetString("primary_weapon_1"));
        // Money is set to the price plus 5, so a successful buy must leave exactly 5.
        PlayerPrefs.SetInt("money", shop.prices[1] + 5);
        shop.buy_button();
        engine.run(1);
        Assert.Equal("   Equip", shop.buy_Text.text);
        Assert.Equal(5, pref("money"));
        shop.buy_button();
        Assert.Equal("2", PlayerPrefs.GetString("primary_weapon_1"));
        Assert.Equal("1", PlayerPrefs.GetString("primary_weapon_0"));
        Assert.Equal(shop.inv_primary_id[1], pref("active_id"));
        shop.back_to_menu();
        seconds(1.1f);
        Assert.Equal("0", engine.scene);
    }

    [Fact]
    public void player_moves_crouches_and_aims_while_shooting()
    {
        load("1");
        p_movement move = find<p_movement>();
        // Half a second of walking is expected to leave x at about 1.
        move.move_button(-1);
        seconds(0.5f);
        Assert.InRange(move.transform.position.x, 0.9f, 1.1f);
        // couch toggles: the first call sets walk_anim to 2 and the second sets it back to 0.
        move.couch(0);
        Assert.Equal(2, move.walk_anim);
        move.couch(0);
        Assert.Equal(0, move.walk_anim);
        touchpad_ pad = find<touchpad_>();
        PointerEventData touch = new PointerEventData { delta = new Vector2(0, 1) };
        pad.OnPointerDown(touch);
        seconds(0.5f);
        // A drag alone must not tilt the weapon: transform.right.y stays near 0 until shooting
        // starts.
        Assert.InRange(move.player_weapon_model.transform.right.y, -0.01f, 0.01f);
        find<itens_controller>().shot_button(1);
        seconds(1);
        Assert.True(move.player_weapon_model.transform.right.y > 0.2f);
    }

    [Fact]
    public void touchpad_drag_gives_an_axis_and_a_short_release_picks_for_one_frame()
    {
        load("1");
        touchpad_ pad = find<touchpad_>();
        PointerEventData touch = new PointerEventData { position = new Vector2(100, 100), delta = new Vector2(2, 0) };
        pad.OnPointerDown(touch);
        // After two steps with a delta of (2, 0), prAxis.x is expected to be 50 and axis.x
        // positive.
        engine.run(2);
        Assert.Equal(50, pad.prAxis.x);
        Assert.True(pad.axis.x > 0);
        touch.position = new Vector2(120, 100);
        // A release 20 units from the press is a drag, so no pick.
        pad.OnPointerUp(touch);
        Assert.False(pad.pick);
        pad.OnPointerDown(touch);
        touch.position = new Vector2(125, 100);
        // A release only 5 units away counts as a short tap; pick turns true on the next step and
        // false on the step after.
        pad.OnPointerUp(touch);
        engine.run(1);
        Assert.True(pad.pick);
        engine.run(1);
        Assert.False(pad.pick);
        pad.OnPointerDown(touch);
        engine.run(1);
        // Turning the pad off and on mid-touch must clear the axis back to 0.
        pad.gameObject.SetActive(false);
        pad.gameObject.SetActive(true);
        engine.run(2);
        Assert.Equal(0, pad.axis.x);
    }

    [Fact]
    public void holding_shoot_fires_the_equipped_weapon_until_it_overheats()
    {
        // Equips the weapon the test expects to match MP3_script, as checked on weapon.rate below.
        PlayerPrefs.SetInt("active_id", 3);
        load("1");
        find<enemy_spawner>().next_round();
        engine.run(1);
        enemy_script enemy = find<enemy_script>();
        enemy.life = 1000;
        GameObject crate = new GameObject("crate");
        crate.AddComponent<BoxCollider2D>();
        crate.transform.position = new Vector3(3.5f, 0.2f);
        weapon_script weapon = find<weapon_script>();
        MP3_script mp3 = find<MP3_script>();
        Assert.Equal(mp3.rate, weapon.rate);
        find<p_movement>().weapon_rotation_value = 5;
        itens_controller items = find<itens_controller>();
        items.shot_button(1);
        engine.run(1);
        items.shot_button(0);
        // The precision argument rounds both values to 3 decimals, so float noise does not fail
        // the check; one step of fire costs mp3.damage plus 5.
        Assert.Equal(1000 - mp3.damage - 5, enemy.life, 3);
        Assert.Equal(mp3.warm_value, weapon.temperature, 3);

        seconds(0.5f);
        // At temperature 99, use must deal no damage.
        weapon.temperature = 99;
        weapon.use();
        Assert.Equal(1000 - mp3.damage - 5, enemy.life, 3);

        weapon.temperature = 50;
        weapon.use();
        float heat = weapon.temperature;
        // After an ordinary shot cooling waits between 0.9 and 1.2 seconds; near overheat, set
        // here as 90 minus warm_value, it waits between 2.9 and 3.2 seconds.
        seconds(0.9f);
        Assert.Equal(heat, weapon.temperature);
        seconds(0.3f);
        Assert.True(weapon.temperature < heat);
        weapon.temperature = 90 - mp3.warm_value;
        weapon.use();
        heat = weapon.temperature;
        seconds(2.9f);
        Assert.Equal(heat, weapon.temperature);
        seconds(0.3f);
        Assert.True(weapon.temperature < heat);
        // With no enemy left, firing must stop on its own within half a second.
        Object.Destroy(enemy.gameObject);
        engine.run(1);
        weapon.use();
        seconds(0.5f);
        Assert.False(weapon.is_shooting);
    }

    [Fact]
    public void minigun_fires_for_six_seconds_then_rests_fifty()
    {
        load("1");
        find<enemy_spawner>().next_round();
        engine.run(1);
        enemy_script enemy = find<enemy_script>();
        enemy.life = 100000;
        minigun_player minigun = find<minigun_player>();
        minigun.use();
        engine.run(1);
        // The first step of fire must take between 40 and 59 life.
        Assert.InRange(100000 - enemy.life, 40, 59);
        seconds(6.3f);
        float life = enemy.life;
        // After 6.3 more seconds the total loss must exceed 1200, that is 40 a step for 30 steps.
        Assert.True(life < 100000 - 40 * 30);
        // During the 49 seconds after firing, life must not change and both circle and mouse stay
        // hidden; by the 50th second they show again.
        seconds(49);
        Assert.Equal(life, enemy.life);
        Assert.False(minigun.circle.activeSelf || minigun.mouse.activeSelf);
        seconds(1);
        Assert.True(minigun.circle.activeSelf && minigun.mouse.activeSelf);
    }

    [Fact]
    public void enemy_dies_once_counts_a_kill_and_leaves_a_ragdoll()
    {
        load("1");
        find<enemy_spawner>().next_round();
        engine.run(1);
        enemy_script enemy = find<enemy_script>();
        enemy.feel_hit(60);
        // These null checks rely on Unity's Object equality, which compares a destroyed object
        // equal to null.
        Assert.False(enemy == null);
        enemy.feel_hit(40);
        enemy.feel_hit(40);
        Assert.True(enemy == null);
        // Three hits must still give exactly one kill and one ragdoll, so repeated hits count one
        // death.
        Assert.Equal(1, pref("enemies_killed"));
        Assert.Equal(1, count<ragdoll_script>());
        // The ragdoll must be gone within 3.1 seconds.
        seconds(3.1f);
        Assert.Equal(0, count<ragdoll_script>());
    }

    [Fact]
    public void entering_the_door_starts_the_next_round()
    {
        load("1");
        p_movement move = find<p_movement>();
        move.move_button(-1);
        seconds(1.2f);
        // After walking left one enemy is present and no round is counted yet; walking back right
        // must bring the count to three enemies and one round survived.
        Assert.Equal(1, count<enemy_script>());
        Assert.Equal(0, pref("rounds_survived"));
        seconds(1);
        move.move_button(1);
        seconds(0.5f);
        Assert.Equal(3, count<enemy_script>());
        Assert.Equal(1, pref("rounds_survived"));
    }

    [Fact]
    public void missile_closes_in_and_hits_or_is_tapped_away()
    {
        load("1");
        missile_script missile = find<missile_script>();
        P_Status player = find<P_Status>();
        missile.transform.position = new Vector3(-6, 0);
        seconds(0.5f);
        Assert.Equal(100, player.life);
        // From x = -6 half a second leaves it near -4, about 4 units a second, and the player is
        // still unhurt.
        Assert.InRange(missile.transform.position.x, -4.1f, -3.9f);
        seconds(1);
        Assert.True(missile == null);
        Assert.Equal(0, player.life);

        load("1");
        missile = find<missile_script>();
        // With ID 1, tapping the missile away removes it and the player keeps 200 life.
        missile.ID = 1;
        find<missile_canvas>().destroy_missile();
        Assert.True(missile == null);
        Assert.Equal(200, find<P_Status>().life);

        load("1");
        // With every box collider removed, two steps must print nothing that names missile_script.
        foreach (BoxCollider2D box in Object.FindObjectsOfType<BoxCollider2D>()) Object.Destroy(box.gameObject);
        Assert.DoesNotContain("missile_script", console(() => engine.run(2)));
    }

    [Fact]
    public void saw_hurts_on_contact_and_stops_only_while_running()
    {
        load("1");
        saw_script saw = find<saw_script>();
        find<enemy_spawner>().next_round();
        engine.run(1);
        enemy_script enemy = find<enemy_script>();
        // The parent is placed 9.991 to the right of the target; within two steps the enemy and
        // then the player must be hit.
        saw.saw_parent.transform.position = enemy.transform.position + new Vector3(9.991f, 0);
        engine.run(2);
        Assert.True(enemy == null);
        saw.saw_parent.transform.position = new Vector3(9.991f, 0);
        engine.run(2);
        Assert.Equal(0, find<P_Status>().life);
        saw.Destroy();
        // Destroy resets frame to 0 and hides mouse; called again after mouse is shown by hand, it
        // must leave mouse active.
        Assert.Equal(0, saw.frame);
        Assert.False(saw.mouse.activeSelf);
        saw.mouse.SetActive(true);
        saw.Destroy();
        Assert.True(saw.mouse.activeSelf);
    }

    [Fact]
    public void player_death_saves_records_and_shows_results()
    {
        PlayerPrefs.SetInt("max_kills", 5);
        PlayerPrefs.SetInt("times_played", 1);
        PlayerPrefs.SetInt("enemies_killed", 9);
        load("1");
        // Loading the game scene zeroes enemies_killed, so the 9 set above must not carry into the
        // run.
        Assert.Equal(0, pref("enemies_killed"));
        PlayerPrefs.SetInt("enemies_killed", 3);
        PlayerPrefs.SetInt("rounds_survived", 2);
        P_Status player = find<P_Status>();
        player.feel_hit(40);
        Assert.Equal(60, player.life);
        // times_played must not rise until the player dies.
        Assert.Equal(1, pref("times_played"));
        player.feel_hit(60);
        player.feel_hit(10);
        // Kills of 3 are below the record of 5, so max_kills stays 5, while max_rounds becomes 2
        // and times_played rises to 2.
        Assert.Equal(5, pref("max_kills"));
        Assert.Equal(2, pref("max_rounds"));
        Assert.Equal(2, pref("times_played"));
        Assert.Equal(1, count<player_ragdoll>());
        Assert.False(player.model.activeSelf);
        // The results scene "4" must replace "1" between 2.9 and 3.1 seconds after death.
        seconds(2.9f);
        Assert.Equal("1", engine.scene);
        seconds(0.2f);
        Assert.Equal("4", engine.scene);
    }

    [Fact]
    public void pause_toggles_and_close_resumes_and_ends_the_run()
    {
        load("1");
        pause_manager pause = find<pause_manager>();
        pause.pause();
        Assert.True(pause.menu_gameobject.activeSelf);
        Assert.Equal(0, Time.timeScale);
        pause.pause();
        Assert.False(pause.menu_gameobject.activeSelf);
        Assert.Equal(1, Time.timeScale);
        pause.pause();
        // close must hide the menu, restore time scale 1 and end the run with the player's life at
        // 0.
        pause.close();
        Assert.False(pause.menu_gameobject.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, find<P_Status>().life);
    }

    [Fact]
    public void results_pay_three_a_kill_and_return_to_the_menu()
    {
        PlayerPrefs.SetInt("enemies_killed", 4);
        PlayerPrefs.SetInt("rounds_survived", 2);
        PlayerPrefs.SetInt("money", 10);
        load("4");
        // Each kill pays 3: 4 kills give 12, and 10 plus 12 makes 22.
        Assert.Equal(22, pref("money"));
        Assert.Equal(new[] { "MONEY EARNED: 12", "ENEMIES KILLED: 4", "ROUNDS SURVIVED: 2" },
            Array.ConvertAll(find<scene_4_manager>().scores, t => t.text));
        // Results must return to the menu between 9.8 and 10.1 seconds.
        seconds(9.8f);
        Assert.Equal("4", engine.scene);
        seconds(0.3f);
        Assert.Equal("0", engine.scene);
    }

    [Fact]
    public void ambient_clip_plays_once_between_10_and_29_seconds()
    {
        load("1");
        scene_1_sounds_manager sounds = find<scene_1_sounds_manager>();
        seconds(9.9f);
        // Nothing plays in the first 9.9 seconds; by 29.9 seconds exactly one clip has played, and
        // it must be one of clips.
        Assert.Empty(sounds.source.played);
        seconds(20);
        Assert.Contains(Assert.Single(sounds.source.played), sounds.clips);
    }

    [Fact]
    public void side_left_goes_once_the_player_overlaps_it()
    {
        load("1");
        side_left side = find<side_left>();
        engine.run(5);
        Assert.False(side == null);
        find<p_movement>().transform.position = side.transform.position;
        engine.run(2);
        Assert.True(side == null);
    }

    [Fact]
    public void teste_spawns_one_copy_a_frame()
    {
        // Registers a scene builder by name: an inactive template with a SpriteRenderer and a
        // spawner that points at it and at a position object.
        engine.scenes["teste"] = () =>
        {
            GameObject pca = new GameObject("pca");
            pca.AddComponent<SpriteRenderer>();
            pca.SetActive(false);
            teste t = new GameObject("teste").AddComponent<teste>();
            t.pca = pca;
            t.posss = new GameObject("posss");
        };
        load("teste");
        engine.run(10);
        // Two steps from load plus ten more give twelve steps in all, after which the test expects
        // 11 SpriteRenderers.
        Assert.Equal(11, count<SpriteRenderer>());
    }
}
