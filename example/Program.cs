// The start: boots the game on the engine stand-in and plays a short session as a player would, through the
// game's own handlers and messages, printing the active scene after each step and, in a level, each pole's
// rings from bottom to top. The game's own log lines (and the Java calls made) come in between.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

Scenes.Boot();
Player.Wait(2);
Show("1. boot; kept: " + string.Join(", ", new Object[] { BdLianYun.instance, AdmobInterface.instance, Xmad.instance, AudioManager.instance }.Select(o => o.name)));

Object.FindObjectOfType<Menu>().loadnextlevel();
Player.Wait(1);
Show("2. Menu: tap to start");

GameUI.instance.TapToPlay();
Player.Tap(Player.Ring(2));
Player.Tap(Player.Pole(3));
Player.Wait(1);
Show("3. the red ring of pole 2 tapped, then pole 3, whose top ring is blue: it flies home");
Player.Tap(Player.Ring(1));
Player.Tap(Player.Pole(2));
Player.Wait(1);
Show("3. tap, tap: the red ring of pole 1 onto pole 2");
Player.Drag(Player.Ring(3), Player.Pole(1));
Player.Wait(1);
Show("3. drag and drop: the blue ring of pole 3 onto pole 1");

var ui = Object.FindObjectOfType<UIManager>();
Console.WriteLine($"== 4. win: level complete {ui.LC.activeSelf}, next {ui.Next.activeSelf}, in-game bar {ui.InGame.activeSelf}, " +
    $"sound {AudioManager.instance.audioSource.isPlaying}, particles {ui.PEff.isPlaying}");

LevelComplete.instance.NextButton();
Player.Wait(1);
Show("5. Next; progress " + PlayerPrefs.GetInt("LEVEL - "));

Object.FindObjectOfType<InGame>().Skipfunction();
Player.Wait(1);
Show("6. skip: a rewarded video asked for, not watched yet");
Xmad.instance.gameObject.SendMessage("TestBackCall");
Player.Wait(1);
Show("6. the ad SDK says the video was watched; progress " + PlayerPrefs.GetInt("LEVEL - "));

Object.FindObjectOfType<InGame>().LevelSelect();
Player.Wait(0.1f);
var buttons = Object.FindObjectOfType<LevelManager>().transform.Cast<Transform>().Select(t => t.GetComponent<Button>()).ToList();
Show($"7. level select: {buttons.Count} buttons; open: " +
    string.Join(" ", buttons.Where(b => b.interactable).Select(b => b.transform.Find("Text").GetComponent<Text>().text)));
buttons[4].Click();
Player.Wait(0.1f);
Show("7. locked button 5 clicked");
buttons[1].Click();
Player.Wait(0.1f);
Show("7. button 2 clicked");

Player.Back();
Show("8. back key: the toast");
Player.Wait(0.5f);
Player.Back();
Console.WriteLine("== 8. back key again within 1.5 s: quit " + Engine.quit);

static void Show(string step)
{
    Console.WriteLine("== " + step + " | scene " + SceneManager.GetActiveScene().name);
    var polesParent = GameObject.Find("PolesParent");
    if (polesParent)
        foreach (Transform pole in polesParent.transform)
            Console.WriteLine("   " + pole.name + ": " + string.Join(" ", pole.GetChild(2).Cast<Transform>().Reverse().Select(r => r.name)));
}
