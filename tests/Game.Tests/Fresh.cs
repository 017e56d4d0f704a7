using System;
using System.IO;
using Xunit;

// The game keeps its state in statics (the engine, the database, the save folder): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty save folder and an empty engine.</summary>
public abstract class Fresh : IDisposable
{
    protected readonly string saveDir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

    protected Fresh()
    {
        Directory.CreateDirectory(saveDir);
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", saveDir);
        UnityEngine.Engine.Reset();
    }

    public void Dispose()
    {
        UnityEngine.Engine.Reset();
        Directory.Delete(saveDir, true);
    }
}
