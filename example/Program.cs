/*
 * Plays one session by hand and prints what each press changed: menu, shop, the game (walking,
 * aiming, shooting, the minigun, pause), results, then menu and shop again. Time moves only inside
 * engine.run, at 60 frames a second, so each press is followed by frames in which it can take
 * effect. Every scene load destroys all objects, so scripts are looked up again after one.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays the game through once, as a player would touch it, pressing buttons by the public methods
/// that the scenes' buttons call.
/// </summary>
static class Program
{
    /// <summary>
    /// Gives the first active instance in creation order, or null when every instance is destroyed
    /// or inactive.
    /// </summary>
    static T find<T>() where T : Component => UnityEngine.Object.FindObjectOfType<T>();
    /// <summary>
    /// Seconds become whole frames: 1.1 s is 66 frames and 0.4 s is 24.
    /// </summary>
    static void seconds(float s) => engine.run((int)(s * 60));
    static void say(string line) => Console.WriteLine("  " + line);
    static void show(shop_script shop) => say(shop.weapon_name.text + " | " + shop.damage.text + " | " + shop.temperature.text
        + " | " + shop.rate.text + " | [" + shop.buy_Text.text.Trim() + "] | money " + shop.bitcoin_quantity.text);

    static void Main()
    {
        scenes.register();
        SceneManager.LoadScene("0");
        // LoadScene only marks the scene. The first frame builds it at its end, and the second
        // runs the new scripts' Start, so texto is read only after that.
        engine.run(2);
        say(find<menu_manager>().texto.text);

        find<menu_manager>().shop();
        seconds(1.1f);
        shop_script shop = find<shop_script>();
        engine.run(1);
        show(shop);
        shop.right_B();
        engine.run(1);
        show(shop);
        shop.buy_button();
        engine.run(1);
        say("buy pressed with too little money:");
        show(shop);
        shop.back_to_menu();
        seconds(1.1f);

        find<menu_manager>().game();
        seconds(3.1f);
        find<missile_canvas>().destroy_missile();
        engine.run(1);
        // find gives null when no active missile_script is left, either destroyed or switched off.
        say("missile tapped: " + (find<missile_script>() == null ? "destroyed" : "still flying"));
        p_movement move = find<p_movement>();
        enemy_spawner spawner = find<enemy_spawner>();
        move.move_button(-1);
        seconds(1.2f);
        move.move_button(0);
        say("walked into the door at x " + move.transform.position.x.ToString("0.0") + ": round " + spawner.round
            + ", " + UnityEngine.Object.FindObjectsOfType<enemy_script>().Length + " enemy");

        touchpad_ pad = find<touchpad_>();
        PointerEventData touch = new PointerEventData { position = new Vector2(500, 300) };
        pad.OnPointerDown(touch);
        touch.delta = new Vector2(0, 1);
        seconds(0.4f);
        pad.OnPointerUp(touch);
        say("dragged the touchpad up: aim " + move.weapon_rotation_value.ToString("0.0") + " degrees");

        itens_controller items = find<itens_controller>();
        weapon_script weapon = find<weapon_script>();
        items.shot_button(1);
        // Runs at most 600 frames, which is 10 s at 60 fps, and stops at the first kill.
        for (int f = 0; f < 600 && PlayerPrefs.GetInt("enemies_killed") == 0; f++) engine.run(1);
        items.shot_button(0);
        // Asin of the y of the weapon's right vector gives its tilt above the horizontal: a y of
        // 0.5 reads as 30 degrees.
        say("held shoot: enemies killed " + PlayerPrefs.GetInt("enemies_killed") + ", heat " + weapon.temperature.ToString("0")
            + ", weapon turned to " + (Math.Asin(move.player_weapon_model.transform.right.y) * 180 / Math.PI).ToString("0") + " degrees");

        move.move_button(-1);
        seconds(1);
        move.move_button(1);
        seconds(0.5f);
        move.move_button(0);
        say("walked out and back into the door: round " + spawner.round + ", "
            + UnityEngine.Object.FindObjectsOfType<enemy_script>().Length + " enemies");
        find<minigun_player>().use();
        seconds(6.2f);
        say("minigun special for 6 s: enemies killed " + PlayerPrefs.GetInt("enemies_killed") + ", still firing: " + find<minigun_player>().use_state);

        pause_manager pause = find<pause_manager>();
        pause.pause();
        engine.run(1);
        say("paused: menu shown " + pause.menu_gameobject.activeSelf + ", time scale " + Time.timeScale);
        pause.pause();
        engine.run(1);
        say("resumed: menu shown " + pause.menu_gameobject.activeSelf + ", time scale " + Time.timeScale);
        pause.pause();
        pause.close();
        engine.run(1);
        say("paused and closed: life " + find<P_Status>().life);
        // This outlasts the 3 s Invoke that P_Status sets on death before it loads scene "4".
        seconds(3.1f);

        foreach (Text line in find<scene_4_manager>().scores) say(line.text);
        seconds(10.1f);
        say(find<menu_manager>().texto.text);

        find<menu_manager>().shop();
        seconds(1.1f);
        // The old reference belongs to a destroyed scene, so the shop is looked up again.
        shop = find<shop_script>();
        shop.right_B();
        engine.run(1);
        show(shop);
        shop.buy_button();
        engine.run(1);
        say("bought:");
        show(shop);
        shop.buy_button();
        engine.run(1);
        // The shop builder gives row i the id i + 1, so M5 at index 1 is id 2, which is slot 2 of
        // itens_controller.weapons.
        say("equipped, active weapon id " + PlayerPrefs.GetInt("active_id") + ":");
        show(shop);
    }
}
