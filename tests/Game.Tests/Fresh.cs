using System;
using System.IO;
using BansheeGz.BGDatabase;
using PixelCrushers.DialogueSystem;
using Xunit;

// The game keeps its state in statics (the engine, the database, the save folder): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a fresh install: an empty save folder, the shipped data, an empty engine.
/// Play() sends a player's command to the start (example/Player) and runs its frames.
/// </summary>
public abstract class Fresh : IDisposable
{
    /// <summary>
    /// A separate folder per test, so no save leaks from one test into another.
    /// </summary>
    protected readonly string saveDir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();

    protected Fresh()
    {
        Directory.CreateDirectory(saveDir);
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", saveDir);
        // Output is captured so Dispose can check everything the game printed.
        Console.SetOut(output);
        UnityEngine.Random.InitState(1);   // repeatable runs
        Restart();
    }

    /// <summary>What closing the program and starting it again leaves: the save folder only.</summary>
    protected void Restart()
    {
        UnityEngine.Engine.Reset();
        BGRepo.I.Addons.Get<BGAddonSaveLoad>().Load(new byte[0]);
        DialogueLua.Variables.Clear();
        DialogueManager.StopConversation();
        GameQuest.Reset();
        GamePage.Reset();
        ScenesParam.battleInfo = null;
        ScenesParam.battleParams = null;
        ScenesParam.startInfo = null;
    }

    /// <summary>What the game printed so far.</summary>
    protected string Output => output.ToString();

    /// <summary>Starts the program as a player does: StartScene, its first frames.</summary>
    protected void Boot() => Program.Boot();

    protected void Play(params string[] lines)
    {
        foreach (var line in lines)
        {
            Program.Command(line);
            // Each command is followed by 0.2 s of frames. That way its effects, including a scene
            // load that waits for the next frame, are in place before the next line runs.
            UnityEngine.Engine.Run(0.2f);
        }
    }

    /// <summary>A new hero named 欧阳峰, in MainScene.</summary>
    protected void NewHero()
    {
        Boot();
        Play("set ChuangJianPage.nameField.text 欧阳峰", "call ChuangJianPage.continueGame");
    }

    public void Dispose()
    {
        // Reset runs while output is still captured, so anything printed during teardown is
        // checked too.
        UnityEngine.Engine.Reset();
        Console.SetOut(console);
        Directory.Delete(saveDir, true);
        // Any printed exception fails the test, even one the frame loop logged and then carried on
        // from.
        Assert.DoesNotContain("Exception", Output);
    }
}
