// The engine player's part: loads the build's scenes, holds the typed input for the frames that a
// line names, steps them on the stand-in engine and prints what the screen would show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    const string Usage = "type: N name=value ... (Horizontal Vertical OrientationX OrientationY ShootGun ShootFlame Fire1 Fire2 Escape mouse=x,y) or: click NAME";

    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene(0);
        // With the default 800 by 600 screen this is (400, 300), which the top-down camera maps to
        // the point straight below itself.
        Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        string line;
        // Stops at the end of input or once Engine.quit is set, as Application.Quit does. The
        // frame loop below checks the same flag, so no frame runs after a quit.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            // Removing empty entries lets any run of spaces split words. A blank line gives no
            // words and falls through to the usage.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 2 && words[0] == "click")
                Click(words[1]);
            else if (words.Length == 0 || !int.TryParse(words[0], out int frames) || !Hold(words.Skip(1)))
            {
                // Reached when there are no words, the first word is not an integer, or Hold
                // rejects a pair. Since || stops early, Hold runs only after the count has parsed.
                // A count of 0 or -3 parses, steps nothing and still prints the report.
                Console.WriteLine(Usage);
                continue;
            }
            else
                for (int i = 0; i < frames && !Engine.quit; i++)
                    Engine.Step();
            if (!Engine.quit)
                Print();
        }
        Console.WriteLine("quit");
    }

    public static void Click(string name)
    {
        // FindObjectsOfType skips objects in inactive hierarchies, so a button under a hidden
        // screen reports as not shown. The click runs between frames, outside Engine.Step.
        Button button = Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.name == name);
        if (button)
            button.onClick.Invoke();
        else
            Console.WriteLine(name + " is not shown");
    }

    /// <summary>Holds the named inputs; those not named are released, and the mouse stays where it was.</summary>
    static bool Hold(IEnumerable<string> inputs)
    {
        // Clearing first releases every input this line does not name, since GetAxis then reads 0.
        // The mouse is kept outside values, so it stays where it was.
        Input.values.Clear();
        foreach (string[] pair in inputs.Select(w => w.Split('=')))
        {
            // Each comma-separated part is parsed with the invariant culture, and a part that
            // fails becomes NaN to mark it. For example, mouse=400,300 gives [400, 300] and
            // Fire1=1 gives [1].
            float[] v = pair.Last().Split(',').Select(n => float.TryParse(n, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : float.NaN).ToArray();
            // Rejects a word with no = or more than one (a=b=c splits into three), any bad number,
            // and mouse without exactly two numbers. Other names keep only their first number:
            // Horizontal=1,2 holds 1.
            if (pair.Length != 2 || v.Any(float.IsNaN) || pair[0] == "mouse" && v.Length != 2)
                return false;
            if (pair[0] == "mouse")
                Input.mousePosition = new Vector3(v[0], v[1], 0);
            else
                Input.values[pair[0]] = v[0];
        }
        return true;
    }

    /// <summary>
    /// activeSelf reads each screen's own flag and ignores its parents; when no screen is shown
    /// this gives an empty string.
    /// </summary>
    static string Shown(params GameObject[] screens) => string.Join(" ", screens.Where(s => s.activeSelf).Select(s => s.name));

    static void Print()
    {
        Console.WriteLine($"frame {Time.frameCount}");
        // Loading the game scene removes the menu's objects, after which Menu tests false and this
        // line is skipped.
        if (Scenes.Menu)
            Console.WriteLine($"  shown: {Shown(Scenes.Menu.Splash, Scenes.Menu.MainMenu, Scenes.Menu.Control)}");
        PlayerController p = Scenes.Player;
        // Before the game scene is built there is no player, and the report stops after the shown
        // screens.
        if (!p)
            return;
        var energy = p.GetComponent<EnergyContainer>();
        var shooting = p.GetComponent<PlayerShooting>();
        ScoreManager score = energy.score;
        Console.WriteLine($"  round {EnemyManager.Round}  alive {EnemyManager.AliveEnemies}");
        Console.WriteLine($"  player {p.transform.position}  torso facing {p.torso.transform.forward}  {(p.torso.GetBool("Walking") ? "walking" : "standing")}");
        Console.WriteLine($"  energy {energy.healthSlider.value:F1}  light {energy.EnergyBall.intensity:F2}  damage flash {energy.damageImage.color}");
        Console.WriteLine($"  hearts: {Shown(score.Heart1, score.Heart2, score.Heart3)}  {score.Enemy1Text.text}  {score.Enemy2Text.text}  {score.Enemy3Text.text}");
        Transform[] all = Object.FindObjectsOfType<Transform>();
        Console.WriteLine($"  bullets {GameObject.FindGameObjectsWithTag("Bullet").Length}  bullet hits {all.Count(t => t.name == "BulletHit(Clone)")}  cubes {all.Count(t => t.name == "Cube(Clone)")}  attack effects {all.Count(t => t.name == "AttackEffect(Clone)")}  flames {(shooting.Flame1.activeSelf ? "on" : "off")}");
        foreach (EnemyHealth e in Object.FindObjectsOfType<EnemyHealth>())
            Console.WriteLine($"  {e.name} {e.transform.position} health {e.Health:F1} {e.GetComponent<Animator>().state} {(e.GetComponent<EnemyAttack>().enabled ? "enabled" : "deactivated")}");
        Console.WriteLine($"  pickups: {string.Join(" ", Object.FindObjectsOfType<EnergyRefill>().Select(r => r.transform.position))}");
        Console.WriteLine($"  ball beam {Object.FindObjectsOfType<FindPlayerBallAndSetTarget>().FirstOrDefault()?.target.transform.position}");
        Console.WriteLine($"  energy area beam {Scenes.Area.target.transform.position}  particles {(Scenes.Area.Particles.activeSelf ? "on" : "off")}");
        if (Scenes.Gameflow.hud.activeSelf)
            Console.WriteLine($"  score screen: round{Scenes.Gameflow.round.text}  score{Scenes.Gameflow.score.text}");
    }
}
