/*
 * Lets the player fly for a limited time by pressing E, then blocks reuse until a cooldown ends,
 * showing On, Cooldown and Off through the Jetpack UI. Flying sets the Player_Script Flying flag
 * and the Flying animator bool. FlyTime and Cooldown come from toolStats at the "Jetpack" level,
 * read from Tool_spawner every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Jetpack_Script : MonoBehaviour
{
    public List<ToolStats> toolStats;
    Tool_Spawner_script Tools;
    public int Level =1;
    public UI_Jetpack Jetpack_ui;
    GameObject player;

    bool WaitForCoolDown;
    // Start is called before the first frame update
    void Start()
    {
        Jetpack_ui = GameObject.Find("Jetpack").GetComponent<UI_Jetpack>();
        Tools = GameObject.Find("Tool_spawner").GetComponent<Tool_Spawner_script>();
        player = GameObject.Find("Player");
    }

    // Update is called once per frame
    void Update()
    {
        levelup();
        if (!WaitForCoolDown)
        {
            if (Input.GetKey(KeyCode.E))
            {
                player.GetComponent<Player_Script>().Flying = true;
                Jetpack_ui.updateText("On");
                // Both timers start at this same press, so Cooldown counts from takeoff: with
                // FlyTime 3 and Cooldown 5, flight ends at 3 seconds and E works again at 5.
                WaitForCoolDown = true;
                player.GetComponent<Animator>().SetBool("Flying", true);
                StartCoroutine(Fly());
                StartCoroutine(CoolDownWait());
            }
        }
    }

    public IEnumerator Fly()
    {
        yield return new WaitForSeconds(toolStats[Level - 1].FlyTime);
        player.GetComponent<Player_Script>().Flying = false;
        player.GetComponent<Animator>().SetBool("Flying", false);
        Jetpack_ui.updateText("Cooldown");
    }
    public IEnumerator CoolDownWait()
    {
        yield return new WaitForSeconds(toolStats[Level - 1].Cooldown);
        WaitForCoolDown = false;
        Jetpack_ui.updateText("Off");
    }
    public void levelup()
    {
        foreach (Tools t in Tools.Tools)
        {
            if (t.Name == "Jetpack")
            {
                Level = t.Level;
            }
        }
    }
}
