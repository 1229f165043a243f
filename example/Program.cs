// The start: plays a level in 0.25 s frames. Args: level, enemies, girls.
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Characters.ThirdPerson;

// Drives a level from console commands. It builds a player character and a ScoresControl with
// fresh windows and texts, and takes the level number and the enemy and girl counts from the
// arguments. It then reads one command per line until a scene is loaded or input ends, and prints
// the game state after each command.
var character = new GameObject("Player").AddComponent<ThirdPersonCharacter>();
var scores = new GameObject().AddComponent<ScoresControl>();
scores.startWindow = new();
scores.victoryWindow = new();
scores.pauseWindow = new();
scores.defeatWindow = new();
scores.earnedMoney = new();
scores.girlsNumberText = new();
scores.currentMoneyText = new();
scores.LevelNumber = int.Parse(args[0]);
scores.enemiesNumber = int.Parse(args[1]);
scores.girlsNumber = int.Parse(args[2]);
// A zero-length frame runs Start and a first Update before any command is read.
MonoBehaviour.Frame(0f);
for (string line; SceneManager.loadedScene == null && (line = Console.ReadLine()) != null;)
{
    // Appending " 0" makes the second word default to 0 for bare commands, so "kill" gives 0 and
    // "money 5" gives 5.
    int number = int.Parse((line + " 0").Split(' ')[1]);
    if (line == "kill")
    {
        scores.enemiesNumber--;
        scores.checkEnemiesNumber();
    }
    if (line == "save")
    {
        scores.girlsNumber--;
        scores.checkGirlsNumber();
    }
    if (line.StartsWith("money "))
        character.currentMoney += number;
    if (line.StartsWith("hit "))
        character.PlayerHP -= number;
    if (line == "pause")
        scores.Pause();
    if (line == "continue")
        scores.ContinueGame();
    if (line == "menu")
        scores.GoToMenu();
    if (line.StartsWith("wait "))
        for (int frame = 0; frame < number * 4 && SceneManager.loadedScene == null; frame++)
            MonoBehaviour.Frame(0.25f);
    // Runs Update after each command without advancing the time.
    MonoBehaviour.Frame(0f);
    Console.WriteLine($"time {Time.time} girls {scores.girlsNumberText.text} money {scores.currentMoneyText.text} start "
        + $"{scores.startWindow.activeSelf} victory {scores.victoryWindow.activeSelf} pause {scores.pauseWindow.activeSelf} "
        + $"defeat {scores.defeatWindow.activeSelf} {scores.earnedMoney.text} ads {Advertisement.shownCount} AllMoney "
        + $"{PlayerPrefs.GetInt("AllMoney")} CompletedLevels {PlayerPrefs.GetInt("CompletedLevels")} {SceneManager.loadedScene}");
}
