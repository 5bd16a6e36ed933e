using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game anew through the example host, with fresh PlayerPrefs and the
/// console captured.
/// </summary>
public abstract class GameTest
{
    protected readonly StringWriter Output = new StringWriter();

    protected GameTest()
    {
        Console.SetOut(Output);
        PlayerPrefs.DeleteAll();
        Restart();
    }

    protected static void Restart()
    {
        Engine.Reset();
        Program.Start();
    }

    protected static void Frames(int count)
    {
        for (var i = 0; i < count; i++)
        {
            Engine.Frame();
        }
    }
}
